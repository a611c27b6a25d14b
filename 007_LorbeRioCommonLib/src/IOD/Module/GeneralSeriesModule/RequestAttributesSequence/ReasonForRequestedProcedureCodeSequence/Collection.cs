/*
 * Keeps an ordered list of Item objects for one code sequence and moves them to and from SQ data
 * elements. Read builds one Item for each item of an input SQ and appends it. Write hands every
 * Item to an SQ in list order. The Sequence overload of Write wraps those items in a new SQ tagged
 * 0x0040100A. Copy and CopyTo fill a collection with the result of Item.Copy for each item, and
 * the nested Enumerator lets foreach walk the list.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib
{
	namespace IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence
	{
		public class Collection
		{
			#region Accessors
			private ArrayList m_Items = new ArrayList();
			/// <summary>
			/// Both get and set reject indexes outside 0..Count-1 with ArgumentOutOfRangeException,
			/// so the setter can only replace an existing item and Append is the only way to grow
			/// the list.
			/// </summary>
			public Item this [int index]
			{
				get
				{
					if (index < 0 || index >= m_Items.Count)
					{
						string message= string.Format("Sequence ReasonForRequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
						throw new ArgumentOutOfRangeException("index", index, message);
					}
					return (Item)m_Items[index];
				}
				set
				{
					if (index < 0 || index >= m_Items.Count)
					{
						string message= string.Format("Sequence ReasonForRequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
						throw new ArgumentOutOfRangeException("index", index, message);
					}
					m_Items[index] = value;
				}
			}

			private Mandatories m_Mandatory = Mandatories.Unspecified;
			public Mandatories Mandatory
			{
				get { return m_Mandatory; }
				set 
				{
					m_Mandatory = value;
				}
			}

			#endregion
			/// <summary>
			/// The parameterless Append adds a new empty Item at the end and returns that same
			/// instance for the caller to fill; Append(Item) stores the given reference itself
			/// rather than a copy.
			/// </summary>
			public Item Append()			{ Item value = new Item(); return Append(value); }
			public Item Append(Item value)	{ m_Items.Add(value); return value; }

			public int Count				{ get { return m_Items.Count; } }
			/// <summary>
			/// With margin "" and one item, this yields the header line, then "  Item 0", then that
			/// item's dump prefixed by "  " and given margin "    ". Any exception is logged when
			/// Error level is enabled, and a marker string is returned instead.
			/// </summary>
			public string Dump(string margin)
			{
				try
				{
					StringBuilder strDump = new StringBuilder();
					strDump.Append(margin + "ReasonForRequestedProcedureCodeSequence\r\n");

					int nItem = 0;
					foreach(Item item in m_Items)
					{
						strDump.Append(margin + "  Item " + nItem.ToString() + "\r\n");
						nItem++;
						strDump.Append(margin + "  " + item.Dump(margin + "    "));
					}
					return strDump.ToString();
				}
				catch(Exception e)
				{
					if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
						LogMsg.Error(LogInfo.Subsystem, e);
					return "*** Dump Error ***";
				}
			}
			//---
			public void Validate()
			{
				int nItems = m_Items.Count;
				for(int i = 0; i < nItems; i++)
					this[i].Validate();
			}
			/// <summary>
			/// Items are appended after any already held, so call Clear first if the input should
			/// replace the current contents.
			/// </summary>
			public void Read(SQ inputSq)
			{
				foreach (Sequence inputItemMsg in inputSq)
				{
					Item item = new Item();
					item.Read(inputItemMsg);
					m_Items.Add(item);
				}
			}
			public void Write(SQ outputSq)
			{
				foreach(Item item in m_Items)
					item.Write(outputSq);
			}
			public void Write(Sequence outputMsg)
			{
				// Replace makes this SQ take the place of any element with the same tag already in
				// outputMsg instead of adding a duplicate.
				SQ outputSq = new SQ((DicomTag)0x0040100A);
				Write(outputSq);
				outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
			}
			/// <summary>
			/// Copies are appended to the items already in to, and to itself is returned for
			/// chaining.
			/// </summary>
			public Collection CopyTo(Collection to)
			{
				foreach(Item item in m_Items)
					to.m_Items.Add(item.Copy());
				return to;
			}
			public Collection Copy()
			{
				return CopyTo(new Collection());
			}
			// Support IEnumerator [




			public class Enumerator
			{
				private int				nIndex;
				private Collection	m_Collection;

				public Enumerator(Collection collection)
				{
					m_Collection = collection;
					// Starting at -1 means the first MoveNext lands on index 0. Count is reread on
					// every call, so an empty collection gives false at once.
					nIndex = -1;
				}

				public bool MoveNext()
				{
					nIndex++;
					return (nIndex < m_Collection.Count);
				}

				public Item Current
				{
					get { return m_Collection[nIndex]; }
				}
			}
			//]

			public void Clear()
			{
				m_Items.Clear();
			}
			//---
			public Enumerator GetEnumerator()
			{
				return new Enumerator(this);
			}
		}
	}
}
