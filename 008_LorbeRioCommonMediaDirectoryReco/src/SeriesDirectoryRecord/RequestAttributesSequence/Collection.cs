/*
 * Holds and processes the items of two DICOM sequences, RequestAttributesSequence and
 * ReferencedStudySequence, under a series directory record. Each sequence has a Collection class
 * that keeps its items in order in an ArrayList. Collection.Read turns each nested Sequence of an
 * SQ into a new Item and appends it. Collection.Write(Sequence) wraps every item in a new SQ
 * tagged with the sequence's tag. The ReferencedStudySequence Item holds two optional UI elements,
 * read from group 0x0008 and written back according to their Mandatory setting.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence
{
	public class Collection
	{
		/// <summary>
		/// Supports foreach through the C# enumerator pattern: GetEnumerator, MoveNext and Current.
		/// The index starts at -1, so the first MoveNext moves to item 0. Count is read on every
		/// step, so items appended during iteration are also visited.
		/// </summary>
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
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				// Goes through the checked indexer, so reading Current before MoveNext or after
				// the end throws ArgumentOutOfRangeException.
				get { return m_Collection[nIndex]; }
			}
		}
		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count-1. With three items, index 3 or -1 throws and
				// the message names the element number.
				if(index < 0 || index >= m_Items.Count) 
				{
					string error = string.Format("Sequence RequestAttributesSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (object)index, error);
				}

				return (Item)m_Items[index];
			}
			// The setter only replaces an existing slot and never grows the list, so new items
			// must go through Append.
			set
			{
				if(index < 0 || index >= m_Items.Count) 
				{
					string error = string.Format("Sequence RequestAttributesSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (object)index, error);
				}

				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get	{ return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Appends a new empty item and returns it, so the caller can fill in its elements in
		/// place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Stores the given reference as is; later changes made through the caller's reference show
		/// up in the collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get	{ return m_Items.Count; }
		}

		/// <summary>
		/// Writes one header line per item with its zero-based index, followed by the item's own
		/// dump indented four more spaces. Any exception is logged at Error level, when that level
		/// is enabled, and replaced by a marker string instead of being thrown.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "RequestAttributesSequence\r\n");
				int i = 0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item "+i.ToString()+"\r\n");
					i++;

					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception err)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, err);
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int count = m_Items.Count;
			// Validates items in index order, so an exception from one item stops validation of
			// the items after it.
			for(int i = 0; i < count; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Appends to any items already held and does not clear them first, so reading into a
		/// non-empty collection adds to it.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach(Sequence inputMsg in inputSq)
			{
				Item item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}			
		}

		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// An empty collection still adds an SQ with no items to the message. Any problem adding
		/// the SQ is handled according to Sequence.DupFlag.Error.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(DicomTag.RequestAttributesSequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Error);
		}

		/// <summary>
		/// Adds copies to the end of the target and does not clear it first. Because each item is
		/// copied, the source and target do not share Item objects.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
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
			m_Items.Clear();
		}

		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator(this);
		}

		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
	}
}
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReferencedStudySequence
{
	/// <summary>
	/// One ReferencedStudySequence item, holding the referenced SOP class UID and instance UID as
	/// UI elements that Create makes for every new instance.
	/// </summary>
	public class Item : ItemBase
	{
		private UI m_ReferencedSOPClassUID;
		private UI m_ReferencedSOPInstanceUID;

		public UI ReferencedSOPClassUID
		{
			get { return m_ReferencedSOPClassUID; }
		}
		/// <summary>
		/// Drops any existing values, so the element afterwards holds exactly one value.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// This overload returns the caller's default when the element has no values; the
		/// parameterless overload throws ApplicationException instead.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if(m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPClassUID[0];
		}
		public string GetFirst_ReferencedSOPClassUID()
		{
			if(m_ReferencedSOPClassUID.Count == 0)
				throw new ApplicationException("ReferencedSOPClassUID is empty");
			return m_ReferencedSOPClassUID[0];
		}

		public UI ReferencedSOPInstanceUID
		{
			get	{ return m_ReferencedSOPInstanceUID; }
		}
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if(m_ReferencedSOPInstanceUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPInstanceUID[0];
		}
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if(m_ReferencedSOPInstanceUID.Count == 0)
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			return m_ReferencedSOPInstanceUID[0];
		}

		public Item()
		{
			Create();
		}

		/// <summary>
		/// Both elements start out with Mandatories.Optional. DoWrite therefore leaves them out
		/// until a value is set or their Mandatory is changed to ReqEmpty.
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new UI(DicomTag.ReferencedSOPClassUID);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new UI(DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Adds a new empty item to the SQ first, then fills that item from this object.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces the target's two elements with copies rather than sharing the UI objects, and
		/// returns the target so Copy can pass it straight on.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			return to;
		}

		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Skips an element marked DontSend. Otherwise it is written if it has values, or if it is
		/// marked ReqEmpty even with no values. For example, an Optional element with Count 0 is
		/// left out, while a ReqEmpty element with Count 0 is written empty.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if(m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty ||
					m_ReferencedSOPClassUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Error);
			}
			if(m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty ||
					m_ReferencedSOPInstanceUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Error);
			}
		}

		private void ReadGroup0008(Group group)
		{
			Type[] types;
			// Element 0x1150 fills the class UID and 0x1155 fills the instance UID. Each is passed
			// to SetDataElement with UI as the type it accepts. Other elements in the group are
			// ignored.
			foreach(DataElementBase from in group)
			{
				ushort el = from.Tag.Element;
				switch(el)
				{
					case 0x1150: types = new Type[] {typeof(UI)};		SetDataElement(ref m_ReferencedSOPClassUID, from, types); break;
					case 0x1155: types = new Type[] {typeof(UI)};		SetDataElement(ref m_ReferencedSOPInstanceUID, from, types); break;
				}
			}
		}

		public void Read(Sequence inputMsg)
		{
			// Only group 8 is read; elements in any other group are skipped.
			foreach(Group group in inputMsg)
			{
				ushort group_number = group.GroupNumber;
				switch(group_number)
				{
					case 8: ReadGroup0008(group); break;
				}
			}
		}

		public void Validate()
		{
			// Calls ValidateCount on both elements, class UID first.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
		}
	}
	/// <summary>
	/// Same behaviour as the RequestAttributesSequence collection, but it holds
	/// ReferencedStudySequence items and writes them under the ReferencedStudySequence tag.
	/// </summary>
	public class Collection
	{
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
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}
		public Item this[int index]
		{
			get
			{
				if(index < 0 || index >= m_Items.Count) 
				{
					string error = string.Format("Sequence ReferencedStudySequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (object)index, error);
				}

				return (Item)m_Items[index];
			}
			set
			{
				if(index < 0 || index >= m_Items.Count) 
				{
					string error = string.Format("Sequence ReferencedStudySequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (object)index, error);
				}

				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get	{ return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get	{ return m_Items.Count; }
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ReferencedStudySequence\r\n");
				int i = 0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item "+i.ToString()+"\r\n");
					i++;

					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception err)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, err);
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int count = m_Items.Count;
			for(int i = 0; i < count; i++)
			{
				this[i].Validate();
			}
		}

		public void Read(SQ inputSq)
		{
			foreach(Sequence inputMsg in inputSq)
			{
				// Each nested Sequence becomes a new Item, filled from its group 0x0008 elements
				// and then appended.
				Item item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}			
		}

		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(DicomTag.ReferencedStudySequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Error);
		}

		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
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
			m_Items.Clear();
		}

		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator(this);
		}

		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
	}
}
