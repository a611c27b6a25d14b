/*
 * Models DIMSE command messages as typed attributes that are parsed from, and written to, a
 * Sequence of data elements. DIMSEBase holds the command value, the data-set flag, the last input
 * sequence and an extra response sequence. Its Read checks the incoming command field and data set
 * type, and its DoWrite clears an output sequence and writes those two header elements followed by
 * the response sequence. CMoveRsp builds on this: its constructor fixes the command value and
 * allocates every attribute, its Read runs the base checks before copying group 0000 elements into
 * those attributes, and its DoWrite appends each attribute after the base header when the
 * attribute's Mandatory setting allows it. Copy builds a fresh instance and copies each attribute
 * into it, and Dump renders the attributes as indented text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

using LorbeRio.Common.Lib;

namespace LorbeRio.Common.Lib.DIMSE
{
    /// <summary>
    /// This is the base class for DIMSE messages. The virtual methods control DIMSE operations.
    /// </summary>
    public abstract class DIMSEBase : ItemBase
    {
        // Set when reading the input message
        private Sequence m_InputMsg = new Sequence();
        /// <summary>Returns the input sequence.</summary>
        public Sequence InputMsg
        { get { return m_InputMsg;} }

        /// <summary>
        /// Starts empty and is not reassigned anywhere in the class; callers fill it through
        /// ResponseMsg, and DoWrite appends it after the command field and data set type.
        /// </summary>
        private Sequence m_ResponseMsg = new Sequence();
        /// <summary>Message output sequence.</summary>
        public Sequence ResponseMsg
        { get { return m_ResponseMsg;} }

        // This is the command in the present DIMSE message
        private ushort m_CmdTag;
        /// <summary>DIMSE message command.</summary>
        public ushort CmdTag
        { get{return m_CmdTag;} set { m_CmdTag = value;} }

        // This is the command for the response message
        private ushort m_RspTag;
        /// <summary>DIMSE response command.</summary>
        public ushort RspTag
        { get{return m_RspTag;} set{m_RspTag = value;} }

        // CommandDataSetType
        private bool m_ExpectData;
        /// <summary>True if this message should have an associated data set.</summary>
        public bool ExpectData
        { get{return m_ExpectData;} set{m_ExpectData = value;} }

        // ///////////////////////////////////
        /// <summary>Copy the object and all its contained data.</summary>
        public abstract Object Copy();

        // /////////////////////////////////////////
        /// <summary>Construct for the specified input message command.</summary>
        /// <param name="cmdTag">Value of the command tag for this message.</param>
        /// <param name="expectData">Do we expect to have a data object?</param>
        public DIMSEBase(uint cmdTag, bool expectData)
        {
            // The uint is narrowed to ushort, so only the low 16 bits are kept; for example
            // 0x10005 becomes 0x0005. A result of zero makes DoWrite throw later.
            m_CmdTag = (ushort)cmdTag;
            // Set through the property. DoWrite encodes it as the data set type value, and Read
            // compares it with the incoming value only when asked to.
            ExpectData = expectData;
        }

        /// <summary>Copy common data in DIMSE to target.</summary>
        public virtual DIMSEBase CopyTo(DIMSEBase to)
        {
            // The target gets the result of Copy on the input sequence rather than the same
            // reference. The command value, response tag and data flag are plain value fields and
            // are assigned directly.
            to.m_InputMsg = m_InputMsg.Copy();
            to.m_CmdTag = m_CmdTag;
            to.m_RspTag = m_RspTag;
            to.m_ExpectData = m_ExpectData;
            return to;
        }

        // /////////////////////////////////

        /// <summary>Write a DIMSE command to the given output message.</summary>
        /// <param name="outputMsg">Output sequence to write this message to.</param>
        public void Write(Sequence outputMsg)
        { DoWrite(outputMsg); }

        /// <summary>Write a DIMSE command to the given output message.</summary>
        /// <param name="outputMsg">Output sequence to write this message to.</param>
        public virtual void DoWrite(Sequence outputMsg)
        {
            // Clearing first discards whatever the caller already had in outputMsg. Because the
            // clear comes before the check below, a zero command value still leaves the sequence
            // empty when the exception is thrown.
            outputMsg.Clear();
            // Zero is treated as a missing command field, and writing is refused.
            if( m_CmdTag == 0 )
                throw new System.FormatException("DICOM Command field missing");
    
            // The command field is written as a one-value US element holding the stored command
            // value, ahead of every other element.
            US commandField = new US(DicomTag.CommandField, m_CmdTag);
            outputMsg.Add( commandField, Sequence.DupFlag.Replace);

            // Follow by the Data set type
            US dataSetType = new US(DicomTag.CommandDataSetType,
                (ushort)(m_ExpectData ? 0x1212 : 0x0101) );
            // The value built above is 0x1212 when ExpectData is true and 0x0101 otherwise. Read
            // maps 0x0101 back to false and every other value to true, so a message written here
            // reads back with the same flag.
            outputMsg.Add( dataSetType, Sequence.DupFlag.Replace);

            // Add the response message
            outputMsg.Add( m_ResponseMsg, Sequence.DupFlag.Ignore);
        }

        // /////////////////////////

        /// <summary>Parse a DIMSE command from the given input message.</summary>
        /// <param name="dCmd">Input sequence.</param>
        public void Read(Sequence dCmd)
        { Read(dCmd, false); }

        /// <summary>Parse a DIMSE command from the given input message.</summary>
        /// <param name="dCmd">Input sequence.</param>
        /// <param name="checkDataSetting">False if should not check data setting.</param>
        public virtual void Read( Sequence dCmd, bool checkDataSetting )
        {
            // The caller's sequence object itself is stored, and it is stored before any check.
            // InputMsg therefore holds this input even when the validation below throws.
            m_InputMsg = dCmd;

            // Find the CommandField
            DataElementBase commandFieldElem = null;
            commandFieldElem = dCmd.FindElement(DicomTag.CommandField);
            // A message without a command field fails with a missing-attribute DicomException that
            // names the CommandField tag.
            if( commandFieldElem == null)
            {
                // string.Format with no arguments just yields the literal text, which is passed
                // with the tag to the exception factory.
                string whyFail = string.Format("Missing DICOM CommandField");
                throw DicomException.FailMissingAttribute(DicomTag.CommandField, whyFail);
            }
            // ValidateCount(1) is applied before the first value is indexed.
            commandFieldElem.ValidateCount(1);
            // The explicit cast throws InvalidCastException if the element stored under this tag
            // is not a US.
            US commandField = (US)commandFieldElem;
            // The received value must equal the command this object was built with. For CMoveRsp
            // that is the constructor's value, so a message for any other command is rejected with
            // an ApplicationException instead of being parsed.
            if( commandField[0] != m_CmdTag )
                throw new System.ApplicationException("Invalid internal CommandField");

            // Find the DataSetType
            bool expectData = false;
            // The same local is reused for the data set type element. When that element is absent,
            // expectData stays false, so the message is treated as carrying no data set.
            commandFieldElem = dCmd.FindElement(DicomTag.CommandDataSetType);
            if( commandFieldElem != null )
            {
                // The same count check as for the command field is applied before the value is
                // read and cast to US.
                commandFieldElem.ValidateCount(1);
                US dataSetType = (US)commandFieldElem;
                // Only 0x0101 means no data set. Any other value, for example 0x1212 or 0x0000,
                // counts as data present.
                expectData = (dataSetType[0] == (ushort)0x0101) ? false : true;
            }
            // The comparison runs only when the caller requests it, and the one-argument Read
            // passes false, so by default a mismatch is accepted. ExpectData is never updated from
            // the message; the parsed flag serves only this check.
            if( checkDataSetting && m_ExpectData != expectData)
            {
                string whyFail = null;
                // The text describes the mismatch from this object's expectation, stating which
                // side expected the data set.
                if( m_ExpectData)
                    whyFail = "Expected data set, but received message did not have one";
                else
                    whyFail = "Did not expect data set, but received message had one";
                throw DicomException.FailInvalidAttributeValue(DicomTag.CommandDataSetType, whyFail);
            }
        }
    }

    /// <summary>
    /// Response message whose group 0000 attributes are each held as a separate data element
    /// object. Create allocates each one, Set_ methods or Read fill them, and DoWrite emits them
    /// according to their Mandatory level.
    /// </summary>
    public class CMoveRsp : DIMSEBase
    {
        /// <summary>
        /// Status values meant for Set_Status. The setter stores whatever ushort it is given and
        /// does not check it against this list.
        /// </summary>
        public const ushort StatusRefusedOutofResources = 0xa701;
        public const ushort StatusRefusedMoveDestinationUnknown = 0xa801;
        public const ushort StatusFailedIdentifierDoesNotMatchSOPClass = 0xa900;
        public const ushort StatusFailedUnableToProcess = 0xc000;
        public const ushort StatusCancelled = 0xfe00;
        public const ushort StatusSubOperationsCompleteOneOrMoreFailures = 0xb000;
        public const ushort StatusSubOperationsCompleteNoFailures = 0x0000;
        public const ushort StatusPending = 0xff00;


        #region Public Attributes
        // Group 0000 Attributes ////////////////////////////////////////////////////////////////
        // (0000,0120) MessageIDBeingRespondedTo --------------------------------------------
        private US m_MessageIDBeingRespondedTo;
        /// <summary>MessageIDBeingRespondedTo. [Mandatory]</summary>
        public US MessageIDBeingRespondedTo
        { get{return m_MessageIDBeingRespondedTo;}}
        /// <summary>Set MessageIDBeingRespondedTo to value. [Mandatory]</summary>
        public void Set_MessageIDBeingRespondedTo(ushort value)
        { m_MessageIDBeingRespondedTo.Empty(); m_MessageIDBeingRespondedTo.Count = 1;
            // Calling Empty and then setting Count to 1 drops any earlier values. After this call
            // the element holds just this value, even if a Read had filled it with several.
            m_MessageIDBeingRespondedTo[0] = value; }
        /// <summary>Get first value of MessageIDBeingRespondedTo. Default value if missing. [Mandatory]</summary>
        public ushort GetFirst_MessageIDBeingRespondedTo(ushort defaultValue)
        { if(m_MessageIDBeingRespondedTo.Count == 0) return defaultValue;
            // Returns the caller's default instead of throwing when no value is present; for
            // example, GetFirst_MessageIDBeingRespondedTo(0) yields 0 on a freshly constructed
            // response.
            return m_MessageIDBeingRespondedTo[0]; }
        /// <summary>Get first value of MessageIDBeingRespondedTo. [Mandatory]</summary>
        public ushort GetFirst_MessageIDBeingRespondedTo()
        { if(m_MessageIDBeingRespondedTo.Count == 0)
                throw new System.ApplicationException("MessageIDBeingRespondedTo is empty");
            // The parameterless form throws ApplicationException on an empty element, so call it
            // only after a Set_ call or a Read that supplied the value.
            return m_MessageIDBeingRespondedTo[0]; }

        // (0000,0002) AffectedSOPClassUID ----------------------------------------------------
        private UI m_AffectedSOPClassUID;
        /// <summary>AffectedSOPClassUID. [Optional]</summary>
        public UI AffectedSOPClassUID
        { get{return m_AffectedSOPClassUID;}}
        /// <summary>Set AffectedSOPClassUID to value. [Optional]</summary>
        public void Set_AffectedSOPClassUID(string value)
        { m_AffectedSOPClassUID.Empty(); m_AffectedSOPClassUID.Count = 1;
            // The same pattern as the other setters applies: the UID element is emptied and then
            // given exactly one string value.
            m_AffectedSOPClassUID[0] = value; }
        /// <summary>Get first value of AffectedSOPClassUID. Default value if missing. [Optional]</summary>
        public string GetFirst_AffectedSOPClassUID(string defaultValue)
        { if(m_AffectedSOPClassUID.Count == 0) return defaultValue;
            return m_AffectedSOPClassUID[0]; }
        /// <summary>Get first value of AffectedSOPClassUID. [Optional]</summary>
        public string GetFirst_AffectedSOPClassUID()
        { if(m_AffectedSOPClassUID.Count == 0)
                throw new System.ApplicationException("AffectedSOPClassUID is empty");
            return m_AffectedSOPClassUID[0]; }

        // (0000,0700) Priority --------------------------------------------
        private US m_Priority;
        /// <summary>Priority. [Mandatory]</summary>
        public US Priority
        { get{return m_Priority;}}
        /// <summary>Set Priority to value. [Mandatory]</summary>
        public void Set_Priority(ushort value)
        { m_Priority.Empty(); m_Priority.Count = 1;
            // Priority is marked Req in Create, but it still stays empty, and is not written,
            // until this setter or a Read gives it a value.
            m_Priority[0] = value; }
        /// <summary>Get first value of Priority. Default value if missing. [Mandatory]</summary>
        public ushort GetFirst_Priority(ushort defaultValue)
        { if(m_Priority.Count == 0) return defaultValue;
            return m_Priority[0]; }
        /// <summary>Get first value of Priority. [Mandatory]</summary>
        public ushort GetFirst_Priority()
        { if(m_Priority.Count == 0)
                throw new System.ApplicationException("Priority is empty");
            return m_Priority[0]; }

        // (0000,0900) Status --------------------------------------------
        private US m_Status;
        /// <summary>Status. [Mandatory]</summary>
        public US Status
        { get{return m_Status;}}
        /// <summary>Set Status to value. [Mandatory]</summary>
        public void Set_Status(ushort value)
        { m_Status.Empty(); m_Status.Count = 1;
            // Any ushort is accepted here, including values outside the Status constants at the
            // top of the class.
            m_Status[0] = value; }
        /// <summary>Get first value of Status. Default value if missing. [Mandatory]</summary>
        public ushort GetFirst_Status(ushort defaultValue)
        { if(m_Status.Count == 0) return defaultValue;
            return m_Status[0]; }
        /// <summary>Get first value of Status. [Mandatory]</summary>
        public ushort GetFirst_Status()
        { if(m_Status.Count == 0)
                throw new System.ApplicationException("Status is empty");
            return m_Status[0]; }

        // (0000,1020) NumberOfRemainingSubOperations --------------------------------------------
        private US m_NumberOfRemainingSubOperations;
        /// <summary>NumberOfRemainingSubOperations. [Optional]</summary>
        public US NumberOfRemainingSubOperations
        { get{return m_NumberOfRemainingSubOperations;}}
        /// <summary>Set NumberOfRemainingSubOperations to value. [Optional]</summary>
        public void Set_NumberOfRemainingSubOperations(ushort value)
        { m_NumberOfRemainingSubOperations.Empty(); m_NumberOfRemainingSubOperations.Count = 1;
            // The sub-operation counters are single ushort values, so counts above 65535 cannot be
            // represented.
            m_NumberOfRemainingSubOperations[0] = value; }
        /// <summary>Get first value of NumberOfRemainingSubOperations. Default value if missing. [Optional]</summary>
        public ushort GetFirst_NumberOfRemainingSubOperations(ushort defaultValue)
        { if(m_NumberOfRemainingSubOperations.Count == 0) return defaultValue;
            return m_NumberOfRemainingSubOperations[0]; }
        /// <summary>Get first value of NumberOfRemainingSubOperations. [Optional]</summary>
        public ushort GetFirst_NumberOfRemainingSubOperations()
        { if(m_NumberOfRemainingSubOperations.Count == 0)
                throw new System.ApplicationException("NumberOfRemainingSubOperations is empty");
            return m_NumberOfRemainingSubOperations[0]; }

        // (0000,1021) NumberOfCompletedSubOperations --------------------------------------------
        private US m_NumberOfCompletedSubOperations;
        /// <summary>NumberOfCompletedSubOperations. [Optional]</summary>
        public US NumberOfCompletedSubOperations
        { get{return m_NumberOfCompletedSubOperations;}}
        /// <summary>Set NumberOfCompletedSubOperations to value. [Optional]</summary>
        public void Set_NumberOfCompletedSubOperations(ushort value)
        { m_NumberOfCompletedSubOperations.Empty(); m_NumberOfCompletedSubOperations.Count = 1;
            m_NumberOfCompletedSubOperations[0] = value; }
        /// <summary>Get first value of NumberOfCompletedSubOperations. Default value if missing. [Optional]</summary>
        public ushort GetFirst_NumberOfCompletedSubOperations(ushort defaultValue)
        { if(m_NumberOfCompletedSubOperations.Count == 0) return defaultValue;
            return m_NumberOfCompletedSubOperations[0]; }
        /// <summary>Get first value of NumberOfCompletedSubOperations. [Optional]</summary>
        public ushort GetFirst_NumberOfCompletedSubOperations()
        { if(m_NumberOfCompletedSubOperations.Count == 0)
                throw new System.ApplicationException("NumberOfCompletedSubOperations is empty");
            return m_NumberOfCompletedSubOperations[0]; }

        // (0000,1022) NumberOfFailedSubOperations --------------------------------------------
        private US m_NumberOfFailedSubOperations;
        /// <summary>NumberOfFailedSubOperations. [Optional]</summary>
        public US NumberOfFailedSubOperations
        { get{return m_NumberOfFailedSubOperations;}}
        /// <summary>Set NumberOfFailedSubOperations to value. [Optional]</summary>
        public void Set_NumberOfFailedSubOperations(ushort value)
        { m_NumberOfFailedSubOperations.Empty(); m_NumberOfFailedSubOperations.Count = 1;
            // Like the other counters, the failed count is replaced rather than added to; each
            // Set_ call overwrites the previous count.
            m_NumberOfFailedSubOperations[0] = value; }
        /// <summary>Get first value of NumberOfFailedSubOperations. Default value if missing. [Optional]</summary>
        public ushort GetFirst_NumberOfFailedSubOperations(ushort defaultValue)
        { if(m_NumberOfFailedSubOperations.Count == 0) return defaultValue;
            return m_NumberOfFailedSubOperations[0]; }
        /// <summary>Get first value of NumberOfFailedSubOperations. [Optional]</summary>
        public ushort GetFirst_NumberOfFailedSubOperations()
        { if(m_NumberOfFailedSubOperations.Count == 0)
                throw new System.ApplicationException("NumberOfFailedSubOperations is empty");
            return m_NumberOfFailedSubOperations[0]; }

        // (0000,1023) NumberOfWarningSubOperations --------------------------------------------
        private US m_NumberOfWarningSubOperations;
        /// <summary>NumberOfWarningSubOperations. [Optional]</summary>
        public US NumberOfWarningSubOperations
        { get{return m_NumberOfWarningSubOperations;}}
        /// <summary>Set NumberOfWarningSubOperations to value. [Optional]</summary>
        public void Set_NumberOfWarningSubOperations(ushort value)
        { m_NumberOfWarningSubOperations.Empty(); m_NumberOfWarningSubOperations.Count = 1;
            m_NumberOfWarningSubOperations[0] = value; }
        /// <summary>Get first value of NumberOfWarningSubOperations. Default value if missing. [Optional]</summary>
        public ushort GetFirst_NumberOfWarningSubOperations(ushort defaultValue)
        { if(m_NumberOfWarningSubOperations.Count == 0) return defaultValue;
            return m_NumberOfWarningSubOperations[0]; }
        /// <summary>Get first value of NumberOfWarningSubOperations. [Optional]</summary>
        public ushort GetFirst_NumberOfWarningSubOperations()
        { if(m_NumberOfWarningSubOperations.Count == 0)
                throw new System.ApplicationException("NumberOfWarningSubOperations is empty");
            return m_NumberOfWarningSubOperations[0]; }

        // (0000,0901) OffendingElement --------------------------------------------
        private AT m_OffendingElement;
        /// <summary>OffendingElement. [Optional]</summary>
        public AT OffendingElement
        { get{return m_OffendingElement;}}
        /// <summary>Set OffendingElement to value. [Optional]</summary>
        public void Set_OffendingElement(AT.AttributeTag value)
        { m_OffendingElement.Empty(); m_OffendingElement.Count = 1;
            // An AT element can hold several tags, but this setter always leaves exactly one;
            // AttributeIdentifierList follows the same pattern.
            m_OffendingElement[0] = value; }
        /// <summary>Get first value of OffendingElement. Default value if missing. [Optional]</summary>
        public AT.AttributeTag GetFirst_OffendingElement(AT.AttributeTag defaultValue)
        { if(m_OffendingElement.Count == 0) return defaultValue;
            return m_OffendingElement[0]; }
        /// <summary>Get first value of OffendingElement. [Optional]</summary>
        public AT.AttributeTag GetFirst_OffendingElement()
        { if(m_OffendingElement.Count == 0)
                throw new System.ApplicationException("OffendingElement is empty");
            return m_OffendingElement[0]; }

        // (0000,0902) ErrorComment --------------------------------------------
        private LO m_ErrorComment;
        /// <summary>ErrorComment. [Optional]</summary>
        public LO ErrorComment
        { get{return m_ErrorComment;}}
        /// <summary>Set ErrorComment to value. [Optional]</summary>
        public void Set_ErrorComment(string value)
        { m_ErrorComment.Empty(); m_ErrorComment.Count = 1;
            m_ErrorComment[0] = value; }
        /// <summary>Get first value of ErrorComment. Default value if missing. [Optional]</summary>
        public string GetFirst_ErrorComment(string defaultValue)
        { if(m_ErrorComment.Count == 0) return defaultValue;
            return m_ErrorComment[0]; }
        /// <summary>Get first value of ErrorComment. [Optional]</summary>
        public string GetFirst_ErrorComment()
        { if(m_ErrorComment.Count == 0)
                throw new System.ApplicationException("ErrorComment is empty");
            return m_ErrorComment[0]; }

        // (0000,1005) AttributeIdentifierList --------------------------------------------
        private AT m_AttributeIdentifierList;
        /// <summary>AttributeIdentifierList. [Optional]</summary>
        public AT AttributeIdentifierList
        { get{return m_AttributeIdentifierList;}}
        /// <summary>Set AttributeIdentifierList to value. [Optional]</summary>
        public void Set_AttributeIdentifierList(AT.AttributeTag value)
        { m_AttributeIdentifierList.Empty(); m_AttributeIdentifierList.Count = 1;
            // A list with more than one tag can only come in through Read, because this setter
            // keeps only the single tag it is given.
            m_AttributeIdentifierList[0] = value; }
        /// <summary>Get first value of AttributeIdentifierList. Default value if missing. [Optional]</summary>
        public AT.AttributeTag GetFirst_AttributeIdentifierList(AT.AttributeTag defaultValue)
        { if(m_AttributeIdentifierList.Count == 0) return defaultValue;
            return m_AttributeIdentifierList[0]; }
        /// <summary>Get first value of AttributeIdentifierList. [Optional]</summary>
        public AT.AttributeTag GetFirst_AttributeIdentifierList()
        { if(m_AttributeIdentifierList.Count == 0)
                throw new System.ApplicationException("AttributeIdentifierList is empty");
            return m_AttributeIdentifierList[0]; }

        #endregion


        #region Public Methods

        /// <summary>
        /// The command value passed to the base is the one Read demands in incoming messages and
        /// the one DoWrite writes, and false means no data set is expected. Create must run here
        /// because every accessor and setter dereferences the attribute fields it allocates.
        /// </summary>
        public CMoveRsp() : base(32801, false)
        { Create(); }

        /// <summary>
        /// Allocates one element per attribute with its tag and Mandatory level. DoWrite reads
        /// these levels: only ReqEmpty forces an empty element out, and Req or Optional elements
        /// are written only once they hold a value.
        /// </summary>
        private void Create()
        {
            // (0000,0120) MessageIDBeingRespondedTo
            m_MessageIDBeingRespondedTo = new US(DicomTag.MessageIDBeingRespondedTo);
            m_MessageIDBeingRespondedTo.Mandatory = Mandatories.Req;

            // (0000,0002) AffectedSOPClassUID
            m_AffectedSOPClassUID = new UI(DicomTag.AffectedSOPClassUID);
            m_AffectedSOPClassUID.Mandatory = Mandatories.Optional;

            // (0000,0700) Priority
            m_Priority = new US(DicomTag.Priority);
            m_Priority.Mandatory = Mandatories.Req;

            // (0000,0900) Status
            m_Status = new US(DicomTag.Status);
            // Status is Req like MessageIDBeingRespondedTo and Priority; none of these three is
            // ReqEmpty, so DoWrite still skips them while they are empty.
            m_Status.Mandatory = Mandatories.Req;

            // (0000,1020) NumberOfRemainingSubOperations
            m_NumberOfRemainingSubOperations = new US(DicomTag.NumberOfRemainingSuboperations);
            // The four sub-operation counters are Optional, so DoWrite leaves them out until a
            // Set_ call or a Read gives them a value.
            m_NumberOfRemainingSubOperations.Mandatory = Mandatories.Optional;

            // (0000,1021) NumberOfCompletedSubOperations
            m_NumberOfCompletedSubOperations = new US(DicomTag.NumberOfCompletedSuboperations);
            m_NumberOfCompletedSubOperations.Mandatory = Mandatories.Optional;

            // (0000,1022) NumberOfFailedSubOperations
            m_NumberOfFailedSubOperations = new US(DicomTag.NumberOfFailedSuboperations);
            m_NumberOfFailedSubOperations.Mandatory = Mandatories.Optional;

            // (0000,1023) NumberOfWarningSubOperations
            m_NumberOfWarningSubOperations = new US(DicomTag.NumberOfWarningSuboperations);
            m_NumberOfWarningSubOperations.Mandatory = Mandatories.Optional;

            // (0000,0901) OffendingElement
            m_OffendingElement = new AT(DicomTag.OffendingElement);
            // OffendingElement and AttributeIdentifierList are AT elements, whose values are
            // AT.AttributeTag rather than ushort.
            m_OffendingElement.Mandatory = Mandatories.Optional;

            // (0000,0902) ErrorComment
            m_ErrorComment = new LO(DicomTag.ErrorComment);
            m_ErrorComment.Mandatory = Mandatories.Optional;

            // (0000,1005) AttributeIdentifierList
            m_AttributeIdentifierList = new AT(DicomTag.AttributeIdentifierList);
            m_AttributeIdentifierList.Mandatory = Mandatories.Optional;
        }


        // //////////////////////////////////////

        public void Validate()
        {
            // (0000,0120) MessageIDBeingRespondedTo
            m_MessageIDBeingRespondedTo.ValidateCount();

            // (0000,0002) AffectedSOPClassUID
            m_AffectedSOPClassUID.ValidateCount();

            // (0000,0700) Priority
            m_Priority.ValidateCount();

            // (0000,0900) Status
            m_Status.ValidateCount();

            // (0000,1020) NumberOfRemainingSubOperations
            m_NumberOfRemainingSubOperations.ValidateCount();

            // (0000,1021) NumberOfCompletedSubOperations
            m_NumberOfCompletedSubOperations.ValidateCount();

            // (0000,1022) NumberOfFailedSubOperations
            m_NumberOfFailedSubOperations.ValidateCount();

            // (0000,1023) NumberOfWarningSubOperations
            m_NumberOfWarningSubOperations.ValidateCount();

            // (0000,0901) OffendingElement
            m_OffendingElement.ValidateCount();

            // (0000,0902) ErrorComment
            m_ErrorComment.ValidateCount();

            // (0000,1005) AttributeIdentifierList
            m_AttributeIdentifierList.ValidateCount();

        }

        // //////////////////////////////////////

        private void ReadGroup0000(Group group)
        {
            // Each element of the group is routed by its element number. Numbers without a case
            // fall through the switch and are left only in InputMsg.
            foreach(DataElementBase elem in group) 
            {
                // Only the element part of the tag is compared. The caller passes only group 0000,
                // so the same element number in another group never reaches this switch.
                switch((ushort)elem.Tag.Element)
                {
                    case 0x0120:
                        // SetDataElement receives the field by ref together with the types
                        // accepted for it. Each case lists the same type that Create used for that
                        // attribute, keeping the casts in CopyTo valid.
                        SetDataElement(ref m_MessageIDBeingRespondedTo, elem, new Type[] {typeof(US)} ); break;
                    case 0x0002:
                        SetDataElement(ref m_AffectedSOPClassUID, elem, new Type[] {typeof(UI)} ); break;
                    case 0x0700:
                        SetDataElement(ref m_Priority, elem, new Type[] {typeof(US)} ); break;
                    case 0x0900:
                        SetDataElement(ref m_Status, elem, new Type[] {typeof(US)} ); break;
                    case 0x1020:
                        SetDataElement(ref m_NumberOfRemainingSubOperations, elem, new Type[] {typeof(US)} ); break;
                    case 0x1021:
                        SetDataElement(ref m_NumberOfCompletedSubOperations, elem, new Type[] {typeof(US)} ); break;
                    case 0x1022:
                        SetDataElement(ref m_NumberOfFailedSubOperations, elem, new Type[] {typeof(US)} ); break;
                    case 0x1023:
                        SetDataElement(ref m_NumberOfWarningSubOperations, elem, new Type[] {typeof(US)} ); break;
                    case 0x0901:
                        SetDataElement(ref m_OffendingElement, elem, new Type[] {typeof(AT)} ); break;
                    case 0x0902:
                        SetDataElement(ref m_ErrorComment, elem, new Type[] {typeof(LO)} ); break;
                    case 0x1005:
                        SetDataElement(ref m_AttributeIdentifierList, elem, new Type[] {typeof(AT)} ); break;
                }
            }
        }

        /// <summary>Process message from input dataset.</summary>
        public override void Read(Sequence inputMsg, bool checkDataFlag)
        {
            // The base Read runs first, so a wrong or missing command field throws before any
            // attribute is touched.
            base.Read(inputMsg, checkDataFlag);
            // Only elements present in the input are assigned; attributes whose elements are
            // absent keep the values they had before this call.
            foreach(DataElement.Group group in inputMsg) 
            {
                ushort groupNumber = group.GroupNumber;
                // Only group 0000 is parsed into attributes. Elements of any other group are
                // reachable only through InputMsg.
                if( groupNumber == 0x0000 )
                    ReadGroup0000(group);
            }
        }

        /// <summary>Write this message to an output dataset.</summary>
        /// <param name="outputMsg">Output dataset.</param>
        public override void DoWrite(Sequence outputMsg)
        {
            // The base call clears outputMsg and writes the header and the response sequence, so
            // the attributes below are added after them.
            base.DoWrite(outputMsg);
            // Each attribute is written unless it is DontSend, and then only if it has a value or
            // is ReqEmpty. For example, a fresh response whose only Set_ call was
            // Set_Status(StatusPending) writes just Status, and MessageIDBeingRespondedTo, though
            // Req, is skipped while empty.
            if( m_MessageIDBeingRespondedTo.Mandatory != Mandatories.DontSend &&
                (m_MessageIDBeingRespondedTo.Mandatory == Mandatories.ReqEmpty || m_MessageIDBeingRespondedTo.Count > 0))
            {
                outputMsg.Add( m_MessageIDBeingRespondedTo, Sequence.DupFlag.Replace );
            }
            if( m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend &&
                (m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_AffectedSOPClassUID.Count > 0))
            {
                outputMsg.Add( m_AffectedSOPClassUID, Sequence.DupFlag.Replace );
            }
            if( m_Priority.Mandatory != Mandatories.DontSend &&
                (m_Priority.Mandatory == Mandatories.ReqEmpty || m_Priority.Count > 0))
            {
                outputMsg.Add( m_Priority, Sequence.DupFlag.Replace );
            }
            if( m_Status.Mandatory != Mandatories.DontSend &&
                (m_Status.Mandatory == Mandatories.ReqEmpty || m_Status.Count > 0))
            {
                outputMsg.Add( m_Status, Sequence.DupFlag.Replace );
            }
            if( m_NumberOfRemainingSubOperations.Mandatory != Mandatories.DontSend &&
                (m_NumberOfRemainingSubOperations.Mandatory == Mandatories.ReqEmpty || m_NumberOfRemainingSubOperations.Count > 0))
            {
                outputMsg.Add( m_NumberOfRemainingSubOperations, Sequence.DupFlag.Replace );
            }
            if( m_NumberOfCompletedSubOperations.Mandatory != Mandatories.DontSend &&
                (m_NumberOfCompletedSubOperations.Mandatory == Mandatories.ReqEmpty || m_NumberOfCompletedSubOperations.Count > 0))
            {
                outputMsg.Add( m_NumberOfCompletedSubOperations, Sequence.DupFlag.Replace );
            }
            if( m_NumberOfFailedSubOperations.Mandatory != Mandatories.DontSend &&
                (m_NumberOfFailedSubOperations.Mandatory == Mandatories.ReqEmpty || m_NumberOfFailedSubOperations.Count > 0))
            {
                outputMsg.Add( m_NumberOfFailedSubOperations, Sequence.DupFlag.Replace );
            }
            if( m_NumberOfWarningSubOperations.Mandatory != Mandatories.DontSend &&
                (m_NumberOfWarningSubOperations.Mandatory == Mandatories.ReqEmpty || m_NumberOfWarningSubOperations.Count > 0))
            {
                outputMsg.Add( m_NumberOfWarningSubOperations, Sequence.DupFlag.Replace );
            }
            if( m_OffendingElement.Mandatory != Mandatories.DontSend &&
                (m_OffendingElement.Mandatory == Mandatories.ReqEmpty || m_OffendingElement.Count > 0))
            {
                outputMsg.Add( m_OffendingElement, Sequence.DupFlag.Replace );
            }
            if( m_ErrorComment.Mandatory != Mandatories.DontSend &&
                (m_ErrorComment.Mandatory == Mandatories.ReqEmpty || m_ErrorComment.Count > 0))
            {
                outputMsg.Add( m_ErrorComment, Sequence.DupFlag.Replace );
            }
            if( m_AttributeIdentifierList.Mandatory != Mandatories.DontSend &&
                (m_AttributeIdentifierList.Mandatory == Mandatories.ReqEmpty || m_AttributeIdentifierList.Count > 0))
            {
                outputMsg.Add( m_AttributeIdentifierList, Sequence.DupFlag.Replace );
            }
        }

        /// <summary>Copy CMoveRsp to target.</summary>
        public CMoveRsp CopyTo(CMoveRsp to)
        {
            // The base fields are copied first. Then each attribute field of the target is
            // replaced by a copy of this object's element, discarding the elements the target's
            // Create made. This overload takes a CMoveRsp, so a call through a DIMSEBase reference
            // binds to the base CopyTo and does not copy the attributes.
            base.CopyTo(to);
            to.m_MessageIDBeingRespondedTo = (US)m_MessageIDBeingRespondedTo.Copy();
            to.m_AffectedSOPClassUID = (UI)m_AffectedSOPClassUID.Copy();
            to.m_Priority = (US)m_Priority.Copy();
            to.m_Status = (US)m_Status.Copy();
            to.m_NumberOfRemainingSubOperations = (US)m_NumberOfRemainingSubOperations.Copy();
            to.m_NumberOfCompletedSubOperations = (US)m_NumberOfCompletedSubOperations.Copy();
            to.m_NumberOfFailedSubOperations = (US)m_NumberOfFailedSubOperations.Copy();
            to.m_NumberOfWarningSubOperations = (US)m_NumberOfWarningSubOperations.Copy();
            to.m_OffendingElement = (AT)m_OffendingElement.Copy();
            to.m_ErrorComment = (LO)m_ErrorComment.Copy();
            to.m_AttributeIdentifierList = (AT)m_AttributeIdentifierList.Copy();
            return to;
        }
        /// <summary>
        /// Constructing a new CMoveRsp runs Create before CopyTo overwrites its attributes. The
        /// result is typed as Object, so callers must cast it.
        /// </summary>
        public override Object Copy()
        { return CopyTo(new CMoveRsp()); }


       // ///////////////////////////
        /// <summary>Dump all attributes in this message.</summary>
        /// <param name="margin">How far to indent this message.</param>
        public string Dump(string margin)
        {
            // An exception raised while building the text is caught below, so a failure yields a
            // marker string instead of propagating.
            try
            {
                StringBuilder builder = new StringBuilder();
                // Each attribute gives a name line indented two spaces past margin, followed by
                // the element's own dump at that same indent. With a margin of two spaces, the
                // name line starts with four.
                builder.Append(margin+"  MessageIDBeingRespondedTo\r\n");
                builder.Append(m_MessageIDBeingRespondedTo.Dump(margin+"  "));
                builder.Append(margin+"  AffectedSOPClassUID\r\n");
                builder.Append(m_AffectedSOPClassUID.Dump(margin+"  "));
                builder.Append(margin+"  Priority\r\n");
                builder.Append(m_Priority.Dump(margin+"  "));
                builder.Append(margin+"  Status\r\n");
                builder.Append(m_Status.Dump(margin+"  "));
                builder.Append(margin+"  NumberOfRemainingSubOperations\r\n");
                builder.Append(m_NumberOfRemainingSubOperations.Dump(margin+"  "));
                builder.Append(margin+"  NumberOfCompletedSubOperations\r\n");
                builder.Append(m_NumberOfCompletedSubOperations.Dump(margin+"  "));
                builder.Append(margin+"  NumberOfFailedSubOperations\r\n");
                builder.Append(m_NumberOfFailedSubOperations.Dump(margin+"  "));
                builder.Append(margin+"  NumberOfWarningSubOperations\r\n");
                builder.Append(m_NumberOfWarningSubOperations.Dump(margin+"  "));
                builder.Append(margin+"  OffendingElement\r\n");
                builder.Append(m_OffendingElement.Dump(margin+"  "));
                builder.Append(margin+"  ErrorComment\r\n");
                builder.Append(m_ErrorComment.Dump(margin+"  "));
                builder.Append(margin+"  AttributeIdentifierList\r\n");
                builder.Append(m_AttributeIdentifierList.Dump(margin+"  "));
                // Only the attributes are dumped; the command value, data flag and the base
                // sequences are not part of this text.
                return builder.ToString();
            }
            catch(Exception ex)
            {
               // The exception is logged only if the subsystem passes the Error level check, and
               // any partial output built so far is discarded.
               if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, ex);
                // The caller gets this fixed marker in place of the dump, so a failure is visible
                // in the output even when the error was not logged.
                return "*** Dump Error ***";
           }
        }

        #endregion
    }
}
