using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence
{
    /// <summary>
    /// Holds the items of the sequence in order; an empty list writes out as a sequence with no
    /// items.
    /// </summary>
    public class Collection
    {
        private ArrayList m_Items = new ArrayList();

        /// <summary>Defines the element as Mandatory, Conditional, Optional, NotAllowed</summary>
        /// <remarks>Not allowed</remarks>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
			
        /// <summary>Gets the Item with the specified index for the PerformedProtocolCodeSequence </summary>
        public Item this[int index]
        {
            get	
            {
                if(index < 0 || index >= this.m_Items.Count)
                {
                    string er = string.Format("Sequence PerformedProtocolCodeSequence element #{0} does not exist", index.ToString()) ;
                    throw new ArgumentOutOfRangeException("index", (Object)index, er);
                }
				
                return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.Item)this.m_Items[index];
            }	
            set
            {
                // The setter only replaces an existing slot; use Append to grow the list.
                if(index < 0 || index >= this.m_Items.Count)
                {
                    string er = string.Format("Sequence PerformedProtocolCodeSequence element #{0} does not exist", index.ToString()) ;
                    throw new ArgumentOutOfRangeException("index", (Object)index, er);
                }
				
                this.m_Items[index] = value ;
            }	
        }
				
        /// <summary>Gets or sets the mandatory status of the sequence </summary>
        public Mandatories Mandatory
        {
            get {return m_Mandatory;}
            set {m_Mandatory = value;}
        }
	
        /// <summary>Adds a new Item to the Collection </summary>
        public Item Append()
        {
            Item o = new Item() ;
			
            return Append(o) ;
        }
		
        /// <summary>Adds a new Item to the Collection </summary>
        public Item Append(Item value)
        {
            this.m_Items.Add(value) ;

            return value ;
        }

        public Int32 Count
        {
            get {return this.m_Items.Count;}
        }
		
        /// <summary>Returns a string showing all the significant data in the collection. </summary>
        /// <param name="margin">A string that specifies the margin to use when returning the data</param>
        /// <returns>The string</returns>
        public String Dump(String margin)
        {
            String st;
					
            try
            {
                StringBuilder s = new StringBuilder();
								
                s.Append(margin + "PerformedProtocolCodeSequence\r\n") ;
				
                Int32 i = 0 ;
                foreach(Item item in this.m_Items)
                {
                    s.Append(margin + "  Item " + i.ToString() + "\r\n") ;
                    i++ ;
                    // The item text is indented four spaces past the margin; the item counter is
                    // bumped before this line, so numbering starts at 0 and stays in order.
                    s.Append(margin + "  " + item.Dump(margin + "    ")) ;
                }
				
                st = s.ToString() ;
            }
            catch (Exception e) 
            {
                // Any failure while building the dump is logged when error logging is on, and the
                // marker text is returned instead, so dumping never throws.
                if (LogInfo.Subsystem.CheckLevel (LogLevel.Error))
                    LogMsg.Error (LogInfo.Subsystem, e);

                st = "*** Dump Error ***";
            }
			
            return st;
        }

        /// <summary>Throws an exception if any of the elements in this DICOM Message are invalid</summary>
        public void Validate()
        {
            Int32 i, count;
			
            count = this.m_Items.Count;
            for(i=0 ; i<count ; i++)
                this[i].Validate();
        } // Validate
	
        /// <summary>Reads the passed sequence and reconstitutes the PerformedProtocolCodeSequence</summary>
        public void Read(SQ inputSq)
        {	
            Item o;
			
            // Items read are appended after any already held, so call Clear first when the
            // collection should mirror the input alone.
            foreach(Sequence m in inputSq)
            {
                o = new Item() ;
                o.Read (m);
                this.m_Items.Add (o);
            }
        }
	
        /// <summary>Writes the PerformedProtocolCodeSequence information to a SQ </summary>
        public void Write(SQ outputSq)
        {
            foreach(Item o in this.m_Items)
                o.Write(outputSq);
        }

        /// <summary>Writes the PerformedProtocolCodeSequence information into a Message </summary>
        public void Write(Sequence outputMsg)
        {
            // A new SQ is built on every call, so writing twice into different messages gives each
            // its own sequence filled from the current items.
            SQ sq = new SQ ((DicomTag)0x00400260u);
            Write (sq);
			
            // Sequence.DupFlag.Error is passed, so if the message already holds an element with
            // this tag the new sequence is not added on top of it.
            outputMsg.Add(sq, Sequence.DupFlag.Error) ;
        }

        /// <summary>Copies the PerformedProtocolCodeSequence information into another items PerformedProtocolCodeSequence</summary>
        public Collection CopyTo(Collection to)
        {			
            foreach(Item t in this.m_Items)
            {
                // Each item is copied before it is added, so edits made through the target never
                // reach this collection; items already in the target are kept.
                to.m_Items.Add(t.Copy());
            }

            return to;
        }

        /// <summary>Returns a copy of the Sequence.</summary>
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }
		
        public void Clear()
        {
            this.m_Items.Clear() ;
        }
		
        /// <summary>
        /// This type supplies MoveNext and Current, which is enough for foreach; it keeps no
        /// snapshot, so items appended while looping are visited and removals can make Current
        /// throw.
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
                return(nIndex < m_Collection.Count);
            }
            public Item Current 
            {
                get 
                {
                    // Reading Current before the first MoveNext, or after MoveNext has returned
                    // false, goes through the indexer and throws ArgumentOutOfRangeException.
                    return(m_Collection[nIndex]);
                }
            }
        }
		
        public Enumerator GetEnumerator() 
        {
            return new Enumerator(this);
        }		
    }
}
