/*
 * Keeps an ordered list of ReferencedPatientSequence items and converts them to and from SQ
 * elements. Read adds one new Item for every Sequence inside an incoming SQ. Write(Sequence)
 * creates an SQ tagged ReferencedPatientSequence, lets each Item add its own Sequence to it, then
 * places the SQ into the message. Copy, Validate and Dump work item by item, and the nested
 * Enumerator gives foreach access through the checked indexer.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.ReferencedPatientSequence
{
	public class Collection
	{
		/// <summary>
		/// An untyped ArrayList of Item objects, so reads through the indexer cast.
		/// </summary>
		ArrayList m_Items = new ArrayList();

		/// <summary>
		/// Remains Unspecified unless a caller assigns Mandatory.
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
				// Rejects a negative index or one at or past Count before touching the list, e.g.
				// index -1 throws with "element #-1 does not exist".
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = String.Format( "Sequence ReferencedPatientSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				return (Item)m_Items[index];
			}
			set
			{
				// Only an existing slot can be replaced; Append is the way to add.
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = String.Format( "Sequence ReferencedPatientSequence element #{0} does not exist", index.ToString() );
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
		/// The new Item already has its two UI elements from its constructor; it is returned so the
		/// caller can fill it.
		/// </summary>
		public Item Append() 
		{
			Item newItem = new Item ();
			return Append( newItem );

		}

		/// <summary>
		/// Keeps the caller's reference itself, not a copy.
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
		/// Items are numbered from 0 under CRLF-terminated headers and indented by margin plus four
		/// spaces; on any exception the error is logged when Error level is on, and a marker string
		/// is returned.
		/// </summary>
		public string Dump( string margin )
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append( margin+"ReferencedPatientSequence\r\n");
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
			// Each item is reached through the indexer, which checks the range.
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
			// New items go after existing ones, so repeated reads without Clear accumulate.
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
			// List order becomes the order of items in outputSq.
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
			// The SQ gets all items first and is then added to the message with DupFlag.Replace.
			SQ sq = new SQ( DicomTag.ReferencedPatientSequence );
			Write( sq );
			outputMsg.Add( sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Copy the collection to a target
		/// </summary>
		public Collection CopyTo( Collection to)
		{

			// The target keeps its own items, and copies of these are appended after them.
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
			// A fresh collection receives copies of the items, and its Mandatory stays at the
			// default.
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
			/// -1 means no current item yet; MoveNext advances before returning.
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
					// Uses the indexer, so reading Current outside 0..Count-1 throws
					// ArgumentOutOfRangeException.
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
