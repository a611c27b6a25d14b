/*
 * Represents one item of a coded-entry sequence made of ten group 0x0008 data elements: the code
 * value, coding scheme designator and version, code meaning, and context group details. The
 * constructor creates every element with its tag and marks it Optional. The Set_/GetFirst_ pairs
 * write and read single values. Read loads the fields from a parsed Sequence, and Write and
 * DoWrite emit them into an output sequence item. CopyTo and Copy duplicate an item, and Validate
 * runs each element's count check. Every method works on the ten private element fields, which
 * hold real objects only once the constructor has run.
 */
using System;
using LorbeRio.Common;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.DeIdentificationMethodCodeSequence
{
  /// <summary>
  /// Derives from the module ItemBase. SetDataElement, used by the reader below, is called without
  /// qualification, so it comes from that base.
  /// </summary>
  public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
  {
    #region private declarations

    #region Data elements

    
    /// <summary>
    /// Every element field starts as null and is replaced in Create. Any accessor called before
    /// construction finishes would dereference null. Read and CopyTo may later swap in different
    /// element objects.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.SH m_CodeValue = null;
    
    private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator = null;
    
    private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion = null;
    
    private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning = null;
    
    private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier = null;
    
    /// <summary>
    /// The declaration order of these fields sets the order in which DoWrite adds elements. In that
    /// order ContextIdentifier (010F) comes before MappingResource (0105), so it is not ascending
    /// tag order.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.CS m_MappingResource = null;
    
    private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion = null;
    
    private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag = null;
    
    private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion = null;
    
    /// <summary>
    /// Holds a UI-typed element, so its Set_ and GetFirst_ methods exchange plain strings, like the
    /// SH, LO and CS fields.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID = null;


    #endregion
    
    #endregion
    
    #region Public properties

    #region Access to Data elements

    /// <summary>
    /// (0008, 0100) - Type 2
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.SH CodeValue
    {
      // Returns the live element object rather than a copy. Changes made through it, such as Count
      // or Mandatory, act directly on what DoWrite, CopyTo and Validate see.
      get
      {
        return m_CodeValue;
      }
    }

    /// <summary>
    /// Set the value for (0008, 0100)
    /// </summary>
    public void Set_CodeValue(string value)
    {
      // Clears any existing values first, so the element ends with exactly one value. For example,
      // an element holding two values ends up holding only the new one.
      m_CodeValue.Empty();
      // Sizes the element to a single value before slot 0 is assigned on the next line.
      m_CodeValue.Count = 1;
      m_CodeValue[0] = value;
    }
    
    /// <summary>
    /// Gets the value for (0008, 0100)
    /// </summary>
    public string GetFirst_CodeValue(string defaultValue)
    {
      // Returns the caller's fallback instead of throwing when the element has no values. This
      // suits Type 2 elements that may be present but empty.
      if (m_CodeValue.Count == 0)
        return defaultValue;
      else
        return m_CodeValue[0];
    }
    
    /// <summary>
    /// Gets the value for (0008, 0100)
    /// </summary>
    public string GetFirst_CodeValue()
    {
      // Throws ApplicationException when no value exists. Use the overload that takes a default
      // when an empty element is an expected case.
      if (m_CodeValue.Count == 0)
        throw (new System.ApplicationException("CodeValue is empty"));
      else
        return m_CodeValue[0];
    }

    /// <summary>
    /// (0008, 0102) - Type 2
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
    {
      get
      {
        return m_CodingSchemeDesignator;
      }
    }

    /// <summary>
    /// Set the value for (0008, 0102)
    /// </summary>
    public void Set_CodingSchemeDesignator(string value)
    {
      // Follows the same clear, size and assign pattern as Set_CodeValue. Every Set_ method in
      // this class works this way.
      m_CodingSchemeDesignator.Empty();
      m_CodingSchemeDesignator.Count = 1;
      m_CodingSchemeDesignator[0] = value;
    }
    
    /// <summary>
    /// Gets the value for (0008, 0102)
    /// </summary>
    public string GetFirst_CodingSchemeDesignator(string defaultValue)
    {
      if (m_CodingSchemeDesignator.Count == 0)
        return defaultValue;
      else
        return m_CodingSchemeDesignator[0];
    }
    
    /// <summary>
    /// Gets the value for (0008, 0102)
    /// </summary>
    public string GetFirst_CodingSchemeDesignator()
    {
      if (m_CodingSchemeDesignator.Count == 0)
        throw (new System.ApplicationException("CodingSchemeDesignator is empty"));
      else
        return m_CodingSchemeDesignator[0];
    }

    /// <summary>
    /// (0008, 0103) - Type 2
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
    {
      get
      {
        return m_CodingSchemeVersion;
      }
    }

    /// <summary>
    /// Set the value for (0008, 0103)
    /// </summary>
    public void Set_CodingSchemeVersion(string value)
    {
      m_CodingSchemeVersion.Empty();
      m_CodingSchemeVersion.Count = 1;
      m_CodingSchemeVersion[0] = value;
    }
    
    /// <summary>
    /// Gets the value for (0008, 0103)
    /// </summary>
    public string GetFirst_CodingSchemeVersion(string defaultValue)
    {
      if (m_CodingSchemeVersion.Count == 0)
        return defaultValue;
      else
        return m_CodingSchemeVersion[0];
    }
    
    /// <summary>
    /// Gets the value for (0008, 0103)
    /// </summary>
    public string GetFirst_CodingSchemeVersion()
    {
      if (m_CodingSchemeVersion.Count == 0)
        throw (new System.ApplicationException("CodingSchemeVersion is empty"));
      else
        return m_CodingSchemeVersion[0];
    }

    /// <summary>
    /// (0008, 0104) - Type 2
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
    {
      get
      {
        return m_CodeMeaning;
      }
    }

    /// <summary>
    /// Set the value for (0008, 0104)
    /// </summary>
    public void Set_CodeMeaning(string value)
    {
      m_CodeMeaning.Empty();
      m_CodeMeaning.Count = 1;
      m_CodeMeaning[0] = value;
    }
    
    /// <summary>
    /// Gets the value for (0008, 0104)
    /// </summary>
    public string GetFirst_CodeMeaning(string defaultValue)
    {
      if (m_CodeMeaning.Count == 0)
        return defaultValue;
      else
        return m_CodeMeaning[0];
    }
    
    /// <summary>
    /// Gets the value for (0008, 0104)
    /// </summary>
    public string GetFirst_CodeMeaning()
    {
      if (m_CodeMeaning.Count == 0)
        throw (new System.ApplicationException("CodeMeaning is empty"));
      else
        return m_CodeMeaning[0];
    }

    /// <summary>
    /// (0008, 010F) - Type 2
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
    {
      get
      {
        return m_ContextIdentifier;
      }
    }

    /// <summary>
    /// Set the value for (0008, 010F)
    /// </summary>
    public void Set_ContextIdentifier(string value)
    {
      m_ContextIdentifier.Empty();
      m_ContextIdentifier.Count = 1;
      m_ContextIdentifier[0] = value;
    }
    
    /// <summary>
    /// Gets the value for (0008, 010F)
    /// </summary>
    public string GetFirst_ContextIdentifier(string defaultValue)
    {
      if (m_ContextIdentifier.Count == 0)
        return defaultValue;
      else
        return m_ContextIdentifier[0];
    }
    
    /// <summary>
    /// Gets the value for (0008, 010F)
    /// </summary>
    public string GetFirst_ContextIdentifier()
    {
      if (m_ContextIdentifier.Count == 0)
        throw (new System.ApplicationException("ContextIdentifier is empty"));
      else
        return m_ContextIdentifier[0];
    }

    /// <summary>
    /// (0008, 0105) - Type 2
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.CS MappingResource
    {
      get
      {
        return m_MappingResource;
      }
    }

    /// <summary>
    /// Set the value for (0008, 0105)
    /// </summary>
    public void Set_MappingResource(string value)
    {
      m_MappingResource.Empty();
      m_MappingResource.Count = 1;
      m_MappingResource[0] = value;
    }
    
    /// <summary>
    /// Gets the value for (0008, 0105)
    /// </summary>
    public string GetFirst_MappingResource(string defaultValue)
    {
      if (m_MappingResource.Count == 0)
        return defaultValue;
      else
        return m_MappingResource[0];
    }
    
    /// <summary>
    /// Gets the value for (0008, 0105)
    /// </summary>
    public string GetFirst_MappingResource()
    {
      if (m_MappingResource.Count == 0)
        throw (new System.ApplicationException("MappingResource is empty"));
      else
        return m_MappingResource[0];
    }

    /// <summary>
    /// (0008, 0106) - Type 2
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
    {
      get
      {
        return m_ContextGroupVersion;
      }
    }

    /// <summary>
    /// Set the value for (0008, 0106)
    /// </summary>
    public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
    {
      // The two DT-typed elements take and return DicomDateTime values instead of strings. Apart
      // from that, setting replaces all existing values with one, as for the string elements.
      m_ContextGroupVersion.Empty();
      m_ContextGroupVersion.Count = 1;
      m_ContextGroupVersion[0] = value;
    }
    
    /// <summary>
    /// Gets the value for (0008, 0106)
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
    {
      // Returns the supplied DicomDateTime fallback when the element is empty. The element is left
      // unchanged.
      if (m_ContextGroupVersion.Count == 0)
        return defaultValue;
      else
        return m_ContextGroupVersion[0];
    }
    
    /// <summary>
    /// Gets the value for (0008, 0106)
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
    {
      // Like the other no-argument getters, this throws rather than returning a default when the
      // element holds nothing.
      if (m_ContextGroupVersion.Count == 0)
        throw (new System.ApplicationException("ContextGroupVersion is empty"));
      else
        return m_ContextGroupVersion[0];
    }

    /// <summary>
    /// (0008, 010B) - Type 2
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
    {
      get
      {
        return m_ContextGroupExtensionFlag;
      }
    }

    /// <summary>
    /// Set the value for (0008, 010B)
    /// </summary>
    public void Set_ContextGroupExtensionFlag(string value)
    {
      m_ContextGroupExtensionFlag.Empty();
      m_ContextGroupExtensionFlag.Count = 1;
      m_ContextGroupExtensionFlag[0] = value;
    }
    
    /// <summary>
    /// Gets the value for (0008, 010B)
    /// </summary>
    public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
        return defaultValue;
      else
        return m_ContextGroupExtensionFlag[0];
    }
    
    /// <summary>
    /// Gets the value for (0008, 010B)
    /// </summary>
    public string GetFirst_ContextGroupExtensionFlag()
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
        throw (new System.ApplicationException("ContextGroupExtensionFlag is empty"));
      else
        return m_ContextGroupExtensionFlag[0];
    }

    /// <summary>
    /// (0008, 0107) - Type 2
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
    {
      get
      {
        return m_ContextGroupLocalVersion;
      }
    }

    /// <summary>
    /// Set the value for (0008, 0107)
    /// </summary>
    public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
    {
      m_ContextGroupLocalVersion.Empty();
      m_ContextGroupLocalVersion.Count = 1;
      m_ContextGroupLocalVersion[0] = value;
    }
    
    /// <summary>
    /// Gets the value for (0008, 0107)
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
    {
      if (m_ContextGroupLocalVersion.Count == 0)
        return defaultValue;
      else
        return m_ContextGroupLocalVersion[0];
    }
    
    /// <summary>
    /// Gets the value for (0008, 0107)
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
      if (m_ContextGroupLocalVersion.Count == 0)
        throw (new System.ApplicationException("ContextGroupLocalVersion is empty"));
      else
        return m_ContextGroupLocalVersion[0];
    }

    /// <summary>
    /// (0008, 010D) - Type 2
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
    {
      // Returns the element object itself, so callers can adjust its Mandatory setting to change
      // how DoWrite treats it.
      get
      {
        return m_ContextGroupExtensionCreatorUID;
      }
    }

    /// <summary>
    /// Set the value for (0008, 010D)
    /// </summary>
    public void Set_ContextGroupExtensionCreatorUID(string value)
    {
      m_ContextGroupExtensionCreatorUID.Empty();
      m_ContextGroupExtensionCreatorUID.Count = 1;
      m_ContextGroupExtensionCreatorUID[0] = value;
    }
    
    /// <summary>
    /// Gets the value for (0008, 010D)
    /// </summary>
    public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
        return defaultValue;
      else
        return m_ContextGroupExtensionCreatorUID[0];
    }
    
    /// <summary>
    /// Gets the value for (0008, 010D)
    /// </summary>
    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
        throw (new System.ApplicationException("ContextGroupExtensionCreatorUID is empty"));
      else
        return m_ContextGroupExtensionCreatorUID[0];
    }


    #endregion

    #endregion

    #region Default constructor

    /// <summary>
    /// Calls Create, so every element field exists before any accessor, Read, Write or Copy can use
    /// it.
    /// </summary>
    public Item()
    {
      Create();
    }
    
    #endregion

    /// <summary>
    /// Builds each element with its full tag, where the high 16 bits are the group and the low 16
    /// bits are the element number. It then sets every one to Optional.
    /// </summary>
    private void Create()
    {
      // 524544 is 0x00080100: group 0x0008 (8 × 65536 = 524288) plus element 0x0100 (256). This
      // matches the (0008, 0100) tag on CodeValue.
      m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(524544u);
      m_CodeValue.Mandatory = Mandatories.Optional;
      // 524546 is 0x00080102, the (0008, 0102) tag. The other constants follow the same layout;
      // for example, 524559 is 0x0008010F.
      m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(524546u);
      m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
      m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(524547u);
      m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
      m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(524548u);
      m_CodeMeaning.Mandatory = Mandatories.Optional;
      m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(524559u);
      m_ContextIdentifier.Mandatory = Mandatories.Optional;
      m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(524549u);
      m_MappingResource.Mandatory = Mandatories.Optional;
      // The DT elements are built the same way. 524550 is 0x00080106, matching the
      // ContextGroupVersion tag.
      m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(524550u);
      m_ContextGroupVersion.Mandatory = Mandatories.Optional;
      m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(524555u);
      m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
      m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(524551u);
      m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
      // Because all ten elements are left Optional, DoWrite emits an element only when it holds at
      // least one value, unless a caller changes Mandatory first.
      m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(524557u);
      m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
    }

    /// <summary>
    /// Appends a new item to the given SQ and fills it through DoWrite. Each call adds another item
    /// rather than replacing an earlier one.
    /// </summary>
    public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
    {
      // AddItem returns the new item's Sequence, which is the target of the write that follows.
      Sequence outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
    }

    public string Dump(string margin)
    {
      return "Unimplemented";
    }

    /// <summary>
    /// Replaces each element field of the target with a copy of this item's element, so the two
    /// items no longer share those element objects. Returns the target so the call can be chained.
    /// </summary>
    public Item CopyTo(Item to)
    {
      // The casts assume each Copy returns the same concrete element type as the field it is
      // assigned to.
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
      // Fields of the target that existed before the call are discarded, not merged.
      return to;
    }

    /// <summary>
    /// Creates a fresh Item, whose constructor builds default elements, and then overwrites them
    /// all through CopyTo.
    /// </summary>
    public object Copy()
    {
      return CopyTo(new Item());
    }
    
    /// <summary>
    /// Decides, element by element in field order, whether to add it to the output sequence.
    /// DontSend always suppresses the element. ReqEmpty writes it even with no values. Any other
    /// setting writes it only when Count is above zero.
    /// </summary>
    public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
      // For example, an Optional CodeValue with Count 0 is skipped. After Set_CodeValue it has
      // Count 1 and is added. With Mandatory set to ReqEmpty it is added even when empty.
      if (m_CodeValue.Mandatory != Mandatories.DontSend)
        if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
            outputMsg.Add(m_CodeValue, Sequence.DupFlag.Error);
      // Each Add passes DupFlag.Error. What happens when a tag is already present in the output
      // sequence is left to that flag's handling in Sequence.
      if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
        if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
            outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Error);
      if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
        if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
            outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Error);
      if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
        if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
            outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Error);
      if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
        if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
            outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Error);
      if (m_MappingResource.Mandatory != Mandatories.DontSend)
        if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
            outputMsg.Add(m_MappingResource, Sequence.DupFlag.Error);
      if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
        if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
            outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Error);
      if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
        if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
            outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Error);
      if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
        if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
            outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Error);
      // Last of the ten checks. An element not handled here is never written, however it is set.
      if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
        if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
            outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Error);
    }

    /// <summary>
    /// Walks every element of a group already known to be 0x0008 and dispatches on the element
    /// number alone. Element numbers not listed in the switch are ignored.
    /// </summary>
    private void ReadGroup0008(Group group)
    {
      foreach (DataElementBase element in group)
      {
        Type[] types = null;
        // Only the low 16-bit element part of the tag is tested; the group was already matched by
        // Read.
        switch (element.Tag.Element)
        {
          // Each case passes the matching field by ref together with the type it accepts. This
          // lets SetDataElement reassign the field itself, not just its contents.
          case 0x00000100: types = new Type[] { typeof (SH) }; SetDataElement(ref m_CodeValue, element, types); break;
          case 0x00000102: types = new Type[] { typeof (SH) }; SetDataElement(ref m_CodingSchemeDesignator, element, types); break;
          case 0x00000103: types = new Type[] { typeof (SH) }; SetDataElement(ref m_CodingSchemeVersion, element, types); break;
          case 0x00000104: types = new Type[] { typeof (LO) }; SetDataElement(ref m_CodeMeaning, element, types); break;
          // The case order follows the field order, not numeric order. Since each case is matched
          // exactly, the order has no effect on the result.
          case 0x0000010F: types = new Type[] { typeof (CS) }; SetDataElement(ref m_ContextIdentifier, element, types); break;
          case 0x00000105: types = new Type[] { typeof (CS) }; SetDataElement(ref m_MappingResource, element, types); break;
          case 0x00000106: types = new Type[] { typeof (DT) }; SetDataElement(ref m_ContextGroupVersion, element, types); break;
          case 0x0000010B: types = new Type[] { typeof (CS) }; SetDataElement(ref m_ContextGroupExtensionFlag, element, types); break;
          case 0x00000107: types = new Type[] { typeof (DT) }; SetDataElement(ref m_ContextGroupLocalVersion, element, types); break;
          // When the same element number appears twice in the group, SetDataElement runs once for
          // each occurrence, in the order they are met.
          case 0x0000010D: types = new Type[] { typeof (UI) }; SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, types); break;
        }
      }
    }
    /// <summary>
    /// Reads only group 0x0008 from the input sequence and skips every other group. Fields with no
    /// matching input keep their current values, which are the constructor defaults on a new item.
    /// </summary>
    public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
    {
      // Reading does not clear the fields first. Calling Read on an already filled item only
      // updates the elements found in the input.
      foreach (Group group in inputMsg)
        switch (group.GroupNumber)
        {
          // Only this group number reaches ReadGroup0008. Every element this item knows lives in
          // group 0x0008.
          case 0x0008: ReadGroup0008(group); break;
        }
    } 

    /// <summary>
    /// Runs ValidateCount on each of the ten elements in field order. What counts as valid, and how
    /// a failure is reported, is defined by the data element classes.
    /// </summary>
    public void Validate()
    {
      // If ValidateCount reports a failure by throwing, the elements after the failing one are not
      // checked.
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
