/*
 * Holds one item of a referenced-image sequence: two UIDs, a frame number, a segment number and a
 * nested purpose-of-reference collection, each built with its tag and Mandatory setting in Create.
 * Read walks the groups of an item Sequence and hands groups 0008, 0062 and 0040 to per-group
 * readers, which match element numbers and pass the matching field by ref to SetDataElement
 * together with the allowed types. DoWrite sends the fields back into a Sequence under a shared
 * Mandatory rule, and Write first adds a fresh item to an SQ so that each Item becomes one item of
 * the sequence. CopyTo and Copy give the target separate element objects, and the Set_ and
 * GetFirst_ helpers treat each element as holding a single value.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence
{
	/// <summary>
	/// One item of the referenced image sequence; the owning Collection creates one per input item
	/// in Read and calls Write on each in order when writing.
	/// </summary>
	public class Item : ItemBase
	{
		#region Variables
		/// <summary>
		///  General Reference rendition used: references the SOP Class UID of the SOP instance.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPClassUID;
		/// <summary>
		///  General Reference rendition used: references the SOP Instance UID of the SOP instance.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPInstanceUID;
		/// <summary>
		/// Identifies the frame numbers within the Multi-frame Image SOP Instance to which the reference applies.
		/// Zero or more values for this attribute shall not be present if the entire Multi-frame SOP Instance is referenced
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.IS m_ReferencedFrameNumber;
		/// <summary>
		/// Identifies the Segment(s) within a Segmentation Image to which the reference applies. Required if the Referenced SOP Class UID is Segmentation Storage.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.US m_ReferencedSegmentNumber;
		/// <summary>
		/// PurposeOfReferenceCodeSequence
		/// </summary>
		private LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence.PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;
		#endregion Variables

		#region Properties
		/// <summary>
		/// Returns the live element object rather than a copy of its value, so changes made through
		/// it are what DoWrite later sends.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPClassUID
		{
			get
			{
				return m_ReferencedSOPClassUID;
			}
		}
		/// <summary>
		/// Empty drops any earlier values and Count = 1 leaves one slot for index 0; an element
		/// holding two UIDs ends up holding only the new one.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Reads only index 0, so any further values are ignored; with no values the caller's
		/// default comes back instead of an exception.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if (m_ReferencedSOPClassUID.Count == 0) return defaultValue;
			return m_ReferencedSOPClassUID[0];
		}
		/// <summary>
		/// Use this overload where an empty element is an error; it throws ApplicationException
		/// instead of returning a default.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0) throw new ApplicationException("ReferencedSOPClassUID is empty");
			return m_ReferencedSOPClassUID[0];
		}

		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPInstanceUID
		{
			get
			{
				return m_ReferencedSOPInstanceUID;
			}
		}
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if (m_ReferencedSOPInstanceUID.Count == 0) return defaultValue;
			return m_ReferencedSOPInstanceUID[0];
		}
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0) throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			return m_ReferencedSOPInstanceUID[0];
		}

		public LorbeRio.Common.Lib.DataElement.IS ReferencedFrameNumber
		{
			get
			{
				return m_ReferencedFrameNumber;
			}
		}
		/// <summary>
		/// The frame number is kept as a string, for example "3", because the element is of type
		/// IS; it is not parsed here.
		/// </summary>
		public void Set_ReferencedFrameNumber(string value)
		{
			m_ReferencedFrameNumber.Empty();
			m_ReferencedFrameNumber.Count = 1;
			m_ReferencedFrameNumber[0] = value;
		}
		public string GetFirst_ReferencedFrameNumber(string defaultValue)
		{
			if (m_ReferencedFrameNumber.Count == 0) return defaultValue;
			return m_ReferencedFrameNumber[0];
		}
		public string GetFirst_ReferencedFrameNumber()
		{
			if (m_ReferencedFrameNumber.Count == 0) throw new ApplicationException("ReferencedFrameNumber is empty");
			return m_ReferencedFrameNumber[0];
		}

		public LorbeRio.Common.Lib.DataElement.US ReferencedSegmentNumber
		{
			get
			{
				return m_ReferencedSegmentNumber;
			}
		}
		/// <summary>
		/// Unlike the string setters, the segment number is stored as a ushort value.
		/// </summary>
		public void Set_ReferencedSegmentNumber(ushort value)
		{
			m_ReferencedSegmentNumber.Empty();
			m_ReferencedSegmentNumber.Count = 1;
			m_ReferencedSegmentNumber[0] = value;
		}
		public ushort GetFirst_ReferencedSegmentNumber(ushort defaultValue)
		{
			if (m_ReferencedSegmentNumber.Count == 0) return defaultValue;
			return m_ReferencedSegmentNumber[0];
		}
		public ushort GetFirst_ReferencedSegmentNumber()
		{
			if (m_ReferencedSegmentNumber.Count == 0) throw new ApplicationException("ReferencedSegmentNumber is empty");
			return m_ReferencedSegmentNumber[0];
		}

		public LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence.PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
		{
			get
			{
				return m_PurposeOfReferenceCodeSequence;
			}
		}
		/// <summary>
		/// Creates the first item only when the collection is empty, so repeated calls return that
		/// same item and never append a second one.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence.PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
		{
			if (m_PurposeOfReferenceCodeSequence.Count == 0) m_PurposeOfReferenceCodeSequence.Append();
			return m_PurposeOfReferenceCodeSequence[0];
		}
		public LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
		{
			if (m_PurposeOfReferenceCodeSequence.Count == 0) throw new ApplicationException("PurposeOfReferenceCodeSequence is empty");
			return m_PurposeOfReferenceCodeSequence[0];
		}
		/// <summary>
		/// Returns the given default when the collection is empty; otherwise it returns the first
		/// item only, even when more are present.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence(LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence.PurposeOfReferenceCodeSequence.Item defaultValue)
		{
			if (m_PurposeOfReferenceCodeSequence.Count == 0) return defaultValue;
			return m_PurposeOfReferenceCodeSequence[0];
		}

		#endregion Properties
		/// <summary>
		/// Constructor - Create internal variables.
		/// </summary>
		public Item() { Create(); }
		/// <summary>
		/// Called once by the constructor; the two UIDs are Req while frame and segment numbers are
		/// Optional, and DoWrite and Validate read these settings.
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI((DicomTag)0x00081150u);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;

			m_ReferencedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI((DicomTag)0x00081155u);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;

			m_ReferencedFrameNumber = new LorbeRio.Common.Lib.DataElement.IS((DicomTag)0x00081160u);
			m_ReferencedFrameNumber.Mandatory = Mandatories.Optional;

			m_ReferencedSegmentNumber = new LorbeRio.Common.Lib.DataElement.US((DicomTag)0x0062000Bu);
			m_ReferencedSegmentNumber.Mandatory = Mandatories.Optional;

			// The nested collection keeps whatever Mandatory value it starts with, so DoWrite
			// writes it only when it has items unless that value is changed later.
			m_PurposeOfReferenceCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence.PurposeOfReferenceCodeSequence.Collection();
		}
		/// <summary>
		/// AddItem runs before DoWrite, so every call adds one new item to outputSq; calling it
		/// twice for the same Item writes it twice.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		#region Dump Functions
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		#endregion Dump Functions

		#region Copying Functions
		/// <summary>
		/// CopyTo - Copy one to another.
		/// </summary>
		/// <param name="to">Output instance.</param>
		public Item CopyTo(Item to)
		{
      // The target's fields are replaced, not merged, so values already held by 'to' are lost.
      to.m_ReferencedSOPClassUID = (LorbeRio.Common.Lib.DataElement.UI)m_ReferencedSOPClassUID.Copy();
      to.m_ReferencedSOPInstanceUID = (LorbeRio.Common.Lib.DataElement.UI)m_ReferencedSOPInstanceUID.Copy();
      to.m_ReferencedFrameNumber = (LorbeRio.Common.Lib.DataElement.IS)m_ReferencedFrameNumber.Copy();
      to.m_ReferencedSegmentNumber = (LorbeRio.Common.Lib.DataElement.US)m_ReferencedSegmentNumber.Copy();
      // The copied collection receives copies of each of its items, so edits on the copy do not
      // reach this item's nested entries.
      to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();
 
			return to;
		}
		/// <summary>
		/// Copy - Create a copy of this item.
		/// </summary>
		public object Copy()
		{
			// Returns object, so callers such as the owning Collection store it as is or cast it
			// back to Item.
			return CopyTo(new Item());
		}
		#endregion // Copying Functions

		/// <summary>
		/// DoWrite - Write the defined groups from the DICOM data set. This assembles
		/// the DataElements into their respective group and element sequences.
		/// </summary>
		/// <param name="outputMsg">Output data</param>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Each field follows the same rule: DontSend suppresses it; otherwise it is written
			// when ReqEmpty or when it has at least one value. A Req UID with zero values is
			// therefore left out.
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPClassUID.Count > 0))
					outputMsg.Add(m_ReferencedSOPClassUID,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPInstanceUID.Count > 0))
					outputMsg.Add(m_ReferencedSOPInstanceUID,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ReferencedFrameNumber.Mandatory != Mandatories.DontSend)
			{
				if ((m_ReferencedFrameNumber.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedFrameNumber.Count > 0))
					outputMsg.Add(m_ReferencedFrameNumber,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ReferencedSegmentNumber.Mandatory != Mandatories.DontSend)
			{
				if ((m_ReferencedSegmentNumber.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSegmentNumber.Count > 0))
					outputMsg.Add(m_ReferencedSegmentNumber,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			// The nested collection writes itself into the same outputMsg, subject to the same
			// Mandatory and count test as the single-value fields.
			if (m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if ((m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_PurposeOfReferenceCodeSequence.Count > 0))
					m_PurposeOfReferenceCodeSequence.Write(outputMsg);
			}
		}

		/// <summary>
		/// ReadGroup0008 - Read DICOM group 0008.
		/// </summary>
		/// <param name="group">Input group.</param>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			// Recreated in each case so that SetDataElement sees exactly one permitted element
			// type for that tag.
			System.Type[] allowableTypes;

			// Elements whose number matches no case are skipped, and no error is raised for them.
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase elem in group)
			{
				System.UInt16 element = elem.Tag.Element;
				switch (element)
				{
					// SetDataElement takes the field by ref, so the object held in
					// m_ReferencedSOPClassUID may be swapped for the one that was read.
					case 0x1150: // ReferencedSOPClassUID
						allowableTypes = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement(ref m_ReferencedSOPClassUID,elem,allowableTypes);
						break;
					case 0x1155: // ReferencedSOPInstanceUID
						allowableTypes = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement(ref m_ReferencedSOPInstanceUID,elem,allowableTypes);
						break;
					case 0x1160: // ReferencedFrameNumber
						allowableTypes = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.IS)};
						SetDataElement(ref m_ReferencedFrameNumber,elem,allowableTypes);
						break;
				}
			}
		}

		/// <summary>
		/// ReadGroup0062 - Read DICOM group 0062.
		/// </summary>
		/// <param name="group">Input group.</param>
		private void ReadGroup0062(LorbeRio.Common.Lib.DataElement.Group group)
		{
			System.Type[] allowableTypes;

			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase elem in group)
			{
				System.UInt16 element = elem.Tag.Element;
				switch (element)
				{
					// Only element 000B is taken from group 0062; every other element in that
					// group is ignored.
					case 0x000B: // ReferencedSegmentNumber
						allowableTypes = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.US)};
						SetDataElement(ref m_ReferencedSegmentNumber,elem,allowableTypes);
						break;
				}
			}
		}
		private void ReadGroup0040(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(LorbeRio.Common.Lib.DataElement.DataElementBase elem in group)
			{
				System.UInt16 element = elem.Tag.Element;
				switch(element)
				{
					// The sequence is read only when the element really is an SQ; an element of
					// any other type under this tag is passed over without an error.
					case 0xA170: // PurposeOfReferenceCodeSequence
						// Read the Sequence
						if(elem is LorbeRio.Common.Lib.DataElement.SQ)
						m_PurposeOfReferenceCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ) elem);
						break;
				}
			}
		}
		/// <summary>
		/// Fields are not cleared before reading, so any tag missing from the input keeps the value
		/// it held before, such as a value set through Set_ or left by an earlier Read.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					// Group numbers other than 0008, 0062 and 0040 reach no case and are skipped.
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0062:
						ReadGroup0062(group);
						break;
					case 0x0040:
						ReadGroup0040(group);
						break;
				}
			}
		}

		/// <summary>
		/// Validate - Verify that all required parameters are valid.
		/// </summary>
		public void Validate()
		{
			// Type R
			m_ReferencedSOPClassUID.ValidateCount();

			// Type R
			m_ReferencedSOPInstanceUID.ValidateCount();

			// Type C
			m_ReferencedFrameNumber.ValidateCount();

			// Type RC
			m_ReferencedSegmentNumber.ValidateCount();

			// Type O
			m_PurposeOfReferenceCodeSequence.Validate();
			
		}
	}
}
