using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence{
	/// <summary>
	/// Ordered list of Concept Code Sequence entries. Items keep insertion order, and duplicates
	/// are allowed.
	/// </summary>
	public class Collection {
		//
		// Internal Members
		//
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Stored for callers; none of the methods shown here read it, and it does not change what
		/// Write emits.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		//
		// Indexor
		//
		public Item this[int index] {
			get {
				if( index < 0 || index >= m_Items.Count ) {
					string msg = String.Format( "Sequence ConceptCodeSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				return (Item)m_Items[index];
			}
			// Replaces in place, so the count does not change; an index equal to Count is rejected
			// rather than appending.
			set {
				if( index < 0 || index >= m_Items.Count ) {
					string msg = String.Format( "Sequence ConceptCodeSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", index, msg );
				}
				// don't need to be careful to remove dups since
				// we are using an arraylist and just wholesale
				// replacing a value, not trying to add one.
				m_Items[index] = value;
			}
		}
		//
		// Property exposure
		//
		public Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		//
		// Sub-element methods
		//
		public Item Append() {
			Item newItem = new Item();
			return Append( newItem );
		}

		/// <summary>
		/// The item is stored by reference, not copied, so later changes through the caller's
		/// reference show up in the collection.
		/// </summary>
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}

		public int Count {
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Any exception while building the text is logged and turned into a marker string, so
		/// dumping never throws to the caller.
		/// </summary>
		public string Dump(string margin){
			try {
				StringBuilder sb = new StringBuilder();
				sb.Append( margin + "ConceptCodeSequence\r\n" );
				int i = 0;
				foreach( LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item item in m_Items ){
					sb.Append( margin + "  Item " + i.ToString() + "\r\n" );
					i++;
					sb.Append( margin + "  " + item.Dump( margin + "    " ) );
				}
				return (sb.ToString());
			} catch( Exception exp ) {
				if( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) ) {
					LorbeRio.Logger.LogMsg.Error( LogInfo.Subsystem, exp );
				}
				return ("*** Dump Error ***");
			}
		}

		public void Validate(){
			int iCount = m_Items.Count;
			for( int i=0; i<iCount; i++ ){
				this[i].Validate();
			}
		}

		/// <summary>
		/// Adds to the existing items without clearing them, so reading twice into one collection
		/// duplicates entries. Call Clear first to replace the contents.
		/// </summary>
		public void Read(SQ inputSq) {
			//
			// Process each sub-sequence
			//
			foreach( Sequence subMsg in inputSq ) {
				//
				// Create a local object to deserialize the attributes
				//
				Item item = new Item();
				//
				// Read from the serialized data and add to our collection
				//
				item.Read( subMsg );
				m_Items.Add( item );
			}
		}
		public void Write(SQ outputSq) {
			//
			// Write all contained attributes to the sequence
			//
			foreach( Item subItem in m_Items ) {
				//
				// Write the sub item
				//
				subItem.Write( outputSq );
			}
		}
		/// <summary>
		/// Always adds the sequence element with tag (0040,A168), replacing one of that tag already
		/// in the message. An empty collection still writes an empty sequence.
		/// </summary>
		public void Write(Sequence outputMsg) {
			//
			// We must convert to a dataelement
			// so that we can store in the sequence
			//
			SQ sq = new SQ(new DicomTag(0x0040, 0xA168));
			this.Write( sq );
			outputMsg.Add( sq, Sequence.DupFlag.Replace );
		}

		//
		// Copy data
		//
		public Collection CopyTo(Collection to){
			// Each item is deep-copied, and the target keeps its own earlier items, so copying
			// into a non-empty collection appends. The source Mandatory value is not copied.
			foreach( Item item in m_Items ) {
				to.m_Items.Add( item.Copy() );
			}
			return to;
		}

		public Collection Copy(){
			return( this.CopyTo( new Collection() ) );
		}

		public void Clear(){
			m_Items.Clear();
		}

		public Enumerator GetEnumerator(){
			return new Enumerator( this );
		}
		//+++++ Local enumerator class +++++
		public class Enumerator {
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection) {
				m_Collection = collection;
				// Starts before the first item, so Current is valid only after MoveNext has
				// returned true.
				nIndex = -1;
			}

			public bool MoveNext() {
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current{
				get { return m_Collection[nIndex]; }
			}
		}
	}
}
