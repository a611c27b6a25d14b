/*
 * Keeps an ordered list of OtherPatientIDsSequence items and moves them to and from the
 * data-element layer. Read turns each Sequence inside an SQ into a new Item. Write(Sequence)
 * builds a new SQ with the OtherPatientIDsSequence tag, has every Item append its own Sequence to
 * it, then adds that SQ to the message. Copy clones each item through Item.Copy, Validate hands
 * off to each item, and the nested Enumerator lets callers use foreach through the range-checked
 * indexer.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.OtherPatientIDsSequence
{
	public class Collection
	{
		/// <summary>
		/// Holds Item objects in sequence order; the ArrayList is untyped, so the indexer casts on
		/// the way out.
		/// </summary>
		ArrayList m_Items = new ArrayList();

		/// <summary>
		/// Starts as Unspecified until the owner sets Mandatory.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Unspecified;

		#region Public Properties

		/// <summary>
		/// Get or set an element
		/// </summary>
		public Item  this[int index]
		{
			get
			{
				// Checking before the ArrayList access gives an exception that names the sequence,
				// e.g. index 3 with Count 3 fails with "element #3 does not exist".
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = String.Format( "Sequence OtherPatientIDsSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				return (Item)m_Items[index];
			}
			set
			{
				// The setter only replaces an existing slot and never grows the list, so new items
				// must go through Append.
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = String.Format( "Sequence OtherPatientIDsSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}


		/// <summary>
		/// Creates an Item whose elements the Item constructor has already prepared, appends it and
		/// returns it so the caller can fill it in place.
		/// </summary>
		public Item Append() 
		{
			Item newItem = new Item ();
			return Append( newItem );

		}

		/// <summary>
		/// Stores the given reference without copying, so later changes made through value show up
		/// in the collection.
		/// </summary>
		public Item Append( Item value)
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
		#endregion

		#region Public Methods

		/// <summary>
		/// Each item gets an "Item n" header counted from 0 and is indented by margin plus four
		/// spaces, and every line ends in CRLF; any exception is logged at Error level when that
		/// level is on, and a fixed marker string is returned instead.
		/// </summary>
		public string Dump( string margin )
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append( margin+"OtherPatientIDsSequence\r\n");
				int itemCount = 0;
				foreach( Item item in m_Items )
				{
					sb.Append( margin+"  Item " + itemCount + "\r\n" );
					itemCount++;
					sb.Append( margin+"  " + item.Dump( margin+"    " ) );
				}
	
				return sb.ToString();
			}
			catch ( Exception e )
			{
				if ( LogInfo.Subsystem.CheckLevel( LorbeRio.Logger.LogLevel.Error ) )
				{
					LorbeRio.Logger.LogMsg.Error( LogInfo.Subsystem , e );
				}
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validate the data elements
		/// </summary>
		public void Validate()
		{
			// Goes through the indexer, so each access is range-checked.
			int localCount = m_Items.Count;
			for ( int i = 0 ; i < localCount ; ++i )
			{
				this[i].Validate();
			}
		}
		/// <summary>
		/// Read a collection
		/// </summary>
		public void Read( SQ inputSq )
		{
			// New items are added after any already present, so reading twice without Clear leaves
			// duplicates.
			foreach ( Sequence sq in inputSq )
			{
				Item newItem = new Item();
				newItem.Read( sq );
				m_Items.Add( newItem );
			}
		}

		/// <summary>
		/// write a collection
		/// </summary>
		public void Write( SQ outputSq )
		{
			// Each item adds its own new item to outputSq, in list order.
			foreach ( Item item in m_Items )
			{
				item.Write( outputSq );
			}
		}
		/// <summary>
		/// Write out the collection
		/// </summary>
		public void Write( Sequence outputMsg )
		{
			// The SQ is filled before it is added, and DupFlag.Replace is passed for the case
			// where the tag is already in the message.
			SQ sq = new SQ( DicomTag.OtherPatientIDsSequence );
			Write( sq );
			outputMsg.Add( sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Copy the collection to a target
		/// </summary>
		public Collection CopyTo( Collection to)
		{

			// Items are appended to whatever the target already holds; its existing contents are
			// kept.
			foreach( Item item in m_Items )
			{
				to.m_Items.Add( item.Copy() );
			}
			return to;
		}
		/// <summary>
		/// Make a copy of the collection
		/// </summary>
		public Collection Copy()
		{
			// Only the items are copied; Mandatory on the new collection stays Unspecified.
			return this.CopyTo( new Collection() );
		}
		/// <summary>
		/// Clear out the contents of a collection
		/// </summary>		

		public void Clear()
		{
			m_Items.Clear();
		}

		#endregion

		#region Enumerator

		/// <summary>
		/// Collection::Enumerator
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 so that the first MoveNext moves to item 0.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;
			public Enumerator( Collection collection )
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count );
			}

			public Item  Current
			{
				get
				{
					// Reads through the indexer, so Current before the first MoveNext, or after
					// MoveNext has returned false, throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}
		/// <summary>
		/// Return the enumerator
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}
		#endregion

	}
}
