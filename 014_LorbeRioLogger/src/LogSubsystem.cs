using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace LorbeRio.Logger
{
	/// <summary>
	///		This class handles the subsytem information.  The statics are here to
	/// 	deal with the XML file describing all the logging subsystems availble
	///		for the application.
	/// </summary>
	public class LogSubsystem
	{
		#region Constants
		/// <summary>
		/// Element names in the log level XML file.
		/// </summary>
		public const string StrLogLevels = "loglevels";
		public const string StrDescription = "description";
		public const string StrLevel = "level";
		#endregion

		#region Private static members
		private static XmlDocument s_LogXmlDoc = null;
		private static XmlNode s_LogLevelNodes = null;
		/// <summary>
		/// Every constructed subsystem, so UpdateSubSystems can reload their levels.
		/// </summary>
		private static ArrayList s_LogSubsystems = new ArrayList();
		private static string s_LogXmlFile = null;
		#endregion
		
		#region Public static properities
		public static string LogXmlFile
		{
			get { return s_LogXmlFile; }
		}

		public static XmlDocument LogXmlDoc
		{
			get { return s_LogXmlDoc; }
		}

		public static XmlNode LogLevelNodes
		{
			get { return s_LogLevelNodes; }
		}
		#endregion

		#region Public XML log stuff
		/// <summary>
		/// Must run before any subsystem is created. A missing file or an empty document becomes
		/// root with an empty loglevels element.
		/// </summary>
		public static void LoadXmlLogLevels( string configDir )
		{
			FileStream fs = null;

			try
			{
				s_LogXmlFile = Path.Combine( configDir, "LorbeRio.Logger.LogLevels.xml" );

				string dir = Path.GetDirectoryName( s_LogXmlFile );

				if ( !Directory.Exists( dir ) )
				{
					Directory.CreateDirectory( dir );
				}

				s_LogXmlDoc = new XmlDocument();
				// Stops the loader from fetching external resources named in the file.
				s_LogXmlDoc.XmlResolver = null;

				// Load it if it exists
				if ( File.Exists( s_LogXmlFile ) )
				{
					fs = new FileStream( s_LogXmlFile, FileMode.Open, FileAccess.Read, FileShare.Read );
					s_LogXmlDoc.Load( fs );
				}

				// See if the loglevels exists if not create one.
				if ( s_LogXmlDoc.DocumentElement == null )
				{
					s_LogXmlDoc.LoadXml( "<root></root>" );
				}

				// Only the first loglevels child under the root is used.
				s_LogLevelNodes = s_LogXmlDoc.DocumentElement[StrLogLevels];

				if ( s_LogLevelNodes == null )
				{
					s_LogLevelNodes = s_LogXmlDoc.CreateNode( XmlNodeType.Element, StrLogLevels, null );
					s_LogXmlDoc.DocumentElement.AppendChild( s_LogLevelNodes );
				}
			}
			
			finally
			{
				if ( fs != null )
				{
					fs.Close();
				}
			}
		}

		/// <summary>
		/// The file is deleted and written again. Any failure is swallowed, so a missing or
		/// read-only location fails silently.
		/// </summary>
		public static void WriteXmlLogInfo()
		{
			// Make sure we sync, write the log file and close it.
			lock( s_LogXmlDoc )
			{
				try
				{
					// Do the file
					if ( File.Exists( s_LogXmlFile ) )
					{
						FileAttributes attr = File.GetAttributes( s_LogXmlFile );

						// If it is set to readonly, turn it off
						if ( ( attr & FileAttributes.ReadOnly ) != 0 )
						{
							attr &= ~FileAttributes.ReadOnly;
							File.SetAttributes( s_LogXmlFile, attr );
						}

						// Now nuke it
						File.Delete( s_LogXmlFile );
					}

					// Do the file
					XmlTextWriter stream = new XmlTextWriter( s_LogXmlFile, System.Text.Encoding.ASCII );
					stream.Formatting = Formatting.Indented;
					s_LogXmlDoc.WriteTo( stream );
					stream.Flush();
					stream.Close();
				}
				catch
				{
				}
			}
		}

		public static void UpdateSubSystems()
		{
			// Update all the subsystems with the new information
			foreach( LogSubsystem subsystem in s_LogSubsystems )
			{
				subsystem.LoadXmlLogLevel();
			}
		}
		#endregion
		
		#region Members
		LogLevel	m_Level		= LogLevel.Warn;
		string		m_Name		= "";
		string		m_Description = "";
		XmlNode		m_LogLevelNode;
		#endregion
		
		#region Properties
		public string Name
		{
			get { return m_Name; }
		}

		public string Description
		{
			get { return m_Description; }
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Reads or creates this subsystem's node at once, which may write the XML file.
		/// </summary>
		public LogSubsystem( string name, string description )
		{
			m_Name = name;
			m_Description = description;
			
			// Read it from file
			LoadXmlLogLevel();

			// Keep track of the subsystems
			s_LogSubsystems.Add( this );
		}
		#endregion

		#region XML Stuff
		private void SaveModifiedInfo()
		{
			lock( s_LogXmlDoc )
			{
				// Get the log level info
				XmlNode desc = m_LogLevelNode[StrDescription];
				// The description passed to the constructor is written only when the node was
				// newly created; otherwise the file's text replaces it.
				desc.InnerText = m_Description;

				XmlNode level = m_LogLevelNode[StrLevel];

				// Set it all up
				switch( m_Level )
				{
				// Converts the level to the uppercase text that LoadXmlLogLevel reads back.
				case LogLevel.Error :
					level.InnerText = "ERROR";
					break;
				
				case LogLevel.Warn :
					level.InnerText = "WARN";
					break;
				
				case LogLevel.Info :
					level.InnerText = "INFO";
					break;
				
				case LogLevel.Trace :
					level.InnerText = "TRACE";
					break;
				
				case LogLevel.Dump :
					level.InnerText = "DUMP";
					break;
				}

				// Write the file
				WriteXmlLogInfo();
			}
		}
		
		/// <summary>
		/// Walks or creates one nested element per name part, for example "LorbeRio.Logger" maps to
		/// loglevels/LorbeRio/Logger. Sets modified if anything was created.
		/// </summary>
		private XmlNode FindLogNode( XmlNode parent, string[] names, int index, ref bool modified )
		{
			// Find the one with the correct name.
			string name = names[index];

			// Check the children
			XmlNode node = parent[name];

			// Did we get it ??
			if ( node == null )
			{
				// Create it
				node = s_LogXmlDoc.CreateNode( XmlNodeType.Element, name, null );

				// Add it
				parent.AppendChild( node );

				// Save it
				modified = true;
			}

			// At the end?
			index++;
			if ( index < names.Length )
			{
				// Keep going.
				return FindLogNode( node, names, index, ref modified );
			}

			return node;
		}

		/// <summary>
		/// Locks the shared document; Monitor locks can be taken again by the same thread, so the
		/// nested save does not deadlock.
		/// </summary>
		private void LoadXmlLogLevel()
		{
			lock( s_LogXmlDoc )
			{
				bool needToSave = false;

				// Break into components, delimited by '.'
				string[] names = Name.Split('.');

				// Now get the log level from this node.
				m_LogLevelNode = FindLogNode( s_LogLevelNodes, names, 0, ref needToSave );

				// Get the description from meta data
				XmlNode desc = m_LogLevelNode[StrDescription];

				// Did we find the node?
				if ( desc == null )
				{
					// CreateNode it
					desc = s_LogXmlDoc.CreateNode( XmlNodeType.Element, StrDescription, null );

					// Add it
					m_LogLevelNode.AppendChild( desc );

					// Save it
					needToSave = true;
				}
				else
				{
					// Update the Description
					m_Description = desc.InnerText;
				}

				// Get the log level from meta data
				XmlNode level = m_LogLevelNode[StrLevel];

				// Did we find the node?
				if ( level == null )
				{
					// CreateNode it
					level = s_LogXmlDoc.CreateNode( XmlNodeType.Element, StrLevel, null );

					// Add it
					m_LogLevelNode.AppendChild( level );

					// Save it
					needToSave = true;
				}
				else
				{
					// Map it to our enum
					switch( level.InnerText.ToUpper() )
					{
					case "ERROR" :
						m_Level = LogLevel.Error;
						break;
				
					case "WARN" :
						m_Level = LogLevel.Warn;
						break;
				
					case "INFO" :
						m_Level = LogLevel.Info;
						break;
				
					case "TRACE" :
						m_Level = LogLevel.Trace;
						break;
				
					case "DUMP" :
						m_Level = LogLevel.Dump;
						break;
				
					// Unknown text keeps the current level and writes it back over the stored
					// value.
					default :
						// Write back the current level if not found.
						needToSave = true;
						break;
					}
				}

				// Ok, we should have a new none, save the file
				if ( needToSave )
				{
					// save stuff
					SaveModifiedInfo();
				}
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Smaller values mean more severe. With the default Warn(2), Error and Warn pass while
		/// Info(4) fails.
		/// </summary>
		public bool CheckLevel( LogLevel level )
		{
			// Should do it based upon enum values
			return( (int)level <= (int)m_Level );
		}
		#endregion
	}
}
