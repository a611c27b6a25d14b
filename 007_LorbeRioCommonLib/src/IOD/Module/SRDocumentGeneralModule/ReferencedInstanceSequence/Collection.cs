using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Config.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedInstanceSequence
{
    /// <summary>
    /// Sequence of Items that will exist in the Value Field of Data Element of Value Representation SQ.
    /// If no item is created then in the final data no byte will be inserted for the Attribute
    /// ReferencedInstanceSequence. This means no Dicom Data element of this type is inserted.
    /// Here we will see two type of creation of this sequence.
    /// 1)Simple sequence no looping structure in it
    ///     A a;
    ///     a = new A();
    ///     // do something with a
    ///     m_up_a = a
    /// or
    /// 2)Looping Structure
    ///     while (conditionFor2)
    ///	    {
    ///			A a;
    ///			a = new A();
    ///			// do something with a
    ///			m_upcollection.Append(a); 
    ///     }
    /// </summary>
    public class Collection
    {
        ///<summary>
        /// This indexer gets and sets Item objects of the zero-based collection.
        ///</summary> 
        public Item this [int index]
        {
            get
            {
                // Indexes outside 0 to Count-1 are rejected; an empty collection has no valid
                // index.
                if (( index < 0 ) || ( index >= m_Items.Count ))
                {
                    string s = String.Format("Sequence ReferencedInstanceSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (object)index, s);
                }
                return (Item)m_Items[index];
            }
            set
            {
                // The setter replaces an existing entry and never appends.
                if (( index < 0 ) || ( index >= m_Items.Count ))
                {
                    string s = String.Format("Sequence ReferencedInstanceSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (object)index, s);
                }
                m_Items[index] = value;
            }
        }
        ///<summary>
        /// This property tells whether the Sequence ReferencedInstanceSequence is manadatory; by default it 
        /// is "Unspecified".
        ///</summary>
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            set
            {
                m_Mandatory = value;
            }
            get
            {
                return m_Mandatory;
            }
        }

        ///<summary>
        /// This function will append one Item object to the collection.
        ///</summary> 
        public Item Append()
        {
            Item instance = new Item();
            return Append(instance);
        }

        ///<summary>
        /// This function will append a user specified Item object to the collection.
        ///</summary> 		
        public Item Append(Item value)
        {
            // Null and duplicate Items are accepted; each stored reference is written once per
            // occurrence.
            m_Items.Add(value);
            return value;
        }

        ///<summary>
        /// This read only property gets number of instances added for the Collection.
        ///</summary> 	
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        ///<summary>
        ///	Dump the object to a string.
        ///</summary>
        ///margin:left margin for display
        ///@return string describing the object
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "ReferencedInstanceSequence\r\n");
                int i;
                i = 0;
                foreach (Item iItem in m_Items)
                {
                    sb.Append(margin + "  Item " + i + "\r\n");
                    i++;
                    // Each item's dump is indented four spaces past the margin, below its "Item n"
                    // line.
                    sb.Append(margin + "  " + iItem.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                // Dump errors are logged only when the Error level is enabled, and the marker
                // string is always returned.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error) == true)
                    LogMsg.Error(LogInfo.Subsystem, e);
                return ("*** Dump Error ***");
            }

        }

        ///<summary>
        ///	call validate on all the items
        ///</summary>
        public void Validate()
        {
            int myCount;
            myCount = m_Items.Count;
            // Each item also validates its own nested code sequence.
            for (int i = 0; i < myCount; i++)
                this[i].Validate();
        }

        ///<summary>
        ///	Read the object from a SQ in the dicom data set.
        ///</summary>
        ///inputSq the SQ to read from
        public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
        {
            Item tItem;
            // Each item in the SQ becomes a new Item added after the current entries.
            foreach (LorbeRio.Common.Lib.DataElement.Sequence iSequence in inputSq)
            {
                tItem = new Item();
                tItem.Read(iSequence);
                m_Items.Add(tItem);
            }
        }

        ///<summary>
        ///	Write the object to a SQ in the dicom message set.
        ///</summary>
        ///outputSq the SQ to write to
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            foreach (Item iItem in m_Items)
            {
                iItem.Write(outputSq);
            }
        }

        ///<summary>
        ///	Write the object to a Dicom Set.
        ///</summary>
        ///outputMsg the Dicom message to write to
        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // An SQ is written even for an empty collection, and callers must check Count to leave
            // it out.
            SQ outputSq = new SQ(new DicomTag(0x0008114A));
            Write(outputSq);
            outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }

        ///<summary>
        ///	Copy the Module to another object.
        ///</summary>
        ///to the IOD structure to copy to.
        public Collection CopyTo(Collection to)
        {
            foreach (Item iItem in m_Items)
            {
                // Items are copied in depth, including their nested code sequences.
                to.m_Items.Add(iItem.Copy());
            }

            return to;
        }

        ///<summary>
        ///	Copy the Module to another object.
        ///</summary>
        ///@return copied object.
        public Collection Copy()
        {
            // Mandatory is not copied, so the copy starts as Unspecified.
            return CopyTo(new Collection());
        }
        ///<summary>
        ///	Clear the ReferencedInstanceSequence collection
        ///</summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        ///<summary>
        ///	Provide an enumerator, so SQ class can be accessed as a collection.
        ///</summary>
        ///@return a enumerator object
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        ///<summary>
        /// Provides an enumerator to access this collection a foreach (or while) can be used.
        ///</summary> 
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                // Count is checked on every step, so the loop also sees items appended during
                // enumeration.
                return (nIndex < m_Collection.Count);
            }

            public Item Current
            {
                get
                {
                    return (m_Collection[nIndex]);
                }
            }

        } //End of enumerator class

    }
}
