/*
 * Keeps an ordered list of Item objects for the sequence and converts between them and an SQ
 * element. Read builds one Item per nested Sequence of the input and appends it. Write(SQ) lets
 * every Item add itself to the SQ, and Write(Sequence) wraps that output in a new SQ tagged
 * (0400,0402) before adding it to the message. Validate, Dump, Copy and the nested enumerator walk
 * m_Items by index, while Mandatory is stored for callers and not used inside this class.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib;
using DataElement_Base = LorbeRio.Common.Lib.DataElement.DataElementBase;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence
{
	public class Collection
	{
		// Local members
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Defaults to Unspecified; since CopyTo moves only the items, Copy always yields a
		/// collection with this default.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		// Properties
		public Item this [ int index ]
		{
			get
			{
				// Access is limited to existing positions 0..Count-1; an empty list rejects every
				// index, and growth happens only through Append.
				if(( index < 0 )||( index >= m_Items.Count ))
				{
					string ss = string.Format( "Sequence ReferencedDigitalSignatureSequence element #{0} does not exist" , index.ToString() );
					throw new ArgumentOutOfRangeException( "index" , index , ss );
				}
				return (Item) m_Items[index];
			}
			set
			{
				if(( index < 0 )||( index >= m_Items.Count ))
				{
					string ss = string.Format( "Sequence ReferencedDigitalSignatureSequence element #{0} does not exist" , index.ToString() );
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
			// Returns the newly created Item, already stored in the list, so the caller can fill
			// it in place.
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
				sb.Append( margin+"ReferencedDigitalSignatureSequence\r\n" );
				int i = 0;
				foreach( Item si in m_Items )
				{
					sb.Append( margin+"  Item " +i.ToString()+ "\r\n" );
					++i;
					// Each item's text sits two spaces deeper than its "Item n" line, and n starts
					// at 0.
					sb.Append( margin+"  " +si.Dump( margin+"    " ) );
				}
				return sb.ToString();
			}
			catch( Exception ex )
			{
				// Exceptions are not rethrown: logging happens only if the Trace level check
				// passes, and the fixed marker string is returned either way.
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
			// Read items from inputSq into m_ReferencedDigitalSignatureSequence
			foreach( Sequence seq in inputSq )
			{
				// A new Item per input Sequence, appended after any entries already present, so
				// reading twice doubles the list.
				Item item = new Item();
				item.Read( seq );
				m_Items.Add( item );
			}
		}

		public void Write( SQ outputSq )
		{
			// Write items of m_ReferencedDigitalSignatureSequence to outputSq
			foreach( Item item in m_Items )
				item.Write( outputSq );		
		}

		public void Write( Sequence outputMsg )
		{
			// Wrap m_ReferencedDigitalSignatureSequence into a SQ and call its write function
			
			SQ sq = new SQ( new DicomTag(0x04000402) );
			this.Write( sq );
			outputMsg.Add( sq , Sequence.DupFlag.Replace );
		}

		// Copy functions

		public Collection CopyTo( Collection to )
		{
			foreach( Item si in m_Items )
			{
				// Copies are appended to what the target already holds; the target's existing
				// items and Mandatory value are left as they are.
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
				// With nIndex at -1, Current throws through the indexer until MoveNext has
				// returned true.
				nIndex = -1;
			}

			// Functions
			public bool MoveNext()
			{
				++nIndex;
				// Count is rechecked at each step, so the loop sees items added or removed while
				// enumerating.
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
