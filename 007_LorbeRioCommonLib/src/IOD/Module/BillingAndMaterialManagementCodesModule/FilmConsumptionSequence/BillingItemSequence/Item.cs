/*
 * Holds the ten coded-entry attributes of one BillingItemSequence entry, each as a typed data
 * element that Create builds with its tag and marks Optional. Read passes group 0x0008 of an
 * incoming Sequence to ReadGroup0008, which matches each element number and stores the element
 * through the inherited SetDataElement. Write adds a new entry to an SQ, and DoWrite copies each
 * element into it according to its Mandatory setting and value count. Callers fill values with the
 * Set_ methods and read them with the GetFirst_ pairs, one returning a default and one throwing
 * when the element is empty. Copy builds a fresh Item and replaces all ten elements with copies,
 * and Validate runs each element's count check.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.BillingItemSequence
{
    public class Item : ItemBase

    {

    /// <summary>
    /// Built in Create with tag 0x00080100, so it is set from construction on; every CodeValue
    /// accessor works directly on this instance.
    /// </summary>
    private SH m_CodeValue;

    public SH CodeValue
    {
        get{ return m_CodeValue;}
    }

    /// <summary>
    /// Resets the element, sets its value count to one and stores value at index 0, so after the
    /// call it holds exactly this one value and any earlier values are gone.
    /// </summary>
    public void Set_CodeValue(string value)
    {
        m_CodeValue.Empty();
        m_CodeValue.Count=1;
        m_CodeValue[0]=value;
    }

    /// <summary>
    /// Returns defaultValue when the element has no values, as on a freshly created Item; otherwise
    /// it returns only the first of possibly several values read from input.
    /// </summary>
    public string GetFirst_CodeValue(string defaultValue)
    {
        if(m_CodeValue.Count==0)
		{
			return defaultValue;
		}
		return m_CodeValue[0];
    }

    /// <summary>
    /// Throws ApplicationException instead of returning a default when the element is empty, for
    /// callers that treat a missing value as an error.
    /// </summary>
    public string GetFirst_CodeValue()
    {
        if(m_CodeValue.Count==0)
		{
			throw new System.ApplicationException("CodeValue" + " is empty");
		}
		return m_CodeValue[0];
    }

    /// <summary>
    /// Same pattern as CodeValue: one SH element, a setter that leaves exactly one value, and a
    /// defaulting and a throwing first-value getter.
    /// </summary>
    private SH m_CodingSchemeDesignator;

    public SH CodingSchemeDesignator
    {
        get{ return m_CodingSchemeDesignator;}
    }

    public void Set_CodingSchemeDesignator(string value)
    {
        m_CodingSchemeDesignator.Empty();
        m_CodingSchemeDesignator.Count=1;
        m_CodingSchemeDesignator[0]=value;
    }

    /// <summary>
    /// Like every defaulting getter here it checks only Count, so after Set_CodingSchemeDesignator
    /// it returns the value just set.
    /// </summary>
    public string GetFirst_CodingSchemeDesignator(string defaultValue)
    {
        if(m_CodingSchemeDesignator.Count==0)
		{
			return defaultValue;
		}
		return m_CodingSchemeDesignator[0];
    }

    public string GetFirst_CodingSchemeDesignator()
    {
        if(m_CodingSchemeDesignator.Count==0)
		{
			throw new System.ApplicationException("CodingSchemeDesignator" + " is empty");
		}
		return m_CodingSchemeDesignator[0];
    }

    private SH m_CodingSchemeVersion;

    public SH CodingSchemeVersion
    {
        get{ return m_CodingSchemeVersion;}
    }

    public void Set_CodingSchemeVersion(string value)
    {
        m_CodingSchemeVersion.Empty();
        m_CodingSchemeVersion.Count=1;
        m_CodingSchemeVersion[0]=value;
    }

    public string GetFirst_CodingSchemeVersion(string defaultValue)
    {
        if(m_CodingSchemeVersion.Count==0)
		{
			return defaultValue;
		}
		return m_CodingSchemeVersion[0];
    }

    public string GetFirst_CodingSchemeVersion()
    {
        if(m_CodingSchemeVersion.Count==0)
		{
			throw new System.ApplicationException("CodingSchemeVersion" + " is empty");
		}
		return m_CodingSchemeVersion[0];
    }

    /// <summary>
    /// CodeMeaning is an LO element while the code and designator fields are SH; ReadGroup0008
    /// likewise accepts only LO for this tag.
    /// </summary>
    private LO m_CodeMeaning;

    public LO CodeMeaning
    {
        get{ return m_CodeMeaning;}
    }

    public void Set_CodeMeaning(string value)
    {
        m_CodeMeaning.Empty();
        m_CodeMeaning.Count=1;
        m_CodeMeaning[0]=value;
    }

    public string GetFirst_CodeMeaning(string defaultValue)
    {
        if(m_CodeMeaning.Count==0)
		{
			return defaultValue;
		}
		return m_CodeMeaning[0];
    }

    public string GetFirst_CodeMeaning()
    {
        if(m_CodeMeaning.Count==0)
		{
			throw new System.ApplicationException("CodeMeaning" + " is empty");
		}
		return m_CodeMeaning[0];
    }

    /// <summary>
    /// ContextIdentifier, MappingResource and ContextGroupExtensionFlag are CS elements and take
    /// and return plain strings.
    /// </summary>
    private CS m_ContextIdentifier;

    public CS ContextIdentifier
    {
        get{ return m_ContextIdentifier;}
    }

    public void Set_ContextIdentifier(string value)
    {
        m_ContextIdentifier.Empty();
        m_ContextIdentifier.Count=1;
        m_ContextIdentifier[0]=value;
    }

    public string GetFirst_ContextIdentifier(string defaultValue)
    {
        if(m_ContextIdentifier.Count==0)
		{
			return defaultValue;
		}
		return m_ContextIdentifier[0];
    }

    public string GetFirst_ContextIdentifier()
    {
        if(m_ContextIdentifier.Count==0)
		{
			throw new System.ApplicationException("ContextIdentifier" + " is empty");
		}
		return m_ContextIdentifier[0];
    }

    private CS m_MappingResource;

    public CS MappingResource
    {
        get{ return m_MappingResource;}
    }

    public void Set_MappingResource(string value)
    {
        m_MappingResource.Empty();
        m_MappingResource.Count=1;
        m_MappingResource[0]=value;
    }

    public string GetFirst_MappingResource(string defaultValue)
    {
        if(m_MappingResource.Count==0)
		{
			return defaultValue;
		}
		return m_MappingResource[0];
    }

    public string GetFirst_MappingResource()
    {
        if(m_MappingResource.Count==0)
		{
			throw new System.ApplicationException("MappingResource" + " is empty");
		}
		return m_MappingResource[0];
    }

    /// <summary>
    /// The two version fields are DT elements, so their setters and getters use DicomDateTime
    /// instead of string; the one-value and empty rules are the same.
    /// </summary>
    private DT m_ContextGroupVersion;

    public DT ContextGroupVersion
    {
        get{ return m_ContextGroupVersion;}
    }

    public void Set_ContextGroupVersion(DicomDateTime value)
    {
        m_ContextGroupVersion.Empty();
        m_ContextGroupVersion.Count=1;
        m_ContextGroupVersion[0]=value;
    }

    public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
    {
        if(m_ContextGroupVersion.Count==0)
		{
			return defaultValue;
		}
		return m_ContextGroupVersion[0];
    }

    /// <summary>
    /// Throws when no date-time was set or read, rather than returning a default DicomDateTime.
    /// </summary>
    public DicomDateTime GetFirst_ContextGroupVersion()
    {
        if(m_ContextGroupVersion.Count==0)
		{
			throw new System.ApplicationException("ContextGroupVersion" + " is empty");
		}
		return m_ContextGroupVersion[0];
    }

    private CS m_ContextGroupExtensionFlag;

    public CS ContextGroupExtensionFlag
    {
        get{ return m_ContextGroupExtensionFlag;}
    }

    public void Set_ContextGroupExtensionFlag(string value)
    {
        m_ContextGroupExtensionFlag.Empty();
        m_ContextGroupExtensionFlag.Count=1;
        m_ContextGroupExtensionFlag[0]=value;
    }

    public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
    {
        if(m_ContextGroupExtensionFlag.Count==0)
		{
			return defaultValue;
		}
		return m_ContextGroupExtensionFlag[0];
    }

    public string GetFirst_ContextGroupExtensionFlag()
    {
        if(m_ContextGroupExtensionFlag.Count==0)
		{
			throw new System.ApplicationException("ContextGroupExtensionFlag" + " is empty");
		}
		return m_ContextGroupExtensionFlag[0];
    }

    private DT m_ContextGroupLocalVersion;

    public DT ContextGroupLocalVersion
    {
        get{ return m_ContextGroupLocalVersion;}
    }

    public void Set_ContextGroupLocalVersion(DicomDateTime value)
    {
        m_ContextGroupLocalVersion.Empty();
        m_ContextGroupLocalVersion.Count=1;
        m_ContextGroupLocalVersion[0]=value;
    }

    public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
    {
        if(m_ContextGroupLocalVersion.Count==0)
		{
			return defaultValue;
		}
		return m_ContextGroupLocalVersion[0];
    }

    public DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
        if(m_ContextGroupLocalVersion.Count==0)
		{
			throw new System.ApplicationException("ContextGroupLocalVersion" + " is empty");
		}
		return m_ContextGroupLocalVersion[0];
    }

    private UI m_ContextGroupExtensionCreatorUID;

    public UI ContextGroupExtensionCreatorUID
    {
        get{ return m_ContextGroupExtensionCreatorUID;}
    }

    /// <summary>
    /// The UID is stored as a string value in a UI element.
    /// </summary>
    public void Set_ContextGroupExtensionCreatorUID(string value)
    {
        m_ContextGroupExtensionCreatorUID.Empty();
        m_ContextGroupExtensionCreatorUID.Count=1;
        m_ContextGroupExtensionCreatorUID[0]=value;
    }

    public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
    {
        if(m_ContextGroupExtensionCreatorUID.Count==0)
		{
			return defaultValue;
		}
		return m_ContextGroupExtensionCreatorUID[0];
    }

    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
        if(m_ContextGroupExtensionCreatorUID.Count==0)
		{
			throw new System.ApplicationException("ContextGroupExtensionCreatorUID" + " is empty");
		}
		return m_ContextGroupExtensionCreatorUID[0];
    }


        /// <summary>
        /// Every element is built here, so the accessors, DoWrite and Validate can use the fields
        /// without null checks.
        /// </summary>
        public Item ()
        {
            Create();
        }

        /// <summary>
        /// Each element gets its tag here. The upper 16 bits of a tag are the group and the lower
        /// 16 the element number, so 0x00080100 is group 0x0008, element 0x0100, the pair that Read
        /// and ReadGroup0008 match. Marking each element Optional means DoWrite sends it only when
        /// it holds a value.
        /// </summary>
        private void Create()
        {

            m_CodeValue=new SH((DicomTag)0x00080100u);
            m_CodeValue.Mandatory=Mandatories.Optional;
            m_CodingSchemeDesignator=new SH((DicomTag)0x00080102u);
            m_CodingSchemeDesignator.Mandatory=Mandatories.Optional;
            m_CodingSchemeVersion=new SH((DicomTag)0x00080103u);
            m_CodingSchemeVersion.Mandatory=Mandatories.Optional;
            m_CodeMeaning=new LO((DicomTag)0x00080104u);
            m_CodeMeaning.Mandatory=Mandatories.Optional;
            m_ContextIdentifier=new CS((DicomTag)0x0008010Fu);
            m_ContextIdentifier.Mandatory=Mandatories.Optional;
            m_MappingResource=new CS((DicomTag)0x00080105u);
            m_MappingResource.Mandatory=Mandatories.Optional;
            m_ContextGroupVersion=new DT((DicomTag)0x00080106u);
            m_ContextGroupVersion.Mandatory=Mandatories.Optional;
            m_ContextGroupExtensionFlag=new CS((DicomTag)0x0008010Bu);
            m_ContextGroupExtensionFlag.Mandatory=Mandatories.Optional;
            m_ContextGroupLocalVersion=new DT((DicomTag)0x00080107u);
            m_ContextGroupLocalVersion.Mandatory=Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID=new UI((DicomTag)0x0008010Du);
            m_ContextGroupExtensionCreatorUID.Mandatory=Mandatories.Optional;
        }

        /// <summary>
        /// AddItem creates the new entry in outputSq before DoWrite fills it, so each call adds
        /// exactly one entry even when no element is written.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg=outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return ("Unimplemented");
        }

        /// <summary>
        /// Replaces all ten fields of 'to' with what each element's Copy returns, cast back to its
        /// concrete type, and returns 'to'.
        /// </summary>
        public Item CopyTo(Item to)
        {

            to.m_CodeValue=(SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator=(SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion=(SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning=(LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier=(CS)m_ContextIdentifier.Copy();
            to.m_MappingResource=(CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion=(DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag=(CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion=(DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID=(UI)m_ContextGroupExtensionCreatorUID.Copy();

            return to;
        }

        /// <summary>
        /// Returns object, so callers cast; the new Item first gets its own elements from Create,
        /// and CopyTo then overwrites all of them.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Applies one rule to every element: DontSend suppresses it, ReqEmpty sends it even with
        /// no value, and any other setting, including the Optional from Create, sends it only when
        /// Count is above zero. For example, a new Item writes nothing, and after only
        /// Set_CodeValue just CodeValue is added.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {

            if(m_CodeValue.Mandatory!=Mandatories.DontSend)
            {
                // ReqEmpty lets an element be sent with zero values; without it an empty element
                // is left out.
                if(m_CodeValue.Mandatory==Mandatories.ReqEmpty||m_CodeValue.Count>0)
                {
                    outputMsg.Add(m_CodeValue,Sequence.DupFlag.Replace);
                }
            }

            if(m_CodingSchemeDesignator.Mandatory!=Mandatories.DontSend)
            {
                if(m_CodingSchemeDesignator.Mandatory==Mandatories.ReqEmpty||m_CodingSchemeDesignator.Count>0)
                {
                    outputMsg.Add(m_CodingSchemeDesignator,Sequence.DupFlag.Replace);
                }
            }

            if(m_CodingSchemeVersion.Mandatory!=Mandatories.DontSend)
            {
                if(m_CodingSchemeVersion.Mandatory==Mandatories.ReqEmpty||m_CodingSchemeVersion.Count>0)
                {
                    outputMsg.Add(m_CodingSchemeVersion,Sequence.DupFlag.Replace);
                }
            }

            if(m_CodeMeaning.Mandatory!=Mandatories.DontSend)
            {
                if(m_CodeMeaning.Mandatory==Mandatories.ReqEmpty||m_CodeMeaning.Count>0)
                {
                    outputMsg.Add(m_CodeMeaning,Sequence.DupFlag.Replace);
                }
            }

            // ContextIdentifier (element 0x010F) is added before MappingResource (0x0105): the
            // order here follows the fields, not the element numbers.
            if(m_ContextIdentifier.Mandatory!=Mandatories.DontSend)
            {
                if(m_ContextIdentifier.Mandatory==Mandatories.ReqEmpty||m_ContextIdentifier.Count>0)
                {
                    outputMsg.Add(m_ContextIdentifier,Sequence.DupFlag.Replace);
                }
            }

            if(m_MappingResource.Mandatory!=Mandatories.DontSend)
            {
                if(m_MappingResource.Mandatory==Mandatories.ReqEmpty||m_MappingResource.Count>0)
                {
                    outputMsg.Add(m_MappingResource,Sequence.DupFlag.Replace);
                }
            }

            if(m_ContextGroupVersion.Mandatory!=Mandatories.DontSend)
            {
                if(m_ContextGroupVersion.Mandatory==Mandatories.ReqEmpty||m_ContextGroupVersion.Count>0)
                {
                    outputMsg.Add(m_ContextGroupVersion,Sequence.DupFlag.Replace);
                }
            }

            if(m_ContextGroupExtensionFlag.Mandatory!=Mandatories.DontSend)
            {
                if(m_ContextGroupExtensionFlag.Mandatory==Mandatories.ReqEmpty||m_ContextGroupExtensionFlag.Count>0)
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag,Sequence.DupFlag.Replace);
                }
            }

            if(m_ContextGroupLocalVersion.Mandatory!=Mandatories.DontSend)
            {
                if(m_ContextGroupLocalVersion.Mandatory==Mandatories.ReqEmpty||m_ContextGroupLocalVersion.Count>0)
                {
                    outputMsg.Add(m_ContextGroupLocalVersion,Sequence.DupFlag.Replace);
                }
            }

            if(m_ContextGroupExtensionCreatorUID.Mandatory!=Mandatories.DontSend)
            {
                if(m_ContextGroupExtensionCreatorUID.Mandatory==Mandatories.ReqEmpty||m_ContextGroupExtensionCreatorUID.Count>0)
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID,Sequence.DupFlag.Replace);
                }
            }


        }

        /// <summary>
        /// Dispatches on the element number alone because Read passes only group 0x0008 here;
        /// element numbers not listed are ignored, so other attributes in the group are not kept on
        /// the Item.
        /// </summary>
        private void ReadGroup0008(Group group)
        {

            foreach(DataElement.DataElementBase el in group)
            {


                switch (el.Tag.Element)
                {

                    case 0x0100: // CodeValue, optional in IODRules

                        Type[] CodeValueTypes = {typeof (SH)};
                        // The field is passed by ref so SetDataElement can store a different
                        // element object in it; the array lists the element class accepted for
                        // this tag.
                        SetDataElement(ref m_CodeValue, el, CodeValueTypes);
                        break;

                    case 0x0102: // CodingSchemeDesignator, optional in IODRules

                        Type[] CodingSchemeDesignatorTypes = {typeof (SH)};
                        SetDataElement(ref m_CodingSchemeDesignator, el, CodingSchemeDesignatorTypes);
                        break;

                    case 0x0103: // CodingSchemeVersion, optional in IODRules

                        Type[] CodingSchemeVersionTypes = {typeof (SH)};
                        SetDataElement(ref m_CodingSchemeVersion, el, CodingSchemeVersionTypes);
                        break;

                    case 0x0104: // CodeMeaning, optional in IODRules

                        Type[] CodeMeaningTypes = {typeof (LO)};
                        SetDataElement(ref m_CodeMeaning, el, CodeMeaningTypes);
                        break;

                    case 0x010F: // ContextIdentifier, optional in IODRules

                        Type[] ContextIdentifierTypes = {typeof (CS)};
                        SetDataElement(ref m_ContextIdentifier, el, ContextIdentifierTypes);
                        break;

                    case 0x0105: // MappingResource, optional in IODRules

                        Type[] MappingResourceTypes = {typeof (CS)};
                        SetDataElement(ref m_MappingResource, el, MappingResourceTypes);
                        break;

                    case 0x0106: // ContextGroupVersion, optional in IODRules

                        // Both version tags accept only DT, matching the DT fields built in
                        // Create.
                        Type[] ContextGroupVersionTypes = {typeof (DT)};
                        SetDataElement(ref m_ContextGroupVersion, el, ContextGroupVersionTypes);
                        break;

                    case 0x010B: // ContextGroupExtensionFlag, optional in IODRules

                        Type[] ContextGroupExtensionFlagTypes = {typeof (CS)};
                        SetDataElement(ref m_ContextGroupExtensionFlag, el, ContextGroupExtensionFlagTypes);
                        break;

                    case 0x0107: // ContextGroupLocalVersion, optional in IODRules

                        Type[] ContextGroupLocalVersionTypes = {typeof (DT)};
                        SetDataElement(ref m_ContextGroupLocalVersion, el, ContextGroupLocalVersionTypes);
                        break;

                    case 0x010D: // ContextGroupExtensionCreatorUID, optional in IODRules

                        Type[] ContextGroupExtensionCreatorUIDTypes = {typeof (UI)};
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, el, ContextGroupExtensionCreatorUIDTypes);
                        break;

                }// switch


            }// foreach element

        }


        /// <summary>
        /// Fields are not reset first, so values already on this Item stay unless the input carries
        /// the same tag.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach(Group grp in inputMsg)
            {
                // Only group 0x0008 is handled because all ten tags built in Create lie in it;
                // other groups are skipped.
                switch (grp.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(grp);
                        break;
                }
            }
        }

        /// <summary>
        /// Checks the ten elements in field order; if one ValidateCount throws, the later ones are
        /// not checked.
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
    }
}
