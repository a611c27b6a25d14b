/*
 * Keeps an ordered list of Item objects for the PersonIdentificationCodeSequence of a study
 * directory record and converts it to and from SQ and Sequence data elements. Read builds one new
 * Item for each nested Sequence. Write hands each Item to a shared SQ, and the Sequence overload
 * first wraps that SQ under the PersonIdentificationCodeSequence tag. The indexer, Validate and
 * the nested Enumerator all reach the same ArrayList through one bounds-checked path.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansReadingStudyIdentificationSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// Summary description for PersonIdentificationCodeSequenceCollection.
	/// </summary>
	public class Collection
	{
		public Collection( )
		{
		}

		public Item this[ int index ]
		{
			get
			{
				// Only indexes 0 to Count-1 are valid, so with two items, index 2 or -1 throws.
				if ( ( index < 0 ) || ( index >= m_Items.Count ) )
				{
					string sTemp = string.Format(
						"Sequence PersonIdentificationCodeSequence element #{0}" +
						" does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, sTemp );
				}
				return ((Item)m_Items[index]);
			}
			set
			{
				if ( ( index < 0 ) || ( index >= m_Items.Count ) )
				{
					string sTemp = string.Format(
						"Sequence PersonIdentificationCodeSequence element #{0}" +
						" does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, sTemp );
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Stored and returned as set, starting as Unspecified; no other member here reads it.
		/// </summary>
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
			
		/// <summary>
		/// Append an item to the end of the PersonIdentificationCodeSequence sequence.
		/// </summary>
		public Item Append(
		)
		{
			Item NewItem = new Item( );
			return Append( NewItem );
		}

		/// <summary>
		/// Append an item to the end of the PersonIdentificationCodeSequence sequence.
		/// </summary>
		/// <param name="value">The item to add to the array.</param>
		public Item Append(
			Item value
		)
		{
			m_Items.Add( value );
			return value;
		}

		public int Count
		{
			get
			{
				return( m_Items.Count );
			}
		}

		/// <summary>
		/// Each item's lines are numbered from 0, so with margin "" the output is the header line
		/// followed by "  Item 0", then the item's own dump indented by four spaces.
		/// </summary>
		public string Dump(
			string margin
		)
		{
			try
			{
				StringBuilder sOutput = new StringBuilder( );
				sOutput.Append((margin + "PersonIdentificationCodeSequence\r\n"));
				int nItemIndex = 0;
				foreach ( Item item in m_Items )
				{
					sOutput.Append( (margin + "  Item " + nItemIndex.ToString() + "\r\n") );
					nItemIndex++;
					sOutput.Append( (margin + "  " + item.Dump( margin + "    ") ) );
				}
				return sOutput.ToString( );
			}
			catch( Exception e )
			{
				// Any failure while building the text is logged, if Error logging is enabled, and
				// a marker string is returned instead of the exception.
				if ( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
				{
					LogMsg.Error( LogInfo.Subsystem, e );
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate(
		)
		{
			int nLength = m_Items.Count;
			int nIndex;
			for ( nIndex = 0; nIndex < nLength; ++nIndex )
			{
				this[nIndex].Validate( );
			}
		}

		public void Read(
			SQ inputSq
		)
		{
			// Items are appended, so items already held are kept ahead of the ones read.
			foreach ( Sequence itemSq in inputSq )
			{
				Item NewItem = new Item( );
				NewItem.Read( itemSq );
				m_Items.Add( NewItem );
			}
		}

		public void Write(
			SQ outputSq
		)
		{
			foreach ( Item item in m_Items )
			{
				item.Write( outputSq );
			}
		}

		public void Write(
			Sequence outputMsg
		)
		{
			// Each call creates a new SQ and adds it to the message, so calling twice adds two
			// sequence elements.
			SQ sqOutput = new SQ( DicomTag.PersonIdentificationCodeSequence );
			Write( sqOutput );
			outputMsg.Add( sqOutput );
		}


		public Collection CopyTo( Collection to )
		{
			// copy items
			foreach ( Item item in m_Items )
			{
				// Items already in the target stay, and each source item is added through
				// Item.Copy.
				to.m_Items.Add( item.Copy( ) );
			}
			return to;
		}


		public Collection Copy( )
		{
			return this.CopyTo( new Collection( ) );
		}

		public void Clear( )
		{
			m_Items.Clear( );
		}


		public Enumerator GetEnumerator( )
		{
			return new Enumerator( this );
		}

		// Data Members
		private ArrayList m_Items = new ArrayList( );
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		#region Nested type: Enumerator
		public class Enumerator
		{
			private int					nIndex;
			private Collection	m_Collection;

			
			public Enumerator( Collection collection )
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves to index 0, and reading Current
				// before that throws through the indexer.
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
					return m_Collection[nIndex];
				}
			}
		}

		#endregion
	}
}
