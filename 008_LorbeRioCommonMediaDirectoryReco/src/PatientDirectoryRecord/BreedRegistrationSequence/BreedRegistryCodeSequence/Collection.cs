using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.BreedRegistryCodeSequence
{
	/// <summary>
	/// Standard DICOM BreedRegistryCodeSequence Sequence
	/// </summary>
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();

		/// <summary>
		/// IfSent is the default until a caller sets another status.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Get or set the BreedRegistryCodeSequence item at a specific index
		/// This will throw an ArgumentOutOfRangeException if the item does not exist
		/// </summary>
		public Item this[int index] 
		{
			get
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string s = string.Format("Sequence BreedRegistryCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, s);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string s = string.Format("Sequence BreedRegistryCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, s);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Get or set the mandatory status of the BreedRegistryCodeSequence sequence
		/// </summary>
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
		/// Append a new blank BreedRegistryCodeSequence item
		/// </summary>
		public Item Append()
		{
			Item aItem = new Item();
			return Append(aItem);
		}

		/// <summary>
		/// Append a BreedRegistryCodeSequence item
		/// </summary>
		public Item Append(Item value)
		{
			// Null and duplicate references are accepted as given.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Gets the number of items in the BreedRegistryCodeSequence.
		/// </summary>
		public int Count
		{
			get 
			{
				return m_Items.Count;
			}
		}

		/// <summary>
		/// Format the sequence contents.
		/// </summary>
		/// <param name="margin">Margin to use in formatting output.</param>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "BreedRegistryCodeSequence\r\n");
				int nIndex = 0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
					nIndex++;
					// Item lines are indented four spaces past the margin, two deeper than the
					// "Item n" header.
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception e)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				// A failing item turns the whole dump into this marker; partial text is discarded.
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validate the contents of this sequence
		/// </summary>
		public void Validate()
		{
			int nCount = m_Items.Count;
			for(int n = 0; n < nCount; n++)
				this[n].Validate();
			return;
		}

		/// <summary>
		/// Read values from a SQ data element.
		/// </summary>
		/// <param name="inputSq">SQ data element.</param>
		public void Read(SQ inputSq)
		{
			// Items are appended after any already held, so reading into a non-empty collection
			// keeps the old items.
			foreach(Sequence seq in inputSq)
			{
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
			return;
		}

		/// <summary>
		/// Write values to a SQ data element.
		/// </summary>
		/// <param name="outputSq">SQ data element.</param>
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
				item.Write(outputSq);
			return;
		}

		/// <summary>
		/// Write values to a message sequence.
		/// </summary>
		/// <param name="outputMsg">DICOM message.</param>
		public void Write(Sequence outputMsg)
		{
			// Items are written into a fresh SQ first and only then added to the message.
			SQ outputSq = new SQ(DicomTag.BreedRegistryCodeSequence);
			Write(outputSq);
			// Replace drops any BreedRegistryCodeSequence element already in the message, so
			// writing twice leaves one element, not two.
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
			return;
		}
 
		/// <summary>
		/// Copy the contents of this sequence to another sequence.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
				to.m_Items.Add(item.Copy());
			return to;
		}

		/// <summary>
		/// Create an identical copy of this sequence
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clear the sequence of all items.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
			return;
		}

		/// <summary>
		/// Lets foreach run over typed Items without IEnumerable; the count is read on every
		/// MoveNext, so items appended during a loop are visited too.
		/// </summary>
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
				this.m_Collection = collection; 
				// Starts one before the first item, so the first MoveNext lands on index 0;
				// reading Current before that call throws from the indexer.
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
	}
}
