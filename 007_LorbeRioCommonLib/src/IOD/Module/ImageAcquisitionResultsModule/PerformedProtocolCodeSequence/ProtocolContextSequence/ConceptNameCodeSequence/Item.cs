using System;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence{
    /// <summary>ConceptNameCodeSequence item (0040,a043)</summary>
    public class Item : ItemBase{

/// <summary>CodeValue element (0008,0100)</summary>
private SH m_CodeValue;
/// <summary>CodingSchemeDesignator element (0008,0102)</summary>
private SH m_CodingSchemeDesignator;
/// <summary>CodingSchemeVersion element (0008,0103)</summary>
private SH m_CodingSchemeVersion;
/// <summary>CodeMeaning element (0008,0104)</summary>
private LO m_CodeMeaning;
/// <summary>ContextIdentifier element (0008,010F)</summary>
private CS m_ContextIdentifier;
/// <summary>MappingResource element (0008,0105)</summary>
private CS m_MappingResource;
/// <summary>ContextGroupVersion element (0008,0106)</summary>
private DT m_ContextGroupVersion;
/// <summary>ContextGroupExtensionFlag element (0008,010B)</summary>
private CS m_ContextGroupExtensionFlag;
/// <summary>ContextGroupLocalVersion element (0008,0107)</summary>
private DT m_ContextGroupLocalVersion;
/// <summary>ContextGroupExtensionCreatorUID element (0008,010D)</summary>
private UI m_ContextGroupExtensionCreatorUID;

/// <summary>Get reference to CodeValue</summary>
/// <value>Element CodeValue</value>
/// <remarks>
/// <para>Name: Code Value</para>
/// <para>VR: SH</para>
/// <para>Friendly name: CodeValue</para>
/// </remarks>
public SH CodeValue{
get{
return m_CodeValue;}}

/// <summary>Set value of CodeValue element</summary>
/// <param name="value">Value to set</param>
public void Set_CodeValue(string value){
// Empty comes before setting Count to 1, so any earlier values are dropped. After this call the
// element always holds exactly one value, even when the value passed is null.
m_CodeValue.Empty();
m_CodeValue.Count=1;
m_CodeValue[0] = value;}

/// <summary>Get first value of CodeValue element</summary>
/// <param name="defaultValue">Default value, used when element is missing or empty</param>
/// <returns>First value</returns>
public string GetFirst_CodeValue(string defaultValue){
// Count 0 means the element was never set or was read with no values. In that case the caller's
// default is returned, so this overload never throws for an absent element.
if (m_CodeValue.Count==0){
return defaultValue;}
return m_CodeValue[0];}

/// <summary>Get first value of CodeValue element</summary>
/// <returns>First value</returns>
public string GetFirst_CodeValue(){
// Unlike the overload with a default, this one treats a missing value as an error. Callers must be
// ready for an ApplicationException when the element was not read or set.
if (m_CodeValue.Count==0){
throw new ApplicationException("CodeValue is empty");}
return m_CodeValue[0];}

/// <summary>Get reference to CodingSchemeDesignator</summary>
/// <value>Element CodingSchemeDesignator</value>
/// <remarks>
/// <para>Name: Coding Scheme Designator</para>
/// <para>VR: SH</para>
/// <para>Friendly name: CodingSchemeDesignator</para>
/// </remarks>
public SH CodingSchemeDesignator{
get{
return m_CodingSchemeDesignator;}}

/// <summary>Set value of CodingSchemeDesignator element</summary>
/// <param name="value">Value to set</param>
public void Set_CodingSchemeDesignator(string value){
m_CodingSchemeDesignator.Empty();
m_CodingSchemeDesignator.Count=1;
m_CodingSchemeDesignator[0] = value;}

/// <summary>Get first value of CodingSchemeDesignator element</summary>
/// <param name="defaultValue">Default value, used when element is missing or empty</param>
/// <returns>First value</returns>
public string GetFirst_CodingSchemeDesignator(string defaultValue){
if (m_CodingSchemeDesignator.Count==0){
return defaultValue;}
return m_CodingSchemeDesignator[0];}

/// <summary>Get first value of CodingSchemeDesignator element</summary>
/// <returns>First value</returns>
public string GetFirst_CodingSchemeDesignator(){
if (m_CodingSchemeDesignator.Count==0){
throw new ApplicationException("CodingSchemeDesignator is empty");}
return m_CodingSchemeDesignator[0];}

/// <summary>Get reference to CodingSchemeVersion</summary>
/// <value>Element CodingSchemeVersion</value>
/// <remarks>
/// <para>Name: Coding Scheme Version</para>
/// <para>VR: SH</para>
/// <para>Friendly name: CodingSchemeVersion</para>
/// </remarks>
public SH CodingSchemeVersion{
get{
return m_CodingSchemeVersion;}}

/// <summary>Set value of CodingSchemeVersion element</summary>
/// <param name="value">Value to set</param>
public void Set_CodingSchemeVersion(string value){
m_CodingSchemeVersion.Empty();
m_CodingSchemeVersion.Count=1;
m_CodingSchemeVersion[0] = value;}

/// <summary>Get first value of CodingSchemeVersion element</summary>
/// <param name="defaultValue">Default value, used when element is missing or empty</param>
/// <returns>First value</returns>
public string GetFirst_CodingSchemeVersion(string defaultValue){
if (m_CodingSchemeVersion.Count==0){
return defaultValue;}
return m_CodingSchemeVersion[0];}

/// <summary>Get first value of CodingSchemeVersion element</summary>
/// <returns>First value</returns>
public string GetFirst_CodingSchemeVersion(){
if (m_CodingSchemeVersion.Count==0){
throw new ApplicationException("CodingSchemeVersion is empty");}
return m_CodingSchemeVersion[0];}

/// <summary>Get reference to CodeMeaning</summary>
/// <value>Element CodeMeaning</value>
/// <remarks>
/// <para>Name: Code Meaning</para>
/// <para>VR: LO</para>
/// <para>Friendly name: CodeMeaning</para>
/// </remarks>
public LO CodeMeaning{
get{
return m_CodeMeaning;}}

/// <summary>Set value of CodeMeaning element</summary>
/// <param name="value">Value to set</param>
public void Set_CodeMeaning(string value){
m_CodeMeaning.Empty();
m_CodeMeaning.Count=1;
m_CodeMeaning[0] = value;}

/// <summary>Get first value of CodeMeaning element</summary>
/// <param name="defaultValue">Default value, used when element is missing or empty</param>
/// <returns>First value</returns>
public string GetFirst_CodeMeaning(string defaultValue){
if (m_CodeMeaning.Count==0){
return defaultValue;}
return m_CodeMeaning[0];}

/// <summary>Get first value of CodeMeaning element</summary>
/// <returns>First value</returns>
public string GetFirst_CodeMeaning(){
if (m_CodeMeaning.Count==0){
throw new ApplicationException("CodeMeaning is empty");}
return m_CodeMeaning[0];}

/// <summary>Get reference to ContextIdentifier</summary>
/// <value>Element ContextIdentifier</value>
/// <remarks>
/// <para>Name: Context Identifier</para>
/// <para>VR: CS</para>
/// <para>Friendly name: ContextIdentifier</para>
/// </remarks>
public CS ContextIdentifier{
get{
return m_ContextIdentifier;}}

/// <summary>Set value of ContextIdentifier element</summary>
/// <param name="value">Value to set</param>
public void Set_ContextIdentifier(string value){
m_ContextIdentifier.Empty();
m_ContextIdentifier.Count=1;
m_ContextIdentifier[0] = value;}

/// <summary>Get first value of ContextIdentifier element</summary>
/// <param name="defaultValue">Default value, used when element is missing or empty</param>
/// <returns>First value</returns>
public string GetFirst_ContextIdentifier(string defaultValue){
if (m_ContextIdentifier.Count==0){
return defaultValue;}
return m_ContextIdentifier[0];}

/// <summary>Get first value of ContextIdentifier element</summary>
/// <returns>First value</returns>
public string GetFirst_ContextIdentifier(){
if (m_ContextIdentifier.Count==0){
throw new ApplicationException("ContextIdentifier is empty");}
return m_ContextIdentifier[0];}

/// <summary>Get reference to MappingResource</summary>
/// <value>Element MappingResource</value>
/// <remarks>
/// <para>Name: Mapping Resource</para>
/// <para>VR: CS</para>
/// <para>Friendly name: MappingResource</para>
/// </remarks>
public CS MappingResource{
get{
return m_MappingResource;}}

/// <summary>Set value of MappingResource element</summary>
/// <param name="value">Value to set</param>
public void Set_MappingResource(string value){
m_MappingResource.Empty();
m_MappingResource.Count=1;
m_MappingResource[0] = value;}

/// <summary>Get first value of MappingResource element</summary>
/// <param name="defaultValue">Default value, used when element is missing or empty</param>
/// <returns>First value</returns>
public string GetFirst_MappingResource(string defaultValue){
if (m_MappingResource.Count==0){
return defaultValue;}
return m_MappingResource[0];}

/// <summary>Get first value of MappingResource element</summary>
/// <returns>First value</returns>
public string GetFirst_MappingResource(){
if (m_MappingResource.Count==0){
throw new ApplicationException("MappingResource is empty");}
return m_MappingResource[0];}

/// <summary>Get reference to ContextGroupVersion</summary>
/// <value>Element ContextGroupVersion</value>
/// <remarks>
/// <para>Name: Context Group Version</para>
/// <para>VR: DT</para>
/// <para>Friendly name: ContextGroupVersion</para>
/// </remarks>
public DT ContextGroupVersion{
get{
return m_ContextGroupVersion;}}

/// <summary>Set value of ContextGroupVersion element</summary>
/// <param name="value">Value to set</param>
public void Set_ContextGroupVersion(DicomDateTime value){
// This follows the same clear-then-set order as the string setters. The value is a DicomDateTime,
// not a string, so callers build it before setting.
m_ContextGroupVersion.Empty();
m_ContextGroupVersion.Count=1;
m_ContextGroupVersion[0] = value;}

/// <summary>Get first value of ContextGroupVersion element</summary>
/// <param name="defaultValue">Default value, used when element is missing or empty</param>
/// <returns>First value</returns>
public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue){
// For the DT elements the caller's default is also a DicomDateTime. It is returned unchanged when
// the element is empty.
if (m_ContextGroupVersion.Count==0){
return defaultValue;}
return m_ContextGroupVersion[0];}

/// <summary>Get first value of ContextGroupVersion element</summary>
/// <returns>First value</returns>
public DicomDateTime GetFirst_ContextGroupVersion(){
if (m_ContextGroupVersion.Count==0){
throw new ApplicationException("ContextGroupVersion is empty");}
return m_ContextGroupVersion[0];}

/// <summary>Get reference to ContextGroupExtensionFlag</summary>
/// <value>Element ContextGroupExtensionFlag</value>
/// <remarks>
/// <para>Name: Context Group Extension Flag</para>
/// <para>VR: CS</para>
/// <para>Friendly name: ContextGroupExtensionFlag</para>
/// </remarks>
public CS ContextGroupExtensionFlag{
get{
return m_ContextGroupExtensionFlag;}}

/// <summary>Set value of ContextGroupExtensionFlag element</summary>
/// <param name="value">Value to set</param>
public void Set_ContextGroupExtensionFlag(string value){
m_ContextGroupExtensionFlag.Empty();
m_ContextGroupExtensionFlag.Count=1;
m_ContextGroupExtensionFlag[0] = value;}

/// <summary>Get first value of ContextGroupExtensionFlag element</summary>
/// <param name="defaultValue">Default value, used when element is missing or empty</param>
/// <returns>First value</returns>
public string GetFirst_ContextGroupExtensionFlag(string defaultValue){
if (m_ContextGroupExtensionFlag.Count==0){
return defaultValue;}
return m_ContextGroupExtensionFlag[0];}

/// <summary>Get first value of ContextGroupExtensionFlag element</summary>
/// <returns>First value</returns>
public string GetFirst_ContextGroupExtensionFlag(){
if (m_ContextGroupExtensionFlag.Count==0){
throw new ApplicationException("ContextGroupExtensionFlag is empty");}
return m_ContextGroupExtensionFlag[0];}

/// <summary>Get reference to ContextGroupLocalVersion</summary>
/// <value>Element ContextGroupLocalVersion</value>
/// <remarks>
/// <para>Name: Context Group Local Version</para>
/// <para>VR: DT</para>
/// <para>Friendly name: ContextGroupLocalVersion</para>
/// </remarks>
public DT ContextGroupLocalVersion{
get{
return m_ContextGroupLocalVersion;}}

/// <summary>Set value of ContextGroupLocalVersion element</summary>
/// <param name="value">Value to set</param>
public void Set_ContextGroupLocalVersion(DicomDateTime value){
m_ContextGroupLocalVersion.Empty();
m_ContextGroupLocalVersion.Count=1;
m_ContextGroupLocalVersion[0] = value;}

/// <summary>Get first value of ContextGroupLocalVersion element</summary>
/// <param name="defaultValue">Default value, used when element is missing or empty</param>
/// <returns>First value</returns>
public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue){
if (m_ContextGroupLocalVersion.Count==0){
return defaultValue;}
return m_ContextGroupLocalVersion[0];}

