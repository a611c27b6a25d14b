/*
 * Holds one ReferencedImageSequence item and the ordered list of such items. Each item carries a
 * referenced SOP class UID and instance UID plus optional frame and segment numbers. Create builds
 * the four elements with their Mandatory settings. Read fills them by group and element number,
 * DoWrite emits the ones that qualify into a Sequence, and Validate checks each element's value
 * count. The Collection wraps its items in an SQ tagged ReferencedImageSequence on write and
 * builds one Item per SQ item on read.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

using LorbeRio.Logger;

using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.ReferencedImageSequence
{
	public class Item : ItemBase
	{
		UI m_ReferencedSOPClassUID;
		public UI ReferencedSOPClassUID { get { return m_ReferencedSOPClassUID; } }
		/// <summary>
		/// Replaces all existing values with the single value given: calling it with "1.2" and then
		/// "1.3" leaves only "1.3".
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when no value is stored; the parameterless overload throws
		/// ApplicationException instead.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			return m_ReferencedSOPClassUID.Count == 0 ? defaultValue : m_ReferencedSOPClassUID[0];
		}
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				throw new ApplicationException("ReferencedSOPClassUID is empty");
			return m_ReferencedSOPClassUID[0];
		}
		UI m_ReferencedSOPInstanceUID;
		public UI ReferencedSOPInstanceUID { get { return m_ReferencedSOPInstanceUID; } }
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			return m_ReferencedSOPInstanceUID.Count == 0 ? defaultValue : m_ReferencedSOPInstanceUID[0];
		}
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			return m_ReferencedSOPInstanceUID[0];
		}
		/// <summary>
		/// This is an IS element, so the frame number is set and read as a string: frame 3 is
		/// passed as "3".
		/// </summary>
		IS m_ReferencedFrameNumber;
		public IS ReferencedFrameNumber { get { return m_ReferencedFrameNumber; } }
		public void Set_ReferencedFrameNumber(string value)
		{
			m_ReferencedFrameNumber.Empty();
			m_ReferencedFrameNumber.Count = 1;
			m_ReferencedFrameNumber[0] = value;
		}
		public string GetFirst_ReferencedFrameNumber(string defaultValue)
		{
			return m_ReferencedFrameNumber.Count == 0 ? defaultValue : m_ReferencedFrameNumber[0];
		}
		public string GetFirst_ReferencedFrameNumber()
		{
			if (m_ReferencedFrameNumber.Count == 0)
				throw new ApplicationException("ReferencedFrameNumber is empty");
			return m_ReferencedFrameNumber[0];
		}
		/// <summary>
		/// Unlike the other three elements, this one holds UInt16 values directly and is read from
		/// group 0x62, not 0x08.
		/// </summary>
		US m_ReferencedSegmentNumber;
		public US ReferencedSegmentNumber { get { return m_ReferencedSegmentNumber; } }
		public void Set_ReferencedSegmentNumber(UInt16 value)
		{
			m_ReferencedSegmentNumber.Empty();
			m_ReferencedSegmentNumber.Count = 1;
			m_ReferencedSegmentNumber[0] = value;
		}
		public UInt16 GetFirst_ReferencedSegmentNumber(UInt16 defaultValue)
		{
			return m_ReferencedSegmentNumber.Count == 0 ? defaultValue : m_ReferencedSegmentNumber[0];
		}
		public UInt16 GetFirst_ReferencedSegmentNumber()
		{
			if (m_ReferencedSegmentNumber.Count == 0)
				throw new ApplicationException("ReferencedSegmentNumber is empty");
			return m_ReferencedSegmentNumber[0];
		}
		public Item()
		{
			Create();
		}
		/// <summary>
		/// The two UIDs are marked Req and the two numbers Optional. DoWrite treats Req and
		/// Optional alike and writes an element only when it holds a value; only ReqEmpty forces an
		/// empty element out.
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new UI(DicomTag.ReferencedSOPClassUID);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
			m_ReferencedSOPInstanceUID = new UI(DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
			m_ReferencedFrameNumber = new IS(DicomTag.ReferencedFrameNumber);
			m_ReferencedFrameNumber.Mandatory = Mandatories.Optional;
			m_ReferencedSegmentNumber = new US(DicomTag.ReferencedSegmentNumber);
			m_ReferencedSegmentNumber.Mandatory = Mandatories.Optional;
		}
		public void Write(SQ outputSq)
		{
			Sequence sq;
			sq = outputSq.AddItem();
			DoWrite(sq);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Overwrites all four element fields of `to` with each element's Copy and returns `to`.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			to.m_ReferencedFrameNumber = (IS)m_ReferencedFrameNumber.Copy();
			to.m_ReferencedSegmentNumber = (US)m_ReferencedSegmentNumber.Copy();
			return to;
		}
		public object Copy() { return this.CopyTo(new Item()); }
		/// <summary>
		/// Elements are added in a fixed order: class UID, instance UID, frame number, segment
		/// number. DontSend never writes an element, ReqEmpty writes it even when empty, and any
		/// other setting writes it only when Count is above zero. For example, if only the class
		/// UID holds a value, exactly one element is written.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
			}
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
			}
			if (m_ReferencedFrameNumber.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedFrameNumber.Mandatory == Mandatories.ReqEmpty || m_ReferencedFrameNumber.Count > 0)
					outputMsg.Add(m_ReferencedFrameNumber, Sequence.DupFlag.Replace);
			}
			if (m_ReferencedSegmentNumber.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSegmentNumber.Mandatory == Mandatories.ReqEmpty || m_ReferencedSegmentNumber.Count > 0)
					outputMsg.Add(m_ReferencedSegmentNumber, Sequence.DupFlag.Replace);
			}
		}
		/// <summary>
		/// Three elements of group 0x08 are recognised: 0x1150 and 0x1155 map to the class and
		/// instance UIDs, and 0x1160 maps to the frame number. Each passes a one-entry okTypes list
		/// naming the expected class. Other elements are ignored.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			Type[] okTypes;
			foreach (DataElementBase t in group)
			{
				switch (t.Tag.Element)
				{
					case 0x1150:
					{
						okTypes = new Type[] {
							typeof(UI)
						};
						SetDataElement(ref m_ReferencedSOPClassUID, t, okTypes); 
					}
					break;
					case 0x1155:
					{
						okTypes = new Type[] {
							typeof(UI)
						};
						SetDataElement(ref m_ReferencedSOPInstanceUID, t, okTypes); 
					}
					break;
					case 0x1160:
					{
						okTypes = new Type[] {
							typeof(IS)
						};
						SetDataElement(ref m_ReferencedFrameNumber, t, okTypes); 
					}
					break;
				}
			}
		}
		/// <summary>
		/// Only element 0x0B is recognised here; it maps to the segment number, with US as the
		/// expected class.
		/// </summary>
		private void ReadGroup0062(Group group)
		{
			Type[] okTypes;
			foreach (DataElementBase t in group)
			{
				switch (t.Tag.Element)
				{
					case 0xB:
					{
						okTypes = new Type[] {
							typeof(US)
						};
						SetDataElement(ref m_ReferencedSegmentNumber, t, okTypes); 
					}
					break;
				}
			}
		}
		/// <summary>
		/// Any group other than 0x08 and 0x62 is skipped, so its elements leave the item unchanged.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x8:
					{
						ReadGroup0008(group);
					}
					break;
					case 0x62:
					{
						ReadGroup0062(group);
					}
					break;
				}
			}
		}
		/// <summary>
		/// All four elements are checked in turn, whether or not they hold values.
		/// </summary>
		public void Validate()
		{
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_ReferencedFrameNumber.ValidateCount();
			m_ReferencedSegmentNumber.ValidateCount();
		}
	}
	/// <summary>
	/// An ordered list of Items backed by an untyped ArrayList. Only Append and Read add items; the
	/// indexer can replace an item but not add one.
	/// </summary>
	public class Collection
	{
		ArrayList m_Items = new ArrayList();
		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count-1. On an empty collection every index, 0
				// included, throws ArgumentOutOfRangeException.
				if (index < 0 || index >= m_Items.Count)
				{
					string e = string.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, e);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string e = string.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, e);
				}
				m_Items[index] = value;
			}
		}
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; } }
		/// <summary>
		/// Creates an Item with its default Mandatory settings, appends it at the end and returns
		/// it for the caller to fill.
		/// </summary>
		public Item Append()
		{
			Item o;
			o = new Item();
			return Append(o);
		}
		/// <summary>
		/// The given instance itself is stored, so later changes made through the caller's
		/// reference show in the collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count { get { return m_Items.Count; } }
		public string Dump(string margin)
		{
			StringBuilder dump;
			int index;
			string retVal;
			try
			{
				dump = new StringBuilder();
				dump.Append(margin + "ReferencedImageSequence\r\n");
				index = 0;
				foreach (Item item in m_Items)
				{
					dump.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					dump.Append(margin + "  " + item.Dump(margin + "    "));
				}
				retVal = dump.ToString();
			}
			catch (Exception e)
			{
				// Errors while building the text are logged only when the Error level is enabled;
				// the caller then gets a fixed marker string.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				retVal = "*** Dump Error ***";
			}
			return retVal;
		}
		public void Validate()
		{
			int count;
			int i;
			count = m_Items.Count;
			for (i = 0; i < count; i++)
			{
				this[i].Validate();
			}
		}
		/// <summary>
		/// Builds one Item per SQ item and appends it after any items already held; existing items
		/// are not cleared.
		/// </summary>
		public void Read(SQ inputSq)
		{
			Item o;
			foreach (Sequence sequence in inputSq)
			{
				o = new Item();
				o.Read(sequence);
				m_Items.Add(o);
			}
		}
		/// <summary>
		/// Each Item adds its own new SQ item to outputSq, so item order in the SQ matches
		/// collection order.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item t in m_Items)
			{
				t.Write(outputSq);
			}
		}
		/// <summary>
		/// Builds a new SQ tagged ReferencedImageSequence, fills it, and then adds it to outputMsg
		/// with DupFlag.Replace. An empty collection still produces an empty SQ here.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outSq;
			outSq = new SQ(DicomTag.ReferencedImageSequence);
			Write(outSq);
			outputMsg.Add(outSq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Adds copies after whatever `to` already holds. Copy starts from an empty collection, so
		/// its result has the same Count, but Mandatory is not carried over and starts as
		/// Unspecified.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item t in m_Items)
			{
				to.m_Items.Add(t.Copy());
			}
			return to;
		}
		public Collection Copy() { return this.CopyTo(new Collection()); }
		/// <summary>
		/// Removes every item but leaves Mandatory as it was.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		/// <summary>
		/// Supports foreach through MoveNext and Current. Starting at -1 makes the first MoveNext
		/// land on index 0. Current goes through the checked indexer, so reading it before MoveNext
		/// or past the end throws ArgumentOutOfRangeException.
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
				return nIndex < m_Collection.Count;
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
