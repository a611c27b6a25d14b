using System;
namespace LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.ReferencedImageSequence
{

	/// <summary>ReferencedImageSequence Module Item</summary>
	
	public class Item : ItemBase
	{

		// Element (0008,1150) ReferencedSOPClassUID
		private DataElement.UI m_ReferencedSOPClassUID;
		/// <summary> Get Element (0008,1150) ReferencedSOPClassUID</summary>
        public DataElement.UI ReferencedSOPClassUID
		{
			get{return m_ReferencedSOPClassUID;}
		}
        /// <summary>  
        /// Set: (0008,1150) ReferencedSOPClassUID as a string.  <see cref="m_ReferencedSOPClassUID"/>
        /// </summary>
        public void Set_ReferencedSOPClassUID(string value)
        {
            m_ReferencedSOPClassUID.Empty();
            // Setting Count to 1 after Empty leaves one slot, which the next line fills, so the
            // element always ends with a single UID.
            m_ReferencedSOPClassUID.Count = 1;
            m_ReferencedSOPClassUID[0] = value;
        }
        
        /// <summary>
        /// Gets first value of (0008,1150) ReferencedSOPClassUID.  <see cref="m_ReferencedSOPClassUID"/>
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID(string defaultValue)
        {
            if (m_ReferencedSOPClassUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSOPClassUID[0];
        }

        /// <summary>
        /// Gets first value of (0008,1150) ReferencedSOPClassUID.  <see cref="m_ReferencedSOPClassUID"/>.
        /// Throws an exception if no value is set.
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID()
        {
            if (m_ReferencedSOPClassUID.Count == 0)
            {
                throw new System.ApplicationException("ReferencedSOPClassUID is empty");
            }
            return m_ReferencedSOPClassUID[0];
        }


        
		// Element (0008,1155) ReferencedSOPInstanceUID
		private DataElement.UI m_ReferencedSOPInstanceUID;
		/// <summary> Get Element (0008,1155) ReferencedSOPInstanceUID</summary>
        public DataElement.UI ReferencedSOPInstanceUID
		{
			get{return m_ReferencedSOPInstanceUID;}
		}
        /// <summary>  
        /// Set: (0008,1155) ReferencedSOPInstanceUID as a string.  <see cref="m_ReferencedSOPInstanceUID"/>
        /// </summary>
        public void Set_ReferencedSOPInstanceUID(string value)
        {
            m_ReferencedSOPInstanceUID.Empty();
            m_ReferencedSOPInstanceUID.Count = 1;
            // Replaces any earlier instance UIDs with this one value.
            m_ReferencedSOPInstanceUID[0] = value;
        }
        
        /// <summary>
        /// Gets first value of (0008,1155) ReferencedSOPInstanceUID.  <see cref="m_ReferencedSOPInstanceUID"/>
        /// </summary>
        public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSOPInstanceUID[0];
        }

        /// <summary>
        /// Gets first value of (0008,1155) ReferencedSOPInstanceUID.  <see cref="m_ReferencedSOPInstanceUID"/>.
        /// Throws an exception if no value is set.
        /// </summary>
        public string GetFirst_ReferencedSOPInstanceUID()
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
            {
                throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
            }
            return m_ReferencedSOPInstanceUID[0];
        }


        
		// Element (0008,1160) ReferencedFrameNumber
		private DataElement.IS m_ReferencedFrameNumber;
		/// <summary> Get Element (0008,1160) ReferencedFrameNumber</summary>
        public DataElement.IS ReferencedFrameNumber
		{
			get{return m_ReferencedFrameNumber;}
		}
        /// <summary>  
        /// Set: (0008,1160) ReferencedFrameNumber as a string.  <see cref="m_ReferencedFrameNumber"/>
        /// </summary>
        public void Set_ReferencedFrameNumber(string value)
        {
            // The frame number is stored as a string; the value is not parsed or range checked
            // here.
            m_ReferencedFrameNumber.Empty();
            m_ReferencedFrameNumber.Count = 1;
            m_ReferencedFrameNumber[0] = value;
        }
        