/// <summary>Get first value of ContextGroupLocalVersion element</summary>
/// <returns>First value</returns>
public DicomDateTime GetFirst_ContextGroupLocalVersion(){
if (m_ContextGroupLocalVersion.Count==0){
throw new ApplicationException("ContextGroupLocalVersion is empty");}
return m_ContextGroupLocalVersion[0];}

/// <summary>Get reference to ContextGroupExtensionCreatorUID</summary>
/// <value>Element ContextGroupExtensionCreatorUID</value>
/// <remarks>
/// <para>Name: UID of the Creator of the Context Group Extension</para>
/// <para>VR: UI</para>
/// <para>Friendly name: ContextGroupExtensionCreatorUID</para>
/// </remarks>
public UI ContextGroupExtensionCreatorUID{
get{
return m_ContextGroupExtensionCreatorUID;}}

/// <summary>Set value of ContextGroupExtensionCreatorUID element</summary>
/// <param name="value">Value to set</param>
public void Set_ContextGroupExtensionCreatorUID(string value){
m_ContextGroupExtensionCreatorUID.Empty();
m_ContextGroupExtensionCreatorUID.Count=1;
m_ContextGroupExtensionCreatorUID[0] = value;}

/// <summary>Get first value of ContextGroupExtensionCreatorUID element</summary>
/// <param name="defaultValue">Default value, used when element is missing or empty</param>
/// <returns>First value</returns>
public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue){
if (m_ContextGroupExtensionCreatorUID.Count==0){
return defaultValue;}
return m_ContextGroupExtensionCreatorUID[0];}

