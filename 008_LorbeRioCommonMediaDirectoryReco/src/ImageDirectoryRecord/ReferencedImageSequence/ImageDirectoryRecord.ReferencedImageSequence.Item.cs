using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedImageSequence
{
	///////////////////////////////////////////
	// The ReferencedImageSequence Item Class
	//
	public class Item : ItemBase
	{
		#region Private Properties

		/// <summary>
		/// Each tag packs the group in the high 16 bits and the element in the low 16, e.g.
		/// 0x00081150 is (0008,1150).
		/// </summary>
		UI m_ReferencedSOPClassUID; //!< Element (0008,1150)
		UI m_ReferencedSOPInstanceUID; //!< Element (0008,1155)
		IS m_ReferencedFrameNumber; //!< Element (0008,1160)
		US m_ReferencedSegmentNumber; //!< Element (0062,000B)

		PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the result of DICOM element (0008,1150)
		/// </summary>
		public UI ReferencedSOPClassUID { get {return m_ReferencedSOPClassUID;} }
		/// <summary>
		/// Sets the value of DICOM element (0008,1150)
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			// Any earlier values are discarded; the element is left with exactly one value.
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Gets the first item of DICOM element (0008,1150)
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			// This overload returns the fallback when the element is empty; the overload with no
			// argument throws instead.
			if (m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPClassUID[0];
		}
		/// <summary>
		/// Gets the first indexed item of DICOM element (0008,1150)
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				throw new ApplicationException("ReferencedSOPClassUID is empty");
			return m_ReferencedSOPClassUID[0];
		}

		/// <summary>
		/// Gets the result of DICOM element (0008,1155)
		/// </summary>
		public UI ReferencedSOPInstanceUID { get {return m_ReferencedSOPInstanceUID;} }
		/// <summary>
		/// Sets the value of DICOM element (0008,1155)
		/// </summary>
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}
		/// <summary>
		/// Gets the first item of DICOM element (0008,1155)
		/// </summary>
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPInstanceUID[0];
		}
		/// <summary>
		/// Gets the first indexed item of DICOM element (0008,1155)
		/// </summary>
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			return m_ReferencedSOPInstanceUID[0];
		}

		/// <summary>
		/// Gets the result of DICOM element (0008,1160)
		/// </summary>
		public IS ReferencedFrameNumber { get {return m_ReferencedFrameNumber;} }
		/// <summary>
		/// Sets the value of DICOM element (0008,1160)
		/// </summary>
		public void Set_ReferencedFrameNumber(string value)
		{
			// The number is stored as text, e.g. "3".
			m_ReferencedFrameNumber.Empty();
			m_ReferencedFrameNumber.Count = 1;
			m_ReferencedFrameNumber[0] = value;
		}
		/// <summary>
		/// Gets the first item of DICOM element (0008,1160)
		/// </summary>
		public string GetFirst_ReferencedFrameNumber(string defaultValue)
		{
			if (m_ReferencedFrameNumber.Count == 0)
				return defaultValue;
			return m_ReferencedFrameNumber[0];
		}
		/// <summary>
		/// Gets the first indexed item of DICOM element (0008,1160)
		/// </summary>
		public string GetFirst_ReferencedFrameNumber()
		{
			if (m_ReferencedFrameNumber.Count == 0)
				throw new ApplicationException("ReferencedFrameNumber is empty");
			return m_ReferencedFrameNumber[0];
		}

		/// <summary>
		/// Gets the result of DICOM element (0062,000B)
		/// </summary>
		public US ReferencedSegmentNumber { get {return m_ReferencedSegmentNumber;} }
		/// <summary>
		/// Sets the value of DICOM element (0062,000B)
		/// </summary>
		public void Set_ReferencedSegmentNumber(ushort value)
		{
			m_ReferencedSegmentNumber.Empty();
			m_ReferencedSegmentNumber.Count = 1;
			m_ReferencedSegmentNumber[0] = value;
		}
		/// <summary>
		/// Gets the first item of DICOM element (0062,000B)
		/// </summary>
		public ushort GetFirst_ReferencedSegmentNumber(ushort defaultValue)
		{
			if (m_ReferencedSegmentNumber.Count == 0)
				return defaultValue;
			return m_ReferencedSegmentNumber[0];
		}
		/// <summary>
		/// Gets the first indexed item of DICOM element (0062,000B)
		/// </summary>
		public ushort GetFirst_ReferencedSegmentNumber()
		{
			if (m_ReferencedSegmentNumber.Count == 0)
				throw new ApplicationException("ReferencedSegmentNumber is empty");
			return m_ReferencedSegmentNumber[0];
		}

		/// <summary>
		/// Gets the sequence collection associated to tag (0040,A170)
		/// </summary>
		public PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
		{
			get {return m_PurposeOfReferenceCodeSequence;}
		}
		/// <summary>
		/// Gets the first item of the sequence collection associated to tag (0040,A170),
		/// appending a new item if the collection is empty
		/// </summary>
		public PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
		{
			// This call changes the collection when it is empty. Repeated calls return the same
			// first item, so a caller can fill it in step by step.
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
				m_PurposeOfReferenceCodeSequence.Append();
			return m_PurposeOfReferenceCodeSequence[0];
		}
		/// <summary>
		/// Gets the first item of a the sequence collection associated to tag (0040,A170)
		/// </summary>
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
		{
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
				throw new ApplicationException(
					"PurposeOfReferenceCodeSequence is empty");
			return m_PurposeOfReferenceCodeSequence[0];
		}
		/// <summary>
		/// Gets the first item of a the sequence collection associated to tag (0040,A170)
		/// </summary>
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence(PurposeOfReferenceCodeSequence.Item defaultValue)
		{
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
				return defaultValue;
			return m_PurposeOfReferenceCodeSequence[0];
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs the class, creating the DICOM elements.
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Called only by the constructor. CopyTo replaces all these objects, so a copy does not
		/// keep the settings made here.
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new UI((DicomTag) 0x00081150);
			// The class and instance UIDs are marked Yes and the frame and segment numbers Data_N.
			// In DoWrite both kinds are written only when they hold values.
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
			m_ReferencedSOPInstanceUID = new UI((DicomTag) 0x00081155);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
			m_ReferencedFrameNumber = new IS((DicomTag) 0x00081160);
			m_ReferencedFrameNumber.Mandatory = Mandatories.Optional;
			m_ReferencedSegmentNumber = new US((DicomTag) 0x0062000B);
			m_ReferencedSegmentNumber.Mandatory = Mandatories.Optional;
			m_PurposeOfReferenceCodeSequence = new PurposeOfReferenceCodeSequence.Collection();
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Writes the class into a sequence data element (SQ).
		/// </summary>
		public void Write(SQ outputSq)
		{			
			// Each call adds a new item to the SQ, so writing the same Item twice gives two items.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		
		/// <summary>
		/// Displays the class' debug information.
		/// </summary>
		/// <param name="margin">Left white spaces for indentation</param>
		/// <returns>The dump string</returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copies all the class' content to another class (element per element),
		/// and returns the copied class
		/// </summary>
		/// <param name="to">the class to copy to</param>
		/// <returns>The end result in the form of Item</returns>
		public Item CopyTo(Item to)
		{
			// The target's element objects are replaced, not merged. Its earlier values are
			// dropped, even where the source is empty.
			to.m_ReferencedSOPClassUID = (UI) m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI) m_ReferencedSOPInstanceUID.Copy();
			to.m_ReferencedFrameNumber = (IS) m_ReferencedFrameNumber.Copy();
			to.m_ReferencedSegmentNumber = (US) m_ReferencedSegmentNumber.Copy();

			// The copied collection's Mandatory flag goes back to Undefined, so the copy writes
			// this sequence only when it has items.
			to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();

			return to;
		}
		/// <summary>
		/// Copies a class into a new, separate, instance.
		/// </summary>
		/// <returns>A reference to the copied class</returns>
		public object Copy()
		{
			// Returns object; callers such as Collection.CopyTo keep the result as an Item.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Writes the sequence into a sequence data element.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// No always skips an element. Data_E writes it even when empty. Any other value writes
			// it only when it holds at least one value, so an empty Yes element is left out rather
			// than written with zero length.
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)			
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || 
					m_ReferencedSOPClassUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPClassUID);
						
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)			
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || 
					m_ReferencedSOPInstanceUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPInstanceUID);
						
			if (m_ReferencedFrameNumber.Mandatory != Mandatories.DontSend)			
				if (m_ReferencedFrameNumber.Mandatory == Mandatories.ReqEmpty || 
					m_ReferencedFrameNumber.Count > 0)
					outputMsg.Add(m_ReferencedFrameNumber);
						
			if (m_ReferencedSegmentNumber.Mandatory != Mandatories.DontSend)			
				if (m_ReferencedSegmentNumber.Mandatory == Mandatories.ReqEmpty || 
					m_ReferencedSegmentNumber.Count > 0)
					outputMsg.Add(m_ReferencedSegmentNumber);

			// The collection flag starts Undefined, so the sequence is written only when it has
			// items, unless the owner sets Data_E.
			if (m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend)			
				if (m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty || 
					m_PurposeOfReferenceCodeSequence.Count > 0)
					m_PurposeOfReferenceCodeSequence.Write(outputMsg);
		}
		
		void ReadGroup0008(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				// The group is already fixed by the caller, so only the element number is
				// compared. Unlisted elements are ignored.
				switch(dataElement.Tag.Element)
				{
					case 0x1150 :
						Type[] typesReferencedSOPClassUID = {typeof(UI)};
						// The field is passed by ref so the call can replace it with the element
						// read.
						SetDataElement(ref m_ReferencedSOPClassUID, dataElement, typesReferencedSOPClassUID);
					break;
					case 0x1155 :
						Type[] typesReferencedSOPInstanceUID = {typeof(UI)};
						SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, typesReferencedSOPInstanceUID);
					break;
					case 0x1160 :
						Type[] typesReferencedFrameNumber = {typeof(IS)};
						SetDataElement(ref m_ReferencedFrameNumber, dataElement, typesReferencedFrameNumber);
					break;
				}
			}
		}

		void ReadGroup0062(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
					case 0x000B :
						Type[] typesReferencedSegmentNumber = {typeof(US)};
						SetDataElement(ref m_ReferencedSegmentNumber, dataElement, typesReferencedSegmentNumber);
					break;
				}
			}
		}

		void ReadGroup0040(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
					case 0xA170 :
						// An element at this tag that is not an SQ is ignored. Items read are
						// appended to any already in the collection.
						if (dataElement is SQ)
							m_PurposeOfReferenceCodeSequence.Read((SQ) dataElement);
					break;
				}
			}
		}

		/// <summary>
		/// Reads the data based on the input sequence and then 
		/// de-serializes it into the class
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			// Fields are not reset first. Elements missing from the input keep their earlier
			// values, and groups other than these three are ignored.
			foreach (Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case 0x0008 : ReadGroup0008(group); break;
					case 0x0062 : ReadGroup0062(group); break;
					case 0x0040 : ReadGroup0040(group); break;
				}					
			}
		}

		/// <summary>
		/// Validates the class in terms of value range, VM count, etc.
		/// </summary>
		public void Validate()
		{
			// Checks run in this order and stop at the first exception. The sequence then checks
			// each of its items.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_ReferencedFrameNumber.ValidateCount();
			m_ReferencedSegmentNumber.ValidateCount();
			m_PurposeOfReferenceCodeSequence.Validate();
		}
		#endregion
	}
}
