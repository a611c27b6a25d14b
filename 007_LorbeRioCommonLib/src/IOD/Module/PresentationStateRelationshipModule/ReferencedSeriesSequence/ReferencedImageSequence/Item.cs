/*
 * Holds one item of a referenced-image sequence with four data elements: a referenced SOP class
 * UID and SOP instance UID, marked required, and a frame number and segment number, marked
 * optional. Each element has a setter that leaves exactly one value, and a pair of getters for the
 * first value that either throw or return a default when the element is empty. Read sends groups
 * 0x0008 and 0x0062 to per-group readers, which match element numbers and store matching elements
 * through SetDataElement. Write adds a new item to an SQ and fills it with DoWrite, which sends
 * each element according to its Mandatory marker. CopyTo replaces each element with that element's
 * Copy result.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.ReferencedImageSequence
{
    public class Item : ItemBase
    {
        private UI m_ReferencedSOPClassUID;
        public UI ReferencedSOPClassUID
        {
            get { return m_ReferencedSOPClassUID; }
        }
		/// <summary>
		/// The setter calls Empty, sets Count to 1, then stores into slot 0, so after a call only
		/// the new value remains in the element.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Use this overload when the element may be absent; the overload below throws
		/// ApplicationException instead.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if (m_ReferencedSOPClassUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedSOPClassUID[0];
		}
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPClassUID is empty");
			}
			return m_ReferencedSOPClassUID[0];
		}
        private UI m_ReferencedSOPInstanceUID;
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
			{
				return defaultValue;
			}
			return m_ReferencedSOPInstanceUID[0];
		}
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			}
			return m_ReferencedSOPInstanceUID[0];
		}
        private IS m_ReferencedFrameNumber;
        public IS ReferencedFrameNumber
        {
            get { return m_ReferencedFrameNumber; }
        }
		/// <summary>
		/// IS values are handled as strings here, so a frame number is passed as text such as "3".
		/// </summary>
		public void Set_ReferencedFrameNumber(string value)
		{
			m_ReferencedFrameNumber.Empty();
			m_ReferencedFrameNumber.Count = 1;
			m_ReferencedFrameNumber[0] = value;
		}
		public string GetFirst_ReferencedFrameNumber(string defaultValue)
		{
			if (m_ReferencedFrameNumber.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedFrameNumber[0];
		}
		public string GetFirst_ReferencedFrameNumber()
		{
			if (m_ReferencedFrameNumber.Count == 0)
			{
				throw new ApplicationException("ReferencedFrameNumber is empty");
			}
			return m_ReferencedFrameNumber[0];
		}
        private US m_ReferencedSegmentNumber;
        public US ReferencedSegmentNumber
        {
            get { return m_ReferencedSegmentNumber; }
        }
		/// <summary>
		/// Unlike the other three setters, this takes a ushort because the element is a US.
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
			{
				return defaultValue;
			}
			return m_ReferencedSegmentNumber[0];
		}
		public ushort GetFirst_ReferencedSegmentNumber()
		{
			if (m_ReferencedSegmentNumber.Count == 0)
			{
				throw new ApplicationException("ReferencedSegmentNumber is empty");
			}
			return m_ReferencedSegmentNumber[0];
		}

        /// <summary>
        /// Create fills every element field, so the accessors never see null on a newly built item.
        /// </summary>
        public Item()
        {
            Create();
        }
        
        private void Create()
        {
			// The Mandatory markers set here steer DoWrite: Req for both UIDs, Optional for the
			// frame and segment numbers.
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
            // Each call adds a fresh item to the SQ, so writing the same Item twice produces two
            // items.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
			return "Unimplemented";
        }
        
        /// <summary>
        /// Copy the contents of this top-level sequence to a specified instance of this sequence
        /// </summary>
        /// <param name="to">Instance to which to copy this sequence</param>
        public Item CopyTo(Item to)
        {
            // Call copy construction on all contained params
            to.m_ReferencedSOPClassUID = (UI) m_ReferencedSOPClassUID.Copy();
            // Each element gets its own Copy result, so the target keeps none of its previous
            // element objects.
            to.m_ReferencedSOPInstanceUID = (UI) m_ReferencedSOPInstanceUID.Copy();
            to.m_ReferencedFrameNumber = (IS) m_ReferencedFrameNumber.Copy();
            to.m_ReferencedSegmentNumber = (US) m_ReferencedSegmentNumber.Copy();
            return to;
        }
        
        /// <summary>
        /// Copy the contents of this top-level sequence to another instance of this sequence
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        
        public void DoWrite(Sequence outputMsg)
        {
 			// Each element follows the same rule: DontSend is never written, and otherwise the
 			// element is written if it has a value or is marked ReqEmpty. A required UID with no
 			// value is therefore left out here; only Validate looks at counts.
 			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
 			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
 			if (m_ReferencedFrameNumber.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedFrameNumber.Mandatory == Mandatories.ReqEmpty || m_ReferencedFrameNumber.Count > 0)
				{
					outputMsg.Add(m_ReferencedFrameNumber, Sequence.DupFlag.Replace);
				}
			}
 			if (m_ReferencedSegmentNumber.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSegmentNumber.Mandatory == Mandatories.ReqEmpty || m_ReferencedSegmentNumber.Count > 0)
				{
					outputMsg.Add(m_ReferencedSegmentNumber, Sequence.DupFlag.Replace);
				}
			}
        }
        
        private void ReadGroup0008(Group group)
	    {
	    	DataElementBase dataElement;
            Type[] allowedTypes;
	    	foreach (DataElementBase loopDataElement in group)
	    	{
	    		dataElement = loopDataElement;
	    		switch (dataElement.Tag.Element)
	    		{
		    		case 0x1150:
                        // The allowed-type list gives the only element class accepted for this
                        // tag. The field is passed by ref, so SetDataElement may replace it with
                        // the element that was read.
                        allowedTypes = new Type[] {typeof(UI)};
			    		SetDataElement(ref m_ReferencedSOPClassUID, dataElement, allowedTypes);
		    		break;
		    		case 0x1155:
                        allowedTypes = new Type[] {typeof(UI)};
			    		SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, allowedTypes);
		    		break;
		    		// The frame number accepts only an IS element.
		    		case 0x1160:
                        allowedTypes = new Type[] {typeof(IS)};
			    		SetDataElement(ref m_ReferencedFrameNumber, dataElement, allowedTypes);
		    		break;
				}
			}
        }

        /// <summary>
        /// The segment number sits in group 0x0062 at element 0x000B, so it needs its own group
        /// reader.
        /// </summary>
        private void ReadGroup0062(Group group)
	    {
	    	DataElementBase dataElement;
            Type[] allowedTypes;
	    	foreach (DataElementBase loopDataElement in group)
	    	{
	    		dataElement = loopDataElement;
	    		switch (dataElement.Tag.Element)
	    		{
		    		case 0x000B:
                        allowedTypes = new Type[] {typeof(US)};
			    		SetDataElement(ref m_ReferencedSegmentNumber, dataElement, allowedTypes);
		    		break;
				}
			}
        }

        /// <summary>
        /// Fields are not reset before reading, so an element missing from the message keeps
        /// whatever value it already had.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group loopGroup in inputMsg)
            {
                switch (loopGroup.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(loopGroup);
                    break;
                    case 0x0062:
                        ReadGroup0062(loopGroup);
                    break;
                }
            }
        }
        
        /// <summary>
        /// ValidateCount runs on all four elements in turn. Nothing is caught here, so the first
        /// exception it throws stops the rest.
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
