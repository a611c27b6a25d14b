/*
 * Holds an ordered list of Item objects for one sequence attribute and converts them to and from
 * SQ data elements. Read appends one Item per incoming sequence item. Write emits one SQ item per
 * stored Item, in list order. Write(Sequence) wraps that output in a new SQ tagged (0040,A372)
 * before adding it to the message.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PerformedProcedureCodeSequence
{
	public class Collection
	{
		ArrayList m_Items = new ArrayList();
		LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = Mandatories.Unspecified;

		public Item this[int index]
		{
			get
			{
				// Both accessors accept only 0..Count-1; with three items, index 3 throws
				// ArgumentOutOfRangeException carrying the index.
				if( index < 0 || index >= m_Items.Count )
				{
					string strMsg = string.Format( "Sequence PerformedProcedureCodeSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, strMsg );
				}
				return (Item)m_Items[index];
			}

			set
			{
				if( index < 0 || index >= m_Items.Count )
				{
					string strMsg = string.Format( "Sequence PerformedProcedureCodeSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, strMsg );
				}
				m_Items[index] = value;
			}
		}//this[]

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
		}//Mandatory

		public Item Append()
		{
			Item newItem = new Item();
			// Adds a fresh Item and hands it back so the caller can fill it in place.
			return Append( newItem );
		}//Append
	
		public Item Append( Item value )
		{
			m_Items.Add( value );
			return( value );
		}//Append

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

				sb.Append( margin + "PerformedProcedureCodeSequence\r\n" );
				int item = 0;
				foreach( Item curItem in m_Items )
				{
					sb.Append( margin + "  Item " + item.ToString() + "\r\n" );
					item++;
					// Each item gets a numbered header line, and its own Dump output is indented
					// four spaces deeper than margin.
					sb.Append( margin + "  " + curItem.Dump( margin + "    " ) );
				}

				return( sb.ToString() );
			}
			catch (Exception ex)
			{
                // A failure while dumping is logged when Error level is enabled, and a fixed
                // marker string is returned in place of the text.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				return( "*** Dump Error ***" );
			}
		}//Dump

		public void Validate()
		{
			int count = m_Items.Count;
			for( int i = 0; i<count; i++ )
			{
				this[i].Validate();
			}
		}//Validate
	
		public void Read( SQ inputSq )
		{
			// Incoming items are appended to any already held, since the list is not cleared
			// first.
			foreach( Sequence inputMsg in inputSq )
			{
				Item newItem = new Item();
				newItem.Read( inputMsg );
				m_Items.Add( newItem );
			}
		}//Read
	
		public void Write( SQ outputSq )
		{
			foreach( Item item in m_Items )
			{
				item.Write( outputSq );
			}
		}//Write
	
		public void Write( Sequence outputMsg )
		{
			SQ writeSq = new SQ( new DicomTag( 0x0040, 0xA372 ) );
			Write( writeSq );
			// An empty list still adds an empty SQ to the message.
			outputMsg.Add( writeSq, Sequence.DupFlag.Replace );
		}//Write
	
		public Collection CopyTo( Collection to )
		{
			// Copies are appended to the target's existing items, which are kept.
			foreach( Item item in m_Items )
			{
				to.m_Items.Add( item.Copy() );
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
			int nIndex;
			Collection m_Collection;

			public Enumerator( Collection collection )
			{
				m_Collection = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return ( nIndex < m_Collection.Count );
			}
			public Item Current
			{
				get
				{
					// Goes through the indexer, so reading Current before the first MoveNext, or
					// after MoveNext returns false, throws ArgumentOutOfRangeException.
					return( m_Collection[nIndex] );
				}
			}
		}

	}//end class
}//end namespace
