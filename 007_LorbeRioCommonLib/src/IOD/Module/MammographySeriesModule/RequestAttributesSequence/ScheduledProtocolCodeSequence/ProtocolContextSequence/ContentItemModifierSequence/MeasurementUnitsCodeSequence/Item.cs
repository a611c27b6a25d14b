using System;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
  /// <summary>
  /// Single Item of a Sequence element. (0008,0100) - CodeValue
  /// </summary>
  public class Item: ItemBase
  {
    private SH m_CodeValue;

    /// <summary>
    /// The strongly typed SH element
    /// </summary>
    public SH CodeValue
    {
      get { return m_CodeValue; }
    }

    /// <summary>
    /// Set the value of the first string in CodeValue
    /// </summary>
    public void Set_CodeValue(string value)
    {
      // The element is emptied first so that any extra values are dropped, leaving exactly one
      // value in it. Each of the other Set_ methods follows this same pattern.
      m_CodeValue.Empty();
      m_CodeValue.Count = 1;
      m_CodeValue[0] = value;
    }

    /// <summary>
    /// Get the first string in CodeValue.  If no string is
    /// set then return the passed default value
    /// </summary>
    public string GetFirst_CodeValue(string defaultValue)
    {
      // A value count of zero is the only case that falls back to the default. A stored value that
      // is itself empty or null is still returned as it is.
      if (m_CodeValue.Count == 0)
      {
        return defaultValue;
      }
      else
      {
        return m_CodeValue[0];
      }
    }

    /// <summary>
    /// Get the first string in CodeValue.  If no string is
    /// set then ApplicationException will be thrown.
    /// </summary>
    public string GetFirst_CodeValue()
    {
      // Use this overload when the field must be present, because it throws instead of inventing a
      // value. The same behaviour holds for every parameterless GetFirst_ method.
      if (m_CodeValue.Count == 0)
      {
        throw new System.ApplicationException("CodeValue is empty");
      }
      else
      {
        return m_CodeValue[0];
      }
    }

    private SH m_CodingSchemeDesignator;

    /// <summary>
    /// The strongly typed SH element
    /// </summary>
    public SH CodingSchemeDesignator
    {
      get { return m_CodingSchemeDesignator; }
    }

    /// <summary>
    /// Set the value of the first string in CodingSchemeDesignator
    /// </summary>
    public void Set_CodingSchemeDesignator(string value)
    {
      m_CodingSchemeDesignator.Empty();
      m_CodingSchemeDesignator.Count = 1;
      m_CodingSchemeDesignator[0] = value;
    }

    /// <summary>
    /// Get the first string in CodingSchemeDesignator.  If no string is
    /// set then return the passed default value
    /// </summary>
    public string GetFirst_CodingSchemeDesignator(string defaultValue)
    {
      if (m_CodingSchemeDesignator.Count == 0)
      {
        return defaultValue;
      }
      else
      {
        return m_CodingSchemeDesignator[0];
      }
    }

    /// <summary>
    /// Get the first string in CodingSchemeDesignator.  If no string is
    /// set then ApplicationException will be thrown.
    /// </summary>
    public string GetFirst_CodingSchemeDesignator()
    {
      if (m_CodingSchemeDesignator.Count == 0)
      {
        throw new System.ApplicationException("CodingSchemeDesignator is empty");
      }
      else
      {
        return m_CodingSchemeDesignator[0];
      }
    }

    private SH m_CodingSchemeVersion;

    /// <summary>
    /// The strongly typed SH element
    /// </summary>
    public SH CodingSchemeVersion
    {
      get { return m_CodingSchemeVersion; }
    }

    /// <summary>
    /// Set the value of the first string in CodingSchemeVersion
    /// </summary>
    public void Set_CodingSchemeVersion(string value)
    {
      m_CodingSchemeVersion.Empty();
      m_CodingSchemeVersion.Count = 1;
      m_CodingSchemeVersion[0] = value;
    }

    /// <summary>
    /// Get the first string in CodingSchemeVersion.  If no string is
    /// set then return the passed default value
    /// </summary>
    public string GetFirst_CodingSchemeVersion(string defaultValue)
    {
      if (m_CodingSchemeVersion.Count == 0)
      {
        return defaultValue;
      }
      else
      {
        return m_CodingSchemeVersion[0];
      }
    }

    /// <summary>
    /// Get the first string in CodingSchemeVersion.  If no string is
    /// set then ApplicationException will be thrown.
    /// </summary>
    public string GetFirst_CodingSchemeVersion()
    {
      if (m_CodingSchemeVersion.Count == 0)
      {
        throw new System.ApplicationException("CodingSchemeVersion is empty");
      }
      else
      {
        return m_CodingSchemeVersion[0];
      }
    }

    private LO m_CodeMeaning;

    /// <summary>
    /// The strongly typed LO element
    /// </summary>
    public LO CodeMeaning
    {
      get { return m_CodeMeaning; }
    }

    /// <summary>
    /// Set the value of the first string in CodeMeaning
    /// </summary>
    public void Set_CodeMeaning(string value)
    {
      m_CodeMeaning.Empty();
      m_CodeMeaning.Count = 1;
      m_CodeMeaning[0] = value;
    }

    /// <summary>
    /// Get the first string in CodeMeaning.  If no string is
    /// set then return the passed default value
    /// </summary>
    public string GetFirst_CodeMeaning(string defaultValue)
    {
      if (m_CodeMeaning.Count == 0)
      {
        return defaultValue;
      }
      else
      {
        return m_CodeMeaning[0];
      }
    }

    /// <summary>
    /// Get the first string in CodeMeaning.  If no string is
    /// set then ApplicationException will be thrown.
    /// </summary>
    public string GetFirst_CodeMeaning()
    {
      if (m_CodeMeaning.Count == 0)
      {
        throw new System.ApplicationException("CodeMeaning is empty");
      }
      else
      {
        return m_CodeMeaning[0];
      }
    }

    private CS m_ContextIdentifier;

    /// <summary>
    /// The strongly typed CS element
    /// </summary>
    public CS ContextIdentifier
    {
      get { return m_ContextIdentifier; }
    }

    /// <summary>
    /// Set the value of the first string in ContextIdentifier
    /// </summary>
    public void Set_ContextIdentifier(string value)
    {
      m_ContextIdentifier.Empty();
      m_ContextIdentifier.Count = 1;
      m_ContextIdentifier[0] = value;
    }

    /// <summary>
    /// Get the first string in ContextIdentifier.  If no string is
    /// set then return the passed default value
    /// </summary>
    public string GetFirst_ContextIdentifier(string defaultValue)
    {
      if (m_ContextIdentifier.Count == 0)
      {
        return defaultValue;
      }
      else
      {
        return m_ContextIdentifier[0];
      }
    }

    /// <summary>
    /// Get the first string in ContextIdentifier.  If no string is
    /// set then ApplicationException will be thrown.
    /// </summary>
    public string GetFirst_ContextIdentifier()
    {
      if (m_ContextIdentifier.Count == 0)
      {
        throw new System.ApplicationException("ContextIdentifier is empty");
      }
      else
      {
        return m_ContextIdentifier[0];
      }
    }

    private CS m_MappingResource;

    /// <summary>
    /// The strongly typed CS element
    /// </summary>
    public CS MappingResource
    {
      get { return m_MappingResource; }
    }

    /// <summary>
    /// Set the value of the first string in MappingResource
    /// </summary>
    public void Set_MappingResource(string value)
    {
      m_MappingResource.Empty();
      m_MappingResource.Count = 1;
      m_MappingResource[0] = value;
    }

    /// <summary>
    /// Get the first string in MappingResource.  If no string is
    /// set then return the passed default value
    /// </summary>
    public string GetFirst_MappingResource(string defaultValue)
    {
      if (m_MappingResource.Count == 0)
      {
        return defaultValue;
      }
      else
      {
        return m_MappingResource[0];
      }
    }

    /// <summary>
    /// Get the first string in MappingResource.  If no string is
    /// set then ApplicationException will be thrown.
    /// </summary>
    public string GetFirst_MappingResource()
    {
      if (m_MappingResource.Count == 0)
      {
        throw new System.ApplicationException("MappingResource is empty");
      }
      else
      {
        return m_MappingResource[0];
      }
    }

    private DT m_ContextGroupVersion;

    /// <summary>
    /// The strongly typed DT element
    /// </summary>
    public DT ContextGroupVersion
    {
      get { return m_ContextGroupVersion; }
    }

    /// <summary>
    /// Set the value of the first value in ContextGroupVersion
    /// </summary>
    public void Set_ContextGroupVersion(DicomDateTime value)
    {
      // The date-time setters follow the same empty, count and assign order as the string setters,
      // but store a DicomDateTime.
      m_ContextGroupVersion.Empty();
      m_ContextGroupVersion.Count = 1;
      m_ContextGroupVersion[0] = value;
    }

    /// <summary>
    /// Get the first value in ContextGroupVersion.  If no value is
    /// set then return the passed default value
    /// </summary>
    public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
    {
      if (m_ContextGroupVersion.Count == 0)
      {
        return defaultValue;
      }
      else
      {
        return m_ContextGroupVersion[0];
      }
    }

    /// <summary>
    /// Get the first value in ContextGroupVersion.  If no value is
    /// set then ApplicationException will be thrown.
    /// </summary>
    public DicomDateTime GetFirst_ContextGroupVersion()
    {
      if (m_ContextGroupVersion.Count == 0)
      {
        throw new System.ApplicationException("ContextGroupVersion is empty");
      }
      else
      {
        return m_ContextGroupVersion[0];
      }
    }

    private CS m_ContextGroupExtensionFlag;

    /// <summary>
    /// The strongly typed CS element
    /// </summary>
    public CS ContextGroupExtensionFlag
    {
      get { return m_ContextGroupExtensionFlag; }
    }

    /// <summary>
    /// Set the value of the first string in ContextGroupExtensionFlag
    /// </summary>
    public void Set_ContextGroupExtensionFlag(string value)
    {
      m_ContextGroupExtensionFlag.Empty();
      m_ContextGroupExtensionFlag.Count = 1;
      m_ContextGroupExtensionFlag[0] = value;
    }

    /// <summary>
    /// Get the first string in ContextGroupExtensionFlag.  If no string is
    /// set then return the passed default value
    /// </summary>
    public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
      {
        return defaultValue;
      }
      else
      {
        return m_ContextGroupExtensionFlag[0];
      }
    }

    /// <summary>
    /// Get the first string in ContextGroupExtensionFlag.  If no string is
    /// set then ApplicationException will be thrown.
    /// </summary>
    public string GetFirst_ContextGroupExtensionFlag()
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
      {
        throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
      }
      else
      {
        return m_ContextGroupExtensionFlag[0];
      }
    }

    private DT m_ContextGroupLocalVersion;

    /// <summary>
    /// The strongly typed DT element
    /// </summary>
    public DT ContextGroupLocalVersion
    {
      get { return m_ContextGroupLocalVersion; }
    }

    /// <summary>
    /// Set the value of the first value in ContextGroupLocalVersion
    /// </summary>
    public void Set_ContextGroupLocalVersion(DicomDateTime value)
    {
      m_ContextGroupLocalVersion.Empty();
      m_ContextGroupLocalVersion.Count = 1;
      m_ContextGroupLocalVersion[0] = value;
    }

    /// <summary>
    /// Get the first value in ContextGroupLocalVersion.  If no value is
    /// set then return the passed default value
    /// </summary>
    public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
    {
      if (m_ContextGroupLocalVersion.Count == 0)
      {
        return defaultValue;
      }
      else
      {
        return m_ContextGroupLocalVersion[0];
      }
    }

    /// <summary>
    /// Get the first value in ContextGroupLocalVersion.  If no value is
    /// set then ApplicationException will be thrown.
    /// </summary>
    public DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
      if (m_ContextGroupLocalVersion.Count == 0)
      {
        throw new System.ApplicationException("ContextGroupLocalVersion is empty");
      }
      else
      {
        return m_ContextGroupLocalVersion[0];
      }
    }

    private UI m_ContextGroupExtensionCreatorUID;

    /// <summary>
    /// The strongly typed UI element
    /// </summary>
    public UI ContextGroupExtensionCreatorUID
    {
      get { return m_ContextGroupExtensionCreatorUID; }
    }

    /// <summary>
    /// Set the value of the first string in ContextGroupExtensionCreatorUID
    /// </summary>
    public void Set_ContextGroupExtensionCreatorUID(string value)
    {
      m_ContextGroupExtensionCreatorUID.Empty();
      m_ContextGroupExtensionCreatorUID.Count = 1;
      m_ContextGroupExtensionCreatorUID[0] = value;
    }

    /// <summary>
    /// Get the first string in ContextGroupExtensionCreatorUID.  If no string is
    /// set then return the passed default value
    /// </summary>
    public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
      {
        return defaultValue;
      }
      else
      {
        return m_ContextGroupExtensionCreatorUID[0];
      }
    }

    /// <summary>
    /// Get the first string in ContextGroupExtensionCreatorUID.  If no string is
    /// set then ApplicationException will be thrown.
    /// </summary>
    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
      {
        throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
      }
      else
      {
        return m_ContextGroupExtensionCreatorUID[0];
      }
    }


    /// <summary>
    /// Constructor
    /// </summary>
    public Item()
    {
      // Every element must exist before any other method runs, because the accessors, Write, Copy
      // and Validate all dereference the fields without checking for null.
      Create();
    }

    /// <summary>
    /// Creates elements and sets their type and lineage
    /// </summary>
    private void Create()
    {
      // Each element is created with its own tag so that Write can add it to a data set directly.
      // Every element starts out Optional and empty, so a new Item writes nothing until values are
      // set.
      m_CodeValue = new SH(DicomTag.CodeValue);
      m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
      
      m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
      m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
      
      m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
      m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
      
      m_CodeMeaning = new LO(DicomTag.CodeMeaning);
      m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
      
      m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
      m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
      
      m_MappingResource = new CS(DicomTag.MappingResource);
      m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
      
      m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
      m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
      
      m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
      m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
      
      m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
      m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
      
      m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
      m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
      
    }
    /// <summary>
    /// Insert this item, formatted as a sequence within a parent sequence
    /// </summary>
    /// <param name="outputSq">Dataset to receive the item</param>
    public void Write(SQ outputSq)
    {
      // AddItem creates a fresh item inside the parent SQ, and DoWrite then fills it in, so each
      // call adds one more item to that SQ.
      Sequence outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
    }

    /// <summary>
    /// Create a formatted string to display the contents
    /// </summary>
    /// <param name="margin">The margin space to be used at the left side of the display</param>
    public string Dump(string margin)
    {
      // This method always returns a fixed text, so the collection's Dump shows item headers but
      // no field values.
      return "Unimplemented";
    }

    /// <summary>
    /// Copies the contents to another of the same type
    /// </summary>
    public Item CopyTo(Item to)
    {
      // The element copies replace the target's own element objects, so any references held
      // earlier to the target's old elements no longer affect it.
      to.m_CodeValue = (SH) this.m_CodeValue.Copy();
      to.m_CodingSchemeDesignator = (SH) this.m_CodingSchemeDesignator.Copy();
      to.m_CodingSchemeVersion = (SH) this.m_CodingSchemeVersion.Copy();
      to.m_CodeMeaning = (LO) this.m_CodeMeaning.Copy();
      to.m_ContextIdentifier = (CS) this.m_ContextIdentifier.Copy();
      to.m_MappingResource = (CS) this.m_MappingResource.Copy();
      to.m_ContextGroupVersion = (DT) this.m_ContextGroupVersion.Copy();
      to.m_ContextGroupExtensionFlag = (CS) this.m_ContextGroupExtensionFlag.Copy();
      to.m_ContextGroupLocalVersion = (DT) this.m_ContextGroupLocalVersion.Copy();
      to.m_ContextGroupExtensionCreatorUID = (UI) this.m_ContextGroupExtensionCreatorUID.Copy();
      return to;
    }

    /// <summary>
    /// Create a clone (deep copy) of this
    /// </summary>
    public object Copy()
    {
      // The result is typed as object, so callers must cast it back to Item.
      return CopyTo(new Item());
    }

    /// <summary>
    /// Populate an empty Sequence element with this element
    /// </summary>
    public void DoWrite(Sequence outputMsg)
    {
      // DontSend suppresses an element entirely, even when it holds values. ReqEmpty forces the
      // element out even when it is empty. In every other case, the element is written only if it
      // holds at least one value.
      if (m_CodeValue.Mandatory != Mandatories.DontSend)
      {
        if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) ||
            (m_CodeValue.Count > 0))
        {
          // Replace means a second write into the same data set overwrites this tag instead of
          // adding a duplicate element.
          outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
        }
      }
      if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
      {
        if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) ||
            (m_CodingSchemeDesignator.Count > 0))
        {
          outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
        }
      }
      if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
      {
        if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) ||
            (m_CodingSchemeVersion.Count > 0))
        {
          outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
        }
      }
      if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
      {
        if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) ||
            (m_CodeMeaning.Count > 0))
        {
          outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
      {
        if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) ||
            (m_ContextIdentifier.Count > 0))
        {
          outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
        }
      }
      if (m_MappingResource.Mandatory != Mandatories.DontSend)
      {
        if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) ||
            (m_MappingResource.Count > 0))
        {
          outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
      {
        if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) ||
            (m_ContextGroupVersion.Count > 0))
        {
          outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
      {
        if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) ||
            (m_ContextGroupExtensionFlag.Count > 0))
        {
          outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
      {
        if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) ||
            (m_ContextGroupLocalVersion.Count > 0))
        {
          outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
      {
        if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) ||
            (m_ContextGroupExtensionCreatorUID.Count > 0))
        {
          outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
        }
      }
    }

    /// <summary>
    /// Cases are matched on the element number alone, which holds because only group 0008 is routed
    /// here. Tags that are not listed are silently ignored.
    /// </summary>
    private void ReadGroup0008(Group group)
    {
      foreach (DataElementBase element in group)
      {
        ushort nElement = element.Tag.Element;
        switch (nElement)
        {
          case 0x0100:
          {
            // Only these value representations are accepted for the tag. SetDataElement decides
            // what happens when an element arrives with a different type.
            Type[] expectedTypes = { typeof (SH) };
            SetDataElement(ref m_CodeValue, element, expectedTypes);
            break;
          }
          case 0x0102:
          {
            Type[] expectedTypes = { typeof (SH) };
            SetDataElement(ref m_CodingSchemeDesignator, element, expectedTypes);
            break;
          }
          case 0x0103:
          {
            Type[] expectedTypes = { typeof (SH) };
            SetDataElement(ref m_CodingSchemeVersion, element, expectedTypes);
            break;
          }
          case 0x0104:
          {
            Type[] expectedTypes = { typeof (LO) };
            SetDataElement(ref m_CodeMeaning, element, expectedTypes);
            break;
          }
          case 0x010F:
          {
            Type[] expectedTypes = { typeof (CS) };
            SetDataElement(ref m_ContextIdentifier, element, expectedTypes);
            break;
          }
          case 0x0105:
          {
            Type[] expectedTypes = { typeof (CS) };
            SetDataElement(ref m_MappingResource, element, expectedTypes);
            break;
          }
          case 0x0106:
          {
            Type[] expectedTypes = { typeof (DT) };
            SetDataElement(ref m_ContextGroupVersion, element, expectedTypes);
            break;
          }
          case 0x010B:
          {
            Type[] expectedTypes = { typeof (CS) };
            SetDataElement(ref m_ContextGroupExtensionFlag, element, expectedTypes);
            break;
          }
          case 0x0107:
          {
            Type[] expectedTypes = { typeof (DT) };
            SetDataElement(ref m_ContextGroupLocalVersion, element, expectedTypes);
            break;
          }
          case 0x010D:
          {
            Type[] expectedTypes = { typeof (UI) };
            SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, expectedTypes);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Retrieve all data elements in this item into an SQ element
    /// </summary>
    /// <param name="inputMsg">Input SQ item</param>
    public void Read(Sequence inputMsg)
    {
      foreach (Group group in inputMsg)
      {
        ushort nGroup = group.GroupNumber;
        // Only group 0008 is read. Elements in any other group of the item are skipped and will
        // not survive a read followed by a write.
        switch (nGroup)
        {
          case 0x0008:
            ReadGroup0008(group);
            break;
        }
      }
    }

    /// <summary>
    /// Verify that all mandatory elements have required data
    /// </summary>
    public void Validate()
    {
      // Every field is checked, and the first element that fails ValidateCount stops the check, so
      // fields after it are not validated.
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
