using System;
using System.Collections;					// ArrayList
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence
{
    /// <summary>
    /// Represents a collection of ReferencedStudySequence items
    /// </summary>
    /// <remarks>
    /// This combines the "Item" and the "Collection" notion into 
    /// a single class. Although not strictly part of the DICOM specification, this 
    /// results in a smaller number classes and easier handling (no complicated 
    /// references between different classes). However, a sequence returned as a collection 
    /// cannot contain additional sequence collections of its own. As per the DICOM 
    /// specification a sequences collection must be at the end of this sequence.
    /// If you need more sub collections etc. in a sequence you need a looser class definition.
    /// </remarks>
    public class Collection
    {
        // Attribute variables
        private const int m_nLeadTag = 0x00081110;	// Tag of the ReferencedStudySequence (0008,1110)
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        
        // Attribute accessor functions
        /// <summary>
        /// Returns an item collection
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // Checked here so that a bad index raises an error naming this sequence, rather
                // than the plain ArrayList error.
                if(index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence ReferencedStudySequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", (object)index, message);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if(index < 0 || index >= m_Items.Count)
                {
                    string message = string.Format("Sequence ReferencedStudySequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", (object)index, message);
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Mandatory flags are from the IOD descriptions
        /// </summary>
        public Mandatories Mandatory
        {
            get
            {
                return m_Mandatory;
            }
            set
            {
                m_Mandatory = value;
            }
        }

        // Construction
        /// <summary>
        /// standard constructor
        /// </summary>
        public Collection()
        {
        }

        // Append a new Value item with default data to the sequence
        /// <summary>
        /// Append a new Value item with default data to the sequence
        /// </summary>
        public Item Append()
        {
            Item newItem = new Item();
            return Append(newItem);
        }

        /// <summary>
        /// Append a new Value item with the user defined data to the sequence
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        // Return the number of Value items in the sequence.
        /// <summary>
        /// Return the number of Value items in the sequence.
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        // Dump function.
        /// <summary>
        /// Render internals for debugging. 
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(margin + "ReferencedStudySequence\r\n");
                int i = 0;
                foreach(Item linc in m_Items)
                {
                    sb.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    // Item.Dump returns a fixed placeholder, so each item shows only its header
                    // line here.
                    sb.Append(margin + "  " + linc.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch(Exception e)
            {
                if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validates the members of this collection.
        /// </summary>
        public void Validate()
        {
            int count = m_Items.Count;
            for(int i = 0; i < count; i++)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// read entire ReferencedStudySequence sequence into this collection.
        /// </summary>
        public void Read(SQ inputSq)
        {
            Item newLinc;
            foreach(LorbeRio.Common.Lib.DataElement.Sequence ds in inputSq)
            {
                newLinc = new Item();
                newLinc.Read(ds);
                // Reading appends to the items already held, so call Clear first to replace them.
                m_Items.Add(newLinc);
            }
        }

        /// <summary>
        /// Appends these items to the given sequence
        /// </summary>
        /// <remarks>
        /// <para>These items are appended to the given output sequence.</para>
        /// <para>THIS IS THE WRITE FUNCTION THAT YOU SHOULD USE.</para>
        /// </remarks>
        public void Write(SQ outputSq)
        {
            foreach(Item sv in m_Items)
            {
                sv.Write(outputSq);
            }
        }

        // Write support
        /// <summary>
        /// Write this set of items into a data set.
        /// </summary>
        public void Write(Common.Lib.DataElement.Sequence outputMsg)
        {
            // A new SQ is built on each call, so only this collection's items end up in the
            // written sequence.
            SQ outputSq = new SQ((DicomTag)m_nLeadTag);
            Write(outputSq);
            // Replace means that writing twice into the same data set leaves a single
            // ReferencedStudySequence rather than two.
            outputMsg.Add(outputSq, Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }

        // Copy the items of one ReferencedStudySequence collection to another.
        /// <summary>
        /// Copy a collection of Items
        /// </summary>
        /// <remarks>Copies an entire ReferencedStudySequence sequence structure (deep copies as necessary).</remarks>
        public Collection CopyTo(Collection to)
        {
            foreach(Item item in m_Items)
            {
                // Items are deep copied and added after whatever the target already holds; the
                // target is not cleared.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        // Create a copy of the class object.
        /// <summary>
        /// Copies entire ReferencedStudySequence sequence structure (deep copies as necessary).
        /// </summary>
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        // deleting all can be done by calling clear
        /// <summary>
        /// deletes all members.
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        // enumerator class (for ennumerating over the data stored)
        /// <summary>
        /// represents the enumeration over the items
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            /// <summary>
            /// custom constructor
            /// </summary>
            /// <param name="collection"></param>
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }

            /// <summary>
            /// Advances to the next item
            /// </summary>
            /// <returns>true while an item is available</returns>
            public bool MoveNext()
            {
                nIndex++;
                // Count is checked on every step, so items appended during enumeration are also
                // reached.
                return (nIndex < m_Collection.Count);
            }

            /// <summary>
            /// The item at the current position
            /// </summary>
            public Item Current
            {
                get
                {
                    return (Item)(m_Collection[nIndex]);
                }
            }
        }

        // ennumerator support
        /// <summary>
        /// Returns an enumerator over the items
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
    }
}
