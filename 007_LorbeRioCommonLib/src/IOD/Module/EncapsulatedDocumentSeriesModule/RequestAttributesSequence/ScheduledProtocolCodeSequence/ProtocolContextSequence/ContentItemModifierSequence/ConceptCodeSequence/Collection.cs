using System;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using System.Text;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
    /// <summary>
    /// A collection of Item objects
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// The list holds Item objects only. The indexer and the enumerator cast each entry back to
        /// Item.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        public Item this[int index]
        {
            get
            {
                // Both the getter and the setter accept indices from 0 to Count-1 only. The setter
                // cannot grow the list, so Append is the way to add items.
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                // The setter stores the reference it is given, with no copy and no null check.
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Whether Sequence must be sent or not.
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Append a new Item to the end of the collection
        /// </summary>
        /// <returns>The Item added</returns>
        public Item Append() 
		{
            // The new Item is created with all fields empty, is added at the end, and is returned
            // so the caller can fill it in place.
            Item item = new Item();
            return Append(item);
        }

        /// <summary>
        /// Append an existing Item to the end of the collection
        /// </summary>
        /// <param name="value">An Item. since an Item cannot belong to more than one sequence, 
        /// the Item must be a new one or be copied from an old one</param>
        /// <returns>The Item added</returns>
        public Item Append( Item value) {
            // The reference is stored as given, so later changes through the caller's variable
            // show up in this collection. Nothing here stops the same Item from being added twice.
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// Number of element in the collection
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Dump the contents of this collection to a string
        /// </summary>
        /// <param name="margin">The string of blanks that indents the output</param>
        /// <returns>the dumped collection</returns>
        public string Dump( string margin)
        {
            try
            {
                StringBuilder result = new StringBuilder();
                result.Append( margin + "ConceptCodeSequence\r\n" ) ;
                // Items are numbered from 0 in list order, matching the indexer.
                int count = 0;
                foreach( Item item in m_Items)
                {
                    result.Append( margin + "  Item " + count.ToString() + "\r\n" ) ;
                    count++ ;
                    result.Append( margin + "  " + item.Dump( margin + "    ") ) ;
                }
                return result.ToString() ;
            }
            catch( Exception ex)
            {
                // Any exception while building the text is logged, and only if error-level logging
                // is enabled. The method then returns a marker string instead of throwing to the
                // caller.
                if( LogInfo.Subsystem.CheckLevel(LogLevel.Error) == true)
                {
                    LogMsg.Error( LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
        }

        public void Validate() {
          int size = m_Items.Count;
          for (int i = 0; i < size; i++) {
            // Goes through the bounds-checked indexer. Validation stops at the first item whose
            // check throws.
            this[i].Validate();
          }
        }

        /// <summary>
        /// Read the group from a dataset
        /// </summary>
        public void Read( SQ inputSq) {
          // Each sequence item becomes a new Item added after the existing ones. Reading twice
          // into the same collection keeps the old items, unless Clear is called first.
          foreach (Sequence sq in inputSq) {
            Item obj = new Item();
            obj.Read(sq);
            m_Items.Add(obj);
          }
        }

        /// <summary>
        /// Write this collection to a dataset
        /// </summary>
        public void Write( SQ outputSq) {
            // Items are written in list order, and each one adds its own item to outputSq.
            foreach (Item obj in m_Items) {
                obj.Write(outputSq);
            }
        }

        /// <summary>
        /// Write this collection to an a dataset
        /// </summary>
        /// <param name="outputMsg">An output dataset or data item</param>
        public void Write( Sequence outputMsg) 
		{
            // A new SQ is built on every call. Replace swaps out any existing sequence with this
            // tag in outputMsg, so repeated writes do not stack up. An empty collection still
            // writes an empty sequence.
            SQ collection = new SQ((DicomTag)0x0040A168u);
            Write(collection);
			outputMsg.Add( collection, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Copy this Collection to another one
        /// </summary>
        /// <param name="to">Destination of Copy</param>
        /// <returns>copy of this Collection</returns>
        public Collection CopyTo( Collection to) {
          foreach (Item item in m_Items) {
            // Each item is deep-copied through Item.Copy. The destination's existing items are
            // kept, and the copies are added after them.
            to.m_Items.Add(item.Copy());
          }
          return to;
        }

        /// <summary>
        /// Copy this Collection
        /// </summary>
        /// <returns>A new Collection</returns>
        public Collection Copy() {
          return CopyTo(new Collection());
        }

        /// <summary>
        /// Clears a Collection
        /// </summary>
        public void Clear() {
            m_Items.Clear();
        }

        /// <summary>
        /// foreach support
        /// </summary>
        /// <returns>An iterator</returns>
        public Enumerator GetEnumerator() {
            return new Enumerator(this);
        }
        /// <summary>
        /// Enumerator for use with foreach statements
        /// </summary>
        public class Enumerator {
            private int nIndex;
            private Collection m_Collection;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="collection"></param>
            public Enumerator(Collection collection) {
                m_Collection = collection;
                // Starts before the first item, so the first MoveNext moves to index 0. On an
                // empty collection, the first MoveNext returns false.
                nIndex = -1;
            }

            /// <summary>
            /// Move to next object
            /// </summary>
            /// <returns>False if no more objects</returns>
            public bool MoveNext() {
                nIndex++;
                // Count is read on every step, so items appended during a foreach will also be
                // visited.
                return nIndex < m_Collection.Count;
            }
            /// <summary>
            /// Current object in collection
            /// </summary>
            public Item Current {
                // Uses the indexer, so reading Current before MoveNext, or after it has returned
                // false, throws ArgumentOutOfRangeException.
                get { return m_Collection[nIndex]; }
            }
        }
    }
}
