namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.ReferencedImageSequence
{
	using DataElement;

	/// <summary>A single item within the ReferencedImageSequence sequence.</summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// As in the other item classes, CopyTo and SetDataElement replace this field rather than
		/// change it in place.
		/// </summary>
		private DataElement.UI m_ReferencedSOPClassUID;
        /// <summary>The ReferencedSOPClassUID element.</summary>
        public DataElement.UI ReferencedSOPClassUID
		{
			get { return m_ReferencedSOPClassUID; }
		}
        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_ReferencedSOPClassUID(string value)
		{
			// Clearing first drops any earlier values, so the element ends up holding just this
			// one UID.
			m_ReferencedSOPClassUID.Empty();
            m_ReferencedSOPClassUID.Count = 1;
            m_ReferencedSOPClassUID[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public string GetFirst_ReferencedSOPClassUID(string defaultValue)
        {
            // A count of zero means no value; the caller's default is returned and no exception is
            // thrown.
            if (m_ReferencedSOPClassUID.Count == 0)
                return defaultValue;

            return m_ReferencedSOPClassUID[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public string GetFirst_ReferencedSOPClassUID()
        {
            // This overload is for callers that need the class UID present and treat a missing one
            // as an error.
            if (m_ReferencedSOPClassUID.Count == 0)
                throw new System.ApplicationException("ReferencedSOPClassUID is empty");

            return m_ReferencedSOPClassUID[0];
        }

		private DataElement.UI m_ReferencedSOPInstanceUID;
        /// <summary>The ReferencedSOPInstanceUID element.</summary>
        public DataElement.UI ReferencedSOPInstanceUID
		{
			get { return m_ReferencedSOPInstanceUID; }
		}
        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_ReferencedSOPInstanceUID(string value)
		{
			// Same reset-then-set order as Set_ReferencedSOPClassUID.
			m_ReferencedSOPInstanceUID.Empty();
            m_ReferencedSOPInstanceUID.Count = 1;
            m_ReferencedSOPInstanceUID[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
                return defaultValue;

            return m_ReferencedSOPInstanceUID[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public string GetFirst_ReferencedSOPInstanceUID()
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
                throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");

            return m_ReferencedSOPInstanceUID[0];
        }

		/// <summary>Constructor</summary>
		public Item()
		{
			// Create the data elements owned by this sequence item
			Create();
		}

		/// <summary>Create DataElements stored within the object.</summary>
		private void Create()
		{
			// Both UIDs are created as Optional, so DoWrite only emits each one once a value has
			// been set or read.
			m_ReferencedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI((DataElement.DicomTag)0x00081150);
			m_ReferencedSOPClassUID.Mandatory = DataElement.Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI((DataElement.DicomTag)0x00081155);
			m_ReferencedSOPInstanceUID.Mandatory = DataElement.Mandatories.Optional;
		}

		/// <summary>Write the element as part of an outgoing message. 
		/// Appends a new item.</summary>
		public void Write(DataElement.SQ outputSq)
		{
			// Each call adds a new item to the given sequence, so repeat calls write duplicate
			// items.
			DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>Dump all elements to a string.</summary>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>Copy to a new copy of this object (copy construction)</summary>
		public Item CopyTo(Item to)
		{
			// Each element is copied, so the copy and the source do not share element objects.
			to.m_ReferencedSOPClassUID = (DataElement.UI)m_ReferencedSOPClassUID.Copy();

			to.m_ReferencedSOPInstanceUID = (DataElement.UI)m_ReferencedSOPInstanceUID.Copy();

			return to;
		}

		/// <summary>Copy this object with .NET default method.</summary>
		public object Copy()
		{
			// This is the default copy. Calls copy constructor.
			return CopyTo(new Item());
		}

		/// <summary>Write the element to the outgoing message.</summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			// DontSend keeps the element out even when it holds a value, and ReqEmpty forces it
			// out with no value; otherwise it is written only when its count is above zero.
			if (m_ReferencedSOPClassUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPClassUID, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedSOPInstanceUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, DataElement.Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>Read a single group 0008 element from the specified input message.</summary>
		private void ReadGroup0008(DataElement.Group group)
		{
			// Any element other than 1150 or 1155 in group 0008 is skipped without error.
			foreach (DataElement.DataElementBase data in group)
			{
				switch (data.Tag.Element)
				{
					case 0x1150:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.UI)};
                        SetDataElement(ref m_ReferencedSOPClassUID, data, types);
                        break;
					}
					case 0x1155:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.UI)};
                        SetDataElement(ref m_ReferencedSOPInstanceUID, data, types);
                        break;
					}
				}
			}
		}

		/// <summary>Read the item from an incoming message.</summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			// Only group 0008 is read, because both referenced UIDs are in that group.
			foreach (DataElement.Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>Validate this item's contents.</summary>
		public void Validate()
		{
			// Only the value counts of the two UIDs are checked, not the UID text.
			m_ReferencedSOPClassUID.ValidateCount();

			m_ReferencedSOPInstanceUID.ValidateCount();
		}
	}
}