/// <summary>Get first value of ContextGroupExtensionCreatorUID element</summary>
/// <returns>First value</returns>
public string GetFirst_ContextGroupExtensionCreatorUID(){
if (m_ContextGroupExtensionCreatorUID.Count==0){
throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");}
return m_ContextGroupExtensionCreatorUID[0];}

/// <summary>Default constructor</summary>
public Item(){
// Every element field is built here before any other member can run. Because of this, the getters
// and setters never see a null field on a freshly made item.
Create();}

/// <summary>Create a new item, all elements are created</summary>
private void Create(){

// The tag numbers must match the case labels in ReadGroup0008. For example, 0x00080100 is group 8
// with element 0x0100, which is 256. If a tag here and the case there drift apart, a read value
// lands in the wrong field or is dropped.
m_CodeValue = new SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080100u);
// Every element starts as Optional. Under DoWrite's rules, that means an element is written only
// once it holds at least one value.
m_CodeValue.Mandatory = DataElement.Mandatories.Optional;

m_CodingSchemeDesignator = new SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080102u);
m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;

m_CodingSchemeVersion = new SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080103u);
m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;

m_CodeMeaning = new LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080104u);
m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;

m_ContextIdentifier = new CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Fu);
m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;

m_MappingResource = new CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080105u);
m_MappingResource.Mandatory = DataElement.Mandatories.Optional;

