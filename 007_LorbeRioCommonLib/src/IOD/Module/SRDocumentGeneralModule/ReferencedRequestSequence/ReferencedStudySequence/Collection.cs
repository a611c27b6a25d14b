/*
 * Holds an ordered list of ReferencedStudySequence Item objects and moves them between the
 * in-memory model and SQ elements. Read appends one Item per nested Sequence of an input SQ. Write
 * hands each Item to an SQ in list order, and Write(Sequence) wraps that in a fresh SQ built with
 * tag 0x81110 and adds it to the message. The indexer, Validate and the nested Enumerator all go
 * through the same bounds-checked access to the ArrayList, and Copy builds new Item objects
 * through Item.Copy.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedRequestSequence.ReferencedStudySequence
{
	public class Collection
	{

		private ArrayList			m_Items = new ArrayList();
		/// <summary>
		/// Both accessors check the range themselves so the exception names the sequence element;
		/// with two items, for example, index 2 throws "Sequence ReferencedStudySequence element #2
		/// does not exist". The setter only replaces an existing slot and never grows the list, so
		/// use Append to add items.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if( index < 0
				||  index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedStudySequence element #{0}", index.ToString());
					msg += " does not exist";
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if( index < 0
				||  index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedStudySequence element #{0}", index.ToString());
					msg += " does not exist";
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			set { m_Mandatory = value; }
			get { return m_Mandatory; }
		}
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}
		/// <summary>
		/// Stores the given instance itself, not a copy, so later changes made through the returned
		/// reference show up in the collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count {get{return m_Items.Count;}}

		/// <summary>
		/// Each item gets a header line indented two spaces past margin, then its own dump with a
		/// margin four spaces deeper. Any exception is logged at Error level, if that level is
		/// enabled, and replaced by a marker string, so the caller never sees it.
		/// </summary>
		public string Dump(String margin)
		{
			StringBuilder sb;
			try
			{
				sb = new StringBuilder();
				sb.Append(margin + "ReferencedStudySequence\r\n");
				int itemNumber = 0;
				foreach(Item e in m_Items)
				{
					sb.Append(margin + "  Item " + itemNumber.ToString() + "\r\n");
					++itemNumber;
					sb.Append(margin + "  " + e.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel( LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int itemCount = m_Items.Count;
			for(int itemIndex = 0;itemIndex < itemCount;++itemIndex)
			{
				this[itemIndex].Validate();
			}
		}

		/// <summary>
		/// Adds to the items already present rather than replacing them, so call Clear first to
		/// load afresh.
		/// </summary>
		public void Read(SQ inputSq )
		{
			Item item;
			foreach( Sequence msg in inputSq   )
			{
				item = new Item();
				item.Read(msg);
				m_Items.Add( item);
			}
		}

		public void Write(SQ outputSq)
		{
		    foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write( Sequence outputMsg)
		{
			SQ outputSq = new SQ(0x81110);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        public Collection Copy()
        {
            Collection to = new Collection();
            return CopyTo(to);
        }
        public void Clear()
        {
            m_Items.Clear();
        }
        public Collection.Enumerator GetEnumerator()
        {
            return new Collection.Enumerator(this);
        }
        /// <summary>
        /// Lets foreach work on Collection through the language's pattern-based enumeration. nIndex
        /// starts at -1, so reading Current before the first MoveNext, or after MoveNext returned
        /// false, throws through the indexer's range check.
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
                get
                {
                    return m_Collection[nIndex];
                }
            }


        }

	}

}
