/*
 * Keeps an ordered list of Item objects for one nested sequence and moves them between that list
 * and SQ elements. Read adds one new Item per item of an input SQ, and Write(Sequence) builds a
 * fresh SQ, has every Item append itself to it, then adds the SQ to the message. Copy and CopyTo
 * build deep copies through Item.Copy. Validate and Dump pass each item to the matching Item
 * method in list order.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
{
	public class Collection
	{
		public Collection()
		{
		}
		/// <summary>
		/// Untyped list of Item objects, cast back to Item on every read; list order is the order
		/// used for writing and dumping.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Valid indexes run from 0 to Count-1 for both get and set, so the setter only replaces
		/// and never grows the list; with two items, index 2 throws ArgumentOutOfRangeException.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					String errorText = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",
						index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, errorText);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					String errorText = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",
						index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, errorText);
				}
				m_Items[index] = value;
			}
		}
		/// <summary>
		/// Starts as Unspecified.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory = value;
			}
		}
		/// <summary>
		/// Adds an empty Item and returns that same reference, so the caller fills in its fields
		/// after it is already in the list.
		/// </summary>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		/// <summary>
		/// Items are numbered from 0 in the output, and each item's own dump is indented four
		/// spaces past the margin; any exception is logged at Error level and replaced by a fixed
		/// marker string.
		/// </summary>
		public String Dump(String margin)
		{
			StringBuilder sb;
			int itemNbr;
			try
			{
				sb = new StringBuilder();
				sb.Append(margin+"ConceptNameCodeSequence"+"\r\n");
				itemNbr = 0;
				foreach (Item item in m_Items)
				{
				    sb.Append(margin + "  Item " + itemNbr + "\r\n");
					itemNbr++;
					sb.Append(margin+"  "+item.Dump(margin+"    "));
				}
				return sb.ToString();
			}
			catch (Exception exc)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, exc);
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// Visits the items in index order through the bounds-checked indexer.
		/// </summary>
		public void Validate()
		{
			int itemNbr;
			int itemCount;
			itemCount = m_Items.Count;
			for (itemNbr=0; itemNbr<itemCount; itemNbr++)
			{
				this[itemNbr].Validate();
			}
		}
		/// <summary>
		/// Appends to the existing items without clearing them first, so reading into a non-empty
		/// collection keeps the old items ahead of the new ones.
		/// </summary>
		public void Read(SQ inputSq)
		{
			Item newValue;
			foreach (Sequence sequenceElem in inputSq)
			{
				newValue = new Item();
				newValue.Read(sequenceElem);
				m_Items.Add(newValue);
			}
		}
		public void Write(SQ outputSq)
		{
			foreach (Item Item in m_Items)
				Item.Write(outputSq);
		}
		/// <summary>
		/// An empty collection still produces an SQ with no items; the SQ is added with the Replace
		/// duplicate flag.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sqElem = new SQ(0x0040A043);
			Write(sqElem);
			outputMsg.Add(sqElem, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends copies to the target without clearing it and leaves the target's Mandatory
		/// unchanged.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item src in m_Items)
			{
				to.m_Items.Add(src.Copy());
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
		/// <summary>
		/// Makes foreach work through GetEnumerator, MoveNext and Current; the index starts at -1,
		/// so the first MoveNext moves to item 0.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				// Count is read again on each call, so items appended during a loop are also
				// visited.
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					// Goes through the bounds-checked indexer, so reading Current before the first
					// MoveNext or after the end throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	}
}
