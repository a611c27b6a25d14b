/*
 * Holds the list of aptitle entries under one XML config node, keeping an item list and the node's
 * child elements in step. Load builds one APTitlesItem per aptitle child, and AddNew, Remove,
 * RemoveAt and RemoveAll change the XML tree and the list together. Items can be looked up by
 * position or by name. GetDSData and SetDSData copy the whole list to and from a DataSet with one
 * row per item.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Configuration
{
	/// <summary>
	/// Configuration for list of APTitle mappings
	/// </summary>

	[Serializable,]

	public class APTitlesCollection : ConfigXml
	{
		private string m_Comment = "";
		public string Comment {
			get {
				return m_Comment;
			}

			set {
				m_Comment = value;
			}
		}

		public APTitlesCollection()
		{
		}

		/// <summary>
		/// ApTitlesItem indexer given item name
		/// </summary>
		public APTitlesItem this[string name]
		{
			get
			{
				// Name matching ignores case by upper-casing both sides. When names repeat, the
				// first match in list order wins. Null is returned when nothing matches, and a
				// null name throws on ToUpper.
				name = name.ToUpper();
				foreach (APTitlesItem item in this)
				{
					if (item.Name.ToUpper() == name)
						return item;
				}
				return null;
			}
		}

		/// <summary>
		/// APTitlesItem indexer given item number
		/// </summary>
		public APTitlesItem this[int i]
		{
			get
			{
				return (APTitlesItem)m_Items[i];
			}
		}

		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		public override void Load(XmlDocument doc, XmlNode baseNode)
		{
			base.Load(doc, baseNode);

			// Children are handled in document order: the info child is kept in Info, each aptitle
			// child becomes an item appended to the list, and any other child node goes to
			// UnknownXmlField.
			foreach (XmlNode nd in Node)
			{
				switch (nd.Name)
				{
					case "info":
						Info = nd;
						break;

					case "aptitle":
						APTitlesItem item = new APTitlesItem(this);
						item.Load(doc, nd);
						m_Items.Add(item);
						break;

					default:
						UnknownXmlField(nd);
						break;
				}
			}
		}

		public void RemoveAt(int i)
		{
			// Removes the XML node belonging to the i-th item, then the item itself.
			Node.RemoveChild(this[i].Node);

			// The list entry is removed only after its node has been found through this[i];
			// removing it first would shift index i onto the next item.
			m_Items.RemoveAt(i);
		}

		public void Remove(APTitlesItem item)
		{
			Node.RemoveChild(item.Node);

			m_Items.Remove(item);
		}

		public APTitlesItem CreateItem()
		{
			// The new element is not yet attached to Node and the item is not in the list; pass it
			// to AddNew to add both.
			XmlNode item = Doc.CreateElement("aptitle");
			APTitlesItem aptitle = new APTitlesItem(this);
			aptitle.Load(Doc, item);
			return aptitle;
		}
		public void AddNew(APTitlesItem item)
		{
			Node.AppendChild(item.Node);
			m_Items.Add(item);
		}
		public APTitlesItem AddNew()
		{
			APTitlesItem item = CreateItem();
			AddNew(item);
			return item;
		}

		public void CheckForMissingNodes()
		{
			foreach (APTitlesItem item in m_Items)
			{
				item.CheckForMissingNodes();
			}
		}

		public void RemoveAll()
		{
			m_Items.Clear();
			// XmlNode.RemoveAll also drops the info child and any attributes of the node, not just
			// the aptitle elements.
			Node.RemoveAll();
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		#region Disconnect

		[Serializable,]
		public class DSData : System.Data.DataSet
		{
			public const string tblAPTitles = "tblAPTitles";
			public const string fldName = "Name";
			public const string fldCallingName = "CallingName";
			public const string fldCalledName = "CalledName";

			/// <summary>
			/// These column positions must match the order in which Init adds the columns, because
			/// APTitlesItem reads and writes rows by index.
			/// </summary>
			public const int inxName = 0;
			public const int inxCallingName = 1;
			public const int inxCalledName = 2;

			private System.Data.DataTable m_TblAPTitles;
			public System.Data.DataTable TblAPTitles
			{
				get
				{
					return m_TblAPTitles;
				}
			}

			public DSData() : base()
			{
				Init();
			}

			public int Count()
			{
				return (m_TblAPTitles.Rows.Count);
			}

			protected DSData(SerializationInfo info, StreamingContext context) : base()
			{
				Init();

				// now get actually serialization data into our dataset
				GetSerializationData(info, context);
			}

			void Init()
			{
				m_TblAPTitles = Tables.Add(tblAPTitles);

				m_TblAPTitles.Columns.Add(fldName, typeof(System.String));
				m_TblAPTitles.Columns.Add(fldCallingName, typeof(System.String));
				m_TblAPTitles.Columns.Add(fldCalledName, typeof(System.String));
			}

			public DataRow AddBlankRow()
			{
				DataRow tblRow = TblAPTitles.NewRow();
				TblAPTitles.Rows.Add(tblRow);
				return tblRow;
			}
		}

		[Serializable,]
		public class Enumerator
		{
			private int nIndex;
			private APTitlesCollection m_DataElem;

			public Enumerator(APTitlesCollection dataElem)
			{
				m_DataElem = dataElem;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_DataElem.Count);
			}

			public APTitlesItem Current
			{
				get
				{
					return (m_DataElem[nIndex]);
				}    
			}
		}

		public DSData GetDSData()
		{
			DSData ds = new DSData();
			foreach (APTitlesItem item in this)
			{
				DataRow row = ds.AddBlankRow();
				item.CopyToDataRow(row);
			}

			return ds;
		}

		public void SetDSData(DSData data)
		{
			// Replaces the whole list: each row becomes a new aptitle element appended to Node, in
			// row order.
			RemoveAll();
			foreach (DataRow row in data.TblAPTitles.Rows)
			{
				APTitlesItem item = AddNew();
				item.CopyFromDataRow(row);
			}
		}
		#endregion
	}
}
