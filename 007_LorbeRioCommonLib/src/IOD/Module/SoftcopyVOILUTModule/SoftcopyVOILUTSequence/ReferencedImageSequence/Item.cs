/*
 * Models one item of the referenced-image sequence as four data elements: two UIDs, a frame number
 * and a segment number. The constructor creates all four with their tags and Mandatory settings,
 * so the fields are never null after construction. Read walks the groups of an item's Sequence
 * and, by group and element number, hands each matching element to SetDataElement together with
 * the types it accepts. DoWrite works in the other direction, adding each field to an outgoing
 * item when its Mandatory setting and value count allow. Copy, CopyTo and Validate work on the
 * same four fields.
 */
using System;
using System.Reflection;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Config.Lib;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.ReferencedImageSequence
{
	public class Item:ItemBase
	{
		private UI                      m_ReferencedSOPClassUID;
		private UI                      m_ReferencedSOPInstanceUID;
		private IS                      m_ReferencedFrameNumber;
		private US                      m_ReferencedSegmentNumber;

        public UI ReferencedSOPClassUID
		{
			get { return m_ReferencedSOPClassUID; }
		}
		/// <summary>
		/// Empties the element and then sets exactly one value, so after this call Count is 1
		/// whatever the element held before.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Returns the given default when no value is held; the overload without a default throws
		/// ApplicationException in that case instead.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPClassUID[0];
		}
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				throw(new System.ApplicationException("ReferencedSOPClassUID is empty"));
			return m_ReferencedSOPClassUID[0];
		}

        public UI ReferencedSOPInstanceUID
		{
			get { return m_ReferencedSOPInstanceUID; }
		}
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPInstanceUID[0];
		}
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				throw(new System.ApplicationException("ReferencedSOPInstanceUID is empty"));
			return m_ReferencedSOPInstanceUID[0];
		}

        public IS ReferencedFrameNumber
		{
			get { return m_ReferencedFrameNumber; }
		}
		public void Set_ReferencedFrameNumber(string value)
		{
			m_ReferencedFrameNumber.Empty();
			m_ReferencedFrameNumber.Count = 1;
			m_ReferencedFrameNumber[0] = value;
		}
		public string GetFirst_ReferencedFrameNumber(string defaultValue)
		{
			if (m_ReferencedFrameNumber.Count == 0)
				return defaultValue;
			return m_ReferencedFrameNumber[0];
		}
		public string GetFirst_ReferencedFrameNumber()
		{
			if (m_ReferencedFrameNumber.Count == 0)
				throw(new System.ApplicationException("ReferencedFrameNumber is empty"));
			return m_ReferencedFrameNumber[0];
		}

        public US ReferencedSegmentNumber
		{
			get { return m_ReferencedSegmentNumber; }
		}
		/// <summary>
		/// The segment number is held as a ushort value, unlike the three string-valued elements
		/// above.
		/// </summary>
		public void Set_ReferencedSegmentNumber(ushort value)
		{
			m_ReferencedSegmentNumber.Empty();
			m_ReferencedSegmentNumber.Count = 1;
			m_ReferencedSegmentNumber[0] = value;
		}
		public ushort GetFirst_ReferencedSegmentNumber(ushort defaultValue)
		{
			if (m_ReferencedSegmentNumber.Count == 0)
				return defaultValue;
			return m_ReferencedSegmentNumber[0];
		}
		public ushort GetFirst_ReferencedSegmentNumber()
		{
			if (m_ReferencedSegmentNumber.Count == 0)
				throw(new System.ApplicationException("ReferencedSegmentNumber is empty"));
			return m_ReferencedSegmentNumber[0];
		}

		public Item()
		{
			Create();
		}
		/// <summary>
		/// Both UIDs are set to Req, and the frame and segment numbers to Optional; these settings
		/// are what DoWrite tests when deciding what to write.
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new UI((DicomTag)0x00081150);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
			m_ReferencedSOPInstanceUID = new UI((DicomTag)0x00081155);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
			m_ReferencedFrameNumber = new IS((DicomTag)0x00081160);
			m_ReferencedFrameNumber.Mandatory = Mandatories.Optional;
			m_ReferencedSegmentNumber = new US((DicomTag)0x0062000B);
			m_ReferencedSegmentNumber.Mandatory = Mandatories.Optional;

		}
		public void Write(SQ outputSq)
		{
			Sequence newItem = outputSq.AddItem();
			DoWrite (newItem);

		}
		public string Dump(string margin )
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Replaces each of the target's four elements with a copy of this item's element, so the
		/// elements built by the target's constructor are dropped; Copy applies this to a new Item.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			to.m_ReferencedFrameNumber = (IS)m_ReferencedFrameNumber.Copy();
			to.m_ReferencedSegmentNumber = (US)m_ReferencedSegmentNumber.Copy();
			return to;
		}
		public object Copy()
		{
			Item to = new Item();
			return CopyTo( to );
		}
        /// <summary>
        /// An element is skipped when it is marked DontSend; otherwise it is added if it holds a
        /// value, or if it is marked ReqEmpty even when empty. For example, a Req UID with Count 0
        /// is left out, while a ReqEmpty one with Count 0 is added.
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
		/// Only elements 0x1150, 0x1155 and 0x1160 of this group are taken, each into the field
		/// created with that tag; any other element is skipped.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase item in group)
			{
				ushort elem = item.Tag.Element;
				switch (elem)
				{
					case 0x1150:
						{
							Type[] types = { typeof(UI) }; ;
							SetDataElement(ref m_ReferencedSOPClassUID, item, types);
						}
						break;
					case 0x1155:
						{
							Type[] types = { typeof(UI) }; ;
							SetDataElement(ref m_ReferencedSOPInstanceUID, item, types);
						}
						break;
					case 0x1160:
						{
							Type[] types = { typeof(IS) }; ;
							SetDataElement(ref m_ReferencedFrameNumber, item, types);
						}
						break;
				}
			}
		}
		/// <summary>
		/// Only element 0x000B of this group is taken, into the segment number field; all other
		/// elements are skipped.
		/// </summary>
		private void ReadGroup0062(Group group)
		{
			foreach (DataElementBase item in group)
			{
				ushort elem = item.Tag.Element;
				switch (elem)
				{
					case 0x000B:
						{
							Type[] types = { typeof(US) }; ;
							SetDataElement(ref m_ReferencedSegmentNumber, item, types);
						}
						break;
				}
			}
		}
		/// <summary>
		/// Groups other than 0x0008 and 0x0062 are ignored. Any element missing from the input
		/// leaves its field as it was before, such as the empty element Create built.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 0x0008:
						{
							ReadGroup0008(group);
						}
						break;
					case 0x0062:
						{
							ReadGroup0062(group);
						}
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Checks each of the four elements in turn through its own ValidateCount.
		/// </summary>
		public void Validate()
		{
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_ReferencedFrameNumber.ValidateCount();
			m_ReferencedSegmentNumber.ValidateCount();
		}

	}

}
