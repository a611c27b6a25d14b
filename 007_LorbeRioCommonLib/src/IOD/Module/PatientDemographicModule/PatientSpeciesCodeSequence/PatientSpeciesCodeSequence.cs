namespace LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientSpeciesCodeSequence
{
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD;
	using LorbeRio.Common.Lib.IOD.Module;
	using System;
	using System.Text;
	using LorbeRio.Logger;
	using LogInfo = LorbeRio.Common.Lib.IOD.LogInfo;
	/// <summary>
	/// Items of a PatientSpeciesCodeSequence sequence.
	///
	/// </summary>
	public class Item : ItemBase
	{
		// Attribute: Code Value
		private SH m_CodeValue;
		// Attribute: Coding Scheme Designator
		private SH m_CodingSchemeDesignator;
		// Attribute: Coding Scheme Version
		private SH m_CodingSchemeVersion;
		// Attribute: Code Meaning
		private LO m_CodeMeaning;
		// Attribute: Context Identifier
		private CS m_ContextIdentifier;
		// Attribute: Mapping Resource
		private CS m_MappingResource;
		// Attribute: Context Group Version
		private DT m_ContextGroupVersion;
		// Attribute: Context Group Extension Flag
		private CS m_ContextGroupExtensionFlag;
		// Attribute: Context Group Local Version
		private DT m_ContextGroupLocalVersion;
		// Attribute: Context Group Extension Creator UID
		private UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// Attribute Code Value
		///
		/// </summary>
		public SH CodeValue
		{
			get
			{
				return this.m_CodeValue;
			}
		}

		/// <summary>
		/// String accessor for CodeValue. 
		/// Sets first value of the multi-value string and clears all others. 
		/// Depreciated.  Use CodeValue[0] = value.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Clears all values first, then sets the count to 1 so that index 0 exists before it
			// is assigned. Afterwards the attribute holds exactly one value, which can be null if
			// value is null.
			this.m_CodeValue.Empty();
			this.m_CodeValue.Count = 1;
			this.m_CodeValue[0] = value;
		}

		/// <summary>
		/// String accessor for CodeValue
		/// returns the first value of this multi-value string; default if not present.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An attribute with zero values returns the caller's default instead of throwing; the
			// overload without a default throws ApplicationException instead.
			if (this.m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			return this.m_CodeValue[0];
		}

		/// <summary>
		/// String accessor for CodeValue
		/// returns the first value of this multi-value string; throws an exception if not present.
		///
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// Throws ApplicationException when the attribute has no values. Callers that may read
			// an item lacking this attribute should use the overload that takes a default.
			if (this.m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return this.m_CodeValue[0];
		}
		/// <summary>
		/// Attribute Coding Scheme Designator
		///
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get
			{
				return this.m_CodingSchemeDesignator;
			}
		}

		/// <summary>
		/// String accessor for CodingSchemeDesignator. 
		/// Sets first value of the multi-value string and clears all others. 
		/// Depreciated.  Use CodingSchemeDesignator[0] = value.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			this.m_CodingSchemeDesignator.Empty();
			this.m_CodingSchemeDesignator.Count = 1;
			this.m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// String accessor for CodingSchemeDesignator
		/// returns the first value of this multi-value string; default if not present.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (this.m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			return this.m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// String accessor for CodingSchemeDesignator
		/// returns the first value of this multi-value string; throws an exception if not present.
		///
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (this.m_CodingSchemeDesignator.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return this.m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Attribute Coding Scheme Version
		///
		/// </summary>
		public SH CodingSchemeVersion
		{
			get
			{
				return this.m_CodingSchemeVersion;
			}
		}

		/// <summary>
		/// String accessor for CodingSchemeVersion. 
		/// Sets first value of the multi-value string and clears all others. 
		/// Depreciated.  Use CodingSchemeVersion[0] = value.
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			this.m_CodingSchemeVersion.Empty();
			this.m_CodingSchemeVersion.Count = 1;
			this.m_CodingSchemeVersion[0] = value;
		}

		/// <summary>
		/// String accessor for CodingSchemeVersion
		/// returns the first value of this multi-value string; default if not present.
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (this.m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			return this.m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// String accessor for CodingSchemeVersion
		/// returns the first value of this multi-value string; throws an exception if not present.
		///
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if (this.m_CodingSchemeVersion.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return this.m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Attribute Code Meaning
		///
		/// </summary>
		public LO CodeMeaning
		{
			get
			{
				return this.m_CodeMeaning;
			}
		}

		/// <summary>
		/// String accessor for CodeMeaning. 
		/// Sets first value of the multi-value string and clears all others. 
		/// Depreciated.  Use CodeMeaning[0] = value.
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			this.m_CodeMeaning.Empty();
			this.m_CodeMeaning.Count = 1;
			this.m_CodeMeaning[0] = value;
		}

		/// <summary>
		/// String accessor for CodeMeaning
		/// returns the first value of this multi-value string; default if not present.
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (this.m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			return this.m_CodeMeaning[0];
		}

		/// <summary>
		/// String accessor for CodeMeaning
		/// returns the first value of this multi-value string; throws an exception if not present.
		///
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if (this.m_CodeMeaning.Count == 0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return this.m_CodeMeaning[0];
		}
		/// <summary>
		/// Attribute Context Identifier
		///
		/// </summary>
		public CS ContextIdentifier
		{
			get
			{
				return this.m_ContextIdentifier;
			}
		}

		/// <summary>
		/// String accessor for ContextIdentifier. 
		/// Sets first value of the multi-value string and clears all others. 
		/// Depreciated.  Use ContextIdentifier[0] = value.
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			this.m_ContextIdentifier.Empty();
			this.m_ContextIdentifier.Count = 1;
			this.m_ContextIdentifier[0] = value;
		}

		/// <summary>
		/// String accessor for ContextIdentifier
		/// returns the first value of this multi-value string; default if not present.
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (this.m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ContextIdentifier[0];
		}

		/// <summary>
		/// String accessor for ContextIdentifier
		/// returns the first value of this multi-value string; throws an exception if not present.
		///
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if (this.m_ContextIdentifier.Count == 0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return this.m_ContextIdentifier[0];
		}
		/// <summary>
		/// Attribute Mapping Resource
		///
		/// </summary>
		public CS MappingResource
		{
			get
			{
				return this.m_MappingResource;
			}
		}

		/// <summary>
		/// String accessor for MappingResource. 
		/// Sets first value of the multi-value string and clears all others. 
		/// Depreciated.  Use MappingResource[0] = value.
		/// </summary>
		public void Set_MappingResource(string value)
		{
			this.m_MappingResource.Empty();
			this.m_MappingResource.Count = 1;
			this.m_MappingResource[0] = value;
		}

		/// <summary>
		/// String accessor for MappingResource
		/// returns the first value of this multi-value string; default if not present.
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (this.m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			return this.m_MappingResource[0];
		}

		/// <summary>
		/// String accessor for MappingResource
		/// returns the first value of this multi-value string; throws an exception if not present.
		///
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if (this.m_MappingResource.Count == 0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return this.m_MappingResource[0];
		}
		/// <summary>
		/// Attribute Context Group Version
		///
		/// </summary>
		public DT ContextGroupVersion
		{
			get
			{
				return this.m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Accessor for ContextGroupVersion. 
		/// Sets first value of the multi-value element and clears all others. 
		/// Depreciated.  Use ContextGroupVersion[0] = value.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// Same clear, size, then assign order as the string setters, here for a DicomDateTime.
			// The element ends up holding one value.
			this.m_ContextGroupVersion.Empty();
			this.m_ContextGroupVersion.Count = 1;
			this.m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Accessor for ContextGroupVersion
		/// returns the first value of this multi-value element; default if not present.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (this.m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Accessor for ContextGroupVersion
		/// returns the first value of this multi-value element; throws an exception if not present.
		///
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (this.m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return this.m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Attribute Context Group Extension Flag
		///
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return this.m_ContextGroupExtensionFlag;
			}
		}

		/// <summary>
		/// String accessor for ContextGroupExtensionFlag. 
		/// Sets first value of the multi-value string and clears all others. 
		/// Depreciated.  Use ContextGroupExtensionFlag[0] = value.
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			this.m_ContextGroupExtensionFlag.Empty();
			this.m_ContextGroupExtensionFlag.Count = 1;
			this.m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>
		/// String accessor for ContextGroupExtensionFlag
		/// returns the first value of this multi-value string; default if not present.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (this.m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// String accessor for ContextGroupExtensionFlag
		/// returns the first value of this multi-value string; throws an exception if not present.
		///
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (this.m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return this.m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Attribute Context Group Local Version
		///
		/// </summary>
		public DT ContextGroupLocalVersion
		{
			get
			{
				return this.m_ContextGroupLocalVersion;
			}
		}

		/// <summary>
		/// Accessor for ContextGroupLocalVersion. 
		/// Sets first value of the multi-value element and clears all others. 
		/// Depreciated.  Use ContextGroupLocalVersion[0] = value.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			this.m_ContextGroupLocalVersion.Empty();
			this.m_ContextGroupLocalVersion.Count = 1;
			this.m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>
		/// Accessor for ContextGroupLocalVersion
		/// returns the first value of this multi-value element; default if not present.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (this.m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Accessor for ContextGroupLocalVersion
		/// returns the first value of this multi-value element; throws an exception if not present.
		///
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (this.m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return this.m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Attribute Context Group Extension Creator UID
		///
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return this.m_ContextGroupExtensionCreatorUID;
			}
		}

		/// <summary>
		/// String accessor for ContextGroupExtensionCreatorUID. 
		/// Sets first value of the multi-value string and clears all others. 
		/// Depreciated.  Use ContextGroupExtensionCreatorUID[0] = value.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			this.m_ContextGroupExtensionCreatorUID.Empty();
			this.m_ContextGroupExtensionCreatorUID.Count = 1;
			this.m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>
		/// String accessor for ContextGroupExtensionCreatorUID
		/// returns the first value of this multi-value string; default if not present.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (this.m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// String accessor for ContextGroupExtensionCreatorUID
		/// returns the first value of this multi-value string; throws an exception if not present.
		///
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (this.m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return this.m_ContextGroupExtensionCreatorUID[0];
		}

		/// Constructor
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Every attribute starts Optional with no values. Under the rule in DoWrite, a freshly
		/// built item therefore writes nothing until values are set or a Mandatory is changed.
		/// </summary>
		private void Create()
		{
			this.m_CodeValue = new SH(DicomTag.CodeValue);
			this.m_CodeValue.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			this.m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			this.m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			this.m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			this.m_CodeMeaning.Mandatory = Mandatories.Optional;
			this.m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			this.m_ContextIdentifier.Mandatory = Mandatories.Optional;
			this.m_MappingResource = new CS(DicomTag.MappingResource);
			this.m_MappingResource.Mandatory = Mandatories.Optional;
			this.m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			this.m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			this.m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			this.m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			this.m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			this.m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Place the Items to a DICOM DataElement.
		/// ( You have to supply an "empty" SQ DataElement instance.
		/// This method will append Items to the SQ instance. )
		/// </summary>
		public void Write(SQ outputSq)
		{
			// Each call adds one new item to the given sequence. Calling it again on the same SQ
			// adds a second item rather than replacing the first.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copy this Item to another.
		///
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Replaces every field of the target with a fresh copy from this item. Copies are made
			// with each element's own Copy, and the Mandatory setting goes along with whatever
			// that Copy carries. The target's previous element objects are dropped.
			to.m_CodeValue = (SH)(this.m_CodeValue.Copy());
			to.m_CodingSchemeDesignator = (SH)(this.m_CodingSchemeDesignator.Copy());
			to.m_CodingSchemeVersion = (SH)(this.m_CodingSchemeVersion.Copy());
			to.m_CodeMeaning = (LO)(this.m_CodeMeaning.Copy());
			to.m_ContextIdentifier = (CS)(this.m_ContextIdentifier.Copy());
			to.m_MappingResource = (CS)(this.m_MappingResource.Copy());
			to.m_ContextGroupVersion = (DT)(this.m_ContextGroupVersion.Copy());
			to.m_ContextGroupExtensionFlag = (CS)(this.m_ContextGroupExtensionFlag.Copy());
			to.m_ContextGroupLocalVersion = (DT)(this.m_ContextGroupLocalVersion.Copy());
			to.m_ContextGroupExtensionCreatorUID = (UI)(this.m_ContextGroupExtensionCreatorUID.Copy());
			return to;
		}
		/// <summary>
		/// Return a copy of this Item.
		/// </summary>
		public object Copy()
		{
			// Copies into a brand-new Item whose constructor has already built default elements.
			// CopyTo then overwrites all ten of them.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Place this Item to the provided Sequence.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// Each attribute follows the same two-step rule. An attribute marked DontSend is never
			// written. Otherwise it is written if it holds at least one value, or if it is marked
			// ReqEmpty, in which case it is written even with zero values. With Replace, writing
			// the same item again into one sequence overwrites earlier elements with the same tag
			// instead of adding copies.
			if (!this.m_CodeValue.Mandatory.Equals(Mandatories.DontSend))
			{
				if (this.m_CodeValue.Mandatory.Equals(Mandatories.ReqEmpty) || this.m_CodeValue.Count > 0)
				{
					outputMsg.Add(this.m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (!this.m_CodingSchemeDesignator.Mandatory.Equals(Mandatories.DontSend))
			{
				if (this.m_CodingSchemeDesignator.Mandatory.Equals(Mandatories.ReqEmpty) || this.m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(this.m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (!this.m_CodingSchemeVersion.Mandatory.Equals(Mandatories.DontSend))
			{
				if (this.m_CodingSchemeVersion.Mandatory.Equals(Mandatories.ReqEmpty) || this.m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(this.m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (!this.m_CodeMeaning.Mandatory.Equals(Mandatories.DontSend))
			{
				if (this.m_CodeMeaning.Mandatory.Equals(Mandatories.ReqEmpty) || this.m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(this.m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (!this.m_ContextIdentifier.Mandatory.Equals(Mandatories.DontSend))
			{
				if (this.m_ContextIdentifier.Mandatory.Equals(Mandatories.ReqEmpty) || this.m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(this.m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (!this.m_MappingResource.Mandatory.Equals(Mandatories.DontSend))
			{
				if (this.m_MappingResource.Mandatory.Equals(Mandatories.ReqEmpty) || this.m_MappingResource.Count > 0)
				{
					outputMsg.Add(this.m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (!this.m_ContextGroupVersion.Mandatory.Equals(Mandatories.DontSend))
			{
				if (this.m_ContextGroupVersion.Mandatory.Equals(Mandatories.ReqEmpty) || this.m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (!this.m_ContextGroupExtensionFlag.Mandatory.Equals(Mandatories.DontSend))
			{
				if (this.m_ContextGroupExtensionFlag.Mandatory.Equals(Mandatories.ReqEmpty) || this.m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (!this.m_ContextGroupLocalVersion.Mandatory.Equals(Mandatories.DontSend))
			{
				if (this.m_ContextGroupLocalVersion.Mandatory.Equals(Mandatories.ReqEmpty) || this.m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (!this.m_ContextGroupExtensionCreatorUID.Mandatory.Equals(Mandatories.DontSend))
			{
				if (this.m_ContextGroupExtensionCreatorUID.Mandatory.Equals(Mandatories.ReqEmpty) || this.m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(this.m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Read the Group0008 data elements of this Item.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			// Only the element numbers listed in the switch are picked up. Any other element in
			// group 0008 is skipped without error. Each allowed-types array holds the single value
			// representation accepted for that attribute.
			foreach (DataElementBase de in group)
			{
				ushort dataElementNumber = de.Tag.Element;
				switch(dataElementNumber)
				{
					case 0x0100: // Code Value
						Type[] allowedTypes256 = {
							typeof(LorbeRio.Common.Lib.DataElement.SH),
						};
						SetDataElement(ref m_CodeValue, de, allowedTypes256);
						break ;
					case 0x0102: // Coding Scheme Designator
						Type[] allowedTypes258 = {
							typeof(LorbeRio.Common.Lib.DataElement.SH),
						};
						SetDataElement(ref m_CodingSchemeDesignator, de, allowedTypes258);
						break ;
					case 0x0103: // Coding Scheme Version
						Type[] allowedTypes259 = {
							typeof(LorbeRio.Common.Lib.DataElement.SH),
						};
						SetDataElement(ref m_CodingSchemeVersion, de, allowedTypes259);
						break ;
					case 0x0104: // Code Meaning
						Type[] allowedTypes260 = {
							typeof(LorbeRio.Common.Lib.DataElement.LO),
						};
						SetDataElement(ref m_CodeMeaning, de, allowedTypes260);
						break ;
					case 0x010F: // Context Identifier
						Type[] allowedTypes271 = {
							typeof(LorbeRio.Common.Lib.DataElement.CS),
						};
						SetDataElement(ref m_ContextIdentifier, de, allowedTypes271);
						break ;
					case 0x0105: // Mapping Resource
						Type[] allowedTypes261 = {
							typeof(LorbeRio.Common.Lib.DataElement.CS),
						};
						SetDataElement(ref m_MappingResource, de, allowedTypes261);
						break ;
					case 0x0106: // Context Group Version
						Type[] allowedTypes262 = {
							typeof(LorbeRio.Common.Lib.DataElement.DT),
						};
						SetDataElement(ref m_ContextGroupVersion, de, allowedTypes262);
						break ;
					case 0x010B: // Context Group Extension Flag
						Type[] allowedTypes267 = {
							typeof(LorbeRio.Common.Lib.DataElement.CS),
						};
						SetDataElement(ref m_ContextGroupExtensionFlag, de, allowedTypes267);
						break ;
					case 0x0107: // Context Group Local Version
						Type[] allowedTypes263 = {
							typeof(LorbeRio.Common.Lib.DataElement.DT),
						};
						SetDataElement(ref m_ContextGroupLocalVersion, de, allowedTypes263);
						break ;
					case 0x010D: // Context Group Extension Creator UID
						Type[] allowedTypes269 = {
							typeof(LorbeRio.Common.Lib.DataElement.UI),
						};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, allowedTypes269);
						break ;
				}
			}
		}

		/// <summary>
		/// Read in uninitialized Item from a Sequence.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			// Only group 0008 is read; every other group in the item is ignored. Fields for
			// attributes missing from the input keep whatever they already held, so a reused Item
			// can keep old values.
			foreach (Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch(groupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break ;
				}
			}
		}

		/// Validate this Item.
		public void Validate()
		{
			// Checks only how many values each attribute holds. The values themselves are not
			// checked here.
			this.m_CodeValue.ValidateCount();
			this.m_CodingSchemeDesignator.ValidateCount();
			this.m_CodingSchemeVersion.ValidateCount();
			this.m_CodeMeaning.ValidateCount();
			this.m_ContextIdentifier.ValidateCount();
			this.m_MappingResource.ValidateCount();
			this.m_ContextGroupVersion.ValidateCount();
			this.m_ContextGroupExtensionFlag.ValidateCount();
			this.m_ContextGroupLocalVersion.ValidateCount();
			this.m_ContextGroupExtensionCreatorUID.ValidateCount();
		}

	}
}
namespace LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientSpeciesCodeSequence
{
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD;
	using LorbeRio.Common.Lib.IOD.Module;
	using System;
	using System.Text;
	using LorbeRio.Logger;
	using LogInfo = LorbeRio.Common.Lib.IOD.LogInfo;
	/// <summary>
	/// PatientSpeciesCodeSequence sequence.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Access this collection's Items.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// The index must be within 0 to Count-1. The setter checks the same range, so it
				// replaces an existing item and can never grow the list; use Append to add items.
				if (index < 0 || index >= m_Items.Count)
				{
					String errMsg = String.Format("Sequence PatientSpeciesCodeSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index", index, errMsg);
				}
				return (Item)m_Items[index];
			}

			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					String errMsg = String.Format("Sequence PatientSpeciesCodeSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index", index, errMsg);
				}
				// The value is stored as given, and a null is not rejected here.
				m_Items[index] = value;
			}
		}

		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		/// <summary>
		/// Starts as Unspecified. Nothing in this class reads this setting when writing the
		/// sequence.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			set
			{
				m_Mandatory = value;
			}

			get
			{
				return m_Mandatory;
			}

		}
		/// Constructor
		public Collection()
		{
		}

		/// <summary>
		/// Create a new Item and append it to the collection.
		/// </summary>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}

		/// <summary>
		/// Append an existing Item to the collection.
		/// </summary>
		public Item Append(Item value)
		{
			// The same Item instance can be appended more than once. In that case both entries
			// refer to one object, and changes to one show in the other.
			m_Items.Add(value);
			// The appended item is returned so the caller can fill it in directly.
			return value; // allow nesting
		}

		/// <summary>
		/// Properties
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		public string Dump(string margin)
		{
			// Any exception while building the text is caught. It is logged only when Error
			// logging is enabled for the subsystem, and the method returns a fixed marker instead
			// of throwing, so a caller cannot tell a failure from normal output except by that
			// marker.
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "PatientSpeciesCodeSequence\r\n");
				int itemNum = 0;
				// Items are numbered from 0 in list order. Each item's own text is indented four
				// spaces beyond the margin.
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item " + itemNum.ToString() + "\r\n");
					itemNum++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception e)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validate this Collection of Items.
		/// </summary>
		public void Validate()
		{
			// The count is captured once before the loop. Each item goes through the range-checked
			// indexer, and Validate checks only the value counts of each attribute.
			int nItems = m_Items.Count;
			for (int i = 0; i < nItems; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Construct a collection from a DICOM Sequence.
		/// </summary>
		public void Read(SQ inputSq)
		{
			// Items from the sequence are appended after any items already held; the collection is
			// not cleared first. Reading the same sequence twice therefore doubles the items.
			foreach (Sequence item in inputSq)
			{
				// Each sequence item is read into a fresh Item, so no values carry over from one
				// entry to the next.
				Item newItem = new Item();
				newItem.Read(item);
				m_Items.Add(newItem);
			}
		}

		/// <summary>
		/// Write this collection to the supplied SQ Dicom DataElement.
		/// </summary>
		public void Write(SQ outputSq)
		{
			// Items are written in list order, each as a new entry at the end of the given
			// sequence.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Wraps the items in a new Patient Species Code Sequence element and adds it to the
		/// message with Replace, so any such sequence already in the message is overwritten rather
		/// than duplicated. An empty collection still adds an empty sequence element.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(DicomTag.PatientSpeciesCodeSequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copy this Collection to another.
		///
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			// Copied items are appended to the target's existing items, so copying into a
			// non-empty collection merges the two lists. Each item is copied through Item.Copy, so
			// the target does not share Item objects with the source.
			foreach(Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		/// <summary>
		/// Return a copy of this Collection.
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clear this collection. Removes all items.
		/// </summary>
		public void Clear()
		{
			// Removes the items from this collection only. Items handed out earlier are still
			// valid objects.
			m_Items.Clear();
		}

		/// <summary>
		/// Strongly-typed enumerator
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 so that the first MoveNext moves to index 0.
			/// </summary>
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			/// <summary>
			/// Count is read again on every step, so items appended during enumeration are also
			/// visited. Reading Current before the first MoveNext, or after MoveNext has returned
			/// false, goes through the indexer and throws ArgumentOutOfRangeException.
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}

		/// <summary>
		/// Gets the typed enumerator for this collection.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	}
}
