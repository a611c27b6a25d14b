/*
 * Holds one item of the referenced-image sequence: two UIDs, a frame number and a segment number,
 * each a typed data element carrying its own tag and Mandatory setting. The constructor builds all
 * four through Create, so every accessor and setter can assume the fields are non-null. Read walks
 * the groups of an incoming item and routes groups 0008 and 0062 to helpers that match element
 * numbers and hand the element to SetDataElement from ItemBase. Write asks the SQ for a new item,
 * and DoWrite fills it, choosing each element by its Mandatory flag. Copy builds a fresh Item and
 * lets CopyTo overwrite its fields.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.ReferencedImageSequence
{
	public class Item:ItemBase
	{
		//Data element
		private UI 	m_ReferencedSOPClassUID;

		///<summary>SOP Class UID of the referenced image.</summary>
		///<value>UID is the param</value>
		public UI ReferencedSOPClassUID
		{
			get { return m_ReferencedSOPClassUID; }
		}
		/// <summary>
		/// Empty runs first and the count is then set to one, so after the call the element holds
		/// just the given string.
		/// </summary>
		public void Set_ReferencedSOPClassUID (string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID [0] = value;
		}
		/// <summary>
		/// Returns defaultValue instead of throwing when nothing is stored; when several values are
		/// held, only the first is returned.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID (string defaultValue)
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPClassUID [0];
		}
		public string GetFirst_ReferencedSOPClassUID ()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				throw new System.ApplicationException ("ReferencedSOPClassUID is empty");
			return m_ReferencedSOPClassUID [0];
		}
		
		//Data element
		private UI 	m_ReferencedSOPInstanceUID;

		///<summary>Instance UID of the referenced image.  Specify multiple UIDs where fiducials listed apply to more than one frame in multi-frame image,  or if fiducials are applicable to more than one image instance.</summary>
		///<value>UID is the param</value>
		public UI ReferencedSOPInstanceUID
		{
			get { return m_ReferencedSOPInstanceUID; }
		}
		/// <summary>
		/// Calling this on an element read with several instance UIDs leaves only the one passed
		/// in; to keep several, work through the ReferencedSOPInstanceUID element itself.
		/// </summary>
		public void Set_ReferencedSOPInstanceUID (string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID [0] = value;
		}
		public string GetFirst_ReferencedSOPInstanceUID (string defaultValue)
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPInstanceUID [0];
		}
		public string GetFirst_ReferencedSOPInstanceUID ()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				throw new System.ApplicationException ("ReferencedSOPInstanceUID is empty");
			return m_ReferencedSOPInstanceUID [0];
		}
		
		//Data element
		private IS 	m_ReferencedFrameNumber;

		///<summary>Zero-based frame number of referenced image, if referenced image is a multiframe image, and fiducials listed relate to single frame only.</summary>
		///<value>IS is the param</value>
		public IS ReferencedFrameNumber
		{
			get { return m_ReferencedFrameNumber; }
		}
		/// <summary>
		/// The frame number is an IS element, so the setter and getters deal in strings: a caller
		/// passes "3", not 3.
		/// </summary>
		public void Set_ReferencedFrameNumber (string value)
		{
			m_ReferencedFrameNumber.Empty();
			m_ReferencedFrameNumber.Count = 1;
			m_ReferencedFrameNumber [0] = value;
		}
		public string GetFirst_ReferencedFrameNumber (string defaultValue)
		{
			if (m_ReferencedFrameNumber.Count == 0)
				return defaultValue;
			return m_ReferencedFrameNumber [0];
		}
		public string GetFirst_ReferencedFrameNumber ()
		{
			if (m_ReferencedFrameNumber.Count == 0)
				throw new System.ApplicationException ("ReferencedFrameNumber is empty");
			return m_ReferencedFrameNumber [0];
		}
		
		//Data element
		private US 	m_ReferencedSegmentNumber;

		///<summary>Segment number of referenced image, if referenced image is a segmentation object instance,  and fiducials listed relate to a single segment in that segmentation object instance.</summary>
		///<value>US is the param</value>
		public US ReferencedSegmentNumber
		{
			get { return m_ReferencedSegmentNumber; }
		}
		/// <summary>
		/// Unlike the frame number, the segment number is a US element and is set and read as a
		/// ushort.
		/// </summary>
		public void Set_ReferencedSegmentNumber (ushort value)
		{
			m_ReferencedSegmentNumber.Empty();
			m_ReferencedSegmentNumber.Count = 1;
			m_ReferencedSegmentNumber [0] = value;
		}
		public ushort GetFirst_ReferencedSegmentNumber (ushort defaultValue)
		{
			if (m_ReferencedSegmentNumber.Count == 0)
				return defaultValue;
			return m_ReferencedSegmentNumber [0];
		}
		public ushort GetFirst_ReferencedSegmentNumber ()
		{
			if (m_ReferencedSegmentNumber.Count == 0)
				throw new System.ApplicationException ("ReferencedSegmentNumber is empty");
			return m_ReferencedSegmentNumber [0];
		}

		public Item ()
		{
			Create();	
		}

		private void Create()
		{
			//Data element
			m_ReferencedSOPClassUID =	new UI (DicomTag.ReferencedSOPClassUID);
			// Both UIDs are marked Req and the other two Optional. DoWrite does not tell Req from
			// Optional: it writes either kind only when it holds a value.
			m_ReferencedSOPClassUID.Mandatory =	Mandatories.Req;
			
			//Data element
			m_ReferencedSOPInstanceUID =	new UI (DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory =	Mandatories.Req;
			
			//Data element
			m_ReferencedFrameNumber =	new IS (DicomTag.ReferencedFrameNumber);
			m_ReferencedFrameNumber.Mandatory =	Mandatories.Optional;
			
			//Data element
			m_ReferencedSegmentNumber =	new US (DicomTag.ReferencedSegmentNumber);
			m_ReferencedSegmentNumber.Mandatory =	Mandatories.Optional;
		}
		public void Write (SQ outputSq)
		{
			// AddItem adds one new item to the SQ for each call. Collection.Write calls this once
			// per stored Item, so items keep their order in the output.
			Sequence outputMsg =	outputSq.AddItem();
			DoWrite (outputMsg);
		}
		public string Dump (string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// The target's four elements are replaced by the results of each element's Copy, not
		/// merged. Anything the target held before is discarded.
		/// </summary>
		public Item CopyTo (Item to)
		{
			//Data element
			to.m_ReferencedSOPClassUID = (UI) m_ReferencedSOPClassUID.Copy ();
			
			//Data element
			to.m_ReferencedSOPInstanceUID = (UI) m_ReferencedSOPInstanceUID.Copy ();
			
			//Data element
			to.m_ReferencedFrameNumber = (IS) m_ReferencedFrameNumber.Copy ();
			
			//Data element
			to.m_ReferencedSegmentNumber = (US) m_ReferencedSegmentNumber.Copy ();
			return to;
		}
		public object Copy ()
		{
			return CopyTo (new Item());
		}
		/// <summary>
		/// For each element, DontSend is never written and ReqEmpty is written even with no values.
		/// Any other setting is written only when Count &gt; 0; for example, an Optional frame
		/// number with no value is left out.
		/// </summary>
		public void DoWrite (Sequence outputMsg)
		{
			//Data elements with SetValue and GetValue

			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
					outputMsg.Add (m_ReferencedSOPClassUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
			}

			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
					outputMsg.Add (m_ReferencedSOPInstanceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
			}

			if (m_ReferencedFrameNumber.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedFrameNumber.Mandatory == Mandatories.ReqEmpty || m_ReferencedFrameNumber.Count > 0)
					outputMsg.Add (m_ReferencedFrameNumber, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
			}

			if (m_ReferencedSegmentNumber.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSegmentNumber.Mandatory == Mandatories.ReqEmpty || m_ReferencedSegmentNumber.Count > 0)
					outputMsg.Add (m_ReferencedSegmentNumber, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
			}
		}
		void ReadGroup0008 (Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				// Read has already chosen the group, so only the element part of the tag is
				// switched on. The case labels are the decimal forms of the hex numbers in the
				// trailing comments, e.g. 0x1150 = 4432, and elements with no case are ignored.
				ushort element = dataElement.Tag.Element;
				switch (element)
				{
					case 4432: // 0008,1150
						{
							Type[] types = { typeof (UI) };
							// Passing the field by ref lets SetDataElement replace the field
							// itself; the one-entry types array names UI as the type given for
							// this tag.
							SetDataElement (ref m_ReferencedSOPClassUID, dataElement, types);
						}
						break;
					case 4437: // 0008,1155
						{
							Type[] types = { typeof (UI) };
							SetDataElement (ref m_ReferencedSOPInstanceUID, dataElement, types);
						}
						break;
					case 4448: // 0008,1160
						{
							Type[] types = { typeof (IS) };
							SetDataElement (ref m_ReferencedFrameNumber, dataElement, types);
						}
						break;
				}
			}
		}
		void ReadGroup0062 (Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				ushort element = dataElement.Tag.Element;
				switch (element)
				{
					case 11: // 0062,000b
						{
							Type[] types = { typeof (US) };
							SetDataElement (ref m_ReferencedSegmentNumber, dataElement, types);
						}
						break;
				}
			}
		}
		public void Read (Sequence inputMsg)
		{
			//Groups
			foreach (Group group in inputMsg)
			{
				// Group numbers are compared in decimal: 8 is 0008 and 98 is 0062. Group 0 and any
				// other group fall through, so their elements are not read into this item.
				switch ((ushort) group.GroupNumber) 
				{
					case 0:	// 0 No group
						break;
					case 8: //0008
						ReadGroup0008 (group);
						break;
					case 98: //0062
						ReadGroup0062 (group);
						break;
				}
			}					
		}
		public void Validate ()
		{
			// Each element checks its own count in declaration order; an exception from one stops
			// the checks that follow it.
			m_ReferencedSOPClassUID.ValidateCount ();
			m_ReferencedSOPInstanceUID.ValidateCount ();
			m_ReferencedFrameNumber.ValidateCount ();
			m_ReferencedSegmentNumber.ValidateCount ();
		}
	}
}
