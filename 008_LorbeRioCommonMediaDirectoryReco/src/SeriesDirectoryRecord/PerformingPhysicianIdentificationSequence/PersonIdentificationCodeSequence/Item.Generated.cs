/*
 * Represents one item of a DICOM code sequence. The item holds ten optional group 0x0008 data
 * elements, using the SH, LO, CS, DT and UI value representations. Each element sits in a private
 * field and is exposed through a read-only property plus set and get-first helpers. The
 * constructor builds every element empty with its tag and marks it Optional. Read walks the groups
 * of a parsed Sequence and passes group 0x0008 to ReadGroup0008, which hands matching elements by
 * element number to SetDataElement from ItemBase. Write adds a fresh item to an SQ, and DoWrite
 * fills that item by applying each element's Mandatory setting and value count.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformingPhysicianIdentificationSequence.PersonIdentificationCodeSequence 
{
public class Item
  : ItemBase
{
    
    /// <summary>
    /// CopyTo assigns new objects to these fields on the target item, and ReadGroup0008 passes them
    /// by ref to SetDataElement, so an element obtained earlier through a property may no longer be
    /// the one this item writes.
    /// </summary>
    private SH m_CodeValue;
    private SH m_CodingSchemeDesignator;
    private SH m_CodingSchemeVersion;
    private LO m_CodeMeaning;
    private CS m_ContextIdentifier;
    private CS m_MappingResource;
    /// <summary>
    /// The two DT fields carry DicomDateTime values rather than strings, so their setters and
    /// getters take and return that type.
    /// </summary>
    private DT m_ContextGroupVersion;
    private CS m_ContextGroupExtensionFlag;
    private DT m_ContextGroupLocalVersion;
    private UI m_ContextGroupExtensionCreatorUID;

    /// <summary>
    /// Exposes the whole element for multi-valued access; the Set_ and GetFirst_ helpers only deal
    /// with value index 0.
    /// </summary>
    public SH CodeValue { get { return this.m_CodeValue ; } }
    /// <summary>
    /// Replaces any existing values with exactly one. The order matters: the element is cleared and
    /// sized to one value before index 0 is written. For example, an element holding two values
    /// ends up holding only the given one.
    /// </summary>
    public void Set_CodeValue(string value)
    {
      m_CodeValue.Empty();
      m_CodeValue.Count = 1;
      m_CodeValue[0] = value;
    }
    /// <summary>
    /// Returns only the first value and ignores any further ones; with zero values it returns
    /// defaultValue instead of reading index 0.
    /// </summary>
    public string GetFirst_CodeValue(string defaultValue)
    {
      if (m_CodeValue.Count == 0)
      {
        return defaultValue;
      }
      return m_CodeValue[0];
    }
    /// <summary>
    /// Same lookup as the overload above, but an empty element throws ApplicationException naming
    /// the attribute, for callers that treat absence as an error.
    /// </summary>
    public string GetFirst_CodeValue()
    {
      if (m_CodeValue.Count == 0)
      {
        throw new System.ApplicationException("CodeValue is empty");
      }
      return m_CodeValue[0];
    }
    /// <summary>
    /// Same set and get-first pattern as CodeValue, applied to this SH element.
    /// </summary>
    public SH CodingSchemeDesignator { get { return this.m_CodingSchemeDesignator ; } }
    public void Set_CodingSchemeDesignator(string value)
    {
      m_CodingSchemeDesignator.Empty();
      m_CodingSchemeDesignator.Count = 1;
      m_CodingSchemeDesignator[0] = value;
    }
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
        throw new System.ApplicationException("CodingSchemeDesignator is empty");
      }
      return m_CodingSchemeDesignator[0];
    }
    public SH CodingSchemeVersion { get { return this.m_CodingSchemeVersion ; } }
    public void Set_CodingSchemeVersion(string value)
    {
      m_CodingSchemeVersion.Empty();
      m_CodingSchemeVersion.Count = 1;
      m_CodingSchemeVersion[0] = value;
    }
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
        throw new System.ApplicationException("CodingSchemeVersion is empty");
      }
      return m_CodingSchemeVersion[0];
    }
    /// <summary>
    /// LO element with string values; the helpers follow the same pattern as the SH ones.
    /// </summary>
    public LO CodeMeaning { get { return this.m_CodeMeaning ; } }
    public void Set_CodeMeaning(string value)
    {
      m_CodeMeaning.Empty();
      m_CodeMeaning.Count = 1;
      m_CodeMeaning[0] = value;
    }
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
        throw new System.ApplicationException("CodeMeaning is empty");
      }
      return m_CodeMeaning[0];
    }
    /// <summary>
    /// CS elements use the same string-based helpers as the SH ones.
    /// </summary>
    public CS ContextIdentifier { get { return this.m_ContextIdentifier ; } }
    public void Set_ContextIdentifier(string value)
    {
      m_ContextIdentifier.Empty();
      m_ContextIdentifier.Count = 1;
      m_ContextIdentifier[0] = value;
    }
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
        throw new System.ApplicationException("ContextIdentifier is empty");
      }
      return m_ContextIdentifier[0];
    }
    public CS MappingResource { get { return this.m_MappingResource ; } }
    public void Set_MappingResource(string value)
    {
      m_MappingResource.Empty();
      m_MappingResource.Count = 1;
      m_MappingResource[0] = value;
    }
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
        throw new System.ApplicationException("MappingResource is empty");
      }
      return m_MappingResource[0];
    }
    /// <summary>
    /// Setter and getters here take and return DicomDateTime instead of string; the empty check and
    /// the default or exception behaviour are unchanged.
    /// </summary>
    public DT ContextGroupVersion { get { return this.m_ContextGroupVersion ; } }
    public void Set_ContextGroupVersion(DicomDateTime value)
    {
      m_ContextGroupVersion.Empty();
      m_ContextGroupVersion.Count = 1;
      m_ContextGroupVersion[0] = value;
    }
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
        throw new System.ApplicationException("ContextGroupVersion is empty");
      }
      return m_ContextGroupVersion[0];
    }
    public CS ContextGroupExtensionFlag { get { return this.m_ContextGroupExtensionFlag ; } }
    public void Set_ContextGroupExtensionFlag(string value)
    {
      m_ContextGroupExtensionFlag.Empty();
      m_ContextGroupExtensionFlag.Count = 1;
      m_ContextGroupExtensionFlag[0] = value;
    }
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
        throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
      }
      return m_ContextGroupExtensionFlag[0];
    }
    public DT ContextGroupLocalVersion { get { return this.m_ContextGroupLocalVersion ; } }
    public void Set_ContextGroupLocalVersion(DicomDateTime value)
    {
      m_ContextGroupLocalVersion.Empty();
      m_ContextGroupLocalVersion.Count = 1;
      m_ContextGroupLocalVersion[0] = value;
    }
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
        throw new System.ApplicationException("ContextGroupLocalVersion is empty");
      }
      return m_ContextGroupLocalVersion[0];
    }
    /// <summary>
    /// UI element with string values, using the same helper pattern.
    /// </summary>
    public UI ContextGroupExtensionCreatorUID { get { return this.m_ContextGroupExtensionCreatorUID ; } }
    public void Set_ContextGroupExtensionCreatorUID(string value)
    {
      m_ContextGroupExtensionCreatorUID.Empty();
      m_ContextGroupExtensionCreatorUID.Count = 1;
      m_ContextGroupExtensionCreatorUID[0] = value;
    }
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
        throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
      }
      return m_ContextGroupExtensionCreatorUID[0];
    }
                /// <summary>
                /// Every instance, including one made by Copy, runs Create first, so none of the
                /// ten element fields is null once construction finishes.
                /// </summary>
                public Item() { Create(); }
    private void Create()
    {
      // Each constructor argument holds the group in its high 16 bits and the element number in
      // its low 16. For example, 0x00080100 is group 0x0008 with element 0x0100, the pair that
      // Read and ReadGroup0008 match to route incoming data back into this field.
      m_CodeValue = new SH( 0x00080100); 
      // Optional means DoWrite sends the element only when it has at least one value. ReqEmpty
      // would send it even when empty, and DontSend would never send it.
      m_CodeValue.Mandatory = Mandatories.Optional;
      m_CodingSchemeDesignator = new SH( 0x00080102); 
      m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
      m_CodingSchemeVersion = new SH( 0x00080103); 
      m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
      m_CodeMeaning = new LO( 0x00080104); 
      m_CodeMeaning.Mandatory = Mandatories.Optional;
      m_ContextIdentifier = new CS( 0x0008010f); 
      m_ContextIdentifier.Mandatory = Mandatories.Optional;
      m_MappingResource = new CS( 0x00080105); 
      m_MappingResource.Mandatory = Mandatories.Optional;
      m_ContextGroupVersion = new DT( 0x00080106); 
      m_ContextGroupVersion.Mandatory = Mandatories.Optional;
      m_ContextGroupExtensionFlag = new CS( 0x0008010B); 
      m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
      m_ContextGroupLocalVersion = new DT( 0x00080107); 
      m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
      m_ContextGroupExtensionCreatorUID = new UI( 0x0008010D); 
      m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
    }

    /// <summary>
    /// Each call appends a new item to outputSq before filling it, so writing the same Item twice
    /// produces two items in the sequence.
    /// </summary>
    public void Write(SQ outputSq)
    {
      Sequence outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
    }
    public string Dump(string margin)
    {
      return "Unimplemented";
    }

    /// <summary>
    /// Replaces every element field of to with this item's element Copy, cast back to its declared
    /// type, and returns to so the call can be chained.
    /// </summary>
    public Item CopyTo(Item to)
    {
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
    /// Builds a new Item, whose freshly created elements CopyTo then overwrites. The result is
    /// typed object, so callers must cast it back to Item.
    /// </summary>
    public object Copy()
    {
      return CopyTo(new Item());
    }

    /// <summary>
    /// Each element passes two checks: DontSend skips it, otherwise it is added when it is marked
    /// ReqEmpty or holds at least one value. With the defaults from Create, an item where only
    /// Set_CodeValue and Set_CodeMeaning were called adds just those two elements. Elements are
    /// added in field order, so 0x0008010F goes in before 0x00080105.
    /// </summary>
    public void DoWrite(Sequence outputMsg)


    {
      if (m_CodeValue.Mandatory != Mandatories.DontSend)
      {
        if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
        {
          outputMsg.Add(m_CodeValue);
        }
      }
      if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
      {
        if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
        {
          outputMsg.Add(m_CodingSchemeDesignator);
        }
      }
      if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
        {
          outputMsg.Add(m_CodingSchemeVersion);
        }
      }
      if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
      {
        if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
        {
          outputMsg.Add(m_CodeMeaning);
        }
      }
      if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
        {
          outputMsg.Add(m_ContextIdentifier);
        }
      }
      if (m_MappingResource.Mandatory != Mandatories.DontSend)
      {
        if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
        {
          outputMsg.Add(m_MappingResource);
        }
      }
      if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
        {
          outputMsg.Add(m_ContextGroupVersion);
        }
      }
      if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
        {
          outputMsg.Add(m_ContextGroupExtensionFlag);
        }
      }
      if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
        {
          outputMsg.Add(m_ContextGroupLocalVersion);
        }
      }
      if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
        {
          outputMsg.Add(m_ContextGroupExtensionCreatorUID);
        }
      }
    }
    /// <summary>
    /// Routes each element of group 0x0008 by its element number to the matching field. Element
    /// numbers not listed fall through the switch and are ignored.
    /// </summary>
    private void ReadGroup0008(Group group)
    { 
      foreach (DataElementBase dataElement in group)
      {
        switch (dataElement.Tag.Element)
        {
          case 0x0100:
            // The type array names the element class accepted for this field, and the field itself
            // is passed by ref to SetDataElement.
            SetDataElement(ref m_CodeValue, dataElement, new System.Type[] { typeof(SH) });
            break;
          case 0x0102:
            SetDataElement(ref m_CodingSchemeDesignator, dataElement, new System.Type[] { typeof(SH) });
            break;
          case 0x0103:
            SetDataElement(ref m_CodingSchemeVersion, dataElement, new System.Type[] { typeof(SH) });
            break;
          case 0x0104:
            SetDataElement(ref m_CodeMeaning, dataElement, new System.Type[] { typeof(LO) });
            break;
          case 0x010f:
            SetDataElement(ref m_ContextIdentifier, dataElement, new System.Type[] { typeof(CS) });
            break;
          case 0x0105:
            SetDataElement(ref m_MappingResource, dataElement, new System.Type[] { typeof(CS) });
            break;
          case 0x0106:
            SetDataElement(ref m_ContextGroupVersion, dataElement, new System.Type[] { typeof(DT) });
            break;
          case 0x010B:
            SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, new System.Type[] { typeof(CS) });
            break;
          case 0x0107:
            SetDataElement(ref m_ContextGroupLocalVersion, dataElement, new System.Type[] { typeof(DT) });
            break;
          case 0x010D:
            SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, new System.Type[] { typeof(UI) });
            break;
        }
      }
    }

    /// <summary>
    /// Only group 0x0008 is handled, and all other groups are skipped. Fields whose tags do not
    /// appear in inputMsg keep their current values, so reading into a reused item leaves earlier
    /// data in place.
    /// </summary>
    public void Read(Sequence inputMsg)
    {
      foreach (Group group in inputMsg)
      {
        switch (group.GroupNumber)
        {
          case 0x0008:
            ReadGroup0008(group);
            break;
        }
      }
    }

    /// <summary>
    /// Calls ValidateCount on every element in field order. Because these are plain sequential
    /// calls, an exception thrown by one element stops the checks for the elements after it.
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
