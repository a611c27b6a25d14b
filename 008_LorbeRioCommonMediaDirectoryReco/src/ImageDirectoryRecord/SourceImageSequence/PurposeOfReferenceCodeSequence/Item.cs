/*
 * Holds the ten group-0x0008 code attributes of one sequence item, each as its own data element,
 * and moves them between this object and a Sequence. The constructor builds every element with its
 * tag and an Optional flag. Callers then fill values through the Set_ methods or through Read, and
 * read them back through the GetFirst_ overloads. Write adds a new item to an SQ and lets DoWrite
 * emit the elements, using each element's Mandatory flag and value count to decide what goes out.
 * Copy and CopyTo move every element's Copy() result into another Item, and Validate runs each
 * element's count check.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Schema;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;
namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence.PurposeOfReferenceCodeSequence {
  public class Item : ItemBase {
    /// <summary>
    /// Like the other nine element fields, this is assigned in Create and may be swapped out by
    /// CopyTo or by SetDataElement during Read, so code should not keep a reference to it across
    /// those calls.
    /// </summary>
    private SH m_CodeValue;
    /// <summary>
    /// CodeValue.  
    /// </summary>
    public SH CodeValue {
      get {
        return m_CodeValue;
      }
    }
    /// <summary>
    /// Replaces whatever the element held with the single given value: Empty runs first, then Count
    /// is set to 1 so that slot 0 exists before it is assigned. The other Set_ methods follow the
    /// same three steps.
    /// </summary>
    public void Set_CodeValue(string value)
    {
      this.m_CodeValue.Empty();
      this.m_CodeValue.Count = 1;
      this.m_CodeValue[0] = value;
    }
    /// <summary>
    /// Returns only the first value and never throws on an empty element, e.g. with Count 0,
    /// GetFirst_CodeValue("none") gives "none", and after Set_CodeValue("A") it gives "A".
    /// </summary>
    public string GetFirst_CodeValue(string defaultValue)
    {
      if(this.m_CodeValue.Count == 0) {
        return defaultValue;
      }
      return this.m_CodeValue[0];
    }
    /// <summary>
    /// Same lookup as the overload above, but an element with no values raises ApplicationException
    /// instead of returning a fallback, so call it only when a value is required.
    /// </summary>
    public string GetFirst_CodeValue()
    {
      if(this.m_CodeValue.Count == 0) {
        throw new ApplicationException("CodeValue is empty");
      }
      return this.m_CodeValue[0];
    }
    private SH m_CodingSchemeDesignator;
    /// <summary>
    /// CodingSchemeDesignator.  
    /// </summary>
    public SH CodingSchemeDesignator {
      get {
        return m_CodingSchemeDesignator;
      }
    }
    public void Set_CodingSchemeDesignator(string value)
    {
      this.m_CodingSchemeDesignator.Empty();
      this.m_CodingSchemeDesignator.Count = 1;
      this.m_CodingSchemeDesignator[0] = value;
    }
    public string GetFirst_CodingSchemeDesignator(string defaultValue)
    {
      if(this.m_CodingSchemeDesignator.Count == 0) {
        return defaultValue;
      }
      return this.m_CodingSchemeDesignator[0];
    }
    public string GetFirst_CodingSchemeDesignator()
    {
      if(this.m_CodingSchemeDesignator.Count == 0) {
        throw new ApplicationException("CodingSchemeDesignator is empty");
      }
      return this.m_CodingSchemeDesignator[0];
    }
    private SH m_CodingSchemeVersion;
    /// <summary>
    /// CodingSchemeVersion.  
    /// </summary>
    public SH CodingSchemeVersion {
      get {
        return m_CodingSchemeVersion;
      }
    }
    public void Set_CodingSchemeVersion(string value)
    {
      this.m_CodingSchemeVersion.Empty();
      this.m_CodingSchemeVersion.Count = 1;
      this.m_CodingSchemeVersion[0] = value;
    }
    public string GetFirst_CodingSchemeVersion(string defaultValue)
    {
      if(this.m_CodingSchemeVersion.Count == 0) {
        return defaultValue;
      }
      return this.m_CodingSchemeVersion[0];
    }
    public string GetFirst_CodingSchemeVersion()
    {
      if(this.m_CodingSchemeVersion.Count == 0) {
        throw new ApplicationException("CodingSchemeVersion is empty");
      }
      return this.m_CodingSchemeVersion[0];
    }
    private LO m_CodeMeaning;
    /// <summary>
    /// CodeMeaning.  
    /// </summary>
    public LO CodeMeaning {
      get {
        return m_CodeMeaning;
      }
    }
    public void Set_CodeMeaning(string value)
    {
      this.m_CodeMeaning.Empty();
      this.m_CodeMeaning.Count = 1;
      this.m_CodeMeaning[0] = value;
    }
    public string GetFirst_CodeMeaning(string defaultValue)
    {
      if(this.m_CodeMeaning.Count == 0) {
        return defaultValue;
      }
      return this.m_CodeMeaning[0];
    }
    public string GetFirst_CodeMeaning()
    {
      if(this.m_CodeMeaning.Count == 0) {
        throw new ApplicationException("CodeMeaning is empty");
      }
      return this.m_CodeMeaning[0];
    }
    private CS m_ContextIdentifier;
    /// <summary>
    /// ContextIdentifier.  
    /// </summary>
    public CS ContextIdentifier {
      get {
        return m_ContextIdentifier;
      }
    }
    public void Set_ContextIdentifier(string value)
    {
      this.m_ContextIdentifier.Empty();
      this.m_ContextIdentifier.Count = 1;
      this.m_ContextIdentifier[0] = value;
    }
    public string GetFirst_ContextIdentifier(string defaultValue)
    {
      if(this.m_ContextIdentifier.Count == 0) {
        return defaultValue;
      }
      return this.m_ContextIdentifier[0];
    }
    public string GetFirst_ContextIdentifier()
    {
      if(this.m_ContextIdentifier.Count == 0) {
        throw new ApplicationException("ContextIdentifier is empty");
      }
      return this.m_ContextIdentifier[0];
    }
    private CS m_MappingResource;
    /// <summary>
    /// MappingResource.  
    /// </summary>
    public CS MappingResource {
      get {
        return m_MappingResource;
      }
    }
    public void Set_MappingResource(string value)
    {
      this.m_MappingResource.Empty();
      this.m_MappingResource.Count = 1;
      this.m_MappingResource[0] = value;
    }
    public string GetFirst_MappingResource(string defaultValue)
    {
      if(this.m_MappingResource.Count == 0) {
        return defaultValue;
      }
      return this.m_MappingResource[0];
    }
    public string GetFirst_MappingResource()
    {
      if(this.m_MappingResource.Count == 0) {
        throw new ApplicationException("MappingResource is empty");
      }
      return this.m_MappingResource[0];
    }
    private DT m_ContextGroupVersion;
    /// <summary>
    /// ContextGroupVersion.  
    /// </summary>
    public DT ContextGroupVersion {
      get {
        return m_ContextGroupVersion;
      }
    }
    /// <summary>
    /// The two DT elements take and return DicomDateTime values rather than strings, but otherwise
    /// follow the same set and get pattern as the string elements.
    /// </summary>
    public void Set_ContextGroupVersion(DicomDateTime value)
    {
      this.m_ContextGroupVersion.Empty();
      this.m_ContextGroupVersion.Count = 1;
      this.m_ContextGroupVersion[0] = value;
    }
    public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
    {
      if(this.m_ContextGroupVersion.Count == 0) {
        return defaultValue;
      }
      return this.m_ContextGroupVersion[0];
    }
    public DicomDateTime GetFirst_ContextGroupVersion()
    {
      if(this.m_ContextGroupVersion.Count == 0) {
        throw new ApplicationException("ContextGroupVersion is empty");
      }
      return this.m_ContextGroupVersion[0];
    }
    private CS m_ContextGroupExtensionFlag;
    /// <summary>
    /// ContextGroupExtensionFlag.  
    /// </summary>
    public CS ContextGroupExtensionFlag {
      get {
        return m_ContextGroupExtensionFlag;
      }
    }
    public void Set_ContextGroupExtensionFlag(string value)
    {
      this.m_ContextGroupExtensionFlag.Empty();
      this.m_ContextGroupExtensionFlag.Count = 1;
      this.m_ContextGroupExtensionFlag[0] = value;
    }
    public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
    {
      if(this.m_ContextGroupExtensionFlag.Count == 0) {
        return defaultValue;
      }
      return this.m_ContextGroupExtensionFlag[0];
    }
    public string GetFirst_ContextGroupExtensionFlag()
    {
      if(this.m_ContextGroupExtensionFlag.Count == 0) {
        throw new ApplicationException("ContextGroupExtensionFlag is empty");
      }
      return this.m_ContextGroupExtensionFlag[0];
    }
    private DT m_ContextGroupLocalVersion;
    /// <summary>
    /// ContextGroupLocalVersion.  
    /// </summary>
    public DT ContextGroupLocalVersion {
      get {
        return m_ContextGroupLocalVersion;
      }
    }
    public void Set_ContextGroupLocalVersion(DicomDateTime value)
    {
      this.m_ContextGroupLocalVersion.Empty();
      this.m_ContextGroupLocalVersion.Count = 1;
      this.m_ContextGroupLocalVersion[0] = value;
    }
    public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
    {
      if(this.m_ContextGroupLocalVersion.Count == 0) {
        return defaultValue;
      }
      return this.m_ContextGroupLocalVersion[0];
    }
    public DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
      if(this.m_ContextGroupLocalVersion.Count == 0) {
        throw new ApplicationException("ContextGroupLocalVersion is empty");
      }
      return this.m_ContextGroupLocalVersion[0];
    }
    private UI m_ContextGroupExtensionCreatorUID;
    /// <summary>
    /// ContextGroupExtensionCreatorUID.  
    /// </summary>
    public UI ContextGroupExtensionCreatorUID {
      get {
        return m_ContextGroupExtensionCreatorUID;
      }
    }
    public void Set_ContextGroupExtensionCreatorUID(string value)
    {
      this.m_ContextGroupExtensionCreatorUID.Empty();
      this.m_ContextGroupExtensionCreatorUID.Count = 1;
      this.m_ContextGroupExtensionCreatorUID[0] = value;
    }
    public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
    {
      if(this.m_ContextGroupExtensionCreatorUID.Count == 0) {
        return defaultValue;
      }
      return this.m_ContextGroupExtensionCreatorUID[0];
    }
    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
      if(this.m_ContextGroupExtensionCreatorUID.Count == 0) {
        throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
      }
      return this.m_ContextGroupExtensionCreatorUID[0];
    }
    /// <summary>
    /// Create must run before any accessor is used. Otherwise every element field is null and each
    /// Set_, GetFirst_, DoWrite or Validate call would throw NullReferenceException.
    /// </summary>
    public Item() : base()
    {
      this.Create();
    }
    /// <summary>
    /// Gives each element its DICOM tag, all in group 0x0008, and marks it Optional. With Optional,
    /// DoWrite sends an element only when it holds at least one value. Setting Mandatory to
    /// ReqEmpty would make it go out even when empty, and DontSend would suppress it entirely.
    /// </summary>
    private void Create()
    {
      m_CodeValue = new SH(new DicomTag(0x0008, 0x0100));
      m_CodeValue.Mandatory = Mandatories.Optional;
      m_CodingSchemeDesignator = new SH(new DicomTag(0x0008, 0x0102));
      m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
      m_CodingSchemeVersion = new SH(new DicomTag(0x0008, 0x0103));
      m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
      m_CodeMeaning = new LO(new DicomTag(0x0008, 0x0104));
      m_CodeMeaning.Mandatory = Mandatories.Optional;
      m_ContextIdentifier = new CS(new DicomTag(0x0008, 0x010F));
      m_ContextIdentifier.Mandatory = Mandatories.Optional;
      m_MappingResource = new CS(new DicomTag(0x0008, 0x0105));
      m_MappingResource.Mandatory = Mandatories.Optional;
      m_ContextGroupVersion = new DT(new DicomTag(0x0008, 0x0106));
      m_ContextGroupVersion.Mandatory = Mandatories.Optional;
      m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008, 0x010B));
      m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
      m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008, 0x0107));
      m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
      m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010D));
      m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
    }
    /// <summary>
    /// Each call appends a fresh item to outputSq through AddItem and fills it, so writing the same
    /// Item twice produces two items in the sequence.
    /// </summary>
    public void Write(SQ outputSq)
    {
      Sequence sq = outputSq.AddItem();
      this.DoWrite(sq);
    }
    public string Dump(string margin)
    {
      return "Unimplemented";
    }
    /// <summary>
    /// Assigns to each field of `to` the result of the matching element's Copy(), cast back to the
    /// field's own type, and returns `to` so the call can be chained. Any element `to` held before
    /// is dropped.
    /// </summary>
    public Item CopyTo(Item to)
    {
      to.m_CodeValue = (SH)this.m_CodeValue.Copy();
      to.m_CodingSchemeDesignator = (SH)this.m_CodingSchemeDesignator.Copy();
      to.m_CodingSchemeVersion = (SH)this.m_CodingSchemeVersion.Copy();
      to.m_CodeMeaning = (LO)this.m_CodeMeaning.Copy();
      to.m_ContextIdentifier = (CS)this.m_ContextIdentifier.Copy();
      to.m_MappingResource = (CS)this.m_MappingResource.Copy();
      to.m_ContextGroupVersion = (DT)this.m_ContextGroupVersion.Copy();
      to.m_ContextGroupExtensionFlag = (CS)this.m_ContextGroupExtensionFlag.Copy();
      to.m_ContextGroupLocalVersion = (DT)this.m_ContextGroupLocalVersion.Copy();
      to.m_ContextGroupExtensionCreatorUID = (UI)this.m_ContextGroupExtensionCreatorUID.Copy();
      return to;
    }
    /// <summary>
    /// The new Item first gets its own elements from Create, and CopyTo then overwrites every one
    /// of them. The result is typed as Object, so callers must cast it back to Item.
    /// </summary>
    public Object Copy()
    {
      return this.CopyTo(new Item());
    }
    /// <summary>
    /// For each element, a DontSend flag skips it outright. Otherwise the element is added when it
    /// is flagged ReqEmpty or holds values. Trace: after Create, CodeValue is Optional with Count
    /// 0, so nothing is added; after Set_CodeValue("A"), Count is 1, so it is added. Each Add
    /// passes DupFlag.Replace, so the element goes in under its tag with the Replace option rather
    /// than being added plainly.
    /// </summary>
    public void DoWrite(Sequence outputMsg)
    {
      if(m_CodeValue.Mandatory != Mandatories.DontSend) {
        if((m_CodeValue.Mandatory == Mandatories.ReqEmpty)
         || (m_CodeValue.Count > 0)){
          outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
        }
      }
      if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
        if((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty)
         || (m_CodingSchemeDesignator.Count > 0)){
          outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
        }
      }
      if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
        if((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty)
         || (m_CodingSchemeVersion.Count > 0)){
          outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
        }
      }
      if(m_CodeMeaning.Mandatory != Mandatories.DontSend) {
        if((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty)
         || (m_CodeMeaning.Count > 0)){
          outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
        }
      }
      if(m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
        if((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty)
         || (m_ContextIdentifier.Count > 0)){
          outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
        }
      }
      if(m_MappingResource.Mandatory != Mandatories.DontSend) {
        if((m_MappingResource.Mandatory == Mandatories.ReqEmpty)
         || (m_MappingResource.Count > 0)){
          outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
        }
      }
      if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
        if((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty)
         || (m_ContextGroupVersion.Count > 0)){
          outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
        }
      }
      if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
        if((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty)
         || (m_ContextGroupExtensionFlag.Count > 0)){
          outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
        }
      }
      if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
        if((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty)
         || (m_ContextGroupLocalVersion.Count > 0)){
          outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
        }
      }
      if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
        if((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty)
         || (m_ContextGroupExtensionCreatorUID.Count > 0)){
          outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
        }
      }
    }
    /// <summary>
    /// Matches each element of the group on its element number alone, since Read has already
    /// limited the input to group 0x0008. Element numbers that no case lists fall through the
    /// switch and are silently ignored.
    /// </summary>
    private void ReadGroup0008(Group group)
    {
      foreach(DataElementBase de in group) {
        switch(de.Tag.Element) {
        case 0x0100 : {
          Type[] typeList = new Type[1];
          typeList[0] = typeof(SH);
          // The field is passed by ref so the helper can assign a new element object to it. The
          // one-entry type list names SH as the type given for this tag. Each case below builds
          // its own list the same way.
          SetDataElement(ref m_CodeValue, de, typeList);
          break;
                      }
        case 0x0102 : {
          Type[] typeList = new Type[1];
          typeList[0] = typeof(SH);
          SetDataElement(ref m_CodingSchemeDesignator, de, typeList);
          break;
                      }
        case 0x0103 : {
          Type[] typeList = new Type[1];
          typeList[0] = typeof(SH);
          SetDataElement(ref m_CodingSchemeVersion, de, typeList);
          break;
                      }
        case 0x0104 : {
          Type[] typeList = new Type[1];
          typeList[0] = typeof(LO);
          SetDataElement(ref m_CodeMeaning, de, typeList);
          break;
                      }
        // Cases need not be in numeric order, because the switch matches by value, so 0x010F
        // listed before 0x0105 has no effect.
        case 0x010F : {
          Type[] typeList = new Type[1];
          typeList[0] = typeof(CS);
          SetDataElement(ref m_ContextIdentifier, de, typeList);
          break;
                      }
        case 0x0105 : {
          Type[] typeList = new Type[1];
          typeList[0] = typeof(CS);
          SetDataElement(ref m_MappingResource, de, typeList);
          break;
                      }
        case 0x0106 : {
          Type[] typeList = new Type[1];
          typeList[0] = typeof(DT);
          SetDataElement(ref m_ContextGroupVersion, de, typeList);
          break;
                      }
        case 0x010B : {
          Type[] typeList = new Type[1];
          typeList[0] = typeof(CS);
          SetDataElement(ref m_ContextGroupExtensionFlag, de, typeList);
          break;
                      }
        case 0x0107 : {
          Type[] typeList = new Type[1];
          typeList[0] = typeof(DT);
          SetDataElement(ref m_ContextGroupLocalVersion, de, typeList);
          break;
                      }
        case 0x010D : {
          Type[] typeList = new Type[1];
          typeList[0] = typeof(UI);
          SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, typeList);
          break;
                      }
        // Element 0x0000 is the group length in DICOM encoding and carries no attribute of this
        // item, so it is skipped explicitly.
        case 0x0000 : {
          break;
                      }
        }
      }
    }
    public void Read(Sequence inputMsg)
    {
      foreach(Group g in inputMsg) {
        switch(g.GroupNumber) {
        case 0x0008 : {
          ReadGroup0008(g);
          break;
                      }
        }
      }
    }
    /// <summary>
    /// Runs ValidateCount on all ten elements in the same order they are declared and written.
    /// </summary>
    public void Validate()
    {
        this.m_CodeValue.ValidateCount();
        this.m_CodingSchemeDesignator.ValidateCount();
        this.m_CodingSchemeVersion.ValidateCount();
        this.m_CodeMeaning.ValidateCount();
        this.m_ContextIdentifier.ValidateCount();
        this.m_MappingResource.ValidateCount();
        this.m_ContextGroupVersion.ValidateCount();
        this.m_ContextGroupExtensionFlag.ValidateCount();
        this.m_ContextGroupLocalVersion.ValidateCount();
        this.m_ContextGroupExtensionCreatorUID.ValidateCount();
    }
  }
}
