/*
 * Represents one item of a coded-entry sequence as ten separately tagged data elements, each kept
 * in a typed field and marked optional when the item is built. Values come in through the Set_
 * methods or through Read, which scans group 0x0008 of an input Sequence and hands each recognized
 * element number to SetDataElement. Values go out through the GetFirst_ methods or through Write,
 * which adds a new item to a target SQ and lets DoWrite decide per element whether to emit it,
 * based on its Mandatory setting and value count. CopyTo duplicates every element through its own
 * Copy, and Validate runs each element's count check.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.VisitIdentificationModule.InstitutionCodeSequence {
/// <summary>Begin -- class InstitutionCodeSequence.Item</summary>
public class Item : ItemBase
{
    #region	Module Attributes
    ///<summary>0x00080100 CodeValue</summary>
    private SH m_CodeValue;
    ///<summary>0x00080102 CodingSchemeDesignator</summary>
    private SH m_CodingSchemeDesignator;
    ///<summary>0x00080103 CodingSchemeVersion</summary>
    private SH m_CodingSchemeVersion;
    ///<summary>0x00080104 CodeMeaning</summary>
    private LO m_CodeMeaning;
    ///<summary>0x0008010F ContextIdentifier</summary>
    private CS m_ContextIdentifier;
    ///<summary>0x00080105 MappingResource</summary>
    private CS m_MappingResource;
    ///<summary>0x00080106 ContextGroupVersion</summary>
    private DT m_ContextGroupVersion;
    ///<summary>0x0008010B ContextGroupExtensionFlag</summary>
    private CS m_ContextGroupExtensionFlag;
    ///<summary>0x00080107 ContextGroupLocalVersion</summary>
    private DT m_ContextGroupLocalVersion;
    ///<summary>0x0008010D ContextGroupExtensionCreatorUID</summary>
    private UI m_ContextGroupExtensionCreatorUID;

    /// <summary>
    /// Hands back the stored element itself rather than a value, so a caller can inspect its Count
    /// and Mandatory or change Mandatory to steer what DoWrite emits.
    /// </summary>
    public SH    CodeValue                    { get { return m_CodeValue; }}
    /// <summary>
    /// Empties the element, sizes it to one slot and writes the value there, so each call replaces
    /// any earlier values instead of adding another. Every Set_ method below follows the same three
    /// steps.
    /// </summary>
    public void  Set_CodeValue(string value)
    {
        m_CodeValue.Empty();
        m_CodeValue.Count = 1;
        m_CodeValue[0]    = value;
    }
    /// <summary>
    /// Reads only slot 0. With Count 0 it yields defaultValue; with several values the rest are
    /// ignored, so a Count of 3 still returns only the first.
    /// </summary>
    public string GetFirst_CodeValue(string defaultValue)
    {
        if (m_CodeValue.Count == 0) return defaultValue;
        return m_CodeValue[0];
    }
    /// <summary>
    /// Same lookup without a fallback: an empty element raises ApplicationException naming the
    /// attribute, so call this only where a value is required.
    /// </summary>
    public string GetFirst_CodeValue()
    {
        if (m_CodeValue.Count == 0)
        {
            throw new ApplicationException("CodeValue is empty");
        }
        return m_CodeValue[0];
    }

    public SH    CodingSchemeDesignator       { get { return m_CodingSchemeDesignator; }}
    public void  Set_CodingSchemeDesignator(string value)
    {
        m_CodingSchemeDesignator.Empty();
        m_CodingSchemeDesignator.Count = 1;
        m_CodingSchemeDesignator[0]    = value;
    }
    /// <summary>
    /// The default applies only when Count is 0. After Set_CodingSchemeDesignator(""), Count is 1,
    /// so this returns the empty string, not defaultValue.
    /// </summary>
    public string GetFirst_CodingSchemeDesignator(string defaultValue)
    {
        if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
        return m_CodingSchemeDesignator[0];
    }
    public string GetFirst_CodingSchemeDesignator()
    {
        if (m_CodingSchemeDesignator.Count == 0)
        {
            throw new ApplicationException("CodingSchemeDesignator is empty");
        }
        return m_CodingSchemeDesignator[0];
    }

    public SH    CodingSchemeVersion          { get { return m_CodingSchemeVersion; }}
    public void  Set_CodingSchemeVersion(string value)
    {
        m_CodingSchemeVersion.Empty();
        m_CodingSchemeVersion.Count = 1;
        m_CodingSchemeVersion[0]    = value;
    }
    public string GetFirst_CodingSchemeVersion(string defaultValue)
    {
        if (m_CodingSchemeVersion.Count == 0) return defaultValue;
        return m_CodingSchemeVersion[0];
    }
    public string GetFirst_CodingSchemeVersion()
    {
        if (m_CodingSchemeVersion.Count == 0)
        {
            throw new ApplicationException("CodingSchemeVersion is empty");
        }
        return m_CodingSchemeVersion[0];
    }

    public LO    CodeMeaning                  { get { return m_CodeMeaning; }}
    public void  Set_CodeMeaning(string value)
    {
        // CodeMeaning is typed LO rather than SH, but it is set and read through the same
        // string-based steps.
        m_CodeMeaning.Empty();
        m_CodeMeaning.Count = 1;
        m_CodeMeaning[0]    = value;
    }
    public string GetFirst_CodeMeaning(string defaultValue)
    {
        if (m_CodeMeaning.Count == 0) return defaultValue;
        return m_CodeMeaning[0];
    }
    public string GetFirst_CodeMeaning()
    {
        if (m_CodeMeaning.Count == 0)
        {
            throw new ApplicationException("CodeMeaning is empty");
        }
        return m_CodeMeaning[0];
    }

    public CS    ContextIdentifier            { get { return m_ContextIdentifier; }}
    public void  Set_ContextIdentifier(string value)
    {
        m_ContextIdentifier.Empty();
        m_ContextIdentifier.Count = 1;
        m_ContextIdentifier[0]    = value;
    }
    public string GetFirst_ContextIdentifier(string defaultValue)
    {
        if (m_ContextIdentifier.Count == 0) return defaultValue;
        return m_ContextIdentifier[0];
    }
    public string GetFirst_ContextIdentifier()
    {
        if (m_ContextIdentifier.Count == 0)
        {
            throw new ApplicationException("ContextIdentifier is empty");
        }
        return m_ContextIdentifier[0];
    }

    public CS    MappingResource              { get { return m_MappingResource; }}
    public void  Set_MappingResource(string value)
    {
        m_MappingResource.Empty();
        m_MappingResource.Count = 1;
        m_MappingResource[0]    = value;
    }
    public string GetFirst_MappingResource(string defaultValue)
    {
        if (m_MappingResource.Count == 0) return defaultValue;
        return m_MappingResource[0];
    }
    public string GetFirst_MappingResource()
    {
        if (m_MappingResource.Count == 0)
        {
            throw new ApplicationException("MappingResource is empty");
        }
        return m_MappingResource[0];
    }

    /// <summary>
    /// Unlike the string attributes, this DT element is set and read as DicomDateTime values, so
    /// the fallback passed to its defaulting getter must be a DicomDateTime too.
    /// </summary>
    public DT    ContextGroupVersion          { get { return m_ContextGroupVersion; }}
    public void  Set_ContextGroupVersion(DicomDateTime value)
    {
        m_ContextGroupVersion.Empty();
        m_ContextGroupVersion.Count = 1;
        m_ContextGroupVersion[0]    = value;
    }
    public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
    {
        if (m_ContextGroupVersion.Count == 0) return defaultValue;
        return m_ContextGroupVersion[0];
    }
    public DicomDateTime GetFirst_ContextGroupVersion()
    {
        if (m_ContextGroupVersion.Count == 0)
        {
            throw new ApplicationException("ContextGroupVersion is empty");
        }
        return m_ContextGroupVersion[0];
    }

    public CS    ContextGroupExtensionFlag    { get { return m_ContextGroupExtensionFlag; }}
    /// <summary>
    /// The flag is stored as whatever string is passed; nothing here checks it against a set of
    /// allowed values.
    /// </summary>
    public void  Set_ContextGroupExtensionFlag(string value)
    {
        m_ContextGroupExtensionFlag.Empty();
        m_ContextGroupExtensionFlag.Count = 1;
        m_ContextGroupExtensionFlag[0]    = value;
    }
    public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
    {
        if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
        return m_ContextGroupExtensionFlag[0];
    }
    public string GetFirst_ContextGroupExtensionFlag()
    {
        if (m_ContextGroupExtensionFlag.Count == 0)
        {
            throw new ApplicationException("ContextGroupExtensionFlag is empty");
        }
        return m_ContextGroupExtensionFlag[0];
    }

    public DT    ContextGroupLocalVersion     { get { return m_ContextGroupLocalVersion; }}
    public void  Set_ContextGroupLocalVersion(DicomDateTime value)
    {
        m_ContextGroupLocalVersion.Empty();
        m_ContextGroupLocalVersion.Count = 1;
        m_ContextGroupLocalVersion[0]    = value;
    }
    public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
    {
        if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
        return m_ContextGroupLocalVersion[0];
    }
    public DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
        if (m_ContextGroupLocalVersion.Count == 0)
        {
            throw new ApplicationException("ContextGroupLocalVersion is empty");
        }
        return m_ContextGroupLocalVersion[0];
    }

    public UI    ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; }}
    /// <summary>
    /// The UID string is stored as given, with no format check in this method.
    /// </summary>
    public void  Set_ContextGroupExtensionCreatorUID(string value)
    {
        m_ContextGroupExtensionCreatorUID.Empty();
        m_ContextGroupExtensionCreatorUID.Count = 1;
        m_ContextGroupExtensionCreatorUID[0]    = value;
    }
    public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
    {
        if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
        return m_ContextGroupExtensionCreatorUID[0];
    }
    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
        if (m_ContextGroupExtensionCreatorUID.Count == 0)
        {
            throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
        }
        return m_ContextGroupExtensionCreatorUID[0];
    }

    #endregion	Module Attributes

    #region	Class Control Methods

    /// <summary>Method : InstitutionCodeSequence.Item() -- Constructor</summary>
    public Item()
    {
        // Create has to run here because every element field starts out null, and all accessors,
        // Read, DoWrite, CopyTo and Validate dereference those fields.
        Create();
    }
    /// <summary>
    /// Builds each element with its own tag and marks it Optional. Under DoWrite's rules an
    /// Optional element is written only once it holds at least one value, so a fresh item emits no
    /// elements until it is set or read.
    /// </summary>
    private void Create()
    {
        // 0x00080100 CodeValue
        m_CodeValue                        = new SH(0x00080100);
        m_CodeValue.Mandatory              = Mandatories.Optional;


        // 0x00080102 CodingSchemeDesignator
        m_CodingSchemeDesignator           = new SH(0x00080102);
        m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;


        // 0x00080103 CodingSchemeVersion
        m_CodingSchemeVersion              = new SH(0x00080103);
        m_CodingSchemeVersion.Mandatory    = Mandatories.Optional;


        // 0x00080104 CodeMeaning
        m_CodeMeaning                      = new LO(0x00080104);
        m_CodeMeaning.Mandatory            = Mandatories.Optional;


        // 0x0008010F ContextIdentifier
        m_ContextIdentifier                = new CS(0x0008010F);
        m_ContextIdentifier.Mandatory      = Mandatories.Optional;


        // 0x00080105 MappingResource
        m_MappingResource                  = new CS(0x00080105);
        m_MappingResource.Mandatory        = Mandatories.Optional;


        // 0x00080106 ContextGroupVersion
        m_ContextGroupVersion              = new DT(0x00080106);
        m_ContextGroupVersion.Mandatory    = Mandatories.Optional;


        // 0x0008010B ContextGroupExtensionFlag
        m_ContextGroupExtensionFlag        = new CS(0x0008010B);
        m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;


        // 0x00080107 ContextGroupLocalVersion
        m_ContextGroupLocalVersion         = new DT(0x00080107);
        m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;


        // 0x0008010D ContextGroupExtensionCreatorUID
        m_ContextGroupExtensionCreatorUID  = new UI(0x0008010D);
        m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

    }
    /// <summary>
    /// AddItem runs unconditionally, so every call yields one new item in the SQ, even an empty one
    /// when no element qualifies. This keeps Collection.Write's output at one item per stored Item.
    /// </summary>
    public void Write(SQ outputSq)
    {
        Sequence item = outputSq.AddItem();
        DoWrite(item);
    }
    public string Dump(string margin)
    {
        return "Unimplemented";
    }
    /// <summary>
    /// Replaces all ten element fields of `to` with the result of each element's Copy, cast back to
    /// that field's type, and returns `to`. `to` must not be null.
    /// </summary>
    public Item CopyTo(Item to)
    {
        to.m_CodeValue                       = (SH)m_CodeValue.Copy();
        to.m_CodingSchemeDesignator          = (SH)m_CodingSchemeDesignator.Copy();
        to.m_CodingSchemeVersion             = (SH)m_CodingSchemeVersion.Copy();
        to.m_CodeMeaning                     = (LO)m_CodeMeaning.Copy();
        to.m_ContextIdentifier               = (CS)m_ContextIdentifier.Copy();
        to.m_MappingResource                 = (CS)m_MappingResource.Copy();
        to.m_ContextGroupVersion             = (DT)m_ContextGroupVersion.Copy();
        to.m_ContextGroupExtensionFlag       = (CS)m_ContextGroupExtensionFlag.Copy();
        to.m_ContextGroupLocalVersion        = (DT)m_ContextGroupLocalVersion.Copy();
        to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
        return to;
    }
    /// <summary>
    /// A fresh Item is built first, so its Create runs before CopyTo overwrites its fields. The
    /// copy is returned typed as object.
    /// </summary>
    public object Copy()
    {
        return CopyTo(new Item());
    }

    #endregion	Class Control Methods

    #region	Data Methods

    /// <summary>Method: public void DoWrite(Sequence outputMsg) : Item</summary>
    public void DoWrite(Sequence outputMsg)
    {
        // Each element follows the same two-step rule. DontSend suppresses it outright; otherwise
        // it is written when marked ReqEmpty, even with no values, or when it holds at least one
        // value. With the Optional setting from Create, CodeValue goes out only after
        // Set_CodeValue or Read gave it a value, and switching its Mandatory to ReqEmpty makes it
        // go out empty.
        if (m_CodeValue.Mandatory != Mandatories.DontSend)
        {
            if (m_CodeValue.Mandatory == Mandatories.ReqEmpty ||
                m_CodeValue.Count > 0)
            {
                outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            }
        }

        if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
        {
            if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ||
                m_CodingSchemeDesignator.Count > 0)
            {
                outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }
        }

        if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
        {
            if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ||
                m_CodingSchemeVersion.Count > 0)
            {
                outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }
        }

        if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
        {
            if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ||
                m_CodeMeaning.Count > 0)
            {
                outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            }
        }

        // This element is handled before MappingResource and the context group elements even
        // though its tag, 0x0008010F, is higher. Calls reach outputMsg in field order, not tag
        // order.
        if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
        {
            if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ||
                m_ContextIdentifier.Count > 0)
            {
                outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            }
        }

        if (m_MappingResource.Mandatory != Mandatories.DontSend)
        {
            if (m_MappingResource.Mandatory == Mandatories.ReqEmpty ||
                m_MappingResource.Count > 0)
            {
                outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            }
        }

        if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
        {
            if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ||
                m_ContextGroupVersion.Count > 0)
            {
                outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }
        }

        if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
        {
            if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ||
                m_ContextGroupExtensionFlag.Count > 0)
            {
                outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            }
        }

        if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
        {
            if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ||
                m_ContextGroupLocalVersion.Count > 0)
            {
                outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            }
        }

        if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
        {
            if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ||
                m_ContextGroupExtensionCreatorUID.Count > 0)
            {
                outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            }
        }
    }

    /// <summary>Method: private void ReadGroup0008(Group group) : InstitutionCodeSequence.Item</summary>
    private void ReadGroup0008(Group group)
    {
        // Each element is routed by its element number alone, because Read has already matched the
        // group. Element numbers not listed fall through the switch and are dropped.
        foreach (DataElementBase de in group)
        {
            ushort tagElement = de.Tag.Element;
            switch (tagElement)
            {
                case 0x0100:
                    // The field is passed by reference, which lets SetDataElement assign it,
                    // together with an array naming SH as the one type listed for this tag.
                    SetDataElement(ref m_CodeValue, de, new Type[]{typeof(SH)});
                    break;
                
                case 0x0102:
                    SetDataElement(ref m_CodingSchemeDesignator, de, new Type[]{typeof(SH)});
                    break;
                
                case 0x0103:
                    SetDataElement(ref m_CodingSchemeVersion, de, new Type[]{typeof(SH)});
                    break;
                
                case 0x0104:
                    SetDataElement(ref m_CodeMeaning, de, new Type[]{typeof(LO)});
                    break;
                
                // The cases follow field order rather than numeric order; a switch matches by
                // value, so this ordering has no effect.
                case 0x010F:
                    SetDataElement(ref m_ContextIdentifier, de, new Type[]{typeof(CS)});
                    break;
                
                case 0x0105:
                    SetDataElement(ref m_MappingResource, de, new Type[]{typeof(CS)});
                    break;
                
                case 0x0106:
                    SetDataElement(ref m_ContextGroupVersion, de, new Type[]{typeof(DT)});
                    break;
                
                case 0x010B:
                    SetDataElement(ref m_ContextGroupExtensionFlag, de, new Type[]{typeof(CS)});
                    break;
                
                case 0x0107:
                    SetDataElement(ref m_ContextGroupLocalVersion, de, new Type[]{typeof(DT)});
                    break;
                
                case 0x010D:
                    SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new Type[]{typeof(UI)});
                    break;
            }
        }
    }
    public void Read(Sequence inputMsg)
    {
        // Only group 0x0008 is read; groups with any other number are skipped. Fields are not
        // reset first, so an element absent from the input keeps what it held: a value set with
        // Set_CodeValue survives a Read of a message that lacks element 0x0100.
        foreach (Group group in inputMsg)
        {
            ushort groupNumber = group.GroupNumber;
            switch (groupNumber)
            {
                case 0x0008:
                    ReadGroup0008(group);
                    break;
                
            }
        }
    }
    #endregion

    #region	Validate Methods

 public void Validate()
    {
        // Runs each element's count check in field order. The checks are independent, but an
        // exception from one stops the rest.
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
    #endregion	Validate Methods
}	/// <summary>End -- class InstitutionCodeSequence.Item</summary>
}	/// <summary>End -- namespace</summary>
