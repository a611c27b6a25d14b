/*
 * Keeps the items of a ConceptNameCodeSequence in an ArrayList and moves them between that list
 * and the library's SQ data elements. Read turns each item Sequence of an incoming SQ into a new
 * Item and appends it. Write(Sequence) builds a fresh SQ with tag 0x0040A043, lets every Item add
 * itself to it, and then places it in the message. Callers reach the items through a
 * bounds-checked indexer, Append and a small Enumerator that works with foreach, while Copy, Dump
 * and Validate walk the list in order.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ConceptNameCodeSequence
{
	public class Collection
	{
		// Methods
		public Item this[int index]
		{
			// Only replaces an existing slot. With Count 2, index 2 throws
			// ArgumentOutOfRangeException, so the list can only grow through Append.
			set 
			{
				if( index >= 0  &&  index < (int)m_Items.Count )
				{
					m_Items[index] = value;
				}
				else
				{
					string message = string.Format( "Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString() ); 
					throw new ArgumentOutOfRangeException( "index", index, message );
				}
			}
			get 
			{
				Item retVal;
				// The getter uses the same bounds rule as the setter, and the cast relies on every
				// stored entry being an Item.
				if( index >= 0  &&  index < (int)m_Items.Count )
				{
					retVal = (Item) m_Items[index];
				}
				else
				{
					string message = string.Format( "Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString() ); 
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
		/// Set and read by the owning code. This class never consults it, and Copy leaves the new
		/// collection at Unspecified.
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
		/// <summary>
		/// Stores a blank Item and returns it so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append( item );
		}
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
				dump.Append( margin + "ConceptNameCodeSequence\r\n" );
				
				int i = 0;
				// With margin "" and one item, this writes "ConceptNameCodeSequence", then "  Item
				// 0", then "  " followed by the item's dump produced with margin "    ".
				foreach( Item item in m_Items )
				{
					dump.Append( margin + "  Item " + i.ToString() + "\r\n" );
					++i;
					dump.Append( margin + "  " + item.Dump( margin + "    " ) );
				}
				retVal = dump.ToString();
			}
			catch( Exception e )
			{
				// An exception while building the text is logged at Error level when that level is
				// enabled, and the caller gets a fixed marker instead of a partial dump.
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
			// New Items go after any already held, because the list is not cleared first, so
			// calling Read twice accumulates items.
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
			// Write(SQ) runs before the add, so with no items this still adds an SQ that has zero
			// items.
			SQ outputSq = new SQ( (DicomTag) 0x0040A043u );
			Write( outputSq );
			outputMsg.Add( outputSq, Sequence.DupFlag.Replace );
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}
		/// <summary>
		/// Appends the results of each Item's Copy after whatever the target already holds, then
		/// returns the target. Copy passes a new empty collection.
		/// </summary>
		public Collection CopyTo( Collection to )
		{
			foreach( Item item in this.m_Items )
			{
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
				// Starts before the first item, so Current is valid only after MoveNext has
				// returned true, because the indexer throws for -1 and for Count.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				++nIndex;
				// Count is read on every call, so items appended during the loop are also visited.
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
