using System;
using System.Collections;
using System.Text;
using System.Reflection;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Config.Lib;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence
{
  #region class Item
  /// <summary>
  /// Class implementing Item within its parent sequence PurposeOfReferenceCodeSequence.
  /// </summary>
  public class Item : ItemBase
  {
    SH m_CodeValue;
    /// <summary>
    /// (0008,0100) VR=SH type=1 (Code Value)
    /// </summary>
    public SH CodeValue
    {
      get
      {
        return m_CodeValue;
      }
    }
    /// <summary>Set single value to CodeValue, after emptying it.</summary>
    /// <param name="value">Desired value.</param>
    public void Set_CodeValue(string value)
    {
      // Emptying first drops any extra values, so the element holds exactly one value afterwards.
      // Count must be set to 1 before index 0 is assigned, because the slot does not exist while
      // the element is empty.
      m_CodeValue.Empty();
      m_CodeValue.Count = 1;
      m_CodeValue[0] = value;
    }
    /// <summary>Gets first element of CodeValue if it is not empty.</summary>
    /// <param name="defaultValue">if CodeValue is empty, return this default value.</param>
    /// <returns>First element of CodeValue, or defaultValue</returns>
    public string GetFirst_CodeValue(string defaultValue)
    {
      // Only an element with no values at all falls back to defaultValue. A stored value that is
      // itself empty is still returned as is.
      if (m_CodeValue.Count == 0)
        return defaultValue;
      return m_CodeValue[0];
    }
    /// <summary>Gets first element of CodeValue if it is not empty.</summary>
    /// <exception cref="System.ApplicationException">If CodeValue is empty.</exception>
    /// <returns> first element of CodeValue</returns>
    public string GetFirst_CodeValue()
    {
      // Use this overload only when the element is known to be set. Otherwise it throws, while the
      // overload with a default does not.
      if (m_CodeValue.Count == 0)
        throw new System.ApplicationException ("CodeValue is empty");
      return m_CodeValue[0];
    }
    SH m_CodingSchemeDesignator;
    /// <summary>
    /// (0008,0102) VR=SH type=1 (Coding Scheme Designator)
    /// </summary>
    public SH CodingSchemeDesignator
    {
      get
      {
        return m_CodingSchemeDesignator;
      }
    }
    /// <summary>Set single value to CodingSchemeDesignator, after emptying it.</summary>
    /// <param name="value">Desired value.</param>
    public void Set_CodingSchemeDesignator(string value)
    {
      // Emptying first guarantees exactly one value afterwards. Count has to be 1 before index 0
      // can be assigned.
      m_CodingSchemeDesignator.Empty();
      m_CodingSchemeDesignator.Count = 1;
      m_CodingSchemeDesignator[0] = value;
    }
    /// <summary>Gets first element of CodingSchemeDesignator if it is not empty.</summary>
    /// <param name="defaultValue">if CodingSchemeDesignator is empty, return this default value.</param>
    /// <returns>First element of CodingSchemeDesignator, or defaultValue</returns>
    public string GetFirst_CodingSchemeDesignator(string defaultValue)
    {
      if (m_CodingSchemeDesignator.Count == 0)
        return defaultValue;
      return m_CodingSchemeDesignator[0];
    }
    /// <summary>Gets first element of CodingSchemeDesignator if it is not empty.</summary>
    /// <exception cref="System.ApplicationException">If CodingSchemeDesignator is empty.</exception>
    /// <returns> first element of CodingSchemeDesignator</returns>
    public string GetFirst_CodingSchemeDesignator()
    {
      if (m_CodingSchemeDesignator.Count == 0)
        throw new System.ApplicationException ("CodingSchemeDesignator is empty");
      return m_CodingSchemeDesignator[0];
    }
    SH m_CodingSchemeVersion;
    /// <summary>
    /// (0008,0103) VR=SH type=1c (Coding Scheme Version)
    /// </summary>
    public SH CodingSchemeVersion
    {
      get
      {
        return m_CodingSchemeVersion;
      }
    }
    /// <summary>Set single value to CodingSchemeVersion, after emptying it.</summary>
    /// <param name="value">Desired value.</param>
    public void Set_CodingSchemeVersion(string value)
    {
      // Emptying first guarantees exactly one value afterwards. Count has to be 1 before index 0
      // can be assigned.
      m_CodingSchemeVersion.Empty();
      m_CodingSchemeVersion.Count = 1;
      m_CodingSchemeVersion[0] = value;
    }
    /// <summary>Gets first element of CodingSchemeVersion if it is not empty.</summary>
    /// <param name="defaultValue">if CodingSchemeVersion is empty, return this default value.</param>
    /// <returns>First element of CodingSchemeVersion, or defaultValue</returns>
    public string GetFirst_CodingSchemeVersion(string defaultValue)
    {
      if (m_CodingSchemeVersion.Count == 0)
        return defaultValue;
      return m_CodingSchemeVersion[0];
    }
    /// <summary>Gets first element of CodingSchemeVersion if it is not empty.</summary>
    /// <exception cref="System.ApplicationException">If CodingSchemeVersion is empty.</exception>
    /// <returns> first element of CodingSchemeVersion</returns>
    public string GetFirst_CodingSchemeVersion()
    {
      if (m_CodingSchemeVersion.Count == 0)
        throw new System.ApplicationException ("CodingSchemeVersion is empty");
      return m_CodingSchemeVersion[0];
    }
    LO m_CodeMeaning;
    /// <summary>
    /// (0008,0104) VR=LO type=1 (Code Meaning)
    /// </summary>
    public LO CodeMeaning
    {
      get
      {
        return m_CodeMeaning;
      }
    }
    /// <summary>Set single value to CodeMeaning, after emptying it.</summary>
    /// <param name="value">Desired value.</param>
    public void Set_CodeMeaning(string value)
    {
      // Emptying first guarantees exactly one value afterwards. Count has to be 1 before index 0
      // can be assigned.
      m_CodeMeaning.Empty();
      m_CodeMeaning.Count = 1;
      m_CodeMeaning[0] = value;
    }
    /// <summary>Gets first element of CodeMeaning if it is not empty.</summary>
    /// <param name="defaultValue">if CodeMeaning is empty, return this default value.</param>
    /// <returns>First element of CodeMeaning, or defaultValue</returns>
    public string GetFirst_CodeMeaning(string defaultValue)
    {
      if (m_CodeMeaning.Count == 0)
        return defaultValue;
      return m_CodeMeaning[0];
    }
    /// <summary>Gets first element of CodeMeaning if it is not empty.</summary>
    /// <exception cref="System.ApplicationException">If CodeMeaning is empty.</exception>
    /// <returns> first element of CodeMeaning</returns>
    public string GetFirst_CodeMeaning()
    {
      if (m_CodeMeaning.Count == 0)
        throw new System.ApplicationException ("CodeMeaning is empty");
      return m_CodeMeaning[0];
    }
    CS m_ContextIdentifier;
    /// <summary>
    /// (0008,010F) VR=CS type=1c (Context Identifier)
    /// </summary>
    public CS ContextIdentifier
    {
      get
      {
        return m_ContextIdentifier;
      }
    }
    /// <summary>Set single value to ContextIdentifier, after emptying it.</summary>
    /// <param name="value">Desired value.</param>
    public void Set_ContextIdentifier(string value)
    {
      // Emptying first guarantees exactly one value afterwards. Count has to be 1 before index 0
      // can be assigned.
      m_ContextIdentifier.Empty();
      m_ContextIdentifier.Count = 1;
      m_ContextIdentifier[0] = value;
    }
    /// <summary>Gets first element of ContextIdentifier if it is not empty.</summary>
    /// <param name="defaultValue">if ContextIdentifier is empty, return this default value.</param>
    /// <returns>First element of ContextIdentifier, or defaultValue</returns>
    public string GetFirst_ContextIdentifier(string defaultValue)
    {
      if (m_ContextIdentifier.Count == 0)
        return defaultValue;
      return m_ContextIdentifier[0];
    }
    /// <summary>Gets first element of ContextIdentifier if it is not empty.</summary>
    /// <exception cref="System.ApplicationException">If ContextIdentifier is empty.</exception>
    /// <returns> first element of ContextIdentifier</returns>
    public string GetFirst_ContextIdentifier()
    {
      if (m_ContextIdentifier.Count == 0)
        throw new System.ApplicationException ("ContextIdentifier is empty");
      return m_ContextIdentifier[0];
    }
    CS m_MappingResource;
    /// <summary>
    /// (0008,0105) VR=CS type=1c (Mapping Resource)
    /// </summary>
    public CS MappingResource
    {
      get
      {
        return m_MappingResource;
      }
    }
    /// <summary>Set single value to MappingResource, after emptying it.</summary>
    /// <param name="value">Desired value.</param>
    public void Set_MappingResource(string value)
    {
      // Emptying first guarantees exactly one value afterwards. Count has to be 1 before index 0
      // can be assigned.
      m_MappingResource.Empty();
      m_MappingResource.Count = 1;
      m_MappingResource[0] = value;
    }
    /// <summary>Gets first element of MappingResource if it is not empty.</summary>
    /// <param name="defaultValue">if MappingResource is empty, return this default value.</param>
    /// <returns>First element of MappingResource, or defaultValue</returns>
    public string GetFirst_MappingResource(string defaultValue)
    {
      if (m_MappingResource.Count == 0)
        return defaultValue;
      return m_MappingResource[0];
    }
    /// <summary>Gets first element of MappingResource if it is not empty.</summary>
    /// <exception cref="System.ApplicationException">If MappingResource is empty.</exception>
    /// <returns> first element of MappingResource</returns>
    public string GetFirst_MappingResource()
    {
      if (m_MappingResource.Count == 0)
        throw new System.ApplicationException ("MappingResource is empty");
      return m_MappingResource[0];
    }
    DT m_ContextGroupVersion;
    /// <summary>
    /// (0008,0106) VR=DT type=1c (Context Group Version)
    /// </summary>
    public DT ContextGroupVersion
    {
      get
      {
        return m_ContextGroupVersion;
      }
    }
    /// <summary>Set single value to ContextGroupVersion, after emptying it.</summary>
    /// <param name="value">Desired value.</param>
    public void Set_ContextGroupVersion(DicomDateTime value)
    {
      // Emptying first guarantees exactly one value afterwards. Count has to be 1 before index 0
      // can be assigned.
      m_ContextGroupVersion.Empty();
      m_ContextGroupVersion.Count = 1;
      m_ContextGroupVersion[0] = value;
    }
    /// <summary>Gets first element of ContextGroupVersion if it is not empty.</summary>
    /// <param name="defaultValue">if ContextGroupVersion is empty, return this default value.</param>
    /// <returns>First element of ContextGroupVersion, or defaultValue</returns>
    public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
    {
      if (m_ContextGroupVersion.Count == 0)
        return defaultValue;
      return m_ContextGroupVersion[0];
    }
    /// <summary>Gets first element of ContextGroupVersion if it is not empty.</summary>
    /// <exception cref="System.ApplicationException">If ContextGroupVersion is empty.</exception>
    /// <returns> first element of ContextGroupVersion</returns>
    public DicomDateTime GetFirst_ContextGroupVersion()
    {
      if (m_ContextGroupVersion.Count == 0)
        throw new System.ApplicationException ("ContextGroupVersion is empty");
      return m_ContextGroupVersion[0];
    }
    CS m_ContextGroupExtensionFlag;
    /// <summary>
    /// (0008,010B) VR=CS type=1c (Context Group Extension Flag)
    /// </summary>
    public CS ContextGroupExtensionFlag
    {
      get
      {
        return m_ContextGroupExtensionFlag;
      }
    }
    /// <summary>Set single value to ContextGroupExtensionFlag, after emptying it.</summary>
    /// <param name="value">Desired value.</param>
    public void Set_ContextGroupExtensionFlag(string value)
    {
      // Emptying first guarantees exactly one value afterwards. Count has to be 1 before index 0
      // can be assigned.
      m_ContextGroupExtensionFlag.Empty();
      m_ContextGroupExtensionFlag.Count = 1;
      m_ContextGroupExtensionFlag[0] = value;
    }
    /// <summary>Gets first element of ContextGroupExtensionFlag if it is not empty.</summary>
    /// <param name="defaultValue">if ContextGroupExtensionFlag is empty, return this default value.</param>
    /// <returns>First element of ContextGroupExtensionFlag, or defaultValue</returns>
    public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
        return defaultValue;
      return m_ContextGroupExtensionFlag[0];
    }
    /// <summary>Gets first element of ContextGroupExtensionFlag if it is not empty.</summary>
    /// <exception cref="System.ApplicationException">If ContextGroupExtensionFlag is empty.</exception>
    /// <returns> first element of ContextGroupExtensionFlag</returns>
    public string GetFirst_ContextGroupExtensionFlag()
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
        throw new System.ApplicationException ("ContextGroupExtensionFlag is empty");
      return m_ContextGroupExtensionFlag[0];
    }
    DT m_ContextGroupLocalVersion;
    /// <summary>
    /// (0008,0107) VR=DT type=1c (Context Group Local Version)
    /// </summary>
    public DT ContextGroupLocalVersion
    {
      get
      {
        return m_ContextGroupLocalVersion;
      }
    }
    /// <summary>Set single value to ContextGroupLocalVersion, after emptying it.</summary>
    /// <param name="value">Desired value.</param>
    public void Set_ContextGroupLocalVersion(DicomDateTime value)
    {
      // Emptying first guarantees exactly one value afterwards. Count has to be 1 before index 0
      // can be assigned.
      m_ContextGroupLocalVersion.Empty();
      m_ContextGroupLocalVersion.Count = 1;
      m_ContextGroupLocalVersion[0] = value;
    }
    /// <summary>Gets first element of ContextGroupLocalVersion if it is not empty.</summary>
    /// <param name="defaultValue">if ContextGroupLocalVersion is empty, return this default value.</param>
    /// <returns>First element of ContextGroupLocalVersion, or defaultValue</returns>
    public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
    {
      if (m_ContextGroupLocalVersion.Count == 0)
        return defaultValue;
      return m_ContextGroupLocalVersion[0];
    }
    /// <summary>Gets first element of ContextGroupLocalVersion if it is not empty.</summary>
    /// <exception cref="System.ApplicationException">If ContextGroupLocalVersion is empty.</exception>
    /// <returns> first element of ContextGroupLocalVersion</returns>
    public DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
      if (m_ContextGroupLocalVersion.Count == 0)
        throw new System.ApplicationException ("ContextGroupLocalVersion is empty");
      return m_ContextGroupLocalVersion[0];
    }
    UI m_ContextGroupExtensionCreatorUID;
    /// <summary>
    /// (0008,010D) VR=UI type=1c (Context Group Extension Creator UID)
    /// </summary>
    public UI ContextGroupExtensionCreatorUID
    {
      get
      {
        return m_ContextGroupExtensionCreatorUID;
      }
    }
    /// <summary>Set single value to ContextGroupExtensionCreatorUID, after emptying it.</summary>
    /// <param name="value">Desired value.</param>
    public void Set_ContextGroupExtensionCreatorUID(string value)
    {
      // Emptying first guarantees exactly one value afterwards. Count has to be 1 before index 0
      // can be assigned.
      m_ContextGroupExtensionCreatorUID.Empty();
      m_ContextGroupExtensionCreatorUID.Count = 1;
      m_ContextGroupExtensionCreatorUID[0] = value;
    }
    /// <summary>Gets first element of ContextGroupExtensionCreatorUID if it is not empty.</summary>
    /// <param name="defaultValue">if ContextGroupExtensionCreatorUID is empty, return this default value.</param>
    /// <returns>First element of ContextGroupExtensionCreatorUID, or defaultValue</returns>
    public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
        return defaultValue;
      return m_ContextGroupExtensionCreatorUID[0];
    }
    /// <summary>Gets first element of ContextGroupExtensionCreatorUID if it is not empty.</summary>
    /// <exception cref="System.ApplicationException">If ContextGroupExtensionCreatorUID is empty.</exception>
    /// <returns> first element of ContextGroupExtensionCreatorUID</returns>
    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
        throw new System.ApplicationException ("ContextGroupExtensionCreatorUID is empty");
      return m_ContextGroupExtensionCreatorUID[0];
    }
    /// <summary>
    /// Create Item.
    /// </summary>
    public Item()
    {
      // All fields are created here, so the getters never return null for a newly built Item.
      Create ();
    }
    /// <summary>
    /// Create Item.
    /// </summary>
    void Create ()
    {
      {
        // Each element is bound to its own tag here. DoWrite and ReadGroup0008 rely on these tags
        // matching the element numbers used in the switch.
        m_CodeValue = new SH (new DicomTag (0x0008,0x0100));
        // Every element starts as Optional, so DoWrite writes it only after it holds a value.
        m_CodeValue.Mandatory = Mandatories.Optional;
      }
      {
        m_CodingSchemeDesignator = new SH (new DicomTag (0x0008,0x0102));
        m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
      }
      {
        m_CodingSchemeVersion = new SH (new DicomTag (0x0008,0x0103));
        m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
      }
      {
        m_CodeMeaning = new LO (new DicomTag (0x0008,0x0104));
        m_CodeMeaning.Mandatory = Mandatories.Optional;
      }
      {
        m_ContextIdentifier = new CS (new DicomTag (0x0008,0x010F));
        m_ContextIdentifier.Mandatory = Mandatories.Optional;
      }
      {
        m_MappingResource = new CS (new DicomTag (0x0008,0x0105));
        m_MappingResource.Mandatory = Mandatories.Optional;
      }
      {
        m_ContextGroupVersion = new DT (new DicomTag (0x0008,0x0106));
        m_ContextGroupVersion.Mandatory = Mandatories.Optional;
      }
      {
        m_ContextGroupExtensionFlag = new CS (new DicomTag (0x0008,0x010B));
        m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
      }
      {
        m_ContextGroupLocalVersion = new DT (new DicomTag (0x0008,0x0107));
        m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
      }
      {
        m_ContextGroupExtensionCreatorUID = new UI (new DicomTag (0x0008,0x010D));
        m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
      }
    }
    /// <summary>Write itself into DICOM dataset</summary>
    /// <param name="outputSq">Write itself into this sequence as new item.</param>
    public void Write(SQ outputSq)
    {
      // Every call appends a fresh item to outputSq. Writing the same Item twice yields two
      // identical items in the sequence, not one.
      Sequence outputMsg = outputSq.AddItem();
      DoWrite (outputMsg);
    }
    /// <summary>
    /// Dump Item to string.
    /// </summary>
    /// <param name="margin">
    /// Indentation string, generally is a series of blank characters.</param>
    /// <returns>Dumped information.</returns>
    public string Dump(string margin)
    {
      return "Unimplemented";
    }
    /// <summary>
    /// Create a deep copy of this object.
    /// </summary>
    /// <param name="to">copy to this object.</param>
    /// <returns>Deep copyed object.</returns>
    public Item CopyTo(Item to)
    {
      // Every field of to is replaced by a copy of the matching field here. Whatever to held
      // before, including values set on it, is discarded.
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
    /// Create a deep copy of this object.
    /// </summary>
    /// <returns>Deep copyed object.</returns>
    public Object Copy()
    {
      // Create runs in the new Item's constructor, and its fields are then overwritten by CopyTo.
      return CopyTo(new Item());
    }
    /// <summary>
    /// Write the item into a dicom message.
    /// </summary>
    /// <param name="outputMsg">The message into which the sequence item will be writen.</param>
    public void DoWrite(Sequence outputMsg)
    {
      // An element is skipped entirely when marked DontSend. Otherwise it is written if it holds
      // at least one value, or even when empty if it is marked ReqEmpty. With the Optional marking
      // set in Create, an element that was never set or read is left out of the output. Replace
      // means an element with the same tag already in outputMsg is overwritten rather than
      // duplicated. The same rule is repeated for every element below.
      if (m_CodeValue.Mandatory != Mandatories.DontSend)
        if (m_CodeValue.Mandatory == Mandatories.ReqEmpty ||
            m_CodeValue.Count > 0)
          outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
      if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
        if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ||
            m_CodingSchemeDesignator.Count > 0)
          outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
      if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
        if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ||
            m_CodingSchemeVersion.Count > 0)
          outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
      if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
        if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ||
            m_CodeMeaning.Count > 0)
          outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
      if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
        if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ||
            m_ContextIdentifier.Count > 0)
          outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
      if (m_MappingResource.Mandatory != Mandatories.DontSend)
        if (m_MappingResource.Mandatory == Mandatories.ReqEmpty ||
            m_MappingResource.Count > 0)
          outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
      if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
        if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ||
            m_ContextGroupVersion.Count > 0)
          outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
      if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
        if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ||
            m_ContextGroupExtensionFlag.Count > 0)
          outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
      if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
        if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ||
            m_ContextGroupLocalVersion.Count > 0)
          outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
      if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
        if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ||
            m_ContextGroupExtensionCreatorUID.Count > 0)
          outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
    }
    /// <summary>
    /// Only the element number is switched on, because Read passes only group 0x0008 here. Elements
    /// with numbers not listed are ignored without error. Each case passes the field by ref
    /// together with the list of data element classes accepted for it, so the field may be replaced
    /// by the element that was read.
    /// </summary>
    void ReadGroup0008(Group group)
    {
      foreach (DataElementBase dataElement in group)
        switch (dataElement.Tag.Element)
        {
          // Code Value (0008,0100).
          case 0x0100:
            Type[] numArray1 = {
              typeof (SH)
            };
            SetDataElement(ref m_CodeValue, dataElement, numArray1);
            break;
          case 0x0102:
            Type[] numArray2 = {
              typeof (SH)
            };
            SetDataElement(ref m_CodingSchemeDesignator, dataElement, numArray2);
            break;
          case 0x0103:
            Type[] numArray3 = {
              typeof (SH)
            };
            SetDataElement(ref m_CodingSchemeVersion, dataElement, numArray3);
            break;
          case 0x0104:
            Type[] numArray4 = {
              typeof (LO)
            };
            SetDataElement(ref m_CodeMeaning, dataElement, numArray4);
            break;
          // The cases follow no numeric order. For example, 0x010F comes before 0x0105, and each
          // number must match the tag given in Create.
          case 0x010F:
            Type[] numArray5 = {
              typeof (CS)
            };
            SetDataElement(ref m_ContextIdentifier, dataElement, numArray5);
            break;
          case 0x0105:
            Type[] numArray6 = {
              typeof (CS)
            };
            SetDataElement(ref m_MappingResource, dataElement, numArray6);
            break;
          case 0x0106:
            Type[] numArray7 = {
              typeof (DT)
            };
            SetDataElement(ref m_ContextGroupVersion, dataElement, numArray7);
            break;
          case 0x010B:
            Type[] numArray8 = {
              typeof (CS)
            };
            SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, numArray8);
            break;
          case 0x0107:
            Type[] numArray9 = {
              typeof (DT)
            };
            SetDataElement(ref m_ContextGroupLocalVersion, dataElement, numArray9);
            break;
          case 0x010D:
            Type[] numArray10 = {
              typeof (UI)
            };
            SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, numArray10);
            break;
        }
    }
    /// <summary>Fill contents(module's attributes) from SQ dataset.</summary>
    /// <param name="inputMsg">SQ dataset to read attributes.</param>
    public void Read(Sequence inputMsg)
    {
      // Groups other than 0x0008 are ignored. Fields are not emptied first, so any element absent
      // from inputMsg keeps whatever value the item already had.
      foreach (Group group in inputMsg)
        switch (group.GroupNumber)
        {
          case 0x0008:
            // Group 0x0008 holds every element this item reads, so it is the only group handled.
            ReadGroup0008 (group);
            break;
        }
    }
    /// <summary>Make sure module is valid (meet the condition of type 1 and 2S/1S attribute).</summary>
    public void Validate ()
    {
      // Each element checks its own value count. The items are checked in field order, so the
      // first failing element stops the rest.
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
  };
  #endregion
  #region class Collection
  /// <summary>
  /// Sequence itself which might contain zero or several items.
  /// </summary>
  public class Collection
  {
    ArrayList m_Items = new ArrayList ();
    /// <summary>Get/Set Item at index.</summary>
    /// <param name="index">Zero based index of item.</param>
    /// <exception cref="System.ArgumentOutOfRangeException">The index is out of valid range.</exception>
    public Item this [int index]
    {
      get
      {
        // The indexer never grows the list. Index must be between 0 and Count - 1, and new items
        // are added only through Append.
        if (index < 0 || index >= m_Items.Count)
        {
          string s = string.Format(
            "Sequence PurposeOfReferenceCodeSequence element #{0} does not exist",
            index.ToString ());
          throw new ArgumentOutOfRangeException (
            "index", index, s);
        }
        return (Item) m_Items [index];
      }
      set
      {
        // Assignment only replaces an existing item. An index equal to Count is rejected instead
        // of appending.
        if (index < 0 || index >= m_Items.Count)
        {
          string s = string.Format(
            "Sequence PurposeOfReferenceCodeSequence element #{0} does not exist",
            index.ToString ());
          throw new ArgumentOutOfRangeException (
            "index", index, s);
        }
        m_Items [index] = value;
      }
    }
    /// <summary>
    /// The collection's Mandatory starts as Unspecified and is only stored here. The Write methods
    /// shown do not consult it.
    /// </summary>
    Mandatories m_Mandatory = Mandatories.Unspecified;
    /// <summary>Mandatory condition of the collection.</summary>
    public Mandatories Mandatory
    {
      get
      {
        return m_Mandatory;
      }
      set
      {
        m_Mandatory = value;
      }
    }
    /// <summary>
    /// Create a new item and add it to items.
    /// </summary>
    public Item Append ()
    {
      // The new item is both stored and returned, so callers can fill it in after it is already
      // part of the collection.
      Item item = new Item ();
      return Append (item);
    }
    /// <summary>
    /// Add a new item into the collection.
    /// </summary>
    /// <param name="value">Value of the new item.</param>
    /// <returns>Appended item value</returns>
    public Item Append (Item value)
    {
      // The same Item instance is stored, not a copy. Later changes made through the caller's
      // reference show up in the collection.
      m_Items.Add (value);
      return value;
    }
    /// <summary>
    /// The amount of items.
    /// </summary>
    public int Count
    {
      get
      {
        return m_Items.Count;
      }
    }
    /// <summary>
    /// Dump PurposeOfReferenceCodeSequence to string.
    /// </summary>
    /// <param name="margin">
    /// Indentation string, generally is a series of blank characters.</param>
    /// <returns>Dumped information.</returns>
    public string Dump(string margin)
    {
      string s;
      try
      {
        StringBuilder sb = new StringBuilder ();
        sb.Append (margin + "PurposeOfReferenceCodeSequence\r\n");
        // Item numbers in the dump start at 0, matching the indexer.
        int item = 0;
        foreach (Item i in m_Items)
        {
          sb.Append (margin + "  Item " + item.ToString () + "\r\n");
          item++;
          sb.Append (margin + "  " + i.Dump (margin + "    "));
        }
        s = sb.ToString();
      }
      catch (Exception e)
      {
        // Any failure while dumping is logged when the Error level is enabled. The caller then
        // gets a fixed marker string instead of an exception.
        if (LogInfo.Subsystem.CheckLevel (LogLevel.Error))
          LogMsg.Error (LogInfo.Subsystem, e);
        s = "*** Dump Error ***";
      }
      return s;
    }
    /// <summary>Make sure collection is valid (meet the condition of type 1 and 2S/1S attribute).</summary>
    public void Validate ()
    {
      // The count is taken once before the loop. Each item is reached through the range-checked
      // indexer.
      for (int index = m_Items.Count, i = 0; i < index; ++i)
        this[i].Validate();
    }
    /// <summary>Fill contents(attributes) from SQ dataset.</summary>
    /// <param name="inputSq">SQ dataset to read attributes.</param>
    public void Read (SQ inputSq)
    {
      // Items are appended to the existing list, not substituted for it. Reading twice into the
      // same collection doubles its contents, so call Clear first when a fresh load is wanted.
      foreach (Sequence sequence in inputSq)
      {
        Item item;
        item = new Item ();
        item.Read (sequence);
        m_Items.Add (item);
      }
    }
    /// <summary>Write itself into DICOM dataset</summary>
    /// <param name="outputSq">Write itself into this sequence as new item.</param>
    public void Write (SQ outputSq)
    {
      // Items are written in list order, each as a new item of outputSq, so outputSq should not
      // already hold this collection's items.
      foreach (Item i in m_Items)
      {
        i.Write (outputSq);
      }
    }
    /// <summary>
    /// Write the collection into the set.
    /// </summary>
    /// <param name="outputMsg">Write into which message.</param>
    public void Write(Sequence outputMsg)
    {
      // The sequence is always written under tag (0040,A170). It is added even when the collection
      // has no items, in which case an empty sequence replaces any existing element with that tag.
      SQ sq = new SQ (new DicomTag (0x0040, 0xA170));
      Write (sq);
      outputMsg.Add (sq, Sequence.DupFlag.Replace);
    }
    /// <summary>
    /// Create a deep copy of this object.
    /// </summary>
    /// <param name="to">copy to this object.</param>
    /// <returns>Deep copyed object.</returns>
    public Collection CopyTo(Collection to)
    {
      // Items are appended to whatever to already holds. For an exact copy, to must be empty. Each
      // item is copied through Item.Copy, so the two collections do not share Item objects.
      foreach (Item i in m_Items)
        to.m_Items.Add (i.Copy ());
      return to;
    }
    /// <summary>
    /// Create a deep copy of this object.
    /// </summary>
    /// <returns>Deep copyed object.</returns>
    public Collection Copy()
    {
      return CopyTo (new Collection ());
    }
    /// <summary>
    /// Clear the collection
    /// </summary>
    public void Clear()
    {
      // Only the item list is cleared. The Mandatory setting is kept.
      this.m_Items.Clear();
    }
    /// <summary>
    /// Get an enumerator over the items.
    /// </summary>
    /// <returns>Enumerator for this collection.</returns>
    public Enumerator GetEnumerator()
    {
      // A new enumerator is created on each call, so each foreach starts at the first item.
      return new Enumerator (this);
    }
    /// <summary>
    /// Implement enumerator for collection.
    /// </summary>
    public class Enumerator
    {
      /// <summary>
      /// Holds the position of the current item. It is only valid between 0 and Count - 1 after a
      /// successful MoveNext.
      /// </summary>
      int nIndex;
      Collection m_Collection;
      /// <summary>
      /// Create a enumerator for collection.
      /// </summary>
      /// <param name="collection">Item list.</param>
      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        // The position starts at -1, so MoveNext must be called once before Current is valid.
        // Reading Current before that, or after MoveNext returned false, goes through the indexer
        // and throws ArgumentOutOfRangeException.
        nIndex = -1;
      }
      /// <summary>
      /// Move to next item.
      /// </summary>
      /// <returns>True while an item is available.</returns>
      public bool MoveNext()
      {
        nIndex ++;
        // Count is read on every step, so items appended during enumeration are visited. Items
        // removed by Clear end the loop early.
        return nIndex < m_Collection.Count;
      }
      /// <summary>
      /// Get current item pointed by the enumerator.
      /// </summary>
      public Item Current
      {
        get
        {
          return m_Collection[nIndex];
        }
      }
    }
  };
  #endregion
}
