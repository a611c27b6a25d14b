using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.PrimaryAnatomicStructureModifierSequence
{
    public class Item : ItemBase
    {
        private SH m_CodeValue;
	    public SH CodeValue
	    {
		    get { return m_CodeValue; }
	    }

        /// <summary>
	    /// Sets Code Value, (0008,0100), 1C, 
	    /// Code Value, (0008,0100), 1C, 
	    /// Required if ContextGroupExtensionFlag or MappingResource is YES.
        /// Shall be present if Coding Scheme Designator is present and (0008,0107) is not used
        /// ;
        /// May be present otherwise.
	    /// Code Value, (0008,0100), 1C, 
	    /// Required if ContextGroupExtensionFlag or MappingResource 
        /// is YES.
        /// Shall be present if Coding Scheme Designator is present and 
        /// (0008,0107) is not used;
        /// May be present otherwise.
	    /// </summary>
	    /// <param name="value">String Value</param>
        public void Set_CodeValue(string value)
        {
            // Any earlier values are cleared first so the element always ends with exactly one
            // value; the same pattern holds in every setter below.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns the default when no value is held, so it never throws on an empty element.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }

        /// <summary>
        /// Throws ApplicationException when empty, so callers reading an optional attribute should
        /// use the overload with a default.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
                throw new System.ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        private SH m_CodingSchemeDesignator;
	    public SH CodingSchemeDesignator
	    {
		    get { return m_CodingSchemeDesignator; }
	    }

        /// <summary>
	    /// Sets Coding Scheme Designator, (0008,0102), 1C, 
	    /// Coding Scheme Designator, (0008,0102), 1C, 
	    /// Required if the Code is not defined in a coding scheme. Otherwise not permitted.; 
        /// May either contain the value of the Coding Scheme Designator (0008,0102) or if the Coding Scheme Designator has multiple values, the corresponding value of the Coding Scheme UID (0008,010C).
	    /// Coding Scheme Designator, (0008,0102), 1C, 
	    /// Required if the Code is not defined in a coding scheme. 
        /// Otherwise not permitted.; 
        /// May either contain the value of the Coding 
        /// Scheme Designator (0008,0102) or if the Coding Scheme Designator 
        /// has multiple values, the corresponding value of the Coding Scheme UID 
        /// (0008,010C).
	    /// </summary>
	    /// <param name="value">String Value</param>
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
        private SH m_CodingSchemeVersion;
	    public SH CodingSchemeVersion
	    {
		    get { return m_CodingSchemeVersion; }
	    }

        /// <summary>
	    /// Sets Coding Scheme Version, (0008,0103), 1C, 
	    /// Coding Scheme Version, (0008,0103), 1C, 
	    /// Required if the Coding Scheme is versioned. May be present otherwise.
	    /// Coding Scheme Version, (0008,0103), 1C, 
	    /// Required if the Coding Scheme is versioned. May be present 
        /// otherwise.
	    /// </summary>
	    /// <param name="value">String Value</param>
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
        private LO m_CodeMeaning;
	    public LO CodeMeaning
	    {
		    get { return m_CodeMeaning; }
	    }

        /// <summary>
	    /// Sets Code Meaning, (0008,0104), 1C, 
	    /// Code Meaning, (0008,0104), 1C, 
	    /// Required if ContextGroupExtensionFlag or MappingResource is YES. Shall send one instance of the Code Meaning; the value shall be either that of the first instance of the Name (9006,0032) attribute within Name Code Sequence (9006,0031), when the Context Group that is the source of the Code has a mapping to unextended SNOMED Anatomic Regions , or the preferred term associated with the Code Value when that code is defined as an entry in SNOMED. Otherwise not permitted.
	    /// Code Meaning, (0008,0104), 1C, 
	    /// Required if ContextGroupExtensionFlag or MappingResource 
        /// is YES. Shall send one instance of the Code Meaning; the value shall 
        /// be either that of the first instance of the Name (9006,0032) attribute 
        /// within Name Code Sequence (9006,0031), when the Context Group that is 
        /// the source of the Code has a mapping to unextended SNOMED Anatomic 
        /// Regions , or the preferred term associated with the Code Value when 
        /// that code is defined as an entry in SNOMED. Otherwise not permitted.
	    /// </summary>
	    /// <param name="value">String Value</param>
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
        private CS m_ContextIdentifier;
	    public CS ContextIdentifier
	    {
		    get { return m_ContextIdentifier; }
	    }

        /// <summary>
	    /// Sets Context Identifier, (0008,010F), 1C, 
	    /// Context Identifier, (0008,010F), 1C, 
	    /// Required if ContextGroupExtensionFlag is YES. Not permitted otherwise.
	    /// Context Identifier, (0008,010F), 1C, 
	    /// Required if ContextGroupExtensionFlag is YES. Not permitted 
        /// otherwise.
	    /// </summary>
	    /// <param name="value">String Value</param>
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
        private CS m_MappingResource;
	    public CS MappingResource
	    {
		    get { return m_MappingResource; }
	    }

        /// <summary>
	    /// Sets Mapping Resource, (0008,0105), 1C, 
	    /// Mapping Resource, (0008,0105), 1C, 
	    /// Required if mapping to another vocabulary is supported. Not permitted otherwise.
	    /// Mapping Resource, (0008,0105), 1C, 
	    /// Required if mapping to another vocabulary is supported. Not 
        /// permitted otherwise.
	    /// </summary>
	    /// <param name="value">String Value</param>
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
        private DT m_ContextGroupVersion;
	    public DT ContextGroupVersion
	    {
		    get { return m_ContextGroupVersion; }
	    }

        /// <summary>
	    /// Sets Context Group Version, (0008,0106), 1C, 
	    /// Context Group Version, (0008,0106), 1C, 
	    /// Required if ContextGroupExtensionFlag is NO, DCID or MappingResource is present. Not permitted otherwise.
	    /// Context Group Version, (0008,0106), 1C, 
	    /// Required if ContextGroupExtensionFlag is NO, DCID or 
        /// MappingResource is present. Not permitted otherwise.
	    /// </summary>
	    /// <param name="value">Date Time Value</param>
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
            return m_ContextGroupVersion[0];
        }

        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        private CS m_ContextGroupExtensionFlag;
	    public CS ContextGroupExtensionFlag
	    {
		    get { return m_ContextGroupExtensionFlag; }
	    }

        /// <summary>
	    /// Sets Context Group Extension Flag, (0008,010B), 1C, 
	    /// Context Group Extension Flag, (0008,010B), 1C, 
	    /// Required if MappingResource or ContextGroupVersion is present. Not permitted otherwise.
	    /// Context Group Extension Flag, (0008,010B), 1C, 
	    /// Required if MappingResource or ContextGroupVersion is 
        /// present. Not permitted otherwise.
	    /// </summary>
	    /// <param name="value">String Value</param>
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
        private DT m_ContextGroupLocalVersion;
	    public DT ContextGroupLocalVersion
	    {
		    get { return m_ContextGroupLocalVersion; }
	    }

        /// <summary>
	    /// Sets Context Group Local Version, (0008,0107), 1C, 
	    /// Context Group Local Version, (0008,0107), 1C, 
	    /// Required if ContextGroupExtensionFlag is YES. Not permitted otherwise.
	    /// Context Group Local Version, (0008,0107), 1C, 
	    /// Required if ContextGroupExtensionFlag is YES. Not 
        /// permitted otherwise.
	    /// </summary>
	    /// <param name="value">Date Time Value</param>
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

        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        private UI m_ContextGroupExtensionCreatorUID;
	    public UI ContextGroupExtensionCreatorUID
	    {
		    get { return m_ContextGroupExtensionCreatorUID; }
	    }

        /// <summary>
	    /// Sets Context Group Extension Creator UID, (0008,010D), 1C, 
	    /// Context Group Extension Creator UID, (0008,010D), 1C, 
	    /// Required if ContextGroupExtensionFlag is YES. Not permitted otherwise.
	    /// Context Group Extension Creator UID, (0008,010D), 1C, 
	    /// Required if ContextGroupExtensionFlag is YES. Not 
        /// permitted otherwise.
	    /// </summary>
	    /// <param name="value">String Value</param>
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

        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public Item()
        {
            Create();
        }
        /// <summary>
        /// Every element starts empty and Optional, so nothing is written for a fresh Item until a
        /// value is set or its Mandatory is changed.
        /// </summary>
        private void Create()
        {
            // The cast tag packs group in the upper 16 bits and element in the lower 16, so
            // 0x00080100 is group 0008, element 0100, matching the case labels in ReadGroup0008.
            m_CodeValue = new SH((DicomTag)0x00080100u);
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO((DicomTag)0x00080104u);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS((DicomTag)0x0008010Fu);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS((DicomTag)0x00080105u);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010Bu);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010Du);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// Adds this Item to a SQ DataElement
        /// </summary>
        /// <param name="outputSq">SQ DataElement</param>
        public void Write(SQ outputSq)
        {
            // Each call appends a fresh item to the SQ, so writing the same Item twice yields two
            // sequence items, not one.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Every field of the target is replaced by a copy, so later changes to either item do not
        /// reach the other through these elements; the target object itself is returned for
        /// chaining.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_CodeValue = (SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
            to.m_MappingResource = (CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }
        /// <summary>
        /// The new modifier hides the base Copy, so a caller holding an ItemBase reference gets the
        /// base behaviour, not this one.
        /// </summary>
        public new object Copy()
        {
            return CopyTo(new Item());
        }
        public void DoWrite(Sequence outputMsg)
        {
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                // An element goes out when it holds at least one value, or when it is marked
                // ReqEmpty, in which case it is written even with no value; DontSend suppresses it
                // whatever it holds. Each element below follows the same rule.
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                    outputMsg.Add((DataElementBase)m_CodeValue, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                    outputMsg.Add((DataElementBase)m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                    outputMsg.Add((DataElementBase)m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                    outputMsg.Add((DataElementBase)m_CodeMeaning, Sequence.DupFlag.Replace);
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                    outputMsg.Add((DataElementBase)m_ContextIdentifier, Sequence.DupFlag.Replace);
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                    outputMsg.Add((DataElementBase)m_MappingResource, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                    outputMsg.Add((DataElementBase)m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                    outputMsg.Add((DataElementBase)m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                    outputMsg.Add((DataElementBase)m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                    outputMsg.Add((DataElementBase)m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            }
        }

        /// <summary>
        /// Reads targeted group into this IOD
        /// </summary>
        /// <param name="group">Group number</param>
        private void ReadGroup0008(Group group)
        {
            // Only the element number is switched on, so this must be handed group 0008 alone;
            // elements not listed are skipped silently, not rejected.
            foreach(DataElement.DataElementBase de in group)
            {
                ushort element = de.Tag.Element;
                switch (element)
                {
                    case 0x0100:
                        Type[] m_dataTypes = {typeof(SH)}; 
                        // The accepted type list lets SetDataElement check the incoming element
                        // against the expected value representation before it replaces the field;
                        // the same holds for each case below.
                        SetDataElement(ref m_CodeValue, de, m_dataTypes);
                        break;
                    case 0x0102:
                        Type[] m_dataTypes1 = {typeof(SH)}; 
                        SetDataElement(ref m_CodingSchemeDesignator, de, m_dataTypes1);
                        break;
                    case 0x0103:
                        Type[] m_dataTypes2 = {typeof(SH)}; 
                        SetDataElement(ref m_CodingSchemeVersion, de, m_dataTypes2);
                        break;
                    case 0x0104:
                        Type[] m_dataTypes3 = {typeof(LO)}; 
                        SetDataElement(ref m_CodeMeaning, de, m_dataTypes3);
                        break;
                    case 0x010F:
                        Type[] m_dataTypes4 = {typeof(CS)}; 
                        SetDataElement(ref m_ContextIdentifier, de, m_dataTypes4);
                        break;
                    case 0x0105:
                        Type[] m_dataTypes5 = {typeof(CS)}; 
                        SetDataElement(ref m_MappingResource, de, m_dataTypes5);
                        break;
                    case 0x0106:
                        Type[] m_dataTypes6 = {typeof(DT)}; 
                        SetDataElement(ref m_ContextGroupVersion, de, m_dataTypes6);
                        break;
                    case 0x010B:
                        Type[] m_dataTypes7 = {typeof(CS)}; 
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, m_dataTypes7);
                        break;
                    case 0x0107:
                        Type[] m_dataTypes8 = {typeof(DT)}; 
                        SetDataElement(ref m_ContextGroupLocalVersion, de, m_dataTypes8);
                        break;
                    case 0x010D:
                        Type[] m_dataTypes9 = {typeof(UI)}; 
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, m_dataTypes9);
                        break;
                }
            }
        }
        /// <summary>
        /// Read only overwrites fields whose tags are present; fields absent from the input keep
        /// whatever they held before.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            // Groups other than 0008 are ignored, so reading an item with extra attributes drops
            // them and a later write will not carry them.
            foreach(DataElement.Group group in inputMsg)
            {
                ushort gnum = group.GroupNumber;
                switch (gnum)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                }
            }
        }
        /// <summary>
        /// Checks only how many values each element holds; the conditional rules in the setter
        /// summaries are not checked here.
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
    } // Item class

    /// <summary>
    /// Module Item Class
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Items are kept in insertion order, which is also the order they are written into the
        /// sequence.
        /// </summary>
        ArrayList m_Items = new System.Collections.ArrayList();
        
        /// <summary>
		/// Returns the Item object at the given index. Throws an ArgumentOutOfRangeException if index is less than 0 or greater than the number of items in the array.
		/// </summary>
	    public Item this[int index]
	    {
		    get
		    {
			    // Index Count is rejected as well as negative ones, so the setter cannot be used
			    // to append; use Append.
			    if (index < 0 || index >= m_Items.Count)
			    {
                    string msg;
				    msg = String.Format("Sequence PrimaryAnatomicStructureModifierSequence element #{0} does not exist", index.ToString());

                    throw new System.ArgumentOutOfRangeException("index",index,msg);
			    }
			    return (Item)m_Items[index];
		    }
		    set
		    {
			    if (index < 0 || index >= m_Items.Count)
			    {
                    string msg;
				    msg = String.Format("Sequence PrimaryAnatomicStructureModifierSequence element #{0} does not exist", index.ToString());
                    
				    throw new ArgumentOutOfRangeException("index",index,msg);
			    }
			    m_Items[index] = value;
		    }
	    }

        /// <summary>
        /// Starts Unspecified; nothing in this class reads it when writing, so it does not by
        /// itself decide whether the sequence is sent.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        /// <summary>
        /// Mandatory specifies whether the sequence module is required.
        /// </summary>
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
        
        /// <summary>
        /// Appends a new item to the end of the sequence 
        /// </summary>
        /// <returns>Item object</returns>
        public Item Append()
        {
            Item newitem = new Item();
            return Append(newitem);
        }
        /// <summary>
        /// Appends an item to the end of the sequence 
        /// </summary>
        /// <param name="value">Item to Append</param>
        /// <returns>Appended Item object</returns>
	    public Item Append(Item value)
        {
            // The same Item instance is stored, not a copy, so changes made through the returned
            // reference show in the collection; adding one instance twice gives two entries
            // sharing state.
            m_Items.Add(value);
            return value;
	    }
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        public string Dump(string margin)
        {
            // Any failure while dumping is logged and turned into a marker string, so Dump never
            // throws to the caller.
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "PrimaryAnatomicStructureModifierSequence" + "\r\n");
                int unum = 0;
                foreach(Item o in m_Items)
                {
                    // Items are numbered from 0 in the output.
                    sb.Append(margin + "  Item " + unum.ToString() + "\r\n");
                    unum++;
                    // Item.Dump returns only a fixed placeholder, so each item line shows that
                    // text rather than its fields.
                    sb.Append(margin + "  " + o.Dump(margin + "    "));
                }

                return sb.ToString();
            }
            catch(Exception ex)
            {
                if
                    (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
                    Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                return "*** Dump Error ***";
            }
        }

        public void Validate()
        {
            int count = m_Items.Count;
            for (int i = 0; i < count; ++i)
            {
                this[i].Validate();
            }
        }

        public void Read(DataElement.SQ inputSq)
        {
            // Items read are appended after any already held; call Clear first to replace the
            // contents.
            foreach(DataElement.Sequence seq in inputSq)
            {
                Item item = new Item();
                item.Read(seq);
                m_Items.Add(item);
            }
        }
        public void Write(DataElement.SQ outputSq)
        {
            foreach(Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// Writes an empty SQ even when there are no items, and Replace overwrites any sequence
        /// with this tag already in outputMsg.
        /// </summary>
        public void Write(DataElement.Sequence outputMsg)
        {
            // This tag is group 0008, element 2230, the tag under which this collection's items
            // are written.
            DataElement.SQ sq = new SQ((DicomTag)0x00082230u);
            this.Write(sq);
            outputMsg.Add(sq, DataElement.Sequence.DupFlag.Replace);
        }

        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                // Copies are appended, so copying into a non-empty collection keeps its existing
                // items ahead of the new ones.
                to.m_Items.Add(item.Copy());
            }

            return to;
        }
        public Collection Copy()
        {
            return this.CopyTo(new Collection());
        }
        public void Clear()
        {
            m_Items.Clear();
        }

        public Collection.Enumerator GetEnumerator()
        {
           return new Collection.Enumerator(this);
        }
        /// <summary>
        /// A plain enumerator so foreach can use the collection directly; it reads by index each
        /// time, so items added during iteration are visited and removing items can make Current
        /// throw.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts before the first item, so MoveNext must be called once before Current is
                // read.
                nIndex = -1;
            }
            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }
            public Item Current
            {
                get
                {
                    // Reading Current before MoveNext or after it returned false goes through the
                    // indexer and throws ArgumentOutOfRangeException.
                    return m_Collection[nIndex];
                }
            }
        } // Enumerator
    } // Collection class

} // namespace
