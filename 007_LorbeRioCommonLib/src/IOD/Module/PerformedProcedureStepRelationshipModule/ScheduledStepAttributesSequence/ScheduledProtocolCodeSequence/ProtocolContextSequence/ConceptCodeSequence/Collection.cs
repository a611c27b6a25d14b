/*
 * Holds an ordered list of ConceptCodeSequence items and moves them between DICOM sequence data
 * elements. Read turns each Sequence in an incoming SQ into a new Item and appends it.
 * Write(Sequence) builds a new SQ with tag 0x0040A168, has every Item add itself to it, then adds
 * that SQ to the target message. Copy, Validate and Dump go over the items in list order, and
 * indexed access goes through a bounds check.
 */
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence {
    public  class Collection {
        
        /////////////////////////////////////////////////////////////////////////
        // Private Collection Members
        /////////////////////////////////////////////////////////////////////////
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Starts as Unspecified and changes only when a caller sets Mandatory; Clear and CopyTo
        /// leave it as it is.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
        
        /////////////////////////////////////////////////////////////////////////
        // Constructor
        /////////////////////////////////////////////////////////////////////////
        public Collection() {
        }
        /////////////////////////////////////////////////////////////////////////
        // Default property to access the item collection directly
        /////////////////////////////////////////////////////////////////////////
        public Item this[int index] {
            get {
                // Valid indices run from 0 to Count-1, so an empty collection rejects every index:
                // index 0 with Count 0 throws ArgumentOutOfRangeException with this message.
                if ((index < 0) || (index >= m_Items.Count)) {
                    string errMsg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", 
                        index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errMsg);
                }
                
                return (Item)m_Items[index] ;
            }
            set {
                if ((index < 0) || (index >= m_Items.Count)) {
                    string errMsg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", 
                        index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errMsg);
                }
                
                m_Items[index] = value;
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // Collection properties
        /////////////////////////////////////////////////////////////////////////
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }
        /////////////////////////////////////////////////////////////////////////
        // Collection methods
        /////////////////////////////////////////////////////////////////////////
        public Item Append() {
            Item newItem = new Item();
            // The new Item's ten data elements are all created Optional and empty, and it is
            // returned so the caller can fill it in place.
            return Append(newItem);
        }
        public Item Append(Item value) {
            // There is no null or duplicate check, so the same Item appended twice is written
            // twice.
            m_Items.Add(value);
            return value;
        }
        
        public int Count { 
            get {
                return m_Items.Count;
            }
        }
        
        public string Dump(string margin) 
        {
            System.Text.StringBuilder sbResult;
            int nIndex;
            string ret;
            try {
                sbResult = new System.Text.StringBuilder();
                // Title the Collection
                sbResult.Append(margin + "ConceptCodeSequence\r\n");
             
                // Iterate thru the values			
                nIndex = 0;
                // nIndex counts from 0, so three items are labelled Item 0, Item 1 and Item 2, and
                // each item's own text is indented four more spaces.
                foreach (Item item in m_Items) {
                    // Add the DE values
                    sbResult.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
                    nIndex++;
                    sbResult.Append(margin + "  " + item.Dump(margin + "    "));
                }
             
                // return
                ret = sbResult.ToString();
            } catch (System.Exception e) {
                // When building the text fails, the error is logged only if Error level is
                // enabled, and the caller gets the placeholder string instead.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                ret = "*** Dump Error ***";
            }
            return ret;
        }
        
        public void Validate() {
            // Valdidate all items in the collection
            for (int elemIndex = m_Items.Count, itemIdx = 0; itemIdx < elemIndex; itemIdx++) {
                // Count is read once before the loop, and the indexer checks bounds again on every
                // pass.
                this[itemIdx].Validate();
            }
        }

        public void Read(SQ inputSq)
        {
            // Existing items are kept, so reading into a non-empty collection adds to it.
            foreach (Sequence sequence in inputSq)
            {
                Item i = new Item();
                i.Read(sequence);
                
                // add the item
                m_Items.Add(i);
            }
            
        }
        public void Write(SQ outputSq) {
            foreach (Item item in m_Items) {
                // Each Item calls AddItem on outputSq, so the SQ items follow the list order.
                item.Write(outputSq);
            }
        }

        public void Write(Sequence outputMsg)
        {
            // A new SQ is built on every call from the items as they are at that moment.
            SQ OutputSQ = new SQ((LorbeRio.Common.Lib.DataElement.DicomTag)0x0040A168);
            Write(OutputSQ);
            outputMsg.Add(OutputSQ, Sequence.DupFlag.Replace);
        }

        public Collection CopyTo(Collection to) {
            foreach (Item item in m_Items) {
                // Items already in the target are kept and the copies go after them. Each copy is
                // a new Item made by Item.Copy.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        
        public Collection Copy() {
            return CopyTo(new Collection());
        }
        /// <summary>
        /// Clear the collection
        /// </summary>
        public void Clear()
        {
            // Only the items are removed.
            this.m_Items.Clear();
        }
        public class Enumerator
        {
            int nIndex;
            Collection m_Collection;
            public Enumerator(Collection collection) 
            {
                m_Collection = collection;
                // Starting at -1 means the first MoveNext moves to item 0. Reading Current before
                // MoveNext hits the indexer's bounds check and throws.
                nIndex = -1;
            }
            public bool MoveNext()
            {
                nIndex++;
                // Count is read on each step, so items appended during iteration are also visited.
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
        /// <summary>
        /// Returns an enumerator that can iterate through the list.
        /// </summary>
        /// <returns>An enumerator for the entire list.</returns>
        public Enumerator GetEnumerator()
        {
            // foreach uses this method. Collection itself declares no enumerable interface.
            return new Enumerator(this);
        }
    }
}
