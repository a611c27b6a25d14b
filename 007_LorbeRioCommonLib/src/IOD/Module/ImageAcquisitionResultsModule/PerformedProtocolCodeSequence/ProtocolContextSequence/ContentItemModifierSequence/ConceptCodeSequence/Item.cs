/*
 * Represents one ConceptCodeSequence item as ten optional group 0x0008 data elements, each in a
 * typed field that the constructor creates with its tag and an Optional flag. For each element,
 * Set_ replaces all values with a single one. Two GetFirst_ variants return the first value, one
 * falling back to a supplied default and one throwing when empty. Read routes incoming group
 * 0x0008 elements into the matching fields, and Write and DoWrite emit them back according to each
 * field's Mandatory setting. CopyTo and Copy fill a target item with each element's Copy().
 */
using System;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
    public class Item : ItemBase
    {
        /// <summary>
        /// Every field is assigned in Create, which the constructor calls, so none is null on a new
        /// Item; CopyTo later overwrites them in a target item.
        /// </summary>
        private SH m_CodeValue;
        private SH m_CodingSchemeDesignator;
        private SH m_CodingSchemeVersion;
        private LO m_CodeMeaning;
        private CS m_ContextIdentifier;
        private CS m_MappingResource;
        private DT m_ContextGroupVersion;
        private CS m_ContextGroupExtensionFlag;
        private DT m_ContextGroupLocalVersion;
        private UI m_ContextGroupExtensionCreatorUID;
        
        /// <summary>
        /// The property hands out the live element, so changes made through it, including its
        /// values, Count or Mandatory, change what DoWrite sends.
        /// </summary>
        public SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// Empty, then Count = 1, then index 0: the element ends with exactly one value. For
        /// example, an element holding two values A and B ends up holding only the new value.
        /// </summary>
        public void Set_CodeValue(String value) 
        {
            m_CodeValue.Empty();
            // Setting Count to 1 after Empty gives the element a single slot, which the next line
            // fills.
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns the supplied default when the element has no values, so optional fields can be
        /// read without a Count check. Otherwise only value 0 is returned and any further values
        /// are ignored.
        /// </summary>
        public String GetFirst_CodeValue(String defaultValue) 
        {
            if (m_CodeValue.Count == 0)
                return defaultValue;
            else
                return (String) m_CodeValue[0];
        }
        /// <summary>
        /// The strict variant: an empty element throws an ApplicationException naming the field
        /// instead of returning a default.
        /// </summary>
        public String GetFirst_CodeValue() 
        {
            if (m_CodeValue.Count == 0)
                throw (new System.ApplicationException("CodeValue is empty"));
            else
                return (String) m_CodeValue[0];
        }
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        public void Set_CodingSchemeDesignator(String value) 
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        public String GetFirst_CodingSchemeDesignator(String defaultValue) 
        {
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            else
                return (String) m_CodingSchemeDesignator[0];
        }
        public String GetFirst_CodingSchemeDesignator() 
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw (new System.ApplicationException("CodingSchemeDesignator is empty"));
            else
                return (String) m_CodingSchemeDesignator[0];
        }
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        public void Set_CodingSchemeVersion(String value) 
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        public String GetFirst_CodingSchemeVersion(String defaultValue) 
        {
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            else
                return (String) m_CodingSchemeVersion[0];
        }
        public String GetFirst_CodingSchemeVersion() 
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw (new System.ApplicationException("CodingSchemeVersion is empty"));
            else
                return (String) m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// CodeMeaning is an LO element rather than SH; its accessors otherwise follow the same
        /// single-value pattern.
        /// </summary>
        public LO CodeMeaning { get { return m_CodeMeaning; } }
        public void Set_CodeMeaning(String value) 
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        public String GetFirst_CodeMeaning(String defaultValue) 
        {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;
            else
                return (String) m_CodeMeaning[0];
        }
        public String GetFirst_CodeMeaning() 
        {
            if (m_CodeMeaning.Count == 0)
                throw (new System.ApplicationException("CodeMeaning is empty"));
            else
                return (String) m_CodeMeaning[0];
        }
        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
        public void Set_ContextIdentifier(String value) 
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        public String GetFirst_ContextIdentifier(String defaultValue) 
        {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;
            else
                return (String) m_ContextIdentifier[0];
        }
        public String GetFirst_ContextIdentifier() 
        {
            if (m_ContextIdentifier.Count == 0)
                throw (new System.ApplicationException("ContextIdentifier is empty"));
            else
                return (String) m_ContextIdentifier[0];
        }
        public CS MappingResource { get { return m_MappingResource; } }
        public void Set_MappingResource(String value) 
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        public String GetFirst_MappingResource(String defaultValue) 
        {
            if (m_MappingResource.Count == 0)
                return defaultValue;
            else
                return (String) m_MappingResource[0];
        }
        public String GetFirst_MappingResource() 
        {
            if (m_MappingResource.Count == 0)
                throw (new System.ApplicationException("MappingResource is empty"));
            else
                return (String) m_MappingResource[0];
        }
        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        /// <summary>
        /// The date-time fields use the same pattern but take and return DicomDateTime instead of
        /// String.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value) 
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) 
        {
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            else
                return (DicomDateTime) m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Throws an ApplicationException when empty, like the String getters; the cast assumes the
        /// stored value is a DicomDateTime.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion() 
        {
            if (m_ContextGroupVersion.Count == 0)
                throw (new System.ApplicationException("ContextGroupVersion is empty"));
            else
                return (DicomDateTime) m_ContextGroupVersion[0];
        }
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        public void Set_ContextGroupExtensionFlag(String value) 
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        public String GetFirst_ContextGroupExtensionFlag(String defaultValue) 
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            else
                return (String) m_ContextGroupExtensionFlag[0];
        }
        public String GetFirst_ContextGroupExtensionFlag() 
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw (new System.ApplicationException("ContextGroupExtensionFlag is empty"));
            else
                return (String) m_ContextGroupExtensionFlag[0];
        }
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        public void Set_ContextGroupLocalVersion(DicomDateTime value) 
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) 
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            else
                return (DicomDateTime) m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion() 
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw (new System.ApplicationException("ContextGroupLocalVersion is empty"));
            else
                return (DicomDateTime) m_ContextGroupLocalVersion[0];
        }
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        public void Set_ContextGroupExtensionCreatorUID(String value) 
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public String GetFirst_ContextGroupExtensionCreatorUID(String defaultValue) 
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            else
                return (String) m_ContextGroupExtensionCreatorUID[0];
        }
        public String GetFirst_ContextGroupExtensionCreatorUID() 
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw (new System.ApplicationException("ContextGroupExtensionCreatorUID is empty"));
            else
                return (String) m_ContextGroupExtensionCreatorUID[0];
        }
      
        /// <summary>
        /// Create must run before any accessor, since every Set_ and GetFirst_ dereferences its
        /// field without a null check.
        /// </summary>
        public Item() { Create(); }
        /// <summary>
        /// Each element is built with its group 0x0008 tag and marked Optional. Under DoWrite's
        /// rule, an element with no values is therefore skipped unless its Mandatory is changed
        /// later.
        /// </summary>
        private void Create() 
        {
            //0x00080100 ShortString CodeValue Optional
            m_CodeValue = new SH((DicomTag) 0x00080100u);
            // This flag drives DoWrite; changing it to ReqEmpty or DontSend after construction
            // changes whether the element is sent.
            m_CodeValue.Mandatory = Mandatories.Optional;
			
            //0x00080102 ShortString CodingSchemeDesignator Optional
            m_CodingSchemeDesignator = new SH((DicomTag) 0x00080102u);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			
            //0x00080103 ShortString CodingSchemeVersion Optional
            m_CodingSchemeVersion = new SH((DicomTag) 0x00080103u);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			
            //0x00080104 LongString CodeMeaning Optional
            m_CodeMeaning = new LO((DicomTag) 0x00080104u);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
			
            //0x0008010F CodeString ContextIdentifier Optional
            m_ContextIdentifier = new CS((DicomTag) 0x0008010Fu);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
			
            //0x00080105 CodeString MappingResource Optional
            m_MappingResource = new CS((DicomTag) 0x00080105u);
            m_MappingResource.Mandatory = Mandatories.Optional;
			
            //0x00080106 DateTime ContextGroupVersion Optional
            m_ContextGroupVersion = new DT((DicomTag) 0x00080106u);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			
            //0x0008010B CodeString ContextGroupExtensionFlag Optional
            m_ContextGroupExtensionFlag = new CS((DicomTag) 0x0008010Bu);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

            //0x00080107 DateTime ContextGroupLocalVersion Optional
            m_ContextGroupLocalVersion = new DT((DicomTag) 0x00080107u);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			
            //0x0008010D UniqueIdentifier ContextGroupExtensionCreatorUID Optional
            m_ContextGroupExtensionCreatorUID = new UI((DicomTag) 0x0008010Du);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
		
        /// <summary>
        /// Gets a new child item from the SQ through AddItem and fills it with DoWrite;
        /// Collection.Write calls this once per item in list order.
        /// </summary>
        public void Write(SQ outputSq) 
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }
		
        public
        String Dump(String margin) 
        {
            return "Unimplemented";
        }
		
		/// <summary>
		/// Overwrites all ten fields of the target with copies of this item's elements and returns
		/// that same target, so whatever the target held before is replaced.
		/// </summary>
		public
		Item CopyTo(Item to)
		{
			// Each field gets its element's Copy() cast back to the field's class; the cast
			// assumes Copy returns that same element class.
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
			return to;
		}
		
		/// <summary>
		/// Returns object, so callers must cast back to Item. Collection.CopyTo stores the result
		/// in its ArrayList, and the collection's indexer does that cast.
		/// </summary>
		public
		object Copy()
		{
			return CopyTo(new Item());
		}
		
        /// <summary>
        /// An element is added only if its Mandatory is not DontSend and it is either ReqEmpty or
        /// holds at least one value. For example, Optional with no values is skipped, ReqEmpty with
        /// no values is added empty, and DontSend with values is skipped. Elements are added in
        /// field order, so 0x010F comes before 0x0105.
        /// </summary>
        public
        void DoWrite(Sequence outputMsg) 
        {
            if (Mandatories.DontSend != m_CodeValue.Mandatory)
                if ((Mandatories.ReqEmpty == m_CodeValue.Mandatory) || (m_CodeValue.Count > 0))
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            if (Mandatories.DontSend != m_CodingSchemeDesignator.Mandatory)
                if ((Mandatories.ReqEmpty == m_CodingSchemeDesignator.Mandatory) || (m_CodingSchemeDesignator.Count > 0))
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            if (Mandatories.DontSend != m_CodingSchemeVersion.Mandatory)
                if ((Mandatories.ReqEmpty == m_CodingSchemeVersion.Mandatory) || (m_CodingSchemeVersion.Count > 0))
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            if (Mandatories.DontSend != m_CodeMeaning.Mandatory)
                if ((Mandatories.ReqEmpty == m_CodeMeaning.Mandatory) || (m_CodeMeaning.Count > 0))
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            if (Mandatories.DontSend != m_ContextIdentifier.Mandatory)
                if ((Mandatories.ReqEmpty == m_ContextIdentifier.Mandatory) || (m_ContextIdentifier.Count > 0))
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            if (Mandatories.DontSend != m_MappingResource.Mandatory)
                if ((Mandatories.ReqEmpty == m_MappingResource.Mandatory) || (m_MappingResource.Count > 0))
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            if (Mandatories.DontSend != m_ContextGroupVersion.Mandatory)
                if ((Mandatories.ReqEmpty == m_ContextGroupVersion.Mandatory) || (m_ContextGroupVersion.Count > 0))
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            if (Mandatories.DontSend != m_ContextGroupExtensionFlag.Mandatory)
                if ((Mandatories.ReqEmpty == m_ContextGroupExtensionFlag.Mandatory) || (m_ContextGroupExtensionFlag.Count > 0))
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            if (Mandatories.DontSend != m_ContextGroupLocalVersion.Mandatory)
                if ((Mandatories.ReqEmpty == m_ContextGroupLocalVersion.Mandatory) || (m_ContextGroupLocalVersion.Count > 0))
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            // The same two-step test repeats for every field. A new field must be added here and
            // in Create, CopyTo, ReadGroup0008 and Validate to take part in every path.
            if (Mandatories.DontSend != m_ContextGroupExtensionCreatorUID.Mandatory)
                if ((Mandatories.ReqEmpty == m_ContextGroupExtensionCreatorUID.Mandatory) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// Dispatches on the element number within group 0x0008, and elements matching none of the
        /// ten cases are ignored. Each match goes to the inherited SetDataElement along with the
        /// single element class accepted for that field.
        /// </summary>
        private void ReadGroup0008(Group group) 
        {
            foreach (DataElementBase di in group) 
            {
			    // Cases follow field order, not ascending element number; the order has no effect
			    // since each case matches one distinct number.
			    switch (di.Tag.Element) 
			    {
			        case 0x0100:
							// The field is passed by ref so SetDataElement can assign a different
							// element object to it; the Type array lists the classes accepted
							// here, only SH.
							SetDataElement(ref m_CodeValue, di, new System.Type[] { typeof(SH) });
			            break;
			        case 0x0102:
							SetDataElement(ref m_CodingSchemeDesignator, di, new System.Type[] { typeof(SH) });
			            break;
			        case 0x0103:
							SetDataElement(ref m_CodingSchemeVersion, di, new System.Type[] { typeof(SH) });
			            break;
			        case 0x0104:
							SetDataElement(ref m_CodeMeaning, di, new System.Type[] { typeof(LO) });
			            break;
			        case 0x010F:
							SetDataElement(ref m_ContextIdentifier, di, new System.Type[] { typeof(CS) });
			            break;
			        case 0x0105:
							SetDataElement(ref m_MappingResource, di, new System.Type[] { typeof(CS) });
			            break;
			        case 0x0106:
							SetDataElement(ref m_ContextGroupVersion, di, new System.Type[] { typeof(DT) });
			            break;
			        case 0x010B:
							SetDataElement(ref m_ContextGroupExtensionFlag, di, new System.Type[] { typeof(CS) });
			            break;
			        case 0x0107:
							SetDataElement(ref m_ContextGroupLocalVersion, di, new System.Type[] { typeof(DT) });
			            break;
			        case 0x010D:
							SetDataElement(ref m_ContextGroupExtensionCreatorUID, di, new System.Type[] { typeof(UI) });
			            break;
			    }
			}
		}
		
        /// <summary>
        /// Only group 0x0008 is examined, and other groups in the input are skipped. Fields whose
        /// tags don't appear in the input keep whatever they held, so reading into a reused Item
        /// can mix old and new values.
        /// </summary>
        public void Read(Sequence inputMsg) 
        {
            foreach (Group inputGroup in inputMsg) 
            {
			    switch (inputGroup.GroupNumber) 
			    {
			        case 0x0008:
			            ReadGroup0008(inputGroup);
			            break;
			    }
			}
		}
		
        /// <summary>
        /// Runs ValidateCount on all ten elements in field order; what counts as valid, and how a
        /// failure is reported, is decided inside each element class.
        /// </summary>
        public
        void Validate()
        {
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
