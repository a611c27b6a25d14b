/*
 * Keeps the PerformingPhysicianIdentificationSequence items, each an Item from the class below, in
 * an ordered list and converts them to and from SQ data elements. Read creates an Item for every
 * item sequence in an input SQ and lets Item.Read pick out its groups. Write has each Item add its
 * own item sequence to the SQ; Write(Sequence) does the same inside a new SQ that carries the
 * sequence tag. Copy fills a new collection through Item.Copy, and the nested enumerator walks the
 * list through the range-checked indexer.
 */
#pragma warning disable 1591

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence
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
		/// Ordered list of Item objects; valid indexes are 0 to Count-1.
		/// </summary>
		private ArrayList			m_Items				= new ArrayList();
		/// <summary>
		/// Starts as Optional; nothing in this class reads it.
		/// </summary>
		private Mandatories			m_Mandatory			= Mandatories.Optional;



		#region Methods: Indexers, Mandatory, Append, Count

		public Item this[int index]
		{
			get	
			{
				// The range is checked here so that the exception message names the sequence and
				// the bad index.
				if( (index < 0) || (index >= m_Items.Count) ) 
				{
					string msg = string.Format( "Sequence PerformingPhysicianIdentificationSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}

				return (Item) m_Items[index];  
			}

			set	
			{
				if( (index < 0) || (index >= m_Items.Count) )
				{
					string msg = string.Format( "Sequence PerformingPhysicianIdentificationSequence element #{0} does not exist", index.ToString() );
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


		/// <summary>
		/// Creates an Item, whose constructor builds all six members, and adds it at the end.
		/// </summary>
		public Item Append()
		{
			Item member = new Item();
			return this.Append(member);
		}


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
		public string Dump(string margin)
		{
			try
			{
				StringBuilder buf = new StringBuilder();
				buf.Append(margin + "PerformingPhysicianIdentificationSequence\r\n");
				int idx = 0;
				foreach( Item item in m_Items )
				{
					// Each entry gets an "Item n" header counted from 0, followed by the item's
					// own dump indented past the margin.
					buf.Append(margin + "  Item " + idx + "\r\n" );
					idx ++;
					buf.Append( margin + "  " + item.Dump(margin + "    ") );
				}
				return buf.ToString();
			}
			catch( Exception ex )
			{
				// The error is logged only if the subsystem is enabled for Error level.
				if( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )
					LogMsg.Error( LogInfo.Subsystem, ex );
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			// The count is read once, items are checked in list order, and the first exception
			// ends the pass.
			int count = m_Items.Count;
			for( int idx = 0; idx < count; idx++)
				this[idx].Validate();
		}

		#endregion


		#region Public Methods: Read and Write and Copy and CopyTo

		public void Read(SQ inputSq)
		{
			foreach( Sequence sequence in inputSq )
			{
				// Each item sequence in the SQ becomes one new Item appended after any existing
				// ones; Item.Read ignores groups other than 0x0008 and 0x0040.
				Item item  = new Item();
				item.Read( sequence );
				m_Items.Add( item );
			}
		}


		public void Write(SQ outputSq)
		{
			foreach( Item collectionItem in m_Items )
			{
				// Each Item asks outputSq for a new item through AddItem and writes its members
				// into it.
				collectionItem.Write( outputSq );
			}
		}


		public void Write(Sequence outputMsg)
		{
			// Create a new SQ element with the appropriate tag
			SQ sq = new SQ( DicomTag.PerformingPhysicianIdentificationSequence );
			this.Write(sq);
			// The SQ is filled before it is added to outputMsg, and it is added even when there
			// are no items.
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
				// Item.Copy returns object, so the cast is required before the copy joins the
				// target after its existing items.
				to.m_Items.Add( item.Copy() );
			}
			return to;
		}

		public Collection Copy()
		{
			// The new collection keeps the default Optional rather than this collection's
			// Mandatory value.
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
				// Begins at -1 so that the first MoveNext lands on index 0; reading Current before
				// that makes the indexer throw.
				nIndex      = -1;
			}

			public bool MoveNext()
			{
				nIndex ++;
				// Count is read live on every call, so Clear during a walk makes the next call
				// return false.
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
