namespace LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence
{
	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence;
	using LorbeRio.Logger;
	using System;
	using System.Collections;
	using System.Text;
	using LogInfo = LorbeRio.Common.Lib.LogInfo;

	/// <summary>
	/// Ordered list of acquisition context items. It is written as a single SQ element, and
	/// indexing is checked, so an out-of-range index throws rather than returning null.
	/// </summary>
	public class Collection
	{
		public Item this[int index] 
		{ 
			get { 
				if (index < 0 || index >= m_Items.Count) { 
					string message = string.Format("Sequence AcquisitionContextSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				} 
				return (Item) m_Items[index]; 
			} 
			set { 
				if (index < 0 || index >= m_Items.Count) { 
					string message = string.Format("Sequence AcquisitionContextSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				} 
				m_Items[index] = value; 
			} 
		} 

		#region Properties

		/// <summary>
		/// Item.DoWrite reads this value. Unspecified is neither DontSend nor ReqEmpty, so by
		/// default an empty collection is not written.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		#endregion

		/// <summary>Create a new Item at the end of the list.</summary>
		public Item Append() 
		{ 
			Item item = new Item();
			return Append(item);
		} 

		/// <summary>Add a new Item at the end of the list.</summary>
		public Item Append(Item value) 
		{ 
			m_Items.Add(value);
			return value;
		} 

		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>Produce a listing of each item in the list</summary>
		public string Dump(string margin)
		{
			// Any exception from an item's dump is logged and replaced by a marker string, so a
			// dump never throws to the caller.
			try
			{
				StringBuilder s = new StringBuilder();

				s.Append(margin + "AcquisitionContextSequence\r\n");
				int c = 0;
				foreach (Item item in m_Items)
				{
					s.Append(margin + "  Item " + c.ToString() + "\r\n");
					++c;
					s.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return s.ToString();
			}
			catch (Exception x)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, x);
				return "*** Dump Error ***"; 
			}
		}

		/// <summary>Validate the content of the collection, including each item.</summary>
		public void Validate()
		{
			int nCount = m_Items.Count;
			for (int i = 0; i < nCount; ++i)
			{
				Item item = this[i];
				item.Validate();
			}
		}

		/// <summary>Fill the collection from a Dicom sequence.</summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach (LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq)
			{
				// Each SQ item becomes a new Item appended after the existing ones. The collection
				// is not cleared first.
				Item item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}
		}

		/// <summary>Write the collection to a Dicom SQ data element</summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
				item.Write(outputSq);
		}

		/// <summary>Write the collection to the output Dicom message</summary>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Always builds a fresh SQ with this tag, even when the list is empty. Adding it with
			// Replace overwrites any earlier element of the same tag in the message.
			LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ(new DicomTag(0x0040, 0x0555));
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>Copy items to another collection.</summary>
		public Collection CopyTo(Collection to)
		{
			// Items are deep-copied and appended after whatever the target already holds.
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());

			return to;
		}

		/// <summary>Create and populate a copy of the collection and all its items.</summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>Clear out the collection</summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		private ArrayList m_Items = new ArrayList();

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Supports foreach over the collection. Current reads through the checked indexer, so
		/// reading it before MoveNext, or after MoveNext has returned false, throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public class Enumerator
		{
			private int		nIndex;
			private Collection	m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				++nIndex;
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
