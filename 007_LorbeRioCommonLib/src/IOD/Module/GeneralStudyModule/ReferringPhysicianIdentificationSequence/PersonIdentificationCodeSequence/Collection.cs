using System;
using System.Text;
using System.Collections;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
    /// <summary>
    /// Ordered list of entries; item order is kept on read, write and copy, and duplicates are
    /// allowed.
    /// </summary>
    public class Collection
    {
	// member variables
        private ArrayList	m_Items = new ArrayList( );
		/// <summary>
		/// Stored for callers only; no method of this class reads it, so Write sends the sequence
		/// whatever its value.
		/// </summary>
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
		//constructors
		public Collection()
		{
		}

        public class Enumerator
        {
	    private int				nIndex;
            private Collection		m_Collection;

	        public Enumerator( Collection collection )
	        {
		        m_Collection = collection;
                // Starts before the first item so that the first MoveNext lands on index 0, as
                // foreach expects.
                nIndex = -1;
	        }

            public bool MoveNext( )
            {
		        nIndex++;
                return ( nIndex < m_Collection.Count );
            }
        
            public Item Current
            {
                get
                {
			        // Goes through the indexer, so reading Current before MoveNext or after the
			        // end throws ArgumentOutOfRangeException.
			        return (m_Collection[nIndex]);
                }
            }
        }

	// access methods
        public Item this[ int index ]
        {
            get
            {
                // Unlike the underlying list, setting an index does not grow the collection; only
                // Append adds items.
                if( index < 0 || index >= m_Items.Count )
                {
			        string strError = string.Format( "Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString() );
			        throw new ArgumentOutOfRangeException( "index", index, strError );
                }
                return( (Item) m_Items[index] );
            }

            set
            {
                if( index < 0 || index >= m_Items.Count )
                {
			        string strError = string.Format( "Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString() );
			        throw new ArgumentOutOfRangeException( "index", index, strError );
                }
		        m_Items[index] = value;
            }
        }

		//<summary>Mandatory</summary>
		public DataElement.Mandatories Mandatory
		{
		    get {
                return( m_Mandatory );
            }
		    set {
                m_Mandatory = value;
            }
		}
        
		//<summary>Add new item at end of sequence</summary>
		//<returns>Reference to new item</returns>
		public Item Append( ) 
		{
			Item item = new Item();
			// Appends a fresh entry whose fields are all empty and returns it for filling in.
			return( this.Append( item ) );
		}

		//<summary>Add new item at end of sequence</summary>
		//<param name="value">Reference to new item</param>
		//<returns>Reference to new item</returns>
		public Item Append( Item value )
		{
			m_Items.Add( value );
			return( value );
		}

		//<summary>How many items in sequence</summary>
		public int Count
		{
			get { return m_Items.Count; }
		}
        
	// methods

		//<summary>Dump all data values</summary>
		//<param name="margin">Margin to be placed before lines</param>
		public string Dump( string margin )
		{
			try {
				StringBuilder sb = new StringBuilder( );
				sb.Append( margin + "PersonIdentificationCodeSequence\r\n" );
				int i = 0;
				foreach( Item o in m_Items ) {
					sb.Append( margin + "  Item " + i.ToString()  + "\r\n" );
					i++;
    					// The item dump carries no line ending, so the next item header starts on
    					// the same line after it.
    					sb.Append( margin + "  " + o.Dump( margin + "    " ) );
				}
				return( sb.ToString() );
			}
			catch( Exception e ) {
                // Any failure is logged when the error level is enabled and turned into a marker
                // string, so Dump never throws.
                if( LogInfo.Subsystem.CheckLevel( Logger.LogLevel.Error ) ) {
        			Logger.LogMsg.Error( LogInfo.Subsystem, e );
		        }
				return( "*** Dump Error ***" );
			}
		}

		//<summary>validate itself</summary>
		public void Validate()
		{
			int i = 0, max = m_Items.Count;
			while( i < max ) {
				this[i].Validate();
				i++;
			}
		}

		//<summary>Copy from one collection to another</summary>
		//<param name="inputSq">Sequence to be read</param>
		public void Read( DataElement.SQ inputSq )
		{
			// Items are appended to the existing ones, not replacing them; call Clear first to
			// load afresh.
			foreach( DataElement.Sequence dataSq in inputSq ) {
				Item insert = new Item( );
				insert.Read( dataSq );
				m_Items.Add( insert );
			}
		}

		//<param name="outputSq">Data set holding the information used to fill this.</param>
		public void Write( DataElement.SQ outputSq )
		{
		    foreach( Item writeItem in m_Items )
		    {
                writeItem.Write( outputSq );
	}
		}

		//<param name="outputMsg">Data set where the number of codes in this will be placed</param>
		public void Write( DataElement.Sequence outputMsg )
		{
			// Wraps the items in a new sequence element and replaces any earlier one with that
			// tag, so an empty collection still writes an empty sequence.
			DataElement.SQ outputSq = new DataElement.SQ( new DataElement.DicomTag( 0x0040, 0x1101 ) );
			this.Write( outputSq );
			outputMsg.Add( outputSq, DataElement.Sequence.DupFlag.Replace );
		}

		//<summary>Copy sequence object</summary>
		public Collection CopyTo( Collection to )
		{
            foreach( Item i in m_Items ) {
				// Items are deep copied, while any items already in the target stay ahead of them.
				to.m_Items.Add( i.Copy( ) );
			}
			return( to );
		}

		//<summary>Copy sequence object</summary>
		public Collection Copy()
		{
			return( CopyTo( new Collection() ) );
		}

		//<summary>Clear all information</summary>
		public void Clear()
		{
		    m_Items.Clear( );
		}

		//<summary>Return a enumerator for the collection</summary>
		//<returns>Enumerator</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}

    }
}
