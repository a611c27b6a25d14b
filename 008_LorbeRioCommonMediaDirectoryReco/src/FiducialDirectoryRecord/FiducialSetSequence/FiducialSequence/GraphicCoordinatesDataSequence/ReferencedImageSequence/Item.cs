/*
 * Models one referenced-image entry with two UID elements, a frame number and a segment number,
 * each a library data element whose Mandatory level is set in Create. Read passes groups 0x0008
 * and 0x0062 of an incoming sequence item to readers that match element numbers to fields. DoWrite
 * adds each field to an output item when its Mandatory rule allows. Set_ methods store a single
 * value, and GetFirst_ methods return the first value or, when the element is empty, either a
 * default or an exception.
 */
using System;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.ReferencedImageSequence
{
	using LorbeRio.Common.Lib.DataElement;
	public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
	{
		private UI 		m_ReferencedSOPClassUID;
		private UI 		m_ReferencedSOPInstanceUID;
		private IS 		m_ReferencedFrameNumber;
		private US 		m_ReferencedSegmentNumber;


		public UI ReferencedSOPClassUID
		{
			get { return m_ReferencedSOPClassUID; }
		}
		public void Set_ReferencedSOPClassUID(string value)
		{
			// Empty followed by Count = 1 means any earlier values, such as several read from
			// input, are dropped and only this one UID remains.
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Returns the caller's default when nothing is stored; only the first value is ever
		/// returned, even if more were read.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if(m_ReferencedSOPClassUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedSOPClassUID[0];
		}
		public string GetFirst_ReferencedSOPClassUID()
		{
			if(m_ReferencedSOPClassUID.Count == 0)
			{
				throw new System.ApplicationException("ReferencedSOPClassUID is empty");
			}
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
			if(m_ReferencedSOPInstanceUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedSOPInstanceUID[0];
		}
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if(m_ReferencedSOPInstanceUID.Count == 0)
			{
				throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
			}
			return m_ReferencedSOPInstanceUID[0];
		}
		public IS ReferencedFrameNumber
		{
			get { return m_ReferencedFrameNumber; }
		}
		/// <summary>
		/// Takes a string, matching the IS element's value type; like the other setters, it leaves
		/// exactly one value.
		/// </summary>
		public void Set_ReferencedFrameNumber(string value)
		{
			m_ReferencedFrameNumber.Empty();
			m_ReferencedFrameNumber.Count = 1;
			m_ReferencedFrameNumber[0] = value;
		}
		public string GetFirst_ReferencedFrameNumber(string defaultValue)
		{
			if(m_ReferencedFrameNumber.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedFrameNumber[0];
		}
		public string GetFirst_ReferencedFrameNumber()
		{
			if(m_ReferencedFrameNumber.Count == 0)
			{
				throw new System.ApplicationException("ReferencedFrameNumber is empty");
			}
			return m_ReferencedFrameNumber[0];
		}
		public US ReferencedSegmentNumber
		{
			get { return m_ReferencedSegmentNumber; }
		}
		/// <summary>
		/// Takes a ushort, so the parameter type limits segment numbers to 0..65535.
		/// </summary>
		public void Set_ReferencedSegmentNumber(ushort value)
		{
			m_ReferencedSegmentNumber.Empty();
			m_ReferencedSegmentNumber.Count = 1;
			m_ReferencedSegmentNumber[0] = value;
		}
		public ushort GetFirst_ReferencedSegmentNumber(ushort defaultValue)
		{
			if(m_ReferencedSegmentNumber.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedSegmentNumber[0];
		}
		public ushort GetFirst_ReferencedSegmentNumber()
		{
			if(m_ReferencedSegmentNumber.Count == 0)
			{
				throw new System.ApplicationException("ReferencedSegmentNumber is empty");
			}
			return m_ReferencedSegmentNumber[0];
		}

		public Item() 
		{ 
			Create();
		}

		private void Create() 
		{
			// The two UIDs are Req and the frame and segment numbers are Optional; DoWrite reads
			// these levels to decide what goes into the output.
			m_ReferencedSOPClassUID = new UI((DicomTag) 528720);
			m_ReferencedSOPClassUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			m_ReferencedSOPInstanceUID = new UI((DicomTag) 528725);
			m_ReferencedSOPInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			m_ReferencedFrameNumber = new IS((DicomTag) 528736);
			m_ReferencedFrameNumber.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ReferencedSegmentNumber = new US((DicomTag) 6422539);
			m_ReferencedSegmentNumber.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		}

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			// Each element is copied through its own Copy and cast back, replacing all four fields
			// of 'to' with the returned copies.
			to.m_ReferencedSOPClassUID =  (UI) m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID =  (UI) m_ReferencedSOPInstanceUID.Copy();
			to.m_ReferencedFrameNumber =  (IS) m_ReferencedFrameNumber.Copy();
			to.m_ReferencedSegmentNumber =  (US) m_ReferencedSegmentNumber.Copy();
			return to;
		}

		public new object Copy()
		{
			return CopyTo(new Item());
		}

		#region Private Methods

		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Each field is written only if its level is not DontSend and it is ReqEmpty or
			// non-empty; an Optional frame number with no value is left out, and a Req UID with no
			// value is also left out rather than written empty.
			if(m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
			}
			if(m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
			}
			if(m_ReferencedFrameNumber.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferencedFrameNumber.Mandatory == Mandatories.ReqEmpty || m_ReferencedFrameNumber.Count > 0)
					outputMsg.Add(m_ReferencedFrameNumber, Sequence.DupFlag.Replace);
			}
			if(m_ReferencedSegmentNumber.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferencedSegmentNumber.Mandatory == Mandatories.ReqEmpty || m_ReferencedSegmentNumber.Count > 0)
					outputMsg.Add(m_ReferencedSegmentNumber, Sequence.DupFlag.Replace);
			}
		}

		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase elem in group)
			{
				ushort element = elem.Tag.Element;
				// Element numbers 4432, 4437 and 4448 map to the class UID, the instance UID and
				// the frame number, each with one allowed type; other elements in the group are
				// ignored.
				switch(element)
				{
					case 4432:
					{
						Type[] thisTypes = {typeof(LorbeRio.Common.Lib.DataElement.UI)};
						// Passed by ref so the base SetDataElement can put the incoming element in
						// place of the field.
						SetDataElement(ref m_ReferencedSOPClassUID, elem, thisTypes);
						break;
					}
					case 4437:
					{
						Type[] thisTypes = {typeof(LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement(ref m_ReferencedSOPInstanceUID, elem, thisTypes);
						break;
					}
					case 4448:
					{
						Type[] thisTypes = {typeof(LorbeRio.Common.Lib.DataElement.IS)};
						SetDataElement(ref m_ReferencedFrameNumber, elem, thisTypes);
						break;
					}
				}
			}
		}
		private void ReadGroup0062(Group group)
		{
			foreach(DataElementBase elem in group)
			{
				ushort element = elem.Tag.Element;
				// Only element 11 of group 0x0062 is used, for the segment number; the rest of the
				// group is skipped.
				if(element != 11)
					continue;
				{
					Type[] thisTypes = {typeof(LorbeRio.Common.Lib.DataElement.US)};
					SetDataElement(ref m_ReferencedSegmentNumber, elem, thisTypes);
				}
			}
		}

		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				// Groups are handled in the order the input yields them; groups other than 0x0008
				// and 0x0062 are ignored, so those fields keep their Create defaults.
				switch(group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0062:
						ReadGroup0062(group);
						break;
				}
			}
		}

		/// <summary>
		/// Validate module against the standard.
		/// </summary>
		/// <remarks>
		/// This method is used for validation, it should check mandatory elements only.
		/// <para>An exception will be thrown if the module is in an inconsistent state.</para>
		/// </remarks>
		public void Validate()
		{
			// All four counts are checked in field order; if one check throws, the later fields
			// are not checked.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_ReferencedFrameNumber.ValidateCount();
			m_ReferencedSegmentNumber.ValidateCount();
		}

		#endregion
	}
}
