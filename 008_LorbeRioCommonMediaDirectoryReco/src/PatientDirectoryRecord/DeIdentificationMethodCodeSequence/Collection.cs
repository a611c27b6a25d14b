namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.DeIdentificationMethodCodeSequence
{
    // ReSharper disable InconsistentNaming
    using System;
    using System.Collections;
    using System.Text;
    using LorbeRio.Common.Lib;
    using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Logger;

    /// <summary>
    /// PatientDirectoryRecord::DeIdentificationMethodCodeSequence item collection.
    /// </summary>


    public class Collection
    {

        #region Collection Properties and Fields

        private readonly ArrayList m_Items = new ArrayList();
		/// <summary>
		/// New collections start as Optional.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Optional;

		/// <summary>
		/// DeIdentificationMethodCodeSequence item list
		/// </summary>
		/// <param name="index">The index of the item.</param>
		/// <returns>A reference to the item</returns>
		/// <exception cref="ArgumentOutOfRangeException">index is out of range</exception>
		public Item this[int index]
		{
			get
			{
				// Bounds are checked here so the caller gets an ArgumentOutOfRangeException naming
				// the sequence and index.
				if (index < 0 || index >= m_Items.Count)
				{
					string message = String.Format("Sequence {0} element #{1} does not exist", "DeIdentificationMethodCodeSequence", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message);
				}

				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = String.Format("Sequence {0} element #{1} does not exist", "DeIdentificationMethodCodeSequence", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message);
				}

				// Only replaces an existing slot. Growing the list goes through Append.
				m_Items[index] = value;
			}
		}

        /// <summary>
        /// DeIdentificationMethodCodeSequence mandatory type.
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }
		#endregion

		#region Collection Methods
        /// <summary>
        /// Add a new DeIdentificationMethodCodeSequence item to the collection. 
        /// </summary>
        /// <returns>The item created.</returns>
        public Item Append()
        {
             var newitem = new Item();
             return Append(newitem);
        }
        /// <summary>
		/// Add an existing item to collection.
		/// </summary>
		/// <param name = "value">The value.</param>
		/// <returns>The item created.</returns>
		public Item Append(Item value)
		{
			// No null or duplicate check is done, so the same Item can be added more than once.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Retrieves the number of items
		/// </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}


		/// <summary>
		/// Dump to a string
		/// </summary>
		/// <returns>String dump, line feeds are \r\n</returns>
		public String Dump(string margin)
		{
            try
            {
                var builder = new StringBuilder();

                builder.Append(margin + "DeIdentificationMethodCodeSequence\r\n");
                int itemCount = 0;
                foreach (Item item in m_Items)
                {
                    builder.Append(margin + "  " + "Item " + itemCount + "\r\n");
                    itemCount++;
                    // Each item is dumped four spaces deeper than the sequence name and two deeper
                    // than its "Item n" header. With margin "  ", the header gets 4 spaces and the
                    // item text gets 6.
                    builder.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, ex);
            }

            // Only reached after an exception. The error is logged and the dump returns this
            // marker instead of throwing, so a bad item never breaks the caller's output.
            return "*** Dump Error ***";
        }

		/// <summary>
		/// Validate all important elements, as defined in current sopClass.
		/// </summary>
		/// <exception cref="DataElementException">On any error.</exception>
		public void Validate()
		{
			// The count is taken once before the loop, so this expects the list not to change
			// while Validate runs. Errors from the items are not caught here.
			int NumItems = m_Items.Count;
			for (int i = 0; i < NumItems; i++)
				this[i].Validate();
		}

        /// <summary>
        /// Reads a structure DeIdentificationMethodCodeSequence from a SQ file.
        /// </summary>
        /// <param name = "inputSq">The input sq.</param>
        /// <exception cref="LorbeRio.Common.Lib.DataElementMandatoryException">Throws an exception if the mandatory element is not found</exception>
        public void Read(SQ inputSq)
        {
            // Items are appended to whatever the collection already holds. Call Clear first when
            // the SQ should replace the current contents.
            foreach (Sequence dr in inputSq)
            {
                var item =new Item();
                item.Read(dr);
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// Writes a DeIdentificationMethodCodeSequence sequence into the SQ 
        /// </summary>
        /// <param name = "outputSq">The Sq</param>
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
		/// <summary>
		/// Writes a DeIdentificationMethodCodeSequence sequence into the Sequence 
		/// </summary>
		/// <param name = "outputMsg">The message.</param>
		public void Write(Sequence outputMsg)
		{
            // A fresh SQ tagged DeIdentificationMethodCodeSequence is filled and then added with
            // Replace, so writing twice into the same message leaves one copy of the sequence
            // rather than two.
            var sq = new SQ(DicomTag.DeidentificationMethodCodeSequence);
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);

		}


        /// <summary>
        /// Copies DeIdentificationMethodCodeSequence collection to another collection
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item i in m_Items)
            {
                // Each item is copied, so the two collections share no Item objects. Items already
                // in the target stay, and the copies are appended after them.
                to.m_Items.Add(i.Copy());
            }
            return to;
        }

        /// <summary>
        /// This is a deep copy into a new, empty collection. Mandatory is not carried over, so the
        /// copy is Optional.
        /// </summary>
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// The DeIdentificationMethodCodeSequence collection enumerartor
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private readonly Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts before the first item, so MoveNext has to be called before Current is
                // read.
                nIndex = -1;
            }
            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }

            /// <summary>
            /// The value of the item in the collection
            /// </summary>
            public Item Current
            {
                // Indexing through the collection means a read before MoveNext or past the end
                // throws ArgumentOutOfRangeException.
                get { return m_Collection[nIndex]; }
            }
        }

        /// <summary>
        /// Returns a enumerator for the collection.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            // Each call gives an independent cursor. Any change to the list made while enumerating
            // shows up in later MoveNext calls.
            return new Enumerator(this);
        }
		#endregion

	}
    // ReSharper restore InconsistentNaming
}
