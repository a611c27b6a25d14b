using System;
using System.Text;
using DN_Log = LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
    /// <summary>
    /// Represents a collection of IOD Module MammographySeriesModule  
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// An Enumerator to iterate over the Items
        /// </summary>
        public class Enumerator
        {
            /// <summary>
            /// nIndex starts at -1, so MoveNext must be called before Current; Current before that,
            /// or after MoveNext returns false, throws from the indexer.
            /// </summary>
            private int nIndex;
            private Collection m_Collection;
            public Enumerator( Collection collection ) 
            {
                m_Collection = collection;
                nIndex = -1;
            }
            
            public bool MoveNext() 
            {
                nIndex++;
                // The count is read again on every step, so items appended while enumerating are
                // also visited.
                return( nIndex < m_Collection.Count ) ;
            }
     
            public Item Current 
            {
                get 
                {
                    return m_Collection[nIndex];
                }
            }
        }

        /// <summary>
        /// Items are kept in an untyped ArrayList; only the Item indexer and Append fill it, and
        /// the getter casts each entry back to Item.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Get or set the ContentItemModifierSequence Item at the specified position.
        /// Index of the item
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // Both get and set reject any index outside 0..Count-1; the setter cannot be used
                // to extend the list, so Append is the only way to grow it.
                if(index < 0 || index >= m_Items.Count)
                {
                    string sMsg = string.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, sMsg);
                }
                return (Item)(m_Items[index]);
            }
            set
            {
                if(index < 0 || index >= m_Items.Count)
                {
                    string sMsg = string.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, sMsg);
                }
                m_Items[index] = value;
            }
        }


        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
        /// <summary>
        /// Gets or sets the Sequence Mandatory flag.
        /// </summary>
        public DataElement.Mandatories Mandatory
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
        /// <summary>
        /// Append a new ContentItemModifierSequence item in the collection and return this item
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }
        /// <summary>
        /// Append a new ContentItemModifierSequence item in the collection and return this item
        /// </summary>
        public Item Append(Item value)
        {
            // Append adds the given instance itself, not a copy, so later changes to that object
            // show up in the collection; null is not rejected.
            m_Items.Add(value);
            return value;
        }
        /// <summary>
        /// Gets the numbr of item in this collection.
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        /// <summary>
        /// Return a string representation of this data.
        /// Param margin: a margin string to place in front of each printed lines.
        /// </summary>
        public string Dump(string margin)
        {
            // Any exception while dumping is logged and swallowed, so callers get a marker string
            // instead of an exception.
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "ContentItemModifierSequence\r\n");
                int i=0;
                foreach(Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch(Exception ex)
            {
                if(LogInfo.Subsystem.CheckLevel(DN_Log.LogLevel.Error))
                    DN_Log.LogMsg.Error(LogInfo.Subsystem, ex);
                return "*** Dump Error ***";
            }
        }
     
        /// <summary>
        /// Validate this collection DataElements, and SubCollection's Items
        /// </summary>
        public void Validate()
        {
            int nCount = m_Items.Count;
            for(int i=0;i<nCount;i++)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Read the items of this Sequence from the DataSet.
        /// Parameter inputSq : DataSet input.
        /// </summary>
        public void Read(DataElement.SQ inputSq)
        {
            // Each dataset item in the SQ becomes one new Item appended after any existing ones;
            // the collection is not cleared first.
            foreach(DataElement.Sequence inputMsg in inputSq)
            {
                //---------------------------------
                // Create item
                Item item = new Item();
                //---------------------------------
                // Read item
                item.Read(inputMsg);
                //---------------------------------
                // Add to collection
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// Write this Collection as a data element Sequence on the DataSet.
        /// Parameter outputSq : DataSet output.
        /// </summary>
        public void Write(DataElement.SQ outputSq)
        {
            foreach(Item item in m_Items)
            {
                //---------------------------------
                // Write item
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// Write a SQ Data element.
        /// Parameter outputMsg : DataSet output.
        /// </summary>
        public void Write(DataElement.Sequence outputMsg)
        {
            // Each call builds a new SQ under tag 0x00400441 and adds it with Replace, so one
            // already in outputMsg is overwritten. An empty collection still writes an empty SQ
            // when its parent asks for it.
            DataElement.SQ outputSq = new DataElement.SQ((DataElement.DicomTag)0x00400441);
            Write(outputSq);
            outputMsg.Add(outputSq, DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Create an identical copy of this object 
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            // Items are appended to the target's existing list, so CopyTo onto a non-empty
            // collection keeps the items it already had and adds copies after them.
            foreach(Item item in m_Items)
            {
                //---------------------------------
                // copy item
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        /// <summary>
        /// Create an identical copy of this object 
        /// </summary>
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        /// <summary>
        /// Clear this collection
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// GetEnumerator makes foreach work over the collection through the nested Enumerator, with
        /// no IEnumerable interface.
        /// </summary>
        public Enumerator GetEnumerator() 
        {
            return new Enumerator( this );
        }
    }    
}
