#region

using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;

#endregion

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedRequestSequence
{
  using ReferencedStudySequence;
  using RequestedProcedureCodeSequence;
  using ReasonForRequestedProcedureCodeSequence;

  #region

  #endregion

  #region XmlNode Definition

  // <Item>
  //   <DocType>ITEM</DocType> 
  //   <DocName>ReferencedRequestSequence</DocName> 
  //   <IE>SRDocumentSeriesModule</IE> 
  //   <Group>DOCUMENT SERIES</Group> 
  //   <XID>DS</XID> 
  //   <Brief>Request(s) that caused the SR Document Instances to be created.</Brief> 
  //   <Usage>OPTIONAL</Usage> 
  //   <Multiplicity>.*</Multiplicity> 
  //   <Conformance>1</Conformance> 
  //   <Condition/> 
  //   <Title>ReferencedRequestSequence Macro</Title> 
  //   <ParentRootNode>RootNode</ParentRootNode> 
  //   <FullPathDataElementID>0040A370</FullPathDataElementID> 
  //   <ParentNode>Module</ParentNode> 
  //   <Level>Module</Level> 
  //   <MacroDef>1</MacroDef> 
  //   <ItemGroupNumber>8</ItemGroupNumber> 
  //   <ItemElementNumber>4368</ItemElementNumber> 
  //   <FullPathDataElementIDWithBrackets>[0040A370]</FullPathDataElementIDWithBrackets> 
  //   <ParentItem>ReferencedRequestSequence</ParentItem> 
  //   <NeedL2CheckLib>FALSE</NeedL2CheckLib> 
  //   <IsPrivate/> 
  //   <DataElement>
  //     <DataElementID>(0020,000D)</DataElementID> 
  //     <DICOMDefinedTagName>StudyInstanceUID</DICOMDefinedTagName> 
  //     <UserDefinedTagName>StudyInstanceUID</UserDefinedTagName> 
  //     <UserDefinedTagNameAppandix>_StudyInstanceUID</UserDefinedTagNameAppandix> 
  //     <DataElementType>REQ</DataElementType> 
  //     <ValueRepresentation>UI</ValueRepresentation> 
  //     <ValueMultiplicity>1</ValueMultiplicity> 
  //     <DataElementTypeFunction>Required</DataElementTypeFunction> 
  //     <Brief>Study Instance UID for the referenced request.</Brief> 
  //   </DataElement> 
  //   <SQ Kind="ARRAY">
  //     <ID>00081110</ID> 
  //     <Name>ReferencedStudySequence</Name> 
  //     <Item>
  //       <DocType>ITEM</DocType> 
  //       <DocName>ReferencedStudySequence</DocName> 
  //       <IE>SRDocumentSeriesModule</IE> 
  //       <Group>DOCUMENT SERIES</Group> 
  //       <XID>DS</XID> 
  //       <Brief>Uniquely identifies the SOP Instances associated with the referenced study.</Brief> 
  //       <Usage>OPTIONAL</Usage> 
  //       <Multiplicity>1</Multiplicity> 
  //       <Reference>
  //         <!-- Patient Module (Direct Ref.) --> 
  //         <InformationEntity>PATIENT</InformationEntity> 
  //         <RefModuleID>Patient</RefModuleID> 
  //       </Reference> 
  //       <Condition/> 
  //       <Title>ReferencedStudySequence Macro</Title> 
  //       <ParentRootNode>RootNode</ParentRootNode> 
  //       <FullPathDataElementID>00081110</FullPathDataElementID> 
  //       <ParentNode>ReferencedRequestSequence</ParentNode> 
  //       <Level>Item</Level> 
  //       <MacroDef>1</MacroDef> 
  //       <ItemGroupNumber>8</ItemGroupNumber> 
  //       <ItemElementNumber>4368</ItemElementNumber> 
  //       <ParentItemGroupNumber>64</ParentItemGroupNumber> 
  //       <ParentItemElementNumber>41744</ParentItemElementNumber> 
  //       <FullPathDataElementIDWithBrackets>[0040A370]/[00081110]</FullPathDataElementIDWithBrackets> 
  //       <ParentItem>ReferencedStudySequence</ParentItem> 
  //       <NeedL2CheckLib>FALSE</NeedL2CheckLib> 
  //       <IsPrivate/> 
  //       <DataElement>
  //         <DataElementID>(0008,1150)</DataElementID> 
  //         <DICOMDefinedTagName>ReferencedSOPClassUID</DICOMDefinedTagName> 
  //         <UserDefinedTagName>ReferencedSOPClassUID</UserDefinedTagName> 
  //         <DataElementType>REQ</DataElementType> 
  //         <ValueRepresentation>UI</ValueRepresentation> 
  //         <ValueMultiplicity>1</ValueMultiplicity> 
  //         <DataElementTypeFunction>Required</DataElementTypeFunction> 
  //         <Brief>SOP Class UID for the referenced SOP Instance.</Brief> 
  //       </DataElement> 
  //       <DataElement>
  //         <DataElementID>(0008,1155)</DataElementID> 
  //         <DICOMDefinedTagName>ReferencedSOPInstanceUID</DICOMDefinedTagName> 
  //         <UserDefinedTagName>ReferencedSOPInstanceUID</UserDefinedTagName> 
  //         <DataElementType>REQ</DataElementType> 
  //         <ValueRepresentation>UI</ValueRepresentation> 
  //         <ValueMultiplicity>1</ValueMultiplicity> 
  //         <DataElementTypeFunction>Required</DataElementTypeFunction> 
  //         <Brief>SOP Instance UID for the referenced SOP Instance.</Brief> 
  //       </DataElement> 
  //       <SubItem>
  //         <DocType>ITEM</DocType> 
  //         <DocName>HLSecurityProfileSop</DocName> 
  //         <IE>SRDocumentSeriesModule</IE> 
  //         <Group>DOCUMENT SERIES</Group> 
  //         <XID>DS</XID> 
  //         <Brief>All SOP Instances within the referenced Study are referenced if they exceed a threshold number of 100.</Brief> 
  //         <Usage>OPTIONAL</Usage> 
  //         <Multiplicity>U</Multiplicity> 
  //         <Reference>
  //           <!-- Security Profile Module (Direct Ref.) --> 
  //           <InformationEntity>SECURITY PROFILE</InformationEntity> 
  //           <RefModuleID>HLSecurityProfile</RefModuleID> 
  //         </Reference> 
  //         <Condition>The Study Instance will contain many SOP instances.  There will be a Referenced SOP Sequence in the section for every SOP Instance in the Study.  The main body of this document containing one IOD explicitly references 100 SOP Instances (example) in the same study.  All SOP Instances not explicitly listed can be deduced from this section along with any SOP Instances required by the grammar of the SR Document IOD.  In this example, since this item appears within a top-level document, the SOP Instances are within the study. </Condition> 
  //         <Title />
  //         <ParentRootNode>RootNode</ParentRootNode> 
  //         <FullPathDataElementID>00081155</FullPathDataElementID> 
  //         <ParentNode>ReferencedStudySequence</ParentNode> 
  //         <Level>Item</Level> 
  //         <MacroDef>0</MacroDef> 
  //         <ItemGroupNumber>8</ItemGroupNumber> 
  //         <ItemElementNumber>4371</ItemElementNumber> 
  //         <ParentItemGroupNumber>64</ParentItemGroupNumber> 
  //         <ParentItemElementNumber>41744</ParentItemElementNumber> 
  //         <FullPathDataElementIDWithBrackets>[0040A370]/[00081110]/(0008,1155)</FullPathDataElementIDWithBrackets> 
  //         <ParentItem>ReferencedStudySequence</ParentItem> 
  //         <NeedL2CheckLib>FALSE</NeedL2CheckLib> 
  //         <IsPrivate/> 
  //         <DataElement>
  //           <DataElementID>(0008,1155)</DataElementID> 
  //           <DICOMDefinedTagName>ReferencedSOPInstanceUID</DICOMDefinedTagName> 
  //           <UserDefinedTagName>ReferencedSOPInstanceUID</UserDefinedTagName> 
  //           <DataElementType>REQ</DataElementType> 
  //           <ValueRepresentation>UI</ValueRepresentation> 
  //           <ValueMultiplicity>1</ValueMultiplicity> 
  //           <DataElementTypeFunction>Required</DataElementTypeFunction> 
  //           <Brief>SOP Instance UID for the referenced SOP Instance.</Brief> 
  //         </DataElement> 
  //       </SubItem> 
  //     </Item> 
  //   </SQ> 
  //   <DataElement>
  //     <DataElementID>(0008,0050)</DataElementID> 
  //     <DICOMDefinedTagName>AccessionNumber</DICOMDefinedTagName> 
  //     <UserDefinedTagName>AccessionNumber</UserDefinedTagName> 
  //     <UserDefinedTagNameAppandix>_AccessionNumber</UserDefinedTagNameAppandix> 
  //     <DataElementType>2</DataElementType> 
  //     <ValueRepresentation>SH</ValueRepresentation> 
  //     <ValueMultiplicity>1</ValueMultiplicity> 
  //     <DataElementTypeFunction>Required for referenced Modality Worklist SOP Instance (otherwise,empty).</DataElementTypeFunction> 
  //     <Brief>Accession Number for the referenced Modality Worklist SOP Instance.</Brief> 
  //   </DataElement> 
  //   <DataElement>
  //     <DataElementID>(0040,2016)</DataElementID> 
  //     <DICOMDefinedTagName>PlacerOrderNumberImagingServiceRequest</DICOMDefinedTagName> 
  //     <UserDefinedTagName>PlacerOrderNumberImagingServiceRequest</UserDefinedTagName> 
  //     <UserDefinedTagNameAppandix>_PlacerOrderNumberImagingServiceRequest</UserDefinedTagNameAppandix> 
  //     <DataElementType>2</DataElementType> 
  //     <ValueRepresentation>LO</ValueRepresentation> 
  //     <ValueMultiplicity>1</ValueMultiplicity> 
  //     <DataElementTypeFunction>Required for referenced Modality Worklist SOP Instance (otherwise,empty)</DataElementTypeFunction> 
  //     <Brief>Placer Order Number of Imaging Service Request for the referenced Modality Worklist SOP Instance.</Brief> 
  //   </DataElement> 
  //   <DataElement>
  //     <DataElementID>(0040,2017)</DataElementID> 
  //     <DICOMDefinedTagName>FillerOrderNumberImagingServiceRequest</DICOMDefinedTagName> 
  //     <UserDefinedTagName>FillerOrderNumberImagingServiceRequest</UserDefinedTagName> 
  //     <UserDefinedTagNameAppandix>_FillerOrderNumberImagingServiceRequest</UserDefinedTagNameAppandix> 
  //     <DataElementType>2</DataElementType> 
  //     <ValueRepresentation>LO</ValueRepresentation> 
  //     <ValueMultiplicity>1</ValueMultiplicity> 
  //     <DataElementTypeFunction>Required for referenced Modality Worklist SOP Instance (otherwise,empty)</DataElementTypeFunction> 
  //     <Brief>Filler Order Number of Imaging Service Request for the referenced Modality Worklist SOP Instance.</Brief> 
  //   </DataElement> 
  //   <DataElement>
  //     <DataElementID>(0032,1060)</DataElementID> 
  //     <DICOMDefinedTagName>RequestedProcedureDescription</DICOMDefinedTagName> 
  //     <UserDefinedTagName>RequestedProcedureDescription</UserDefinedTagName> 
  //     <UserDefinedTagNameAppandix>_RequestedProcedureDescription</UserDefinedTagNameAppandix> 
  //     <DataElementType>2</DataElementType> 
  //     <ValueRepresentation>LO</ValueRepresentation> 
  //     <ValueMultiplicity>1</ValueMultiplicity> 
  //     <DataElementTypeFunction>Required for referenced Modality Worklist SOP Instance (otherwise,empty)</DataElementTypeFunction> 
  //     <Brief>The Requested Procedure Description.</Brief> 
  //   </DataElement> 
  //   <SQ Kind="ARRAY">
  //     <ID>00321064</ID> 
  //     <Name>RequestedProcedureCodeSequence</Name> 
  //     <Item>
  //       <DocType>ITEM</DocType> 
  //       <DocName>RequestedProcedureCodeSequence</DocName> 
  //       <IE>SRDocumentSeriesModule</IE> 
  //       <Group>DOCUMENT SERIES</Group> 
  //       <XID>DS</XID> 
  //       <Brief>The Requested Procedure Code.</Brief> 
  //       <Usage>OPTIONAL (0001 or 2)</Usage> 
  //       <Multiplicity>1</Multiplicity> 
  //       <Reference>
  //         <!-- SR Code Sequence Macro (Direct Ref.) --> 
  //         <InformationEntity>MACRO</InformationEntity> 
  //         <RefDoc>XID_SR_Code_Sequence_Macro</RefDoc> 
  //       </Reference> 
  //       <Condition>Required for referenced Modality Worklist SOP Instance containing a Code Sequence Attribute (otherwise,empty).</Condition> 
  //       <Title>Requested Procedure Code Sequence Macro</Title> 
  //       <ParentRootNode>RootNode</ParentRootNode> 
  //       <FullPathDataElementID>00321064</FullPathDataElementID> 
  //       <ParentNode>ReferencedRequestSequence</ParentNode> 
  //       <Level>Item</Level> 
  //       <MacroDef>0</MacroDef> 
  //       <ItemGroupNumber>50</ItemGroupNumber> 
  //       <ItemElementNumber>4196</ItemElementNumber> 
  //       <ParentItemGroupNumber>64</ParentItemGroupNumber> 
  //       <ParentItemElementNumber>41744</ParentItemElementNumber> 
  //       <FullPathDataElementIDWithBrackets>[0040A370]/[00321064]</FullPathDataElementIDWithBrackets> 
  //       <ParentItem>ReferencedRequestSequence</ParentItem> 
  //       <NeedL2CheckLib>FALSE</NeedL2CheckLib> 
  //       <IsPrivate/> 
  //       <DataElement>
  //         <DataElementID>(0008,0100)</DataElementID> 
  //         <DICOMDefinedTagName>CodeValue</DICOMDefinedTagName> 
  //         <UserDefinedTagName>CodeValue</UserDefinedTagName> 
  //         <DataElementType>1</DataElementType> 
  //         <ValueRepresentation>SH</ValueRepresentation> 
  //         <ValueMultiplicity>1</ValueMultiplicity> 
  //         <DataElementTypeFunction />
  //         <Brief>A Code Value.</Brief> 
  //       </DataElement> 
  //       <DataElement>
  //         <DataElementID>(0008,0102)</DataElementID> 
  //         <DICOMDefinedTagName>CodingSchemeDesignator</DICOMDefinedTagName> 
  //         <UserDefinedTagName>CodingSchemeDesignator</UserDefinedTagName> 
  //         <DataElementType>1</DataElementType> 
  //         <ValueRepresentation>SH</ValueRepresentation> 
  //         <ValueMultiplicity>1</ValueMultiplicity> 
  //         <DataElementTypeFunction />
  //         <Brief>Identifier of the Coding Scheme for the corresponding
  //       code value as registered with an external agency and
  //       recorded in a Context Group</Brief> 
  //       </DataElement> 
  //       <DataElement>
  //         <DataElementID>(0008,0103)</DataElementID> 
  //         <DICOMDefinedTagName>CodingSchemeVersion</DICOMDefinedTagName> 
  //         <UserDefinedTagName>CodingSchemeVersion</UserDefinedTagName> 
  //         <DataElementType>3</DataElementType> 
  //         <ValueRepresentation>SH</ValueRepresentation> 
  //         <ValueMultiplicity>1</ValueMultiplicity> 
  //         <DataElementTypeFunction />
  //         <Brief>Version of the Coding Scheme if multiple versions exist
  //       within a Coding Scheme</Brief> 
  //       </DataElement> 
  //       <DataElement>
  //         <DataElementID>(0008,0104)</DataElementID> 
  //         <DICOMDefinedTagName>CodeMeaning</DICOMDefinedTagName> 
  //         <UserDefinedTagName>CodeMeaning</UserDefinedTagName> 
  //         <DataElementType>1</DataElementType> 
  //         <ValueRepresentation>LO</ValueRepresentation> 
  //         <ValueMultiplicity>1</ValueMultiplicity> 
  //         <DataElementTypeFunction />
  //         <Brief>Meaning of the code.</Brief> 
  //       </DataElement> 
  //     </Item> 
  //   </SQ> 
  //   <DataElement>
  //     <DataElementID>(0040,1002)</DataElementID> 
  //     <DICOMDefinedTagName>ReasonForTheRequestedProcedure</DICOMDefinedTagName> 
  //     <UserDefinedTagName>ReasonForTheRequestedProcedure</UserDefinedTagName> 
  //     <UserDefinedTagNameAppandix>_ReasonForTheRequestedProcedure</UserDefinedTagNameAppandix> 
  //     <DataElementType>3</DataElementType> 
  //     <ValueRepresentation>LO</ValueRepresentation> 
  //     <ValueMultiplicity>1</ValueMultiplicity> 
  //     <DataElementTypeFunction>Required for referenced Modality Worklist SOP Instance, if reason for test that generated this request was specified (otherwise, absent or an empty sequence).</DataElementTypeFunction> 
  //     <Brief>Textual description of why the Requested Procedure was requested.</Brief> 
  //   </DataElement> 
  //   <SQ Kind="ARRAY">
  //     <ID>0040100A</ID> 
  //     <Name>ReasonForRequestedProcedureCodeSequence</Name> 
  //     <Item>
  //       <DocType>ITEM</DocType> 
  //       <DocName>ReasonForRequestedProcedureCodeSequence</DocName> 
  //       <IE>SRDocumentSeriesModule</IE> 
  //       <Group>DOCUMENT SERIES</Group> 
  //       <XID>DS</XID> 
  //       <Brief>The Reason for the Requested Procedure.</Brief> 
  //       <Usage>OPTIONAL (0001 or 2)</Usage> 
  //       <Multiplicity>1</Multiplicity> 
  //       <Reference>
  //         <!-- SR Code Sequence Macro (Direct Ref.) --> 
  //         <InformationEntity>MACRO</InformationEntity> 
  //         <RefDoc>XID_SR_Code_Sequence_Macro</RefDoc> 
  //       </Reference> 
  //       <Condition>Required for referenced Modality Worklist SOP Instance containing a Code Sequence Attribute, if reason for test that generated this request was specified in code form (otherwise,empty).</Condition> 
  //       <Title>Reason for Requested Procedure Code Sequence Macro</Title> 
  //       <ParentRootNode>RootNode</ParentRootNode> 
  //       <FullPathDataElementID>0040100A</FullPathDataElementID> 
  //       <ParentNode>ReferencedRequestSequence</ParentNode> 
  //       <Level>Item</Level> 
  //       <MacroDef>0</MacroDef> 
  //       <ItemGroupNumber>64</ItemGroupNumber> 
  //       <ItemElementNumber>4106</ItemElementNumber> 
  //       <ParentItemGroupNumber>64</ParentItemGroupNumber> 
  //       <ParentItemElementNumber>41744</ParentItemElementNumber> 
  //       <FullPathDataElementIDWithBrackets>[0040A370]/[0040100A]</FullPathDataElementIDWithBrackets> 
  //       <ParentItem>ReferencedRequestSequence</ParentItem> 
  //       <NeedL2CheckLib>FALSE</NeedL2CheckLib> 
  //       <IsPrivate/> 
  //       <DataElement>
  //         <DataElementID>(0008,0100)</DataElementID> 
  //         <DICOMDefinedTagName>CodeValue</DICOMDefinedTagName> 
  //         <UserDefinedTagName>CodeValue</UserDefinedTagName> 
  //         <DataElementType>1</DataElementType> 
  //         <ValueRepresentation>SH</ValueRepresentation> 
  //         <ValueMultiplicity>1</ValueMultiplicity> 
  //         <DataElementTypeFunction />
  //         <Brief>A Code Value.</Brief> 
  //       </DataElement> 
  //       <DataElement>
  //         <DataElementID>(0008,0102)</DataElementID> 
  //         <DICOMDefinedTagName>CodingSchemeDesignator</DICOMDefinedTagName> 
  //         <UserDefinedTagName>CodingSchemeDesignator</UserDefinedTagName> 
  //         <DataElementType>1</DataElementType> 
  //         <ValueRepresentation>SH</ValueRepresentation> 
  //         <ValueMultiplicity>1</ValueMultiplicity> 
  //         <DataElementTypeFunction />
  //         <Brief>Identifier of the Coding Scheme for the corresponding
  //       code value as registered with an external agency and
  //       recorded in a Context Group</Brief> 
  //       </DataElement> 
  //       <DataElement>
  //         <DataElementID>(0008,0103)</DataElementID> 
  //         <DICOMDefinedTagName>CodingSchemeVersion</DICOMDefinedTagName> 
  //         <UserDefinedTagName>CodingSchemeVersion</UserDefinedTagName> 
  //         <DataElementType>3</DataElementType> 
  //         <ValueRepresentation>SH</ValueRepresentation> 
  //         <ValueMultiplicity>1</ValueMultiplicity> 
  //         <DataElementTypeFunction />
  //         <Brief>Version of the Coding Scheme if multiple versions exist
  //       within a Coding Scheme</Brief> 
  //       </DataElement> 
  //       <DataElement>
  //         <DataElementID>(0008,0104)</DataElementID> 
  //         <DICOMDefinedTagName>CodeMeaning</DICOMDefinedTagName> 
  //         <UserDefinedTagName>CodeMeaning</UserDefinedTagName> 
  //         <DataElementType>1</DataElementType> 
  //         <ValueRepresentation>LO</ValueRepresentation> 
  //         <ValueMultiplicity>1</ValueMultiplicity> 
  //         <DataElementTypeFunction />
  //         <Brief>Meaning of the code.</Brief> 
  //       </DataElement> 
  //     </Item> 
  //   </SQ> 
  //   <DataElement>
  //     <DataElementID>(0040,1001)</DataElementID> 
  //     <DICOMDefinedTagName>RequestedProcedureID</DICOMDefinedTagName> 
  //     <UserDefinedTagName>RequestedProcedureID</UserDefinedTagName> 
  //     <UserDefinedTagNameAppandix>_RequestedProcedureID</UserDefinedTagNameAppandix> 
  //     <DataElementType>2</DataElementType> 
  //     <ValueRepresentation>SH</ValueRepresentation> 
  //     <ValueMultiplicity>1</ValueMultiplicity> 
  //     <DataElementTypeFunction>Required for referenced Modality Worklist SOP Instance (otherwise,empty)</DataElementTypeFunction> 
  //     <Brief>Identifier of the Requested Procedure, used to match order entities to procedure steps and other report entities.</Brief> 
  //   </DataElement> 
  // </Item>
  #endregion
  #region Class Item

  /// <summary>
  /// Item 1 of SeqeunceType Module
  /// </summary>
  public class Item :  ItemBase 
  {
    private DataElement.UI m_StudyInstanceUID;
    private ReferencedStudySequence.Collection m_ReferencedStudySequence;
    private DataElement.SH m_AccessionNumber;
    private DataElement.LO m_PlacerOrderNumberImagingServiceRequest;
    private DataElement.LO m_FillerOrderNumberImagingServiceRequest;
    private DataElement.SH m_RequestedProcedureID;
    private DataElement.LO m_RequestedProcedureDescription;
    private RequestedProcedureCodeSequence.Collection m_RequestedProcedureCodeSequence;
    private DataElement.LO m_ReasonForTheRequestedProcedure;
    private ReasonForRequestedProcedureCodeSequence.Collection m_ReasonForRequestedProcedureCodeSequence;

    /// <summary>
    /// StudyInstanceUID Property of Item<br/>
    /// [UI] Study Instance UID for the referenced request. - (0020,000D)
    /// </summary>
    public DataElement.UI StudyInstanceUID
    {
      get{ return m_StudyInstanceUID; }
      
    }    
    /// <summary>
    /// Valueセット用メソッド
    /// </summary>
    /// <param name="value"></param>
    public void Set_StudyInstanceUID( string value)
    {
      // Emptying first and then forcing Count to 1 leaves exactly one value. Any earlier values,
      // including a multi-valued read, are dropped rather than appended to.
      m_StudyInstanceUID.Empty();
      m_StudyInstanceUID.Count = 1;
      // Index 0 is valid only because Count was set to 1 just above. Moving this line earlier
      // would index an empty element.
      m_StudyInstanceUID[0] = value;
    }
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public string GetFirst_StudyInstanceUID(string defaultValue)
    {
      // An element with no values returns the caller's default instead of throwing. Use this
      // overload when the attribute may be absent or empty.
      if (m_StudyInstanceUID.Count == 0)
        return defaultValue;
      return m_StudyInstanceUID[0];
    } 
    /// <summary>
    /// Value取得用メソッド
    /// </summary>
    /// <returns></returns>
    public string GetFirst_StudyInstanceUID()
    {
      // This overload treats an empty element as an error. Both overloads read only index 0 and
      // ignore any further values.
      if (m_StudyInstanceUID.Count == 0)
        throw new System.ApplicationException("StudyInstanceUID is empty");
      return m_StudyInstanceUID[0];
    }

    /// <summary>
    /// ReferencedStudySequence PROPRTY<br/>
    /// | ReferencedStudySequence | 00081110 | SQ | 1 | POS | Referenced Study Sequence. |<br/>
    /// < Item >
    ///   < DocType > ITEM </ DocType >
    ///   < DocName > ReferencedStudySequence </ DocName >
    ///   < IE > SRDocumentSeriesModule </ IE >
    ///   < Group > DOCUMENT SERIES </ Group >
    ///   < XID > DS </ XID >
    ///   < Brief > Uniquely identifies the SOP Instances associated with the referenced study. </ Brief >
    ///   < Usage > OPTIONAL </ Usage >
    ///   < Multiplicity > 1 </ Multiplicity >
    ///   < Reference >
    ///     <!-- Patient Module (Direct Ref.) -->
    ///     < InformationEntity > PATIENT </ InformationEntity >
    ///     < RefModuleID > Patient </ RefModuleID >
    ///   </ Reference >
    ///   < Condition />
    ///   < Title > ReferencedStudySequence Macro </ Title >
    ///   < ParentRootNode > RootNode </ ParentRootNode >
    ///   < FullPathDataElementID > 00081110 </ FullPathDataElementID >
    ///   < ParentNode > ReferencedRequestSequence </ ParentNode >
    ///   < Level > Item </ Level >
    ///   < MacroDef > 1 </ MacroDef >
    ///   < ItemGroupNumber > 8 </ ItemGroupNumber >
    ///   < ItemElementNumber > 4368 </ ItemElementNumber >
    ///   < ParentItemGroupNumber > 64 </ ParentItemGroupNumber >
    ///   < ParentItemElementNumber > 41744 </ ParentItemElementNumber >
    ///   < FullPathDataElementIDWithBrackets >[0040A370]/[00081110]</ FullPathDataElementIDWithBrackets >
    ///   < ParentItem > ReferencedStudySequence </ ParentItem >
    ///   < NeedL2CheckLib > FALSE </ NeedL2CheckLib >
    ///   < IsPrivate />
    ///   < DataElement >
    ///     < DataElementID >(0008,1150)</ DataElementID >
    ///     < DICOMDefinedTagName > ReferencedSOPClassUID </ DICOMDefinedTagName >
    ///     < UserDefinedTagName > ReferencedSOPClassUID </ UserDefinedTagName >
    ///     < DataElementType > REQ </ DataElementType >
    ///     < ValueRepresentation > UI </ ValueRepresentation >
    ///     < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///     < DataElementTypeFunction > Required </ DataElementTypeFunction >
    ///     < Brief > SOP Class UID for the referenced SOP Instance. </ Brief >
    ///   </ DataElement >
    ///   < DataElement >
    ///     < DataElementID >(0008,1155)</ DataElementID >
    ///     < DICOMDefinedTagName > ReferencedSOPInstanceUID </ DICOMDefinedTagName >
    ///     < UserDefinedTagName > ReferencedSOPInstanceUID </ UserDefinedTagName >
    ///     < DataElementType > REQ </ DataElementType >
    ///     < ValueRepresentation > UI </ ValueRepresentation >
    ///     < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///     < DataElementTypeFunction > Required </ DataElementTypeFunction >
    ///     < Brief > SOP Instance UID for the referenced SOP Instance. </ Brief >
    ///   </ DataElement >
    ///   < SubItem >
    ///     < DocType > ITEM </ DocType >
    ///     < DocName > HLSecurityProfileSop </ DocName >
    ///     < IE > SRDocumentSeriesModule </ IE >
    ///     < Group > DOCUMENT SERIES </ Group >
    ///     < XID > DS </ XID >
    ///     < Brief > All SOP Instances within the referenced Study are referenced if they exceed a threshold number of 100. </ Brief >
    ///     < Usage > OPTIONAL </ Usage >
    ///     < Multiplicity > U </ Multiplicity >
    ///     < Reference >
    ///       <!-- Security Profile Module (Direct Ref.) -->
    ///       < InformationEntity > SECURITY PROFILE </ InformationEntity >
    ///       < RefModuleID > HLSecurityProfile </ RefModuleID >
    ///     </ Reference >
    ///     < Condition > The Study Instance will contain many SOP instances.  There will be a Referenced SOP Sequence in the section for every SOP Instance in the Study.  The main body of this document containing one IOD explicitly references 100 SOP Instances (example) in the same study.  All SOP Instances not explicitly listed can be deduced from this section along with any SOP Instances required by the grammar of the SR Document IOD.  In this example, since this item appears within a top-level document, the SOP Instances are within the study. </ Condition >
    ///     < Title />
    ///     < ParentRootNode > RootNode </ ParentRootNode >
    ///     < FullPathDataElementID > 00081155 </ FullPathDataElementID >
    ///     < ParentNode > ReferencedStudySequence </ ParentNode >
    ///     < Level > Item </ Level >
    ///     < MacroDef > 0 </ MacroDef >
    ///     < ItemGroupNumber > 8 </ ItemGroupNumber >
    ///     < ItemElementNumber > 4371 </ ItemElementNumber >
    ///     < ParentItemGroupNumber > 64 </ ParentItemGroupNumber >
    ///     < ParentItemElementNumber > 41744 </ ParentItemElementNumber >
    ///     < FullPathDataElementIDWithBrackets >[0040A370]/[00081110]/(0008,1155)</ FullPathDataElementIDWithBrackets >
    ///     < ParentItem > ReferencedStudySequence </ ParentItem >
    ///     < NeedL2CheckLib > FALSE </ NeedL2CheckLib >
    ///     < IsPrivate />
    ///     < DataElement >
    ///       < DataElementID >(0008,1155)</ DataElementID >
    ///       < DICOMDefinedTagName > ReferencedSOPInstanceUID </ DICOMDefinedTagName >
    ///       < UserDefinedTagName > ReferencedSOPInstanceUID </ UserDefinedTagName >
    ///       < DataElementType > REQ </ DataElementType >
    ///       < ValueRepresentation > UI </ ValueRepresentation >
    ///       < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///       < DataElementTypeFunction > Required </ DataElementTypeFunction >
    ///       < Brief > SOP Instance UID for the referenced SOP Instance. </ Brief >
    ///     </ DataElement >
    ///   </ SubItem >
    /// </ Item >
    /// </summary>
    public ReferencedStudySequence.Collection ReferencedStudySequence
    {
      get{ return m_ReferencedStudySequence; }
      
    }
    /// <summary>
    /// Valueセット用メソッド
    /// </summary>
    /// <returns>追加された値</returns>
    public ReferencedStudySequence.Item GetAppend_ReferencedStudySequence()
    {
      // This appends only when the sequence is empty, so repeated calls return the same first item
      // and never build a second one. To add more items, call Append on the collection directly.
      if (m_ReferencedStudySequence.Count == 0)
        m_ReferencedStudySequence.Append();
      return m_ReferencedStudySequence[0];
    } 
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <returns></returns>
    public ReferencedStudySequence.Item GetFirst_ReferencedStudySequence()
    {
      // This throws when no item has been read or appended. The overload that takes a default
      // returns that value instead.
      if (m_ReferencedStudySequence.Count == 0)
        throw new System.ApplicationException("ReferencedStudySequence is empty");
      return m_ReferencedStudySequence[0];
    }
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public ReferencedStudySequence.Item GetFirst_ReferencedStudySequence(ReferencedStudySequence.Item defaultValue)
    {
      if (m_ReferencedStudySequence.Count == 0)
        return defaultValue;
      return m_ReferencedStudySequence[0];
    } 
    /// <summary>
    /// AccessionNumber Property of Item<br/>
    /// [SH] Accession Number for the referenced Modality Worklist SOP Instance. - (0008,0050)
    /// <br/>
    /// [SH] 
    /// </summary>
    public DataElement.SH AccessionNumber
    {
      get{ return m_AccessionNumber; }
      
    }    
    /// <summary>
    /// Valueセット用メソッド
    /// </summary>
    /// <param name="value"></param>
    public void Set_AccessionNumber( string value)
    {
      // Same replace-with-one-value rule as Set_StudyInstanceUID, so a null or empty value still
      // leaves Count at 1.
      m_AccessionNumber.Empty();
      m_AccessionNumber.Count = 1;
      m_AccessionNumber[0] = value;
    }
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public string GetFirst_AccessionNumber(string defaultValue)
    {
      if (m_AccessionNumber.Count == 0)
        return defaultValue;
      return m_AccessionNumber[0];
    } 
    /// <summary>
    /// Value取得用メソッド
    /// </summary>
    /// <returns></returns>
    public string GetFirst_AccessionNumber()
    {
      if (m_AccessionNumber.Count == 0)
        throw new System.ApplicationException("AccessionNumber is empty");
      return m_AccessionNumber[0];
    }

    /// <summary>
    /// PlacerOrderNumberImagingServiceRequest Property of Item<br/>
    /// [LO] Placer Order Number of Imaging Service Request for the referenced Modality Worklist SOP Instance. - (0040,2016)
    /// <br/>
    /// [LO] 
    /// </summary>
    public DataElement.LO PlacerOrderNumberImagingServiceRequest
    {
      get{ return m_PlacerOrderNumberImagingServiceRequest; }
      
    }    
    /// <summary>
    /// Valueセット用メソッド
    /// </summary>
    /// <param name="value"></param>
    public void Set_PlacerOrderNumberImagingServiceRequest( string value)
    {
      m_PlacerOrderNumberImagingServiceRequest.Empty();
      m_PlacerOrderNumberImagingServiceRequest.Count = 1;
      m_PlacerOrderNumberImagingServiceRequest[0] = value;
    }
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public string GetFirst_PlacerOrderNumberImagingServiceRequest(string defaultValue)
    {
      if (m_PlacerOrderNumberImagingServiceRequest.Count == 0)
        return defaultValue;
      return m_PlacerOrderNumberImagingServiceRequest[0];
    } 
    /// <summary>
    /// Value取得用メソッド
    /// </summary>
    /// <returns></returns>
    public string GetFirst_PlacerOrderNumberImagingServiceRequest()
    {
      if (m_PlacerOrderNumberImagingServiceRequest.Count == 0)
        throw new System.ApplicationException("PlacerOrderNumberImagingServiceRequest is empty");
      return m_PlacerOrderNumberImagingServiceRequest[0];
    }

    /// <summary>
    /// FillerOrderNumberImagingServiceRequest Property of Item<br/>
    /// [LO] Filler Order Number of Imaging Service Request for the referenced Modality Worklist SOP Instance. - (0040,2017)
    /// <br/>
    /// [LO] 
    /// </summary>
    public DataElement.LO FillerOrderNumberImagingServiceRequest
    {
      get{ return m_FillerOrderNumberImagingServiceRequest; }
      
    }    
    /// <summary>
    /// Valueセット用メソッド
    /// </summary>
    /// <param name="value"></param>
    public void Set_FillerOrderNumberImagingServiceRequest( string value)
    {
      m_FillerOrderNumberImagingServiceRequest.Empty();
      m_FillerOrderNumberImagingServiceRequest.Count = 1;
      m_FillerOrderNumberImagingServiceRequest[0] = value;
    }
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public string GetFirst_FillerOrderNumberImagingServiceRequest(string defaultValue)
    {
      if (m_FillerOrderNumberImagingServiceRequest.Count == 0)
        return defaultValue;
      return m_FillerOrderNumberImagingServiceRequest[0];
    } 
    /// <summary>
    /// Value取得用メソッド
    /// </summary>
    /// <returns></returns>
    public string GetFirst_FillerOrderNumberImagingServiceRequest()
    {
      if (m_FillerOrderNumberImagingServiceRequest.Count == 0)
        throw new System.ApplicationException("FillerOrderNumberImagingServiceRequest is empty");
      return m_FillerOrderNumberImagingServiceRequest[0];
    }

    /// <summary>
    /// RequestedProcedureID Property of Item<br/>
    /// [SH] Identifier of the Requested Procedure, used to match order entities to procedure steps and other report entities. - (0040,1001)
    /// <br/>
    /// [SH] 
    /// </summary>
    public DataElement.SH RequestedProcedureID
    {
      get{ return m_RequestedProcedureID; }
      
    }    
    /// <summary>
    /// Valueセット用メソッド
    /// </summary>
    /// <param name="value"></param>
    public void Set_RequestedProcedureID( string value)
    {
      m_RequestedProcedureID.Empty();
      m_RequestedProcedureID.Count = 1;
      m_RequestedProcedureID[0] = value;
    }
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public string GetFirst_RequestedProcedureID(string defaultValue)
    {
      if (m_RequestedProcedureID.Count == 0)
        return defaultValue;
      return m_RequestedProcedureID[0];
    } 
    /// <summary>
    /// Value取得用メソッド
    /// </summary>
    /// <returns></returns>
    public string GetFirst_RequestedProcedureID()
    {
      if (m_RequestedProcedureID.Count == 0)
        throw new System.ApplicationException("RequestedProcedureID is empty");
      return m_RequestedProcedureID[0];
    }

    /// <summary>
    /// RequestedProcedureDescription Property of Item<br/>
    /// [LO] The Requested Procedure Description. - (0032,1060)
    /// <br/>
    /// [LO] 
    /// </summary>
    public DataElement.LO RequestedProcedureDescription
    {
      get{ return m_RequestedProcedureDescription; }
      
    }    
    /// <summary>
    /// Valueセット用メソッド
    /// </summary>
    /// <param name="value"></param>
    public void Set_RequestedProcedureDescription( string value)
    {
      m_RequestedProcedureDescription.Empty();
      m_RequestedProcedureDescription.Count = 1;
      m_RequestedProcedureDescription[0] = value;
    }
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public string GetFirst_RequestedProcedureDescription(string defaultValue)
    {
      if (m_RequestedProcedureDescription.Count == 0)
        return defaultValue;
      return m_RequestedProcedureDescription[0];
    } 
    /// <summary>
    /// Value取得用メソッド
    /// </summary>
    /// <returns></returns>
    public string GetFirst_RequestedProcedureDescription()
    {
      if (m_RequestedProcedureDescription.Count == 0)
        throw new System.ApplicationException("RequestedProcedureDescription is empty");
      return m_RequestedProcedureDescription[0];
    }

    /// <summary>
    /// RequestedProcedureCodeSequence PROPRTY<br/>
    /// | RequestedProcedureCodeSequence | 00321064 | SQ | 1 | POS | Requested Procedure Code Sequence. |<br/>
    /// < Item >
    ///   < DocType > ITEM </ DocType >
    ///   < DocName > RequestedProcedureCodeSequence </ DocName >
    ///   < IE > SRDocumentSeriesModule </ IE >
    ///   < Group > DOCUMENT SERIES </ Group >
    ///   < XID > DS </ XID >
    ///   < Brief > The Requested Procedure Code. </ Brief >
    ///   < Usage > OPTIONAL (0001 or 2)</ Usage >
    ///   < Multiplicity > 1 </ Multiplicity >
    ///   < Reference >
    ///     <!-- SR Code Sequence Macro (Direct Ref.) -->
    ///     < InformationEntity > MACRO </ InformationEntity >
    ///     < RefDoc > XID_SR_Code_Sequence_Macro </ RefDoc >
    ///   </ Reference >
    ///   < Condition > Required for referenced Modality Worklist SOP Instance containing a Code Sequence Attribute (otherwise,empty).</ Condition >
    ///   < Title > Requested Procedure Code Sequence Macro </ Title >
    ///   < ParentRootNode > RootNode </ ParentRootNode >
    ///   < FullPathDataElementID > 00321064 </ FullPathDataElementID >
    ///   < ParentNode > ReferencedRequestSequence </ ParentNode >
    ///   < Level > Item </ Level >
    ///   < MacroDef > 0 </ MacroDef >
    ///   < ItemGroupNumber > 50 </ ItemGroupNumber >
    ///   < ItemElementNumber > 4196 </ ItemElementNumber >
    ///   < ParentItemGroupNumber > 64 </ ParentItemGroupNumber >
    ///   < ParentItemElementNumber > 41744 </ ParentItemElementNumber >
    ///   < FullPathDataElementIDWithBrackets >[0040A370]/[00321064]</ FullPathDataElementIDWithBrackets >
    ///   < ParentItem > ReferencedRequestSequence </ ParentItem >
    ///   < NeedL2CheckLib > FALSE </ NeedL2CheckLib >
    ///   < IsPrivate />
    ///   < DataElement >
    ///     < DataElementID >(0008,0100)</ DataElementID >
    ///     < DICOMDefinedTagName > CodeValue </ DICOMDefinedTagName >
    ///     < UserDefinedTagName > CodeValue </ UserDefinedTagName >
    ///     < DataElementType > 1 </ DataElementType >
    ///     < ValueRepresentation > SH </ ValueRepresentation >
    ///     < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///     < DataElementTypeFunction />
    ///     < Brief > A Code Value. </ Brief >
    ///   </ DataElement >
    ///   < DataElement >
    ///     < DataElementID >(0008,0102)</ DataElementID >
    ///     < DICOMDefinedTagName > CodingSchemeDesignator </ DICOMDefinedTagName >
    ///     < UserDefinedTagName > CodingSchemeDesignator </ UserDefinedTagName >
    ///     < DataElementType > 1 </ DataElementType >
    ///     < ValueRepresentation > SH </ ValueRepresentation >
    ///     < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///     < DataElementTypeFunction />
    ///     < Brief > Identifier of the Coding Scheme for the corresponding
    ///   code value as registered with an external agency and
    ///   recorded in a Context Group </ Brief >
    ///   </ DataElement >
    ///   < DataElement >
    ///     < DataElementID >(0008,0103)</ DataElementID >
    ///     < DICOMDefinedTagName > CodingSchemeVersion </ DICOMDefinedTagName >
    ///     < UserDefinedTagName > CodingSchemeVersion </ UserDefinedTagName >
    ///     < DataElementType > 3 </ DataElementType >
    ///     < ValueRepresentation > SH </ ValueRepresentation >
    ///     < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///     < DataElementTypeFunction />
    ///     < Brief > Version of the Coding Scheme if multiple versions exist
    ///   within a Coding Scheme </ Brief >
    ///   </ DataElement >
    ///   < DataElement >
    ///     < DataElementID >(0008,0104)</ DataElementID >
    ///     < DICOMDefinedTagName > CodeMeaning </ DICOMDefinedTagName >
    ///     < UserDefinedTagName > CodeMeaning </ UserDefinedTagName >
    ///     < DataElementType > 1 </ DataElementType >
    ///     < ValueRepresentation > LO </ ValueRepresentation >
    ///     < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///     < DataElementTypeFunction />
    ///     < Brief > Meaning of the code. </ Brief >
    ///   </ DataElement >
    /// </ Item >
    /// </summary>
    public RequestedProcedureCodeSequence.Collection RequestedProcedureCodeSequence
    {
      get{ return m_RequestedProcedureCodeSequence; }
      
    }
    /// <summary>
    /// Valueセット用メソッド
    /// </summary>
    /// <returns>追加された値</returns>
    public RequestedProcedureCodeSequence.Item GetAppend_RequestedProcedureCodeSequence()
    {
      // Same first-item-or-create rule as GetAppend_ReferencedStudySequence: a second call returns
      // the item already there.
      if (m_RequestedProcedureCodeSequence.Count == 0)
        m_RequestedProcedureCodeSequence.Append();
      return m_RequestedProcedureCodeSequence[0];
    } 
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <returns></returns>
    public RequestedProcedureCodeSequence.Item GetFirst_RequestedProcedureCodeSequence()
    {
      if (m_RequestedProcedureCodeSequence.Count == 0)
        throw new System.ApplicationException("RequestedProcedureCodeSequence is empty");
      return m_RequestedProcedureCodeSequence[0];
    }
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public RequestedProcedureCodeSequence.Item GetFirst_RequestedProcedureCodeSequence(RequestedProcedureCodeSequence.Item defaultValue)
    {
      if (m_RequestedProcedureCodeSequence.Count == 0)
        return defaultValue;
      return m_RequestedProcedureCodeSequence[0];
    } 
    /// <summary>
    /// ReasonForTheRequestedProcedure Property of Item<br/>
    /// [LO] Textual description of why the Requested Procedure was requested. - (0040,1002)
    /// <br/>
    /// [LO] 
    /// </summary>
    public DataElement.LO ReasonForTheRequestedProcedure
    {
      get{ return m_ReasonForTheRequestedProcedure; }
      
    }    
    /// <summary>
    /// Valueセット用メソッド
    /// </summary>
    /// <param name="value"></param>
    public void Set_ReasonForTheRequestedProcedure( string value)
    {
      m_ReasonForTheRequestedProcedure.Empty();
      m_ReasonForTheRequestedProcedure.Count = 1;
      m_ReasonForTheRequestedProcedure[0] = value;
    }
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public string GetFirst_ReasonForTheRequestedProcedure(string defaultValue)
    {
      if (m_ReasonForTheRequestedProcedure.Count == 0)
        return defaultValue;
      return m_ReasonForTheRequestedProcedure[0];
    } 
    /// <summary>
    /// Value取得用メソッド
    /// </summary>
    /// <returns></returns>
    public string GetFirst_ReasonForTheRequestedProcedure()
    {
      if (m_ReasonForTheRequestedProcedure.Count == 0)
        throw new System.ApplicationException("ReasonForTheRequestedProcedure is empty");
      return m_ReasonForTheRequestedProcedure[0];
    }

    /// <summary>
    /// ReasonForRequestedProcedureCodeSequence PROPRTY<br/>
    /// | ReasonForRequestedProcedureCodeSequence | 0040100A | SQ | 1 | POS | Reason For Requested Procedure Code Sequence. |<br/>
    /// < Item >
    ///   < DocType > ITEM </ DocType >
    ///   < DocName > ReasonForRequestedProcedureCodeSequence </ DocName >
    ///   < IE > SRDocumentSeriesModule </ IE >
    ///   < Group > DOCUMENT SERIES </ Group >
    ///   < XID > DS </ XID >
    ///   < Brief > The Reason for the Requested Procedure. </ Brief >
    ///   < Usage > OPTIONAL (0001 or 2)</ Usage >
    ///   < Multiplicity > 1 </ Multiplicity >
    ///   < Reference >
    ///     <!-- SR Code Sequence Macro (Direct Ref.) -->
    ///     < InformationEntity > MACRO </ InformationEntity >
    ///     < RefDoc > XID_SR_Code_Sequence_Macro </ RefDoc >
    ///   </ Reference >
    ///   < Condition > Required for referenced Modality Worklist SOP Instance containing a Code Sequence Attribute, if reason for test that generated this request was specified in code form (otherwise,empty).</ Condition >
    ///   < Title > Reason for Requested Procedure Code Sequence Macro </ Title >
    ///   < ParentRootNode > RootNode </ ParentRootNode >
    ///   < FullPathDataElementID > 0040100A </ FullPathDataElementID >
    ///   < ParentNode > ReferencedRequestSequence </ ParentNode >
    ///   < Level > Item </ Level >
    ///   < MacroDef > 0 </ MacroDef >
    ///   < ItemGroupNumber > 64 </ ItemGroupNumber >
    ///   < ItemElementNumber > 4106 </ ItemElementNumber >
    ///   < ParentItemGroupNumber > 64 </ ParentItemGroupNumber >
    ///   < ParentItemElementNumber > 41744 </ ParentItemElementNumber >
    ///   < FullPathDataElementIDWithBrackets >[0040A370]/[0040100A]</ FullPathDataElementIDWithBrackets >
    ///   < ParentItem > ReferencedRequestSequence </ ParentItem >
    ///   < NeedL2CheckLib > FALSE </ NeedL2CheckLib >
    ///   < IsPrivate />
    ///   < DataElement >
    ///     < DataElementID >(0008,0100)</ DataElementID >
    ///     < DICOMDefinedTagName > CodeValue </ DICOMDefinedTagName >
    ///     < UserDefinedTagName > CodeValue </ UserDefinedTagName >
    ///     < DataElementType > 1 </ DataElementType >
    ///     < ValueRepresentation > SH </ ValueRepresentation >
    ///     < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///     < DataElementTypeFunction />
    ///     < Brief > A Code Value. </ Brief >
    ///   </ DataElement >
    ///   < DataElement >
    ///     < DataElementID >(0008,0102)</ DataElementID >
    ///     < DICOMDefinedTagName > CodingSchemeDesignator </ DICOMDefinedTagName >
    ///     < UserDefinedTagName > CodingSchemeDesignator </ UserDefinedTagName >
    ///     < DataElementType > 1 </ DataElementType >
    ///     < ValueRepresentation > SH </ ValueRepresentation >
    ///     < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///     < DataElementTypeFunction />
    ///     < Brief > Identifier of the Coding Scheme for the corresponding
    ///   code value as registered with an external agency and
    ///   recorded in a Context Group </ Brief >
    ///   </ DataElement >
    ///   < DataElement >
    ///     < DataElementID >(0008,0103)</ DataElementID >
    ///     < DICOMDefinedTagName > CodingSchemeVersion </ DICOMDefinedTagName >
    ///     < UserDefinedTagName > CodingSchemeVersion </ UserDefinedTagName >
    ///     < DataElementType > 3 </ DataElementType >
    ///     < ValueRepresentation > SH </ ValueRepresentation >
    ///     < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///     < DataElementTypeFunction />
    ///     < Brief > Version of the Coding Scheme if multiple versions exist
    ///   within a Coding Scheme </ Brief >
    ///   </ DataElement >
    ///   < DataElement >
    ///     < DataElementID >(0008,0104)</ DataElementID >
    ///     < DICOMDefinedTagName > CodeMeaning </ DICOMDefinedTagName >
    ///     < UserDefinedTagName > CodeMeaning </ UserDefinedTagName >
    ///     < DataElementType > 1 </ DataElementType >
    ///     < ValueRepresentation > LO </ ValueRepresentation >
    ///     < ValueMultiplicity > 1 </ ValueMultiplicity >
    ///     < DataElementTypeFunction />
    ///     < Brief > Meaning of the code. </ Brief >
    ///   </ DataElement >
    /// </ Item >
    /// </summary>
    public ReasonForRequestedProcedureCodeSequence.Collection ReasonForRequestedProcedureCodeSequence
    {
      get{ return m_ReasonForRequestedProcedureCodeSequence; }
      
    }
    /// <summary>
    /// Valueセット用メソッド
    /// </summary>
    /// <returns>追加された値</returns>
    public ReasonForRequestedProcedureCodeSequence.Item GetAppend_ReasonForRequestedProcedureCodeSequence()
    {
      // Same first-item-or-create rule: only an empty sequence gets a new item, so the result is
      // always index 0.
      if (m_ReasonForRequestedProcedureCodeSequence.Count == 0)
        m_ReasonForRequestedProcedureCodeSequence.Append();
      return m_ReasonForRequestedProcedureCodeSequence[0];
    } 
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <returns></returns>
    public ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence()
    {
      if (m_ReasonForRequestedProcedureCodeSequence.Count == 0)
        throw new System.ApplicationException("ReasonForRequestedProcedureCodeSequence is empty");
      return m_ReasonForRequestedProcedureCodeSequence[0];
    }
    /// <summary>
    /// Value取得用メソッド(初回のみ)
    /// </summary>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence(ReasonForRequestedProcedureCodeSequence.Item defaultValue)
    {
      if (m_ReasonForRequestedProcedureCodeSequence.Count == 0)
        return defaultValue;
      return m_ReasonForRequestedProcedureCodeSequence[0];
    }
    /// <summary>
    /// Constructor
    /// </summary>
    public Item()
    {
      Create();
    }

    /// <summary>
    /// Module作成
    /// </summary>
    private void Create()
    {
      // StudyInstanceUID is Req. DoWrite never treats Req like ReqEmpty, so this element is
      // written only when it holds at least one value.
      m_StudyInstanceUID = new DataElement.UI(DataElement.DicomTag.StudyInstanceUID);
      m_StudyInstanceUID.Mandatory = DataElement.Mandatories.Req;
      // The three sequence collections keep the Mandatory value their own constructors give them.
      // DoWrite writes a collection with Count 0 only when its Mandatory is ReqEmpty.
      m_ReferencedStudySequence = new ReferencedStudySequence.Collection();
      // The ReqEmpty elements are always written by DoWrite, even with no value, so they appear as
      // empty elements rather than being left out.
      m_AccessionNumber = new DataElement.SH(DataElement.DicomTag.AccessionNumber);
      m_AccessionNumber.Mandatory = DataElement.Mandatories.ReqEmpty;
      m_PlacerOrderNumberImagingServiceRequest = new DataElement.LO(DataElement.DicomTag.PlacerOrderNumberImagingServiceRequest);
      m_PlacerOrderNumberImagingServiceRequest.Mandatory = DataElement.Mandatories.ReqEmpty;
      m_FillerOrderNumberImagingServiceRequest = new DataElement.LO(DataElement.DicomTag.FillerOrderNumberImagingServiceRequest);
      m_FillerOrderNumberImagingServiceRequest.Mandatory = DataElement.Mandatories.ReqEmpty;
      m_RequestedProcedureID = new DataElement.SH(DataElement.DicomTag.RequestedProcedureID);
      m_RequestedProcedureID.Mandatory = DataElement.Mandatories.ReqEmpty;
      m_RequestedProcedureDescription = new DataElement.LO(DataElement.DicomTag.RequestedProcedureDescription);
      m_RequestedProcedureDescription.Mandatory = DataElement.Mandatories.ReqEmpty;
      m_RequestedProcedureCodeSequence = new RequestedProcedureCodeSequence.Collection();
      // Optional is neither DontSend nor ReqEmpty, so DoWrite writes this element only once it
      // holds a value.
      m_ReasonForTheRequestedProcedure = new DataElement.LO(DataElement.DicomTag.ReasonForTheRequestedProcedure);
      m_ReasonForTheRequestedProcedure.Mandatory = DataElement.Mandatories.Optional;
      m_ReasonForRequestedProcedureCodeSequence = new ReasonForRequestedProcedureCodeSequence.Collection();
    } // end of			Create()
    
    /// <summary>
    /// Write
    /// </summary>
    /// <param name="outputSq"></param>
    public void Write(DataElement.SQ outputSq)
    {
      // AddItem adds a new item to the target SQ before anything is written into it. Each call
      // therefore adds one item, and calling Write twice duplicates this request in the output.
      DataElement.Sequence outputMsg = outputSq.AddItem();
      DoWrite(outputMsg);
    } // end of			Write

    /// <summary>
    /// Dump
    /// </summary>
    /// <param name="margin"></param>
    /// <returns></returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInMicrosoftOrSystemNamespace", Justification="<保留中>")]
    public string Dump(string margin = "")
    {
      // This always returns the fixed text, so a collection Dump shows item headers but no
      // attribute values.
      return "Unimplemented";
    } // end of			Dump()

    /// <summary>
    /// CopyTo
    /// </summary>
    /// <param name="to"></param>
    /// <returns></returns>
    public Item CopyTo(Item to)
    {
      to.m_StudyInstanceUID = (DataElement.UI)m_StudyInstanceUID.Copy();
      // Sequence collections copy through their own Copy, so nested items are copied item by item
      // instead of the collection reference being shared.
      to.m_ReferencedStudySequence = m_ReferencedStudySequence.Copy();
      to.m_AccessionNumber = (DataElement.SH)m_AccessionNumber.Copy();
      to.m_PlacerOrderNumberImagingServiceRequest = (DataElement.LO)m_PlacerOrderNumberImagingServiceRequest.Copy();
      to.m_FillerOrderNumberImagingServiceRequest = (DataElement.LO)m_FillerOrderNumberImagingServiceRequest.Copy();
      to.m_RequestedProcedureID = (DataElement.SH)m_RequestedProcedureID.Copy();
      to.m_RequestedProcedureDescription = (DataElement.LO)m_RequestedProcedureDescription.Copy();
      to.m_RequestedProcedureCodeSequence = m_RequestedProcedureCodeSequence.Copy();
      to.m_ReasonForTheRequestedProcedure = (DataElement.LO)m_ReasonForTheRequestedProcedure.Copy();
      to.m_ReasonForRequestedProcedureCodeSequence = m_ReasonForRequestedProcedureCodeSequence.Copy();
      return to;
    } // end of			CopyTo

    /// <summary>
    /// Copy
    /// </summary>
    /// <returns></returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification="<保留中>")]
    public new object Copy()
    {
      return CopyTo(new Item());
    } // end of			Copy

    /// <summary>
    /// DoWrite
    /// </summary>
    /// <param name="outputMsg"></param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Exceptions", "CA2201:DoNotRaiseReservedExceptionTypes", Justification="<保留中>")]
    public void DoWrite(DataElement.Sequence outputMsg)
    {
      // Each element passes two gates. DontSend suppresses it completely. After that it is written
      // when it has a value, or even when empty if it is ReqEmpty.
      if ( m_StudyInstanceUID.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_StudyInstanceUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_StudyInstanceUID.Count > 0)
        {
          // Replace is passed so that writing into a message that already holds this tag does not
          // leave two copies of it.
          outputMsg.Add(m_StudyInstanceUID, DataElement.Sequence.DupFlag.Replace);
        }
      }
      // The sequences follow the same two gates. With Count 0 and a Mandatory other than ReqEmpty,
      // no SQ element is produced at all.
      if ( m_ReferencedStudySequence.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_ReferencedStudySequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReferencedStudySequence.Count > 0)
        {
          // The collection's Write builds its own SQ element under its own tag and adds it to
          // outputMsg.
          m_ReferencedStudySequence.Write(outputMsg);
        }
      }
      if ( m_AccessionNumber.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_AccessionNumber.Mandatory == DataElement.Mandatories.ReqEmpty || m_AccessionNumber.Count > 0)
        {
          outputMsg.Add(m_AccessionNumber, DataElement.Sequence.DupFlag.Replace);
        }
      }
      if ( m_PlacerOrderNumberImagingServiceRequest.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_PlacerOrderNumberImagingServiceRequest.Mandatory == DataElement.Mandatories.ReqEmpty || m_PlacerOrderNumberImagingServiceRequest.Count > 0)
        {
          outputMsg.Add(m_PlacerOrderNumberImagingServiceRequest, DataElement.Sequence.DupFlag.Replace);
        }
      }
      if ( m_FillerOrderNumberImagingServiceRequest.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_FillerOrderNumberImagingServiceRequest.Mandatory == DataElement.Mandatories.ReqEmpty || m_FillerOrderNumberImagingServiceRequest.Count > 0)
        {
          outputMsg.Add(m_FillerOrderNumberImagingServiceRequest, DataElement.Sequence.DupFlag.Replace);
        }
      }
      if ( m_RequestedProcedureID.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_RequestedProcedureID.Mandatory == DataElement.Mandatories.ReqEmpty || m_RequestedProcedureID.Count > 0)
        {
          outputMsg.Add(m_RequestedProcedureID, DataElement.Sequence.DupFlag.Replace);
        }
      }
      if ( m_RequestedProcedureDescription.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_RequestedProcedureDescription.Mandatory == DataElement.Mandatories.ReqEmpty || m_RequestedProcedureDescription.Count > 0)
        {
          outputMsg.Add(m_RequestedProcedureDescription, DataElement.Sequence.DupFlag.Replace);
        }
      }
      if ( m_RequestedProcedureCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_RequestedProcedureCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_RequestedProcedureCodeSequence.Count > 0)
        {
          m_RequestedProcedureCodeSequence.Write(outputMsg);
        }
      }
      if ( m_ReasonForTheRequestedProcedure.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_ReasonForTheRequestedProcedure.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReasonForTheRequestedProcedure.Count > 0)
        {
          outputMsg.Add(m_ReasonForTheRequestedProcedure, DataElement.Sequence.DupFlag.Replace);
        }
      }
      if ( m_ReasonForRequestedProcedureCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
      {
        if (m_ReasonForRequestedProcedureCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReasonForRequestedProcedureCodeSequence.Count > 0)
        {
          m_ReasonForRequestedProcedureCodeSequence.Write(outputMsg);
        }
      }
    } // end of			DoWrite

    #region Read/Write Methords

    /// <summary>
    /// Only the tags this item owns are handled below. Any other element in the group is passed
    /// over silently.
    /// </summary>
    private void ReadGroup0020(DataElement.Group group)
    {      
      foreach (DataElement.DataElementBase de in group)
      {
        ushort elem = de.Tag.Element;
        switch (elem)
        {
        case 0x000d:
          {
            // The types array lists the element class accepted for this tag, and SetDataElement
            // stores the read element into the field passed by ref.
            Type[] types = { typeof(DataElement.UI), };
            SetDataElement(ref m_StudyInstanceUID, de, types);
            break;
          }
        }
      }
    } // end of ReadGroup0020()

    private void ReadGroup0008(DataElement.Group group)
    {      
      foreach (DataElement.DataElementBase de in group)
      {
        ushort elem = de.Tag.Element;
        switch (elem)
        {
        case 0x1110: // ReferencedStudySequence
          // The pattern match skips an element that has this tag but is not an SQ, leaving the
          // sequence unchanged instead of throwing.
          if (de is DataElement.SQ sq)
          {
            // Read on a collection adds items to whatever it already holds. Reading into an item
            // that already has items appends to them instead of replacing them.
            m_ReferencedStudySequence.Read(sq);
          }
          break;
        case 0x0050: // AccessionNumber
          {
            Type[] types = { typeof(DataElement.SH), };
            SetDataElement(ref m_AccessionNumber, de, types);
            break;
          }
        }
      }
    } // end of ReadGroup0008()

    private void ReadGroup0040(DataElement.Group group)
    {      
      foreach (DataElement.DataElementBase de in group)
      {
        ushort elem = de.Tag.Element;
        switch (elem)
        {
        case 0x2016: // PlacerOrderNumberImagingServiceRequest
          {
            Type[] types = { typeof(DataElement.LO), };
            SetDataElement(ref m_PlacerOrderNumberImagingServiceRequest, de, types);
            break;
          }
        case 0x2017: // FillerOrderNumberImagingServiceRequest
          {
            Type[] types = { typeof(DataElement.LO), };
            SetDataElement(ref m_FillerOrderNumberImagingServiceRequest, de, types);
            break;
          }
        case 0x1001: // RequestedProcedureID
          {
            Type[] types = { typeof(DataElement.SH), };
            SetDataElement(ref m_RequestedProcedureID, de, types);
            break;
          }
        case 0x1002: // ReasonForTheRequestedProcedure
          {
            Type[] types = { typeof(DataElement.LO), };
            SetDataElement(ref m_ReasonForTheRequestedProcedure, de, types);
            break;
          }
        // This is the hex tag element 0x100A, matching the attribute (0040,100A) in the definition
        // above.
        case 0x100A: // ReasonForRequestedProcedureCodeSequence
          if (de is DataElement.SQ sq)
          {
            m_ReasonForRequestedProcedureCodeSequence.Read(sq);
          }
          break;
        }
      }
    } // end of ReadGroup0040()

    private void ReadGroup0032(DataElement.Group group)
    {      
      foreach (DataElement.DataElementBase de in group)
      {
        ushort elem = de.Tag.Element;
        switch (elem)
        {
        case 0x1060: // RequestedProcedureDescription
          {
            Type[] types = { typeof(DataElement.LO), };
            SetDataElement(ref m_RequestedProcedureDescription, de, types);
            break;
          }
        // A non-SQ element with this tag is ignored, just as in the other sequence cases.
        case 0x1064: // RequestedProcedureCodeSequence
          if (de is DataElement.SQ sq)
          {
            m_RequestedProcedureCodeSequence.Read(sq);
          }
          break;
        }
      }
    } // end of ReadGroup0032()


    /// <summary>
    /// Sequenceの読み込み
    /// </summary>
    /// <param name="inputMsg">入力値（Sequence）</param>
    /// <returns></returns>
    public void Read(DataElement.Sequence inputMsg)
    {
      ushort grp;
      foreach (DataElement.Group group in inputMsg)
      {
        grp = group.GroupNumber;
        // Each group reader handles only its own elements, so a tag under the wrong group number
        // is never seen.
        switch (grp)
        {
        case 0x0020:
          ReadGroup0020(group);
          break;
        case 0x0008:
          ReadGroup0008(group);
          break;
        case 0x0040:
          ReadGroup0040(group);
          break;
        case 0x0032:
          ReadGroup0032(group);
          break;
        }
      }
    } // end of Read()
    #endregion
    
    /// <summary>
    /// Validateメソッド
    /// </summary>
    public void Validate()
    {
      m_StudyInstanceUID.ValidateCount();
      m_ReferencedStudySequence.Validate();
      m_AccessionNumber.ValidateCount();
      m_PlacerOrderNumberImagingServiceRequest.ValidateCount();
      m_FillerOrderNumberImagingServiceRequest.ValidateCount();
      m_RequestedProcedureID.ValidateCount();
      m_RequestedProcedureDescription.ValidateCount();
      m_RequestedProcedureCodeSequence.Validate();
      m_ReasonForTheRequestedProcedure.ValidateCount();
      m_ReasonForRequestedProcedureCodeSequence.Validate();
    } // end of Validate()
  } // end of  class Item

  #endregion
} // end of Namespace ReferencedRequestSequence
