using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.ReferencedImageSequence
{
    /// <summary>
    /// Ordered list of referenced image entries, written as one sequence element with one item per
    /// entry.
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Provides indexed access to this sequence
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // The same bounds check guards both get and set, so set can only replace an
                // existing entry and never grow the list.
                if (index<0 || index>=m_Items.Count)
                {
                    string errMsg = String.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errMsg);
                }
                return (Item) m_Items[index];
            }
            set
            {
                if (index<0 || index>=m_Items.Count)
                {
                    string errMsg = String.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errMsg);
                }
                m_Items[index] = (object) value;
            }
        }
        /// <summary>
        /// Starts as Unspecified; a caller may set it to ReqEmpty or DontSend before writing.
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Append a new item to this sequence and return a reference to it
        /// </summary>
        /// <returns>A reference to the newly created item</returns>
        public Item Append()
        {
            Item newItem = new Item();
            return Append(newItem);
        }

        /// <summary>
        /// Append a specified Item to this collection and returns the same item
        /// </summary>
        /// <returns>A reference to the newly created item</returns>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public String Dump(string margin)
        {
            try
            {
        	    StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ReferencedImageSequence\r\n");
				// Loop through each item in the collection and call its Dump method
				int index=0;
				foreach (Item loopItem in m_Items)
				{
					// The index is printed before it is incremented, so numbering starts at 0.
					sb.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					sb.Append(margin + "  " + loopItem.Dump(margin + "    "));
				}
                return sb.ToString();
	        }
	        catch (Exception exception)
	        {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
        		    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, exception);
                }
		        return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
        	// Loop through each Item in the collection and call its Validate method
            for (int index=0, count=m_Items.Count; index<count; index++)
            {
                Item loopItem = (Item) this[index];
                loopItem.Validate();
            }
        }
        
        /// <summary>
        /// Read sequence items from an input SQ element
        /// </summary>
        /// <param name="inputSq">SQ element to be read</param>
        public void Read(SQ inputSq)
        {
            Item newItem;
            foreach (Sequence loopSequence in inputSq)
            {
                newItem = new Item();
                newItem.Read(loopSequence);
                m_Items.Add(newItem);
            }
        }
        
        /// <summary>
        /// Write the contents of this top-level sequence to an output SQ element
        /// </summary>
        /// <param name="outputSq">SQ element to which to write</param>
        public void Write(SQ outputSq)
        {
            foreach (Item loopItem in m_Items)
            {
                loopItem.Write(outputSq);
            }
        }

        /// <summary>
        /// Write the contents of this top-level sequence to an output Message, creating a SQ element and
        /// writing to that.  Then add the SQ element to the overall message
        /// </summary>
        /// <param name="outputMsg">Message on which to write our new SQ element</param>
		public void Write(Sequence outputMsg)
		{
			// Every Item is written into one new SQ, which then replaces any
			// ReferencedImageSequence already on the message. An empty collection still adds an
			// empty SQ.
			SQ outputSq = new SQ(DicomTag.ReferencedImageSequence);
			Write(outputSq);
			// Add the SQ to the message
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

        /// <summary>
        /// Each item is deep-copied and appended, so entries already in the target are kept ahead
        /// of the copies.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
		    // Create copy of collection of Items
        	foreach (Item item in m_Items)
        	{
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
        

        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        
	    /// <summary>
	    /// Makes foreach work without IEnumerable. Current reads through the indexer, so it throws
	    /// ArgumentOutOfRangeException after MoveNext returns false.
	    /// </summary>
	    public class Enumerator
	    {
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
	                return (Item) m_Collection[nIndex];
	            }
	        }

	        private int nIndex;
	        private Collection m_Collection;
	    }

	    public Enumerator GetEnumerator() 
	    {
	        return new Enumerator(this);
	    }
        
	}
}
