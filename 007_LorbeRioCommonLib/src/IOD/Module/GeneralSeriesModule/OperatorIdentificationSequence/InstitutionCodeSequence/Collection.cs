/*
 * Keeps an ordered list of InstitutionCodeSequence Item objects and converts it to and from the SQ
 * element type. Read builds one Item per nested Sequence in an SQ and appends it. Write(Sequence)
 * makes a new SQ for tag (0x0008,0x0082), has each Item add its own entry, and puts the SQ into
 * the outgoing message. The indexer, Append, Validate, CopyTo and the nested Enumerator all share
 * one ArrayList, and the Enumerator reads through the bounds-checked indexer.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.OperatorIdentificationSequence.InstitutionCodeSequence
{
	public class Collection
	{
        // Public Accessors
        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count - 1. With 3 items, index 3 or -1 throws
                // ArgumentOutOfRangeException; the indexer never grows the list, so new entries go
                // through Append.
                if (index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist",index.ToString());
                    throw new ArgumentOutOfRangeException("index"
                        , index , message );
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist",index.ToString());
                    throw new ArgumentOutOfRangeException("index" , index , message);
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
            Item p = new Item();
            // The parameterless overload appends a freshly created Item, which has every field
            // empty and Optional, and returns it so the caller can fill it in place.
            return Append(p);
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
        public string Dump(string margin)
        {
		    try
		    {
				StringBuilder dd = new StringBuilder();

                dd.Append(margin + "InstitutionCodeSequence\r\n");
				int index = 0;
                foreach (Item item in m_Items)
                {
					dd.Append(margin + "  Item " + index + "\r\n");
					index++;
					dd.Append(margin + "  " + item.Dump(margin + "    "));
                }
				return dd.ToString();
			}
			catch (Exception e)
			{
				// A failure while dumping any item is logged and replaced by a marker string, so
				// Dump never throws to its caller.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
				{
					 LogMsg.Error( LogInfo.Subsystem , e );
				}
				return "*** Dump Error ***";
			}
        }
        
        public void Validate()
        {
            int itemCount = m_Items.Count;
            for (int i = 0; i < itemCount; i++)
            {
                // Goes through the checked indexer, so each item's Validate runs in list order.
                Item item = this[i];
                item.Validate();
            }
        }

        
        public void Read(SQ inputSq)
        {
            // Appends without clearing first, so reading into a non-empty collection keeps the
            // earlier items ahead of the new ones.
            foreach (Sequence inputMsg in inputSq)
            {
                Item item = new Item();
                item.Read(inputMsg);
                m_Items.Add(item);
            }
        }
        
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        
        public void Write(Sequence outputMsg)
        {
			// The SQ is built from scratch on each call and added with DupFlag.Replace.
			SQ seq = new SQ( new DicomTag(0x0008,0x0082) );
			Write(seq);
			outputMsg.Add( seq, Sequence.DupFlag.Replace );
        }
        
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                // Each item is duplicated through Item.Copy and appended, so copying into a
                // non-empty target adds to what it already holds.
                to.m_Items.Add(item.Copy());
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
        
	    public Enumerator GetEnumerator() 
	    {
		    return new Enumerator(this); 
	    }

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts at -1 because MoveNext increments before testing. Reading Current before
				// the first MoveNext, or after MoveNext returns false, throws
				// ArgumentOutOfRangeException from the indexer.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex ++;
				return( nIndex < m_Collection.Count ); 
			}
			public Item Current
			{
				get{ return m_Collection[nIndex]; }
			}
		}

        // Private Attributes
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Defaults to Unspecified and is only read or written through the Mandatory property.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
    }
}
