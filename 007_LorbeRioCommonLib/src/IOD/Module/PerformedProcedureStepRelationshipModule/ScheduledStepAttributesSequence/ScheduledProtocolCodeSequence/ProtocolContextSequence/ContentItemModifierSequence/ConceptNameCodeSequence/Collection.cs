/*
 * Keeps the ordered Item objects of one ConceptNameCodeSequence and converts them to and from SQ
 * elements. Read turns each nested Sequence of an incoming SQ into a new Item. Write has every
 * Item add its own entry to an outgoing SQ, and the Sequence overload first builds that SQ and
 * then attaches it to the parent message.
 */
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence {
    
    public class Collection {
        private ArrayList m_Items = new ArrayList();
        
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        
        /// <summary>
        /// Both accessors accept only 0..Count-1. With 3 items, index 3 throws
        /// ArgumentOutOfRangeException, so the setter can replace an item but cannot grow the list;
        /// Append does that.
        /// </summary>
        public Item this[int index] {
            get {
                if(index < 0  ||  index >= m_Items.Count) {
                    string str = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, str);
                }
                return (Item)m_Items[index];
            }
            set {
                if(index < 0  ||  index >= m_Items.Count) {
                    string str = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, str);
                }
                m_Items[index] = value;
            }
        }
        
        public Mandatories Mandatory { get { return m_Mandatory; }set { m_Mandatory = value;} }
        
        public Item Append() {
            Item elem = new Item();
            return Append(elem);
        }
        
        /// <summary>
        /// There is no null check. The same instance is returned so the caller can fill it in after
        /// appending.
        /// </summary>
        public Item Append(Item value) {
            m_Items.Add(value);
            return value;
        }
        
        public int Count { get { return m_Items.Count;}}
        /// <summary>
        /// Items are numbered from 0, and each item's dump is indented four spaces deeper than the
        /// margin. Any exception is logged at Error level when that level is enabled, and the fixed
        /// error text is returned instead.
        /// </summary>
        public string Dump(string margin) {
            try {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "ConceptNameCodeSequence\r\n");
                int count = 0;
                foreach(Item item in m_Items) {
                    sb.Append(margin + "  Item " + count.ToString() + "\r\n");
                    ++count;
                    sb.Append(margin + "  " + item.Dump (margin + "    "));
                }
                return sb.ToString();
            }
            catch(System.Exception e) {
                if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
            }
            return "*** Dump Error ***";
        }
        public void Validate () {
            for(int i = 0, count = m_Items.Count; i < count; ++i) {
                this[i].Validate();
            }
        }
        /// <summary>
        /// Appends to the items already held, so reading the same SQ twice doubles them; call Clear
        /// first to replace them.
        /// </summary>
        public void Read(SQ inputSq) {
            foreach(Sequence seq in inputSq) {
                Item item = new Item();
                item.Read(seq);
                m_Items.Add(item);
            }
        }
        public void Write(SQ outputSq) {
            foreach(Item item in m_Items) {
                item.Write(outputSq);
            }
        }
        
        public void Write(Sequence outputMsg) {
            // The new SQ is added to outputMsg with Replace as the duplicate flag.
            SQ outputSq = new SQ ((DicomTag)0x0040A043u);
            this.Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// Appends to the target's existing items and returns the target. Mandatory is not copied,
        /// so a collection made by Copy() has Mandatory Unspecified.
        /// </summary>
        public Collection CopyTo(Collection to) {
            foreach(Item i in m_Items) {
                to.m_Items.Add(i.Copy());
            }
            return to;
        }
        
        public Collection Copy() {
            return this.CopyTo(new Collection());
        }
        
        public void Clear() {
            this.m_Items.Clear();
        }
        
        public Enumerator GetEnumerator() {
            return new Enumerator(this);
        }
        
        /// <summary>
        /// Works with foreach through the GetEnumerator/MoveNext/Current pattern rather than
        /// IEnumerable. The index starts at -1 so the first MoveNext lands on item 0. Count is read
        /// again on each call, so items appended during a loop are visited. Reading Current before
        /// MoveNext or past the end throws through the indexer.
        /// </summary>
        public class Enumerator {
            private int nIndex;
            private Collection m_Collection;
            
            public Enumerator(Collection collection) {
                m_Collection = collection;
                nIndex = -1;
            }
            
            public bool MoveNext() {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }
            
            public Item Current { get { return m_Collection [nIndex];}}
        }
    }
}
