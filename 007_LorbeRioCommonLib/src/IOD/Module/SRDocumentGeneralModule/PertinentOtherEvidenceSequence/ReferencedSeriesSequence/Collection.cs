/*
 * Holds the items of a ReferencedSeriesSequence in an ArrayList and moves them between the
 * in-memory model and DICOM sequence data. Read turns each nested Sequence of an incoming SQ into
 * a new Item. Write(Sequence) wraps the output of every item in a fresh SQ and places it in the
 * parent message. Copy, Validate and Dump each walk the items in list order and hand the work to
 * the matching Item method. A nested Enumerator lets foreach run over the collection through the
 * bounds-checked indexer.
 */
using LorbeRio.Common.Lib.DataElement;
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence
{
    //==============================================================
	/// <summary>
	/// Collection of ReferencedSeriesSequence sequence item.
	/// </summary>
    public class Collection
    {
        // members
        /// <summary>List of item.</summary>
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Enumerator of Collection.
        /// </summary>
        public class Enumerator
        {
            /// <summary>current index.</summary>
            private int nIndex;
            /// <summary>Collection for enumerate.</summary>
            private Collection m_Collection;
            /// <summary>constructor</summary>
            public Enumerator( Collection collection )
            {
                this.m_Collection = collection;
                // Starting at -1 means the first MoveNext lands on index 0, so a fresh enumerator
                // points before the first item.
                this.nIndex = -1;
            }
            /// <summary>move to next item.</summary>
            public bool MoveNext()
            {
                this.nIndex ++;
                // Count is read again on every call, so an item appended during enumeration is
                // still reached. The method returns false once the index reaches Count, for
                // example at index 2 with two items.
                return ( this.nIndex < this.m_Collection.Count );
            }
            /// <summary>current item of collection.</summary>
            public Item Current
            {
                // Reads go through the indexer, so reading Current before the first MoveNext, or
                // after MoveNext has returned false, throws ArgumentOutOfRangeException.
                get { return this.m_Collection[nIndex]; }
            }
        }
        /// <summary>Mandatory flag for the sequence.</summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        /// <summary>
        /// Item Accessor.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count-1. With two items, index -1 or 2 throws, and
                // the message carries the bad index.
                if( ( index < 0 ) || index >= this.m_Items.Count )
                {
                    string message =
                        String.Format("Sequence ReferencedSeriesSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message );
                }
                return (Item)this.m_Items[index];
            }
            set
            {
                // The setter only replaces an existing slot and can never grow the list. New items
                // have to come in through Append.
                if( ( index < 0 ) || index >= this.m_Items.Count )
                {
                    string message =
                        String.Format("Sequence ReferencedSeriesSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message );
                }
                this.m_Items[index] = value;
            }
        }
        /// <summary>
        /// Mandatory flag accessor.
        /// </summary>
        public Mandatories Mandatory
        {
            set { this.m_Mandatory = value; }
            get { return this.m_Mandatory; }
        }

        /// <summary>Append new item.</summary>
        public Item Append()
        {
            // Creates an Item whose constructor prepares all of its elements, then appends it so
            // the caller can fill it in place.
            Item item = new Item();
            return this.Append( item );
        }
        /// <summary>Append new item.</summary>
        public Item Append( Item value )
        {
            // The same instance is both stored and returned, so later changes made through the
            // returned reference show up in the collection.
            this.m_Items.Add( value );
            return value;
        }

        /// <summary>Count of items.</summary>
        public int Count
        {
            get { return this.m_Items.Count; }
        }

        /// <summary>Dump method.</summary>
        public string Dump(string margin)
        {
            // Any exception raised while building the text is logged at error level and replaced
            // by a fixed marker string, so Dump does not pass the exception on to its caller.
            try
            {
                StringBuilder message = new StringBuilder();
                message.Append(margin+"ReferencedSeriesSequence\r\n");
                int index = 0 ;
                foreach (Item item in this.m_Items)
                {
                    // Each item gets a numbered header such as "Item 0", followed by its own dump
                    // indented four spaces deeper than the margin.
                    message.Append(margin + "  Item " + index.ToString() + "\r\n");
                    index++;
                    message.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return message.ToString();
            }
            catch (Exception e)
            {
                // Keep running !!
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }
        /// <summary>Validate method.</summary>
        public void Validate()
        {
            // Items are validated in list order, each through the bounds-checked indexer.
            for (int index = 0, max = this.m_Items.Count; index < max ; index++)
            {
                this[index].Validate();
            }
        }
        /// <summary>Read Method.</summary>
        public void Read(SQ inputSq)
        {
            Item item;
            // Each nested Sequence becomes a new Item that is appended after any items already
            // present. The collection is not cleared first, so reading twice doubles the items.
            foreach (Sequence view in inputSq)
            {
                item = new Item();
                item.Read(view);
                this.m_Items.Add(item);
            }
        }
        /// <summary>Write Method.</summary>
        public void Write(SQ outputSq)
        {
            // Each item adds its own nested item to the given SQ, so the output order matches the
            // list order.
            foreach (Item view in this.m_Items)
            {
                view.Write( outputSq );
            }
        }
        /// <summary>Write Method.</summary>
        public void Write(Sequence outputMsg)
        {
            // A new SQ is built on every call and added with Replace, so an element with the same
            // tag already in outputMsg is overwritten rather than duplicated. With no items, an
            // empty SQ is still added.
            SQ outputSq = new SQ(new DicomTag(0x0008, 0x1115));
            this.Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }
        /// <summary>CopyTo(Collection to) method.</summary>
        public Collection CopyTo( Collection to )
        {
            foreach (Item view in this.m_Items)
            {
                // Each item is deep-copied and appended after whatever "to" already holds. The
                // Mandatory flag is not carried over.
                to.m_Items.Add( view.Copy() );
            }
            return to;
        }
        /// <summary>Copy() method.</summary>
        public Collection Copy()
        {
            // Because CopyTo does not copy Mandatory, the returned collection keeps the default
            // Unspecified flag.
            return this.CopyTo( new Collection() );
        }
        /// <summary>Clear() method.</summary>
        public void Clear()
        {
            // Only the items are removed; the Mandatory flag keeps its current value.
            this.m_Items.Clear();
        }
        /// <summary>
        /// GetEnumerator method.
        /// </summary>
        public Collection.Enumerator GetEnumerator()
        {
            // Returning a type with MoveNext and Current is enough for foreach to work, even
            // though the type implements no enumerator interface.
            return new Collection.Enumerator( this );
        }
    }
    //==============================================================
}
