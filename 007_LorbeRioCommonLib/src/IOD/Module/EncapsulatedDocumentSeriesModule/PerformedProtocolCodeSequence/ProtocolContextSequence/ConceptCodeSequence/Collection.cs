using System;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence {

	/// <summary>
	///  Represents a collection of ConceptCodeSequenceItems that represent
	///  the values of the underlying sequence. Used to validate items.
	/// </summary>
	public class Collection {
		/// <summary>The collection</summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		/// <summary>
		/// Unspecified until a caller sets it. Nothing in this class reads it when writing.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		///  Gets or sets the element
		/// </summary>
		public Item this[ int index ] {
			get { 
				// Both accessors only accept indices from 0 to Count - 1. Append is the only way
				// to grow the collection, because the setter replaces an existing item only.
				if( index < 0 || index >= m_Items.Count ) {
					string ExceptionMessage = 
						string.Format( "Sequence {0} element #{1} does not exist" , "ConceptCodeSequence" , index.ToString() );
					throw new System.ArgumentOutOfRangeException( "index" , index , ExceptionMessage );
				}

				return (Item)m_Items[index];
			}
			set {
				if( index < 0 || index >= m_Items.Count ) {
					string ExceptionMessage = 
						string.Format( "Sequence {0} element #{1} does not exist" , "ConceptCodeSequence" , index.ToString() );
					throw new System.ArgumentOutOfRangeException( "index" , index , ExceptionMessage );
				}
				
				m_Items[index] = value;
			}
		}
		/// <summary>
		///  Gets or sets the mandatory
		/// </summary>
		public Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		/// <summary>
		///  Creates a new Item object then calls Append
		/// </summary>
		public Item Append() {
			Item newItem = new Item();
			
			return Append( newItem );
		}
		/// <summary>
		///  Appends Item to the end of the collection
		/// </summary>
		public Item Append( Item value ) {
			// A null value is accepted here, and the indexer then returns null for that position.
			m_Items.Add( value );
			
			return value;
		}
		/// <summary>
		///  Gets the count of elements in the collection
		/// </summary>
		public int Count {
			get {
				return m_Items.Count;
			}
		}
		 public class Enumerator {
			 private int nIndex;
			 private Collection m_Collection;
			 public Enumerator( Collection collection ) {
				 //foreach requires that the enumerator be created on the element _before_
				 //the first element in the collection.
				 //So since we're starting out with a new enumerator, start nIndex at -1
				 m_Collection = collection;
				 // Starting at -1 lets the first MoveNext step onto index 0. For an empty
				 // collection MoveNext returns false at once.
				 nIndex = -1;
			 }
			 public bool MoveNext() {
				 nIndex ++;
				 return( nIndex < m_Collection.Count );
			 }
			 public Item Current {
				 get {
					 // Reading Current before MoveNext, or after it has returned false, goes
					 // through the checked indexer and throws ArgumentOutOfRangeException.
					 return m_Collection[ nIndex ];
				 }
			 }
		 }
		/// <summary>
		/// Returns a text listing of the collection and its items.
		/// </summary>
		public string Dump( string margin ) {
			try {
				StringBuilder str = new StringBuilder();

				str.Append( margin + "ConceptCodeSequence\r\n" );
				int nElement = 0;
				// Items are numbered from 0 in the listing, matching the indexer.
				foreach( Item item in  m_Items ) {
					str.Append( margin + "  Item " + nElement.ToString() + "\r\n" );
					nElement ++;
					str.Append( margin + "  " + item.Dump( margin + "    " ));
				}
			
				return str.ToString();
			}
			catch( System.Exception except ) {
				if( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) ) {
					LogMsg.Error( LogInfo.Subsystem , except );
				}
				return "*** Dump Error ***";
			}
		}
		/// <summary>Validates the collection</summary>
		public void Validate() {
			int nItems = m_Items.Count;
			for( int nLoop = 0 ; nLoop < nItems ; nLoop ++ ) {
				this[ nLoop ].Validate();
			}
		}
		/// <summary>
		///  Imports the sequence data element.
		/// </summary>
		public void Read( SQ inputSq ) {
			// Items are appended after any entries already present, so call Clear first to replace
			// the contents.
			foreach( Sequence inputMsg in inputSq ) {
				Item newItem = new Item();
				newItem.Read( inputMsg );
				m_Items.Add( newItem );
			}
		}
		public void Write( SQ outputSq ) {
			foreach( Item item in m_Items ) {
				item.Write( outputSq );
			}
		}
		/// <summary>
		///  Converts the collection into a sequence data element
		///  and adds the data element to the sequence
		/// </summary>
		public void Write( Sequence outputMsg ) {
			// A new sequence element is built on every call. With Replace it overwrites a sequence
			// already held in outputMsg under the same tag. An empty collection still writes an
			// empty sequence.
			SQ sq = new SQ( (DicomTag)0x0040A168u );
			
			Write( sq );
			
			outputMsg.Add( sq , Sequence.DupFlag.Replace );
		}
		/// <summary>
		///  Makes a copy of the current collection.
		/// </summary>
		public Collection CopyTo( Collection to ) {
			foreach( Item item in m_Items ) {
				// Each item is deep-copied. Items are appended to whatever the target already
				// holds.
				to.m_Items.Add( item.Copy() );
			}
			
			return to;
		}
		/// <summary>
		///  Copies the collection, and each element inside it
		/// </summary>
		public Collection Copy() {
			return CopyTo( new Collection() );
		}
		/// <summary>
		///  Removes the elements from the collection
		/// </summary>
		public void Clear() {
			m_Items.Clear();
		}
		public Enumerator GetEnumerator() {
			return new Enumerator( this );
		}
	}
}
