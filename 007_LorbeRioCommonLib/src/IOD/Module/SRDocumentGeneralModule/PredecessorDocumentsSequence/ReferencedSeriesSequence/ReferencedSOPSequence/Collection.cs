/*
 * Holds the ordered list of ReferencedSOPSequence items and moves them between this object model
 * and SQ/Sequence data elements. Read builds one Item per nested Sequence. Write has each item add
 * itself to an SQ and then attaches that SQ to a parent Sequence under tag (0008,1199). Copy
 * deep-copies the list item by item through Item.Copy. Items sit in an untyped ArrayList, so the
 * indexer and the enumerator cast them back to Item, and Validate, Dump and the enumerator all
 * walk the list in insertion order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence
{
	public class Collection
	{
		#region Properties
		/// <summary>
		/// The getter and the setter both accept only 0..Count-1, so the setter can replace an
		/// entry but never grow the list; new entries go through Append.
		/// </summary>
		public Item this[int index]
		{ get
			{
				if (index < 0 || index >=	m_Items.Count) 
				{
					string m =  string.Format("Sequence ReferencedSOPSequence element #{0} does not exist",	index.ToString());
					throw new ArgumentOutOfRangeException("index", index, m);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count) 
				{
					string m =  string.Format("Sequence ReferencedSOPSequence element #{0} does not exist",	index.ToString());
					throw new ArgumentOutOfRangeException("index", index, m);
				}
				m_Items[index] = value;
			}
		}
		private ArrayList m_Items = new ArrayList();
		#endregion

		#region Public accessors and methods
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		public Item Append()
		{
			Item i = new Item();
			return Append(i);
		}
		/// <summary>
		/// The given instance itself is stored and returned, so a caller can keep filling it in
		/// after appending.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count
		{
			get { return m_Items.Count; }
		}
		#endregion

		#region Dumping
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ReferencedSOPSequence\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					++i;
					// Each item's dump is indented two spaces deeper than its "Item n" heading.
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception e)
			{
				// The exception is logged only when trace level is enabled, and the method returns
				// a marker string instead of throwing.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
		#endregion
	
		#region Validation
		public void Validate()
		{
			int length = m_Items.Count;
			for (int i=0; i<length; i++)
			{
				this[i].Validate();
			}
		}
		#endregion
		
		#region Reading
		/// <summary>
		/// Items are appended after any already held, so call Clear first to reload rather than
		/// merge.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence sq in inputSq)
			{
				Item i = new Item();
				i.Read(sq);
				m_Items.Add(i);
			}
		}
		#endregion
	
		#region Writing
		public void Write(SQ outputSq)
		{
			foreach (Item i in m_Items)
			{
				i.Write(outputSq);
			}
		}
		/// <summary>
		/// Replace means an existing element with this tag in outputMsg is overwritten rather than
		/// duplicated; the SQ is attached even when the list is empty.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ s = new SQ(new DicomTag(0x0008, 0x1199));
			Write(s);
			outputMsg.Add(s, Sequence.DupFlag.Replace);
		}
		#endregion
	
		#region Copying
		/// <summary>
		/// Copies are added after whatever the target already holds, and the target is returned so
		/// calls can chain.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item i in m_Items)
			{
				to.m_Items.Add(i.Copy());
			}
			return to;
		}
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		#endregion

		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Lets foreach work without IEnumerable. The index starts at -1 so that the first MoveNext
		/// lands on item 0, and Current goes through the bounds-checked indexer.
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
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get { return (Item) m_Collection[nIndex]; }
			}
		}

		public Enumerator GetEnumerator() // Non-IEnumerable version
		{
			return new Enumerator(this);
		}
	}
}
