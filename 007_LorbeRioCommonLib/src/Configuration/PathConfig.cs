/*
 * Keeps a list of named locations in step with the "path" child elements of one XML element, and
 * lets an editor work on them as a DataSet table. Load wraps each "path" child in a PathItem,
 * which reads and writes its own "name" and "location" children. RemoveAt, Remove, AddNew and
 * RemoveAll change both m_Items and the XML, so the list and the elements stay in the same order.
 * GetDSData copies the items into a fresh two-column table, and SetDSData replaces every item from
 * such a table.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.Serialization;
using System.Data;

namespace LorbeRio.Common.Lib.Configuration
{
	[Serializable]
	public class PathCollection : ConfigXml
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
		public PathItem this[int i]
		{
			get
			{
				return (PathItem)m_Items[i];
			}
		}
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		public PathCollection()
		{
		}
		/// <summary>
		/// "info" is kept in Info, each "path" child becomes a PathItem in document order, and any
		/// other child goes to UnknownXmlField.
		/// </summary>
		public override void Load(XmlDocument doc, XmlNode baseNode)
		{
			base.Load(doc, baseNode);
			PathItem item;
			foreach (XmlNode node in Node)
			{
				switch (node.Name)
				{
					case "info":
						Info = node;
						break;
					case "path":
						item = new PathItem(this);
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
		/// Uses the item index in m_Items and removes that item's own element, so "info" and
		/// unknown children are not counted.
		/// </summary>
		public void RemoveAt(int i)
		{
			Node.RemoveChild(this[i].Node);
			m_Items.RemoveAt(i);
		}

		/// <summary>
		/// item.Node must be a child of Node, or XmlNode.RemoveChild throws before m_Items is
		/// touched.
		/// </summary>
		public void Remove(PathItem item)
		{
			Node.RemoveChild(item.Node);
			m_Items.Remove(item);
		}

		/// <summary>
		/// The new element is not yet attached to Node, so the item joins the collection only
		/// through AddNew and can be filled in first.
		/// </summary>
		public PathItem CreateItem()
		{
			XmlNode node = Doc.CreateElement("path");
			PathItem item = new PathItem(this);
			item.Load(Doc, node);
			return item;
		}

		/// <summary>
		/// Appends at the end of both Node and m_Items, so each item's index stays equal to its
		/// position among the "path" items.
		/// </summary>
		public void AddNew(PathItem item)
		{
			Node.AppendChild(item.Node);
			m_Items.Add(item);
		}

		public PathItem AddNew()
		{
			PathItem item = CreateItem();
			AddNew(item);
			return item;
		}

		public void CheckForMissingNodes()
		{
			foreach (PathItem item in m_Items)
			{
				item.CheckForMissingNodes();
			}
		}

		public void RemoveAll()
		{
			// XmlNode.RemoveAll also drops the "info" child, any unknown children and the
			// element's attributes, not just the "path" elements.
			m_Items.Clear();
			Node.RemoveAll();
		}
		[Serializable]
		public class DSData : DataSet
		{
			public const string tblPath = "tblPath";
			public const string fldName = "Name";
			public const string fldLocation = "Location";
			/// <summary>
			/// These positions match the column order that Init creates; PathItem copies to and
			/// from 0 and 1 written as literals.
			/// </summary>
			public const int inxName = 0;
			public const int inxLocation = 1;
			private DataTable m_TblPath;
			public DataTable TblPath { get { return m_TblPath; } }
			public DSData()
			{
				Init();
			}
			public int Count()
			{
				return m_TblPath.Rows.Count;
			}

			/// <summary>
			/// Init runs first so m_TblPath is set before the serialized data is read into the
			/// DataSet.
			/// </summary>
			protected DSData(SerializationInfo info, StreamingContext context)
			{
				Init();
				GetSerializationData(info, context);
			}
			private void Init()
			{
				m_TblPath = Tables.Add(tblPath);
				m_TblPath.Columns.Add(fldName, typeof(string));
				m_TblPath.Columns.Add(fldLocation, typeof(string));
			}

			/// <summary>
			/// The row is added to the table at once, with every cell DBNull until the caller fills
			/// it.
			/// </summary>
			public DataRow AddBlankRow()
			{
				DataRow dr = TblPath.NewRow();
				TblPath.Rows.Add(dr);
				return dr;
			}

		} // Eof: public class DSData
		/// <summary>
		/// Example: two items, the first with no "location" child, give two rows, and the first
		/// row's Location is "" from the getter default.
		/// </summary>
		public DSData GetDSData()
		{
			DSData ds = new DSData();
			foreach (PathItem item in this)
			{
				DataRow dr = ds.AddBlankRow();
				item.CopyToDataRow(dr);
			}
			return ds;
		}
		/// <summary>
		/// Rebuilds every path from the rows; a DBNull Name or Location gives an empty string.
		/// </summary>
		public void SetDSData(DSData data)
		{
			RemoveAll();
			foreach (DataRow dr in data.TblPath.Rows)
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
			private PathCollection m_DataElem;
			public Enumerator(PathCollection dataElem)
			{
				m_DataElem = dataElem;
				// Starts at -1 so the first MoveNext lands on index 0; Count is read on each call,
				// so adding or removing items during a foreach changes where it stops.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return nIndex < m_DataElem.Count;
			}
			/// <summary>
			/// Only valid after MoveNext has returned true; otherwise it passes an out-of-range
			/// index to the indexer.
			/// </summary>
			public PathItem Current
			{
				get
				{
					return m_DataElem[nIndex];
				}
			}
		} // Eof: public class Enumerator
	} // Eof: public class PathCollection
	[Serializable]
	public class PathItem : ConfigXml
	{
		private PathCollection m_Owner;
		/// <summary>
		/// Gives "" when the "name" child is absent.
		/// </summary>
		public string Name
		{
			get
			{
				return GetCustomString("name", "");
			}
			set
			{
				SetCustomString("name", value);
			}
		}
		public string Location
		{
			get
			{
				return GetCustomString("location", "");
			}
			set
			{
				SetCustomString("location", value);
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
				// Known children are left for the property getters to read on demand; only the
				// others are passed on.
				switch (node.Name)
				{
					case "info":
					case "name":
					case "location":
						break;
					default:
						UnknownXmlField(node);
						break;
				}
			}
		}


		public void CheckForMissingNodes()
		{
			CheckForMissingNode("name", typeof(string), "");
			CheckForMissingNode("location", typeof(string), "");
		}


		public PathItem(PathCollection owner)
		{
			m_Owner = owner;
		}
		/// <summary>
		/// Writes by position, so the row must come from DSData, with Name at 0 and Location at 1.
		/// </summary>
		public void CopyToDataRow(DataRow dr)
		{
			dr[0] = Name;
			dr[1] = Location;
		}
		public void CopyFromDataRow(DataRow dr)
		{
			Name = Convert.ToString(dr[0]);
			Location = Convert.ToString(dr[1]);
		}
	}
} // Eof: namespace LorbeRio.Common.Lib.Configuration
