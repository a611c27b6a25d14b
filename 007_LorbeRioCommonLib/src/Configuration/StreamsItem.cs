/*
 * Holds a two-level tree read from XML: a "factories" element with "factory" children, each naming
 * an assembly and holding a "transfersyntaxes" element of "transfersyntax" entries with a name, a
 * UID and a precedence. StreamsItem.Load and FactoriesItem.Load make sure the container child
 * exists, creating and logging it when absent, and then hand it to the matching collection. Each
 * collection keeps its list and its XML children in step, and can be exported to and rebuilt from
 * a flat DataSet table. For factories the rebuild reuses existing items by assembly, so their
 * transfer syntaxes survive it. The collections are only created by Load, so it must run before
 * the other members.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.Serialization;
using System.Data;

namespace LorbeRio.Common.Lib.Configuration
{
	[Serializable]
	public class StreamsItem : ConfigXml
	{
		/// <summary>
		/// Null until Load runs; each Load replaces it with a fresh collection.
		/// </summary>
		private FactoriesCollection m_Factories;
		public FactoriesCollection Factories { get { return m_Factories; } }
		public override void Load(XmlDocument doc, XmlNode baseNode)
		{
			base.Load(doc, baseNode);
			XmlNode node = null;
			m_Factories = new FactoriesCollection();
			// The XmlNode indexer returns the first child element with this name, or null.
			node = baseNode["factories"];
			if (node == null)
			{
				base.LogMissingNode("factories");
				// The created element is appended to the document, so saving after Load writes an
				// empty "factories" element.
				node = doc.CreateElement("factories");
				baseNode.AppendChild(node);
			}
			m_Factories.Load(doc, node);
		}

		public void CheckForMissingNodes()
		{
			// Needs Load first, since m_Factories is null before it.
			m_Factories.CheckForMissingNodes();
		}
		[Serializable]
		public class FactoriesCollection : ConfigXml
		{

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
			public FactoriesItem this[int i]
			{
				get
				{
					return (FactoriesItem)m_Items[i];
				}
			}
			public int Count
			{
				get
				{
					return m_Items.Count;
				}
			}
			public FactoriesCollection()
			{
			}
			/// <summary>
			/// "info" goes to Info, each "factory" child becomes a FactoriesItem in order, and any
			/// other child goes to UnknownXmlField.
			/// </summary>
			public override void Load(XmlDocument doc, XmlNode baseNode)
			{
				base.Load(doc, baseNode);
				FactoriesItem item;
				foreach (XmlNode node in Node)
				{
					switch (node.Name)
					{
						case "info":
							Info = node;
							break;
						case "factory":
							item = new FactoriesItem(this);
							item.Load(doc, node);
							m_Items.Add(item);
							break;
						default:
							UnknownXmlField(node);
							break;
					}
				}
			}

			public void RemoveAt(int i)
			{
				// The node is taken from the item itself, since Node.ChildNodes also holds "info"
				// and unknown children.
				Node.RemoveChild(this[i].Node);
				m_Items.RemoveAt(i);
			}

			public void Remove(FactoriesItem item)
			{
				// item.Node must be a child of Node, or XmlNode.RemoveChild throws and the list is
				// left as it was.
				Node.RemoveChild(item.Node);
				m_Items.Remove(item);
			}

			/// <summary>
			/// The new element has no "transfersyntaxes" child, so item.Load logs it as missing and
			/// creates an empty one under the detached element.
			/// </summary>
			public FactoriesItem CreateItem()
			{
				XmlNode node = Doc.CreateElement("factory");
				FactoriesItem item = new FactoriesItem(this);
				item.Load(Doc, node);
				return item;
			}

			/// <summary>
			/// Appending at the end of both Node and m_Items keeps the list order equal to the
			/// element order.
			/// </summary>
			public void AddNew(FactoriesItem item)
			{
				Node.AppendChild(item.Node);
				m_Items.Add(item);
			}

			public FactoriesItem AddNew()
			{
				FactoriesItem item = CreateItem();
				AddNew(item);
				return item;
			}

			public void CheckForMissingNodes()
			{
				foreach (FactoriesItem item in m_Items)
				{
					item.CheckForMissingNodes();
				}
			}

			public void RemoveAll()
			{
				m_Items.Clear();
				// Also removes the "info" child, unknown children and attributes; the removed
				// factory elements keep their own children.
				Node.RemoveAll();
			}
			/// <summary>
			/// A flat table for editing, with one row per factory and only the assembly column;
			/// transfer syntaxes are not carried, SetDSData keeps them by assembly.
			/// </summary>
			[Serializable]
			public class DSData : DataSet
			{
				public const string tblFactories = "tblFactories";
				public const string fldAssembly = "Assembly";
				/// <summary>
				/// Only column 0 exists, and FactoriesItem copies to and from that position.
				/// </summary>
				public const int inxAssembly = 0;
				private DataTable m_TblFactories;
				public DataTable TblFactories { get { return m_TblFactories; } }
				public DSData()
				{
					Init();
				}
				public int Count()
				{
					return m_TblFactories.Rows.Count;
				}

				/// <summary>
				/// Init assigns m_TblFactories before the serialized content is read.
				/// </summary>
				protected DSData(SerializationInfo info, StreamingContext context)
				{
					Init();
					GetSerializationData(info, context);
				}
				private void Init()
				{
					m_TblFactories = Tables.Add(tblFactories);
					m_TblFactories.Columns.Add(fldAssembly, typeof(string));
				}

				public DataRow AddBlankRow()
				{
					DataRow dr = TblFactories.NewRow();
					TblFactories.Rows.Add(dr);
					return dr;
				}

			} // Eof: public class DSData
			/// <summary>
			/// Example: factories with assemblies "A" and "" give two rows, "A" and "".
			/// </summary>
			public DSData GetDSData()
			{
				DSData ds = new DSData();
				foreach (FactoriesItem item in this)
				{
					DataRow dr = ds.AddBlankRow();
					item.CopyToDataRow(dr);
				}
				return ds;
			}
			/// <summary>
			/// Replaces the whole list; a row keeps the transfer syntaxes of the factory that had
			/// its assembly, and any other row becomes a new factory whose transfer syntaxes start
			/// empty.
			/// </summary>
			public void SetDSData(DSData data)
			{
				// Copied before RemoveAll, which clears m_Items; the copied items still hold their
				// elements along with their "transfersyntaxes" children.
				List<FactoriesItem> kept = new List<FactoriesItem>();
				foreach (FactoriesItem item in this)
					kept.Add(item);
				RemoveAll();
				foreach (DataRow dr in data.TblFactories.Rows)
				{
					// Convert.ToString turns a DBNull cell into "", so such a row matches a
					// factory whose assembly is "" or absent.
					FactoriesItem item = kept.Find(k => k.Assembly == Convert.ToString(dr[0]));
					if (item == null)
						item = CreateItem();
					// Taking the match out of kept lets each old factory be reused only once. For
					// example, rows "B","B" over factories "A","B" give the old "B" with its
					// syntaxes, then a new empty "B", and "A" is dropped. For a newly created item
					// this Remove finds nothing.
					kept.Remove(item);
					AddNew(item);
					// Runs after AddNew, so the assembly is written into an element that is
					// already attached.
					item.CopyFromDataRow(dr);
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
				private FactoriesCollection m_DataElem;
				public Enumerator(FactoriesCollection dataElem)
				{
					m_DataElem = dataElem;
					// Starts at -1 so the first MoveNext moves to index 0; each MoveNext compares
					// with the live Count.
					nIndex = -1;
				}

				public bool MoveNext()
				{
					nIndex++;
					return nIndex < m_DataElem.Count;
				}
				public FactoriesItem Current
				{
					get
					{
						return m_DataElem[nIndex];
					}
				}
			} // Eof: public class Enumerator
		} // Eof: public class FactoriesCollection
		[Serializable]
		public class FactoriesItem : ConfigXml
		{
			private FactoriesCollection m_Owner;
			/// <summary>
			/// Created by Load together with its element; null before Load.
			/// </summary>
			private TransferSyntaxesCollection m_TransferSyntaxes;
			public TransferSyntaxesCollection TransferSyntaxes { get { return m_TransferSyntaxes; } }
			public string Assembly
			{
				get
				{
					return GetCustomString("assembly", "");
				}
				set
				{
					SetCustomString("assembly", value);
				}
			}
			/// <summary>
			/// base.Load comes first, then the "transfersyntaxes" child is looked up and, if
			/// absent, logged, created and appended.
			/// </summary>
			public override void Load(XmlDocument doc, XmlNode baseNode)
			{
				base.Load(doc, baseNode);
				XmlNode node = null;
				m_TransferSyntaxes = new TransferSyntaxesCollection();
				node = baseNode["transfersyntaxes"];
				if (node == null)
				{
					base.LogMissingNode("transfersyntaxes");
					node = doc.CreateElement("transfersyntaxes");
					baseNode.AppendChild(node);
				}
				m_TransferSyntaxes.Load(doc, node);
			}


			public void CheckForMissingNodes()
			{
				CheckForMissingNode("assembly", typeof(string), "");
				// Checks the item's own "assembly" child first, then every transfer syntax below
				// it.
				m_TransferSyntaxes.CheckForMissingNodes();
			}

			public FactoriesItem(FactoriesCollection owner)
			{
				m_Owner = owner;
			}
			public void CopyToDataRow(DataRow dr)
			{
				dr[0] = Assembly;
			}
			/// <summary>
			/// Only the assembly is copied; the transfer syntaxes are kept or dropped by
			/// FactoriesCollection.SetDSData.
			/// </summary>
			public void CopyFromDataRow(DataRow dr)
			{
				Assembly = Convert.ToString(dr[0]);
			}
			[Serializable]
			public class TransferSyntaxesCollection : ConfigXml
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
				public TransferSyntaxesItem this[int i]
				{
					get
					{
						return (TransferSyntaxesItem)m_Items[i];
					}
				}
				public int Count
				{
					get
					{
						return m_Items.Count;
					}
				}
				public TransferSyntaxesCollection()
				{
				}
				/// <summary>
				/// "info" goes to Info, each "transfersyntax" child becomes an item in order, and
				/// other children go to UnknownXmlField.
				/// </summary>
				public override void Load(XmlDocument doc, XmlNode baseNode)
				{
					base.Load(doc, baseNode);
					TransferSyntaxesItem item;
					foreach (XmlNode node in Node)
					{
						switch (node.Name)
						{
							case "info":
								Info = node;
								break;
							case "transfersyntax":
								item = new TransferSyntaxesItem(this);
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
				/// Removes the item's own node, so an earlier "info" child does not shift the index.
				/// </summary>
				public void RemoveAt(int i)
				{
					Node.RemoveChild(this[i].Node);
					m_Items.RemoveAt(i);
				}

				/// <summary>
				/// item.Node must be a child of Node, or RemoveChild throws before the list
				/// changes.
				/// </summary>
				public void Remove(TransferSyntaxesItem item)
				{
					Node.RemoveChild(item.Node);
					m_Items.Remove(item);
				}

				/// <summary>
				/// Returns an item on a detached "transfersyntax" element; AddNew attaches it.
				/// </summary>
				public TransferSyntaxesItem CreateItem()
				{
					XmlNode node = Doc.CreateElement("transfersyntax");
					TransferSyntaxesItem item = new TransferSyntaxesItem(this);
					item.Load(Doc, node);
					return item;
				}

				public void AddNew(TransferSyntaxesItem item)
				{
					Node.AppendChild(item.Node);
					m_Items.Add(item);
				}

				public TransferSyntaxesItem AddNew()
				{
					TransferSyntaxesItem item = CreateItem();
					AddNew(item);
					return item;
				}

				public void CheckForMissingNodes()
				{
					foreach (TransferSyntaxesItem item in m_Items)
					{
						item.CheckForMissingNodes();
					}
				}

				public void RemoveAll()
				{
					m_Items.Clear();
					// Also removes the "info" child, unknown children and the attributes of the
					// "transfersyntaxes" element.
					Node.RemoveAll();
				}
				[Serializable]
				public class DSData : DataSet
				{
					public const string tblTransferSyntaxes = "tblTransferSyntaxes";
					public const string fldName = "Name";
					public const string fldUID = "UID";
					public const string fldPrecedence = "Precedence";
					public const int inxName = 0;
					public const int inxUID = 1;
					/// <summary>
					/// These positions match the column order in Init; TransferSyntaxesItem copies
					/// by the same positions written as literals.
					/// </summary>
					public const int inxPrecedence = 2;
					private DataTable m_TblTransferSyntaxes;
					public DataTable TblTransferSyntaxes { get { return m_TblTransferSyntaxes; } }
					public DSData()
					{
						Init();
					}
					public int Count()
					{
						return m_TblTransferSyntaxes.Rows.Count;
					}

					/// <summary>
					/// Init assigns m_TblTransferSyntaxes before the serialized content is read.
					/// </summary>
					protected DSData(SerializationInfo info, StreamingContext context)
					{
						Init();
						GetSerializationData(info, context);
					}
					private void Init()
					{
						m_TblTransferSyntaxes = Tables.Add(tblTransferSyntaxes);
						m_TblTransferSyntaxes.Columns.Add(fldName, typeof(string));
						m_TblTransferSyntaxes.Columns.Add(fldUID, typeof(string));
						// Precedence is typed int, so CopyFromDataRow casts it after a DBNull
						// check, while the string columns go through Convert.ToString.
						m_TblTransferSyntaxes.Columns.Add(fldPrecedence, typeof(int));
					}

					public DataRow AddBlankRow()
					{
						DataRow dr = TblTransferSyntaxes.NewRow();
						TblTransferSyntaxes.Rows.Add(dr);
						return dr;
					}

				} // Eof: public class DSData
				/// <summary>
				/// Example: one syntax with only a "uid" child gives a row with Name "", that UID
				/// and Precedence 5.
				/// </summary>
				public DSData GetDSData()
				{
					DSData ds = new DSData();
					foreach (TransferSyntaxesItem item in this)
					{
						DataRow dr = ds.AddBlankRow();
						item.CopyToDataRow(dr);
					}
					return ds;
				}
				/// <summary>
				/// Every row is turned back into a new "transfersyntax" element; a null Precedence
				/// cell leaves the precedence unset, so it reads as the default 5.
				/// </summary>
				public void SetDSData(DSData data)
				{
					// All existing entries go first, so an empty table leaves the element with no
					// "transfersyntax" children.
					RemoveAll();
					foreach (DataRow dr in data.TblTransferSyntaxes.Rows)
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
					private TransferSyntaxesCollection m_DataElem;
					public Enumerator(TransferSyntaxesCollection dataElem)
					{
						m_DataElem = dataElem;
						// Starts at -1 so the first MoveNext moves to index 0.
						nIndex = -1;
					}

					public bool MoveNext()
					{
						nIndex++;
						return nIndex < m_DataElem.Count;
					}
					public TransferSyntaxesItem Current
					{
						get
						{
							return m_DataElem[nIndex];
						}
					}
				} // Eof: public class Enumerator
			} // Eof: public class TransferSyntaxesCollection
			[Serializable]
			public class TransferSyntaxesItem : ConfigXml
			{
				private TransferSyntaxesCollection m_Owner;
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
				public string UID
				{
					get
					{
						return GetCustomString("uid", "");
					}
					set
					{
						SetCustomString("uid", value);
					}
				}
				public int Precedence
				{
					get
					{
						// 5 is returned when the "precedence" child is absent.
						return GetCustomInt32("precedence", 5);
					}
					set
					{
						SetCustomInt32("precedence", value);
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
						// Known children are left for the getters to read on demand; anything else
						// goes to UnknownXmlField.
						switch (node.Name)
						{
							case "info":
							case "name":
							case "uid":
							case "precedence":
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
					CheckForMissingNode("uid", typeof(string), "");
					// The defaults passed here equal the getter defaults: "", "" and 5.
					CheckForMissingNode("precedence", typeof(int), 5);
				}


				public TransferSyntaxesItem(TransferSyntaxesCollection owner)
				{
					m_Owner = owner;
				}
				public void CopyToDataRow(DataRow dr)
				{
					// Getter values are written, so absent children appear in the row as their
					// defaults.
					dr[0] = Name;
					dr[1] = UID;
					dr[2] = Precedence;
				}
				/// <summary>
				/// Cells hold the column types that DSData.Init declares; a DBNull cell gives an
				/// empty string or leaves the precedence unset.
				/// </summary>
				public void CopyFromDataRow(DataRow dr)
				{
					Name = Convert.ToString(dr[0]);
					UID = Convert.ToString(dr[1]);
					if (dr[2] != DBNull.Value)
						Precedence = (int)dr[2];
				}
			}
		} // Eof: public class FactoriesItem
	} // Eof: public class StreamsItem
} // Eof: namespace LorbeRio.Common.Lib.Configuration
