using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.Serialization;
using System.Data;


namespace LorbeRio.Common.Lib.Configuration
{
	[Serializable]
	public class PortCollection : ConfigXml
	{

		/// <summary>
		/// Kept in a private field only; nothing in this class writes it to the element.
		/// </summary>
		private string m_Comment = "";
		public string Comment
		{
			get
			{
				return m_Comment;
			}
			set
			{
				m_Comment = value;
			}
		}
		public PortItem this[int i]
		{
			get
			{
				return (PortItem)m_Items[i];
			}
		}
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		public PortCollection()
		{
		}
		/// <summary>
		/// Each "port" child becomes a PortItem in document order; "info" is kept in Info and other
		/// children go to UnknownXmlField.
		/// </summary>
		public override void Load(XmlDocument doc, XmlNode baseNode)
		{
			base.Load(doc, baseNode);
			PortItem item;
			foreach (XmlNode node in Node)
			{
				switch (node.Name)
				{
					case "info":
						Info = node;
						break;
					case "port":
						item = new PortItem(this);
						item.Load(doc, node);
						m_Items.Add(item);
						break;
					default:
						UnknownXmlField(node);
						break;
				}
			}
		}

		/// <summary>
		/// Index into the port items; the matching "port" element is removed.
		/// </summary>
		public void RemoveAt(int i)
		{
			Node.RemoveChild(this[i].Node);
			m_Items.RemoveAt(i);
		}

		/// <summary>
		/// item.Node must be a child of Node, otherwise XmlNode.RemoveChild throws and m_Items
		/// stays unchanged.
		/// </summary>
		public void Remove(PortItem item)
		{
			Node.RemoveChild(item.Node);
			m_Items.Remove(item);
		}

		/// <summary>
		/// Returns an item on a detached "port" element; it only becomes part of the collection
		/// after AddNew.
		/// </summary>
		public PortItem CreateItem()
		{
			XmlNode node = Doc.CreateElement("port");
			PortItem item = new PortItem(this);
			item.Load(Doc, node);
			return item;
		}

		public void AddNew(PortItem item)
		{
			Node.AppendChild(item.Node);
			m_Items.Add(item);
		}

		public PortItem AddNew()
		{
			PortItem item = CreateItem();
			AddNew(item);
			return item;
		}

		public void CheckForMissingNodes()
		{
			foreach (PortItem item in m_Items)
			{
				item.CheckForMissingNodes();
			}
		}

		public void RemoveAll()
		{
			m_Items.Clear();
			// Also removes the "info" child, any unknown children and the element's attributes.
			Node.RemoveAll();
		}
		[Serializable]
		public class DSData : DataSet
		{
			public const string tblPort = "tblPort";
			public const string fldPortNumber = "PortNumber";
			public const string fldIPAddress = "IPAddress";
			public const string fldUseTls = "UseTls";
			public const string fldCertificate = "Certificate";
			public const int inxPortNumber = 0;
			public const int inxIPAddress = 1;
			/// <summary>
			/// These positions match the order in which Init adds the columns; PortItem copies by
			/// the same positions written as literals.
			/// </summary>
			public const int inxUseTls = 2;
			private DataTable m_TblPort;
			public DataTable TblPort { get { return m_TblPort; } }
			public DSData()
			{
				Init();
			}
			public int Count()
			{
				return m_TblPort.Rows.Count;
			}

			/// <summary>
			/// Init sets m_TblPort before the serialized content is read.
			/// </summary>
			protected DSData(SerializationInfo info, StreamingContext context)
			{
				Init();
				GetSerializationData(info, context);
			}
			private void Init()
			{
				m_TblPort = Tables.Add(tblPort);
				m_TblPort.Columns.Add(fldPortNumber, typeof(int));
				m_TblPort.Columns.Add(fldIPAddress, typeof(string));
				// The cells of a new row are DBNull, which PortItem.CopyFromDataRow checks for on
				// the int and bool columns.
				m_TblPort.Columns.Add(fldUseTls, typeof(bool));
			}

