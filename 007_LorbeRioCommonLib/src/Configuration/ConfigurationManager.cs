/*
 * Represents the root configuration, read from the file path given to the base class. It owns
 * seven section objects plus the tempdir and maxconnections settings, which are read through
 * GetCustomString and GetCustomInt32. Load builds each section from its named child element,
 * adding an empty element first when the child is absent, so every section field is set once Load
 * returns. CheckForMissingNodes dereferences those fields and so needs Load to have run first.
 * DSData is a separate DataSet shape holding TempDir and MaxConnections in one table.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Runtime.Serialization;

using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Configuration
{
	/// <summary>
	/// Summary description for ConfigurationManager.
	/// </summary>
		
	public class ConfigurationManager : ConfigXmlBase
	{
		#region Accessor Methods

		DebugInfoItem m_DebugInfo = null;
		public DebugInfoItem DebugInfo
		{
			get
			{
				return (m_DebugInfo);
			}
		}

		StreamsItem m_Streams = null;
		public StreamsItem Streams
		{
			get
			{
				return (m_Streams);
			}
		}

		SocketSettingsItem m_SocketSettings = null;
		public SocketSettingsItem SocketSettings
		{
			get
			{
				return (m_SocketSettings);
			}
		}

		PDUItem m_PDU = null;
		public PDUItem PDU
		{
			get
			{
				return (m_PDU);
			}
		}

		PathCollection m_Paths = null;
		public PathCollection Paths
		{
			get
			{
				return (m_Paths);
			}
		}

		PortCollection m_Ports = null;
		public PortCollection Ports
		{
			get
			{
				return (m_Ports);
			}
		}

		APTitlesCollection m_APTitles = null;
		public APTitlesCollection APTitles
		{
			get
			{
				return (m_APTitles);
			}
		}

		public string TempDir
		{
			get
			{
				return GetCustomString("tempdir", "{CommonApplicationData}");
			}

			set
			{
				SetCustomString("tempdir", value);
			}
		}

		public int MaxConnections
		{
			get
			{
				return GetCustomInt32("maxconnections", 100);
			}

			set
			{
				SetCustomInt32("maxconnections", value);
			}
		}

		#endregion
		// Accessors

		public override void Load(XmlDocument doc, XmlNode baseNode)
		{
			base.Load(doc, baseNode);

			XmlNode node = null;

			m_DebugInfo = new DebugInfoItem();
			// The indexer finds the first child element named debuginfo. When none exists, the
			// absence is logged and an empty element is appended to baseNode, so the section
			// always has a node to read and write. Each section below repeats this pattern, and
			// any created elements go at the end of the root in this order.
			node = baseNode["debuginfo"];
			if (node == null)
			{
				LogMissingNode("debuginfo");
				node = doc.CreateElement("debuginfo");
				baseNode.AppendChild(node);
			}
			m_DebugInfo.Load(doc, node);

			m_Streams = new StreamsItem();
			node = baseNode["streams"];
			if (node == null)
			{
				LogMissingNode("streams");
				node = doc.CreateElement("streams");
				baseNode.AppendChild(node);
			}
			m_Streams.Load(doc, node);

			m_SocketSettings = new SocketSettingsItem();
			node = baseNode["socketsettings"];
			if (node == null)
			{
				LogMissingNode("socketsettings");
				node = doc.CreateElement("socketsettings");
				baseNode.AppendChild(node);
			}
			m_SocketSettings.Load(doc, node);

			m_PDU = new PDUItem();
			node = baseNode["pdu"];
			if (node == null)
			{
				LogMissingNode("pdu");
				node = doc.CreateElement("pdu");
				baseNode.AppendChild(node);
			}
			m_PDU.Load(doc, node);

			m_Paths = new PathCollection();
			node = baseNode["paths"];
			if (node == null)
			{
				LogMissingNode("paths");
				node = doc.CreateElement("paths");
				baseNode.AppendChild(node);
			}
			m_Paths.Load(doc, node);

			m_Ports = new PortCollection();
			node = baseNode["ports"];
			if (node == null)
			{
				LogMissingNode("ports");
				node = doc.CreateElement("ports");
				baseNode.AppendChild(node);
			}
			m_Ports.Load(doc, node);

			m_APTitles = new APTitlesCollection();
			node = baseNode["aptitles"];
			if (node == null)
			{
				LogMissingNode("aptitles");
				node = doc.CreateElement("aptitles");
				baseNode.AppendChild(node);
			}
			m_APTitles.Load(doc, node);
		}

		public void CheckForMissingNodes()
		{
			// Root settings are checked first, then each section in the order Load builds them.
			// Calling this before Load throws, because the section fields are still null.
			CheckForMissingNode("tempdir", typeof(string), "{CommonApplicationData}\\Temp");
			CheckForMissingNode("maxconnections", typeof(int), 100);
			m_DebugInfo.CheckForMissingNodes();
			m_Streams.CheckForMissingNodes();
			m_SocketSettings.CheckForMissingNodes();
			m_PDU.CheckForMissingNodes();
			m_Paths.CheckForMissingNodes();
			m_Ports.CheckForMissingNodes();
			m_APTitles.CheckForMissingNodes();
		}

		/// <summary>
		/// The path is passed to ConfigXmlBase, whose parameterless Load and Store(logMsg) use it.
		/// </summary>
		public ConfigurationManager() : base(Global.Path("{config}\\LorbeRio.Config.xml"))
		{
		}

		#region Disconnect

		[Serializable,]
		public class DSData : System.Data.DataSet
		{
			public const string tblConfiguration = "tblConfiguration";
			public const string fldTempDir = "TempDir";
			public const string fldMaxConnections = "MaxConnections";

			/// <summary>
			/// The inx constants give column positions and must match the order in which Init adds
			/// the columns.
			/// </summary>
			public const int inxTempDir = 0;
			public const int inxMaxConnections = 1;

			private System.Data.DataTable m_TblConfiguration;
			public System.Data.DataTable TblConfiguration
			{
				get
				{
					return m_TblConfiguration;
				}
			}

			public DSData() : base()
			{
				Init();
			}

			public int Count()
			{
				return (m_TblConfiguration.Rows.Count);
			}

			/// <summary>
			/// Init runs before GetSerializationData so the table and its typed columns exist
			/// before the serialized data is read into the set.
			/// </summary>
			protected DSData(SerializationInfo info, StreamingContext context) : base()
			{
				Init();

				// now get actually serialization data into our dataset
				GetSerializationData(info, context);
			}

			void Init()
			{
				m_TblConfiguration = Tables.Add(tblConfiguration);

				m_TblConfiguration.Columns.Add(fldTempDir, typeof(System.String));
				m_TblConfiguration.Columns.Add(fldMaxConnections, typeof(System.Int32));
			}

			/// <summary>
			/// The new row is added to the table before it is returned, so callers fill a row that
			/// is already part of TblConfiguration.
			/// </summary>
			public DataRow AddBlankRow()
			{
				DataRow tblRow = TblConfiguration.NewRow();
				TblConfiguration.Rows.Add(tblRow);
				return tblRow;
			}
		}
		#endregion
	}
}
