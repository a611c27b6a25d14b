using System;
using System.Text;
using LorbeRio.Logger;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PetImageModule.ViewCodeSequence
{
  ///<summary>Item of the View Code Sequence (0054,0220)</summary>
  public class Item : ItemBase
  {
    //Sequence Attributes
    private SH m_CodeValue = null;
    ///<summary>Code Value (0008,0100) - Type 2</summary>
    public SH CodeValue { get { return m_CodeValue; } }
    ///<summary>Set only the first value of the TS, if any exists -
    ///use other methods to set multi-value</summary>
    ///<param name="value">Code to set</param>
    public void Set_CodeValue(String value)
    { m_CodeValue.Empty(); m_CodeValue.Count = 1; m_CodeValue[0] = value; }

    ///<summary>Get the first value of the TS</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>The first value as a String</returns>
    public String GetFirst_CodeValue(String defaultValue)
    {
      // An empty element gives back the caller's default rather than throwing. The overload
      // without a parameter throws instead.
      if (m_CodeValue.Count == 0)
        return defaultValue;
      return m_CodeValue[0];
    }
    ///<summary>Get the first value of the TS.  (Exception thrown when
    ///there is no data value).</summary>
    ///<returns>Get the first value of the TS as a String</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no data value(s) to return</exception>
    public String GetFirst_CodeValue()
    {
      // This is for callers that require a value. An element left empty by Read, or never set,
      // throws here.
      if (m_CodeValue.Count == 0)
        throw new System.ApplicationException("CodeValue is empty");
      return m_CodeValue[0];
    }

    private SH m_CodingSchemeDesignator = null;
    ///<summary>Coding Scheme Designator (0008,0102) - Type 2C</summary>
    public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
    ///<summary>Set only the first value of the TS, if any exists -
    ///use other methods to set multi-value</summary>
    ///<param name="value">Code to set</param>
    public void Set_CodingSchemeDesignator(String value)
    { m_CodingSchemeDesignator.Empty(); m_CodingSchemeDesignator.Count = 1; m_CodingSchemeDesignator[0] = value; }

    ///<summary>Get the first value of the TS</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>The first value as a String</returns>
    public String GetFirst_CodingSchemeDesignator(String defaultValue)
    {
      if (m_CodingSchemeDesignator.Count == 0)
        return defaultValue;
      return m_CodingSchemeDesignator[0];
    }
    ///<summary>Get the first value of the TS.  (Exception thrown when
    ///there is no data value).</summary>
    ///<returns>Get the first value of the TS as a String</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no data value(s) to return</exception>
    public String GetFirst_CodingSchemeDesignator()
    {
      if (m_CodingSchemeDesignator.Count == 0)
        throw new System.ApplicationException("CodingSchemeDesignator is empty");
      return m_CodingSchemeDesignator[0];
    }

    private SH m_CodingSchemeVersion = null;
    ///<summary>Coding Scheme Version (0008,0103) - Type 3</summary>
    public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
    ///<summary>Set only the first value of the TS, if any exists -
    ///use other methods to set multi-value</summary>
    ///<param name="value">Code to set</param>
    public void Set_CodingSchemeVersion(String value)
    { m_CodingSchemeVersion.Empty(); m_CodingSchemeVersion.Count = 1; m_CodingSchemeVersion[0] = value; }

    ///<summary>Get the first value of the TS</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>The first value as a String</returns>
    public String GetFirst_CodingSchemeVersion(String defaultValue)
    {
      if (m_CodingSchemeVersion.Count == 0)
        return defaultValue;
      return m_CodingSchemeVersion[0];
    }
    ///<summary>Get the first value of the TS.  (Exception thrown when
    ///there is no data value).</summary>
    ///<returns>Get the first value of the TS as a String</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no data value(s) to return</exception>
    public String GetFirst_CodingSchemeVersion()
    {
      if (m_CodingSchemeVersion.Count == 0)
        throw new System.ApplicationException("CodingSchemeVersion is empty");
      return m_CodingSchemeVersion[0];
    }

    private LO m_CodeMeaning = null;
    ///<summary>Code Meaning (0008,0104) - Type 1</summary>
    public LO CodeMeaning { get { return m_CodeMeaning; } }
    ///<summary>Set only the first value of the TS, if any exists -
    ///use other methods to set multi-value</summary>
    ///<param name="value">Code to set</param>
    public void Set_CodeMeaning(String value)
    { m_CodeMeaning.Empty(); m_CodeMeaning.Count = 1; m_CodeMeaning[0] = value; }

    ///<summary>Get the first value of the TS</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>The first value as a String</returns>
    public String GetFirst_CodeMeaning(String defaultValue)
    {
      if (m_CodeMeaning.Count == 0)
        return defaultValue;
      return m_CodeMeaning[0];
    }
    ///<summary>Get the first value of the TS.  (Exception thrown when
    ///there is no data value).</summary>
    ///<returns>Get the first value of the TS as a String</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no data value(s) to return</exception>
    public String GetFirst_CodeMeaning()
    {
      if (m_CodeMeaning.Count == 0)
        throw new System.ApplicationException("CodeMeaning is empty");
      return m_CodeMeaning[0];
    }

    private CS m_ContextIdentifier = null;
    ///<summary>Context Identifier (0008,010F) - Type 1C</summary>
    public CS ContextIdentifier { get { return m_ContextIdentifier; } }
    ///<summary>Set only the first value of the TS, if any exists -
    ///use other methods to set multi-value</summary>
    ///<param name="value">Code to set</param>
    public void Set_ContextIdentifier(String value)
    { m_ContextIdentifier.Empty(); m_ContextIdentifier.Count = 1; m_ContextIdentifier[0] = value; }

    ///<summary>Get the first value of the TS</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>The first value as a String</returns>
    public String GetFirst_ContextIdentifier(String defaultValue)
    {
      if (m_ContextIdentifier.Count == 0)
        return defaultValue;
      return m_ContextIdentifier[0];
    }
    ///<summary>Get the first value of the TS.  (Exception thrown when
    ///there is no data value).</summary>
    ///<returns>Get the first value of the TS as a String</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no data value(s) to return</exception>
    public String GetFirst_ContextIdentifier()
    {
      if (m_ContextIdentifier.Count == 0)
        throw new System.ApplicationException("ContextIdentifier is empty");
      return m_ContextIdentifier[0];
    }

    private CS m_MappingResource = null;
    ///<summary>Mapping Resource (0008,0105) - Type 1C</summary>
    public CS MappingResource { get { return m_MappingResource; } }
    ///<summary>Set only the first value of the TS, if any exists -
    ///use other methods to set multi-value</summary>
    ///<param name="value">Code to set</param>
    public void Set_MappingResource(String value)
    { m_MappingResource.Empty(); m_MappingResource.Count = 1; m_MappingResource[0] = value; }

    ///<summary>Get the first value of the TS</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>The first value as a String</returns>
    public String GetFirst_MappingResource(String defaultValue)
    {
      if (m_MappingResource.Count == 0)
        return defaultValue;
      return m_MappingResource[0];
    }
    ///<summary>Get the first value of the TS.  (Exception thrown when
    ///there is no data value).</summary>
    ///<returns>Get the first value of the TS as a String</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no data value(s) to return</exception>
    public String GetFirst_MappingResource()
    {
      if (m_MappingResource.Count == 0)
        throw new System.ApplicationException("MappingResource is empty");
      return m_MappingResource[0];
    }

    private DT m_ContextGroupVersion = null;
    ///<summary>Context Group Version (0008,0106) - Type 1C</summary>
    public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
    ///<summary>Set only the first value of the TS, if any exists -
    ///use other methods to set multi-value</summary>
    ///<param name="value">Date to set</param>
    public void Set_ContextGroupVersion(DicomDateTime value)
    { m_ContextGroupVersion.Empty(); m_ContextGroupVersion.Count = 1; m_ContextGroupVersion[0] = value; }

    ///<summary>Get the first value of the TS</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>The first value as a DateTime</returns>
    public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
    {
      if (m_ContextGroupVersion.Count == 0)
        return defaultValue;
      return m_ContextGroupVersion[0];
    }
    ///<summary>Get the first value of the TS.  (Exception thrown when
    ///there is no data value).</summary>
    ///<returns>Get the first value of the TS as a DateTime</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no data value(s) to return</exception>
    public DicomDateTime GetFirst_ContextGroupVersion()
    {
      if (m_ContextGroupVersion.Count == 0)
        throw new System.ApplicationException("ContextGroupVersion is empty");
      return m_ContextGroupVersion[0];
    }

    private CS m_ContextGroupExtensionFlag = null;
    ///<summary>Context Group Extension Flag (0008,010B) - Type 1C</summary>
    public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
    ///<summary>Set only the first value of the TS, if any exists -
    ///use other methods to set multi-value</summary>
    ///<param name="value">Code to set</param>
    public void Set_ContextGroupExtensionFlag(String value)
    { m_ContextGroupExtensionFlag.Empty(); m_ContextGroupExtensionFlag.Count = 1; m_ContextGroupExtensionFlag[0] = value; }

    ///<summary>Get the first value of the TS</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>The first value as a String</returns>
    public String GetFirst_ContextGroupExtensionFlag(String defaultValue)
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
        return defaultValue;
      return m_ContextGroupExtensionFlag[0];
    }
    ///<summary>Get the first value of the TS.  (Exception thrown when
    ///there is no data value).</summary>
    ///<returns>Get the first value of the TS as a String</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no data value(s) to return</exception>
    public String GetFirst_ContextGroupExtensionFlag()
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
        throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
      return m_ContextGroupExtensionFlag[0];
    }

    private DT m_ContextGroupLocalVersion = null;
    ///<summary>Context Group Local Version (0008,0107) - Type 1C</summary>
    public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
    ///<summary>Set only the first value of the TS, if any exists -
    ///use other methods to set multi-value</summary>
    ///<param name="value">Date to set</param>
    public void Set_ContextGroupLocalVersion(DicomDateTime value)
    { m_ContextGroupLocalVersion.Empty(); m_ContextGroupLocalVersion.Count = 1; m_ContextGroupLocalVersion[0] = value; }

    ///<summary>Get the first value of the TS</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>The first value as a DateTime</returns>
    public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
    {
      if (m_ContextGroupLocalVersion.Count == 0)
        return defaultValue;
      return m_ContextGroupLocalVersion[0];
    }
    ///<summary>Get the first value of the TS.  (Exception thrown when
    ///there is no data value).</summary>
    ///<returns>Get the first value of the TS as a DateTime</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no data value(s) to return</exception>
    public DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
      if (m_ContextGroupLocalVersion.Count == 0)
        throw new System.ApplicationException("ContextGroupLocalVersion is empty");
      return m_ContextGroupLocalVersion[0];
    }

    private UI m_ContextGroupExtensionCreatorUID = null;
    ///<summary>Context Group Extension Creator UID (0008,010D) - Type 1C</summary>
    public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
    ///<summary>Set only the first value of the TS, if any exists -
    ///use other methods to set multi-value</summary>
    ///<param name="value">Code to set</param>
    public void Set_ContextGroupExtensionCreatorUID(String value)
    { m_ContextGroupExtensionCreatorUID.Empty(); m_ContextGroupExtensionCreatorUID.Count = 1; m_ContextGroupExtensionCreatorUID[0] = value; }

    ///<summary>Get the first value of the TS</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>The first value as a String</returns>
    public String GetFirst_ContextGroupExtensionCreatorUID(String defaultValue)
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
        return defaultValue;
      return m_ContextGroupExtensionCreatorUID[0];
    }
    ///<summary>Get the first value of the TS.  (Exception thrown when
    ///there is no data value).</summary>
    ///<returns>Get the first value of the TS as a String</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no data value(s) to return</exception>
    public String GetFirst_ContextGroupExtensionCreatorUID()
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
        throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
      return m_ContextGroupExtensionCreatorUID[0];
    }

    private IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence.Collection m_ViewModifierCodeSequence = null;
    ///<summary>View Modifier Code Sequence (0054,0222) - Type 3</summary>
    public IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence.Collection ViewModifierCodeSequence { get { return m_ViewModifierCodeSequence; } }
    ///<summary>Get (or create if empty) the first item of the SQ</summary>
    ///<returns>The first item as an IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence.Item</returns>
    public IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence.Item GetAppend_ViewModifierCodeSequence()
    {
      // When the sequence is empty, this appends a new item first, so the returned item is part of
      // the collection and later edits to it are written. If there are already items, the existing
      // first item is returned and nothing is added.
      if (m_ViewModifierCodeSequence.Count == 0)
        m_ViewModifierCodeSequence.Append();
      return m_ViewModifierCodeSequence[0];
    }
    ///<summary>Get the first item of the SQ.  (Exception thrown when
    ///there is no item).</summary>
    ///<returns>Get the first item as an
    ///IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence.Item</returns>
    ///<exception cref="System.ApplicationException">When there are
    ///no item(s) to return</exception>
    public IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence.Item GetFirst_ViewModifierCodeSequence()
    {
      if (m_ViewModifierCodeSequence.Count == 0)
        throw new System.ApplicationException("ViewModifierCodeSequence is empty");
      return m_ViewModifierCodeSequence[0];
    }
    ///<summary>Get the first item of the SQ.  (Default returned when
    ///there is no item).</summary>
    ///<param name="defaultValue">The value to return if there's
    ///no data value(s) to return</param>
    ///<returns>Get the first item as an
    ///IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence.Item</returns>
    public IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence.Item GetFirst_ViewModifierCodeSequence(IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence.Item defaultValue)
    {
      // The default is returned as it is and is not appended. Changes made to it are not written
      // with this item.
      if (m_ViewModifierCodeSequence.Count == 0)
        return defaultValue;
      return m_ViewModifierCodeSequence[0];
    }

    ///<summary>Constructor</summary>
    public Item() { Create(); }
    /// <summary>
    /// Every element is built with a non-null instance and its tag here, so the getters and setters
    /// never see null. All of them start as Optional, so DoWrite writes an element only when it
    /// holds a value. That holds until a caller changes Mandatory.
    /// </summary>
    private void Create()
    {
      m_CodeValue = new SH((DicomTag)0x00080100);
      m_CodeValue.Mandatory = Mandatories.Optional;
      m_CodingSchemeDesignator = new SH((DicomTag)0x00080102);
      m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
      m_CodingSchemeVersion = new SH((DicomTag)0x00080103);
      m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
      m_CodeMeaning = new LO((DicomTag)0x00080104);
      m_CodeMeaning.Mandatory = Mandatories.Optional;
      m_ContextIdentifier = new CS((DicomTag)0x0008010F);
      m_ContextIdentifier.Mandatory = Mandatories.Optional;
      m_MappingResource = new CS((DicomTag)0x00080105);
      m_MappingResource.Mandatory = Mandatories.Optional;
      m_ContextGroupVersion = new DT((DicomTag)0x00080106);
      m_ContextGroupVersion.Mandatory = Mandatories.Optional;
      m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010B);
      m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
      m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107);
      m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
      m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010D);
      m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
      // The nested modifier sequence keeps its own Mandatory setting. This method never sets it,
      // so it stays at whatever the nested collection starts with.
      m_ViewModifierCodeSequence = new IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence.Collection();
    }

    #region Support Methods
    ///<summary>Writes the sequence item data to the stream</summary>
    ///<param name="outputSq">Sequence to write the SQ data to</param>
    public void Write(SQ outputSq)
    {
      // Each call adds a new item to outputSq, so writing the same Item twice gives two items in
      // the sequence.
      Sequence seq = outputSq.AddItem();
      DoWrite(seq);
    }

    ///<summary>Debug only - not valid for production</summary>
    public String Dump(String margin) { return "Unimplemented"; }

    ///<summary>Copies values to a new instance of the Item</summary>
    ///<param name="to">Copy to this instance</param>
    ///<returns>A copy of the Item</returns>
    public Item CopyTo(Item to)
    {
      // Every element is replaced with its own Copy, so later Set_ calls on either item do not
      // reach the other. The nested sequence is copied through its collection's Copy, item by
      // item.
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
      // This copies the nested collection's items. Whether the nested Mandatory setting goes with
      // them depends on that collection's Copy.
      to.m_ViewModifierCodeSequence = m_ViewModifierCodeSequence.Copy();
      return to;
    }
    ///<summary>Copies values to a new instance of the Item</summary>
    ///<returns>A copy of the Item</returns>
    public Object Copy() { return CopyTo(new Item()); }
    #endregion
  #region Methods
    ///<summary>Writes the dataset data to the stream in outputMsg</summary>
    ///<param name="outputMsg">Sequence to write to</param>
    public void DoWrite(Sequence outputMsg)
    {
      // Each element follows the same rule. DontSend suppresses it entirely. ReqEmpty writes it
      // even with no values, so a Type 2 tag can go out empty. Any other setting writes it only
      // when Count is above zero.
      if (m_CodeValue.Mandatory != Mandatories.DontSend)
      {
        // Replace means that if the target sequence already holds this tag, this value overwrites
        // it rather than adding a duplicate.
        if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
          outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
      }
      if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
      {
        if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
          outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
      }
      if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
          outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
      }
      if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
      {
        if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
          outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
      }
      if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
          outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
      }
      if (m_MappingResource.Mandatory != Mandatories.DontSend)
      {
        if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
          outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
      }
      if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
          outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
      }
      if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
          outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
      }
      if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
          outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
      }
      if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
          outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
      }
      // The modifier sequence uses the same send rule as the plain elements. It writes itself
      // through its collection's Write, which adds its own SQ element to outputMsg.
      if (m_ViewModifierCodeSequence.Mandatory != Mandatories.DontSend)
      {
        if (m_ViewModifierCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ViewModifierCodeSequence.Count > 0)
          m_ViewModifierCodeSequence.Write(outputMsg);
      }
    }

    ///<summary>Reads Group 8 from the dataset</summary>
    ///<param name="group">the Group to read from</param>
    private void ReadGroup0008(Group group)
    {
      // Matching uses only the element number, because Read has already sent only group 0008 here.
      // Tags this item does not hold fall through the switch and are dropped.
      foreach(DataElementBase e in group)
      {
        switch (e.Tag.Element)
        {
          case 0x00000100:  // Code Value
            Type[] SetCodeValue = {typeof(SH)};
            // SetDataElement takes the field by ref and may replace the instance built in Create.
            // The type array lists the value representations accepted for this tag.
            SetDataElement(ref m_CodeValue, e, SetCodeValue);
            break;
          case 0x00000102:  // Coding Scheme Designator
            Type[] SetCodingSchemeDesignator = {typeof(SH)};
            SetDataElement(ref m_CodingSchemeDesignator, e, SetCodingSchemeDesignator);
            break;
          case 0x00000103:  // Coding Scheme Version
            Type[] SetCodingSchemeVersion = {typeof(SH)};
            SetDataElement(ref m_CodingSchemeVersion, e, SetCodingSchemeVersion);
            break;
          case 0x00000104:  // Code Meaning
            Type[] SetCodeMeaning = {typeof(LO)};
            SetDataElement(ref m_CodeMeaning, e, SetCodeMeaning);
            break;
          case 0x0000010F:  // Context Identifier
            Type[] SetContextIdentifier = {typeof(CS)};
            SetDataElement(ref m_ContextIdentifier, e, SetContextIdentifier);
            break;
          case 0x00000105:  // Mapping Resource
            Type[] SetMappingResource = {typeof(CS)};
            SetDataElement(ref m_MappingResource, e, SetMappingResource);
            break;
          case 0x00000106:  // Context Group Version
            Type[] SetContextGroupVersion = {typeof(DT)};
            SetDataElement(ref m_ContextGroupVersion, e, SetContextGroupVersion);
            break;
          case 0x0000010B:  // Context Group Extension Flag
            Type[] SetContextGroupExtensionFlag = {typeof(CS)};
            SetDataElement(ref m_ContextGroupExtensionFlag, e, SetContextGroupExtensionFlag);
            break;
          case 0x00000107:  // Context Group Local Version
            Type[] SetContextGroupLocalVersion = {typeof(DT)};
            SetDataElement(ref m_ContextGroupLocalVersion, e, SetContextGroupLocalVersion);
            break;
          case 0x0000010D:  // Context Group Extension Creator UID
            Type[] SetContextGroupExtensionCreatorUID = {typeof(UI)};
            SetDataElement(ref m_ContextGroupExtensionCreatorUID, e, SetContextGroupExtensionCreatorUID);
            break;
        }
      }
    }
    ///<summary>Reads Group 54 from the dataset</summary>
    ///<param name="group">the Group to read from</param>
    private void ReadGroup0054(Group group)
    {
      // Only the View Modifier Code Sequence is read from group 0054. Other elements in that group
      // are skipped.
      foreach (DataElementBase e in group)
      {
        switch (e.Tag.Element)
        {
          case 0x00000222:  // View Modifier Code Sequence
            // If the element under this tag is not an SQ, it is skipped silently, and the modifier
            // sequence keeps whatever items it had.
            if (e is SQ)
              m_ViewModifierCodeSequence.Read((SQ)e);
            break;
        }
      }
    }

    ///<summary>Reads data from the specified sequence</summary>
    ///<param name="inputMsg">The sequence to read</param>
    public void Read(Sequence inputMsg)
    {
      // Groups other than 0008 and 0054 are ignored. A value that appears again in a later read
      // replaces the one read earlier.
      foreach (Group group in inputMsg)
      {
        switch (group.GroupNumber)
        {
          case 0x0008:  ReadGroup0008(group);  break;  
          case 0x0054:  ReadGroup0054(group);  break;  
        }
      }
    }
    ///<summary>Validates count for all mandatory elements</summary>
    public void Validate()
    {
      // Each element checks its own count against its own Mandatory setting. The first element
      // that fails may throw, leaving the later ones unchecked.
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
      // This goes down into every item of the nested modifier sequence.
      m_ViewModifierCodeSequence.Validate();
    }
  #endregion
  }

  ///<summary>Collection class for ViewCodeSequence</summary>
  public class Collection
  {
    ArrayList m_Items = new ArrayList();
    Mandatories m_Mandatory = Mandatories.Unspecified;
    ///<summary>Get one Item of the Sequence ViewCodeSequence</summary>
    public Item this[int index]
    {
      get {
        // Both get and set check the range, so the setter can only replace an existing slot and
        // never grows the list. Use Append to add items.
        if (index < 0 || index >= m_Items.Count)
        {
          String error = String.Format("Sequence ViewCodeSequence element #{0} does not exist",index.ToString());
          throw new System.ArgumentOutOfRangeException("index",index,error);
        }
        return (Item)m_Items[index];
      }
      set {
        if (index < 0 || index >= m_Items.Count)
        {
          String error = String.Format("Sequence ViewCodeSequence element #{0} does not exist",index.ToString());
          throw new System.ArgumentOutOfRangeException("index",index,error);
        }
        // Nothing stops a null from being stored here. Validate, Write and Copy would then fail on
        // that slot.
        m_Items[index] = value;
      }
    }
    ///<summary>Mandatory specificaiton, use to set Dataset Mandatory to DontSend, etc.</summary>
    public Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; } }
    ///<summary>Add a new Item of the Sequence ViewCodeSequence</summary>
    public Item Append()
    {
      // A new Item already has all its elements created, so it can be filled through the Set_
      // methods right away.
      Item item = new Item();
      return Append(item);
    }
    ///<summary>Adds a new item of the Sequence ViewCodeSequence</summary>
    public Item Append(Item value) { m_Items.Add(value); return value; }
    ///<summary>Gets the number of Items in the Sequence ViewCodeSequence</summary>
    public int Count { get { return m_Items.Count; } }
    ///<summary>Debug only, not valid for production</summary>
    public String Dump(String margin)
    {
      try
      {
        StringBuilder sb = new StringBuilder();
        sb.Append(margin + "ViewCodeSequence\r\n");
        int i = 0;
        // Item.Dump only returns a fixed placeholder text. The output therefore lists how many
        // items there are but not their contents.
        foreach (Item item in m_Items)
        {
          sb.Append(margin + "  Item " + i.ToString() + "\r\n");
          i++;
          sb.Append(margin + "  " + item.Dump(margin + "    "));
        }
        return sb.ToString();
      }
      catch (Exception e) {if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem,e); }
      return "*** Dump Error ***";
    }
    ///<summary>Validates all items of the Sequence ViewCodeSequence</summary>
    public void Validate()
    {
      int cnt = m_Items.Count;
      for (int i=0; i<cnt; i++)
        this[i].Validate();
    }
    ///<summary>Reads data from the specified input SQ</summary>
    ///<param name="inputSq">The DICOM SQ to read from</param>
    public void Read(SQ inputSq)
    {
      // Items are appended after any already present, so reading the same SQ twice doubles the
      // list.
      foreach (Sequence inputMsg in inputSq)
      {
        Item item = new Item();
        item.Read(inputMsg);
        m_Items.Add(item);
      }
    }
    ///<summary>Writes the data to the specified output SQ</summary>
    ///<param name="outputSq">Writes to this SQ</param>
    public void Write(SQ outputSq)
    {
      // An empty collection adds no items here, so the SQ is written with no items.
      foreach (Item item in m_Items)
      {
        item.Write(outputSq);
      }
    }
    ///<summary>Writes the data to the specified output
    ///Sequence</summary>
    ///<param name="outputMsg">Sequence to write to</param>
    public void Write(Sequence outputMsg)
    {
      // A new View Code Sequence element is built on every call. Replace then overwrites any such
      // element already in outputMsg, so items written there earlier are lost.
      SQ outputSq = new SQ((DicomTag)0x00540220);
      Write(outputSq);
      outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
    }
    ///<summary>Copies this to another instantiated collection</summary>
    ///<param name="to">the collection to copy to</param>
    ///<returns>the Copy that was made</returns>
    public Collection CopyTo(Collection to)
    {
      // Items are added after any already in the target collection, and the target's Mandatory is
      // not changed.
      foreach (Item item in m_Items)
      {
        // Each item is copied in depth through Item.Copy, so the two collections share no item
        // objects.
        to.m_Items.Add(item.Copy());
      }
      return to;
    }
    ///<summary>Copies this to another instantiated collection</summary>
    ///<returns>the Copy that was made</returns>
    public Collection Copy()
    {
      return CopyTo(new Collection());
    }
    ///<summary>Clears all items in the collection</summary>
    public void Clear() { m_Items.Clear(); }
    ///<summary>Gets an iteration specific enumerator</summary>
    public Enumerator GetEnumerator() { return new Enumerator(this); }
    ///<summary>enumerator specific for ViewCodeSequence.Item</summary>
    public class Enumerator
    {
      private int nIndex;
      private Collection m_Collection;
      ///<summary>Constructor for enumerator</summary>
      ///<param name="collection">The ViewCodeSequence.Item's to enumerate over</param>
      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        // The index starts at -1, so the first MoveNext moves to item 0. With an empty collection,
        // MoveNext returns false on the first call.
        nIndex = -1;
      }
      ///<summary>Moves the enumerator to the next item</summary>
      ///<returns>true if succesfully moved to next item</returns>
      public bool MoveNext()
      {
        // Items are looked up by index on every step and there is no version check. Appending
        // items while enumerating extends the loop, and clearing the list makes Current throw.
        nIndex++;
        return (nIndex < m_Collection.Count);
      }
      ///<summary>Gets the current Item specified by the enumerator index</summary>
      public Item Current { get { return m_Collection[nIndex]; } }
    }
  }
}