m_ContextGroupVersion = new DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080106u);
m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;

m_ContextGroupExtensionFlag = new CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Bu);
m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;

m_ContextGroupLocalVersion = new DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080107u);
m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;

m_ContextGroupExtensionCreatorUID = new UI((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Du);
m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
}

/// <summary>Write item to parent sequence</summary>
/// <param name="outputSq">Parent sequence</param>
public void Write(SQ outputSq){
// Each call adds a new item to the parent sequence, so writing the same item twice produces two
// entries.
LorbeRio.Common.Lib.DataElement.Sequence input = outputSq.AddItem();
DoWrite(input);}

/// <summary>Dump item elements</summary>
/// <param name="margin">String used to indent lines of dumped text</param>
/// <returns>String containing dump of all elements</returns>
public string Dump(string margin){
// The collection's Dump appends this text for each item, so the collection dump shows this same
// text for every entry.
return "Unimplemented";}

/// <summary>Copy item to a new instance of item</summary>
/// <param name="to">Item to copy item to</param>
/// <returns>New item with copy of all elements</returns>
public Item CopyTo(Item to){

// Each field is replaced by a copy, not shared. Later changes to one item's elements do not reach
// the other item. The target's existing elements are discarded.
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

/// <summary>Make a deep copy of this object</summary>
/// <returns>Copy of this object</returns>
public object Copy(){
// A fresh Item is made, so all ten fields exist before CopyTo overwrites them.
return CopyTo(new Item());}

/// <summary>Write item to item sequence</summary>
/// <param name="outputMsg">Item sequence</param>
public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg){


// DontSend suppresses the element whatever its value. ReqEmpty forces the element out even when
// Count is 0. Any other setting writes the element only when it has values.
if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend){
if (m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0){
// Replace means that writing into a message that already holds this tag overwrites it instead of
// adding a second copy.
outputMsg.Add(m_CodeValue,Sequence.DupFlag.Replace);}}


