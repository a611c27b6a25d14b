/*
 * Holds an ordered list of Item objects, one per entry of a DICOM sequence, and moves them between
 * that list and the data-element model. Read turns each Sequence inside an SQ into a new Item and
 * appends it. Write(Sequence) wraps all items in a fresh SQ tagged 0x00401101 and puts that SQ
 * into the message, with each Item adding its own entry. The indexer, Validate and Enumerator read
 * items through bounds-checked access, and Copy asks each Item for its own copy.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformingPhysicianIdentificationSequence.PersonIdentificationCodeSequence {

#region Collection

    public class Collection {
        /// <summary>
        /// Items are kept as plain objects in an untyped ArrayList and cast back to Item on read.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>Indexer for collection</summary>
        public Item this[int index] {
            // Valid indices run from 0 to Count-1; with Count 2, both 2 and -1 throw
            // ArgumentOutOfRangeException carrying the bad index.
            get {
                if ((index <0) || (index >= m_Items.Count)) {
                    string sm = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist",index.ToString());
                    throw new ArgumentOutOfRangeException("index",index,sm);
                }
                return (Item)m_Items[index];
            }
            // The setter only replaces an existing slot; the list grows only through Append or
            // Read.
            set {
                if ((index <0) || (index >= m_Items.Count)) {
                    string sm = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist",index.ToString());
                    throw new ArgumentOutOfRangeException("index",index,sm);
                }
                m_Items[index] = value;
            }
        }

        public Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; } }

        /// <summary>
        /// The new Item's elements are all created empty and Optional by its constructor; it is
        /// returned so the caller can fill it in place.
        /// </summary>
        public Item Append() {
            Item newItem = new Item() ;
            return Append(newItem);
        }

        /// <summary>
        /// Stores the given reference as is, so later changes to the caller's object show up in the
        /// collection.
        /// </summary>
        public Item Append(Item value) {
            m_Items.Add(value);
            return value;
        }

        public int Count { get { return m_Items.Count;} }

        /// <summary>
        /// Used by foreach through its MoveNext/Current pattern; it starts at -1 so the first
        /// MoveNext lands on index 0, and with Count 0 that first call returns false.
        /// </summary>
        public class Enumerator {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection) {
                m_Collection = collection;
                nIndex = - 1;
            }

            /// <summary>
            /// Compares against the live Count, so items appended during a loop are also visited.
            /// </summary>
            public bool MoveNext() {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }

            public Item Current {
                get {
                    return m_Collection[nIndex];
                }
            }
        }

        /// <summary>
        /// Each item gets an "Item n" line numbered from 0 and then its own dump; any exception is
        /// logged when Error level is enabled and a marker string is returned instead.
        /// </summary>
        public string Dump(string margin) {
            try {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin+"PersonIdentificationCodeSequence\r\n");
                int i=0;
                foreach (Item item in m_Items){
                    sb.Append(margin + "  Item " + i + "\r\n");
                    i++;
                    sb.Append(margin + "  " + item.Dump(margin+"    "));
                }
                return sb.ToString();
            } catch (Exception e) {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                        LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validate the collection items
        /// </summary>
        public void Validate() {
            int c = m_Items.Count;
            for (int i=0; i < c; i++) {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Appends to what the collection already holds; call Clear first to replace the contents.
        /// </summary>
        public void Read(SQ inputSq) {
            foreach (Sequence seqItem in inputSq) {
                Item item = new Item();
                item.Read(seqItem);
                m_Items.Add(item);
            }
        }

        public void Write(SQ outputSq) {
            foreach (Item item in m_Items) {
                item.Write(outputSq);
            }
        }

        /// <summary>
        /// A new SQ is built and added even when the collection is empty.
        /// </summary>
        public void Write(Sequence outputMsg) {
            SQ item = new SQ((DicomTag)0x00401101u);
            Write(item);
            outputMsg.Add(item,Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends copies to the target without clearing it and returns that same target.
        /// </summary>
        public Collection CopyTo(Collection to) {
            foreach(Item item in m_Items) {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        public Collection Copy() { return CopyTo(new Collection()); }

        public void Clear(){
            m_Items.Clear();
        }

        public Enumerator GetEnumerator() { return new Enumerator(this); }
    }

#endregion Collection

}
