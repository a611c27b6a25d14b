using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common;

namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientSpeciesCodeSequence
{
    /// <summary>
    /// Patient Species Code Sequence
    /// </summary>
    public class Collection
    {
        private ArrayList m_Items = new ArrayList();

        /// <summary>
        /// Starts as optional; this flag is only stored here and is not consulted by Validate.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Optional;

        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string str = string.Format("Sequence {0} element #{1} does not exist", 
                                               "PatientSpeciesCodeSequence", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, str);
                }
                return (Item) m_Items[index];
            }

            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string str = string.Format("Sequence {0} element #{1} does not exist", 
                                               "PatientSpeciesCodeSequence", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, str);
                }
                m_Items[index] = value;
            }
		}

        public Mandatories Mandatory
        {
            get
            {
                return m_Mandatory;
            }
            set
            {
                m_Mandatory = value;
            }
        }

        /// <summary>
        /// Appends a new blank Item to the Collection
        /// </summary>
        /// <returns>There is no reason to keep the returned block. The block is also added to the Collection.</returns>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }

        /// <summary>
        /// Appends the specified Item to the Collection
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The 'value' parameter</returns>
        public Item Append(Item value)
        {
            // No null or duplicate check is made; the same item instance can be appended more than
            // once and will then be written twice.
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// Returns the number of Items in the Collection
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        /// <summary>
        /// Returns a string dump of the Collection, each
        /// Item in the Collection is dumped.
        /// </summary>
        /// <param name="margin">
        /// A string containing white spaces that is inserted at the beginning
        /// of every line. This value is only useful to pretty the string used
        /// in recursive dumping.
        /// </param>
        /// <returns>Returns a string.</returns>
        public string Dump(string margin)
        {
            string constructedString;
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(margin + "PatientSpeciesCodeSequence\r\n");
                int itemNumber = 0;
				foreach (Item item in m_Items)
				{
					stringBuilder.Append(margin + "  Item " + itemNumber++ + "\r\n");
					stringBuilder.Append(margin + "  " + item.Dump(margin + "    "));
				}
				constructedString = stringBuilder.ToString();
			}
			catch (Exception ex)
			{
				// A failed dump is logged when error logging is enabled and then reported as a
				// fixed marker string, so callers never see the exception.
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error)) Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				constructedString = "*** Dump Error ***";
			}
			return constructedString;
		}

        /// <summary>
        /// Validates every Item in the collection
        /// </summary>
        public void Validate()
        {
            int nbItems = m_Items.Count;
            for (int itemIndex = 0; itemIndex < nbItems; itemIndex++)
            {
                Item item = this[itemIndex];
                item.Validate();
            }
        }

        /// <summary>
        /// Reads every Item from the input SQ Data Element
        /// </summary>
        /// <param name="inputSq">Input SQ Data Element</param>
        public void Read(SQ inputSq)
        {
            Item thisItem;
            // Items read here are added after any already held; call Clear first to replace the
            // contents instead of merging.
            foreach (Sequence inputMsg in inputSq)
            {
                thisItem = new Item();
                thisItem.Read(inputMsg);
                m_Items.Add(thisItem);
            }
        }

        /// <summary>
        /// Write every Items to a DICOM media
        /// </summary>
        /// <param name="outputSq">Output SQ Data Element</param>
        public void Write(SQ outputSq)
        {
            foreach(Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
		
		public void Write(Sequence outputMsg)
		{
			// A new SQ element is built on every call; items are written into it before it is
			// attached to the output sequence.
			SQ outputSq = new SQ(DicomTag.PatientSpeciesCodeSequence);

			Write(outputSq);
			// The overwrite flag replaces any existing Patient Species Code Sequence element in
			// the output, so writing twice leaves one sequence, not two.
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}
		

        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                // Each item is copied rather than shared, so later edits to either collection do
                // not affect the other. Existing items in the target are kept.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        /// <summary>
        /// Clear out the collection
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Returns an object which can be used to traverse the collection
        /// </summary>
        /// <returns></returns>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// This type supports foreach by pattern and does not implement IEnumerator, so it cannot
        /// be reset or used through that interface.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;

            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts before the first item, so the first MoveNext moves to index 0. On an
                // empty collection MoveNext returns false at once.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                // The count is checked on every call, so items appended during enumeration are
                // also visited.
                return nIndex < m_Collection.Count;
            }

            public Item Current
            {
                get
                {
                    // Reading Current before MoveNext or after it has returned false throws
                    // ArgumentOutOfRangeException from the indexer.
                    return m_Collection[nIndex];
                }
            }


        }
    }
}
