using System.Xml;
using System.IO;
using System.Xml.Serialization;

using Reviewer.Configuration.Application;
using Reviewer.Configuration.Upgrade;
using Reviewer.Configuration.User;
using Reviewer.Common.Utility;



namespace Reviewer.Configuration.Upgrade
{
	/// <summary>
	/// Converts the old single Reviewer.config and ReviewerExport.config into the separate
	/// per-section files. License values are merged into the application configuration.
	/// </summary>
	public class Upgrader
	{
		string m_LicenseLocaldbpath, m_LicenseTracelevel, m_LicenseAeTitle, m_LicenseConcurrentwadoretrieves, m_LicenseSerialNumber;

		#region Private methods
		/// <summary>
		/// Returns null when the child element is absent, so AddNode(parent, name, value) skips it.
		/// </summary>
		private string getNode(XmlElement parent, string name)
		{
			if (parent[name] == null)
				return null;
			else
				return parent[name].InnerText;
		}

		/// <summary>
		/// Reads override values from the encrypted license file. If the file is missing, all
		/// fields stay null and nothing is merged.
		/// </summary>
		private void LoadLicense()
		{
			string licenseFilePath = Common.Utility.AppInfo.LicenseFilePath;

			// check to see if license exists
			if (!File.Exists(licenseFilePath))
				return;
			XmlDocument xDoc = RSACrypt.DecryptXml(licenseFilePath);

			m_LicenseLocaldbpath = getNode(xDoc.DocumentElement, "localdbpath");
			m_LicenseTracelevel = getNode(xDoc.DocumentElement, "tracelevel");
			m_LicenseAeTitle = getNode(xDoc.DocumentElement, "aetitle");
			m_LicenseConcurrentwadoretrieves = getNode(xDoc.DocumentElement, "concurrentwadoretrieves");
			m_LicenseSerialNumber = getNode(xDoc.DocumentElement, "serialnumber");
			
		}

		/// <summary>
		/// Returns the existing child with this name or appends a new one, so repeated calls never
		/// add duplicates.
		/// </summary>
		private XmlElement AddNode(XmlElement parent, string name)
		{
			XmlElement node = parent[name];

			if (node == null)
			{
				node = parent.OwnerDocument.CreateElement(name);
				parent.AppendChild(node);
			}

			return node;
		}

		private void AddNode(XmlElement parent, string name, string value)
		{
			if (value == null) return;
			// InnerXml, not InnerText: the value is parsed as markup, so characters such as '<' or
			// '&' in it must already be escaped.
			AddNode(parent, name).InnerXml = value;
		}

