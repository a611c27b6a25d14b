/*
 * Keeps an ordered list of ConceptCodeSequence items and moves them between that list and an SQ
 * data element. Read turns each nested Sequence of an SQ into a new Item, and Write(SQ) lets each
 * item add its own sequence item. Write(Sequence) wraps that output in a new SQ tagged
 * ConceptCodeSequence and puts it into the target message. Copy duplicates the items through
 * Item.Copy, Dump renders indented text, and Validate hands off to each item.
 */
namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
    using System.Collections;
    using System.Text;
    using LorbeRio.Common.Lib.DataElement;
    using System;
    
    
    public class Collection
    {
        
        /// <summary>
        /// Holds items in insertion order; the list is untyped, so the indexer, Dump, Write and
        /// CopyTo all cast each entry to Item.
        /// </summary>
        private System.Collections.ArrayList m_Items = new ArrayList();
        
        /// <summary>
        /// Stays Unspecified until a caller sets it; no method in this class reads it.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        
        /// <summary>
        /// Both get and set check bounds, so the indexer can only replace an existing position and
        /// never grow the list; use Append to add. Example: with 2 items, index 2 or -1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (((index < 0) 
                            || (index >= m_Items.Count)))
                {
                    string msg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                else
                {
                    return ((Item)(m_Items[index]));
                }
            }
            set
            {
                if (((index < 0) 
                            || (index >= m_Items.Count)))
                {
                    string msg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                else
                {
                    m_Items[index] = value;
                }
            }
        }
        
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get
            {
                return this.m_Mandatory;
            }
            set
            {
                this.m_Mandatory = value;
            }
        }
        
        /// <summary>
        /// Adds a fresh Item, whose ten elements are built empty and Optional by its constructor,
        /// and returns it so the caller can fill it in place.
        /// </summary>
        public Item Append()
        {
            Item new_item = new Item();
            return Append(new_item);
        }
        
        /// <summary>
        /// Stores the caller's reference itself, so later edits through that reference show up in
        /// the collection and in its output.
        /// </summary>
        public Item Append(Item value)
        {
            this.m_Items.Add(value);
            return value;
        }
        
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        
        /// <summary>
        /// Writes a header line, then for each item an "Item n" line and the item's own dump
        /// indented further. Any exception is logged (only if the subsystem's Info level is
        /// enabled) and replaced by a marker string, so callers never receive it.
        /// </summary>
        public string Dump(string margin)
        {
            StringBuilder dumpString = new StringBuilder();
            try
            {
                dumpString.Append((margin + "ConceptCodeSequence\r\n"));
                int index = 0;
                foreach (Item item in this.m_Items)
                {
                    // Numbering starts at 0 because index is incremented only after its line is
                    // written: the first item prints as "Item 0".
                    dumpString.Append((margin + ("  Item " + (index.ToString() + "\r\n"))));
                    index++;
                    dumpString.Append((margin + ("  " + item.Dump((margin + "    ")))));
                }
                return dumpString.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Info))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }
        
        /// <summary>
        /// Goes through the indexer by position. The first item whose Validate throws stops the
        /// loop, and later items go unchecked.
        /// </summary>
        public void Validate()
        {
            int icount = this.m_Items.Count;
            for (int i = 0; (i < icount); i++)
            {
                this[i].Validate();
            }
        }
        
        /// <summary>
        /// Appends and never clears, so reading twice into the same collection doubles the entries;
        /// call Clear first to replace them.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq)
            {
                Item item = new Item();
                item.Read(inputMsg);
                this.m_Items.Add(item);
            }
        }
        
        public void Write(SQ outputSq)
        {
            foreach (Item item in this.m_Items)
            {
                item.Write(outputSq);
            }
        }
        
        /// <summary>
        /// Builds and adds the SQ even when the collection is empty, and the Replace flag
        /// overwrites any element with the same tag already in outputMsg.
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            SQ sq = new SQ(DicomTag.ConceptCodeSequence);
            Write(sq);
            outputMsg.Add(sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }
        
        /// <summary>
        /// Appends a Copy of each item to the existing contents of to. Mandatory is not carried
        /// over, so a result of Copy() has Unspecified.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in this.m_Items)
            {
                Item toitem = ((Item)(item.Copy()));
                to.m_Items.Add(toitem);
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
        
        /// <summary>
        /// Supports foreach by pattern (MoveNext and Current) rather than through IEnumerable.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        
        /// <summary>
        /// Reads the live collection by index rather than from a snapshot, so items appended during
        /// a loop are visited. Reading Current before the first MoveNext or past the end throws
        /// through the indexer.
        /// </summary>
        public class Enumerator
        {
            
            private int nIndex;
            
            private Collection m_Collection;
            
            public Enumerator(Collection collection)
            {
                this.m_Collection = collection;
                // Starts at -1 so that the first MoveNext lands on index 0.
                this.nIndex = -1;
            }
            
            /// <summary>
            /// Increments before testing and keeps incrementing on each call after the end, so
            /// every later call also returns false.
            /// </summary>
            public bool MoveNext()
            {
                this.nIndex = (nIndex + 1);
                return (this.nIndex < this.m_Collection.Count);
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
