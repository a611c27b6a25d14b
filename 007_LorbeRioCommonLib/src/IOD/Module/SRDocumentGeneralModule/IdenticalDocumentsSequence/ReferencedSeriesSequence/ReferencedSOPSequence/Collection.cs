/*
 * Holds an ordered, growable list of ReferencedSOPSequence Item objects and moves them between the
 * in-memory model and DICOM sequence elements. Read turns each nested Sequence of an SQ element
 * into a new Item and appends it. Write does the reverse, either into a given SQ or into a new SQ
 * under a fixed tag that is then added to a parent Sequence. Copy, Validate and Dump walk the
 * items in list order and delegate to each Item. The Mandatory value is only stored here, for the
 * caller that decides whether the sequence gets written.
 */
using System;
using System.Text;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.IdenticalDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence
{
	public class	Collection
	{

		//	local member data

		System.Collections.ArrayList	m_Items = new System.Collections.ArrayList();

		// mandatory value

		DataElement.Mandatories			m_Mandatory = DataElement.Mandatories.Unspecified;

		/// <summary>
		/// Both accessors reject indexes outside 0..Count-1 with an ArgumentOutOfRangeException
		/// naming the sequence. For example, with 2 items index 2 throws. The setter only replaces
		/// an entry; it cannot grow the list.
		/// </summary>
		public Item this[ int index ]
		{
			get
			{
				if ( ( index < 0 ) || ( index >= m_Items.Count ) )
				{
					string msg = string.Format( "Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString() ) ;
					throw new System.ArgumentOutOfRangeException( "index", (object)index, msg ) ;
				}
				return ( Item )m_Items[ index ] ;
			}

			set
			{
				if ( ( index < 0 ) || ( index >= m_Items.Count ) )
				{
					string msg = string.Format( "Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString() ) ;
					throw new System.ArgumentOutOfRangeException( "index", (object)index, msg ) ;
				}
				m_Items[ index ] = ( object )value ;
			}

		}

		public DataElement.Mandatories		Mandatory
		{
			get	{	return m_Mandatory ;	}
			set	{	m_Mandatory = value ;	}
		}


		/// <summary>
		/// Creates a default Item, appends it at the end and returns it so the caller can fill it
		/// in.
		/// </summary>
		public Item		Append()
		{
			Item _ReferencedSOPSequenceItem = new Item() ;
			return	Append( _ReferencedSOPSequenceItem ) ;
		}

		public Item		Append( Item value )
		{
			m_Items.Add( ( object )value ) ;
			return	value ;
		}


		public int	Count
		{
			get	{	return	m_Items.Count ;	}
		}
	
		/// <summary>
		/// Writes a header line, then for each item an "Item n" line numbered from 0, followed by
		/// that item's own dump indented further. Any exception is logged at Error level when that
		/// level is enabled, and is replaced by a fixed error string.
		/// </summary>
		public string	Dump( string margin )
		{

			try
			{
				StringBuilder	_StringBuilder = new StringBuilder() ;

				_StringBuilder.Append( margin + "ReferencedSOPSequence" + "\r\n") ;
				{
					int		count = 0;
                    foreach (Item enumItem in m_Items)
                    {
                        _StringBuilder.Append(margin + "  Item " + count.ToString() + "\r\n");
                        count++;
                        _StringBuilder.Append(margin + "  " + enumItem.Dump(margin + "    "));
                    }
				}

				return _StringBuilder.ToString() ;
			}
			catch ( System.Exception ex )
			{
                if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
				    Logger.LogMsg.Error( LogInfo.Subsystem, ex ) ;
				return "*** Dump Error ***" ;
			}

		}

		public void		Validate()
		{

			int		nItems = m_Items.Count;
			for ( int nItemIndex = 0 ; nItemIndex != nItems ; nItemIndex ++ )
			{
				Item _Item = this[ nItemIndex ];
				_Item.Validate() ;
			}
		}

		/// <summary>
		/// Appends to the items already held rather than replacing them, so call Clear first to
		/// load fresh data. One Item is created per nested Sequence in inputSq, in order.
		/// </summary>
		public void	Read( DataElement.SQ inputSq )
		{

			foreach ( DataElement.Sequence _Sequence in inputSq )
			{
				Item _ReferencedSOPSequenceItem = new Item() ;
				_ReferencedSOPSequenceItem.Read( _Sequence ) ;
				m_Items.Add( _ReferencedSOPSequenceItem ) ;
			}

		}

		public void	Write( DataElement.SQ outputSq )
		{

			// Each item adds its own nested Sequence to outputSq in list order; an empty
			// collection adds none.
			foreach ( Item _ReferencedSOPSequenceItem in m_Items )
			{
				_ReferencedSOPSequenceItem.Write( outputSq ) ;
			}
		}

		public void	Write( DataElement.Sequence outputMsg )
		{
			// Builds a fresh SQ under a fixed tag, fills it, then adds it to outputMsg with
			// DupFlag.Replace.
			DataElement.SQ _outputSq = new DataElement.SQ( ( DataElement.DicomTag )0x00081199 );
			Write( _outputSq ) ;
			outputMsg.Add( ( DataElement.DataElementBase )_outputSq, DataElement.Sequence.DupFlag.Replace ) ;
		}

		/// <summary>
		/// Appends copies made by Item.Copy after any items already in to. Mandatory is not copied,
		/// so Copy() returns a collection at Unspecified.
		/// </summary>
		public Collection	CopyTo( Collection to )
		{

			//	copy sub-modules

			foreach ( Item _Item in m_Items )
			{
				to.m_Items.Add( _Item.Copy() ) ;
			}

			return to ;
		}

		public Collection	Copy()
		{
			return CopyTo( new Collection() ) ;
		}

		public void	Clear()
		{
			m_Items.Clear() ;
		}

		#region IEnumerator
        /// <summary>
        /// A collection item enumerator
        /// </summary>
		public class Enumerator
		{
			int					nIndex;					// Current position
			Collection m_Collection = null;		// The object to enumerate

			public Enumerator( Collection collection )
			{
				m_Collection = collection ;
				nIndex = -1 ;
			}

			public bool MoveNext()
			{
				nIndex ++ ;
				return nIndex < m_Collection.Count ;
			}

			public Item Current
			{
				// Goes through the checked indexer, so reading Current before the first MoveNext
				// (index -1), or after MoveNext has returned false, throws
				// ArgumentOutOfRangeException.
				get	{	return m_Collection[ nIndex ] ;	}
			}
		}

        /// <summary>
        /// Retrieve the collection item enumerator
        /// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator( this ) ;
		}

		#endregion

	}

}