		/// <summary>
		/// Copies every top-level element into a new ApplicationConfiguration root. The children of
		/// AdvancedConfig are also copied under DirectoryConfig. License values are then added to
		/// DirectoryConfig and GeneralConfig before deserializing.
		/// </summary>
		private void UpgradeApplicationConfiguration(string oldConfigFilePath)
		{
			XmlSerializer serial = new XmlSerializer(typeof(ApplicationConfiguration));
			ApplicationConfiguration applicationConfiguration;
			XmlDocument readXDoc;
			XmlReader reader;
			XmlElement advancedConfig = null;
			

			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			xDoc.Load(oldConfigFilePath);

			using (MemoryStream tempStream1 = new MemoryStream())
			{
				using (MemoryStream tempStream2 = new MemoryStream())
				{
					using (TextWriter tw1 = new StreamWriter(tempStream1))
					{
						using (TextWriter tw2 = new StreamWriter(tempStream2))
						{
							tw1.WriteLine(@"<?xml version=""1.0""?>");
							tw1.WriteLine(@"<ApplicationConfiguration xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">");

							foreach(XmlElement node in xDoc.DocumentElement)
							{
								string name = node.Name;
								if (name == "AdvancedConfig")
								{
									advancedConfig = node;
									// This changes the loaded node in place, so the SerialNumber
									// added here is also copied into DirectoryConfig below.
									AddNode(advancedConfig, "SerialNumber", m_LicenseSerialNumber);

									tw1.WriteLine(node.OuterXml);							
								}
								else
								{
									tw1.WriteLine(node.OuterXml);
								}
							}

							if (advancedConfig != null)
							{
								tw1.WriteLine("<DirectoryConfig>");
								foreach (XmlNode node in advancedConfig)
								{
									tw1.WriteLine(node.OuterXml);
								}
								tw1.WriteLine("</DirectoryConfig>");
							}		

							tw1.WriteLine("</ApplicationConfiguration>");
							tw1.Flush();

							tempStream1.Position = 0;

							readXDoc = new XmlDocument();
							readXDoc.Load(tempStream1);

							// Finds the DirectoryConfig written above if there was one, otherwise
							// creates it.
							XmlElement directoryConfig = AddNode(readXDoc.DocumentElement, "DirectoryConfig");
							AddNode(directoryConfig, "LocalDatabasePath", m_LicenseLocaldbpath);


							XmlElement generalConfig = AddNode(readXDoc.DocumentElement, "GeneralConfig");
							AddNode(generalConfig, "TraceLevel", m_LicenseTracelevel);
							AddNode(generalConfig, "ConcurrentWadoRetrives", m_LicenseConcurrentwadoretrieves);
							AddNode(generalConfig, "AeTitle", m_LicenseAeTitle);

							tw2.Write(readXDoc.OuterXml);
							tw2.Flush();

							tempStream2.Position = 0;

							reader = XmlReader.Create(tempStream2);
							applicationConfiguration = (ApplicationConfiguration)serial.Deserialize(reader);
						}
					}

					// Replaces the DirectoryConfig built above, including LocalDatabasePath, with
					// a new default before saving.
					applicationConfiguration.DirectoryConfig = new DirectoryConfiguration();

					using (Stream stream = File.Create(ApplicationConfiguration.ConfigPath()))
					{
						serial.Serialize(stream, applicationConfiguration);
					}
				}
			}
		}
		
		private void UpgradeDisplayConfiguration(string oldConfigFilePath)
		{
			XmlSerializer serial = new XmlSerializer(typeof(DisplayConfiguration));
			DisplayConfiguration displayConfiguration;
			XmlDocument xDoc = new XmlDocument();			
			xDoc.XmlResolver = null;

			using (MemoryStream tempStream = new MemoryStream())
			{
				using (TextWriter tw = new StreamWriter(tempStream))
				{
					tw.WriteLine(@"<?xml version=""1.0""?>");
					tw.WriteLine(@"<DisplayConfiguration xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">");

					xDoc.Load(oldConfigFilePath);					
					 
					// Throws NullReferenceException if the old file has no DisplayConfig element,
					// which stops the rest of Upgrade.
					foreach (XmlNode node in xDoc.DocumentElement["DisplayConfig"].ChildNodes)
					{
						tw.WriteLine(node.OuterXml);
					}


					tw.WriteLine("</DisplayConfiguration>");
					tw.Flush();

					tempStream.Position = 0;

					XmlReader reader = XmlReader.Create(tempStream);
					displayConfiguration = (DisplayConfiguration)serial.Deserialize(reader);

				}
			}

			using (Stream stream = File.Create(DisplayConfiguration.ConfigPath()))
			{
				serial.Serialize(stream, displayConfiguration);
			}

		}

		private void UpgradeExportConfiguration(string oldConfigFilePath)
		{
			XmlSerializer serial = new XmlSerializer(typeof(ExportConfiguration));
			ExportConfiguration exportConfiguration;

			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			xDoc.Load(oldConfigFilePath);

			

			using (MemoryStream tempStream = new MemoryStream())
			{
				using (TextWriter tw = new StreamWriter(tempStream))
				{
					tw.WriteLine(@"<?xml version=""1.0""?>");
					tw.WriteLine(@"<ExportConfiguration xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">");



					foreach (XmlNode node in xDoc.DocumentElement)
					{
						tw.WriteLine(node.OuterXml);
					}


					tw.WriteLine("</ExportConfiguration>");
					tw.Flush();

					tempStream.Position = 0;

					XmlReader reader = XmlReader.Create(tempStream);
					exportConfiguration = (ExportConfiguration)serial.Deserialize(reader);
				}

				using (Stream stream = File.Create(ExportConfiguration.ConfigPath()))
				{
					serial.Serialize(stream, exportConfiguration);
				}
			}
		
		}

		/// <summary>
		/// The same modality markup is read twice: once as a ModalityConfiguration and once as an
		/// OverlayTagConfiguration. Each serializer takes the elements it knows, so one old node
		/// produces two files.
		/// </summary>
		private void UpgradeModalityConfiguration(XmlNode modalityNode)
		{
			string path;
			ModalityConfiguration modalityConfig;

			XmlSerializer serial = new XmlSerializer(typeof(ModalityConfiguration));

			using (MemoryStream tempStream = new MemoryStream())
			{
				using (TextWriter tw = new StreamWriter(tempStream))
				{
					tw.WriteLine(@"<?xml version=""1.0""?>");
					tw.WriteLine(@"<ModalityConfiguration xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">");

					tw.WriteLine(modalityNode.InnerXml);

					tw.WriteLine("</ModalityConfiguration>");
					tw.Flush();

					tempStream.Position = 0;

					XmlReader reader = XmlReader.Create(tempStream);
					modalityConfig = (ModalityConfiguration)serial.Deserialize(reader);

				}
			}

			path = UserConfiguration.ModalityConfigurationDirectory;
			if(!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			using (Stream stream = File.Create(Path.Combine(UserConfiguration.ModalityConfigurationDirectory, UserConfiguration.GetModalityConfigFileName(modalityConfig.Modality))))
			{
				serial.Serialize(stream, modalityConfig);
			}

			XmlSerializer overlayTagSerial = new XmlSerializer(typeof(OverlayTagConfiguration));
			OverlayTagConfiguration overlayTagConfig;
			using (MemoryStream tempStream = new MemoryStream())
			{
				using (TextWriter tw = new StreamWriter(tempStream))
				{
					tw.WriteLine(@"<?xml version=""1.0""?>");
					tw.WriteLine(@"<OverlayTagConfiguration xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">");

					tw.WriteLine(modalityNode.InnerXml);

					tw.WriteLine("</OverlayTagConfiguration>");
					tw.Flush();

					tempStream.Position = 0;

					XmlReader reader = XmlReader.Create(tempStream);
					overlayTagConfig = (OverlayTagConfiguration)overlayTagSerial.Deserialize(reader);
				}
			}

			path = ApplicationConfiguration.OverlayTagConfigurationDirectory;
			if(!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			// Named from modalityConfig.Modality, so both files for a modality share the same
			// name.
			using(Stream stream = File.Create(Path.Combine(path, ApplicationConfiguration.GetOverlayTagConfigFileName(modalityConfig.Modality))))
			{
				overlayTagSerial.Serialize(stream, overlayTagConfig);
			}
		}

		private void UpgradeModalityConfigurations(string oldConfigFilePath)
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			xDoc.Load(oldConfigFilePath);

			// Only "Modality" children are converted. A missing Modalities element throws here.
			foreach (XmlNode node in xDoc.DocumentElement["Modalities"].ChildNodes)
			{
				if(node.Name == "Modality")
				{
					UpgradeModalityConfiguration(node);
				}
			}
		}

		/// <summary>
		/// Only LastSearchPath is kept. It moves under DirectoryBrowser; if several are present,
		/// the last one wins.
		/// </summary>
		private void UpgradeStudyExplorerConfiguration(string oldConfigFilePath)
		{
			XmlSerializer serial = new XmlSerializer(typeof(StudyExplorerConfiguration));
			StudyExplorerConfiguration studyExplorerConfig;

			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			xDoc.Load(oldConfigFilePath);

			string searchPath = null;

			using (MemoryStream tempStream = new MemoryStream())
			{
				using (TextWriter tw = new StreamWriter(tempStream))
				{
					tw.WriteLine(@"<?xml version=""1.0""?>");
					tw.WriteLine(@"<StudyExplorerConfiguration xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">");


					foreach (XmlNode node in xDoc.DocumentElement)
					{
						string name = node.Name;

						if (name == "LastSearchPath")
						{
							searchPath = node.InnerXml;
						}
					}

					if (searchPath != null)
					{
						tw.WriteLine(@"<DirectoryBrowser>");
						tw.WriteLine(@"<LastSearchPath>");
						// WriteLine puts line breaks around the path inside the element. After
						// deserializing, the string keeps this surrounding whitespace.
						tw.WriteLine(searchPath);
						tw.WriteLine(@"</LastSearchPath>");
						tw.WriteLine(@"</DirectoryBrowser>");
					}

					tw.WriteLine("</StudyExplorerConfiguration>");
					tw.Flush();

					tempStream.Position = 0;

					XmlReader reader = XmlReader.Create(tempStream);
					studyExplorerConfig = (StudyExplorerConfiguration)serial.Deserialize(reader);
				}

				using (Stream stream = File.Create(StudyExplorerConfiguration.ConfigPath))
				{
					serial.Serialize(stream, studyExplorerConfig);
				}
			}

		}

		private void UpgradeUserConfiguration(string oldConfigFilePath)
		{
			XmlSerializer serial = new XmlSerializer(typeof(UserConfiguration));
			UserConfiguration userConfiguration;

			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			xDoc.Load(oldConfigFilePath);



			using (MemoryStream tempStream = new MemoryStream())
			{
				using (TextWriter tw = new StreamWriter(tempStream))
				{
					tw.WriteLine(@"<?xml version=""1.0""?>");
					tw.WriteLine(@"<UserConfiguration xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">");



					foreach (XmlNode node in xDoc.DocumentElement)
					{
						string name = node.Name;

						// put a cehck in here to make sure that 
						// there's no other configurations here
						// doesn't belong in user settings

						if (name == "Toolstrips" || name == "DicomizeFormConfig" || name == "MouseConfig")
							tw.WriteLine(node.OuterXml);
					}

					tw.WriteLine("</UserConfiguration>");
					tw.Flush();

					tempStream.Position = 0;

					XmlReader reader = XmlReader.Create(tempStream);
					userConfiguration = (UserConfiguration)serial.Deserialize(reader);
				}

				using (Stream stream = File.Create(UserConfiguration.ConfigPath()))
				{
					serial.Serialize(stream, userConfiguration);
				}
			}

		}
		#endregion

		#region Public methods
		/// <summary>
		/// Every converter overwrites its target file without checking whether it already exists.
		/// Any exception stops the upgrade, and the old files are not deleted.
		/// </summary>
		public void Upgrade(string configDir, bool deleteOldFiles)
		{
			string exportConfig = Path.Combine(configDir, "ReviewerExport.config");
			string reviewerConfig = Path.Combine(configDir, "Reviewer.config");

			LoadLicense();

			if (File.Exists(reviewerConfig))
			{
				UpgradeDisplayConfiguration(reviewerConfig);
				UpgradeUserConfiguration(reviewerConfig);
				UpgradeApplicationConfiguration(reviewerConfig);
				UpgradeStudyExplorerConfiguration(reviewerConfig);
				UpgradeModalityConfigurations(reviewerConfig);
				
			}
				
			if (File.Exists(exportConfig))
			{
				UpgradeExportConfiguration(exportConfig);
			}

			if (deleteOldFiles)
			{
				// File.Delete does nothing when a file is missing, so this is safe even if only
				// one old file existed.
				File.Delete(exportConfig);
				File.Delete(reviewerConfig);
			}
		}
		#endregion

	}
}
