/*
 * Models one item of a SourceImageSequence: six single data elements plus a nested
 * PurposeOfReferenceCodeSequence collection, each created with its fixed tag by the constructor.
 * Read walks an incoming item group by group and element by element, storing each recognised
 * element in its field. DoWrite emits the fields into an output item according to each field's
 * Mandatory setting. The Set_ and GetFirst_ helpers treat each element as single-valued, and Copy
 * builds a new item from copies of every field.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence
{
	public class Item: ItemBase
	{
		public UI ReferencedSOPClassUID
		{
			get
			{
				return m_ReferencedSOPClassUID;
			}
		}

		/// <summary>
		/// Clears any earlier values and sizes the element to one value before writing slot 0, so a
		/// multi-valued element ends with exactly this one.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the element holds no value, otherwise only the first value;
		/// later values are ignored.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if(m_ReferencedSOPClassUID.Count == 0)
			{
				return defaultValue;
			}

			return m_ReferencedSOPClassUID[0];
		}
        /// <summary>
        /// Same as the overload above but throws ApplicationException on an empty element, for
        /// callers that require a value.
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID()
		{
			if(m_ReferencedSOPClassUID.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPClassUID is empty");
			}

			return m_ReferencedSOPClassUID[0];
		}

		public UI ReferencedSOPInstanceUID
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
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			}

			return m_ReferencedSOPInstanceUID[0];
		}

		public IS ReferencedFrameNumber
		{
			get
			{
				return m_ReferencedFrameNumber;
			}
		}

		/// <summary>
		/// The frame number is an IS element and is handled as text, such as "3", while the segment
		/// number below is a US element handled as ushort.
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
				throw new ApplicationException("ReferencedFrameNumber is empty");
			}

			return m_ReferencedFrameNumber[0];
		}

		public US ReferencedSegmentNumber
		{
			get
			{
				return m_ReferencedSegmentNumber;
			}
		}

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
				throw new ApplicationException("ReferencedSegmentNumber is empty");
			}

			return m_ReferencedSegmentNumber[0];
		}

		public PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
		{
			get
			{
				return m_PurposeOfReferenceCodeSequence;
			}
		}
		/// <summary>
		/// Creates an empty first item only when the collection is empty, so repeated calls keep
		/// returning that same item rather than adding more.
		/// </summary>
		public PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
		{
			if(m_PurposeOfReferenceCodeSequence.Count == 0) 
			{
				m_PurposeOfReferenceCodeSequence.Append();
			}

			return m_PurposeOfReferenceCodeSequence[0];
		}
        /// <summary>
        /// Throws when the collection is empty; the overload below returns defaultValue instead.
        /// Either way only item 0 is considered.
        /// </summary>
        public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
		{
			if(m_PurposeOfReferenceCodeSequence.Count == 0) 
			{
				throw new ApplicationException("PurposeOfReferenceCodeSequence is empty");
			}

			return m_PurposeOfReferenceCodeSequence[0];
		}
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence(PurposeOfReferenceCodeSequence.Item defaultValue)
		{
			if(m_PurposeOfReferenceCodeSequence.Count == 0) 
			{
				return defaultValue;
			}

			return m_PurposeOfReferenceCodeSequence[0];
		}

		public CS SpatialLocationsPreserved
		{
			get
			{
				return m_SpatialLocationsPreserved;
			}
		}

		public void Set_SpatialLocationsPreserved(string value)
		{
			m_SpatialLocationsPreserved.Empty();
			m_SpatialLocationsPreserved.Count = 1;
			m_SpatialLocationsPreserved[0] = value;
		}
		public string GetFirst_SpatialLocationsPreserved(string defaultValue)
		{
			if(m_SpatialLocationsPreserved.Count == 0)
			{
				return defaultValue;
			}

			return m_SpatialLocationsPreserved[0];
		}
        public string GetFirst_SpatialLocationsPreserved()
		{
			if(m_SpatialLocationsPreserved.Count == 0)
			{
				throw new ApplicationException("SpatialLocationsPreserved is empty");
			}

			return m_SpatialLocationsPreserved[0];
		}

		public CS PatientOrientation
		{
			get
			{
				return m_PatientOrientation;
			}
		}

		public void Set_PatientOrientation(string value)
		{
			m_PatientOrientation.Empty();
			m_PatientOrientation.Count = 1;
			m_PatientOrientation[0] = value;
		}
		public string GetFirst_PatientOrientation(string defaultValue)
		{
			if(m_PatientOrientation.Count == 0)
			{
				return defaultValue;
			}

			return m_PatientOrientation[0];
		}
        public string GetFirst_PatientOrientation()
		{
			if(m_PatientOrientation.Count == 0)
			{
				throw new ApplicationException("PatientOrientation is empty");
			}

			return m_PatientOrientation[0];
		}

		public Item()
		{
			Create();
		}

		/// <summary>
		/// Each element is created with its tag and marked Optional, so a new item holds empty
		/// elements that DoWrite leaves out until values are set; the nested collection keeps its
		/// default Unspecified setting.
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new UI((DicomTag)0x00081150u);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new UI((DicomTag)0x00081155u);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
			m_ReferencedFrameNumber = new IS((DicomTag)0x00081160u);
			m_ReferencedFrameNumber.Mandatory = Mandatories.Optional;
			m_ReferencedSegmentNumber = new US((DicomTag)0x0062000Bu);
			m_ReferencedSegmentNumber.Mandatory = Mandatories.Optional;
			m_PurposeOfReferenceCodeSequence = new PurposeOfReferenceCodeSequence.Collection();
			m_SpatialLocationsPreserved = new CS((DicomTag)0x0028135Au);
			m_SpatialLocationsPreserved.Mandatory = Mandatories.Optional;
			m_PatientOrientation = new CS((DicomTag)0x00200020u);
			m_PatientOrientation.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Adds a new nested item to the output SQ and fills it; the collection's Write calls this
		/// once per item, so output order follows the collection.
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
		/// Assigns each field of the target from the matching field's Copy, replacing rather than
		/// merging the target's previous fields. The nested collection comes from Collection.Copy,
		/// whose result starts with Mandatory Unspecified.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			to.m_ReferencedFrameNumber = (IS)m_ReferencedFrameNumber.Copy();
			to.m_ReferencedSegmentNumber = (US)m_ReferencedSegmentNumber.Copy();
			to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();
			to.m_SpatialLocationsPreserved = (CS)m_SpatialLocationsPreserved.Copy();
			to.m_PatientOrientation = (CS)m_PatientOrientation.Copy();
			return to;
		}

		/// <summary>
		/// Returns object, so callers must cast to Item; the collection stores the result in its
		/// untyped list.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Every field follows one rule: DontSend suppresses it, ReqEmpty writes it even with no
		/// values, and any other setting writes it only when Count is above zero. For example, an
		/// Optional element with no values is left out, while one holding a single value is added.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if(m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if((m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPClassUID.Count > 0))
				{
					outputMsg.Add(m_ReferencedSOPClassUID,Sequence.DupFlag.Error);
				}
			}

			if(m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if((m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPInstanceUID.Count > 0))
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID,Sequence.DupFlag.Error);
				}
			}

			if(m_ReferencedFrameNumber.Mandatory != Mandatories.DontSend)
			{
				if((m_ReferencedFrameNumber.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedFrameNumber.Count > 0))
				{
					outputMsg.Add(m_ReferencedFrameNumber,Sequence.DupFlag.Error);
				}
			}

			if(m_ReferencedSegmentNumber.Mandatory != Mandatories.DontSend)
			{
				if((m_ReferencedSegmentNumber.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSegmentNumber.Count > 0))
				{
					outputMsg.Add(m_ReferencedSegmentNumber,Sequence.DupFlag.Error);
				}
			}

			// The nested sequence is written through its collection, which wraps its items in a
			// new SQ element before adding it to this item.
			if(m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if((m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_PurposeOfReferenceCodeSequence.Count > 0))
				{
					m_PurposeOfReferenceCodeSequence.Write(outputMsg);
				}
			}

			if(m_SpatialLocationsPreserved.Mandatory != Mandatories.DontSend)
			{
				if((m_SpatialLocationsPreserved.Mandatory == Mandatories.ReqEmpty) || (m_SpatialLocationsPreserved.Count > 0))
				{
					outputMsg.Add(m_SpatialLocationsPreserved,Sequence.DupFlag.Error);
				}
			}

			if(m_PatientOrientation.Mandatory != Mandatories.DontSend)
			{
				if((m_PatientOrientation.Mandatory == Mandatories.ReqEmpty) || (m_PatientOrientation.Count > 0))
				{
					outputMsg.Add(m_PatientOrientation,Sequence.DupFlag.Error);
				}
			}

		}

		/// <summary>
		/// The element number within group 0x0008 picks the field, and unlisted elements are
		/// skipped. SetDataElement receives the field by ref together with the single type accepted
		/// for it.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{
					case 0x1150:
						SetDataElement(ref m_ReferencedSOPClassUID,de,new Type[]{typeof(UI)});
						break;
					case 0x1155:
						SetDataElement(ref m_ReferencedSOPInstanceUID,de,new Type[]{typeof(UI)});
						break;
					case 0x1160:
						SetDataElement(ref m_ReferencedFrameNumber,de,new Type[]{typeof(IS)});
						break;
				}
			}
		}

		private void ReadGroup0062(Group group)
		{
			foreach(DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{
					case 0x000B:
						SetDataElement(ref m_ReferencedSegmentNumber,de,new Type[]{typeof(US)});
						break;
				}
			}
		}

		/// <summary>
		/// Element 0xA170 is read only when it arrived as an SQ; any other type under that number
		/// is ignored. Its items are appended after any the nested collection already holds.
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			foreach(DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{
					case 0xA170:
						if(de is SQ)
						{
							m_PurposeOfReferenceCodeSequence.Read((SQ)de);
						}
						break;
				}
			}
		}

		private void ReadGroup0028(Group group)
		{
			foreach(DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{
					case 0x135A:
						SetDataElement(ref m_SpatialLocationsPreserved,de,new Type[]{typeof(CS)});
						break;
				}
			}
		}

		private void ReadGroup0020(Group group)
		{
			foreach(DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{
					case 0x0020:
						SetDataElement(ref m_PatientOrientation,de,new Type[]{typeof(CS)});
						break;
				}
			}
		}

		/// <summary>
		/// Routes each group of the incoming item by group number to its reader; groups other than
		/// the five handled here are passed over without error.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0062:
						ReadGroup0062(group);
						break;
					case 0x0040:
						ReadGroup0040(group);
						break;
					case 0x0028:
						ReadGroup0028(group);
						break;
					case 0x0020:
						ReadGroup0020(group);
						break;
				}
			}
		}

		/// <summary>
		/// Checks each element's value count and hands the nested collection to its own Validate,
		/// which validates every nested item in turn.
		/// </summary>
		public void Validate()
		{
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_ReferencedFrameNumber.ValidateCount();
			m_ReferencedSegmentNumber.ValidateCount();
			m_PurposeOfReferenceCodeSequence.Validate();
			m_SpatialLocationsPreserved.ValidateCount();
			m_PatientOrientation.ValidateCount();
		}

		/// <summary>
		/// Each field is assigned in Create and replaced wholesale on a target item by CopyTo; Read
		/// passes them by ref to SetDataElement.
		/// </summary>
		private UI m_ReferencedSOPClassUID;
		private UI m_ReferencedSOPInstanceUID;
		private IS m_ReferencedFrameNumber;
		private US m_ReferencedSegmentNumber;
		private PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;
		private CS m_SpatialLocationsPreserved;
		private CS m_PatientOrientation;
	}
}
