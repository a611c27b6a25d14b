using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.StorageCommitmentResult.FailedSOPSequence
{
	/// <summary>
	/// Collection of elements.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// This members holds the data.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		
		
		/// <summary>
		/// Indexer.
		/// </summary>
		public Item this[int index]
		{
			get
		    {
				// The same bounds check guards both get and set, so the setter can only replace an
				// existing item and never extends the list.
				if ( (index < 0) || (index >= m_Items.Count) )
				{
					string str = string.Format("Sequence FailedSOPSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, str);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if ( (index < 0) || (index >= m_Items.Count) )
				{
					string str = string.Format("Sequence FailedSOPSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, str);
				}
				m_Items[index] = value;
			}
		}
	    
		/// <summary>
		/// Used to select the writing options.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = Mandatories.Unspecified;
	    
		/// <summary>
		/// Used to select the writing options.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Create a new item and append it to the collection.
		/// </summary>
		/// <returns>The new item that has been created and added to the collection.</returns>
		public Item Append()
		{
			Item value = new Item();
			return Append(value);
		}

		/// <summary>
		/// Append an item to the collection.
		/// </summary>
		/// <param name="value">The item to be appended to the collection.</param>
		/// <returns>The item that has been passed.</returns>
		public Item Append (Item value)
		{
			// The item is stored by reference and not copied, and a null item is accepted here.
			m_Items.Add(value);
			return value;
		}
		
		/// <summary>
		/// Count indication
		/// </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}
		
		/// <summary>
		/// Dumps the whole collection in a printable string.
		/// </summary>
		/// <param name="margin">Margin space.</param>
		/// <returns>Dumped string.</returns>
		public string Dump (string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "FailedSOPSequence\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					// Each item's own Dump output comes after the header line. Any exception is
					// logged and turned into a marker string instead of being thrown.
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (System.Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}
		
		/// <summary>
		/// Validates all items in this list.
		/// </summary>
		public void Validate()
		{
			int nCount = m_Items.Count;
			for (int i = 0; i < nCount; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Reads the collection from an input sequence.
		/// </summary>
		/// <param name="inputSq">Input sequence to read from.</param>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// Read appends to the existing items without clearing them, so calling it twice
			// duplicates the entries.
			foreach (LorbeRio.Common.Lib.DataElement.Sequence seq in inputSq)
			{
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Writes the collection to an output sequence.
		/// </summary>
		/// <param name="outputSq">Output sequence to write to.</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		
		/// <summary>
		/// Write the collection to a sequence (wrapping the sequence
		/// SQ element inside).
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			// A new SQ is built on every call, and Replace overwrites any FailedSOPSequence
			// already in outputMsg. An empty collection still writes an SQ with no items.
			SQ seq = new SQ(DicomTag.FailedSOPSequence);
			Write(seq);
			outputMsg.Add(seq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copies the collection to another collection.
		/// </summary>
		/// <param name="to">Target instance.</param>
		/// <returns>Reference to the target.</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are deep-copied through Item.Copy and added after any items the target
				// already held.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		
		/// <summary>
		/// Copy this instance to another instance.
		/// </summary>
		public Collection Copy()
		{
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
		/// Provides collection enumerator.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;

			/// <summary>
			/// Set up collection enumerator.
			/// </summary>
			/// <param name="collection">The collection that this enumerator scans.</param>
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The enumerator starts before the first item, so MoveNext must be called before
				// Current is read.
				nIndex = -1;
			}

			/// <summary>
			/// Move the enumerator to the next element.
			/// </summary>
			/// <returns>True if after the move there is a valid item.</returns>
			public bool MoveNext()
			{
				nIndex++;
				if (nIndex >= m_Collection.Count)
				{
					return false;
				}
				return true;
			}
			
			/// <summary>
			/// Current Enumerated item.
			/// </summary>
			public Item Current
			{
				// Reading Current after MoveNext has returned false throws
				// ArgumentOutOfRangeException from the indexer.
				get { return m_Collection[nIndex]; }
			}
		}
		
		/// <summary>
		/// Returns an item enumerator of the collection.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator (this);
		}
	}
}
