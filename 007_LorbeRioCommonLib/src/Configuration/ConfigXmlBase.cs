using System;
using System.Xml;
using System.IO;

using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Configuration
{
	/// <summary>
	/// Summary description for ConfigXmlBase
	/// This class is used to store and retrieve configuration from xml file.
	/// Each class that wants to use this functionality should derive from ConfigXmlBase.
	/// </summary>
	public class ConfigXmlBase : ConfigXml
	{
		private string m_ConfigPath;
		public string ConfigPath
		{
			get { return m_ConfigPath;}
			set { m_ConfigPath = value;}
		}

		public ConfigXmlBase(string path)
		{
			m_ConfigPath = path;
		}

		public void Load()
		{
			Load(m_ConfigPath);
		}

		/// <summary>
		/// Load 
		/// </summary>
		public void Load(string configFile)
		{
			FileStream stream = null;

			// Five attempts in all: four failures wait and retry, the fifth throws.
			int nRetryCount = 5;

			while (true)
			{
				try
				{
					try
					{
						// A missing file is treated like any read error, so it is retried too
						// before failing.
						if (!File.Exists(configFile))
						{
							throw new ApplicationException(string.Format("Configuration file {0} not found", configFile));
						}
						stream = File.OpenRead(configFile);

						XmlDocument doc = new XmlDocument();

						doc.Load(stream);

						Load(doc, doc.DocumentElement);
						// Leaves the loop only after a full successful parse and Load.
						break;
					}
					catch(Exception e)
					{
						nRetryCount--;
						if(nRetryCount > 0)
						{
							if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
								LogMsg.Warn(LogInfo.Subsystem, "Error reading configuration file {0}. Will retry.", configFile); 
							//sleep for a random delay to reduce chance of other items reading configuration at same time.
							Random r = new Random();
							// Waits between 1000 and 1999 ms, spreading out processes that retry
							// at the same moment.
							int nDelay = r.Next(1000) + 1000;
							System.Threading.Thread.Sleep(nDelay);
						}
						else
						{
							if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
								LogMsg.Error(LogInfo.Subsystem, "Error reading configuration file {0}. Reason {1}", configFile, e.Message);
							string sMsg = string.Format("Error reading configuration file {0}. Reason {1}", configFile, e.Message);

							// The original exception is reduced to its message; its type and stack
							// are not kept.
							throw new ApplicationException(sMsg);
						}
					}
				}
				finally
				{
					// Runs on every pass, including retries, so a stream opened in a failed
					// attempt is closed before the next.
					if (stream != null)
					{
						stream.Close();
					}
				}
			}
		}
		
		public void Create()
		{
			XmlDocument doc = new XmlDocument();

			doc.LoadXml("<root></root>");

			Load(doc, doc.DocumentElement);
		}

		public void Store(Stream stream)
		{		
			XmlWriter writer = null;

			// Written as ASCII, as the file declares; characters outside that range are written
			// as character references, so they are kept as they were.
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = System.Text.Encoding.ASCII;
			settings.Indent = true;
			writer = XmlWriter.Create(stream, settings);

			Doc.WriteContentTo(writer);
			writer.Flush();
		}

		/// <summary>
		/// Store
		/// </summary>
		public void Store(string configPath, string logMsg)
		{		
			System.Threading.Mutex mutex = null;
			try
			{
				// we don't want two versions of configuration manager trying to write at same time 
				// so you create a named mutex
				string mutexName = Path.GetFileNameWithoutExtension(configPath);
				mutex = new System.Threading.Mutex(false,mutexName);
				// wait mutex
				mutex.WaitOne();
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
						LogMsg.Info(LogInfo.Subsystem, "ConfigurationManager.Store: {0}", logMsg); 

				if (File.Exists(configPath))
				{
					FileAttributes attr = File.GetAttributes(configPath);

					// A read-only flag is cleared first because FileMode.Create would otherwise
					// fail on that file.
					if ((attr & FileAttributes.ReadOnly) != 0)
					{
						attr &= ~FileAttributes.ReadOnly;
						File.SetAttributes(configPath, attr);
					}
				}

				using (FileStream fs = File.Open(configPath, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					Store(fs);
				}
			}
			finally
			{
				// release mutex
				if(mutex != null)
					mutex.ReleaseMutex();
			}

		}
		public void Store(string logMsg)
		{
			Store(m_ConfigPath, logMsg);
		}
	}
}
