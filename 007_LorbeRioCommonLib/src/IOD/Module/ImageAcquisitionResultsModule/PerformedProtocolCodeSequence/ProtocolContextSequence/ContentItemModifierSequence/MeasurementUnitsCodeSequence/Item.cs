/*
 * Holds one coded-entry item as ten single data-element objects, each built in Create with its tag
 * and the Optional setting. Callers fill the item with the Set_ methods or with Read, which looks
 * only at group 0x0008 and routes each element number to its field through SetDataElement. DoWrite
 * decides from each element's Mandatory setting and value count whether it goes into an output
 * Sequence. Write first adds a fresh item to an SQ and then calls DoWrite. Copy, CopyTo and
 * Validate work field by field over the same ten elements.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
  public class Item : ItemBase
  {
    /// <summary>
    /// The constructor's call to Create fills every one of these fields, so the properties, setters
    /// and getters can use them without null checks.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
    private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
    private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
    private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
    private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
    private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
    private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
    private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
    private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
    private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;

    public LorbeRio.Common.Lib.DataElement.SH CodeValue
    {
      get
      {
        return m_CodeValue;
      }
    }
    /// <summary>
    /// Empties the element and then sets its count to 1, so exactly one value remains. An element
    /// read in with several values is left holding only this one.
    /// </summary>
    public void Set_CodeValue(string value)
    {
      m_CodeValue.Empty();
      m_CodeValue.Count = 1;
      m_CodeValue[0] = value;
    }
    /// <summary>
    /// Returns defaultValue only when the element holds no values. Otherwise it returns the first
    /// value and ignores any others.
    /// </summary>
    public string GetFirst_CodeValue(string defaultValue)
    {
      if (m_CodeValue.Count == 0)
        return defaultValue;
      return m_CodeValue[0];
    }
    /// <summary>
    /// Throws ApplicationException instead of returning a default when the element is empty. A new
    /// Item is in that state until a Set_ method or Read fills the field.
    /// </summary>
    public string GetFirst_CodeValue()
    {
      if (m_CodeValue.Count == 0)
        throw new System.ApplicationException("CodeValue is empty");
      return m_CodeValue[0];
    }
    public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
    {
      get
      {
        return m_CodingSchemeDesignator;
      }
    }
    /// <summary>
    /// Follows the same rule as Set_CodeValue: any earlier values are cleared and only the given
    /// one is kept.
    /// </summary>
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
    public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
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
    public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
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
    public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
    {
      get
      {
        return m_ContextIdentifier;
      }
    }
    /// <summary>
    /// The value is stored as given. Nothing here checks it against the CS element's format; that
    /// is left to the element class or to Validate.
    /// </summary>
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
    public LorbeRio.Common.Lib.DataElement.CS MappingResource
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
    public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
    {
      get
      {
        return m_ContextGroupVersion;
      }
    }
    /// <summary>
    /// Uses the same one-value rule as the string setters, but takes a DicomDateTime, because the
    /// field is a DT element rather than a text element.
    /// </summary>
    public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
    {
      m_ContextGroupVersion.Empty();
      m_ContextGroupVersion.Count = 1;
      m_ContextGroupVersion[0] = value;
    }
    /// <summary>
    /// The default is returned as passed, so a caller may get back its own DicomDateTime object
    /// when the element is empty.
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
    {
      if (m_ContextGroupVersion.Count == 0)
        return defaultValue;
      return m_ContextGroupVersion[0];
    }
    public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
    {
      if (m_ContextGroupVersion.Count == 0)
        throw new System.ApplicationException("ContextGroupVersion is empty");
      return m_ContextGroupVersion[0];
    }
    public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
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
    public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
    {
      get
      {
        return m_ContextGroupLocalVersion;
      }
    }
    /// <summary>
    /// Like Set_ContextGroupVersion, this keeps exactly one DicomDateTime value in the second DT
    /// field.
    /// </summary>
    public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
    {
      m_ContextGroupLocalVersion.Empty();
      m_ContextGroupLocalVersion.Count = 1;
      m_ContextGroupLocalVersion[0] = value;
    }
    public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
    {
      if (m_ContextGroupLocalVersion.Count == 0)
        return defaultValue;
      return m_ContextGroupLocalVersion[0];
    }
    public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
      if (m_ContextGroupLocalVersion.Count == 0)
        throw new System.ApplicationException("ContextGroupLocalVersion is empty");
      return m_ContextGroupLocalVersion[0];
    }
    public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
    {
      get
      {
        return m_ContextGroupExtensionCreatorUID;
      }
    }
    /// <summary>
    /// The UID is taken as a plain string and stored as the single value of the UI element.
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
    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
        throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
      return m_ContextGroupExtensionCreatorUID[0];
    }
    /// <summary>
    /// Create runs here so that every element object exists before any other member is used.
    /// </summary>
    public Item()
    {
      Create();
    }
    /// <summary>
    /// Every element starts as Optional. Under DoWrite, that means an element is written only once
    /// it holds a value. To force writing or to suppress an element, change its Mandatory setting
    /// after construction.
    /// </summary>
    private void Create()
    {
      m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080100u);
      m_CodeValue.Mandatory = Mandatories.Optional;
      m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080102u);
      m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
      m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080103u);
      m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
      m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO((DicomTag)0x00080104u);
      m_CodeMeaning.Mandatory = Mandatories.Optional;
      m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x0008010Fu);
      m_ContextIdentifier.Mandatory = Mandatories.Optional;
      m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x00080105u);
      m_MappingResource.Mandatory = Mandatories.Optional;
      m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x00080106u);
      m_ContextGroupVersion.Mandatory = Mandatories.Optional;
      m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x0008010Bu);
      m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
      m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x00080107u);
      m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
      m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI((DicomTag)0x0008010Du);
      m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
    }
    /// <summary>
    /// Each call adds one new item to outputSq, so writing the same Item twice yields two items.
    /// </summary>
    public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
    {
      LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
    }

    public string Dump(string margin)
    {
      return "Unimplemented";
    }


    /// <summary>
    /// Replaces every field of the target with the object returned by the source element's Copy,
    /// cast back to its element class. The target's earlier element objects are dropped, and the
    /// target itself is returned.
    /// </summary>
    public Item CopyTo(Item to)
    {
      to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)this.m_CodeValue.Copy();
      to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)this.m_CodingSchemeDesignator.Copy();
      to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)this.m_CodingSchemeVersion.Copy();
      to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)this.m_CodeMeaning.Copy();
      to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)this.m_ContextIdentifier.Copy();
      to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)this.m_MappingResource.Copy();
      to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)this.m_ContextGroupVersion.Copy();
      to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)this.m_ContextGroupExtensionFlag.Copy();
      to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)this.m_ContextGroupLocalVersion.Copy();
      to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)this.m_ContextGroupExtensionCreatorUID.Copy();
      return to;
    }

    /// <summary>
    /// The result is typed as object. Collection.CopyTo stores it in the ArrayList as it is, and
    /// the Collection indexer casts it back to Item.
    /// </summary>
    public object Copy()
    {
      return CopyTo(new Item());
    }
    /// <summary>
    /// The ten elements are checked one after another in the order Create builds them, each under
    /// the same rule.
    /// </summary>
    public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
      // DontSend suppresses the element whatever it holds. ReqEmpty writes it even with zero
      // values. Any other setting writes it only when Count is above 0. For example, a new Item
      // where only Set_CodeValue was called writes just CodeValue, because the other nine are
      // Optional and empty.
      if (m_CodeValue.Mandatory != Mandatories.DontSend)
      {
        if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
        {
          outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
        }
      }
      if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
      {
        if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
        {
          outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
        }
      }
      if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
      {
        if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
        {
          outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
        }
      }
      if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
      {
        if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
        {
          outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
      {
        if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
        {
          outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
        }
      }
      if (m_MappingResource.Mandatory != Mandatories.DontSend)
      {
        if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
        {
          outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
      {
        if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
        {
          outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
      {
        if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
        {
          outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
      {
        if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
        {
          outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
      {
        if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
        {
          outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
        }
      }
    }
    /// <summary>
    /// Switches on the element number inside group 0x0008. Element numbers without a case are
    /// skipped, so unrecognised attributes are dropped without error.
    /// </summary>
    private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
    {
      foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
      {
        ushort Element = dataElement.Tag.Element;
        switch (Element)
        {
          case 0x0100: // CodeValue
            System.Type[] designatedClassesFor0x00080100 = new System.Type[]
            {
                typeof(LorbeRio.Common.Lib.DataElement.SH)
            };
            // The field is passed by ref so that SetDataElement can store a different object in
            // it. The one-entry type array names the only element class this attribute is declared
            // with here.
            SetDataElement(
                ref m_CodeValue,
                dataElement,
                designatedClassesFor0x00080100);
            break;
          case 0x0102: // CodingSchemeDesignator
            System.Type[] designatedClassesFor0x00080102 = new System.Type[]
            {
                typeof(LorbeRio.Common.Lib.DataElement.SH)
            };
            SetDataElement(
                ref m_CodingSchemeDesignator,
                dataElement,
                designatedClassesFor0x00080102);
            break;
          case 0x0103: // CodingSchemeVersion
            System.Type[] designatedClassesFor0x00080103 = new System.Type[]
            {
                typeof(LorbeRio.Common.Lib.DataElement.SH)
            };
            SetDataElement(
                ref m_CodingSchemeVersion,
                dataElement,
                designatedClassesFor0x00080103);
            break;
          case 0x0104: // CodeMeaning
            System.Type[] designatedClassesFor0x00080104 = new System.Type[]
            {
                typeof(LorbeRio.Common.Lib.DataElement.LO)
            };
            // CodeMeaning is the one field in this item declared as LO; the other text fields use
            // SH, CS or UI.
            SetDataElement(
                ref m_CodeMeaning,
                dataElement,
                designatedClassesFor0x00080104);
            break;
          case 0x010F: // ContextIdentifier
            System.Type[] designatedClassesFor0x0008010F = new System.Type[]
            {
                typeof(LorbeRio.Common.Lib.DataElement.CS)
            };
            SetDataElement(
                ref m_ContextIdentifier,
                dataElement,
                designatedClassesFor0x0008010F);
            break;
          case 0x0105: // MappingResource
            System.Type[] designatedClassesFor0x00080105 = new System.Type[]
            {
                typeof(LorbeRio.Common.Lib.DataElement.CS)
            };
            SetDataElement(
                ref m_MappingResource,
                dataElement,
                designatedClassesFor0x00080105);
            break;
          // Both DT fields, ContextGroupVersion and ContextGroupLocalVersion, accept only the DT
          // class, the same type that their DicomDateTime setters write into.
          case 0x0106: // ContextGroupVersion
            System.Type[] designatedClassesFor0x00080106 = new System.Type[]
            {
                typeof(LorbeRio.Common.Lib.DataElement.DT)
            };
            SetDataElement(
                ref m_ContextGroupVersion,
                dataElement,
                designatedClassesFor0x00080106);
            break;
          case 0x010B: // ContextGroupExtensionFlag
            System.Type[] designatedClassesFor0x0008010B = new System.Type[]
            {
                typeof(LorbeRio.Common.Lib.DataElement.CS)
            };
            SetDataElement(
                ref m_ContextGroupExtensionFlag,
                dataElement,
                designatedClassesFor0x0008010B);
            break;
          case 0x0107: // ContextGroupLocalVersion
            System.Type[] designatedClassesFor0x00080107 = new System.Type[]
            {
                typeof(LorbeRio.Common.Lib.DataElement.DT)
            };
            SetDataElement(
                ref m_ContextGroupLocalVersion,
                dataElement,
                designatedClassesFor0x00080107);
            break;
          case 0x010D: // ContextGroupExtensionCreatorUID
            System.Type[] designatedClassesFor0x0008010D = new System.Type[]
            {
                typeof(LorbeRio.Common.Lib.DataElement.UI)
            };
            SetDataElement(
                ref m_ContextGroupExtensionCreatorUID,
                dataElement,
                designatedClassesFor0x0008010D);
            break;
        }
      }
      return;
    }
    /// <summary>
    /// Only group 0x0008 is read, and other groups are ignored. Fields whose elements are absent
    /// from inputMsg keep their current values, so Read merges into the item rather than resetting
    /// it.
    /// </summary>
    public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
    {
      foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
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
    /// Hands the count check to each of the ten elements in turn. Collection.Validate calls this
    /// once per item, in list order.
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