        /// <summary>
        /// Gets first value of (0008,1160) ReferencedFrameNumber.  <see cref="m_ReferencedFrameNumber"/>
        /// </summary>
        public string GetFirst_ReferencedFrameNumber(string defaultValue)
        {
            if (m_ReferencedFrameNumber.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedFrameNumber[0];
        }

        /// <summary>
        /// Gets first value of (0008,1160) ReferencedFrameNumber.  <see cref="m_ReferencedFrameNumber"/>.
        /// Throws an exception if no value is set.
        /// </summary>
        public string GetFirst_ReferencedFrameNumber()
        {
            if (m_ReferencedFrameNumber.Count == 0)
            {
                throw new System.ApplicationException("ReferencedFrameNumber is empty");
            }
            return m_ReferencedFrameNumber[0];
        }


        
		// Element (0062,000B) ReferencedSegmentNumber
		private DataElement.US m_ReferencedSegmentNumber;
		/// <summary> Get Element (0062,000B) ReferencedSegmentNumber</summary>
        public DataElement.US ReferencedSegmentNumber
		{
			get{return m_ReferencedSegmentNumber;}
		}
        /// <summary>  
        /// Set: (0062,000B) ReferencedSegmentNumber as a number.  <see cref="m_ReferencedSegmentNumber"/>
        /// </summary>
        public void Set_ReferencedSegmentNumber(ushort value)
        {
            // Segment number is a ushort, so values are limited to 0..65535 by the parameter type.
            m_ReferencedSegmentNumber.Empty();
            m_ReferencedSegmentNumber.Count = 1;
            m_ReferencedSegmentNumber[0] = value;
        }
        
        /// <summary>
        /// Gets first (none, one, etc.) value of (0062,000B) ReferencedSegmentNumber.  <see cref="m_ReferencedSegmentNumber"/>.
        /// </summary>
        public ushort GetFirst_ReferencedSegmentNumber(ushort defaultValue)
        {
            // With no value set, the caller's default is returned; 0 is not used as a marker for
            // missing.
            if (m_ReferencedSegmentNumber.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSegmentNumber[0];
        }

        /// <summary>
        /// Gets first (none, one, etc.) value of (0062,000B) ReferencedSegmentNumber.  Throws an exception if not set.
        /// </summary>
        public ushort GetFirst_ReferencedSegmentNumber()
        {
            if (m_ReferencedSegmentNumber.Count == 0)
            {
                throw new System.ApplicationException("ReferencedSegmentNumber is empty");
            }
            return m_ReferencedSegmentNumber[0];
        }


        
		/// <summary> Create an empty item</summary>
		public Item()
		{
			Create();
		}

		/// <summary>Intializes dataelements</summary>
		private void Create()
		{
			// Element (0008,1150) ReferencedSOPClassUID
			m_ReferencedSOPClassUID = new DataElement.UI(DataElement.DicomTag.ReferencedSOPClassUID);
			m_ReferencedSOPClassUID.Mandatory = DataElement.Mandatories.Req;

			// Element (0008,1155) ReferencedSOPInstanceUID
			m_ReferencedSOPInstanceUID = new DataElement.UI(DataElement.DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = DataElement.Mandatories.Req;

			// Element (0008,1160) ReferencedFrameNumber
			m_ReferencedFrameNumber = new DataElement.IS(DataElement.DicomTag.ReferencedFrameNumber);
			// Frame and segment numbers are Optional and are written only when they hold a value.
			m_ReferencedFrameNumber.Mandatory = DataElement.Mandatories.Optional;

			// Element (0062,000B) ReferencedSegmentNumber
			m_ReferencedSegmentNumber = new DataElement.US(DataElement.DicomTag.ReferencedSegmentNumber);
			m_ReferencedSegmentNumber.Mandatory = DataElement.Mandatories.Optional;

		}

		public void Write(DataElement.SQ outputSq)
		{
			DataElement.Sequence s = outputSq.AddItem();
			DoWrite(s);		
		}


		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// The four elements are copied one by one and cast back to their own types, so 'to' shares
		/// no element object with this item.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ReferencedSOPClassUID = (DataElement.UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (DataElement.UI)m_ReferencedSOPInstanceUID.Copy();
			to.m_ReferencedFrameNumber = (DataElement.IS)m_ReferencedFrameNumber.Copy();
			to.m_ReferencedSegmentNumber = (DataElement.US)m_ReferencedSegmentNumber.Copy();
			return to;
		}

		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>Write a Sequence</summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			// Element (0008,1150) ReferencedSOPClassUID
			if (m_ReferencedSOPClassUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				// A required UID that is still empty is left out of the output unless it is marked
				// ReqEmpty.
				if  (m_ReferencedSOPClassUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0) 
				{
					outputMsg.Add(m_ReferencedSOPClassUID, DataElement.Sequence.DupFlag.Replace);
				}
			}

			// Element (0008,1155) ReferencedSOPInstanceUID
			if (m_ReferencedSOPInstanceUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if  (m_ReferencedSOPInstanceUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0) 
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, DataElement.Sequence.DupFlag.Replace);
				}
			}

