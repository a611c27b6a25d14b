/*
 * Holds the items of a PurposeOfReferenceCodeSequence in an ArrayList and moves them between Item
 * objects and the library's SQ and Sequence types. Read builds and appends one Item per incoming
 * sequence item. Write(Sequence) creates the SQ with tag 0x0040A170 and fills it through
 * Write(SQ), where each Item adds its own entry. Copy, Dump and Validate walk the items in list
 * order.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;


namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence
{
	public class Collection
	{
		//	Member Vars
		private ArrayList					m_Items = new ArrayList();
		private Mandatories					m_Mandatory = Mandatories.Unspecified;


		//	Properties
		public Item this[int index]
		{
			get
			{
				// Indices are zero-based; with three items, index 3 or -1 throws with a message
				// naming the sequence and the index.
				if( (index<0) || (index>=m_Items.Count) )
				{
					string strMsg = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, strMsg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if( (index<0) || (index>=m_Items.Count) )
				{
					string strMsg = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, strMsg);
				}
				m_Items[index] = value;
			}
		}


		public Mandatories Mandatory
		{
			get	{ return m_Mandatory; }
			set	{ m_Mandatory = value; }
		}

		//	Member Functions
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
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

		public string Dump(string margin)
		{
			try
			{
				StringBuilder buf = new StringBuilder();

				buf.Append( margin + "PurposeOfReferenceCodeSequence\r\n");
				int i=0;
				foreach(Item item in m_Items)
				{
					buf.Append(margin + "  " + "Item " + i.ToString() + "\r\n");
					i++;

					// Each item's text starts two spaces past the margin and is given a margin
					// four spaces deeper; with margin "" the output is
					// "PurposeOfReferenceCodeSequence", then "  Item 0", then that item's dump.
					buf.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return buf.ToString();
			}
			catch(Exception x)
			{
				// Any failure in the loop discards the partial text; it is logged only when the
				// Error level is enabled, and the marker string below is returned either way.
				if( LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error( LogInfo.Subsystem, x);
				}
			}
			return "*** Dump Error ***";
		}

		public void Validate()
		{
			int n = m_Items.Count;
			for(int i=0; i<n; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Appends to the existing items rather than replacing them, so reading the same SQ twice
		/// doubles the count; call Clear first to reload.
		/// </summary>
		public void Read( SQ inputSq)
		{
			Item item;
			foreach(Sequence inputMsg in inputSq)
			{
				item = new Item();
				item.Read( inputMsg);
				m_Items.Add(item);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			//	PurposeOfReferenceCodeSequence
			SQ sq = new SQ( new DicomTag( 0x0040A170));
			// Items are written into the new SQ before it is added, and with DupFlag.Error a
			// second write to the same message will not add a second sequence.
			Write( sq);
			outputMsg.Add( sq, Sequence.DupFlag.Error);

		}

		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
				to.m_Items.Add( item.Copy());
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo( new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}
			

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item so the first MoveNext lands on index 0; reading
				// Current before that, or after MoveNext returns false, throws from the indexer.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex ++;
				return( nIndex < m_Collection.Count);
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

	};

}
