/*
 * Represents one coded entry as ten separate data elements, each created by Create with its own
 * tag and marked Optional. The constructor runs Create, so all fields are set before any other
 * member runs. Typed setters and GetFirst getters work on value slot 0 of each element. Read walks
 * the groups of an incoming Sequence and hands group 0x0008 to ReadGroup0008, which matches each
 * element by its element number. Write adds a fresh entry to an SQ, DoWrite fills it element by
 * element according to each Mandatory setting, and CopyTo and Validate apply a per-element step to
 * all ten fields.
 */
namespace LorbeRio.Common.Lib.IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence
{
  public class Item  : ItemBase
  {
    #region definition of variables

    /// <summary>
    /// Each field holds one element object whose tag and initial Mandatory setting come from
    /// Create. ReadGroup0008 and CopyTo can swap in a different object later, so callers should not
    /// keep a reference to a field across those calls.
    /// </summary>
    private DataElement.SH   m_CodeValue;
    private DataElement.SH   m_CodingSchemeDesignator;
    private DataElement.SH   m_CodingSchemeVersion;
    private DataElement.LO   m_CodeMeaning;
    private DataElement.CS   m_ContextIdentifier;
    private DataElement.CS   m_MappingResource;
    private DataElement.DT   m_ContextGroupVersion;
    private DataElement.CS   m_ContextGroupExtensionFlag;
    private DataElement.DT   m_ContextGroupLocalVersion;
    private DataElement.UI   m_ContextGroupExtensionCreatorUID;

    #endregion

    #region public interface methods

    /// <summary>
    /// Hands out the element object itself rather than a copy, so a caller that changes its
    /// Mandatory setting or its values through this property changes what this Item writes and
    /// validates.
    /// </summary>
    public DataElement.SH   CodeValue
    {
      get{ return m_CodeValue; } 
    }
      
    /// <summary>
    /// Calls Empty and sets Count to 1 before assigning slot 0, so slot 0 is within range whatever
    /// the element held before. Every Set_ method below follows the same three steps on its own
    /// field.
    /// </summary>
    public void   Set_CodeValue(string  value) 
    {
      m_CodeValue.Empty();
      m_CodeValue.Count = 1;
      m_CodeValue[0] = value;
    }

    /// <summary>
    /// Returns defaultValue instead of throwing when the element has no values. Only slot 0 is
    /// read, so any further values are ignored.
    /// </summary>
    public string  GetFirst_CodeValue(string  defaultValue)
    {
      if(m_CodeValue.Count == 0)
        return defaultValue;
      return m_CodeValue[0];
    }

    /// <summary>
    /// Throws ApplicationException when Count is 0, naming the field in the message. Callers that
    /// cannot be sure the element was read or set should use the overload that takes a default.
    /// </summary>
    public string GetFirst_CodeValue()
    {
      if(m_CodeValue.Count == 0)
        throw new System.ApplicationException("CodeValue is empty");
      return m_CodeValue[0];
    }

    public DataElement.SH   CodingSchemeDesignator
    {
      get{ return m_CodingSchemeDesignator; } 
    }
      
    public void   Set_CodingSchemeDesignator(string  value) 
    {
      m_CodingSchemeDesignator.Empty();
      m_CodingSchemeDesignator.Count = 1;
      m_CodingSchemeDesignator[0] = value;
    }

    public string  GetFirst_CodingSchemeDesignator(string  defaultValue)
    {
      if(m_CodingSchemeDesignator.Count == 0)
        return defaultValue;
      return m_CodingSchemeDesignator[0];
    }

    public string GetFirst_CodingSchemeDesignator()
    {
      if(m_CodingSchemeDesignator.Count == 0)
        throw new System.ApplicationException("CodingSchemeDesignator is empty");
      return m_CodingSchemeDesignator[0];
    }

    public DataElement.SH   CodingSchemeVersion
    {
      get{ return m_CodingSchemeVersion; } 
    }
      
    public void   Set_CodingSchemeVersion(string  value) 
    {
      m_CodingSchemeVersion.Empty();
      m_CodingSchemeVersion.Count = 1;
      m_CodingSchemeVersion[0] = value;
    }

    public string  GetFirst_CodingSchemeVersion(string  defaultValue)
    {
      if(m_CodingSchemeVersion.Count == 0)
        return defaultValue;
      return m_CodingSchemeVersion[0];
    }

    public string GetFirst_CodingSchemeVersion()
    {
      if(m_CodingSchemeVersion.Count == 0)
        throw new System.ApplicationException("CodingSchemeVersion is empty");
      return m_CodingSchemeVersion[0];
    }

    public DataElement.LO   CodeMeaning
    {
      get{ return m_CodeMeaning; } 
    }
      
