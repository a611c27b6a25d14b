/*
 * Holds the IconImageSequence items as an ordered list and moves them between memory and SQ data
 * elements. Read appends one Item for each item sequence found in an SQ. Write(Sequence) puts
 * every item into a fresh SQ tagged IconImageSequence and adds that SQ to a message. Copy, Dump
 * and Validate each walk the list in order. The nested enumerator reaches the same list through
 * the range-checked indexer.
 */
#pragma warning disable 1591

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.IconImageSequence
{
	using System;
	using System.Collections;
	using System.Text;

	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD.Module;
	using LorbeRio.Logger;

	public class Collection
	{	
		/// <summary>
		/// Items are kept in insertion order, and valid indexes run from 0 to Count-1.
		/// </summary>
		private ArrayList			m_Items				= new ArrayList();
		/// <summary>
		/// Starts as Optional; this class only stores the value for callers and does not act on it.
		/// </summary>
		private Mandatories			m_Mandatory			= Mandatories.Optional;



		#region Methods: Indexers, Mandatory, Append, Count

		public Item this[int index]
		{
			get	
			{
				if( (index < 0) || (index >= m_Items.Count) ) 
				{
					string msg = string.Format( "Sequence IconImageSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}

				return (Item) m_Items[index];  
			}

			// Only an existing slot can be replaced, so an index equal to Count throws instead of
			// extending the list; Append is the way to grow it.
			set	
			{
				if( (index < 0) || (index >= m_Items.Count) )
				{
					string msg = string.Format( "Sequence IconImageSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}

				m_Items[index] = value;
			}
		}


		public Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}


		public Item Append()
		{
			Item member = new Item();
			return this.Append(member);
		}


		/// <summary>
		/// Adds the given instance itself and returns it, so the caller can keep filling the same
		/// object.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add( value );
			return value;
		}


		public int Count
		{
			get {return m_Items.Count;}
		}


		#endregion
		

		#region Public Methods
		/// <summary>
		/// With margin "" and two items, the text starts with "IconImageSequence", then "  Item 0",
		/// then "  " followed by that item's dump at a four-space margin, and then the same for
		/// Item 1. An exception is logged at Error level when that level is enabled, and a fixed
		/// error string is returned instead of passing the exception on.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder buf = new StringBuilder();
				buf.Append(margin + "IconImageSequence\r\n");
				int idx = 0;
				foreach( Item item in m_Items )
				{
					buf.Append(margin + "  Item " + idx + "\r\n" );
					idx ++;
					buf.Append( margin + "  " + item.Dump(margin + "    ") );
				}
				return buf.ToString();
			}
			catch( Exception ex )
			{
				if( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
					LogMsg.Error( LogInfo.Subsystem, ex );
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Items are validated in list order through the indexer, and the first item that throws
		/// ends the loop.
		/// </summary>
		public void Validate()
		{
			int count = m_Items.Count;
			for( int idx = 0; idx < count; idx++)
				this[idx].Validate();
		}

		#endregion


		#region Public Methods: Read and Write and Copy and CopyTo

		/// <summary>
		/// Read adds to the items already held, so reading into a non-empty collection keeps the
		/// old items in front.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach( Sequence sequence in inputSq )
			{
				Item item  = new Item();
				item.Read( sequence );
				m_Items.Add( item );
			}
		}


		public void Write(SQ outputSq)
		{
			foreach( Item collectionItem in m_Items )
			{
				collectionItem.Write( outputSq );
			}
		}


		public void Write(Sequence outputMsg)
		{
			// Create a new SQ element with the appropriate tag
			SQ sq = new SQ( DicomTag.IconImageSequence );
			this.Write(sq);
			// The SQ is built and added even when the list is empty.
			outputMsg.Add( sq, Sequence.DupFlag.Error );
		}

		/// <summary>
		/// Note: This is a special case. Normally elements are the 'to' object
		/// rather than members of the to object. This is an exception because the
		/// destination may be a list of items.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			// Copy the items in the collection
			foreach( Item item in m_Items )
			{
				// Each copy goes into the target after the items it already has; the target's
				// Mandatory is left unchanged.
				to.m_Items.Add( item.Copy() );
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		#endregion


		#region Public Enumerator
		public void Clear()
		{
			m_Items.Clear();
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public class Enumerator
		{
			private int			nIndex;
			private Collection	m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item, so MoveNext must run once before Current; reading
				// Current earlier passes -1 to the indexer, which throws
				// ArgumentOutOfRangeException.
				nIndex      = -1;
			}

			public bool MoveNext()
			{
				nIndex ++;
				// Count is read again on every call, so items appended during enumeration are
				// still visited, and after Clear the next call returns false.
				return nIndex < m_Collection.Count;
			}

			public Item Current
			{
				get {return m_Collection[nIndex];}
			}
		}
		#endregion
	}
}
