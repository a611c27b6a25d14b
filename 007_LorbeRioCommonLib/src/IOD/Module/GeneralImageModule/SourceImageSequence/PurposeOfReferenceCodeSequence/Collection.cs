using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.SourceImageSequence.PurposeOfReferenceCodeSequence
{
    /// <summary>
    /// Collection of Purpose Of Reference Code Sequence item entries.
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Container of item class objects.
        /// </summary>
        private ArrayList m_Items = new ArrayList();

        /// <summary>
        /// Both get and set bounds-check the index and throw ArgumentOutOfRangeException that names
        /// the index. The setter can only replace an existing entry; use Append to grow the list.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if ( (index < 0) || (index >= m_Items.Count) )
                {
                    string msg = String.Format( "Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString() );
                    throw new ArgumentOutOfRangeException( "index", index, msg );
                }

                return (Item)m_Items[index];
            }
            set
            {
                if ( (index < 0) || (index >= m_Items.Count) )
                {
                    string msg = String.Format( "Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString() );
                    throw new ArgumentOutOfRangeException( "index", index, msg );
                }

                m_Items[index] = value;
            }
        }

        /// <summary>
        /// poperty for m_Mandatory.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        public Mandatories Mandatory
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

        public Item Append()
        {
            Item item = new Item();
            return Append( item );
        }

        /// <summary>
        /// Append an item to the collection
        /// </summary>
        public Item Append( Item value )
        {
            // A null value is not rejected. The same instance is returned so the caller can fill
            // it after appending.
            m_Items.Add( value );
            return value;
        }

        /// <summary>
        /// Returns count of items in this collection.
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        /// <summary>
        /// dump function.
        /// </summary>
        public string Dump(string margin)
        {
            // Any exception raised while dumping is logged at Error level and replaced by a marker
            // string, so Dump does not throw.
            try
            {
                StringBuilder builder = new StringBuilder();

                builder.Append(margin + "PurposeOfReferenceCodeSequence" + "\r\n");

                // Item numbers in the dump start at 0.
                int itemNumber = 0;
                foreach (Item item in m_Items)
                {
                    builder.Append(margin + "  Item " + itemNumber.ToString() + "\r\n");
                    itemNumber++;
                    builder.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return builder.ToString();
            }
            catch (Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, ex);

                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validates each item in the collection
        /// </summary>
        public void Validate()
        {
             int count = m_Items.Count;
             for ( int i = 0; i < count; i++ )
             {
                 // Goes through the indexer, so every entry is cast to Item before Validate is
                 // called.
                 this[i].Validate();
             }
        }

        /// <summary>
        /// Read from a Sequence Data Element
        /// </summary>
        public void Read( SQ inputSq )
        {
            // New items are added after any existing ones. Read does not clear the collection
            // first.
            foreach ( Sequence source in inputSq )
            {
                Item item = new Item();
                item.Read( source );
                m_Items.Add( item );
            }
        }

        /// <summary>
        /// Writes the collection to an SQ object as a sequence item.
        /// </summary>
        public void Write( SQ outputSq )
        {
            // Items are written in collection order, each as its own sequence item.
            foreach ( Item item in m_Items )
            {
                item.Write( outputSq );
            }
        }

        /// <summary>
        /// Writes the collection to a message Sequence as a sequence item.
        /// </summary>
        public void Write( Sequence outputMsg )
        {
            // Create SQ Data Element
            SQ outputSq = new SQ( 0x0040A170 ); // Create an SQ data element for this sequence

            // Items go into a fresh SQ, which is then added with Replace. Any existing element
            // with the same tag in outputMsg is overwritten, not merged.
            Write( outputSq );

            // Add SQ Data Element to group
            outputMsg.Add( outputSq, Sequence.DupFlag.Replace ); 
        }

        public Collection CopyTo( Collection to )
        {
            foreach ( Item item in m_Items )
            {
                // Each item is copied, so the collections share no Item objects. The copies are
                // appended after whatever the target already holds.
                to.m_Items.Add( item.Copy() );
            }
            return to;
        }
        
        /// <summary>
        /// Copy this collection
        /// </summary>
        public Collection Copy()
        {
            return CopyTo( new Collection() );
        }

        /// <summary>
        /// Resets the collection
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// This class allows foreach type of enumeration
        /// </summary>
        public class Enumerator
        {
            public Enumerator( Collection collection )
            {
                m_Collection = collection;
                // Starting at -1 makes the first MoveNext land on index 0.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }

            public Item Current
            {
                get
                {
                    // Reads through the indexer, so using Current before MoveNext or after the end
                    // throws ArgumentOutOfRangeException.
                    return m_Collection[nIndex];
                }
            }

            private int nIndex;
            Collection m_Collection;
        }

        /// <summary>
        /// Implement GetEnumerator() so each item can come out
        /// with this type of loop:
        /// foreach ( Item element in collection )
        /// </summary>
        public Collection.Enumerator GetEnumerator()
        {
            return new Collection.Enumerator( this );
        }
    }
}