    public void   Set_CodeMeaning(string  value) 
    {
      m_CodeMeaning.Empty();
      m_CodeMeaning.Count = 1;
      m_CodeMeaning[0] = value;
    }

    public string  GetFirst_CodeMeaning(string  defaultValue)
    {
      if(m_CodeMeaning.Count == 0)
        return defaultValue;
      return m_CodeMeaning[0];
    }

    public string GetFirst_CodeMeaning()
    {
      if(m_CodeMeaning.Count == 0)
        throw new System.ApplicationException("CodeMeaning is empty");
      return m_CodeMeaning[0];
    }

    public DataElement.CS   ContextIdentifier
    {
      get{ return m_ContextIdentifier; } 
    }
      
    public void   Set_ContextIdentifier(string  value) 
    {
      m_ContextIdentifier.Empty();
      m_ContextIdentifier.Count = 1;
      m_ContextIdentifier[0] = value;
    }

    public string  GetFirst_ContextIdentifier(string  defaultValue)
    {
      if(m_ContextIdentifier.Count == 0)
        return defaultValue;
      return m_ContextIdentifier[0];
    }

    public string GetFirst_ContextIdentifier()
    {
      if(m_ContextIdentifier.Count == 0)
        throw new System.ApplicationException("ContextIdentifier is empty");
      return m_ContextIdentifier[0];
    }

    public DataElement.CS   MappingResource
    {
      get{ return m_MappingResource; } 
    }
      
    public void   Set_MappingResource(string  value) 
    {
      m_MappingResource.Empty();
      m_MappingResource.Count = 1;
      m_MappingResource[0] = value;
    }

    public string  GetFirst_MappingResource(string  defaultValue)
    {
      if(m_MappingResource.Count == 0)
        return defaultValue;
      return m_MappingResource[0];
    }

    public string GetFirst_MappingResource()
    {
      if(m_MappingResource.Count == 0)
        throw new System.ApplicationException("MappingResource is empty");
      return m_MappingResource[0];
    }

    public DataElement.DT   ContextGroupVersion
    {
      get{ return m_ContextGroupVersion; } 
    }
      
    /// <summary>
    /// The two DT fields take and return DicomDateTime rather than string; otherwise the steps
    /// match the string setters.
    /// </summary>
    public void   Set_ContextGroupVersion(DataElement.DicomDateTime  value) 
    {
      m_ContextGroupVersion.Empty();
      m_ContextGroupVersion.Count = 1;
      m_ContextGroupVersion[0] = value;
    }

    public DataElement.DicomDateTime  GetFirst_ContextGroupVersion(DataElement.DicomDateTime  defaultValue)
    {
      if(m_ContextGroupVersion.Count == 0)
        return defaultValue;
      return m_ContextGroupVersion[0];
    }

    /// <summary>
    /// Throws ApplicationException when Count is 0, as the string getters do; otherwise it returns
    /// slot 0 of the DT element.
    /// </summary>
    public DataElement.DicomDateTime GetFirst_ContextGroupVersion()
    {
      if(m_ContextGroupVersion.Count == 0)
        throw new System.ApplicationException("ContextGroupVersion is empty");
      return m_ContextGroupVersion[0];
    }

    public DataElement.CS   ContextGroupExtensionFlag
    {
      get{ return m_ContextGroupExtensionFlag; } 
    }
      
    public void   Set_ContextGroupExtensionFlag(string  value) 
    {
      m_ContextGroupExtensionFlag.Empty();
      m_ContextGroupExtensionFlag.Count = 1;
      m_ContextGroupExtensionFlag[0] = value;
    }

    public string  GetFirst_ContextGroupExtensionFlag(string  defaultValue)
    {
      if(m_ContextGroupExtensionFlag.Count == 0)
        return defaultValue;
      return m_ContextGroupExtensionFlag[0];
    }

    public string GetFirst_ContextGroupExtensionFlag()
    {
      if(m_ContextGroupExtensionFlag.Count == 0)
        throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
      return m_ContextGroupExtensionFlag[0];
    }

    public DataElement.DT   ContextGroupLocalVersion
    {
      get{ return m_ContextGroupLocalVersion; } 
    }
      
    public void   Set_ContextGroupLocalVersion(DataElement.DicomDateTime  value) 
    {
      m_ContextGroupLocalVersion.Empty();
      m_ContextGroupLocalVersion.Count = 1;
      m_ContextGroupLocalVersion[0] = value;
    }

    public DataElement.DicomDateTime  GetFirst_ContextGroupLocalVersion(DataElement.DicomDateTime  defaultValue)
    {
      if(m_ContextGroupLocalVersion.Count == 0)
        return defaultValue;
      return m_ContextGroupLocalVersion[0];
    }

