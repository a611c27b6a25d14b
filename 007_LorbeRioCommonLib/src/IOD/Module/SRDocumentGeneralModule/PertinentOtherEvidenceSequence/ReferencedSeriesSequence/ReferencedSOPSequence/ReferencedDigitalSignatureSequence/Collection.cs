using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Config.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence
{
    /// <summary>
    /// Sequence of Items that will exist in the Value Field of Data Element of Value Representation SQ.
    /// If no item is created then in the final data no byte will be inserted for the Attribute
    /// ReferencedDigitalSignatureSequence. This means no Dicom Data element of this type is inserted.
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
                // Only indexes from 0 to Count-1 are accepted, so an empty collection rejects
                // every index, including 0.
                if (( index < 0 ) || ( index >= m_Items.Count ))
                {
                    string s = String.Format("Sequence ReferencedDigitalSignatureSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (object)index, s);
                }
                // The list is untyped, so this cast is the only check that the stored object is an
                // Item.
                return (Item)m_Items[index];
            }
            set
            {
                // The setter only replaces an existing slot and never grows the list; use Append
                // to add a new entry.
                if (( index < 0 ) || ( index >= m_Items.Count ))
                {
                    string s = String.Format("Sequence ReferencedDigitalSignatureSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (object)index, s);
                }
                m_Items[index] = value;
            }
        }
        ///<summary>
        /// This property tells whether the Sequence ReferencedDigitalSignatureSequence is manadatory; by default it 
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
            // The new Item's constructor has already created its data elements, so the caller can
            // set values on it at once.
            Item instance = new Item();
            return Append(instance);
        }

        ///<summary>
        /// This function will append a user specified Item object to the collection.
        ///</summary> 		
        public Item Append(Item value)
        {
            // Append does not check for null or duplicates; the same Item appended twice is
            // written twice.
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
                // The header line is written even when the collection is empty, so an empty
                // sequence still dumps its name.
                sb.Append(margin + "ReferencedDigitalSignatureSequence\r\n");
                int i;
                i = 0;
                foreach (Item iItem in m_Items)
                {
                    sb.Append(margin + "  Item " + i + "\r\n");
                    i++;
                    // Item numbering in the dump starts at 0 and matches the indexer position.
                    sb.Append(margin + "  " + iItem.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                // Any failure while dumping is logged and turned into a marker string, so Dump
                // never throws to its caller.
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
            // The count is taken once before the loop, so items added during validation are not
            // checked.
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
            // Items read from the set are added after any entries already present; call Clear
            // first to replace the contents.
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
            // Each Item adds its own new item to outputSq, so the written order follows the
            // collection order.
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
            // The SQ is created and added even when the collection has no items, so the caller
            // decides whether an empty sequence is written.
            SQ outputSq = new SQ(new DicomTag(0x04000402));
            Write(outputSq);
            // Replace means a sequence already in outputMsg under the same tag is overwritten
            // rather than duplicated.
            outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }

        ///<summary>
        ///	Copy the Module to another object.
        ///</summary>
        ///to the IOD structure to copy to.
        public Collection CopyTo(Collection to)
        {
            // Each Item is copied rather than shared, so a later change to the copy does not reach
            // this collection.
            foreach (Item iItem in m_Items)
            {
                // Entries are added after whatever 'to' already holds; the target is not cleared
                // first.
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
            // Mandatory is not copied, so the new collection starts as Unspecified.
            return CopyTo(new Collection());
        }
        ///<summary>
        ///	Clear the ReferencedDigitalSignatureSequence collection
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
                // The index starts one before the first item, so the first MoveNext moves it to 0.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                // Count is read on every call, so items added while looping are also visited.
                return (nIndex < m_Collection.Count);
            }

            public Item Current
            {
                get
                {
                    // Reading Current before MoveNext, or after it has returned false, throws
                    // through the indexer's range check.
                    return (m_Collection[nIndex]);
                }
            }

        } //End of enumerator class

    }
}
