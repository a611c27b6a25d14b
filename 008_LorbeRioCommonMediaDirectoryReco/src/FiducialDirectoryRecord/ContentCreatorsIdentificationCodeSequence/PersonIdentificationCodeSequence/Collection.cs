using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// Collection for sequence element Person Identification Code Sequence
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Element at given index.
		/// </summary>
		public Item this [int index]
		{
			get 
			{
				// Valid indexes run from 0 to Count - 1; an empty collection rejects every index.
				if (index < 0 || index >= m_Items.Count)
				{
					String msg = String.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist",
                        index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					String msg = String.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist",
						index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Defines this sequence mandatory state.
		/// </summary>
		public Mandatories Mandatory 
		{ 
			get { return m_Mandatory;  } 
			set { m_Mandatory = value; } 
		}

		/// <summary>
		/// Appends a new item to the collection.
		/// </summary>
		/// <returns>Added item.</returns>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Appends a new item to the collection.
		/// </summary>
		/// <param name="value">Item to append to the collection.</param>
		/// <returns>Added item.</returns>
		public Item Append(Item value)
		{
			// No null check is made, so a null item is stored and fails later in Dump, Validate,
			// Write or Copy.
			m_Items.Add(value);
			return value;
		}
 
		/// <summary>
		/// Return number of items in collection.
		/// </summary>
		public int Count { get { return m_Items.Count; } }

        /// <summary>
        /// Dumps the content of Sequence to a string and returns it to the caller,
        /// </summary>
        /// <param name="margin">margin prepended to each lines</param>
        /// <returns>String dump.</returns>
        public String Dump(String margin)
        {
            try
            {
                StringBuilder stb = new StringBuilder();
                stb.Append(margin + "PersonIdentificationCodeSequence\r\n");
                int n = 0;
                // Items are numbered from zero in the dump, e.g. three items print "Item 0", "Item
                // 1", "Item 2".
                foreach (Item item in m_Items)
                {
		            stb.Append(margin + "  Item " + n.ToString() + "\r\n");
		            n++;
                    stb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return stb.ToString();
            }
            catch (Exception ex)
            {
                // Any failure while building the text is logged and replaced by a fixed marker, so
                // Dump never throws to its caller.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                LogMsg.Error(LogInfo.Subsystem, ex);
                return "*** Dump Error ***";
            }
        }

		/// <summary>
		/// Validates the content of the collection.
		/// </summary>
		public void Validate()
		{
			int n = m_Items.Count;
			// The count is taken once; an item added during validation is not visited.
			for (int i = 0; i < n; ++i)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Reads the sequence items from a given sequence element.
		/// </summary>
		/// <param name="inputSq">input sequence element.</param>
		public void Read(SQ inputSq)
		{
			// Items are appended after any already held, so reading into a non-empty collection
			// keeps the old entries; call Clear first to load only the input.
			foreach (Sequence sqItem in inputSq)
			{
				Item item = new Item();
				item.Read(sqItem);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Writes the sequence items to a given sequence element.
		/// </summary>
		/// <param name="outputSq">sequence element.</param>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Writes the sequence Element.
		/// </summary>
		/// <param name="outputMsg">sequence item.</param>
		public void Write(Sequence outputMsg)
		{
			// The tag is fixed here, so the sequence is always written under this one element;
			// ReplaceDE makes a second Write replace the earlier element instead of adding a
			// duplicate.
			SQ outputSq = new SQ((DicomTag)0x00401101);
			Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copies the sequence.
		/// </summary>
		/// <param name="to">target sequence collection.</param>
		/// <returns>target sequence collection.</returns>
		/// <remarks>The current collection is not changed.</remarks>
		public Collection CopyTo(Collection to)
		{
            foreach (Item item in m_Items)
			{
				// Each item is copied, so later edits to either collection do not reach the other;
				// existing items in the target are kept and the copies go after them.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		/// <summary>
		/// Copies the sequence.
		/// </summary>
		/// <returns>new collection, which is a copy of the current collection.</returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>Clears collection content.</summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Returns enumerator.
		/// </summary>
		/// <returns>Collection enumerator.</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

        #region implementation of enumerator.
        /// <summary>
        /// Only MoveNext and Current are provided, which is enough for foreach over the collection;
        /// there is no Reset. Current reads through the indexer, so it throws if read before
        /// MoveNext or after it returns false.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts one before the first item because foreach calls MoveNext before the first
                // read of Current.
                nIndex = -1;
            }
            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_Collection.Count;
            }
            public Item Current
            {
                get { return m_Collection[nIndex]; }
            }
        }
        #endregion

        #region Local members.
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// New collections start with the U mandatory state until a caller sets another.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        #endregion
    }
}
