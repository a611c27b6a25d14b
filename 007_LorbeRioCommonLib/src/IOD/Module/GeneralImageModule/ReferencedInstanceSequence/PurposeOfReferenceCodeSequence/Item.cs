using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence
{
    /// <summary>
    /// Item class (0040,A170)
    /// </summary>
	public class Item:  ItemBase
	{
		// CodeValue
		/// <summary>
		/// This member contains the value of Code Value
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;

		/// <summary>
		/// Returns Code Value
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue { get { return this.m_CodeValue;} }

        /// <summary>
        /// Sets a value of Code Value
        /// </summary>
		public void Set_CodeValue(string value)
		{
			// Clearing first makes the setter a replace, so after this call the element holds
			// exactly one value and any earlier values are gone.
			m_CodeValue.Empty();
			// Count is raised before the indexed write so that index 0 exists when it is assigned.
			m_CodeValue.Count	= 1;
			m_CodeValue[0]		= value;
		}

        /// <summary>
        /// Get value of Code Value
        /// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// A present but valueless element reads as empty, so the caller's default comes back
			// instead of an index error.
			if(m_CodeValue.Count==0)
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}

        /// <summary>
        /// Get value of Code Value
        /// </summary>
        public string GetFirst_CodeValue()
		{
			// This overload has no fallback and throws on an empty element, so callers that accept
			// an absent Code Value should use the default-value overload.
			if(m_CodeValue.Count==0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

        // CodingSchemeDesignator
		/// <summary>
		/// This member contains the value of Coding Scheme Designator
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;

		/// <summary>
		/// Returns Coding Scheme Designator
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator { get { return this.m_CodingSchemeDesignator;} }

        /// <summary>
        /// Sets a value of Coding Scheme Designator
        /// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			// Same replace rule as Code Value: empty, then one slot, then the value, leaving a
			// single value.
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count	= 1;
			m_CodingSchemeDesignator[0]		= value;
		}

        /// <summary>
        /// Get value of Coding Scheme Designator
        /// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			// An empty designator returns the given default unchanged, which may be null if the
			// caller passes null.
			if(m_CodingSchemeDesignator.Count==0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}

        /// <summary>
        /// Get value of Coding Scheme Designator
        /// </summary>
        public string GetFirst_CodingSchemeDesignator()
		{
			// Throws rather than returning null, so a missing designator surfaces as an exception
			// at the point of reading.
			if(m_CodingSchemeDesignator.Count==0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}

        // CodingSchemeVersion
		/// <summary>
		/// This member contains the value of Coding Scheme Version
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;

		/// <summary>
		/// Returns Coding Scheme Version
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion { get { return this.m_CodingSchemeVersion;} }

        /// <summary>
        /// Sets a value of Coding Scheme Version
        /// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			// Replace semantics: earlier values are dropped and the element ends with a count of
			// one.
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count	= 1;
			m_CodingSchemeVersion[0]		= value;
		}

        /// <summary>
        /// Get value of Coding Scheme Version
        /// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			// Empty returns the default; only the first value is ever read, even if reading the
			// file left several.
			if(m_CodingSchemeVersion.Count==0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}

        /// <summary>
        /// Get value of Coding Scheme Version
        /// </summary>
        public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count==0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}

        // CodeMeaning
		/// <summary>
		/// This member contains the value of Code Meaning
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;

		/// <summary>
		/// Returns Code Meaning
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning { get { return this.m_CodeMeaning;} }

        /// <summary>
        /// Sets a value of Code Meaning
        /// </summary>
		public void Set_CodeMeaning(string value)
		{
			// Code Meaning is a long string element, unlike the short code fields above, but it
			// uses the same replace-with-one-value pattern.
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count	= 1;
			m_CodeMeaning[0]		= value;
		}

        /// <summary>
        /// Get value of Code Meaning
        /// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count==0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}

        /// <summary>
        /// Get value of Code Meaning
        /// </summary>
        public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count==0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}

        // ContextIdentifier
		/// <summary>
		/// This member contains the value of Context Identifier
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;

		/// <summary>
		/// Returns Context Identifier
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier { get { return this.m_ContextIdentifier;} }

        /// <summary>
        /// Sets a value of Context Identifier
        /// </summary>
		public void Set_ContextIdentifier(string value)
		{
			// Context Identifier is a code string element; the setter keeps only the single value
			// given.
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count	= 1;
			m_ContextIdentifier[0]		= value;
		}

        /// <summary>
        /// Get value of Context Identifier
        /// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count==0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}

        /// <summary>
        /// Get value of Context Identifier
        /// </summary>
        public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count==0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}

        // MappingResource
		/// <summary>
		/// This member contains the value of Mapping Resource
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;

		/// <summary>
		/// Returns Mapping Resource
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS MappingResource { get { return this.m_MappingResource;} }

        /// <summary>
        /// Sets a value of Mapping Resource
        /// </summary>
		public void Set_MappingResource(string value)
		{
			// Mapping Resource follows the same clear, size-to-one, assign order.
			m_MappingResource.Empty();
			m_MappingResource.Count	= 1;
			m_MappingResource[0]		= value;
		}

        /// <summary>
        /// Get value of Mapping Resource
        /// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count==0)
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}

        /// <summary>
        /// Get value of Mapping Resource
        /// </summary>
        public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count==0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}

        // ContextGroupVersion
		/// <summary>
		/// This member contains the value of Context Group Version
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;

		/// <summary>
		/// Returns Context Group Version
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion { get { return this.m_ContextGroupVersion;} }

        /// <summary>
        /// Sets a value of Context Group Version
        /// </summary>
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// The date-time setters take the library's own date-time type rather than a string, so
			// any parsing happens before this call.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count	= 1;
			m_ContextGroupVersion[0]		= value;
		}

        /// <summary>
        /// Get value of Context Group Version
        /// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			// With no value, the supplied date-time default is returned as is.
			if(m_ContextGroupVersion.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}

        /// <summary>
        /// Get value of Context Group Version
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count==0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}

        // ContextGroupExtensionFlag
		/// <summary>
		/// This member contains the value of Context Group Extension Flag
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;

		/// <summary>
		/// Returns Context Group Extension Flag
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag { get { return this.m_ContextGroupExtensionFlag;} }

        /// <summary>
        /// Sets a value of Context Group Extension Flag
        /// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			// The extension flag is stored as text and is not checked against any value set here.
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count	= 1;
			m_ContextGroupExtensionFlag[0]		= value;
		}

        /// <summary>
        /// Get value of Context Group Extension Flag
        /// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}

        /// <summary>
        /// Get value of Context Group Extension Flag
        /// </summary>
        public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count==0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}

        // ContextGroupLocalVersion
		/// <summary>
		/// This member contains the value of Context Group Local Version
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;

		/// <summary>
		/// Returns Context Group Local Version
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion { get { return this.m_ContextGroupLocalVersion;} }

        /// <summary>
        /// Sets a value of Context Group Local Version
        /// </summary>
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// Same date-time replace pattern as Context Group Version.
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count	= 1;
			m_ContextGroupLocalVersion[0]		= value;
		}

        /// <summary>
        /// Get value of Context Group Local Version
        /// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}

        /// <summary>
        /// Get value of Context Group Local Version
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count==0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}

        // ContextGroupExtensionCreatorUID
		/// <summary>
		/// This member contains the value of Context Group Extension Creator UID
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;

		/// <summary>
		/// Returns Context Group Extension Creator UID
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID { get { return this.m_ContextGroupExtensionCreatorUID;} }

        /// <summary>
        /// Sets a value of Context Group Extension Creator UID
        /// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			// The UID is stored as given; its format is only checked, if at all, by the element
			// type or by Validate.
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count	= 1;
			m_ContextGroupExtensionCreatorUID[0]		= value;
		}

        /// <summary>
        /// Get value of Context Group Extension Creator UID
        /// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

        /// <summary>
        /// Get value of Context Group Extension Creator UID
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count==0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
        /// <summary>
        /// Default Constructor
        /// </summary>
		public Item()
		{
			// Every element field is built here, so the getters, setters, Write and Copy can use
			// the fields without null checks on a freshly made item.
			Create();
		}
        /// <summary>
        /// Create elements of Item (0040,A170)
        /// </summary>
		private void Create()
		{
			// Each cast packs group and element as 0xGGGGEEEE; for example 0x80100 is group
			// 0x0008, element 0x0100. These tags must match the cases in ReadGroup0008.
			m_CodeValue	= new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x80100u); 
			// Every field starts Optional, so DoWrite writes it only once it holds at least one
			// value.
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator	= new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x80102u); 
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion	= new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x80103u); 
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning	= new LorbeRio.Common.Lib.DataElement.LO((DicomTag)0x80104u); 
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			// The 0x010F identifier is created before 0x0105 here; creation order does not affect
			// the reading order or the writing order.
			m_ContextIdentifier	= new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x8010Fu); 
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource	= new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x80105u); 
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion	= new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x80106u); 
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag	= new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x8010Bu); 
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion	= new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x80107u); 
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID	= new LorbeRio.Common.Lib.DataElement.UI((DicomTag)0x8010Du); 
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Writes contents of Item as dataset to SQ element (0040,A170)
		/// </summary>
        /// <param name="outputSq">
        /// Sequence PurposeOfReferenceCodeSequence (0040,A170)
        /// </param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each call adds a new item to the sequence, so writing the same Item twice produces
			// two items.
			Sequence			outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);	
		}

        /// <summary>
        /// Dumps contents (not implemented yet)
        /// </summary>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

        /// <summary>
        /// Copies Item-contents
        /// </summary>
		public Item CopyTo(Item to)
		{
			// Every field is replaced by a copy of the element object, so later setter calls on
			// either item do not change the other's element through a shared reference.
			to.m_CodeValue	= (LorbeRio.Common.Lib.DataElement.SH) this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator	= (LorbeRio.Common.Lib.DataElement.SH) this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion	= (LorbeRio.Common.Lib.DataElement.SH) this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning	= (LorbeRio.Common.Lib.DataElement.LO) this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier	= (LorbeRio.Common.Lib.DataElement.CS) this.m_ContextIdentifier.Copy();
			to.m_MappingResource	= (LorbeRio.Common.Lib.DataElement.CS) this.m_MappingResource.Copy();
			to.m_ContextGroupVersion	= (LorbeRio.Common.Lib.DataElement.DT) this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag	= (LorbeRio.Common.Lib.DataElement.CS) this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion	= (LorbeRio.Common.Lib.DataElement.DT) this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID	= (LorbeRio.Common.Lib.DataElement.UI) this.m_ContextGroupExtensionCreatorUID.Copy();
		
			return to;
		}
        /// <summary>
        /// Clones value (copies it) 
        /// </summary>
		public object Copy()
		{
			// A fresh Item is made first so that its Create-built fields can be overwritten by the
			// copies.
			return this.CopyTo(new Item());
		}

        /// <summary>
        /// Writes contents of Item to output message without SQ-envelope
        /// </summary>
        /// <param name="outputMsg">
        /// Message Output Message
        /// </param>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{

			// Serialization
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// Write rule: DontSend is never written; ReqEmpty is written even with no values;
				// every other setting is written only when the count is above zero.
				if((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
				{
					// Replace means an element already in the output with the same tag is
					// overwritten rather than duplicated.
					outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
				{
					outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
				{
					outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
				{
					outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
				{
					// Both date-time fields go through the same rule; an unset version is omitted
					// rather than written empty.
					outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		}

        /// <summary>
        /// Reads contents of group 0008 from message
        /// </summary>
        /// <param name="group">
        /// Group inputGroup
        /// </param>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase de in group)
			{
				// Only the element number is switched on, so this method must be given only group
				// 0008; Read ensures that.
				switch (de.Tag.Element)
				{
					case 0x100: 		// CodeValue	(0008,0100)
						System.Type[] t100 = {
													typeof(SH)
												};
						// The type array lists the accepted element class; SetDataElement receives
						// the field by ref so it can replace the field object with the read
						// element.
						SetDataElement(ref this.m_CodeValue, de, t100);				
						break;
					case 0x102: 		// CodingSchemeDesignator	(0008,0102)
						System.Type[] t102 = {
													typeof(SH)
												};
						SetDataElement(ref this.m_CodingSchemeDesignator, de, t102);				
						break;
					case 0x103: 		// CodingSchemeVersion	(0008,0103)
						System.Type[] t103 = {
													typeof(SH)
												};
						SetDataElement(ref this.m_CodingSchemeVersion, de, t103);				
						break;
					case 0x104: 		// CodeMeaning	(0008,0104)
						System.Type[] t104 = {
													typeof(LO)
												};
						SetDataElement(ref this.m_CodeMeaning, de, t104);				
						break;
					case 0x10F: 		// ContextIdentifier	(0008,010F)
						System.Type[] t10F = {
													typeof(CS)
												};
						SetDataElement(ref this.m_ContextIdentifier, de, t10F);				
						break;
					case 0x105: 		// MappingResource	(0008,0105)
						System.Type[] t105 = {
													typeof(CS)
												};
						SetDataElement(ref this.m_MappingResource, de, t105);				
						break;
					case 0x106: 		// ContextGroupVersion	(0008,0106)
						System.Type[] t106 = {
													typeof(DT)
												};
						SetDataElement(ref this.m_ContextGroupVersion, de, t106);				
						break;
					case 0x10B: 		// ContextGroupExtensionFlag	(0008,010B)
						System.Type[] t10B = {
													typeof(CS)
												};
						SetDataElement(ref this.m_ContextGroupExtensionFlag, de, t10B);				
						break;
					case 0x107: 		// ContextGroupLocalVersion	(0008,0107)
						System.Type[] t107 = {
													typeof(DT)
												};
						SetDataElement(ref this.m_ContextGroupLocalVersion, de, t107);				
						break;
					case 0x10D: 		// ContextGroupExtensionCreatorUID	(0008,010D)
						System.Type[] t10D = {
													typeof(UI)
												};
						SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, de, t10D);				
						// Tags not listed here fall through with no default case and are silently
						// ignored.
						break;
				}
			}
		}

        /// <summary>
        /// Reads contents (elements) of item from message
        /// </summary>
        /// <param name="inputMsg">
        /// Sequence inputMsg
        /// </param>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				// Groups other than 0008 are skipped, so unknown data in an item is dropped rather
				// than kept for writing.
				switch(group.GroupNumber)
				{
					case 0x0008: 		// Group 0008
						ReadGroup0008(group);
						break;
				}
			}
		}
		/// <summary>
		/// Validates data elements of item
		/// </summary>
		public void Validate()
		{
			// Only value counts are checked here; content and the Mandatory setting are not
			// checked in this method.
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
