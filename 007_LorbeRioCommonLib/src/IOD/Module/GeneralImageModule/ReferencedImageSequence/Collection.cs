using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence
{
	/// <summary>
	/// Ordered list of Referenced Image Sequence items; the order of the list is the order written
	/// to the SQ.
	/// </summary>
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();

		/// <summary>
		/// Item indexer.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// Both get and set accept only existing indexes, so the setter cannot grow the
				// list; use Append for that.
				if ((index <0) || (index >= m_Items.Count))
				{
					string Text = string.Format("Sequence ReferencedImageSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,Text);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if ((index <0) || (index >= m_Items.Count))
				{
					string Text = string.Format("Sequence ReferencedImageSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,Text);
				}
				m_Items[index] = value;
			}
		}
		/// <summary>
		/// Mandatory Indicator
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// DoWrite callers check this value to decide whether the sequence is sent.
		/// </summary>
		public Mandatories Mandatory
		{
			set
			{
				m_Mandatory = value;
			}
			get
			{
				return m_Mandatory;
			}
		}
		/// <summary>
		/// Append - Add a new element to the collection.
		/// </summary>
		public Item Append()
		{
			Item value = new Item();
			return Append(value);
		}
		/// <summary>
		/// Adds the given instance itself, not a copy, so later changes by the caller show up in
		/// the collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// Count - Return number of elements in collection.
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		#region Dump Functions
		/// <summary>
		/// Dump - Create an ASCII dump all content in this instance.
		/// </summary>
		/// <param name="margin">Row left column margin.</param>
		public string Dump(string margin)
		{
			string Text = null;
			try
			{
				StringBuilder Builder = new StringBuilder();
				Builder.Append(margin + "ReferencedImageSequence\r\n");
				int Counter = 0;
				// The counter starts at 0, so the first item prints as Item 0.
				foreach (Item moduleItem in m_Items)
				{
					Builder.Append(margin + "  Item " + Counter.ToString() + "\r\n");
					Counter++;
					Builder.Append(margin + "  " + moduleItem.Dump(margin + "    "));
				}
				Text = Builder.ToString();
			}
			catch (System.Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem,e);
				Text = "*** Dump Error ***";
			}

			return Text;
		}
		#endregion

		/// <summary>
		/// Validate - Verify that all required parameters are valid.
		/// </summary>
		public void Validate()
		{
			int Count = m_Items.Count;
			// Validation stops at the first item whose check throws; later items are not checked.
			for (int i=0; i<Count; i++) this[i].Validate();
		}
		/// <summary>
		/// Read - Extract a begin sequence element from the input group.
		/// </summary>
		/// <param name="inputSq">Input group containing only the input sequence</param>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			Item item;
			// Each item of the input SQ becomes a new Item appended after existing ones, so the
			// collection is not cleared first.
			foreach (LorbeRio.Common.Lib.DataElement.Sequence elem in inputSq)
			{
				item = new Item();
				item.Read(elem);
				m_Items.Add(item);
			}
		}
    public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item elem in m_Items) elem.Write(outputSq);
		}
		/// <summary>
		/// Write - Write the defined groups from the DICOM data set. This assembles
		/// the DataElements into their respective group and element sequences.
		/// </summary>
		/// <param name="outputMsg">Output data</param>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
            // A new SQ with the Referenced Image Sequence tag is built; with zero items an empty
            // sequence is still added, and Replace overwrites any earlier one with the same tag.
            LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ((DicomTag)0x00081140u);
			Write(outputSq);
			outputMsg.Add(outputSq,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		#region Copying Functions
		/// <summary>
		/// CopyTo - Copy one to another.
		/// </summary>
		/// <param name="to">Output instance.</param>
		public Collection CopyTo(Collection to)
		{
			foreach (Item elem in m_Items)
			{
				// Each item is deep copied and appended, so copying into a non-empty target keeps
				// the target's existing items.
				to.m_Items.Add(elem.Copy());
			}
			return to;
		}
		/// <summary>
		/// Copy - Create a copy of this collection.
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		#endregion // Copying Functions

		/// <summary>
		/// Clear - Remove all elements in this collection.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		/// <summary>
		/// GetEnumerator - Create an enumerator for this collection.
		/// </summary>
		public Enumerator GetEnumerator() { return new Enumerator(this); }
		/// <summary>
		/// Enumerator - Enumerator class.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item, so the first MoveNext moves to index 0; with zero
				// items it returns false at once.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				// Uses the checked indexer, so reading Current before MoveNext or after the end
				// throws ArgumentOutOfRangeException.
				get { return (Item) m_Collection[nIndex]; }
			}
		}
	}
}
