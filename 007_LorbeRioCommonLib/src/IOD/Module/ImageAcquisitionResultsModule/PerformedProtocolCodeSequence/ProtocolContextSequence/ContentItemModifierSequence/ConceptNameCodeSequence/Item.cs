  using System;
  using LorbeRio.Common.Lib.DataElement;
  using LorbeRio.Common.Lib.IOD;
  using LorbeRio.Common.Lib.IOD.Module;
  using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule;
  using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence;
  using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence;
  using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence;
  using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence;

  namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
  {    
      /// <summary>
      /// Item of iod module element sequence Concept Name Code Sequence(0040,A043).
      /// </summary>
    
      public class Item : ItemBase
      {
        /// <summary>
		/// Tag (0008,0100)
		/// VM=1
		/// </summary>
    		private SH m_CodeValue;
        /// <summary>
		/// Tag (0008,0102)
		/// VM=1
		/// </summary>
    		private SH m_CodingSchemeDesignator;
        /// <summary>
		/// Tag (0008,0103)
		/// VM=1
		/// </summary>
    		private SH m_CodingSchemeVersion;
        /// <summary>
		/// Tag (0008,0104)
		/// VM=1
		/// </summary>
    		private LO m_CodeMeaning;
        /// <summary>
		/// Tag (0008,010F)
		/// VM=1
		/// </summary>
    		private CS m_ContextIdentifier;
        /// <summary>
		/// Tag (0008,0105)
		/// VM=1
		/// </summary>
    		private CS m_MappingResource;
        /// <summary>
		/// Tag (0008,0106)
		/// VM=1
		/// </summary>
    		private DT m_ContextGroupVersion;
        /// <summary>
		/// Tag (0008,010B)
		/// VM=1
		/// </summary>
    		private CS m_ContextGroupExtensionFlag;
        /// <summary>
		/// Tag (0008,0107)
		/// VM=1
		/// </summary>
    		private DT m_ContextGroupLocalVersion;
        /// <summary>
		/// Tag (0008,010D)
		/// VM=1
		/// </summary>
    		private UI m_ContextGroupExtensionCreatorUID;
        /// <summary>
		/// Get reference to DataElement CodeValue(0008,0100).
		/// </summary>
		public SH CodeValue
		{
			// This returns the live element, not a copy, so changes made through it, including its
			// Mandatory setting, show up in this item and in what DoWrite emits.
			get { return( m_CodeValue); }
		}
        /// <summary>
        /// Short name: CodeValue
        /// This method sets DataElement CodeValue(0008,0100).
        /// VM=1
        /// 
        /// </summary>
		public void Set_CodeValue( string  value)
		{
			// Clearing first drops every earlier value, so the element holds exactly one value
			// afterwards, as VM=1 requires.
			m_CodeValue.Empty();
			// The count is raised before the write so that slot 0 exists when it is assigned.
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
	
        /// <summary>
        /// Short name: CodeValue
        /// This method gets a string attribute from the DataElement the first time.
        /// The value contained within the <i>associated attribute</i> 
        /// DataElement get_CodeValue(0008,0100). VM=1  
        /// If the <i>associated attribute</i> is empty,
        /// the value 'defaultValue' will be returned.
        /// Note: for first time get <b>string</b> attribute.
        /// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An element that was never set or was read with no value has count 0; the caller's
			// default then comes back, so a stored value equal to the default can't be told apart
			// from an absent one.
			if(m_CodeValue.Count == 0)
			{
				return(defaultValue);
			}
			return(m_CodeValue[0]);
		}
	
        /// <summary>
        /// Short name: CodeValue
        /// This method gets a string attribute from the DataElement. The value
        /// contained within the <i>associated attribute</i> DataElement get_CodeValue(0008,0100). 
        /// VM=1
        /// If the <i>associated attribute</i> is empty, an
        /// exception will be thrown.
        /// Note: for first time <b>string</b> attribute is get.
        /// </summary>
		public string GetFirst_CodeValue()
		{
			// The element has no value here, so this overload throws an ApplicationException
			// instead of returning a default.
			if(m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return(m_CodeValue[0]);
		}
		/// <summary>
		/// Get reference to DataElement CodingSchemeDesignator(0008,0102).
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get { return( m_CodingSchemeDesignator); }
		}
        /// <summary>
        /// Short name: CodingSchemeDesignator
        /// This method sets DataElement CodingSchemeDesignator(0008,0102).
        /// VM=1
        /// registered code scheme name
        /// </summary>
		public void Set_CodingSchemeDesignator( string  value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
	
        /// <summary>
        /// Short name: CodingSchemeDesignator
        /// This method gets a string attribute from the DataElement the first time.
        /// The value contained within the <i>associated attribute</i> 
        /// DataElement get_CodingSchemeDesignator(0008,0102). VM=1  
        /// If the <i>associated attribute</i> is empty,
        /// the value 'defaultValue' will be returned.
        /// Note: for first time get <b>string</b> attribute.
        /// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				return(defaultValue);
			}
			return(m_CodingSchemeDesignator[0]);
		}
	
        /// <summary>
        /// Short name: CodingSchemeDesignator
        /// This method gets a string attribute from the DataElement. The value
        /// contained within the <i>associated attribute</i> DataElement get_CodingSchemeDesignator(0008,0102). 
        /// VM=1
        /// If the <i>associated attribute</i> is empty, an
        /// exception will be thrown.
        /// Note: for first time <b>string</b> attribute is get.
        /// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return(m_CodingSchemeDesignator[0]);
		}
		/// <summary>
		/// Get reference to DataElement CodingSchemeVersion(0008,0103).
		/// </summary>
		public SH CodingSchemeVersion
		{
			get { return( m_CodingSchemeVersion); }
		}
        /// <summary>
        /// Short name: CodingSchemeVersion
        /// This method sets DataElement CodingSchemeVersion(0008,0103).
        /// VM=1
        /// Private or local version of the Coding Scheme and may be necessary to distinguish variations of a vocabulary.
        /// </summary>
		public void Set_CodingSchemeVersion( string  value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
	
        /// <summary>
        /// Short name: CodingSchemeVersion
        /// This method gets a string attribute from the DataElement the first time.
        /// The value contained within the <i>associated attribute</i> 
        /// DataElement get_CodingSchemeVersion(0008,0103). VM=1  
        /// If the <i>associated attribute</i> is empty,
        /// the value 'defaultValue' will be returned.
        /// Note: for first time get <b>string</b> attribute.
        /// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				return(defaultValue);
			}
			return(m_CodingSchemeVersion[0]);
		}
	
        /// <summary>
        /// Short name: CodingSchemeVersion
        /// This method gets a string attribute from the DataElement. The value
        /// contained within the <i>associated attribute</i> DataElement get_CodingSchemeVersion(0008,0103). 
        /// VM=1
        /// If the <i>associated attribute</i> is empty, an
        /// exception will be thrown.
        /// Note: for first time <b>string</b> attribute is get.
        /// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return(m_CodingSchemeVersion[0]);
		}
		/// <summary>
		/// Get reference to DataElement CodeMeaning(0008,0104).
		/// </summary>
		public LO CodeMeaning
		{
			get { return( m_CodeMeaning); }
		}
        /// <summary>
        /// Short name: CodeMeaning
        /// This method sets DataElement CodeMeaning(0008,0104).
        /// VM=1
        /// 
        /// </summary>
		public void Set_CodeMeaning( string  value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
	
        /// <summary>
        /// Short name: CodeMeaning
        /// This method gets a string attribute from the DataElement the first time.
        /// The value contained within the <i>associated attribute</i> 
        /// DataElement get_CodeMeaning(0008,0104). VM=1  
        /// If the <i>associated attribute</i> is empty,
        /// the value 'defaultValue' will be returned.
        /// Note: for first time get <b>string</b> attribute.
        /// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count == 0)
			{
				return(defaultValue);
			}
			return(m_CodeMeaning[0]);
		}
	
        /// <summary>
        /// Short name: CodeMeaning
        /// This method gets a string attribute from the DataElement. The value
        /// contained within the <i>associated attribute</i> DataElement get_CodeMeaning(0008,0104). 
        /// VM=1
        /// If the <i>associated attribute</i> is empty, an
        /// exception will be thrown.
        /// Note: for first time <b>string</b> attribute is get.
        /// </summary>
		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count == 0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return(m_CodeMeaning[0]);
		}
		/// <summary>
		/// Get reference to DataElement ContextIdentifier(0008,010F).
		/// </summary>
		public CS ContextIdentifier
		{
			get { return( m_ContextIdentifier); }
		}
        /// <summary>
        /// Short name: ContextIdentifier
        /// This method sets DataElement ContextIdentifier(0008,010F).
        /// VM=1
        /// 
        /// </summary>
		public void Set_ContextIdentifier( string  value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
	
        /// <summary>
        /// Short name: ContextIdentifier
        /// This method gets a string attribute from the DataElement the first time.
        /// The value contained within the <i>associated attribute</i> 
        /// DataElement get_ContextIdentifier(0008,010F). VM=1  
        /// If the <i>associated attribute</i> is empty,
        /// the value 'defaultValue' will be returned.
        /// Note: for first time get <b>string</b> attribute.
        /// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count == 0)
			{
				return(defaultValue);
			}
			return(m_ContextIdentifier[0]);
		}
	
        /// <summary>
        /// Short name: ContextIdentifier
        /// This method gets a string attribute from the DataElement. The value
        /// contained within the <i>associated attribute</i> DataElement get_ContextIdentifier(0008,010F). 
        /// VM=1
        /// If the <i>associated attribute</i> is empty, an
        /// exception will be thrown.
        /// Note: for first time <b>string</b> attribute is get.
        /// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count == 0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return(m_ContextIdentifier[0]);
		}
		/// <summary>
		/// Get reference to DataElement MappingResource(0008,0105).
		/// </summary>
		public CS MappingResource
		{
			get { return( m_MappingResource); }
		}
        /// <summary>
        /// Short name: MappingResource
        /// This method sets DataElement MappingResource(0008,0105).
        /// VM=1
        /// Context-free terminology resource from which the Coding Scheme Designator is obtained.
        /// </summary>
		public void Set_MappingResource( string  value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
	
        /// <summary>
        /// Short name: MappingResource
        /// This method gets a string attribute from the DataElement the first time.
        /// The value contained within the <i>associated attribute</i> 
        /// DataElement get_MappingResource(0008,0105). VM=1  
        /// If the <i>associated attribute</i> is empty,
        /// the value 'defaultValue' will be returned.
        /// Note: for first time get <b>string</b> attribute.
        /// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count == 0)
			{
				return(defaultValue);
			}
			return(m_MappingResource[0]);
		}
	
        /// <summary>
        /// Short name: MappingResource
        /// This method gets a string attribute from the DataElement. The value
        /// contained within the <i>associated attribute</i> DataElement get_MappingResource(0008,0105). 
        /// VM=1
        /// If the <i>associated attribute</i> is empty, an
        /// exception will be thrown.
        /// Note: for first time <b>string</b> attribute is get.
        /// </summary>
		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count == 0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return(m_MappingResource[0]);
		}
		/// <summary>
		/// Get reference to DataElement ContextGroupVersion(0008,0106).
		/// </summary>
		public DT ContextGroupVersion
		{
			get { return( m_ContextGroupVersion); }
		}
		/// <summary>
		/// Same pattern as the string setters: any earlier value is dropped and exactly one
		/// date-time value is kept.
		/// </summary>
		public void Set_ContextGroupVersion( DicomDateTime   value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
	
        /// <summary>
        /// Short name: ContextGroupVersion
        /// This method gets a DicomDateTime attribute from the DataElement the first time.
        /// The value contained within the <i>associated attribute</i> 
        /// DataElement get_ContextGroupVersion(0008,0106). VM=1  
        /// If the <i>associated attribute</i> is empty,
        /// the value 'defaultValue' will be returned.
        /// Note: for first time get <b>DicomDateTime</b> attribute.
        /// </summary>
				public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupVersion.Count == 0)
			{
				return(defaultValue);
			}
			return(m_ContextGroupVersion[0]);
		}
	
        /// <summary>
        /// Short name: ContextGroupVersion
        /// This method gets a DicomDateTime attribute from the DataElement. The value
        /// contained within the <i>associated attribute</i> DataElement get_ContextGroupVersion(0008,0106). 
        /// VM=1
        /// If the <i>associated attribute</i> is empty, an
        /// exception will be thrown.
        /// Note: for first time <b>DicomDateTime</b> attribute is get.
        /// </summary>
				public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return(m_ContextGroupVersion[0]);
		}
		/// <summary>
		/// Get reference to DataElement ContextGroupExtensionFlag(0008,010B).
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get { return( m_ContextGroupExtensionFlag); }
		}
        /// <summary>
        /// Short name: ContextGroupExtensionFlag
        /// This method sets DataElement ContextGroupExtensionFlag(0008,010B).
        /// VM=1
        /// Defines whether or not an extension of this Context Group has been created
        /// </summary>
		public void Set_ContextGroupExtensionFlag( string  value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
	
        /// <summary>
        /// Short name: ContextGroupExtensionFlag
        /// This method gets a string attribute from the DataElement the first time.
        /// The value contained within the <i>associated attribute</i> 
        /// DataElement get_ContextGroupExtensionFlag(0008,010B). VM=1  
        /// If the <i>associated attribute</i> is empty,
        /// the value 'defaultValue' will be returned.
        /// Note: for first time get <b>string</b> attribute.
        /// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				return(defaultValue);
			}
			return(m_ContextGroupExtensionFlag[0]);
		}
	
        /// <summary>
        /// Short name: ContextGroupExtensionFlag
        /// This method gets a string attribute from the DataElement. The value
        /// contained within the <i>associated attribute</i> DataElement get_ContextGroupExtensionFlag(0008,010B). 
        /// VM=1
        /// If the <i>associated attribute</i> is empty, an
        /// exception will be thrown.
        /// Note: for first time <b>string</b> attribute is get.
        /// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return(m_ContextGroupExtensionFlag[0]);
		}
		/// <summary>
		/// Get reference to DataElement ContextGroupLocalVersion(0008,0107).
		/// </summary>
		public DT ContextGroupLocalVersion
		{
			get { return( m_ContextGroupLocalVersion); }
		}
		public void Set_ContextGroupLocalVersion( DicomDateTime   value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
	
        /// <summary>
        /// Short name: ContextGroupLocalVersion
        /// This method gets a DicomDateTime attribute from the DataElement the first time.
        /// The value contained within the <i>associated attribute</i> 
        /// DataElement get_ContextGroupLocalVersion(0008,0107). VM=1  
        /// If the <i>associated attribute</i> is empty,
        /// the value 'defaultValue' will be returned.
        /// Note: for first time get <b>DicomDateTime</b> attribute.
        /// </summary>
				public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				return(defaultValue);
			}
			return(m_ContextGroupLocalVersion[0]);
		}
	
        /// <summary>
        /// Short name: ContextGroupLocalVersion
        /// This method gets a DicomDateTime attribute from the DataElement. The value
        /// contained within the <i>associated attribute</i> DataElement get_ContextGroupLocalVersion(0008,0107). 
        /// VM=1
        /// If the <i>associated attribute</i> is empty, an
        /// exception will be thrown.
        /// Note: for first time <b>DicomDateTime</b> attribute is get.
        /// </summary>
				public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return(m_ContextGroupLocalVersion[0]);
		}
		/// <summary>
		/// Get reference to DataElement ContextGroupExtensionCreatorUID(0008,010D).
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get { return( m_ContextGroupExtensionCreatorUID); }
		}
        /// <summary>
        /// Short name: ContextGroupExtensionCreatorUID
        /// This method sets DataElement ContextGroupExtensionCreatorUID(0008,010D).
        /// VM=1
        /// Uniquely identifies the creator of the Context Group Extension.
        /// </summary>
		public void Set_ContextGroupExtensionCreatorUID( string  value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
	
        /// <summary>
        /// Short name: ContextGroupExtensionCreatorUID
        /// This method gets a string attribute from the DataElement the first time.
        /// The value contained within the <i>associated attribute</i> 
        /// DataElement get_ContextGroupExtensionCreatorUID(0008,010D). VM=1  
        /// If the <i>associated attribute</i> is empty,
        /// the value 'defaultValue' will be returned.
        /// Note: for first time get <b>string</b> attribute.
        /// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return(defaultValue);
			}
			return(m_ContextGroupExtensionCreatorUID[0]);
		}
	
        /// <summary>
        /// Short name: ContextGroupExtensionCreatorUID
        /// This method gets a string attribute from the DataElement. The value
        /// contained within the <i>associated attribute</i> DataElement get_ContextGroupExtensionCreatorUID(0008,010D). 
        /// VM=1
        /// If the <i>associated attribute</i> is empty, an
        /// exception will be thrown.
        /// Note: for first time <b>string</b> attribute is get.
        /// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return(m_ContextGroupExtensionCreatorUID[0]);
		}

      /// <summary>
      /// default constructor
      /// initialise datalements
      /// </summary>
        public Item() {Create();}
      
        /// <summary>
        /// Every element starts optional, so by default DoWrite emits only elements that hold at
        /// least one value.
        /// </summary>
        private void Create()
		{
			m_CodeValue = new SH(DataElement.DicomTag.CodeValue);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(DataElement.DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(DataElement.DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(DataElement.DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(DataElement.DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(DataElement.DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(DataElement.DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(DataElement.DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(DataElement.DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(DataElement.DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

      /// <summary>
      /// Write ( encode ) Item into a sequence item
      /// </summary>
      /// <param name="outputSq"></param>
        public void Write(SQ outputSq)
	    {
            // Each call adds a fresh item to the sequence; writing the same Item twice gives two
            // items.
            Sequence	outputMsg = outputSq.AddItem();
	        DoWrite(outputMsg);
	    }

        /// <summary>
		/// Helper function to assist in debugging
		/// caller passes margin on each call, margin is used to
		/// align the output when result is multi-line
		/// </summary>
		/// <param name="margin"></param>
		/// <returns>string containing the results indented as requested</returns>
		public string Dump(String margin)
		{
			return "Unimplemented";
		}

      /// <summary>
      /// Copy 'from' item to 'to' item
      /// Implicit copy constructor
      ///</summary>
        public Item CopyTo(Item to) 
		{
			// Each element of 'to' is replaced by a copy, so later changes to either item don't
			// reach the other; 'to' is returned for chaining.
			to.m_CodeValue = (SH) m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS) m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();
			return(to);
		}

		/// <summary>
		/// Copy this item
		/// </summary>
		public object Copy()
		{
			// The result is typed as object, so callers must cast it back to Item.
			return(CopyTo( new Item()));
		}

      /// <summary>
      /// write an item to outputMsg. 
      /// </summary>
      /// <param name="outputMsg"></param>
		public void DoWrite(Sequence outputMsg)
		{
			// Three cases per element: DontSend never writes it, ReqEmpty writes it even with no
			// value, and any other setting writes it only when it has a value.
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count   > 0)
				{
    							// Replace means an element with the same tag already in outputMsg
    							// is overwritten, not duplicated.
    							outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count   > 0)
				{
    							outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count   > 0)
				{
    							outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count   > 0)
				{
    							outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count   > 0)
				{
    							outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count   > 0)
				{
    							outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count   > 0)
				{
    							outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count   > 0)
				{
    							outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count   > 0)
				{
    							outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count   > 0)
				{
    							outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Helper function to read the 0008 group of an item
		/// </summary>
		/// <param name="group"></param>
		private void ReadGroup0008(Group group) // (0008,
		{
			// Only the element number is switched on, so this must only be given group 0008; the
			// cases are not in ascending order, but each number maps to one field.
			foreach(DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
				    case 0x0100: // 0008,0100
					    // The expected type is passed so the incoming element is matched against
					    // the field's own type.
					    SetDataElement(ref m_CodeValue, dataElement, new Type[] {  typeof(SH)  });
                        break;
			    	case 0x0102: // 0008,0102
					    SetDataElement(ref m_CodingSchemeDesignator, dataElement, new Type[] {  typeof(SH)  });
                        break;
			    	case 0x0103: // 0008,0103
					    SetDataElement(ref m_CodingSchemeVersion, dataElement, new Type[] {  typeof(SH)  });
                        break;
			    	case 0x0104: // 0008,0104
					    SetDataElement(ref m_CodeMeaning, dataElement, new Type[] {  typeof(LO)  });
                        break;
			    	case 0x010F: // 0008,010F
					    SetDataElement(ref m_ContextIdentifier, dataElement, new Type[] {  typeof(CS)  });
                        break;
			    	case 0x0105: // 0008,0105
					    SetDataElement(ref m_MappingResource, dataElement, new Type[] {  typeof(CS)  });
                        break;
			    	case 0x0106: // 0008,0106
					    SetDataElement(ref m_ContextGroupVersion, dataElement, new Type[] {  typeof(DT)  });
                        break;
			    	case 0x010B: // 0008,010B
					    SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, new Type[] {  typeof(CS)  });
                        break;
			    	case 0x0107: // 0008,0107
					    SetDataElement(ref m_ContextGroupLocalVersion, dataElement, new Type[] {  typeof(DT)  });
                        break;
			    	case 0x010D: // 0008,010D
					    SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, new Type[] {  typeof(UI)  });
                        break;
				    // Elements of group 0008 that this item does not hold are skipped without
				    // error.
				    default:
    					break;
				}
			}
		}

      /// <summary>
      /// read and decode one item from an item message
      /// </summary>
      /// <param name="inputMsg"></param>
		public void Read(Sequence inputMsg)
		{
			// Groups other than 0008 are ignored, so their elements are lost if this item is
			// written back.
			foreach(Group group in inputMsg)
			{
				// Read does not clear fields first; an element missing from inputMsg keeps
				// whatever value the item already had.
				switch(group.GroupNumber)
				{
				    case 0x0008:
    					ReadGroup0008(group);
				    	break;
				    default:
    					break;
				}
			}
		}
			
		/// <summary>
		/// validate that iod conforms to its definition
		/// </summary>
		public void Validate()
		{
			// Only value counts are checked here; the content of each value is not examined.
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
	} // Item
} // namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
