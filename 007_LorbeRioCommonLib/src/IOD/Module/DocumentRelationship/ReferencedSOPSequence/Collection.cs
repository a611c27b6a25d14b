/*
 * Keeps an ordered list of ReferencedSOPSequence items and converts them to and from the DICOM
 * data-element model. Read builds one Item per Sequence found in an incoming SQ. Write asks each
 * item to add itself to an SQ, and the Sequence overload places that SQ under its own tag in a
 * message. Copy and CopyTo duplicate the list through each item's Copy. The nested Enumerator
 * walks the same list through the bounds-checked indexer, so foreach follows append order.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ReferencedSOPSequence
{
	/// <summary>
	/// Summary description for Collection.
	/// </summary>
	public class Collection
	{
		public  Collection()
		{
		}

		/// <summary>
		/// Holds the items in append order; the indexer and the Enumerator both read from this one
		/// list.
		/// </summary>
		System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		public Item this [int index]
		{
			get
			{
				// Valid indexes run from 0 to Count - 1; with 2 items, index 2 or -1 raises
				// ArgumentOutOfRangeException.
				if (index < 0 || index >= m_Items.Count)
				{
					string theMsg = string.Format("Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, theMsg);
				}
				return ((Item)m_Items[index]);
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string theMsg = string.Format("Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, theMsg);
				}
				m_Items[index] = value;
			}
		}

		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}

		public Item Append()
		{
			Item theNewItem = new Item();
			return (Append(theNewItem));
		}

		/// <summary>
		/// Returns the same object it was given, so the caller can keep filling it after it is
		/// already in the list.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get {return (m_Items.Count);}
		}


		public string Dump(string margin)
		{
			try {
				System.Text.StringBuilder theDump = new System.Text.StringBuilder();
				theDump.Append(margin + "ReferencedSOPSequence\r\n");
				int nIndex = 0;
				// Item numbers start at 0 and rise by one per item, matching the indexer
				// positions.
				foreach (Item item in m_Items)
				{
					theDump.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
					++nIndex;
					theDump.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return theDump.ToString();
			} catch (Exception e) {
				// Logging depends on the Error level check, but the marker string is returned in
				// either case, so a failing item never makes Dump throw.
				if (LogInfo.Subsystem.CheckLevel (LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int nItems = m_Items.Count;
			for (int nJ = 0; nJ < nItems; ++nJ)
			{
				this[nJ].Validate();
			}
		}

		/// <summary>
		/// Existing items are kept, and each incoming Sequence adds one more item after them.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach (Sequence inputSeq in inputSq)
			{
				Item item = new Item();
				item.Read(inputSeq);
				m_Items.Add(item);
			}
		}

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// All items are written into the new SQ first, then that SQ is added to outputMsg with
		/// DupFlag.Replace.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			LorbeRio.Common.Lib.DataElement.SQ theSq = new LorbeRio.Common.Lib.DataElement.SQ(new LorbeRio.Common.Lib.DataElement.DicomTag(8, 4505));
			Write(theSq);
			outputMsg.Add(theSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Appends copies after any items already present in to, without clearing it first.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item me in m_Items)
			{
				to.m_Items.Add(me.Copy());
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Enumerator GetEnumerator() {return new Enumerator(this);}

		public class Enumerator 
		{
			int nIndex;
			Collection m_Collection;

			public Enumerator(Collection collection) 
			{
				m_Collection = collection;
				nIndex = -1;
			}

			/// <summary>
			/// Advances first and then tests the bound, so an empty collection returns false on the
			/// first call.
			/// </summary>
			public bool MoveNext() 
			{
				++nIndex;
				return nIndex < m_Collection.Count;
			}

			public Item Current 
			{
				get 
				{
					return (m_Collection[nIndex]);
				}
			}
		}
	}
}
