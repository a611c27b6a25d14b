/*
 * Keeps an ordered list of Item objects for one SQ element with tag (0008,0082). Read turns each
 * nested Sequence of an input SQ into a new Item. Write(Sequence) gathers every item's output into
 * a fresh SQ and adds it to a message. The indexer, Validate and the foreach enumerator all use
 * the same bounds-checked access, and Mandatory starts as Unspecified.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence {
    /// <summary>
    /// 0x0008, 0x0082
    /// </summary>
    public class Collection {
        #region Methods

        /// <summary>
        /// Indexer.
        /// </summary>
        public Item this[int index] {
            get {
                // Valid indices run from 0 to Count-1; for example, index 2 on a two-item
                // collection throws ArgumentOutOfRangeException.
                if ( index < 0 || index >= m_Items.Count ) {
                    string msg = string.Format ( "Sequence {0} element #{1} does not exist", "InstitutionCodeSequence", index.ToString ( ) );
                    throw new ArgumentOutOfRangeException ( "index", index, msg );
                }
                return (Item) m_Items [ index ];
            }
            set {
                // The setter only replaces an existing slot and cannot grow the list, so new items
                // must go through Append.
                if ( index < 0 || index >= m_Items.Count ) {
                    string msg = string.Format ( "Sequence {0} element #{1} does not exist", "InstitutionCodeSequence", index.ToString ( ) );
                    throw new ArgumentOutOfRangeException ( "index", index, msg );
                }
                m_Items [ index ] = value;
            }
        }

        /// <summary>
        /// Mandatory
        /// </summary>
        public Mandatories Mandatory {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Appends to this collection a new item..
        /// </summary>
        /// <returns>The new item.</returns>
        public Item Append ( ) {
            Item item = new Item ( );
            // Builds a blank Item and passes it to the other overload, which adds it to the end.
            return Append ( item );
        }

        /// <summary>
        /// Appends an item.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Item Append ( Item value ) {
            m_Items.Add ( value );
            return value;
        }

        /// <summary>
        /// Returns the number of items in the collection.
        /// </summary>
        /// <returns></returns>
        public int Count {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// For debugging.
        /// </summary>
        /// <param name="margin"></param>
        /// <returns></returns>
        public string Dump ( string margin ) {
            // Items are numbered from 0, and each item's dump is indented further than its
            // heading.
            try {
                StringBuilder result = new StringBuilder ( );
                result.Append ( margin + "InstitutionCodeSequence" + "\r\n" );
                int i = 0;
                foreach ( Item item in m_Items ) {
                    result.Append ( margin + "  Item " + i.ToString ( ) + "\r\n" );
                    ++i;
                    result.Append ( margin + "  " + item.Dump ( margin + "    " ) );
                }
                return result.ToString ( );
            } catch ( Exception exc ) {
                if ( LogInfo.Subsystem.CheckLevel ( LogLevel.Error ) ) LogMsg.Error ( LogInfo.Subsystem, exc );
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validate.
        /// </summary>
        public void Validate ( ) {
            // Each item is validated through the indexer in index order.
            int n = m_Items.Count;
            for ( int i = 0; i < n; ++i ) {
                this [ i ].Validate ( );
            }
        }

        /// <summary>
        /// Reads an input sequence.
        /// </summary>
        /// <param name="inputSq"></param>
        public void Read ( SQ inputSq ) {
            // Items are appended, not cleared first, so reading two SQs into the same collection
            // keeps the items of both.
            foreach ( Sequence item in inputSq ) {
                Item value = new Item ( );
                value.Read ( item );
                m_Items.Add ( value );
            }
        }

        /// <summary>
        /// Write this object.
        /// </summary>
        /// <param name="outputSq"></param>
        public void Write ( SQ outputSq ) {
            foreach ( Item item in m_Items ) {
                item.Write ( outputSq );
            }
        }
        /// <summary>
        /// Write this object.
        /// </summary>
        /// <param name="outputMsg"></param>
        public void Write ( Sequence outputMsg ) {
            // The SQ is built and added even when the collection is empty, so an empty (0008,0082)
            // sequence still reaches outputMsg.
            SQ outputLorbeRio = new SQ ( (DicomTag) 0x00080082u );
            Write ( outputLorbeRio );
            outputMsg.Add ( outputLorbeRio, Sequence.DupFlag.Replace );
        }

        /// <summary>
        /// Copies the contents of this into <c>to</c>.
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public Collection CopyTo ( Collection to ) {
            // Copies of the items are appended to whatever to already holds; to is not cleared
            // first.
            foreach ( Item item in m_Items ) {
                to.m_Items.Add ( item.Copy ( ) );
            }
            return to;
        }

        /// <summary>
        /// Copy.
        /// </summary>
        /// <returns></returns>
        public Collection Copy ( ) {
            return CopyTo ( new Collection ( ) );
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void Clear ( ) {
            m_Items.Clear ( );
        }

        /// <summary>
        /// Enumerates...
        /// </summary>
        public class Enumerator {
            /// <summary>
            /// foreach works with Collection through the GetEnumerator, MoveNext and Current
            /// pattern; no collection interface is involved.
            /// </summary>
            private int nIndex;
            private Collection m_Collection;
            public Enumerator ( Collection collection ) {
                m_Collection = collection;
                // Starting at -1 means the first MoveNext moves to index 0, and an empty
                // collection returns false at once.
                nIndex = -1;
            }
            public bool MoveNext ( ) {
                nIndex++;
                return ( nIndex < m_Collection.Count );
            }
            public Item Current {
                get {
                    // Reading Current before MoveNext or after the end goes through the indexer
                    // and throws ArgumentOutOfRangeException.
                    return ( m_Collection [ nIndex ] );
                }
            }
        }
        public Enumerator GetEnumerator ( ) {
            return new Enumerator ( this );
        }

        #endregion

        #region Member variables
        /// <summary>
        /// The collection.
        /// </summary>
        private ArrayList m_Items = new ArrayList ( );

        /// <summary>
        /// Mandatory
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        #endregion
    }
}
