using System;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedRequestSequence.ReasonForRequestedProcedureCodeSequence
{
	/// <summary>
	/// Item of the ReasonForRequestedProcedureCodeSequence.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// One field per coded-entry attribute; each is a multi-valued data element, created in
		/// Create so none is ever null after construction.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH			m_CodeValue;
		private LorbeRio.Common.Lib.DataElement.SH			m_CodingSchemeDesignator;
		private LorbeRio.Common.Lib.DataElement.SH			m_CodingSchemeVersion;
		private LorbeRio.Common.Lib.DataElement.LO			m_CodeMeaning;
		private LorbeRio.Common.Lib.DataElement.CS			m_ContextIdentifier;
		private LorbeRio.Common.Lib.DataElement.CS			m_MappingResource;
		private LorbeRio.Common.Lib.DataElement.DT			m_ContextGroupVersion;
		private LorbeRio.Common.Lib.DataElement.CS			m_ContextGroupExtensionFlag;
		private LorbeRio.Common.Lib.DataElement.DT			m_ContextGroupLocalVersion;
		private LorbeRio.Common.Lib.DataElement.UI			m_ContextGroupExtensionCreatorUID;

		/// <summary>
		/// Accessor to SH property CodeValue
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Set first (index = 0) property CodeValue
		/// to the specified value
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Set_ methods discard all existing values and leave exactly one, so a multi-valued
			// element becomes single-valued.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Get first (index = 0) property CodeValue 
		/// </summary>
		/// <param name="defaultValue">Value to be returned if not value is available</param>
		/// <returns>Value found or <code>defaultValue</code> if not found<returns>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// With no value the caller's default is returned, which may be null.
			if (m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			return (string )m_CodeValue[0];
		}

		/// <summary>
		/// Get first (index = 0) property CodeValue 
		/// </summary>
		/// <returns>Value found<returns>
		public string GetFirst_CodeValue()
		{
			// This overload is for callers that treat the value as required; an empty element
			// throws instead of returning a default.
			if (m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return (string )m_CodeValue[0];
		}

		/// <summary>
		/// Accessor to SH property CodingSchemeDesignator
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}

		/// <summary>
		/// Set first (index = 0) property CodingSchemeDesignator
		/// to the specified value
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Get first (index = 0) property CodingSchemeDesignator 
		/// </summary>
		/// <param name="defaultValue">Value to be returned if not value is available</param>
		/// <returns>Value found or <code>defaultValue</code> if not found<returns>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			return (string )m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Get first (index = 0) property CodingSchemeDesignator 
		/// </summary>
		/// <returns>Value found<returns>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return (string )m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Accessor to SH property CodingSchemeVersion
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}

		/// <summary>
		/// Set first (index = 0) property CodingSchemeVersion
		/// to the specified value
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Get first (index = 0) property CodingSchemeVersion 
		/// </summary>
		/// <param name="defaultValue">Value to be returned if not value is available</param>
		/// <returns>Value found or <code>defaultValue</code> if not found<returns>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			return (string )m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Get first (index = 0) property CodingSchemeVersion 
		/// </summary>
		/// <returns>Value found<returns>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return (string )m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Accessor to LO property CodeMeaning
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}

		/// <summary>
		/// Set first (index = 0) property CodeMeaning
		/// to the specified value
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Get first (index = 0) property CodeMeaning 
		/// </summary>
		/// <param name="defaultValue">Value to be returned if not value is available</param>
		/// <returns>Value found or <code>defaultValue</code> if not found<returns>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			return (string )m_CodeMeaning[0];
		}

		/// <summary>
		/// Get first (index = 0) property CodeMeaning 
		/// </summary>
		/// <returns>Value found<returns>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return (string )m_CodeMeaning[0];
		}

		/// <summary>
		/// Accessor to CS property ContextIdentifier
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}

		/// <summary>
		/// Set first (index = 0) property ContextIdentifier
		/// to the specified value
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Get first (index = 0) property ContextIdentifier 
		/// </summary>
		/// <param name="defaultValue">Value to be returned if not value is available</param>
		/// <returns>Value found or <code>defaultValue</code> if not found<returns>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			return (string )m_ContextIdentifier[0];
		}

		/// <summary>
		/// Get first (index = 0) property ContextIdentifier 
		/// </summary>
		/// <returns>Value found<returns>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return (string )m_ContextIdentifier[0];
		}

		/// <summary>
		/// Accessor to CS property MappingResource
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}

		/// <summary>
		/// Set first (index = 0) property MappingResource
		/// to the specified value
		/// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		/// <summary>
		/// Get first (index = 0) property MappingResource 
		/// </summary>
		/// <param name="defaultValue">Value to be returned if not value is available</param>
		/// <returns>Value found or <code>defaultValue</code> if not found<returns>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			return (string )m_MappingResource[0];
		}

		/// <summary>
		/// Get first (index = 0) property MappingResource 
		/// </summary>
		/// <returns>Value found<returns>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return (string )m_MappingResource[0];
		}

		/// <summary>
		/// Accessor to DT property ContextGroupVersion
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Set first (index = 0) property ContextGroupVersion
		/// to the specified value
		/// </summary>
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// The date-time elements take and return DicomDateTime rather than strings, unlike the
			// text elements.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Get first (index = 0) property ContextGroupVersion 
		/// </summary>
		/// <param name="defaultValue">Value to be returned if not value is available</param>
		/// <returns>Value found or <code>defaultValue</code> if not found<returns>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return (LorbeRio.Common.Lib.DataElement.DicomDateTime )m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Get first (index = 0) property ContextGroupVersion 
		/// </summary>
		/// <returns>Value found<returns>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return (LorbeRio.Common.Lib.DataElement.DicomDateTime )m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Accessor to CS property ContextGroupExtensionFlag
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}

		/// <summary>
		/// Set first (index = 0) property ContextGroupExtensionFlag
		/// to the specified value
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Get first (index = 0) property ContextGroupExtensionFlag 
		/// </summary>
		/// <param name="defaultValue">Value to be returned if not value is available</param>
		/// <returns>Value found or <code>defaultValue</code> if not found<returns>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			return (string )m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Get first (index = 0) property ContextGroupExtensionFlag 
		/// </summary>
		/// <returns>Value found<returns>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return (string )m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Accessor to DT property ContextGroupLocalVersion
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}

		/// <summary>
		/// Set first (index = 0) property ContextGroupLocalVersion
		/// to the specified value
		/// </summary>
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Get first (index = 0) property ContextGroupLocalVersion 
		/// </summary>
		/// <param name="defaultValue">Value to be returned if not value is available</param>
		/// <returns>Value found or <code>defaultValue</code> if not found<returns>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return (LorbeRio.Common.Lib.DataElement.DicomDateTime )m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Get first (index = 0) property ContextGroupLocalVersion 
		/// </summary>
		/// <returns>Value found<returns>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return (LorbeRio.Common.Lib.DataElement.DicomDateTime )m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Accessor to UI property ContextGroupExtensionCreatorUID
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		/// <summary>
		/// Set first (index = 0) property ContextGroupExtensionCreatorUID
		/// to the specified value
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Get first (index = 0) property ContextGroupExtensionCreatorUID 
		/// </summary>
		/// <param name="defaultValue">Value to be returned if not value is available</param>
		/// <returns>Value found or <code>defaultValue</code> if not found<returns>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			return (string )m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Get first (index = 0) property ContextGroupExtensionCreatorUID 
		/// </summary>
		/// <returns>Value found<returns>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return (string )m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Default constructor
		/// </summary>			
		public Item()
		{
			// All elements are allocated here so every accessor and write can rely on non-null
			// fields.
			Create();
		}
		
		// Allocate all data elements
		private void Create()
		{
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(DataElement.DicomTag.CodeValue);
			// Every element starts Optional, so DoWrite emits it only when it holds at least one
			// value.
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;

			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(DataElement.DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;

			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(DataElement.DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;

			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(DataElement.DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;

			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(DataElement.DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;

			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(DataElement.DicomTag.MappingResource);
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;

			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(DataElement.DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;

			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(DataElement.DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;

			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(DataElement.DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(DataElement.DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}
		/// <summary>
		/// Write a dataset as a item within a SQ.
		/// </summary>
		/// <param name="outputSq">The output SQ</param>
		public void Write(DataElement.SQ outputSq)
		{
			// Each call adds a new item to the SQ, so writing the same Item twice yields two
			// identical items.
			DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		/// <summary>
		/// Dump a group
		/// </summary>
		/// <returns>always the "Unimplemented" string</returns>
		public string Dump(string margin)
		{
			// Collection dumps for these items therefore show only the item headers followed by
			// this fixed text.
			return "Unimplemented";
		}
		/// <summary>
		/// Copy the current object into a new instance.
		/// </summary>
		/// <param name="to">The object to write to - must not be null</param>
        /// <returns><code>to</code>, with all instance variables copied</returns>
		public Item CopyTo(Item to)
		{
				// Each element is replaced by its own copy, so later changes to the source do not
				// reach the target; `to` must not be null.
				to.m_CodeValue			= (DataElement.SH)m_CodeValue.Copy();
				to.m_CodingSchemeDesignator			= (DataElement.SH)m_CodingSchemeDesignator.Copy();
				to.m_CodingSchemeVersion			= (DataElement.SH)m_CodingSchemeVersion.Copy();
				to.m_CodeMeaning			= (DataElement.LO)m_CodeMeaning.Copy();
				to.m_ContextIdentifier			= (DataElement.CS)m_ContextIdentifier.Copy();
				to.m_MappingResource			= (DataElement.CS)m_MappingResource.Copy();
				to.m_ContextGroupVersion			= (DataElement.DT)m_ContextGroupVersion.Copy();
				to.m_ContextGroupExtensionFlag			= (DataElement.CS)m_ContextGroupExtensionFlag.Copy();
				to.m_ContextGroupLocalVersion			= (DataElement.DT)m_ContextGroupLocalVersion.Copy();
				to.m_ContextGroupExtensionCreatorUID			= (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
				return to;
			
		}
		/// <summary>
		/// Copy the item into a new instance
		/// </summary>
		public object Copy()
		{
			// Returned as object, so callers must cast; Collection stores it untyped.
			Item newItem = new Item();
			return CopyTo(newItem);
		}

		/// <summary>
		/// Write data in a message
		/// </summary>
		/// <param name="outputMsg">The output message</param>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
				// Rule for every element: DontSend always suppresses it, ReqEmpty writes it even
				// with no value, and any other flag writes it only when it has a value.
				if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
				{
					if ((m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
					{
						// Replace lets repeated writes into the same message overwrite earlier
						// values of this tag instead of adding duplicates.
						outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);
					}
				}

				if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
				{
					if ((m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
					{
						outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
					}
				}

				if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
				{
					if ((m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
					{
						outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
					}
				}

				if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
				{
					if ((m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
					{
						outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
					}
				}

				if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
				{
					if ((m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
					{
						outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
					}
				}

				if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
				{
					if ((m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
					{
						outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);
					}
				}

				if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
				{
					if ((m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
					{
						outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
					}
				}

				if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
				{
					if ((m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
					{
						outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
					}
				}

				if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
				{
					if ((m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
					{
						outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
					}
				}

				if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
				{
					if ((m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
					{
						outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
					}
				}
			
		}

        /// <summary>
        /// Only the listed group 0008 elements are taken; any other element number in the group is
        /// ignored without error.
        /// </summary>
        private void ReadGroup0008(DataElement.Group group)
        {
            foreach(DataElement.DataElementBase elt in group)
            {
                switch(elt.Tag.Element)
                {
	                case 0x0100 : // CodeValue
		                // The allowed-type list is passed per element so the incoming element can
		                // be matched to the expected value representation.
		                SetDataElement(ref m_CodeValue, elt, new System.Type[] {typeof(DataElement.SH)});
		                break;
	                case 0x0102 : // CodingSchemeDesignator
		                SetDataElement(ref m_CodingSchemeDesignator, elt, new System.Type[] {typeof(DataElement.SH)});
		                break;
	                case 0x0103 : // CodingSchemeVersion
		                SetDataElement(ref m_CodingSchemeVersion, elt, new System.Type[] {typeof(DataElement.SH)});
		                break;
	                case 0x0104 : // CodeMeaning
		                SetDataElement(ref m_CodeMeaning, elt, new System.Type[] {typeof(DataElement.LO)});
		                break;
	                // The cases are not in numeric order; order does not matter because each
	                // element number maps to one field.
	                case 0x010F : // ContextIdentifier
		                SetDataElement(ref m_ContextIdentifier, elt, new System.Type[] {typeof(DataElement.CS)});
		                break;
	                case 0x0105 : // MappingResource
		                SetDataElement(ref m_MappingResource, elt, new System.Type[] {typeof(DataElement.CS)});
		                break;
	                case 0x0106 : // ContextGroupVersion
		                SetDataElement(ref m_ContextGroupVersion, elt, new System.Type[] {typeof(DataElement.DT)});
		                break;
	                case 0x010B : // ContextGroupExtensionFlag
		                SetDataElement(ref m_ContextGroupExtensionFlag, elt, new System.Type[] {typeof(DataElement.CS)});
		                break;
	                case 0x0107 : // ContextGroupLocalVersion
		                SetDataElement(ref m_ContextGroupLocalVersion, elt, new System.Type[] {typeof(DataElement.DT)});
		                break;
	                case 0x010D : // ContextGroupExtensionCreatorUID
		                SetDataElement(ref m_ContextGroupExtensionCreatorUID, elt, new System.Type[] {typeof(DataElement.UI)});
		                break;
                }
            }
        }

		/// <summary>
		/// Read a dataset from a dataset
		/// </summary>
		/// <param name="inputMsg">Input dataset</param>
        public void Read(DataElement.Sequence inputMsg)
        {
            // Only group 0008 carries these attributes, so elements in other groups of the item
            // are dropped.
            foreach(DataElement.Group group in inputMsg)
            {
                switch(group.GroupNumber)
                {
                case 0x0008 :
                    ReadGroup0008(group);
                    break;
                }
            }
        }
		/// <summary>
		/// Validate the structure compliance to DICOM.
		/// </summary>
		public void Validate()
		{
			// Only value counts are checked; value formats and which attributes must be present
			// are not enforced here.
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
