/*
 * Wraps the list of Item objects, from the referenced-image namespace, that make up one nested
 * sequence. Items arrive through Read or Append and leave through Write, which asks each Item to
 * add one item to an SQ built under this sequence's tag. Count, the indexer, Validate, Dump,
 * CopyTo and the Enumerator share the one ArrayList, so an item's position in it fixes both its
 * number and its place in the output.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.ReferencedImageSequence
{
	public class Collection
	{
        public Item this[int index] 
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string exceptionMsg = string.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, exceptionMsg);
				}

				Item item = (Item) m_Items[index];
				return item;
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string exceptionMsg = string.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, exceptionMsg);
				}

				m_Items[index] = value;
			}
		}
        public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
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
			get { return m_Items.Count; }
		}
		/// <summary>
		/// With margin "" and two items, the text is the heading, then "  Item 0", the first item's
		/// dump, "  Item 1" and the second item's dump; the heading and Item lines end in CR LF,
		/// and item dumps get a four-space margin.
		/// </summary>
		public string Dump(string margin)
		{

			try
			{
				StringBuilder stringBuilder = new StringBuilder();

				stringBuilder.Append(margin + "ReferencedImageSequence" + "\r\n");
				int ivalue = 0;
				foreach (Item item in m_Items)
				{
					stringBuilder.Append(margin + "  Item " + ivalue.ToString() + "\r\n");
					ivalue++;
					stringBuilder.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return stringBuilder.ToString();
			}
			catch( Exception e )
			{        
				if (LogInfo.Subsystem.CheckLevel( LogLevel.Error  ) ) LogMsg.Error(LogInfo.Subsystem, e);
			}

			return "*** Dump Error ***";

		}
		/// <summary>
		/// The count is read once before the loop, and each item's Validate runs in list order.
		/// </summary>
		public void Validate()
		{
			int itemCount = m_Items.Count;
			for (int index = 0; index < itemCount; index++)
			{
				this[index].Validate();
			}
		}
		public void Read( SQ inputSq )
		{
			foreach( Sequence iSq in inputSq)
			{
				Item item = new Item();
				item.Read( iSq );
				m_Items.Add( item );
			}

		}
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
		/// <summary>
		/// A fresh SQ is built on every call, so an empty collection still yields an SQ with no
		/// items.
		/// </summary>
		public void Write( Sequence outputMsg )
		{
			SQ outputSq = new SQ( (DicomTag)0x00081140);
			Write( outputSq );
			outputMsg.Add( outputSq, Sequence.DupFlag.Replace);

		}
		/// <summary>
		/// Each item is duplicated through Item.Copy and appended after the target's existing
		/// items, and the target's Mandatory value is left as it was. Copy does the same into a
		/// new, empty collection.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				Item newItem = (Item) item.Copy();
				to.m_Items.Add( newItem );
			}
			return to;
		}
		public Collection Copy()
		{
			Collection to = new Collection();
			return CopyTo( to );
		}
		public void Clear()
		{
			m_Items.Clear();
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}
		private ArrayList              m_Items          = new ArrayList();        
		private Mandatories         m_Mandatory  = Mandatories.Unspecified;     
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
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}
	}
}