			// Element (0008,1160) ReferencedFrameNumber
			if (m_ReferencedFrameNumber.Mandatory != DataElement.Mandatories.DontSend)
			{
				if  (m_ReferencedFrameNumber.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReferencedFrameNumber.Count > 0) 
				{
					outputMsg.Add(m_ReferencedFrameNumber, DataElement.Sequence.DupFlag.Replace);
				}
			}

			// Element (0062,000B) ReferencedSegmentNumber
			if (m_ReferencedSegmentNumber.Mandatory != DataElement.Mandatories.DontSend)
			{
				if  (m_ReferencedSegmentNumber.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReferencedSegmentNumber.Count > 0) 
				{
					// Replace keeps a single ReferencedSegmentNumber in the item even if DoWrite
					// runs twice on the same message.
					outputMsg.Add(m_ReferencedSegmentNumber, DataElement.Sequence.DupFlag.Replace);
				}
			}

		}

	/// <summary>Sequence Group 0008</summary>
		private void ReadGroup0008(DataElement.Group group) 
		{
			foreach (DataElement.DataElementBase element in group)
			{
				ushort nElement = element.Tag.Element;
				switch(nElement)
				{
				// Tags in group 0008 other than 1150, 1155 and 1160 are ignored on read.
				case 0x1150:	// ReferencedSOPClassUID
					Type[] t0 = new Type[] { typeof (DataElement.UI) };
					SetDataElement(ref m_ReferencedSOPClassUID, element, t0);
					break;
				case 0x1155:	// ReferencedSOPInstanceUID
					Type[] t1 = new Type[] { typeof (DataElement.UI) };
					SetDataElement(ref m_ReferencedSOPInstanceUID, element, t1);
					break;
				case 0x1160:	// ReferencedFrameNumber
					Type[] t2 = new Type[] { typeof (DataElement.IS) };
					SetDataElement(ref m_ReferencedFrameNumber, element, t2);
					break;
				}
			}
		}

	/// <summary>Sequence Group 0062</summary>
		private void ReadGroup0062(DataElement.Group group) 
		{
			foreach (DataElement.DataElementBase element in group)
			{
				ushort nElement = element.Tag.Element;
				switch(nElement)
				{
				// Only element 000B is taken from group 0062; the other group 0062 elements in the
				// item are dropped.
				case 0x000b:	// ReferencedSegmentNumber
					Type[] t0 = new Type[] { typeof (DataElement.US) };
					SetDataElement(ref m_ReferencedSegmentNumber, element, t0);
					break;
				}
			}
		}
		/// <summary> Build information from Load data in memory</summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach(DataElement.Group group in inputMsg)
			{
				// The segment number lives in group 0062, so that group needs its own branch
				// beside group 0008.
				switch(group.GroupNumber)
				{
				case 0x0008:	// Sequence Group
					ReadGroup0008(group);
					break;

				case 0x0062:	// Sequence Group
					ReadGroup0062(group);
					break;
				}
			}
		} // of Read

		/// <summary>Validate this object to the standard in Part 3 of the DICOM standard.</summary>
		public void Validate()
		{
			// Only value counts are checked; UID syntax and the frame number's contents are not
			// inspected here.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_ReferencedFrameNumber.ValidateCount();
			m_ReferencedSegmentNumber.ValidateCount();

		}


	}
}
