/*
 * Holds one coded-entry item made of ten DICOM data elements from group 0008 (code value, coding
 * scheme designator and version, code meaning, and the context and mapping fields), each created
 * as Optional. Read walks the groups of an incoming Sequence and hands group 0008 to
 * ReadGroup0008, which matches each element number to its field. DoWrite adds each field to an
 * outgoing Sequence when its Mandatory setting and value count allow it, and Write first opens a
 * new item in an SQ for that purpose. CopyTo and Copy move element copies between items, while the
 * Set_ and GetFirst_ accessors treat every element as holding a single value.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RelatedSeriesSequence.PurposeOfReferenceCodeSequence
{
    #region Class Item
    /// <summary>
    /// The constructor runs Create before anything else, so every field is non-null; Read, DoWrite,
    /// Validate and the accessors all dereference the fields directly and rely on this.
    /// </summary>
    public class Item : ItemBase
    {
        #region Construction
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Each element gets its full tag, with the group in the high 16 bits and the element in
        /// the low 16 bits. For example, 0x00080100 is group 0x0008, element 0x0100, which is the
        /// pair Read and ReadGroup0008 match. Every element starts as Optional, so DoWrite only
        /// sends the ones that hold values unless a caller changes Mandatory.
        /// </summary>
        private void Create()
        {
    		m_CodeValue =						    new SH((DicomTag) 0x00080100);
    		m_CodeValue.Mandatory =         Mandatories.Optional;
		
    		m_CodingSchemeDesignator =		    new SH((DicomTag) 0x00080102);
    		m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
		
    		m_CodingSchemeVersion =			    new SH((DicomTag) 0x00080103);
    		m_CodingSchemeVersion.Mandatory = 	Mandatories.Optional;
		
    		m_CodeMeaning =						new LO((DicomTag) 0x00080104);
    		m_CodeMeaning.Mandatory =			Mandatories.Optional;
		
    		m_ContextIdentifier =				new CS((DicomTag) 0x0008010F);
    		m_ContextIdentifier.Mandatory =		Mandatories.Optional;
		
    		m_MappingResource =					new CS((DicomTag) 0x00080105);
    		m_MappingResource.Mandatory =		Mandatories.Optional;
		
    		// Both DT fields hold DicomDateTime values, as their setters and getters show; all the
    		// other fields hold strings.
    		m_ContextGroupVersion =				new DT((DicomTag) 0x00080106);
    		m_ContextGroupVersion.Mandatory =	Mandatories.Optional;
		
    		m_ContextGroupExtensionFlag =		new CS((DicomTag) 0x0008010B);
    		m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
		
    		m_ContextGroupLocalVersion =		new DT((DicomTag) 0x00080107);
    		m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
		
    		m_ContextGroupExtensionCreatorUID =	new UI((DicomTag) 0x0008010D);
    		m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        #endregion
    
        #region Writing
        /// <summary>
        /// AddItem returns the new item's Sequence, and DoWrite fills it. The item is added before
        /// any field is checked, so an Item whose fields are all empty and Optional still writes an
        /// empty item into the SQ.
        /// </summary>
        public void Write(SQ outputSq)
        {
    		Sequence h = outputSq.AddItem();
    		DoWrite(h);
        }

        public String Dump(string margin)
        {
            return "Unimplemented";
        }
        #endregion
    
        #region Copy
        /// <summary>
        /// Each of the ten fields of the target is replaced by the Copy() of this item's element,
        /// cast back to the field's type. The cast throws InvalidCastException if an element's Copy
        /// returns a different type. The target is returned so the call can be chained.
        /// </summary>
        public Item CopyTo(Item to)
        {
    		to.m_CodeValue = 						(SH)  m_CodeValue.Copy();
    		to.m_CodingSchemeDesignator = 			(SH)  m_CodingSchemeDesignator.Copy();
    		to.m_CodingSchemeVersion = 				(SH)  m_CodingSchemeVersion.Copy();
    		to.m_CodeMeaning = 						(LO)  m_CodeMeaning.Copy();
    		to.m_ContextIdentifier = 				(CS)  m_ContextIdentifier.Copy();
    		to.m_MappingResource = 					(CS)  m_MappingResource.Copy();
    		to.m_ContextGroupVersion = 				(DT)  m_ContextGroupVersion.Copy();
    		to.m_ContextGroupExtensionFlag = 		(CS)  m_ContextGroupExtensionFlag.Copy();
    		to.m_ContextGroupLocalVersion = 		(DT)  m_ContextGroupLocalVersion.Copy();
    		to.m_ContextGroupExtensionCreatorUID = 	(UI)  m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }

        /// <summary>
        /// The new Item runs Create first, and CopyTo then replaces all ten of its fields. The
        /// result is typed as object, so callers must cast it back to Item.
        /// </summary>
        public object Copy()
        {
    		return CopyTo(new Item());
        }
        #endregion
    
        #region Module Methods
        /// <summary>
        /// Each element follows the same rule. DontSend is never written. ReqEmpty is written even
        /// with Count 0. Any other setting, such as the default Optional, is written only when
        /// Count &gt; 0. For example, a fresh Item with only Set_CodeValue("X") called adds just
        /// CodeValue. The Add calls follow field order (0100, 0102, 0103, 0104, 010F, 0105, 0106,
        /// 010B, 0107, 010D), not ascending tag order.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
           if (m_CodeValue.Mandatory != Mandatories.DontSend)
    			if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
    				outputMsg.Add(m_CodeValue);
		 		
           if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
    			if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
    				outputMsg.Add(m_CodingSchemeDesignator);
		 		
           if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
    			if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
    				outputMsg.Add(m_CodingSchemeVersion);
		 		
           if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
    			if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
    				outputMsg.Add(m_CodeMeaning);
		 		
           if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
    			if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
    				outputMsg.Add(m_ContextIdentifier);
		 		
           if (m_MappingResource.Mandatory != Mandatories.DontSend)
    			if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
    				outputMsg.Add(m_MappingResource);
		 		
           if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
    			if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
    				outputMsg.Add(m_ContextGroupVersion);
		 		
           if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
    			if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
    				outputMsg.Add(m_ContextGroupExtensionFlag);
		 		
           if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
    			if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
    				outputMsg.Add(m_ContextGroupLocalVersion);
		 		
           if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
    			if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
    				outputMsg.Add(m_ContextGroupExtensionCreatorUID);
		 		
        }

        /// <summary>
        /// Element numbers that match none of the cases are skipped without error. Each known
        /// element is handed to SetDataElement together with the one element type accepted for that
        /// field. The field is passed by ref, so the call can replace the field's object.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                // Only the element half of the tag is tested, because Read calls this method only
                // for group 0x0008.
                ushort Element = de.Tag.Element;
                switch (Element)
                {
                    case 0x0100:
    					System.Type[] CodeValueTypes = {typeof(SH)};
    					SetDataElement(ref m_CodeValue, de, CodeValueTypes);
    					break;
					
                    case 0x0102:
    					System.Type[] CodingSchemeDesignatorTypes = {typeof(SH)};
    					SetDataElement(ref m_CodingSchemeDesignator, de, CodingSchemeDesignatorTypes);
    					break;
					
                    case 0x0103:
    					System.Type[] CodingSchemeVersionTypes = {typeof(SH)};
    					SetDataElement(ref m_CodingSchemeVersion, de, CodingSchemeVersionTypes);
    					break;
					
                    case 0x0104:
    					System.Type[] CodeMeaningTypes = {typeof(LO)};
    					SetDataElement(ref m_CodeMeaning, de, CodeMeaningTypes);
    					break;
					
                    case 0x010F:
    					System.Type[] ContextIdentifierTypes = {typeof(CS)};
    					SetDataElement(ref m_ContextIdentifier, de, ContextIdentifierTypes);
    					break;
					
                    case 0x0105:
    					System.Type[] MappingResourceTypes = {typeof(CS)};
    					SetDataElement(ref m_MappingResource, de, MappingResourceTypes);
    					break;
					
                    case 0x0106:
    					System.Type[] ContextGroupVersionTypes = {typeof(DT)};
    					SetDataElement(ref m_ContextGroupVersion, de, ContextGroupVersionTypes);
    					break;
					
                    case 0x010B:
    					System.Type[] ContextGroupExtensionFlagTypes = {typeof(CS)};
    					SetDataElement(ref m_ContextGroupExtensionFlag, de, ContextGroupExtensionFlagTypes);
    					break;
					
                    case 0x0107:
    					System.Type[] ContextGroupLocalVersionTypes = {typeof(DT)};
    					SetDataElement(ref m_ContextGroupLocalVersion, de, ContextGroupLocalVersionTypes);
    					break;
					
                    case 0x010D:
    					System.Type[] ContextGroupExtensionCreatorUIDTypes = {typeof(UI)};
    					SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, ContextGroupExtensionCreatorUIDTypes);
    					break;
					
                }
            }
        }
        /// <summary>
        /// Groups other than 0x0008 are ignored. Fields whose elements do not appear in the input
        /// keep their earlier contents, so reading into an Item that already holds values mixes old
        /// and new data.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                ushort GroupNumber = group.GroupNumber;
                switch (GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
                        break;
				}
            }
            return;
        }

        /// <summary>
        /// Validate makes no checks of its own; it calls ValidateCount on each of the ten elements
        /// in field order.
        /// </summary>
        public void Validate()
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
        #endregion

        #region Attributes
    	/// <summary>
    	/// These fields are created by Create, replaced by CopyTo on a target item, and passed by
    	/// ref to SetDataElement during Read.
    	/// </summary>
    	private SH 	m_CodeValue;
    	private SH 	m_CodingSchemeDesignator;
    	private SH 	m_CodingSchemeVersion;
    	private LO 	m_CodeMeaning;
    	private CS 	m_ContextIdentifier;
    	private CS 	m_MappingResource;
    	private DT 	m_ContextGroupVersion;
    	private CS 	m_ContextGroupExtensionFlag;
    	private DT 	m_ContextGroupLocalVersion;
    	private UI 	m_ContextGroupExtensionCreatorUID;
    
        /// <summary>
        /// The property returns the live element rather than a copy, so changes made through it,
        /// such as setting Mandatory, also affect what DoWrite sends.
        /// </summary>
        public SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// The order of steps matters. Empty drops any earlier values, and Count = 1 makes index 0
        /// exist before it is assigned. For example, an element that held two values ends up with
        /// Count 1 and [0] = value.
        /// </summary>
        public void Set_CodeValue(string value)
        {
    		m_CodeValue.Empty();
    		m_CodeValue.Count = 1;
    		m_CodeValue[0] = value;
        }
        /// <summary>
        /// Only the first value is returned; any further values are ignored. With Count 0 the
        /// caller's default is returned unchanged, even when it is null.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
    		if (m_CodeValue.Count == 0)
    			return defaultValue;
    		return m_CodeValue[0];
        }
        /// <summary>
        /// Unlike the overload that takes a default, this one throws ApplicationException naming
        /// the field when there is no value.
        /// </summary>
        public string GetFirst_CodeValue()
        {
    		if (m_CodeValue.Count == 0)
                throw new System.ApplicationException("CodeValue is empty");
    		return m_CodeValue[0];
        }
    
        /// <summary>
        /// This property, setter and two getters follow the same pattern as CodeValue, applied to
        /// the coding scheme designator element (0x0102).
        /// </summary>
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        public void Set_CodingSchemeDesignator(string value)
        {
    		m_CodingSchemeDesignator.Empty();
    		m_CodingSchemeDesignator.Count = 1;
    		m_CodingSchemeDesignator[0] = value;
        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
    		if (m_CodingSchemeDesignator.Count == 0)
    			return defaultValue;
    		return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
    		if (m_CodingSchemeDesignator.Count == 0)
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
    		return m_CodingSchemeDesignator[0];
        }
    
        /// <summary>
        /// The coding scheme version element (0x0103) uses the same single-value Set_ and GetFirst_
        /// rules as the fields above.
        /// </summary>
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        public void Set_CodingSchemeVersion(string value)
        {
    		m_CodingSchemeVersion.Empty();
    		m_CodingSchemeVersion.Count = 1;
    		m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
    		if (m_CodingSchemeVersion.Count == 0)
    			return defaultValue;
    		return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
    		if (m_CodingSchemeVersion.Count == 0)
                throw new System.ApplicationException("CodingSchemeVersion is empty");
    		return m_CodingSchemeVersion[0];
        }
    
        /// <summary>
        /// CodeMeaning is an LO element rather than SH, but its accessors work the same way: Set_
        /// keeps exactly one value, and the GetFirst_ methods read index 0.
        /// </summary>
        public LO CodeMeaning { get { return m_CodeMeaning; } }
        public void Set_CodeMeaning(string value)
        {
    		m_CodeMeaning.Empty();
    		m_CodeMeaning.Count = 1;
    		m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
    		if (m_CodeMeaning.Count == 0)
    			return defaultValue;
    		return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
    		if (m_CodeMeaning.Count == 0)
                throw new System.ApplicationException("CodeMeaning is empty");
    		return m_CodeMeaning[0];
        }
    
        /// <summary>
        /// ContextIdentifier (element 0x010F) is a CS element; its value is set and read as a plain
        /// string.
        /// </summary>
        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
        public void Set_ContextIdentifier(string value)
        {
    		m_ContextIdentifier.Empty();
    		m_ContextIdentifier.Count = 1;
    		m_ContextIdentifier[0] = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
    		if (m_ContextIdentifier.Count == 0)
    			return defaultValue;
    		return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
    		if (m_ContextIdentifier.Count == 0)
                throw new System.ApplicationException("ContextIdentifier is empty");
    		return m_ContextIdentifier[0];
        }
    
        /// <summary>
        /// MappingResource (element 0x0105) follows the same empty-then-resize-then-assign pattern
        /// in its setter.
        /// </summary>
        public CS MappingResource { get { return m_MappingResource; } }
        public void Set_MappingResource(string value)
        {
    		m_MappingResource.Empty();
    		m_MappingResource.Count = 1;
    		m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource(string defaultValue)
        {
    		if (m_MappingResource.Count == 0)
    			return defaultValue;
    		return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
    		if (m_MappingResource.Count == 0)
                throw new System.ApplicationException("MappingResource is empty");
    		return m_MappingResource[0];
        }
    
        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        /// <summary>
        /// This setter stores a DicomDateTime rather than a string, because the field is a DT
        /// element.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
    		m_ContextGroupVersion.Empty();
    		m_ContextGroupVersion.Count = 1;
    		m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// The default value is returned only when the element has no values at all.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
    		if (m_ContextGroupVersion.Count == 0)
    			return defaultValue;
    		return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
    		if (m_ContextGroupVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupVersion is empty");
    		return m_ContextGroupVersion[0];
        }
    
        /// <summary>
        /// The extension flag is stored as a CS string; no value is checked when it is set.
        /// </summary>
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        public void Set_ContextGroupExtensionFlag(string value)
        {
    		m_ContextGroupExtensionFlag.Empty();
    		m_ContextGroupExtensionFlag.Count = 1;
    		m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
    		if (m_ContextGroupExtensionFlag.Count == 0)
    			return defaultValue;
    		return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
    		if (m_ContextGroupExtensionFlag.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
    		return m_ContextGroupExtensionFlag[0];
        }
    
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        /// <summary>
        /// As with ContextGroupVersion, this setter takes a DicomDateTime and replaces any earlier
        /// values with exactly one.
        /// </summary>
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
    		return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Throws ApplicationException when ContextGroupLocalVersion holds no value.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
    		if (m_ContextGroupLocalVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
    		return m_ContextGroupLocalVersion[0];
        }
    
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        /// <summary>
        /// The UID is stored as a plain string in the UI element, and its format is not checked
        /// here.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
    		m_ContextGroupExtensionCreatorUID.Empty();
    		m_ContextGroupExtensionCreatorUID.Count = 1;
    		m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
    		if (m_ContextGroupExtensionCreatorUID.Count == 0)
    			return defaultValue;
    		return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// This getter follows the same throw-on-empty rule as the other no-argument GetFirst_
        /// methods.
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
    		if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
    		return m_ContextGroupExtensionCreatorUID[0];
        }
        #endregion
    }
    #endregion
}
