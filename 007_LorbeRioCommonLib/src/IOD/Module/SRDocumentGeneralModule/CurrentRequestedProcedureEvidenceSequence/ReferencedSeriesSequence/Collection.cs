using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LogMsg = LorbeRio.Logger.LogMsg;
using LogLevel = LorbeRio.Logger.LogLevel;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence
{
	/// <summary>
	/// Collection of (0008,1115) ReferencedSeriesSequence items.
	/// /// </summary>
	public class Collection
	{
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		/// <summary>
		/// Index to Items.
		/// </summary>
		/// <param name="index"></param>
		/// <returns>Item</returns>
		public Item this[int index]
		{
			get
			{ 
				// Range check gives a named error message instead of the list's generic one.
				if (index < 0 || index >= m_Items.Count)
				{
					string s = string.Format("Sequence {0} element #{1} does not exist", "ReferencedSeriesSequence", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, s);
				}
				return (Item)m_Items[index];
			}
			set
			{
				// The setter replaces an existing slot only; it cannot grow the collection.
				if (index < 0 || index >= m_Items.Count)
				{
					string s = string.Format("Sequence {0} element #{1} does not exist", "ReferencedSeriesSequence", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, s);
				}
				m_Items[index] = value;
			}
		}
		/// <summary>
		/// The mandatory setting of this item.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Add a new empty item.
		/// </summary>
		/// <returns>The new item.</returns>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		/// <summary>
		/// Append an existing item.
		/// </summary>
		/// <param name="value">Item to be appended.</param>
		/// <returns>The item that was appended.</returns>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// Get the count of items
		/// </summary>
		public int Count { get { return m_Items.Count; } }

		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder msg = new StringBuilder();
				msg.Append(margin + "ReferencedSeriesSequence\r\n");
				int nItem = 0;
				foreach (Item item in m_Items)
				{
					msg.Append(margin + "  Item " + nItem.ToString() + "\r\n");
					++nItem;
					msg.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return msg.ToString();
			}
			catch (Exception exception)
			{
				// Any failure while dumping is logged and turned into the error text below instead
				// of being rethrown.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, exception);
			}
			return "*** Dump Error ***";
		}

		/// <summary>
		/// Validate each item in the collection
		/// </summary>
		public void Validate()
		{
			int count = m_Items.Count;
			for (int i = 0; i < count; ++i) this[i].Validate();
		}
		/// <summary>
		/// Read all of the items in the supplied sequence to the collection. This is most likely to be used to read a message that has just been read. "read" here refers to reading the network message and putting it into another Message object, not reading from a file.
		/// </summary>
		/// <param name="inputSq">The message.</param>
		public void Read(SQ inputSq)
		{
			// Items are appended to existing ones; call Clear first to replace the contents.
			foreach (LorbeRio.Common.Lib.DataElement.Sequence nSq in inputSq)
			{
				Item item = new Item();
				item.Read(nSq);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Write all of the items in the collection to an existing sequence.
		/// </summary>
		/// <param name="outputSq">The output sequence to write the items to. This method calls AddItem on the SQ to create the new item(s).</param>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items) item.Write(outputSq);
		}
		/// <summary>
		/// Write this sequence with all of its items to a message.
		/// </summary>
		/// <param name="outputMsg">The message to be written to.</param>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Builds a fresh SQ with tag (0008,1115); Replace makes it overwrite any earlier
			// element with that tag in the message.
			SQ s = new SQ((LorbeRio.Common.Lib.DataElement.DicomTag)0x00081115u);
			Write(s);
			outputMsg.Add(s, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Copy to and return a new copy.
		/// </summary>
		/// <param name="to">Pre-existing collection.</param>
		/// <returns>Populated collection.</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());
			return to;
		}
		/// <summary>
		/// Copy to and return a new copy.
		/// </summary>
		/// <returns>Populated collection.</returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		/// <summary>
		/// Delete all items in the collection
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		//===================
		// Enumerator
		//===================
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        public class Enumerator
        {
			private int nIndex;
			private Collection m_Collection; 

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }
            public bool MoveNext()
            {
                nIndex++;
                // Count is read on each step, so items appended during enumeration are visited
                // too.
                return (nIndex < m_Collection.Count);
            }
            public Item Current
            {
                get
                {
                    // Goes through the checked indexer, so reading Current out of range throws
                    // ArgumentOutOfRangeException.
                    return m_Collection[nIndex];
                }
            }
        } // endclass Enumerator

	} // endclass: Collection
} // endnamespace: ReferencedSeriesSequence
