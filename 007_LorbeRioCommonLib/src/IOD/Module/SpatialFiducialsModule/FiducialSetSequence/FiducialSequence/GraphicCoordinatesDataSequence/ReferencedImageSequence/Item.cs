using System;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.ReferencedImageSequence
{
	///<summary>
	///This defines a DICOM Item
	///</summary>
	public class Item : ItemBase
	{
		//Data
		private UI m_ReferencedSOPClassUID;
		/// <summary>
		/// This is tag 0008,1150. It is required, but it is written only when it holds a value.
		/// </summary>
		public UI ReferencedSOPClassUID { get { return m_ReferencedSOPClassUID; } }
		/// <summary>
		/// This setter and the ones below each replace all values with exactly one value.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// An empty element returns the caller's default, which may be null.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPClassUID[0];
		}
		/// <summary>
		/// This throws ApplicationException when the element is empty, and so do the other
		/// no-argument GetFirst methods.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				throw (new System.ApplicationException("ReferencedSOPClassUID is empty"));
			return m_ReferencedSOPClassUID[0];
		}
		private UI m_ReferencedSOPInstanceUID;
		public UI ReferencedSOPInstanceUID { get { return m_ReferencedSOPInstanceUID; } }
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
				throw (new System.ApplicationException("ReferencedSOPInstanceUID is empty"));
			return m_ReferencedSOPInstanceUID[0];
		}
		/// <summary>
		/// The frame number is held as a string in IS form and is not parsed or range-checked here.
		/// </summary>
		private IS m_ReferencedFrameNumber;
		public IS ReferencedFrameNumber { get { return m_ReferencedFrameNumber; } }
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
				throw (new System.ApplicationException("ReferencedFrameNumber is empty"));
			return m_ReferencedFrameNumber[0];
		}
		/// <summary>
		/// The tag is 0062,000B, which is in another group, so Read must also route group 0062 to
		/// ReadGroup0062.
		/// </summary>
		private US m_ReferencedSegmentNumber;
		public US ReferencedSegmentNumber { get { return m_ReferencedSegmentNumber; } }
		/// <summary>
		/// The parameter is an unsigned 16-bit value, so the range is 0 to 65535.
		/// </summary>
		public void Set_ReferencedSegmentNumber(UInt16 value)
		{
			m_ReferencedSegmentNumber.Empty();
			m_ReferencedSegmentNumber.Count = 1;
			m_ReferencedSegmentNumber[0] = value;
		}
		public UInt16 GetFirst_ReferencedSegmentNumber(UInt16 defaultValue)
		{
			if (m_ReferencedSegmentNumber.Count == 0)
				return defaultValue;
			return m_ReferencedSegmentNumber[0];
		}
		public UInt16 GetFirst_ReferencedSegmentNumber()
		{
			if (m_ReferencedSegmentNumber.Count == 0)
				throw (new System.ApplicationException("ReferencedSegmentNumber is empty"));
			return m_ReferencedSegmentNumber[0];
		}		
		
		///<summary>
		///This is used to create an instance of the class
		///</summary>
		public Item() 
			: base()
		{
			Create();
		}

		/// <summary>
		/// Two elements are required and two are optional. The Mandatory value only affects
		/// DoWrite's ReqEmpty and DontSend checks.
		/// </summary>
		private void Create()
		{
			//Individual instance data elements
			m_ReferencedSOPClassUID = new UI(0x00081150);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
			m_ReferencedSOPInstanceUID = new UI(0x00081155);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
			m_ReferencedFrameNumber = new IS(0x00081160);
			m_ReferencedFrameNumber.Mandatory = Mandatories.Optional;
			m_ReferencedSegmentNumber = new US(0x0062000B);
			m_ReferencedSegmentNumber.Mandatory = Mandatories.Optional;
		}

		///<summary>
		///This is used to write an item to the passed sequence
		///</summary>
		///<param name="outputSq">The sequence that the command is written to</param>
		public void Write(SQ outputSq)
		{
			// Each call appends one new item to outputSq.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		///<summary>
		///Create a human readable string containing the structure of the class
		///</summary>
		///<param name="margin">String containing white space for readablity</param>
		///<returns>The human readable string</returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// This is a deep copy of all four elements. Adding a field without copying it here would
		/// leave the copy with a fresh, empty element.
		/// </summary>
		public Item CopyTo(Item to)
		{
			//Copy newly added instance variables
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			to.m_ReferencedFrameNumber = (IS)m_ReferencedFrameNumber.Copy();
			to.m_ReferencedSegmentNumber = (US)m_ReferencedSegmentNumber.Copy();
			
			return to;
		}

		///<summary>
		///Return a copy of the object.
		///If a new class is created do not forget to copy the new elements in
		///</summary>
		///<returns>The copy</returns>
		public virtual Object Copy()
		{
			return this.CopyTo(new Item());
		}

		///<summary>
		///This is used to write the group to the passed sequence
		///</summary>
		///<param name="outputMsg">The sequence that the command is written to</param>
		public void DoWrite(Sequence outputMsg)
		{
			//Data Element
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty ||
					m_ReferencedSOPClassUID.Count > 0)
						outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);

			//Data Element
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty ||
					m_ReferencedSOPInstanceUID.Count > 0)
						outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);

			//Data Element
			if (m_ReferencedFrameNumber.Mandatory != Mandatories.DontSend)
				if (m_ReferencedFrameNumber.Mandatory == Mandatories.ReqEmpty ||
					m_ReferencedFrameNumber.Count > 0)
						outputMsg.Add(m_ReferencedFrameNumber, Sequence.DupFlag.Replace);

			//Data Element
			if (m_ReferencedSegmentNumber.Mandatory != Mandatories.DontSend)
				if (m_ReferencedSegmentNumber.Mandatory == Mandatories.ReqEmpty ||
					m_ReferencedSegmentNumber.Count > 0)
						outputMsg.Add(m_ReferencedSegmentNumber, Sequence.DupFlag.Replace);
		}

		///<summary>
		///Load a dicom group into the class
		///</summary>
		///<param name="group">The group to load</param>
		private void ReadGroup0008(Group group)
		{
			// Each type list restricts SetDataElement to the VR expected for that tag.
			System.Type[] includeList900;
			foreach(DataElementBase dataElement in group)
			{
				ushort key = dataElement.Tag.Element;
				// Element 1140 and other unlisted elements in group 0008 are ignored here.
				switch(key)
				{
					case 0x1150:	//ReferencedSOPClassUID
						includeList900 = new System.Type[1];
						includeList900[0] = typeof(UI);
						SetDataElement(ref m_ReferencedSOPClassUID, dataElement, includeList900);
						break;
					case 0x1155:	//ReferencedSOPInstanceUID
						includeList900 = new System.Type[1];
						includeList900[0] = typeof(UI);
						SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, includeList900);
						break;
					case 0x1160:	//ReferencedFrameNumber
						includeList900 = new System.Type[1];
						includeList900[0] = typeof(IS);
						SetDataElement(ref m_ReferencedFrameNumber, dataElement, includeList900);
						break;
				}
			}
		}

		///<summary>
		///Load a dicom group into the class
		///</summary>
		///<param name="group">The group to load</param>
		private void ReadGroup0062(Group group)
		{
			System.Type[] includeList900;
			foreach(DataElementBase dataElement in group)
			{
				ushort key = dataElement.Tag.Element;
				switch(key)
				{
					// Only element 000B is taken from group 0062.
					case 0x000B:	//ReferencedSegmentNumber
						includeList900 = new System.Type[1];
						includeList900[0] = typeof(US);
						SetDataElement(ref m_ReferencedSegmentNumber, dataElement, includeList900);
						break;
				}
			}
		}

		///<summary>
		///Load the class from a sequence
		///</summary>
		///<param name="inputMsg">The sequence to load the class from</param>
		public void Read(Sequence inputMsg)
		{
			// Groups other than 0008 and 0062 are ignored.
			foreach(Group group in inputMsg)
			{
				ushort groupNo = group.GroupNumber;
				switch(groupNo)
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

        public void Validate()
        {
            // All four counts are checked, including those of the optional elements.
            m_ReferencedSOPClassUID.ValidateCount();
            m_ReferencedSOPInstanceUID.ValidateCount();
            m_ReferencedFrameNumber.ValidateCount();
            m_ReferencedSegmentNumber.ValidateCount();
        }
    }
}
