using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.PresentationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence
{
/// <summary>
/// Specifies the codes for the Person Identification Code Sequence Item.
/// </summary>
public class Item : ItemBase
{
   //(0008,0100) Type 1 Code Value Identifier
   private SH m_CodeValue;
   public SH CodeValue { get { return m_CodeValue; } }
   /// <summary>Sets the first value of Code Value. </summary>
   /// <param name = "value">Code Value value to set. </param>
   public void Set_CodeValue(string value)
   {
      // Clearing before setting Count to 1 makes the element hold exactly one value afterwards,
      // whatever it held before, so the first-value getters return this value.
      m_CodeValue.Empty();
      m_CodeValue.Count = 1;
      m_CodeValue[0] = value;
   }

   /// <summary>Returns first value of Code Value. </summary>
   /// <param name = "defaultValue">Default value to return. </param>
   public string GetFirst_CodeValue(string defaultValue)
   {
      // An element with no values gives back the caller's default instead of throwing. A value
      // that was set explicitly is returned as stored, even if it is null or empty.
      return m_CodeValue.Count == 0 ? defaultValue : m_CodeValue[0];
   }
   
   /// <summary>Returns first value of Code Value. </summary>
   public string GetFirst_CodeValue()
   {
      // This overload throws ApplicationException when nothing has been set or read, so use the
      // default-value overload when absence is normal.
      if (m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty");
         return m_CodeValue[0];
   }
   
   //(0008,0102) Type 1 Coding Scheme Designator
   private SH m_CodingSchemeDesignator;
   public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
   /// <summary>Sets the first value of Coding Scheme Designator. </summary>
   /// <param name = "value">Coding Scheme Designator value to set. </param>
   public void Set_CodingSchemeDesignator(string value)
   {
      m_CodingSchemeDesignator.Empty();
      m_CodingSchemeDesignator.Count = 1;
      m_CodingSchemeDesignator[0] = value;
   }

   /// <summary>Returns first value of Coding Scheme Designator. </summary>
   /// <param name = "defaultValue">Default value to return. </param>
   public string GetFirst_CodingSchemeDesignator(string defaultValue)
   {
      return m_CodingSchemeDesignator.Count == 0 ? defaultValue : m_CodingSchemeDesignator[0];
   }
   
   /// <summary>Returns first value of Coding Scheme Designator. </summary>
   public string GetFirst_CodingSchemeDesignator()
   {
      if (m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty");
         return m_CodingSchemeDesignator[0];
   }
   
   //(0008,0103) Type 1C Coding Scheme Version
   private SH m_CodingSchemeVersion;
   public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
   /// <summary>Sets the first value of Coding Scheme Version. </summary>
   /// <param name = "value">Coding Scheme Version value to set. </param>
   public void Set_CodingSchemeVersion(string value)
   {
      m_CodingSchemeVersion.Empty();
      m_CodingSchemeVersion.Count = 1;
      m_CodingSchemeVersion[0] = value;
   }

   /// <summary>Returns first value of Coding Scheme Version. </summary>
   /// <param name = "defaultValue">Default value to return. </param>
   public string GetFirst_CodingSchemeVersion(string defaultValue)
   {
      return m_CodingSchemeVersion.Count == 0 ? defaultValue : m_CodingSchemeVersion[0];
   }
   
   /// <summary>Returns first value of Coding Scheme Version. </summary>
   public string GetFirst_CodingSchemeVersion()
   {
      if (m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty");
         return m_CodingSchemeVersion[0];
   }
   
   //(0008,0104) Type 1 Code Meaning
   private LO m_CodeMeaning;
   public LO CodeMeaning { get { return m_CodeMeaning; } }
   /// <summary>Sets the first value of Code Meaning. </summary>
   /// <param name = "value">Code Meaning value to set. </param>
   public void Set_CodeMeaning(string value)
   {
      m_CodeMeaning.Empty();
      m_CodeMeaning.Count = 1;
      m_CodeMeaning[0] = value;
   }

   /// <summary>Returns first value of Code Meaning. </summary>
   /// <param name = "defaultValue">Default value to return. </param>
   public string GetFirst_CodeMeaning(string defaultValue)
   {
      return m_CodeMeaning.Count == 0 ? defaultValue : m_CodeMeaning[0];
   }
   
   /// <summary>Returns first value of Code Meaning. </summary>
   public string GetFirst_CodeMeaning()
   {
      if (m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty");
         return m_CodeMeaning[0];
   }
   
   //(0008,010F) Type 1 Context Identifier
   private CS m_ContextIdentifier;
   public CS ContextIdentifier { get { return m_ContextIdentifier; } }
   /// <summary>Sets the first value of Context Identifier. </summary>
   /// <param name = "value">Context Identifier value to set. </param>
   public void Set_ContextIdentifier(string value)
   {
      m_ContextIdentifier.Empty();
      m_ContextIdentifier.Count = 1;
      m_ContextIdentifier[0] = value;
   }

   /// <summary>Returns first value of Context Identifier. </summary>
   /// <param name = "defaultValue">Default value to return. </param>
   public string GetFirst_ContextIdentifier(string defaultValue)
   {
      return m_ContextIdentifier.Count == 0 ? defaultValue : m_ContextIdentifier[0];
   }
   
   /// <summary>Returns first value of Context Identifier. </summary>
   public string GetFirst_ContextIdentifier()
   {
      if (m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty");
         return m_ContextIdentifier[0];
   }
   
   //(0008,0105) Type 1C Mapping Resource
   private CS m_MappingResource;
   public CS MappingResource { get { return m_MappingResource; } }
   /// <summary>Sets the first value of Mapping Resource. </summary>
   /// <param name = "value">Mapping Resource value to set. </param>
   public void Set_MappingResource(string value)
   {
      m_MappingResource.Empty();
      m_MappingResource.Count = 1;
      m_MappingResource[0] = value;
   }

   /// <summary>Returns first value of Mapping Resource. </summary>
   /// <param name = "defaultValue">Default value to return. </param>
   public string GetFirst_MappingResource(string defaultValue)
   {
      return m_MappingResource.Count == 0 ? defaultValue : m_MappingResource[0];
   }
   
   /// <summary>Returns first value of Mapping Resource. </summary>
   public string GetFirst_MappingResource()
   {
      if (m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty");
         return m_MappingResource[0];
   }
   
   //(0008,0106) Type 1C Context Group Version
   private DT m_ContextGroupVersion;
   public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
   /// <summary>Sets the first value of Context Group Version. </summary>
   /// <param name = "value">Context Group Version value to set. </param>
   public void Set_ContextGroupVersion(DicomDateTime value)
   {
      m_ContextGroupVersion.Empty();
      m_ContextGroupVersion.Count = 1;
      m_ContextGroupVersion[0] = value;
   }

   /// <summary>Returns first value of Context Group Version. </summary>
   /// <param name = "defaultValue">Default value to return. </param>
   public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
   {
      return m_ContextGroupVersion.Count == 0 ? defaultValue : m_ContextGroupVersion[0];
   }
   
   /// <summary>Returns first value of Context Group Version. </summary>
   public DicomDateTime GetFirst_ContextGroupVersion()
   {
      if (m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty");
         return m_ContextGroupVersion[0];
   }
   
   //(0008,010B) Type 1C Context Group Extension Flag
   private CS m_ContextGroupExtensionFlag;
   public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
   /// <summary>Sets the first value of Context Group Extension Flag. </summary>
   /// <param name = "value">Context Group Extension Flag value to set. </param>
   public void Set_ContextGroupExtensionFlag(string value)
   {
      m_ContextGroupExtensionFlag.Empty();
      m_ContextGroupExtensionFlag.Count = 1;
      m_ContextGroupExtensionFlag[0] = value;
   }

   /// <summary>Returns first value of Context Group Extension Flag. </summary>
   /// <param name = "defaultValue">Default value to return. </param>
   public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
   {
      return m_ContextGroupExtensionFlag.Count == 0 ? defaultValue : m_ContextGroupExtensionFlag[0];
   }
   
   /// <summary>Returns first value of Context Group Extension Flag. </summary>
   public string GetFirst_ContextGroupExtensionFlag()
   {
      if (m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty");
         return m_ContextGroupExtensionFlag[0];
   }
   
   //(0008,0107) Type 1C Context Group Local Version
   private DT m_ContextGroupLocalVersion;
   public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
   /// <summary>Sets the first value of Context Group Local Version. </summary>
   /// <param name = "value">Context Group Local Version value to set. </param>
   public void Set_ContextGroupLocalVersion(DicomDateTime value)
   {
      m_ContextGroupLocalVersion.Empty();
      m_ContextGroupLocalVersion.Count = 1;
      m_ContextGroupLocalVersion[0] = value;
   }

   /// <summary>Returns first value of Context Group Local Version. </summary>
   /// <param name = "defaultValue">Default value to return. </param>
   public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
   {
      return m_ContextGroupLocalVersion.Count == 0 ? defaultValue : m_ContextGroupLocalVersion[0];
   }
   
   /// <summary>Returns first value of Context Group Local Version. </summary>
   public DicomDateTime GetFirst_ContextGroupLocalVersion()
   {
      if (m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty");
         return m_ContextGroupLocalVersion[0];
   }
   
   //(0008,010D) Type 1C Context Group Extension Creator UID
   private UI m_ContextGroupExtensionCreatorUID;
   public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
   /// <summary>Sets the first value of Context Group Extension Creator UID. </summary>
   /// <param name = "value">Context Group Extension Creator UID value to set. </param>
   public void Set_ContextGroupExtensionCreatorUID(string value)
   {
      m_ContextGroupExtensionCreatorUID.Empty();
      m_ContextGroupExtensionCreatorUID.Count = 1;
      m_ContextGroupExtensionCreatorUID[0] = value;
   }

   /// <summary>Returns first value of Context Group Extension Creator UID. </summary>
   /// <param name = "defaultValue">Default value to return. </param>
   public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
   {
      return m_ContextGroupExtensionCreatorUID.Count == 0 ? defaultValue : m_ContextGroupExtensionCreatorUID[0];
   }
   
   /// <summary>Returns first value of Context Group Extension Creator UID. </summary>
   public string GetFirst_ContextGroupExtensionCreatorUID()
   {
      if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
         return m_ContextGroupExtensionCreatorUID[0];
   }
   
   /// <summary>Default constructor. </summary>
   public Item()
   {
      Create();
   }
   
   /// <summary>Creates all data elements and their basic rules. </summary>
   private void Create()
   {
      //(0008,0100) type 1 Code Value Identifier
      m_CodeValue = new SH(DicomTag.CodeValue);
      // Every element is created as Type2, so no element here is Type1 or Type3 unless a caller
      // changes Mandatory. DoWrite therefore writes an element only when it holds a value, and an
      // empty element is left out of the output.
      m_CodeValue.Mandatory = Mandatories.Optional;
      //(0008,0102) type 1 Coding Scheme Designator
      m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
      m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
      //(0008,0103) type 1C Coding Scheme Version
      m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
      m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
      //(0008,0104) type 1 Code Meaning
      m_CodeMeaning = new LO(DicomTag.CodeMeaning);
      m_CodeMeaning.Mandatory = Mandatories.Optional;
      //(0008,010F) type 1 Context Identifier
      m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
      m_ContextIdentifier.Mandatory = Mandatories.Optional;
      //(0008,0105) type 1C Mapping Resource
      m_MappingResource = new CS(DicomTag.MappingResource);
      m_MappingResource.Mandatory = Mandatories.Optional;
      //(0008,0106) type 1C Context Group Version
      m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
      m_ContextGroupVersion.Mandatory = Mandatories.Optional;
      //(0008,010B) type 1C Context Group Extension Flag
      m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
      m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
      //(0008,0107) type 1C Context Group Local Version
      m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
      m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
      //(0008,010D) type 1C Context Group Extension Creator UID
      m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
      m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
   }
   

   /// <summary>Appends itself in output Sequence. </summary>
   public void Write(SQ outputSq)
   {
      // A new item is added to the output sequence on every call, so writing the same Item twice
      // produces two items.
      Sequence h = outputSq.AddItem();
      // Each element is written into the new item only when the rule in DoWrite lets it through.
      DoWrite(h);
   }

   /// <summary>Unimplemented - Returns the dump of this iod as string placing a margin before each line. </summary>
   public string Dump(string margin)
   {
      return "Unimplemented";
   }

   /// <summary>Copy all members of this instance in "to". </summary>
   public Item CopyTo(Item to)
   {
      // Every element is replaced with its own copy rather than shared. Because the fields of "to"
      // are reassigned, any SH, LO, CS, DT or UI reference taken earlier from the target's
      // properties no longer reflects the target.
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
      // The target is returned so Copy can create and fill a new Item in one expression.
      return to;
   }
   
   /// <summary>Creates a new instance of this class and copies all members in it. </summary>
   public object Copy()
   {
      // This returns object, so callers must cast the result back to Item.
      return this.CopyTo(new Item());
   }
   
   /// <summary>Writes itself in output DICOM message. </summary>
   public void DoWrite(Sequence outputMsg)
   {
      //(0008,0100) type 1 Code Value Identifier.
      if (m_CodeValue.Mandatory != Mandatories.DontSend && (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0))
         outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
      //(0008,0102) type 1 Coding Scheme Designator.
      if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend && (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0))
         outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
      //(0008,0103) type 1C Coding Scheme Version.
      if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend && (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0))
         outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
      //(0008,0104) type 1 Code Meaning.
      if (m_CodeMeaning.Mandatory != Mandatories.DontSend && (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0))
         outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
      //(0008,010F) type 1 Context Identifier.
      if (m_ContextIdentifier.Mandatory != Mandatories.DontSend && (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0))
         outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
      //(0008,0105) type 1C Mapping Resource.
      if (m_MappingResource.Mandatory != Mandatories.DontSend && (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0))
         outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
      //(0008,0106) type 1C Context Group Version.
      if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend && (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0))
         outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
      //(0008,010B) type 1C Context Group Extension Flag.
      if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend && (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0))
         outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
      //(0008,0107) type 1C Context Group Local Version.
      if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend && (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0))
         outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
      //(0008,010D) type 1C Context Group Extension Creator UID.
      if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend && (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0))
         outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);

   }
   

   /// <summary>Reads the Group0008 from Dicom Message. </summary>
   /// <param name = "group">Group to read from. </param>
   private void ReadGroup0008(Group group)
   { 
      // Only the element part of the tag is checked here, since Read passes in group 0008 only.
      // Elements that have no case are skipped without error.
      foreach(DataElementBase de in group) 
      {
         switch(de.Tag.Element) 
         {
            case ((ushort) 0x0100):
               // The allowed-type array lists the one value representation the field may hold, and
               // the element read is handed to SetDataElement along with it.
               SetDataElement(ref m_CodeValue, de, new Type[]{typeof(SH)});
               break;
            case ((ushort) 0x0102):
               SetDataElement(ref m_CodingSchemeDesignator, de, new Type[]{typeof(SH)});
               break;
            case ((ushort) 0x0103):
               SetDataElement(ref m_CodingSchemeVersion, de, new Type[]{typeof(SH)});
               break;
            case ((ushort) 0x0104):
               SetDataElement(ref m_CodeMeaning, de, new Type[]{typeof(LO)});
               break;
            case ((ushort) 0x010F):
               SetDataElement(ref m_ContextIdentifier, de, new Type[]{typeof(CS)});
               break;
            case ((ushort) 0x0105):
               SetDataElement(ref m_MappingResource, de, new Type[]{typeof(CS)});
               break;
            case ((ushort) 0x0106):
               SetDataElement(ref m_ContextGroupVersion, de, new Type[]{typeof(DT)});
               break;
            case ((ushort) 0x010B):
               SetDataElement(ref m_ContextGroupExtensionFlag, de, new Type[]{typeof(CS)});
               break;
            case ((ushort) 0x0107):
               SetDataElement(ref m_ContextGroupLocalVersion, de, new Type[]{typeof(DT)});
               break;
            case ((ushort) 0x010D):
               SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new Type[]{typeof(UI)});
               break;
         }
      }
   }

   /// <summary>Reads itself from Dicom message. </summary>
   public void Read(Sequence inputMsg)
   {
      // Only group 8 is read; elements in every other group are ignored. Fields that are absent
      // from the input keep whatever values they had before Read was called.
      foreach (Group group in inputMsg) 
      {
         switch(group.GroupNumber) 
         {
            case ((ushort) 8):
               ReadGroup0008(group);
               break;
         }
      }
   }

   /// <summary>Check for constraint violated in the structure of the message itself. </summary>
   public void Validate()
   {
      // Only the value count of each element is checked; the values themselves are not checked
      // here.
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