			public DataRow AddBlankRow()
			{
				DataRow dr = TblPort.NewRow();
				TblPort.Rows.Add(dr);
				return dr;
			}

		} // Eof: public class DSData
		public DSData GetDSData()
		{
			DSData ds = new DSData();
			foreach (PortItem item in this)
			{
				DataRow dr = ds.AddBlankRow();
				item.CopyToDataRow(dr);
			}
			return ds;
		}
		public void SetDSData(DSData data)
		{
			// Every existing port element is dropped first, so a table with no rows leaves the
			// collection empty.
			RemoveAll();
			foreach (DataRow dr in data.TblPort.Rows)
			{
				AddNew().CopyFromDataRow(dr);
			}
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		[Serializable]
		public class Enumerator
		{
			private int nIndex;
			private PortCollection m_DataElem;
			public Enumerator(PortCollection dataElem)
			{
				m_DataElem = dataElem;
				// Starts at -1 so the first MoveNext moves to index 0; the end is checked against
				// the live Count.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return nIndex < m_DataElem.Count;
			}
			public PortItem Current
			{
				get
				{
					return m_DataElem[nIndex];
				}
			}
		} // Eof: public class Enumerator
	} // Eof: public class PortCollection

	[Serializable]
	public class PortItem : ConfigXml
	{
		private PortCollection m_Owner;
		/// <summary>
		/// 104 is returned when the "portnumber" child is absent.
		/// </summary>
		public int PortNumber
		{
			get
			{
				return GetCustomInt32("portnumber", 104);
			}
			set
			{
				SetCustomInt32("portnumber", value);
			}
		}
		public bool UseTls
		{
			get
			{
				return GetCustomBoolean("usetls", false);
			}
			set
			{
				SetCustomBoolean("usetls", value);
			}
		}
		public string IPAddress
		{
			get
			{
				return GetCustomString("ipaddress", "0.0.0.0");
			}
			set
			{
				SetCustomString("ipaddress", value);
			}
		}
		public override void Load(XmlDocument doc, XmlNode baseNode)
		{
			base.Load(doc, baseNode);

			// need to create a temporary list of the nodes for modification
			// so we can modify while iterating.
			List<XmlNode> list = new List<XmlNode>();
			foreach (XmlNode node in Node)
			{
				list.Add(node);
			}
			foreach (XmlNode node in list)
			{
				// Known children, including "certificate", are left in place for the getters;
				// everything else goes to UnknownXmlField.
				switch (node.Name)
				{
					case "info":
					case "portnumber":
					case "ipaddress":
					case "usetls":
					case "certificate":
						break;
					default:
						UnknownXmlField(node);
						break;
				}
			}
		}


		public void CheckForMissingNodes()
		{
			CheckForMissingNode("portnumber", typeof(int), 104);
			CheckForMissingNode("ipaddress", typeof(string), "0.0.0.0");
		}


		public PortItem(PortCollection owner)
		{
			m_Owner = owner;
		}
		public void CopyToDataRow(DataRow dr)
		{
			// Getter values are written, so absent children show up in the row as their defaults.
			dr[0] = PortNumber;
			dr[1] = IPAddress;
			dr[2] = UseTls;
		}
		/// <summary>
		/// Casts expect an int, a string and a bool, in the column order from Init; a DBNull cell
		/// gives an empty string or leaves the value unset.
		/// </summary>
		public void CopyFromDataRow(DataRow dr)
		{
			if (dr[0] != DBNull.Value)
				PortNumber = (int)dr[0];
			IPAddress = Convert.ToString(dr[1]);
			if (dr[2] != DBNull.Value)
				UseTls = (bool)dr[2];
		}
	}
} // Eof: namespace LorbeRio.Common.Lib.Configuration
