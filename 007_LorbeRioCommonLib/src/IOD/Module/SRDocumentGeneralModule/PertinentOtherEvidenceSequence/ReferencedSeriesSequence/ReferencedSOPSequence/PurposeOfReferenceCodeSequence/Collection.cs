/*
 * Holds an ordered list of PurposeOfReferenceCodeSequence items and moves them between the DICOM
 * data element model and typed Item objects. Read turns each Sequence of an input SQ into an Item
 * and appends it, and Write goes the other way, emitting one SQ item per Item in list order.
 * Write(Sequence) wraps that in a new SQ tagged PurposeOfReferenceCodeSequence. Validate, Copy and
 * Dump each walk the list and delegate to the matching Item method. Items are reached through the
 * bounds-checked indexer or the nested Enumerator, which reads the live list, so items appended
 * during a foreach are also visited.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence
{
    /// <summary>
    /// IOD Module PurposeOfReferenceCodeSequence Collection
    /// </summary>
    public class Collection

{
        /// <summary>
        /// Gets an element of the collection
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // The valid range is 0 to Count-1. The setter can only replace an existing slot,
                // so new items must go through Append.
                if (   index < 0
                    || index >= m_Items.Count )
                {
                    string excMessage = String.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, excMessage);
                }

                return (Item)m_Items[ index ];
            }

            set
            {
                if (   index < 0
                    || index >= m_Items.Count )
                {
                    string excMessage = String.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, excMessage);
                }

                m_Items[index] = value;
            }
        }

        private ArrayList m_Items                       = new ArrayList();
        /// <summary>
        /// Starts as Unspecified. None of Read, Write, Validate or CopyTo reads or copies this
        /// value, so a Copy() result always has Unspecified here.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Adds a new item at end.
        /// Pointer is positioned at new item.
        /// </summary>
        /// <returns>Appended item.</returns>
        public Item Append()
        {
            Item item = new Item();
            return Append( item );
        }

        /// <summary>
        /// Adds a new item at end.
        /// Pointer is positioned at new item.
        /// </summary>
        /// <param name="value">Appended item.</param>
        /// <returns>Appended item.</returns>
        public Item Append( Item value )
        {
            // Stores the given object itself, not a copy, so later changes to it show up in the
            // collection.
            m_Items.Add( value );
            return value;
        }

        /// <summary>
        /// Returns the number of the items in sequence.
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Builds the text one item at a time. For example, with margin "" and two items, the
        /// output begins "PurposeOfReferenceCodeSequence\r\n  Item 0\r\n  " followed by item 0's
        /// dump text, then "  Item 1\r\n  " and so on.
        /// </summary>
        public string Dump( string margin )
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "PurposeOfReferenceCodeSequence\r\n");
                int index = 0;

                foreach (Item item in m_Items)
                {
                    
                    sb.Append(margin + "  Item " + index.ToString() + "\r\n");
                    index++;
                    sb.Append(margin + "  " + item.Dump( margin + "    "));
                }

                return sb.ToString();
            }

            catch (Exception excep)
            {
                // Any exception during dumping is swallowed. It is logged only when the subsystem
                // is at Trace level, and the caller always gets the marker string instead.
                if( LogInfo.Subsystem.CheckLevel( LogLevel.Trace ) )
                {
                    LogMsg.Error( LogInfo.Subsystem, excep );
                }
                return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
            int count = m_Items.Count;
            for (int idx = 0; idx < count; idx++)
            {
                // Goes through the indexer in order, so the first item whose ValidateCount throws
                // stops the loop and later items are not checked.
                this[idx].Validate();
            }
        }

        /// <summary>
        /// Appends to whatever is already held rather than clearing first, so reading twice doubles
        /// the list. Each Item picks up only group 0x0008 elements.
        /// </summary>
        public void Read( SQ inputSq ) 
        {
            foreach (Sequence element in inputSq)
            {
                Item item = new Item();
                item.Read( element );
                m_Items.Add( item );
            }
        }

        public void Write( SQ outputSq )
        {
            foreach (Item item in m_Items)
            {
                item.Write( outputSq );
            }
        }

        /// <summary>
        /// The items are written into a fresh SQ before that SQ is added to the message, so the
        /// added element already holds every item. It is added with DupFlag.Replace.
        /// </summary>
        public void Write( Sequence outputMsg )
        {
            SQ outputSq = new SQ( DicomTag.PurposeOfReferenceCodeSequence );
            Write( outputSq );
            outputMsg.Add( (DataElementBase) outputSq, Sequence.DupFlag.Replace);

        }

        /// <summary>
        /// Appends copies made by Item.Copy to the target without clearing it, and returns the same
        /// target so Copy can chain on it.
        /// </summary>
        public Collection CopyTo( Collection to )
        {
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        
        public Collection Copy()
        {
            return CopyTo(new Collection() );
        }

        /// <summary>
        /// Removes all items of the collection
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Enumerator class
        /// </summary>
        public class Enumerator 
        {
 
            int                             nIndex;
            Collection                      m_Collection;

            /// <summary>
            /// The index starts at -1, so MoveNext must be called once before Current is valid.
            /// </summary>
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }
            
            /// <summary>
            /// Moves to the next element in collection
            /// </summary>
            public bool MoveNext()
            {
                nIndex++;
                // Compares against the live Count on every call rather than a snapshot.
                return (nIndex < m_Collection.Count);
            }
 
            /// <summary>
            /// Enumerated element of collection
            /// </summary>
            public Item Current 
            {
                get 
                {
                    // Uses the checked indexer, so reading Current before the first MoveNext or
                    // after it returned false throws ArgumentOutOfRangeException.
                    return m_Collection[nIndex];
                }
            }
        }

        /// <summary>
        /// Gets an enumerator returning elements of collection
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
    }

}
