using System;
using LorbeRio.Common.Lib;
using LorbeRio.Logger;
using DataElement = LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence
{
	/// <summary>
	/// Class that manages a collection of PurposeOfReferenceCodeSequenceItem items, handling reading and writing of all items.  
	/// Also handles copying and validating items.
	/// </summary>
	public class Collection
	{
		private System.Collections.ArrayList m_Items              = new System.Collections.ArrayList();
		/// <summary>
		/// Defaults to Conditional; nothing in this class checks it, it is only held for callers.
		/// </summary>
		private  DataElement.Mandatories m_Mandatory 			  = DataElement.Mandatories.Unspecified;

		#region Properties

		/// <summary>
		/// Mandatory, conditional, or optional.
		/// </summary>
		public  DataElement.Mandatories Mandatory
		{
			get{ return m_Mandatory;   }
			set{ m_Mandatory = value;  }
		}

		#endregion


        /// <summary>
        /// Create a new PurposeOfReferenceCodeSequenceItem, add it to the collection, then return it
        /// </summary>
        public Item  Append()
		{
			Item to = new Item();
			return Append(to);
		}

		/// <summary>
		/// Adds a PurposeOfReferenceCodeSequenceItem to to the collection
		/// </summary>
		/// <param name="value">The value to add</param>
		public Item Append(Item value)
		{
			// No null or duplicate check: the same instance may be added twice, and a null entry
			// would make Dump, Validate and Write throw.
			m_Items.Add( value );
			return value;
		}

		/// <summary>
		/// Returns the number of items in the collection
		/// </summary>
		public int Count
		{
			get{ return m_Items.Count; }
		}

		/// <summary>
		/// The index operator
		/// </summary>
		public Item this[int index]
		{
			get{
				// Both accessors share this bound check so a bad index reports the sequence name
				// instead of ArrayList's generic message.
				if( index < 0 || index >= m_Items.Count )
				{
					string error = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, error);
				}
				return (Item)m_Items[index];
			}
			set{
				if( index < 0 || index >= m_Items.Count )
				{
					string error = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, error);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Dump the collection (and contained items) into a string.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder dump = new System.Text.StringBuilder();

				dump.Append(margin + "PurposeOfReferenceCodeSequence\r\n");

				int ii = 0;
				foreach( Item item in m_Items ) 
				{
					dump.Append(margin + "  Item " + ii.ToString() + "\r\n" );
					ii++;

					// Item text is indented four spaces past the margin so nested sequences line
					// up under the "Item n" header.
					dump.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return dump.ToString();
			}
			catch( Exception e )
			{
				// Any failure while dumping is logged and swallowed, so callers always get a
				// string back.
				if( LogInfo.Subsystem.CheckLevel(LogLevel.Error) )
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validate the collection and all items.
		/// </summary>
		public void Validate()
		{
			int length   = m_Items.Count;
			for( int ii=0; ii < length; ii++ )
			{
				this[ii].Validate();
			}
		}

		/// <summary>
		/// Reads the sequence into the collection
		/// </summary>
		/// <param name="inputSq">Input sequence to read data from</param>
		public void Read(DataElement.SQ inputSq)
		{
			// Items are appended after any already held; call Clear first if the collection should
			// mirror the input sequence alone.
			foreach( DataElement.Sequence seq in inputSq )
			{
				Item item = new Item();
				item.Read(seq);

				m_Items.Add( item );
			}
		}

		/// <summary>
		/// Writes the collection into a sequence
		/// </summary>
		/// <param name="outputSq">Sequence to write to</param>
		public void Write(DataElement.SQ outputSq)
		{
			foreach( Item item in m_Items )
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Writes the collection to a message object, replacing any existing PurposeOfReferenceCodeSequence
		/// </summary>
		/// <param name="outputMsg">The message object to write to</param>
		public void Write(DataElement.Sequence outputMsg)
		{
			DataElement.SQ outputSq = new DataElement.SQ(DataElement.DicomTag.PurposeOfReferenceCodeSequence);
			Write(outputSq);
			// Replace drops any PurposeOfReferenceCodeSequence already in the message, so writing
			// an empty collection still leaves an empty sequence in place of the old list.
			outputMsg.Add( outputSq, DataElement.Sequence.DupFlag.Replace );
		}

		/// <summary>
		/// Copies all the data from the collection to another collection
		/// </summary>
		/// <param name="to">The destination buffer</param>
		/// <returns>The destination buffer</returns>
		public Collection CopyTo(Collection to)
		{
			foreach( Item item in m_Items )
			{
				// Each item is copied through Copy rather than shared, and existing items in the
				// destination are kept, so CopyTo merges rather than replaces.
				to.m_Items.Add( item.Copy() );
			}
			return to;

		}

		/// <summary>
		/// Makes a deep copy of the collection
		/// </summary>
		/// <returns>The copy</returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Erases the collection
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Class to enumerate through the PurposeOfReferenceCodeSequence items
		/// </summary>
		public class Enumerator 
		{
			private int nIndex;
			private Collection   m_Collection;

			/// <summary>
			/// Initializes the enumerator.
			/// </summary>
			public Enumerator(Collection collection)
			{
				m_Collection    = collection;
				// Starts before the first item so the first MoveNext lands on index 0, which is
				// the contract foreach relies on.
				nIndex   = -1;
			}

			/// <summary>
			/// Moves to the next PurposeOfReferenceCodeSequence in the collection.
			/// </summary>
			/// <returns>False if at the end of the collection, otherwise, True.</returns>
			public bool MoveNext()
			{
				nIndex++;
				return ( nIndex < m_Collection.Count );
			}

			/// <summary>
			/// Returns the current PurposeOfReferenceCodeSequence.
			/// </summary>
			public PurposeOfReferenceCodeSequence.Item Current
			{
				// Valid only after MoveNext has returned true; before the first call or past the
				// end the indexer throws ArgumentOutOfRangeException.
				get{ return m_Collection[nIndex]; }
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		public Enumerator	GetEnumerator()
		{
			return new Enumerator(this);
		}

	}
}
