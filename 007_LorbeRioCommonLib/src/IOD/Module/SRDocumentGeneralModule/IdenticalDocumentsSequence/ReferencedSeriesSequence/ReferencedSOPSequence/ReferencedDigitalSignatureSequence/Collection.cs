/*
 * Keeps an ordered list of items for the (0400,0402) sequence and moves them between that list and
 * a DICOM SQ element. Read turns each nested Sequence of an SQ into a new Item and appends it.
 * Write(Sequence) builds a fresh SQ with tag (0400,0402), lets each item add itself to it, then
 * adds the SQ to the message. Copy and CopyTo duplicate every item through Item.Copy, and Validate
 * and Dump walk the items in list order.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.IdenticalDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence
{
	//	(0400,0402) SQ 1 Referenced Digital Signature Sequence
	public class Collection
	{
		private ArrayList	m_Items = new ArrayList();
		private Mandatories	m_Mandatory = Mandatories.Unspecified;

		public Item this[int index]
		{
			get
			{
				// Both accessors reject indexes outside 0..Count-1, so the setter can only
				// overwrite an existing item and never grows the list; Append does that.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedDigitalSignatureSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				else
					return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedDigitalSignatureSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				else
					m_Items[index] = value;
			}
		}
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set	{ m_Mandatory = value; }
		}

		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		public Item Append(Item	value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count {get {return m_Items.Count;}}


		public string Dump(string	margin)
		{
			try
			{
				StringBuilder	sb = new StringBuilder();
				sb.Append(margin + "ReferencedDigitalSignatureSequence\r\n");
				int	itemNum = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + itemNum.ToString() + "\r\n");
					++itemNum;
					// Each item's text is given a margin four spaces deeper than this sequence's
					// header line.
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return sb.ToString();
			}
			catch(Exception e)
			{
				// Any exception while dumping is logged when Error level is enabled and turned
				// into a fixed marker string, so Dump itself does not throw.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
		public void Validate()
		{
			int	itemCount = m_Items.Count;
			for (int idx = 0; idx < itemCount; ++idx)
			{
				Item item = this[idx];
				item.Validate();
			}
		}

		public void Read(SQ	inputSq)
		{
			foreach (Sequence seq in inputSq)
			{
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}
		public void Write(SQ	outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(new DicomTag(0x0400, 0x0402));
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		public Collection	CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Copies are appended after whatever the target already holds, because CopyTo does
				// not clear it first.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		public Collection	Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}
		public class Enumerator
		{
			private int				nIndex;
			private Collection		m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			/// <summary>
			/// The cursor starts at -1, so the first MoveNext lands on item 0. Reading Current
			/// after MoveNext has returned false throws through the indexer.
			/// </summary>
			public bool MoveNext()
			{
				nIndex = nIndex + 1;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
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
