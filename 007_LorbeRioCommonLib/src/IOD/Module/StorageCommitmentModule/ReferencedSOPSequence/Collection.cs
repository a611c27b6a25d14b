using System;
using System.Collections;

using DL = LorbeRio.Logger;
using DCL = LorbeRio.Common.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.StorageCommitmentModule.ReferencedSOPSequence
{
	/// <summary>
	/// Wraps item(s) corresponding to sequence element 0008,1199
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Indexer rejects indexes outside 0..Count-1 in both directions, so it can replace an
		/// existing item but never grow the collection; use Append to add.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				} // end IF

				return (Item)m_Items[index];
			} // end get
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				} // end IF

				// The value is stored as given, not copied, and may be null; a null item would
				// fail later in Dump, Validate, Write or Copy.
				m_Items[index] = value;
			} // end set
		} // end property
		private ArrayList m_Items = new ArrayList();

		#region Mandatory

		/// <summary>
		/// Controls whether the sequence is written into Dicom output messages.
		/// </summary>
		public DataElement.Mandatories Mandatory
		{
			// This flag is consulted by the owning module's DoWrite, not by Write here; Write
			// always emits the sequence when called.
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		/// <summary>
		/// Unspecified means the sequence is written only when it holds at least one item.
		/// </summary>
		DCL.DataElement.Mandatories m_Mandatory = DCL.DataElement.Mandatories.Unspecified;


		#endregion // end Mandatory

		/// <summary>
		/// Adds a New item to the end of the collection.
		/// </summary>
		/// <returns>The item that was added to the collection</returns>
		public Item Append()
		{
			Item item = new Item();
			return (Append(item));
		} // end Append()

		/// <summary>
		/// Adds an existing item to the end of the collection.
		/// </summary>
		/// <returns>The item that was added to the collection</returns>
		public Item Append(Item value)
		{
			// The caller's instance is stored, not a copy, so later changes made through the
			// returned reference show in the collection.
			m_Items.Add(value);
			return (value);
		} // end Append()


		/// <summary>
		/// The number of items in the Collection.
		/// </summary>
		public int Count
		{
			get { return (m_Items.Count); }
		} // end property

		/// <summary>
		/// Writes ASCII Dump of the object
		/// </summary>
		/// <param name="margin">The string of spaces to create left margin of the Dump output.</param>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				// Each item's text is placed two spaces past the margin and its values four spaces
				// past it.
				sb.Append(margin + "ReferencedSOPSequence\r\n");

				int nIndex = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
					++nIndex;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				} // end foreach

				return (sb.ToString());
			} // end TRY
			catch (Exception e)
			{
				// Any exception while dumping is logged and replaced by a fixed marker string, so
				// Dump never throws to its caller.
				if (LogInfo.Subsystem.CheckLevel(DL.LogLevel.Error)) { DL.LogMsg.Error(LogInfo.Subsystem, e); }
				return ("*** Dump Error ***");
			} // end CATCH
		} // end Dump


		/// <summary>
		/// Writes an Error to the logger if an expected tag was not Read.
		/// </summary>
		public void Validate()
		{
			int nItems = m_Items.Count;
			for (int nItem = 0; nItem < nItems; ++nItem)
			{
				// Goes through the range-checked indexer; Count is captured once, so items added
				// during validation are not visited.
				this[nItem].Validate();
			} // end FOR
		} // end Validate()



		/// <summary>
		/// Additively reads items from the DataElement.SQ.
		/// </summary>
		public void Read(DataElement.SQ inputSq)
		{
			// Items are appended to those already held, so reading twice without Clear duplicates
			// every item.
			foreach (DataElement.Sequence sq in inputSq)
			{
				Item item = new Item();
				item.Read(sq);
				m_Items.Add(item);
			} // end FOREACH
		} // end Read()

		/// <summary>
		/// Writes this object into the DataElement.SQ.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			} // end FOREACH
		} // end Write()


		/// <summary>
		/// Writes this object into the Sequence
		/// </summary>
		public void Write(DataElement.Sequence outputMsg)
		{
			// A fresh SQ is built on every call and replaces any existing 0008,1199 element in the
			// message, so repeated writes do not stack.
			DataElement.SQ sq = new DataElement.SQ(new DataElement.DicomTag(0x8, 0x1199));
			Write(sq);
			outputMsg.Add(sq, DataElement.Sequence.DupFlag.Replace);
		} // end Write()



		/// <summary>
		/// Copies this to another.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Each item is deep copied; items already in the target are kept and the copies go
				// after them.
				to.m_Items.Add(item.Copy());
			} // end FOREACH

			return (to);
		} // end CopyTo()


		/// <summary>
		/// Creates a new copy of this.
		/// </summary>
		public Collection Copy()
		{
			return (CopyTo(new Collection()));
		} // end Copy()

		/// <summary>
		/// Clears the sequence of all items.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		} // end Clear()


		#region IEnumerable

		/// <summary>
		/// An enumerator for the items in the collection.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return (new Enumerator(this));
		} // end GetEnumerator()


		/// <summary>
		/// An Enumerator for items in the collection.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item so the first MoveNext lands on index 0; Current
				// before MoveNext throws from the indexer.
				nIndex = -1;
			} // end ctor

			public bool MoveNext()
			{
				++nIndex;
				// Count is read on every step, so items appended during a foreach are also
				// visited.
				return (nIndex < m_Collection.Count);
			} // end MoveNext

			public Item Current
			{
				get { return (m_Collection[nIndex]); }
			} // end property
		} // end Class: Enumerator

		#endregion // end IEnumerable
	} // end Class: Collection
} // end module
