/*
 * Keeps an ordered list of ReferencedImageSequence Item objects and moves them between this object
 * model and the SQ and Sequence data-element classes. Read appends one Item for each Sequence in
 * an input SQ. Write(SQ) has each Item write itself in list order, and Write(Sequence) wraps that
 * output in a new SQ tagged ReferencedImageSequence and adds it to a message. Copy, Validate and
 * Dump each hand the work to every Item in turn. A nested index-based Enumerator lets foreach walk
 * the items already typed as Item.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.ReferencedImageSequence
{
    /// <summary>
    /// ReferencedImageSequence
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Items are stored untyped in an ArrayList, so the indexer casts each one back to Item
        /// when it is read.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Starts as Unspecified until a caller sets the Mandatory property.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

        /// <summary>
        /// Item
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count-1. With 3 items, an index of 3 or -1 throws an
                // ArgumentOutOfRangeException whose message names that index.
                if (0 > index || index >= m_Items.Count)
                {
                    string s = string.Format( "Sequence ReferencedImageSequence element #{0} does not exist",index.ToString());
                    throw new System.ArgumentOutOfRangeException( "index",index,s );
                }
                return ( Item )m_Items[index];
            }
            set
            {
                // The setter only replaces an existing slot and cannot grow the list, so new
                // entries have to go through Append.
                if (0 > index || index >= m_Items.Count)
                {
                    string s = string.Format( "Sequence ReferencedImageSequence element #{0} does not exist",index.ToString());
                    throw new System.ArgumentOutOfRangeException( "index",index,s );
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Mandatory
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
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
        /// Add new Item at end of collection
        /// </summary>
        public Item Append()
        {
            Item newValue = new Item();

            // Returns the same new, empty Item, so the caller can fill it in after it has been
            // placed in the list.
            return Append( newValue );
        }

        /// <summary>
        /// Add Item at end of collection
        /// </summary>
        public Item Append( Item value )
        {
            // Neither null nor an Item that is already in the list is rejected, so one instance
            // can sit in the list twice.
            m_Items.Add( value );

            return value;
        }

        /// <summary>
        /// Count
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        /// <summary>
        /// Dump for debug
        /// </summary>
        public string Dump( string margin )
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // Each item gets a heading line "Item n", numbered from 0. Its own Dump receives
                // the margin plus four spaces, so nested content indents one level deeper.
                sb.Append( margin + "ReferencedImageSequence\r\n" );

                int n = 0;
                foreach ( Item value in m_Items )
                {
                    sb.Append( margin + "  Item " + n.ToString() + "\r\n" );
                    n++;
                    sb.Append( margin + "  " + value.Dump( margin + "    " ) );
                }

                return sb.ToString();
            }
            catch ( System.Exception ex )
            {
                // Any exception is logged when the error level is enabled, and a placeholder
                // string is returned, so Dump does not throw to its caller.
                if ( LogInfo.Subsystem.CheckLevel( LorbeRio.Logger.LogLevel.Error ) ) LorbeRio.Logger.LogMsg.Error( LogInfo.Subsystem,ex );
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validate
        /// </summary>
        public void Validate()
        {
            // Items are validated in index order through the bounds-checked indexer.
            int n = m_Items.Count;
            for ( int i = 0 ; i < n ; i++ )
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// This sequence is read from a sequence or message
        /// </summary>
        public void Read( LorbeRio.Common.Lib.DataElement.SQ inputSq )
        {
            Item newValue;
            // Items already in the list are kept, and the items read from the input are added
            // after them.
            foreach ( LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq )
            {
                newValue = new Item();
                newValue.Read( inputMsg );
                m_Items.Add( newValue );
            }
        }

        /// <summary>
        /// This sequence is written to an element
        /// </summary>
        public void Write( LorbeRio.Common.Lib.DataElement.SQ outputSq )
        {
            foreach ( Item value in m_Items )
            {
                // Every item writes into the same SQ, in list order. An empty collection leaves
                // the SQ unchanged.
                value.Write( outputSq );
            }
        }

        /// <summary>
        /// This message is written to a message
        /// </summary>
        public void Write( LorbeRio.Common.Lib.DataElement.Sequence outputMsg )
        {
            // A new SQ is built on every call, and it is added to the message even when there are
            // no items to write.
            LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ(LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedImageSequence);
            Write( outputSq );

            // DupFlag.Error is passed, so adding this sequence to a message that already holds a
            // ReferencedImageSequence element is handled as an error instead of being merged.
            outputMsg.Add( outputSq,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error );
        }

        /// <summary>
        /// Copy values to another collection
        /// </summary>
        public Collection CopyTo( Collection to )
        {
            foreach ( Item value in m_Items )
            {
                // Each item is copied through Item.Copy and added after any items that "to"
                // already holds. "to" is returned so the call can be chained, as Copy does.
                to.m_Items.Add( value.Copy() );
            }

            return to;
        }

        /// <summary>
        /// Make a copy of this collection
        /// </summary>
        public Collection Copy()
        {
            Collection newValue = new Collection();
            return CopyTo( newValue );
        }

        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Enumerator
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator( Collection collection )
            {
                m_Collection = collection;
                // The index starts at -1 so that the first MoveNext lands on 0. Reading Current
                // before that call, or after MoveNext returns false, goes through the indexer and
                // throws ArgumentOutOfRangeException.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;

                // Count is read again on every step, so items appended during a foreach are also
                // visited.
                return ( nIndex < m_Collection.Count );
            }

            public Item Current
            {
                get
                {
                    return this.m_Collection[nIndex];
                }
            }
        }

        /// <summary>
        /// foreach picks up this GetEnumerator by its shape, so loop variables come out as Item
        /// without a cast.
        /// </summary>
        public Enumerator GetEnumerator() { return new Enumerator( this ); }
    }
}
