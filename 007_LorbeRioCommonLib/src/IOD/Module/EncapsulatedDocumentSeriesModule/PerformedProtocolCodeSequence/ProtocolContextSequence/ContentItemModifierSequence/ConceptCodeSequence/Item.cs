/*
 * Holds one item of the ConceptCodeSequence as ten typed data elements, all created by Create with
 * Optional status. Callers change a value through the Set_ methods, which replace every value of
 * that element with exactly one. They read values through the GetFirst_ pairs, which either fall
 * back to a default or throw when the element is empty. Read walks the groups of an incoming
 * Sequence, handles only group 0x0008 and routes each known element number to its field. DoWrite
 * emits each element by its Mandatory status and value count, Write first opens a new item in an
 * SQ, and Copy builds a new Item whose fields are replaced by element copies.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
    public class Item : ItemBase
    {

    /// <summary>
    /// Filled from element 0x0100 of group 0x0008 as SH. SetDataElement takes this field by ref and
    /// CopyTo assigns a new object, so a reference taken from the getter earlier may no longer be
    /// the element that this item writes.
    /// </summary>
    private SH m_CodeValue;
    public SH CodeValue
    {
        get
        {
            return m_CodeValue;
        }
    }

      /// <summary>
      /// Empty clears any earlier values, and Count must be set to 1 before index 0 can be
      /// assigned. The element always ends with exactly one value, so with three values in place
      /// only the new one remains.
      /// </summary>
      public void Set_CodeValue(string value)
      {
        m_CodeValue.Empty();
        m_CodeValue.Count = 1;
        m_CodeValue[0] = value;
      }

      /// <summary>
      /// Allow caller to set a default value if value is not present in DICOM object.
      /// </summary>
      /// <param name="defaultValue">Returned if DICOM value if not present.</param>
      public string GetFirst_CodeValue(string defaultValue)
      {
        if (m_CodeValue.Count == 0)
        {
          return defaultValue;
        }
        return m_CodeValue[0];
      }
      /// <summary>
      /// Throws ApplicationException on an empty element rather than returning null, so use the
      /// default overload when the value may be absent.
      /// </summary>
      public string GetFirst_CodeValue()
      {
        if (m_CodeValue.Count == 0)
        {
            throw new ApplicationException("CodeValue is empty");
        }
        return m_CodeValue[0];
      }

    /// <summary>
    /// Filled from element 0x0102 of group 0x0008 as SH.
    /// </summary>
    private SH m_CodingSchemeDesignator;
    public SH CodingSchemeDesignator
    {
        get
        {
            return m_CodingSchemeDesignator;
        }
    }

      /// <summary>
      /// Same replace-with-one-value steps as Set_CodeValue.
      /// </summary>
      public void Set_CodingSchemeDesignator(string value)
      {
        m_CodingSchemeDesignator.Empty();
        m_CodingSchemeDesignator.Count = 1;
        m_CodingSchemeDesignator[0] = value;
      }

      /// <summary>
      /// Allow caller to set a default value if value is not present in DICOM object.
      /// </summary>
      /// <param name="defaultValue">Returned if DICOM value if not present.</param>
      public string GetFirst_CodingSchemeDesignator(string defaultValue)
      {
        if (m_CodingSchemeDesignator.Count == 0)
        {
          return defaultValue;
        }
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

    /// <summary>
    /// Filled from element 0x0103 of group 0x0008 as SH.
    /// </summary>
    private SH m_CodingSchemeVersion;
    public SH CodingSchemeVersion
    {
        get
        {
            return m_CodingSchemeVersion;
        }
    }

      public void Set_CodingSchemeVersion(string value)
      {
        m_CodingSchemeVersion.Empty();
        m_CodingSchemeVersion.Count = 1;
        m_CodingSchemeVersion[0] = value;
      }

      /// <summary>
      /// Allow caller to set a default value if value is not present in DICOM object.
      /// </summary>
      /// <param name="defaultValue">Returned if DICOM value if not present.</param>
      public string GetFirst_CodingSchemeVersion(string defaultValue)
      {
        if (m_CodingSchemeVersion.Count == 0)
        {
          return defaultValue;
        }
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

    /// <summary>
    /// Filled from element 0x0104 of group 0x0008, and is the only element here held as LO.
    /// </summary>
    private LO m_CodeMeaning;
    public LO CodeMeaning
    {
        get
        {
            return m_CodeMeaning;
        }
    }


      public void Set_CodeMeaning(string value)
      {
        m_CodeMeaning.Empty();
        m_CodeMeaning.Count = 1;
        m_CodeMeaning[0] = value;
      }

      /// <summary>
      /// Allow caller to set a default value if value is not present in DICOM object.
      /// </summary>
      /// <param name="defaultValue">Returned if DICOM value if not present.</param>
      public string GetFirst_CodeMeaning(string defaultValue)
      {
        if (m_CodeMeaning.Count == 0)
        {
          return defaultValue;
        }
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

    /// <summary>
    /// Filled from element 0x010F of group 0x0008 as CS.
    /// </summary>
    private CS m_ContextIdentifier;
    public CS ContextIdentifier
    {
        get
        {
            return m_ContextIdentifier;
        }
    }

      public void Set_ContextIdentifier(string value)
      {
        m_ContextIdentifier.Empty();
        m_ContextIdentifier.Count = 1;
        m_ContextIdentifier[0] = value;
      }

      /// <summary>
      /// Allow caller to set a default value if value is not present in DICOM object.
      /// </summary>
      /// <param name="defaultValue">Returned if DICOM value if not present.</param>
      public string GetFirst_ContextIdentifier(string defaultValue)
      {
        if (m_ContextIdentifier.Count == 0)
        {
          return defaultValue;
        }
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

    /// <summary>
    /// Filled from element 0x0105 of group 0x0008 as CS.
    /// </summary>
    private CS m_MappingResource;
    public CS MappingResource
    {
        get
        {
            return m_MappingResource;
        }
    }


      public void Set_MappingResource(string value)
      {
        m_MappingResource.Empty();
        m_MappingResource.Count = 1;
        m_MappingResource[0] = value;
      }

      /// <summary>
      /// Allow caller to set a default value if value is not present in DICOM object.
      /// </summary>
      /// <param name="defaultValue">Returned if DICOM value if not present.</param>
      public string GetFirst_MappingResource(string defaultValue)
      {
        if (m_MappingResource.Count == 0)
        {
          return defaultValue;
        }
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
    /// Filled from element 0x0106 of group 0x0008 as DT, so its setter and getters use
    /// DicomDateTime instead of string.
    /// </summary>
    private DT m_ContextGroupVersion;
    public DT ContextGroupVersion
    {
        get
        {
            return m_ContextGroupVersion;
        }
    }

      /// <summary>
      /// Takes a DicomDateTime and stores it as the element's single value, with the same clearing
      /// steps as the string setters.
      /// </summary>
      public void Set_ContextGroupVersion(DicomDateTime value)
      {
        m_ContextGroupVersion.Empty();
        m_ContextGroupVersion.Count = 1;
        m_ContextGroupVersion[0] = value;
      }

      /// <summary>
      /// Allow caller to set a default value if value is not present in DICOM object.
      /// </summary>
      /// <param name="defaultValue">Returned if DICOM value if not present.</param>
      public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
      {
        if (m_ContextGroupVersion.Count == 0)
        {
          return defaultValue;
        }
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

    /// <summary>
    /// Filled from element 0x010B of group 0x0008 as CS.
    /// </summary>
    private CS m_ContextGroupExtensionFlag;
    public CS ContextGroupExtensionFlag
    {
        get
        {
            return m_ContextGroupExtensionFlag;
        }
    }

      public void Set_ContextGroupExtensionFlag(string value)
      {
        m_ContextGroupExtensionFlag.Empty();
        m_ContextGroupExtensionFlag.Count = 1;
        m_ContextGroupExtensionFlag[0] = value;
      }

      /// <summary>
      /// Allow caller to set a default value if value is not present in DICOM object.
      /// </summary>
      /// <param name="defaultValue">Returned if DICOM value if not present.</param>
      public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
      {
        if (m_ContextGroupExtensionFlag.Count == 0)
        {
          return defaultValue;
        }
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

    /// <summary>
    /// Filled from element 0x0107 of group 0x0008 as DT, and like ContextGroupVersion it works with
    /// DicomDateTime values.
    /// </summary>
    private DT m_ContextGroupLocalVersion;
    public DT ContextGroupLocalVersion
    {
        get
        {
            return m_ContextGroupLocalVersion;
        }
    }

      public void Set_ContextGroupLocalVersion(DicomDateTime value)
      {
        m_ContextGroupLocalVersion.Empty();
        m_ContextGroupLocalVersion.Count = 1;
        m_ContextGroupLocalVersion[0] = value;
      }

      /// <summary>
      /// Allow caller to set a default value if value is not present in DICOM object.
      /// </summary>
      /// <param name="defaultValue">Returned if DICOM value if not present.</param>
      public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
      {
        if (m_ContextGroupLocalVersion.Count == 0)
        {
          return defaultValue;
        }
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

    /// <summary>
    /// Filled from element 0x010D of group 0x0008 as UI.
    /// </summary>
    private UI m_ContextGroupExtensionCreatorUID;
    public UI ContextGroupExtensionCreatorUID
    {
        get
        {
            return m_ContextGroupExtensionCreatorUID;
        }
    }

      public void Set_ContextGroupExtensionCreatorUID(string value)
      {
        m_ContextGroupExtensionCreatorUID.Empty();
        m_ContextGroupExtensionCreatorUID.Count = 1;
        m_ContextGroupExtensionCreatorUID[0] = value;
      }

      /// <summary>
      /// Allow caller to set a default value if value is not present in DICOM object.
      /// </summary>
      /// <param name="defaultValue">Returned if DICOM value if not present.</param>
      public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
      {
        if (m_ContextGroupExtensionCreatorUID.Count == 0)
        {
          return defaultValue;
        }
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

    /// <summary>
    /// Create an empty item
    /// </summary>
    public Item()
    {
        // Create runs before anything else, so every element field exists before a getter, setter
        // or Read touches it.
        Create();
    }

    /// <summary>
    /// Each element gets its DicomTag and Optional status. Optional is neither DontSend nor
    /// ReqEmpty, so DoWrite emits an element only after it has received at least one value.
    /// </summary>
    private void Create()
    {
      m_CodeValue = new SH(DicomTag.CodeValue);
      m_CodeValue.Mandatory = Mandatories.Optional;

      m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
      m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

      m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
      m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

      m_CodeMeaning = new LO(DicomTag.CodeMeaning);
      m_CodeMeaning.Mandatory = Mandatories.Optional;

      m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
      m_ContextIdentifier.Mandatory = Mandatories.Optional;

      m_MappingResource = new CS(DicomTag.MappingResource);
      m_MappingResource.Mandatory = Mandatories.Optional;

      m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
      m_ContextGroupVersion.Mandatory = Mandatories.Optional;

      m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
      m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

      m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
      m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

      m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
      m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;



    }

    // Sequence ConceptCodeSequence item write
    public void Write(SQ outputSq)
    {
      // The new nested item is opened in outputSq first, and DoWrite then fills it, so each call
      // appends one item to the SQ.
      Sequence newSequence = outputSq.AddItem();
      DoWrite(newSequence);
    }

    public string Dump(string margin)
    {
        return "Unimplemented";
    }

    public Item CopyTo(Item to)
    {
      // Every field on `to` is replaced by a copy of this item's element, and each cast matches
      // the field's declared type. Values `to` held before are therefore discarded, not merged.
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
    /// Returns object, so callers that need an Item must cast; Collection.CopyTo stores the result
    /// directly in its untyped list.
    /// </summary>
    public object Copy()
    {
        Item to = new Item();
        CopyTo(to);
        return to;
    }

    /// <summary>
    /// Applies the same two checks to each of the ten elements in field order. For example, an
    /// Optional CodeValue with no values is skipped. After Set_CodeValue it has Count 1 and is
    /// added. A ReqEmpty element with no values is still added empty, and a DontSend element is
    /// never added even with values. Replace means an element with the same tag already in
    /// outputMsg is overwritten.
    /// </summary>
    public void DoWrite(Sequence outputMsg)
    {
      // Element
      if (m_CodeValue.Mandatory != Mandatories.DontSend)
      {
        if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
        {
          outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
        }
      }

      // Element
      if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
      {
        if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
        {
          outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
        }
      }

      // Element
      if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
        {
          outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
        }
      }

      // Element
      if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
      {
        if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
        {
          outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
        }
      }

      // Element
      if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
        {
          outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
        }
      }

      // Element
      if (m_MappingResource.Mandatory != Mandatories.DontSend)
      {
        if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
        {
          outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
        }
      }

      // Element
      if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
        {
          outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
        }
      }

      // Element
      if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
        {
          outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
        }
      }

      // Element
      if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
        {
          outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
        }
      }

      // Element
      if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
        {
          outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
        }
      }


    }
    /// <summary>
    /// Dispatches on the element number alone, because Read sends only group 0x0008 here; element
    /// numbers not listed are ignored. Each case passes the one accepted type to SetDataElement
    /// together with the field by ref. For example, element 0x0104 arrives and is handed over with
    /// LO to CodeMeaning.
    /// </summary>
    private void ReadGroup0008(Group group)
    {
      foreach (DataElementBase element in group)
      {
        Type[] considered;
        ushort element_number = element.Tag.Element;
            switch (element_number)
            {
                case 0x0100:
                    considered = new Type[] { typeof(SH) };
                    SetDataElement(ref m_CodeValue, element, considered);
                    break;
                case 0x0102:
                    considered = new Type[] { typeof(SH) };
                    SetDataElement(ref m_CodingSchemeDesignator, element, considered);
                    break;
                case 0x0103:
                    considered = new Type[] { typeof(SH) };
                    SetDataElement(ref m_CodingSchemeVersion, element, considered);
                    break;
                case 0x0104:
                    considered = new Type[] { typeof(LO) };
                    SetDataElement(ref m_CodeMeaning, element, considered);
                    break;
                case 0x010F:
                    considered = new Type[] { typeof(CS) };
                    SetDataElement(ref m_ContextIdentifier, element, considered);
                    break;
                case 0x0105:
                    considered = new Type[] { typeof(CS) };
                    SetDataElement(ref m_MappingResource, element, considered);
                    break;
                case 0x0106:
                    considered = new Type[] { typeof(DT) };
                    SetDataElement(ref m_ContextGroupVersion, element, considered);
                    break;
                case 0x010B:
                    considered = new Type[] { typeof(CS) };
                    SetDataElement(ref m_ContextGroupExtensionFlag, element, considered);
                    break;
                case 0x0107:
                    considered = new Type[] { typeof(DT) };
                    SetDataElement(ref m_ContextGroupLocalVersion, element, considered);
                    break;
                case 0x010D:
                    considered = new Type[] { typeof(UI) };
                    SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, considered);
                    break;
            }
      }
    }

    /// <summary>
    /// Groups other than 0x0008 are skipped. Fields whose elements are absent keep what they held
    /// before, so reading into an item that already has values merges rather than resets.
    /// </summary>
    public void Read(Sequence inputMsg)
    {
      foreach (Group group in inputMsg)
      {
        ushort group_number = group.GroupNumber;
        switch (group_number)
        {
        case 0x8:
          ReadGroup0008(group);
          break;
        }
      }
    }

    /// <summary>
    /// Delegates to each element's ValidateCount in field order. This method adds no checks across
    /// elements and does not look at the values themselves.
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
