using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LogInfo = LorbeRio.Common.Lib.LogInfo;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledPerformingPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// A DICOM Sequence of Items.
    /// Section 10, PS 3.5 2008
	/// </summary>
    public class Collection
	{
		#region Enumerator
		/// <summary>
		/// Enumerator for the collection.
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 so that the first MoveNext call lands on item 0, the same pattern as
			/// the standard IEnumerator.
			/// </summary>
			private int				nIndex;
			private Collection	m_Collection;

			/// <summary>
			/// Instantiates an Enumerator.
			/// </summary>
			/// <param name="collection">The collection instance that this is an enumerator for.</param>
			public Enumerator(Collection collection)
			{
				m_Collection	= collection;
				nIndex			= -1;
			}

			/// <summary>
			/// Moves to the next item in the collection, if there is one.
			/// </summary>
			/// <returns>True if a valid item was found, false otherwise.</returns>
			public bool MoveNext()
			{
				// Count is read again on every call, so items appended while enumerating are still
				// visited.
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			/// <summary>
			/// Returns the current item in the collection.
			/// </summary>
			public Item Current
			{
				get
				{
					// Reading Current before the first MoveNext, or after MoveNext has returned
					// false, goes through the indexer's range check and throws
					// ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}
		#endregion

		#region ArrayList
		/// <summary>
		/// The list is untyped, so the indexer casts each entry back to Item on the way out.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

        /// <summary>
        /// Returns an item from the Items[] collection.
        /// </summary>
        /// <param name="index">The index of the requested item.</param>
		public Item this[int index]
		{
			get
			{
				// The range is checked here so that the exception message names this sequence
				// instead of the bare ArrayList error.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format(
						"Sequence PersonIdentificationCodeSequence element #{0} does not exist",
						index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item) m_Items[index];
			}
			set
			{
				// The setter only replaces an existing slot and can never grow the collection. Use
				// Append to add items.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format(
						"Sequence PersonIdentificationCodeSequence element #{0} does not exist",
						index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}

				m_Items[index] = value;
			}
		}
		#endregion

        /// <summary>
        /// This setting is only stored here. Neither Write overload in this class reads it.
        /// </summary>
        private DataElement.Mandatories         m_Mandatory = DataElement.Mandatories.Unspecified;

        /// <summary>
        /// Sets/gets the mandatory attribute for this sequence.
        /// </summary>
        public DataElement.Mandatories          Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Creates a new Item with this collection, instantiates
        /// and appends it and returns it.
        /// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Adds the Item's reference to this Sequence's collection.
		///	Does NOT instantiate a new value.
		/// </summary>
		/// <param name="value">The sequence to be appended.</param>
		/// <returns>The appended sequence.</returns>
		public Item Append(Item value)
		{
			// Stores the reference as given, with no copy. Later changes to value show up in this
			// collection, and the same item may be added more than once.
			m_Items.Add(value);
			return value;
		}

        /// <summary>
        /// Returns the number of items in this collection.
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Returns this collection's values as a string for debugging.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(margin + "PersonIdentificationCodeSequence\r\n");
                // Item numbers in the dump count from 0, matching the indexer.
                int index = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + index.ToString() + "\r\n");
                    index ++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                // The error is logged only when the error level is enabled. Either way the caller
                // gets a marker string instead of an exception.
                if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
                {
                    Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
        }

        /// <summary>
		/// Validates this collection.
		/// </summary>
		public void Validate()
		{
			int count = m_Items.Count;
			for (int index = 0 ; index < count ; index++)
			{
				this[index].Validate();
			}
		}

		/// <summary>
		/// Reads from a valid DICOM sequence.
		/// </summary>
		/// <param name="inputSq">The element read from the input stream.</param>
        public void Read(SQ inputSq)
		{
			Item item;
            // Read appends to any items already held. Call Clear first to replace the contents
            // rather than add to them.
            foreach (Sequence seqItem in inputSq)
            {
                item = new Item();
                item.Read(seqItem);
                m_Items.Add(item);
            }
		}

        /// <summary>
        /// Writes the entire sequence. 
        /// </summary>
        /// <param name="outputSq">The outputSq to which the sequence is written..</param>
        public void Write(SQ outputSq)
        {
            // With no items, nothing is added to outputSq. The Sequence overload still adds the
            // empty sequence tag.
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        /// <summary>
        /// Writes the entire sequence. Open the tag and put sequence in
        /// </summary>
        /// <param name="outputMsg">The dataset to which the sequence tag and items are written..</param>
        public void Write(Sequence outputMsg)
        {
            // The sequence element is built in full before it is placed in the dataset.
            SQ outputSq = new SQ(Tags.PersonIdentificationCodeSequence);
            Write(outputSq);
            // Replace overwrites any PersonIdentificationCodeSequence already in outputMsg, so
            // writing twice leaves one tag, not two.
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

		/// <summary>
		/// Copies this collection into a destination.
		/// </summary>
		/// <param name="to">The destination.</param>
		/// <returns>The destination.</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
                // Each item is copied through Item.Copy, so the two collections share no Item
                // objects. Copies are appended after whatever the destination already holds.
                to.m_Items.Add(item.Copy());
			}
			return to;
		}

		/// <summary>
		/// Creates a new instance of this collection that is a valid copy.
		/// </summary>
		/// <returns>The copy.</returns>
		public Collection Copy()
		{
			// Mandatory is not copied; the new collection keeps the default Unspecified.
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clears the collection.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Returns the enumerator for this collection.
		/// </summary>
		/// <returns>The enumerator for this collection.</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	}
}
