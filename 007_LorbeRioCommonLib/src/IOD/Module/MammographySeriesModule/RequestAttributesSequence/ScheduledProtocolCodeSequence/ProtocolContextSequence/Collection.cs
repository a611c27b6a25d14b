/*
 * Holds an ordered list of protocol-context items and moves them between the in-memory model and
 * DICOM sequence elements. Read turns each item of an incoming SQ into a new Item and appends it.
 * Write(Sequence) builds a new SQ under the tag passed to its constructor, lets each Item add its
 * own sequence item, then puts the SQ into the message. The indexer, Validate, Copy and the
 * enumerator all work on the same ArrayList.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence
{
	public class Collection
	{
		/// <summary>
		/// Both accessors reject an index below 0 or at or above Count with
		/// ArgumentOutOfRangeException. For example, with 2 items, index 2 throws.
		/// </summary>
		public Item this[ int index ]
		{
			get 
			{
				if( index < 0 || index >= m_Items.Count ) 
				{
					String text = String.Format( "Sequence ProtocolContextSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, text );
				}
				return (Item)m_Items[ index ];
			}

			set 
			{
				if( index < 0 || index >= m_Items.Count ) 
				{
					String text = String.Format( "Sequence ProtocolContextSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, text );
				}
				m_Items[ index ] = value;
			}
		}

		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Stays Unspecified unless it is set. The owning Item's DoWrite never writes this sequence
		/// when it is DontSend, and otherwise writes it only when it holds items or is ReqEmpty.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		public Item Append()
		{
			Item newItem = new Item();
			return Append( newItem );
		}

		public Item Append( Item value )
		{
			m_Items.Add( value );
			return value;
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		public String Dump( String margin )
		{
			try
			{
				StringBuilder dump = new StringBuilder();
				dump.Append( margin + "ProtocolContextSequence\r\n" );
				int item = 0;
				foreach( Item i in m_Items )
				{
					dump.Append( margin + "  Item " + item.ToString() + "\r\n" );
					item++;
					dump.Append( margin + "  " + i.Dump( margin + "    " ) );
				}

				return dump.ToString();
			}
			catch( Exception exc )
			{
				if( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
				{
					LogMsg.Error( LogInfo.Subsystem, exc );
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int count = m_Items.Count;
			for( int i = 0; i < count; i++ )
			{
				this[ i ].Validate();
			}
		}

		public void Read( SQ inputSq )
		{
			// Items already held are kept, and each incoming sequence item is appended after them.
			foreach( Sequence msgItem in inputSq )
			{
				Item newItem = new Item();
				newItem.Read( msgItem );
				m_Items.Add( newItem );
			}
		}

		public void Write( SQ outputSq )
		{
			foreach( Item i in m_Items )
			{
				i.Write( outputSq );
			}
		}

		public void Write( Sequence outputMsg )
		{
			SQ msgSq = new SQ( ( 0x00400440 ) );
			Write( msgSq );
			// Replace makes this SQ take the place of any element already in the message under the
			// same tag. With zero items an empty SQ is still added.
			outputMsg.Add( msgSq, Sequence.DupFlag.Replace );
		}

		/// <summary>
		/// Copies are appended after the target's existing items, and the target's Mandatory is
		/// left as it was.
		/// </summary>
		public Collection CopyTo( Collection to )
		{
			foreach( Item i in m_Items )
			{
				to.m_Items.Add( i.Copy() );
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
			private int nIndex;
			private Collection m_Collection;
			/// <summary>
			/// The index starts at -1 so the first MoveNext lands on index 0. Reading Current
			/// before that, or after MoveNext returns false, goes through the indexer and throws.
			/// </summary>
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
				get { return m_Collection[ nIndex ]; }
			}
		}
	}
}
