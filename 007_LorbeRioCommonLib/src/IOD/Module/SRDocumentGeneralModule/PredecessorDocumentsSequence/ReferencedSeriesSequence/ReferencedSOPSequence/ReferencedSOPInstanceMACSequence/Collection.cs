/*
 * Keeps an ordered list of Item objects for the sequence and moves them between memory and an SQ
 * element. Read creates one Item per nested Sequence of the input SQ and appends it. Write(SQ) has
 * each Item add its own SQ item, and Write(Sequence) wraps that in a new SQ tagged (0400,0403) and
 * adds it to the message. Validate, Dump, Copy and the enumerator all go through m_Items in index
 * order, and the stored Mandatory value is not read anywhere in this class.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib;
using DataElement_Base = LorbeRio.Common.Lib.DataElement.DataElementBase;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence
{
	public class Collection
	{
		// Local members
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts Unspecified and is not carried over by CopyTo, so a Copy always begins with this
		/// default.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		// Properties
		public Item this [ int index ]
		{
			get
			{
				// Only positions that already exist can be read or replaced; any index on an empty
				// collection throws ArgumentOutOfRangeException, so add entries with Append.
				if(( index < 0 )||( index >= m_Items.Count ))
				{
					string ss = string.Format( "Sequence ReferencedSOPInstanceMACSequence element #{0} does not exist" , index.ToString() );
					throw new ArgumentOutOfRangeException( "index" , index , ss );
				}
				return (Item) m_Items[index];
			}
			set
			{
				if(( index < 0 )||( index >= m_Items.Count ))
				{
					string ss = string.Format( "Sequence ReferencedSOPInstanceMACSequence element #{0} does not exist" , index.ToString() );
					throw new ArgumentOutOfRangeException( "index" , index , ss );
				}
				m_Items[index] = value;
			}
		}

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

		// Member functions

		public Item Append()
		{
			// The new Item is stored before it is returned, so filling the returned object updates
			// the collection's entry.
			Item ss = new Item();
			return Append( ss );
		}

		public Item Append( Item value )
		{
			m_Items.Add( value );
			return value;
		}

		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		public string Dump( string margin )
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append( margin+"ReferencedSOPInstanceMACSequence\r\n" );
				int i = 0;
				foreach( Item si in m_Items )
				{
					// Entries are labelled from 0; a two-item list with margin "" gives the
					// header, "  Item 0", its text, then "  Item 1" and its text.
					sb.Append( margin+"  Item " +i.ToString()+ "\r\n" );
					++i;
					sb.Append( margin+"  " +si.Dump( margin+"    " ) );
				}
				return sb.ToString();
			}
			catch( Exception ex )
			{
				// A failing item dump does not propagate; the error is logged only when the Trace
				// level check passes, and the marker string is returned.
				if( LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Trace) )
					Logger.LogMsg.Error( LogInfo.Subsystem , ex );
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int nCount = m_Items.Count;
			for( int i=0 ; i<nCount ; ++i )
			{
				this[i].Validate();
			}
		}

		public void Read( SQ inputSq )
		{
			// Read items from inputSq into m_ReferencedSOPInstanceMACSequence
			foreach( Sequence seq in inputSq )
			{
				// Entries read are appended to the current list rather than replacing it.
				Item item = new Item();
				item.Read( seq );
				m_Items.Add( item );
			}
		}

		public void Write( SQ outputSq )
		{
			// Write items of m_ReferencedSOPInstanceMACSequence to outputSq
			foreach( Item item in m_Items )
				item.Write( outputSq );		
		}

		public void Write( Sequence outputMsg )
		{
			// Wrap m_ReferencedSOPInstanceMACSequence into a SQ and call its write function
			
			SQ sq = new SQ( new DicomTag(0x04000403) );
			this.Write( sq );
			outputMsg.Add( sq , Sequence.DupFlag.Replace );
		}

		// Copy functions

		public Collection CopyTo( Collection to )
		{
			foreach( Item si in m_Items )
			{
				// Copies are added after the target's existing entries; nothing in the target is
				// removed.
				to.m_Items.Add( si.Copy() );
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo( new Collection() );
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}

		public class Enumerator
		{
			// Local data members
			private int nIndex;
			private Collection m_Collection;

			// Constructors
			public Enumerator( Collection collection )
			{
				m_Collection = collection;
				// Index -1 means no current item yet; Current before the first successful
				// MoveNext, or after the last, throws through the indexer.
				nIndex = -1;
			}

			// Functions
			public bool MoveNext()
			{
				++nIndex;
				// Count is read fresh each time, so changes made while enumerating affect where
				// the loop stops.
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
	}
}
