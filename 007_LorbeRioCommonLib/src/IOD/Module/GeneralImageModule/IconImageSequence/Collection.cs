/*
 * Holds the items of an IconImageSequence as an ordered list and moves them to and from sequence
 * data elements. Read turns each nested Sequence of an input SQ into a new Item and appends it.
 * Write does the reverse by letting each Item write itself into an SQ; the Sequence overload wraps
 * that SQ in a new element and adds it to the message. Copy and CopyTo build item-by-item copies
 * through Item.Copy, and the nested Enumerator lets foreach walk the list by index.
 */
using System.Collections;
using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.IconImageSequence {
    public class Collection
    {
        public class Enumerator
        {
            /// <summary>
            /// Starts at -1 so the first MoveNext lands on index 0; reading Current before that
            /// call hits the indexer's range check and throws.
            /// </summary>
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection) {

                m_Collection = collection;
                nIndex = -1;
            }

            /// <summary>
            /// Advances first, then reports whether the new index is inside the list; on an empty
            /// collection the first call returns false.
            /// </summary>
            public bool MoveNext() {

                nIndex++;
                return (nIndex < m_Collection.Count);
            }
            public Item Current {
                get {
                    return (Item)(m_Collection[nIndex]);
                }
            }
        }

        private ArrayList m_Items = new ArrayList();

        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

        /// <summary>
        /// Both accessors reject indices outside 0..Count-1, so the setter can only replace an
        /// existing item and never grows the list.
        /// </summary>
        public Item this[int index] {
            get {
                if (index < 0 || index >= m_Items.Count) {
                    string str = string.Format("Sequence IconImageSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", (object)index, str);
                }
                return (Item)m_Items[index];
            }
            set {
                if (index < 0 || index >= m_Items.Count) {
                    string str = string.Format("Sequence IconImageSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", (object)index, str);
                }
                m_Items[index] = value;
            }

        }
        public DataElement.Mandatories Mandatory {
            get { return m_Mandatory; }

            set { m_Mandatory = value; }
        }
        public Item Append() {

            Item value = new Item();
            return Append(value);
        }
        /// <summary>
        /// Stores the given instance itself rather than a copy and returns it, so the caller can
        /// keep filling it in.
        /// </summary>
        public Item Append(Item value) {

            m_Items.Add(value);

            return value;
        }

        public int Count {

            get { return m_Items.Count; }
        }


        /// <summary>
        /// Items are numbered from 0, and each item's dump is indented two more spaces. On any
        /// exception the error is logged if the Error level is enabled, and the fixed error text is
        /// returned.
        /// </summary>
        public string Dump( string margin)
        {
            try {
                StringBuilder result = new StringBuilder();
                
                result.Append(margin + "IconImageSequence\r\n");
                int i = 0;
                foreach(Item item in m_Items) {
                    result.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    result.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return result.ToString();
            }
            catch( Exception ex) {
                    if ( LogInfo.Subsystem.CheckLevel( LogLevel.Error)) LogMsg.Error( LogInfo.Subsystem, ex);
            }
            return "*** Dump Error ***";
        }
        public void Validate() {

            int count = m_Items.Count;

            for ( int i=0; i<count; i++) this[i].Validate();
        }
        /// <summary>
        /// Appends to any items already held rather than replacing them, so Clear must be called
        /// first to reload.
        /// </summary>
        public void Read( DataElement.SQ inputSq) {

            foreach( DataElement.Sequence sq in inputSq) {

                Item m = new Item();
                
                m.Read( sq);

                m_Items.Add( m);
            }
        }
        public void Write( DataElement.SQ outputSq)   {

            foreach( Item item in m_Items) item.Write( outputSq);
        }
        public void Write( DataElement.Sequence outputMsg) {

            // Builds an SQ with the tag value shown and fills it with every item, then adds it to
            // the message using DupFlag.Replace.
            DataElement.SQ sq = new DataElement.SQ( (DataElement.DicomTag)0x880200);

            Write( sq);

            outputMsg.Add( sq, DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends copies after whatever the target already holds, without clearing it: a target
        /// with 2 items given 3 from here ends with 5.
        /// </summary>
        public Collection CopyTo( Collection to) {
                           
            foreach( Item item in m_Items)                 
                to.m_Items.Add( item.Copy());

            return to;
        }
        public Collection Copy() {

            return CopyTo( new Collection());
        }
        public void Clear() {
       
            m_Items.Clear();
        }

        public Enumerator GetEnumerator() {

            return new Enumerator( this);
        }
    }
}
