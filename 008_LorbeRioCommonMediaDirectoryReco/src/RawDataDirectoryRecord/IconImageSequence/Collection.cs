using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.RawDataDirectoryRecord.IconImageSequence
{
	/// <summary>
	/// The IconImageSequence collection (0088,0200)
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Items are stored untyped and cast back to Item when read through the indexer.
		/// </summary>
		private ArrayList m_Items = new ArrayList();

		/// <summary>
		/// Returns an item from the IconImageSequence
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// The range is checked here so an out-of-range index reports which sequence and
				// item number failed.
				if( index < 0 || index >= m_Items.Count )
				{
					string msg  = string.Format( "Sequence IconImageSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				return (Item)m_Items[index];
			}
			set
			{
				if( index < 0 || index >= m_Items.Count )
				{
					string msg  = string.Format( "Sequence IconImageSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				m_Items[index] = value;
			}
		}

		private Mandatories m_Mandatory = Mandatories.Optional;

		/// <summary>
		/// Indicates the mandatoryness of the data element.
		/// </summary>
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Appends a new Item
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append( item );
		}

		/// <summary>
		/// Appends a new Item
		/// </summary>
		public Item Append( Item value )
		{
			m_Items.Add( value );
			return value;
		}

		/// <summary>
		/// The number of items in the IconImageSequence
		/// </summary>
		public int Count => m_Items.Count;

		/// <summary>
		/// Dumps IconImageSequence
		/// </summary>
		public string Dump( string margin )
		{
			try
			{
				StringBuilder buffer = new StringBuilder();
				buffer.Append( margin + "IconImageSequence\r\n" );
				int i = 0;
				foreach( Item item in m_Items )
				{
					buffer.Append( margin + "  Item " + i.ToString() + "\r\n" ); i++;
					buffer.Append( margin + "  " + item.Dump( margin + "    " ) );
				}

				return buffer.ToString();
			}
			catch( Exception ex )
			{
				// Dump never throws. A failure is logged and the marker text is returned instead.
				if( LogInfo.Subsystem.CheckLevel( LorbeRio.Logger.LogLevel.Error ) )
					LorbeRio.Logger.LogMsg.Error( LogInfo.Subsystem, ex );

				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validates the IconImageSequence
		/// </summary>
		public void Validate()
		{
			int m_ItemsCount = m_Items.Count;
			for( int i = 0; i < m_ItemsCount; i++ )
				this[i].Validate();
		}

		/// <summary>
		/// Reads IconImageSequence from inputSq.
		/// </summary>
		public void Read( SQ inputSq )
		{
			// Items read are appended after any already held, so reading twice without Clear
			// doubles them.
			foreach( Sequence sq in inputSq )
			{
				Item item = new Item();
				item.Read( sq );
				m_Items.Add( item );
			}
		}

		/// <summary>
		/// Writes the items to outputSq.
		/// </summary>
		public void Write( SQ outputSq )
		{
			foreach( Item item in m_Items )
				item.Write( outputSq );
		}

		/// <summary>
		/// Writes SQ (0x00880200) to outputMsg.
		/// </summary>
		public void Write( Sequence outputMsg )
		{
			SQ outputSq = new SQ( DicomTag.IconImageSequence );
			Write( outputSq );
			// ReplaceIfExists swaps out an IconImageSequence already in outputMsg instead of
			// adding a second one. An empty collection still writes an empty SQ.
			outputMsg.Add( outputSq, Sequence.DupFlag.Replace );
		}

		/// <summary>
		/// Copies IconImageSequence to to, and returns to.
		/// </summary>
		public Collection CopyTo( Collection to )
		{
			// Deep copies are appended after the items already in to. The Mandatory setting of to
			// is left unchanged.
			foreach( Item item in m_Items )
				to.m_Items.Add( item.Copy() );

			return to;
		}

		/// <summary>
		/// Copies IconImageSequence, and returns the copy.
		/// </summary>
		public Collection Copy() => CopyTo( new Collection() );

		/// <summary>
		/// Clears IconImageSequence.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Returns the enumerator.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}

		/// <summary>
		/// The IconImageSequence collection enumerator.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			/// <summary>
			/// Constructs a new instance
			/// </summary>
			public Enumerator( Collection collection )
			{
				m_Collection = collection;
				// The enumerator starts before the first item, so the first MoveNext lands on
				// index 0. Reading Current earlier throws through the indexer.
				nIndex = -1;
			}

			/// <summary>
			/// Moves the index of the collection to the next position
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended during enumeration are also
				// visited.
				return nIndex < m_Collection.Count;
			}

			/// <summary>
			/// Returns the current item
			/// </summary>
			public Item Current => m_Collection[nIndex];
		}
	}
}
