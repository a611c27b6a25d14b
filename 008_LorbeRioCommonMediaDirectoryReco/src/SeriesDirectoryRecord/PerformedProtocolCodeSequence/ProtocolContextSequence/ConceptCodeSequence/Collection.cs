using System;
using System.Text;

using LorbeRio.Common;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using DataElement = LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Media.DirectoryRecords
{
	namespace SeriesDirectoryRecord
	{
	namespace PerformedProtocolCodeSequence
	{
	namespace ProtocolContextSequence
	{
		#region Class ConceptCodeSequence
		namespace ConceptCodeSequence
		{
		#region Class Collection
		/// <summary>
		/// Collection of the items of the ConceptCodeSequence
		/// </summary>
		public class Collection
		{
			#region indexer

			#region property indexer

            // A class indexer inside the collection. Only indexing by element number is supported
            // The return type is the type of the element (i.e. the collection indexes elements)
			public Item this[int index]
			{
                // Retrieves an element in class element
				get 
				{
                    // If the index is larger than the elements available in the collection an exception is thrown
					if (index < 0 || index >= m_Items.Count)
					{
						// Both accessors check the same range, so the setter can only replace an
						// existing item and never grow the list; use Append to add one.
						string message = string.Format("Sequence ConceptCodeSequence element #{0} does not exist",index.ToString());
						throw new System.ArgumentOutOfRangeException("index", index, message);
					}
                    // Otherwise the element is returned
					return (Item)m_Items[index];
				}
				// Puts an element in class element
				set 
				{
                    // If the index is larger than the elements available in the collection an exception is thrown
					if (index < 0 || index >= m_Items.Count)
					{
					string message = string.Format("Sequence ConceptCodeSequence element #{0} does not exist",index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
					}

					// Save the element sent inside the index operator at the specified position
					m_Items[index] = value;
				}
			}
			#endregion

			#endregion

			#region fields

            // A list of items that are inside the object
			private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

            // Describes whether the sequence is mandatory or not
			private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;	// mandatory field //

			#endregion

			#region properties

            // A property named Mandatory, gets or sets a mandatory value
			public DataElement.Mandatories Mandatory
			{
				get { return (m_Mandatory); }
				set { m_Mandatory = value; }
			}
			#endregion

			#region methods

			#region public methods

			#region Append methods

            // The method Append - adds a new sequence item to the collection
			public Item Append()
			{
				Item ConceptCodeSequence = new Item();
				return (Append(ConceptCodeSequence));
			}

			// Adds the given item to the collection. Return type is the type of the element 
            public Item Append(Item value)
			{
				// The item is stored by reference and not checked, so a null value is accepted
				// here and only fails later, when it is dumped, validated or written.
				m_Items.Add(value);
				return (value);
			}
			#endregion

			#region count method

			/// <summary>
			/// Method to count the number of items in this sequence
			/// </summary>
			public int Count
			{
				get
				{
					return(m_Items.Count);
				}
			}
			#endregion

			#region dump method
			/// <summary>
			/// The method Dump - is used to dump all contents of the sequence into a string
			/// </summary>
			/// <param name="margin">(necessary)</param>
			/// <returns>The dumped contents</returns>
			public string Dump(string margin)
			{
				string result;

				try 
				{
					// Create a local variable StringBuilder s - containing nothing but the
					// empty string, in which we will put all of the contents

					StringBuilder s = new StringBuilder();
					s.Append(margin + "ConceptCodeSequence\r\n");

					// Dumps each item in the collection by calling the Dump method of Item

					int itemCount=0;
					foreach (Item i in m_Items)
					{
						// Items are numbered from 0, matching the indexer, for example "  Item 0"
						// and then "  Item 1".
						s.Append(margin + "  Item " + itemCount + "\r\n");
						itemCount++;
						s.Append(margin + "  " + i.Dump(margin + "    "));
					}
                                                   
					result = s.ToString();
				}
				catch (Exception ex)
				{
					if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					{
						LogMsg.Error(LogInfo.Subsystem, ex);
					}
					// A failure while building the dump returns this marker instead of the partial
					// text, so a diagnostic dump never throws to its caller.
					result = "*** Dump Error ***";
				}
				return (result);
			}
			#endregion

			#region validate method

			/// <summary>
			/// Validate method
			/// This validates the contents of the collection
			/// </summary>
			public void Validate()
			{
                // The method sees how many elements are in the entire collection
				int count = m_Items.Count;

				// Items are validated in index order, so the first item that fails stops the loop
				// and later items are not checked.
				for (int i=0; i < count; i++)
					this[i].Validate();
			}
			#endregion

			#region Read methods

			/// <summary>
			/// Read method - is used to read the contents of the sequence
			/// </summary>
			/// <param name="inputSq"></param>
			public void Read(SQ inputSq)
			{
				// Read appends to the existing items, so calling it on a filled collection keeps
				// the old items; call Clear first to replace them.
				foreach (Sequence igSeq in inputSq)
				{
					Item tmp = new Item();
					tmp.Read(igSeq);
					m_Items.Add(tmp);
				}
			}


			/// <summary>
			/// Write method, which is used to write the contents to an outputstream
			/// </summary>
			/// <param name="outputSq"></param>
			public void Write(SQ outputSq)
			{
				foreach (Item i in m_Items)
					i.Write(outputSq);
			}

			/// <summary>
			/// Write message wrapper
			/// Create sequence
			/// Write to sequence
			/// Add sequence to stream
			/// </summary>
			/// <param name="outputMsg"></param>
			public void Write(Sequence outputMsg)
			{
				// An empty collection still produces an empty ConceptCodeSequence element, because
				// the SQ is created and added before any item check.
				SQ outputSq = new SQ(DicomTag.ConceptCodeSequence);
				Write(outputSq);
				// ACCEPT_DUP_NEW is passed so a ConceptCodeSequence element already in outputMsg
				// is handled by that flag rather than left unchanged, which matters when Write is
				// called twice on one message.
				outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
			}
	
			#endregion
		#endregion	// public methods //

		/// <summary>
		///  custom functions for deep copying
		/// </summary>
		/// <returns></returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item i in m_Items)
			{
				// Each item is copied through Item.Copy, so edits to the copy do not reach the
				// source items; the items are appended after any that "to" already holds.
				to.m_Items.Add(i.Copy());
			}
			return to;
		} 

		/// <summary>
		/// Creates a deep copy of the collection
		/// </summary>
		/// <returns></returns>
		public Collection Copy()
		{
			// The new collection starts with the default TM mandatory setting rather than this
			// collection's value, because CopyTo copies only the items.
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Empty the sequence
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		#endregion	// methods //

		#region iterator

		/// <summary>
		/// Enables iteration with foreach
		/// </summary>
		/// <returns></returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		/// <summary>
		/// Enumerator over the items of the collection
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The enumerator starts at -1 so that the first MoveNext moves it onto item 0.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				// Count is checked on every step, so items appended during a foreach are visited
				// too.
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				get
				{
					// Reading Current before the first MoveNext, or after MoveNext has returned
					// false, goes through the indexer and throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}

		#endregion
	}
		#endregion // Class Collection
		}
		#endregion // Class ConceptCodeSequence
	}
	}
	}
}
