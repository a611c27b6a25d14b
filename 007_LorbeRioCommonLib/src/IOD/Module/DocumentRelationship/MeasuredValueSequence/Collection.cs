/*
 * Holds the items of a MeasuredValueSequence, each an Item from this namespace that carries a
 * numeric value and its units. Read builds one Item per item Sequence of an incoming SQ and lets
 * Item.Read pick out its group 0x0040 elements. Write(Sequence) creates an SQ with tag 0x0040A300,
 * and each Item then asks that SQ for a new item and fills it through DoWrite. Copy and Validate
 * pass through the same Items, and Dump and the Enumerator walk the list in index order.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence
{
	public class Collection
	{
		// Methods
		public Item this[int index]
		{
			// Never grows the list: an index equal to Count or higher throws, so new entries have
			// to come through Append or Read.
			set 
			{
				if( index >= 0  &&  index < (int)m_Items.Count )
				{
					m_Items[index] = value;
				}
				else
				{
					string message = string.Format( "Sequence MeasuredValueSequence element #{0} does not exist", index.ToString() ); 
					throw new ArgumentOutOfRangeException( "index", index, message );
				}
			}
			get 
			{
				Item retVal;
				// Same check as the setter; index -1, or 3 with three items, both end in
				// ArgumentOutOfRangeException.
				if( index >= 0  &&  index < (int)m_Items.Count )
				{
					retVal = (Item) m_Items[index];
				}
				else
				{
					string message = string.Format( "Sequence MeasuredValueSequence element #{0} does not exist", index.ToString() ); 
					throw new ArgumentOutOfRangeException( "index", index, message );
				}
				return retVal;
			}
		}
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		/// <summary>
		/// Kept for the code that owns this collection; nothing here reads it, and Copy does not
		/// carry it over.
		/// </summary>
		public Mandatories Mandatory
		{
			set
			{
				m_Mandatory = value;
			}
			get
			{
				return m_Mandatory;
			}
		}
		public Item Append()
		{
			Item item = new Item();
			return Append( item );
		}
		/// <summary>
		/// The caller's object is stored as is and returned, so later changes to it show up in the
		/// collection.
		/// </summary>
		public Item Append( Item value )
		{
			m_Items.Add( value );
			return value;
		}
		public string Dump( string margin )
		{
			string retVal;
			
			try
			{
				StringBuilder dump = new StringBuilder();
				dump.Append( margin + "MeasuredValueSequence\r\n" );
				
				int i = 0;
				foreach( Item item in m_Items )
				{
					// The counter numbers items from 0 in list order, matching the indexer's
					// positions.
					dump.Append( margin + "  Item " + i.ToString() + "\r\n" );
					++i;
					dump.Append( margin + "  " + item.Dump( margin + "    " ) );
				}
				retVal = dump.ToString();
			}
			catch( Exception e )
			{
				// Errors are logged only when Error level is enabled, and the method then returns
				// a fixed marker instead of throwing.
				if( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
				{
					LogMsg.Error( LogInfo.Subsystem, e );
				}
				retVal = "*** Dump Error ***";
			}
			
			return retVal;
		}
		public void Validate()
		{
			int count = m_Items.Count;
			for( int i=0;  i < count;  ++i )
			{
				this[i].Validate();
			}
		}
		public void Read( SQ inputSq )
		{
			// Each entry of the SQ becomes one new Item, added after existing ones, since nothing
			// clears the list.
			foreach( Sequence sq in inputSq )
			{
				Item item = new Item();
				item.Read( sq );
				m_Items.Add( item );
			}
		}
		public void Write( SQ outputSq )
		{
			foreach( Item item in m_Items )
			{
				item.Write( outputSq );
			}
		}
		public void Write( Sequence outputMsg )
		{
			// The SQ is added with DupFlag.Replace even when there are no items, so an empty
			// collection still writes an SQ with no items.
			SQ outputSq = new SQ( (DicomTag) 0x0040A300u );
			Write( outputSq );
			outputMsg.Add( outputSq, Sequence.DupFlag.Replace );
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}
		public Collection CopyTo( Collection to )
		{
			foreach( Item item in this.m_Items )
			{
				// Item.Copy returns object, which ArrayList accepts without a cast; entries
				// already in the target stay ahead of the copies.
				to.m_Items.Add( item.Copy() );
			}
			return to;
		}
		public Collection Copy()
		{
			Collection copy = new Collection();
			return CopyTo( copy );
		}

		public void Clear()
		{
			m_Items.Clear();
		}
		
		// Class Enumerator
		public class Enumerator
		{
			// member data
			int       nIndex;
			Collection m_Collection;

			// Public methods
			public Enumerator( Collection collection )
			{
				m_Collection = collection;
				// The index starts at -1, so the first MoveNext moves to 0; reading Current first
				// throws through the indexer.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				++nIndex;
				// Count is re-read on each step, so removing items through Clear during a loop
				// ends it early.
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}			
		}

		// members
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
    }
}
