/*
 * Keeps an ordered list of Item objects for a PersonIdentificationCodeSequence element, with
 * bounds-checked indexing, appending, validation, copying and a text dump. Read turns each
 * Sequence in an SQ into a new Item. Write(Sequence) puts all items into a fresh SQ tagged
 * PersonIdentificationCodeSequence and adds that SQ to the message. The Mandatory flag is only
 * stored and returned here.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.PersonIdentificationCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Holds items in insertion order. Every member works on this one list, which is never
		/// reassigned.
		/// </summary>
		private ArrayList m_Items = new ArrayList();

		private Mandatories m_Mandatory = Mandatories.Unspecified;

		#region Public Methods

		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count-1, so on an empty collection every index
				// throws.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)this.m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				this.m_Items[index] = value;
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

		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Stores the given instance itself and returns it, so callers can fill it in after
		/// appending.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		/// <summary>
		/// With two items and an empty margin, the output is a header line and then "  Item 0" and
		/// "  Item 1" lines. Each is followed by two spaces and that item's own dump, which uses a
		/// four-space margin.
		/// </summary>
		public string Dump(string margin)
		{
			string strDump;

			try
			{
				StringBuilder val = new StringBuilder();
				val.Append(margin + "PersonIdentificationCodeSequence\r\n");
				int i = 0;
				foreach (Item Value in this.m_Items)
				{
					val.Append(margin + "  Item " + i.ToString() +"\r\n");
					i++;
					val.Append(margin + "  " + Value.Dump(margin + "    "));
				}
				strDump = val.ToString();
			}
			catch (Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				strDump = "*** Dump Error ***";
			}
			return strDump;
		}
		#endregion

		public void Validate()
		{
			// Uses the indexer, so items are checked in list order and the first exception from an
			// item stops the loop.
			int nLength = m_Items.Count;
			for(int i= 0; i < nLength; i++)
			{
				this[i].Validate();
			}
		}
		#region Reading, writing, copying
		/// <summary>
		/// New items are added after any existing ones; call Clear first to reload from scratch.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence sequenceItem in inputSq)
			{
				Item item = new Item();
				item.Read(sequenceItem);
				this.m_Items.Add(item);
			}
		}
		public void Write(SQ outputSq)
		{
			// All items write into the same SQ, in list order.
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			SQ outpSq = new SQ(Tags.PersonIdentificationCodeSequence);
			this.Write(outpSq);
			// DupFlag.Replace is passed when the sequence is added, so an existing
			// PersonIdentificationCodeSequence element in the message takes this one's place.
			outputMsg.Add(outpSq, Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Adds copies made by item.Copy() after anything the target already holds;
				// Mandatory is not carried over.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			this.m_Items.Clear();
		}

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// foreach uses this through its MoveNext/Current pattern. It starts before the first item,
        /// and Current reads through the bounds-checked indexer, so reading it before MoveNext or
        /// past the end throws ArgumentOutOfRangeException.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }
            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }
            public Item Current
            {
                get
                {
                    return m_Collection[nIndex];
                }
            }
        }
        #endregion
	}
}
