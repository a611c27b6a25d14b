namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.OperatorIdentificationSequence.InstitutionCodeSequence
{
	using DataElement;

	/// <summary>A single item within the InstitutionCodeSequence sequence.</summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Each element field is replaced, not mutated, by CopyTo and by reads through
		/// SetDataElement, so a reference taken from the property getter can go stale after either
		/// call.
		/// </summary>
		private DataElement.SH m_CodeValue;
        /// <summary>The CodeValue element.</summary>
        public DataElement.SH CodeValue
		{
			get { return m_CodeValue; }
		}
        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_CodeValue(string value)
		{
			// Clearing first means any earlier values are dropped, so after this call the element
			// holds exactly one value whatever it held before.
			m_CodeValue.Empty();
            // The count has to be raised before index 0 is assigned, so that the slot exists when
            // the value is written.
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // A count of zero means no value, even if the element was read from a message; the
            // caller's default is returned and no exception is thrown.
            if (m_CodeValue.Count == 0)
                return defaultValue;

            return m_CodeValue[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public string GetFirst_CodeValue()
        {
            // This overload is for callers that treat a missing CodeValue as an error, rather than
            // quietly taking a default.
            if (m_CodeValue.Count == 0)
                throw new System.ApplicationException("CodeValue is empty");

            return m_CodeValue[0];
        }

		private DataElement.SH m_CodingSchemeDesignator;
        /// <summary>The CodingSchemeDesignator element.</summary>
        public DataElement.SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}
        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_CodingSchemeDesignator(string value)
		{
			// Same reset-then-set order as Set_CodeValue, so only the new designator remains.
			m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            // Only the first value is read; any further values in a multi-valued element are
            // ignored here.
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;

            return m_CodingSchemeDesignator[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new System.ApplicationException("CodingSchemeDesignator is empty");

            return m_CodingSchemeDesignator[0];
        }

		private DataElement.SH m_CodingSchemeVersion;
        /// <summary>The CodingSchemeVersion element.</summary>
        public DataElement.SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}
        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_CodingSchemeVersion(string value)
		{
			// Same reset-then-set order as the other setters, so the version ends with one value.
			m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;

            return m_CodingSchemeVersion[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw new System.ApplicationException("CodingSchemeVersion is empty");

            return m_CodingSchemeVersion[0];
        }

		private DataElement.LO m_CodeMeaning;
        /// <summary>The CodeMeaning element.</summary>
        public DataElement.LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}
        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_CodeMeaning(string value)
		{
			// Reset first so a CodeMeaning read from an incoming message is fully replaced.
			m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;

            return m_CodeMeaning[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
                throw new System.ApplicationException("CodeMeaning is empty");

            return m_CodeMeaning[0];
        }

		private DataElement.CS m_ContextIdentifier;
        /// <summary>The ContextIdentifier element.</summary>
        public DataElement.CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}
        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_ContextIdentifier(string value)
		{
			// Same reset-then-set order, leaving exactly one context identifier.
			m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;

            return m_ContextIdentifier[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
                throw new System.ApplicationException("ContextIdentifier is empty");

            return m_ContextIdentifier[0];
        }

		private DataElement.CS m_MappingResource;
        /// <summary>The MappingResource element.</summary>
        public DataElement.CS MappingResource
		{
			get { return m_MappingResource; }
		}
        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_MappingResource(string value)
		{
			// Same reset-then-set order, leaving exactly one mapping resource.
			m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
                return defaultValue;

            return m_MappingResource[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
                throw new System.ApplicationException("MappingResource is empty");

            return m_MappingResource[0];
        }

		private DataElement.DT m_ContextGroupVersion;
        /// <summary>The ContextGroupVersion element.</summary>
        public DataElement.DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}


        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// Same reset-then-set order as the string setters, but the value is stored as a
			// DicomDateTime.
			m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime
        GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            // An empty DT element returns the caller's default DicomDateTime rather than a value
            // built from nothing.
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;

            return m_ContextGroupVersion[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupVersion is empty");

            return m_ContextGroupVersion[0];
        }


		private DataElement.CS m_ContextGroupExtensionFlag;
        /// <summary>The ContextGroupExtensionFlag element.</summary>
        public DataElement.CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}
        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_ContextGroupExtensionFlag(string value)
		{
			// Same reset-then-set order, leaving exactly one extension flag.
			m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;

            return m_ContextGroupExtensionFlag[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");

            return m_ContextGroupExtensionFlag[0];
        }

		private DataElement.DT m_ContextGroupLocalVersion;
        /// <summary>The ContextGroupLocalVersion element.</summary>
        public DataElement.DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}


        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// Same reset-then-set order, leaving exactly one local version.
			m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime
        GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;

            return m_ContextGroupLocalVersion[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");

            return m_ContextGroupLocalVersion[0];
        }


		private DataElement.UI m_ContextGroupExtensionCreatorUID;
        /// <summary>The ContextGroupExtensionCreatorUID element.</summary>
        public DataElement.UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
        /// <summary>Set the value to the specified value and set count to 1</summary>
        /// <param name="value">The value.</param>
        public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			// Same reset-then-set order, leaving exactly one creator UID.
			m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
		}

        /// <summary>Get the first value. If none exists, return the specified default value.</summary>
        /// <param name="defaultValue">The default value to return if empty</param>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;

            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <summary>Get the first value. If none exists, throw ApplicationException.</summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");

            return m_ContextGroupExtensionCreatorUID[0];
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
			// Every element is created as Optional, so DoWrite only emits it once it holds at
			// least one value. For example, an item whose only call was Set_CodeValue writes just
			// that one element.
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH((DataElement.DicomTag)0x00080100);
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH((DataElement.DicomTag)0x00080102);
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH((DataElement.DicomTag)0x00080103);
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO((DataElement.DicomTag)0x00080104);
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS((DataElement.DicomTag)0x0008010F);
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS((DataElement.DicomTag)0x00080105);
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT((DataElement.DicomTag)0x00080106);
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS((DataElement.DicomTag)0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT((DataElement.DicomTag)0x00080107);
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI((DataElement.DicomTag)0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}

		/// <summary>Write the element as part of an outgoing message. 
		/// Appends a new item.</summary>
		public void Write(DataElement.SQ outputSq)
		{
			// Each call adds a new item to the sequence, so calling Write twice on the same Item
			// writes it twice.
			DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>Dump all elements to a string.</summary>
		public string Dump(string margin)
		{
			// The Collection dump adds this text under each item heading.
			return "Unimplemented";
		}

		/// <summary>Copy to a new copy of this object (copy construction)</summary>
		public Item CopyTo(Item to)
		{
			// Each element is copied, not shared, so later changes to the copy do not reach this
			// item, and the reverse holds too.
			to.m_CodeValue = (DataElement.SH)m_CodeValue.Copy();

			to.m_CodingSchemeDesignator = (DataElement.SH)m_CodingSchemeDesignator.Copy();

			to.m_CodingSchemeVersion = (DataElement.SH)m_CodingSchemeVersion.Copy();

			to.m_CodeMeaning = (DataElement.LO)m_CodeMeaning.Copy();

			to.m_ContextIdentifier = (DataElement.CS)m_ContextIdentifier.Copy();

			to.m_MappingResource = (DataElement.CS)m_MappingResource.Copy();

			to.m_ContextGroupVersion = (DataElement.DT)m_ContextGroupVersion.Copy();

			to.m_ContextGroupExtensionFlag = (DataElement.CS)m_ContextGroupExtensionFlag.Copy();

			to.m_ContextGroupLocalVersion = (DataElement.DT)m_ContextGroupLocalVersion.Copy();

			to.m_ContextGroupExtensionCreatorUID = (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();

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
			// DontSend keeps the element out of the message even when it holds values.
			if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
			{
				// ReqEmpty writes the element even with no value, so it goes out empty; any other
				// status writes it only when it holds a value.
				if (m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					// Replace means a repeat write into the same item overwrites the earlier
					// element instead of adding a duplicate.
					outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>Read a single group 0008 element from the specified input message.</summary>
		private void ReadGroup0008(DataElement.Group group)
		{
			// Elements whose number matches no case are skipped without error, so unknown group
			// 0008 tags are dropped on read.
			foreach (DataElement.DataElementBase data in group)
			{
				// Only the element number is switched on here, because Read has already routed
				// only group 0008 to this method.
				switch (data.Tag.Element)
				{
					case 0x0100:
					{
                        // The accepted type array is passed to SetDataElement, which stores the
                        // incoming element into the field by reference.
                        System.Type[] types = new System.Type[1] {typeof(DataElement.SH)};
                        SetDataElement(ref m_CodeValue, data, types);
                        break;
					}
					case 0x0102:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.SH)};
                        SetDataElement(ref m_CodingSchemeDesignator, data, types);
                        break;
					}
					case 0x0103:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.SH)};
                        SetDataElement(ref m_CodingSchemeVersion, data, types);
                        break;
					}
					case 0x0104:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.LO)};
                        SetDataElement(ref m_CodeMeaning, data, types);
                        break;
					}
					case 0x010F:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.CS)};
                        SetDataElement(ref m_ContextIdentifier, data, types);
                        break;
					}
					case 0x0105:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.CS)};
                        SetDataElement(ref m_MappingResource, data, types);
                        break;
					}
					case 0x0106:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.DT)};
                        SetDataElement(ref m_ContextGroupVersion, data, types);
                        break;
					}
					case 0x010B:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.CS)};
                        SetDataElement(ref m_ContextGroupExtensionFlag, data, types);
                        break;
					}
					case 0x0107:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.DT)};
                        SetDataElement(ref m_ContextGroupLocalVersion, data, types);
                        break;
					}
					
					case 0x010D:
					{
                        System.Type[] types = new System.Type[1] {typeof(DataElement.UI)};
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, data, types);
                        break;
					}
				}
			}
		}

		/// <summary>Read the item from an incoming message.</summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			// Groups other than 0008 are ignored, since every element this item holds sits in that
			// group.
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
			// Only value counts are checked here; the values themselves are not checked.
			m_CodeValue.ValidateCount();

			m_CodingSchemeDesignator.ValidateCount();

			m_CodingSchemeVersion.ValidateCount();

			m_CodeMeaning.ValidateCount();

			m_ContextIdentifier.ValidateCount();

			m_MappingResource.ValidateCount();

			m_ContextGroupVersion.ValidateCount();

			m_ContextGroupExtensionFlag.ValidateCount();

			m_ContextGroupLocalVersion.ValidateCount();

			m_ContextGroupExtensionCreatorUID.ValidateCount();
		}
	}
}