    public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
      if(m_ContextGroupLocalVersion.Count == 0)
        throw new System.ApplicationException("ContextGroupLocalVersion is empty");
      return m_ContextGroupLocalVersion[0];
    }

    public DataElement.UI   ContextGroupExtensionCreatorUID
    {
      get{ return m_ContextGroupExtensionCreatorUID; } 
    }
      
    public void   Set_ContextGroupExtensionCreatorUID(string  value) 
    {
      m_ContextGroupExtensionCreatorUID.Empty();
      m_ContextGroupExtensionCreatorUID.Count = 1;
      m_ContextGroupExtensionCreatorUID[0] = value;
    }

    public string  GetFirst_ContextGroupExtensionCreatorUID(string  defaultValue)
    {
      if(m_ContextGroupExtensionCreatorUID.Count == 0)
        return defaultValue;
      return m_ContextGroupExtensionCreatorUID[0];
    }

    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
      if(m_ContextGroupExtensionCreatorUID.Count == 0)
        throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
      return m_ContextGroupExtensionCreatorUID[0];
    }
    /// <summary>
    /// Create must run here, because the setters, getters, DoWrite, CopyTo and Validate all
    /// dereference the fields without checking for null.
    /// </summary>
    public                 Item()
    {
      Create();
    }

    private void                   Create()
    {
      // These tags are what Write emits and what ReadGroup0008 matches. Its case labels are the
      // low 16 bits of these values: 0x00080100 is group 0x0008, element 0x0100, which maps back
      // to m_CodeValue. Every element starts as Optional, so an element left without values is
      // omitted by DoWrite.
      m_CodeValue = new DataElement.SH((DataElement.DicomTag)(0x00080100));
      m_CodeValue.Mandatory = DataElement.Mandatories.Optional;

      m_CodingSchemeDesignator = new DataElement.SH((DataElement.DicomTag)(0x00080102));
      m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;

      m_CodingSchemeVersion = new DataElement.SH((DataElement.DicomTag)(0x00080103));
      m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;

      m_CodeMeaning = new DataElement.LO((DataElement.DicomTag)(0x00080104));
      m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;

      m_ContextIdentifier = new DataElement.CS((DataElement.DicomTag)(0x0008010F));
      m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;

      m_MappingResource = new DataElement.CS((DataElement.DicomTag)(0x00080105));
      m_MappingResource.Mandatory = DataElement.Mandatories.Optional;

      m_ContextGroupVersion = new DataElement.DT((DataElement.DicomTag)(0x00080106));
      m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;

      m_ContextGroupExtensionFlag = new DataElement.CS((DataElement.DicomTag)(0x0008010B));
      m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;

      m_ContextGroupLocalVersion = new DataElement.DT((DataElement.DicomTag)(0x00080107));
      m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;

      m_ContextGroupExtensionCreatorUID = new DataElement.UI((DataElement.DicomTag)(0x0008010D));
      m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
    }
    #endregion
    #region writing data elements to message

    public void              Write(DataElement.SQ outputSq)
    {
      // AddItem runs before DoWrite decides anything, so even an Item whose elements are all
      // skipped still adds one entry to outputSq. That keeps the number of SQ entries equal to the
      // number of Items that Collection.Write walks.
      DataElement.Sequence outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
    }
    #endregion
    #region dumping data elements

    public string                  Dump(string margin)
    {
      return "Unimplemented";
    }
    #endregion
    #region copying and cloning

    /// <summary>
    /// Replaces every element of the target with a copy, discarding the elements that the target's
    /// own Create built. The casts convert each Copy result back to the field's type; the target's
    /// previous values are not merged.
    /// </summary>
    public Item                      CopyTo(Item to)
    {
      to.m_CodeValue = (DataElement.SH)m_CodeValue.Copy();
      to.m_CodingSchemeDesignator = (DataElement.SH)m_CodingSchemeDesignator.Copy();
      to.m_CodingSchemeVersion = (DataElement.SH)m_CodingSchemeVersion.Copy();
      to.m_CodeMeaning = (DataElement.LO)m_CodeMeaning.Copy();
      to.m_ContextIdentifier = (DataElement.CS)m_ContextIdentifier.Copy();
      to.m_MappingResource = (DataElement.CS)m_MappingResource.Copy();
      to.m_ContextGroupVersion = (DataElement.DT)m_ContextGroupVersion.Copy();
      to.m_ContextGroupExtensionFlag = (DataElement.CS)m_ContextGroupExtensionFlag.Copy();
      to.m_ContextGroupLocalVersion = (DataElement.DT)m_ContextGroupLocalVersion.Copy();
      to.m_ContextGroupExtensionCreatorUID = (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
      return to;
    }

    /// <summary>
    /// Returns object, so Collection.CopyTo receives an untyped reference. That is accepted because
    /// its ArrayList stores objects, and the indexer casts entries back to Item.
    /// </summary>
    public object                    Copy()
    {
      return CopyTo(new Item());
    }
    #endregion
    #region write
    /// <summary>
    /// Each element follows the same rule. DontSend always skips it. ReqEmpty always adds it, even
    /// with Count 0. Any other setting, including the Optional set by Create, adds it only when
    /// Count &gt; 0. So an Optional element with no values is left out, while a ReqEmpty one with
    /// no values is added with zero values. Every add uses DupFlag.Replace.
    /// </summary>
    public void              DoWrite(DataElement.Sequence outputMsg)
    {
      if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
      {
        if ((m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
          outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);
      }

      if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
      {
        if ((m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
          outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
      }

      if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
      {
        if ((m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
          outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
      }

      if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
      {
        if ((m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
          outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
      }

      if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
      {
        if ((m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
          outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
      }

      if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
      {
        if ((m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
          outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);
      }

      if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
      {
        if ((m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
          outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
      }

      if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
      {
        if ((m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
          outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
      }

      if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
      {
        if ((m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
          outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
      }

      if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
      {
        if ((m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
          outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
      }
    }
    #endregion
    #region read

    private void                 ReadGroup0008(DataElement.Group group)
    {
      // Each element in the group is matched by element number alone, because the group number was
      // already checked by Read. Numbers with no case are skipped without error.
      foreach (DataElement.DataElementBase item in group)
      {
        ushort elementNumber = item.Tag.Element;
        switch (elementNumber)
        {
          case (0x0100):
            {
              // Each case gives SetDataElement a one-entry list of the accepted element class and
              // passes the field by ref, which lets it assign a new object to the field. The list
              // pairs with the field's declared type, for example SH for m_CodeValue.
              System.Type[] allowedTypes = { typeof(DataElement.SH) };
              SetDataElement(ref m_CodeValue, item, allowedTypes);
            }
            break;

          case (0x0102):
            {
              System.Type[] allowedTypes = { typeof(DataElement.SH) };
              SetDataElement(ref m_CodingSchemeDesignator, item, allowedTypes);
            }
            break;

          case (0x0103):
            {
              System.Type[] allowedTypes = { typeof(DataElement.SH) };
              SetDataElement(ref m_CodingSchemeVersion, item, allowedTypes);
            }
            break;

          case (0x0104):
            {
              System.Type[] allowedTypes = { typeof(DataElement.LO) };
              SetDataElement(ref m_CodeMeaning, item, allowedTypes);
            }
            break;

          case (0x010F):
            {
              System.Type[] allowedTypes = { typeof(DataElement.CS) };
              SetDataElement(ref m_ContextIdentifier, item, allowedTypes);
            }
            break;

          case (0x0105):
            {
              System.Type[] allowedTypes = { typeof(DataElement.CS) };
              SetDataElement(ref m_MappingResource, item, allowedTypes);
            }
            break;

          case (0x0106):
            {
              System.Type[] allowedTypes = { typeof(DataElement.DT) };
              SetDataElement(ref m_ContextGroupVersion, item, allowedTypes);
            }
            break;

          case (0x010B):
            {
              System.Type[] allowedTypes = { typeof(DataElement.CS) };
              SetDataElement(ref m_ContextGroupExtensionFlag, item, allowedTypes);
            }
            break;

          case (0x0107):
            {
              System.Type[] allowedTypes = { typeof(DataElement.DT) };
              SetDataElement(ref m_ContextGroupLocalVersion, item, allowedTypes);
            }
            break;

          case (0x010D):
            {
              System.Type[] allowedTypes = { typeof(DataElement.UI) };
              SetDataElement(ref m_ContextGroupExtensionCreatorUID, item, allowedTypes);
            }
            break;

        }
      }
    }

    public void              Read(DataElement.Sequence inputMsg)
    {
      // Only group 0x0008 is handled and other groups are ignored. A field with no matching
      // element keeps its current object and values, so reading into an Item that already holds
      // data adds to it rather than starting fresh. Collection.Read always reads into a new Item.
      foreach (DataElement.Group group in inputMsg)
      {
        ushort groupNumber = group.GroupNumber;
        switch (groupNumber)
        {
          case (0x0008):  { ReadGroup0008(group); break; }
        }
      }      
    }
    #endregion


    public void                    Validate()
    {      
      // Runs ValidateCount on all ten elements in field order, whatever their Mandatory setting;
      // Collection.Validate calls this once for each item, by index.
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