if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend){
if (m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0){
outputMsg.Add(m_CodingSchemeDesignator,Sequence.DupFlag.Replace);}}


if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend){
if (m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0){
outputMsg.Add(m_CodingSchemeVersion,Sequence.DupFlag.Replace);}}


if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend){
if (m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0){
outputMsg.Add(m_CodeMeaning,Sequence.DupFlag.Replace);}}


if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend){
if (m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0){
outputMsg.Add(m_ContextIdentifier,Sequence.DupFlag.Replace);}}


if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend){
if (m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0){
outputMsg.Add(m_MappingResource,Sequence.DupFlag.Replace);}}


if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend){
if (m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0){
outputMsg.Add(m_ContextGroupVersion,Sequence.DupFlag.Replace);}}


if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend){
if (m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0){
outputMsg.Add(m_ContextGroupExtensionFlag,Sequence.DupFlag.Replace);}}


if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend){
if (m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0){
outputMsg.Add(m_ContextGroupLocalVersion,Sequence.DupFlag.Replace);}}


if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend){
if (m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0){
outputMsg.Add(m_ContextGroupExtensionCreatorUID,Sequence.DupFlag.Replace);}}

}

/// <summary>Parse item found in group 0008</summary>
/// <param name="group">DataElement group</param>
private void ReadGroup0008(Group group){
// The switch key is only the element number within group 8. Tags that are not listed fall through
// and are ignored without error.
foreach (DataElementBase element in group) {
switch(element.Tag.Element){
// 256 is 0x0100, the Code Value tag (0008,0100). The other cases map the same way: 258 is 0x0102,
// 271 is 0x010F, 269 is 0x010D, and so on.
case 256:
Type[] allowedTypes0;
allowedTypes0 = new Type[]{typeof(SH)};
// The allowed-types array restricts which element class may be stored into this field.
SetDataElement(ref m_CodeValue,element,allowedTypes0);
break;
case 258:
Type[] allowedTypes1;
allowedTypes1 = new Type[]{typeof(SH)};
SetDataElement(ref m_CodingSchemeDesignator,element,allowedTypes1);
break;
case 259:
Type[] allowedTypes2;
allowedTypes2 = new Type[]{typeof(SH)};
SetDataElement(ref m_CodingSchemeVersion,element,allowedTypes2);
break;
case 260:
Type[] allowedTypes3;
allowedTypes3 = new Type[]{typeof(LO)};
SetDataElement(ref m_CodeMeaning,element,allowedTypes3);
break;
// Cases are matched by value, so their order here does not need to follow the element numbers.
case 271:
Type[] allowedTypes4;
allowedTypes4 = new Type[]{typeof(CS)};
SetDataElement(ref m_ContextIdentifier,element,allowedTypes4);
break;
case 261:
Type[] allowedTypes5;
allowedTypes5 = new Type[]{typeof(CS)};
SetDataElement(ref m_MappingResource,element,allowedTypes5);
break;
case 262:
Type[] allowedTypes6;
allowedTypes6 = new Type[]{typeof(DT)};
SetDataElement(ref m_ContextGroupVersion,element,allowedTypes6);
break;
case 267:
Type[] allowedTypes7;
allowedTypes7 = new Type[]{typeof(CS)};
SetDataElement(ref m_ContextGroupExtensionFlag,element,allowedTypes7);
break;
case 263:
Type[] allowedTypes8;
allowedTypes8 = new Type[]{typeof(DT)};
SetDataElement(ref m_ContextGroupLocalVersion,element,allowedTypes8);
break;
case 269:
Type[] allowedTypes9;
allowedTypes9 = new Type[]{typeof(UI)};
SetDataElement(ref m_ContextGroupExtensionCreatorUID,element,allowedTypes9);
break;
}}}

/// <summary>Parse item</summary>
/// <param name="inputMsg">Item sequence</param>
public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg){
// Only group 8 is read. Elements in any other group of the item are skipped, and they are not
// written back by DoWrite.
foreach (Group group in inputMsg) {
switch(group.GroupNumber){
case 8:
ReadGroup0008(group);
break;
}};}

/// <summary>Validate item</summary>
public void Validate(){

// Each element is checked only for its value count. No check is made across fields, so, for
// example, a code value with no designator still passes.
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
