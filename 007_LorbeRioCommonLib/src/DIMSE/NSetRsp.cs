using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DIMSE
{
    /// <summary>
    /// Provides the structures for processing DIMSE messages for the N-SET service.
    /// </summary>
    public class NSetRsp : DIMSEBase   // page 350 part 7
    {
        /// <summary>
        /// Each field holds one command-set element; Create fills them all, so none is null after
        /// construction, and CopyTo replaces them with fresh copies.
        /// </summary>
        private UI m_AffectedSOPClassUID;
        private UI m_AffectedSOPInstanceUID;
        private US m_MessageIDBeingRespondedTo;
        private US m_Status;
        private AT m_OffendingElement;
        private LO m_ErrorComment;
        private AT m_AttributeIdentifierList;

        /// <summary>
        /// Creates a new instance of <see cref="LorbeRio.Common.Lib.DIMSE.NSetRsp">NSetRsp</see>.
        /// </summary>
        public NSetRsp () :
        base ((ushort) 0x8120, // dimse.pdf page 350
              false)
        {
            // The base is given 0x8120 as this message's command field; NSetRq names the same
            // value as its RspTag, which pairs the request with this response.
            Create ();
        }

        /// <summary>
        /// Gets the (0000,0002) Affected SOP Class UID element.
        /// </summary>
        public UI AffectedSOPClassUID
        {
            get
            {
                return this.m_AffectedSOPClassUID;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0000,0002) Affected SOP Class UID element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_AffectedSOPClassUID(string value)
        {
            // Emptying before setting Count keeps any earlier values from surviving; after these
            // three steps the element always holds exactly one value.
            m_AffectedSOPClassUID.Empty ();  // Remove old value
            m_AffectedSOPClassUID.Count = 1;
            m_AffectedSOPClassUID[0] = value;  // new value
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0002) Affected SOP Class UID element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>A string containing the string.</returns>
        public string GetFirst_AffectedSOPClassUID (string defaultValue)
        {
            // An element that was never set or was read with no values has Count 0, so the
            // caller's default is returned in place of an indexer access.
            if (m_AffectedSOPClassUID.Count == 0)
            {
                return defaultValue;
            }

            return m_AffectedSOPClassUID[0];
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0002) Affected SOP Class UID element.
        /// </summary>
        /// <returns>A string containing the string.</returns>
        public string GetFirst_AffectedSOPClassUID ()
        {
            if (m_AffectedSOPClassUID.Count == 0)
            {
                // This overload suits callers that treat a missing value as an error; the
                // default-taking overload returns the caller's value instead of throwing.
                throw new System.ApplicationException ("AffectedSOPClassUID is empty");
            }

            return m_AffectedSOPClassUID[0];
        }

        /// <summary>
        /// Gets the (0000,1000) Affected SOP Instance UID element.
        /// </summary>
        public UI AffectedSOPInstanceUID
        {
            get
            {
                return this.m_AffectedSOPInstanceUID;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0000,1000) Affected SOP Instance UID element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_AffectedSOPInstanceUID(string value)
        {
            m_AffectedSOPInstanceUID.Empty ();  // Remove old value
            m_AffectedSOPInstanceUID.Count = 1;
            m_AffectedSOPInstanceUID[0] = value;  // new value
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,1000) Affected SOP Instance UID element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>A string containing the string.</returns>
        public string GetFirst_AffectedSOPInstanceUID (string defaultValue)
        {
            if (m_AffectedSOPInstanceUID.Count == 0)
            {
                return defaultValue;
            }

            return m_AffectedSOPInstanceUID[0];
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,1000) Affected SOP Instance UID element.
        /// </summary>
        /// <returns>A string containing the string.</returns>
        public string GetFirst_AffectedSOPInstanceUID ()
        {
            if (m_AffectedSOPInstanceUID.Count == 0)
            {
                throw new System.ApplicationException ("AffectedSOPInstanceUID is empty");
            }

            return m_AffectedSOPInstanceUID[0];
        }

        /// <summary>
        /// Gets the (0000,0120) Message ID Being Responded To element.
        /// </summary>
        public US MessageIDBeingRespondedTo
        {
            get
            {
                return this.m_MessageIDBeingRespondedTo;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0000,0120) Message ID Being Responded To element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_MessageIDBeingRespondedTo(ushort value)
        {
            m_MessageIDBeingRespondedTo.Empty ();  // Remove old value
            m_MessageIDBeingRespondedTo.Count = 1;
            m_MessageIDBeingRespondedTo[0] = value;  // new value
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0120) Message ID Being Responded To element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>The value.</returns>
        public ushort GetFirst_MessageIDBeingRespondedTo (ushort defaultValue)
        {
            if (m_MessageIDBeingRespondedTo.Count == 0)
            {
                return defaultValue;
            }

            return m_MessageIDBeingRespondedTo[0];
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0120) Message ID Being Responded To element.
        /// </summary>
        /// <returns>The value.</returns>
        public ushort GetFirst_MessageIDBeingRespondedTo ()
        {
            if (m_MessageIDBeingRespondedTo.Count == 0)
            {
                throw new System.ApplicationException ("MessageIDBeingRespondedTo is empty");
            }

            return m_MessageIDBeingRespondedTo[0];
        }

        /// <summary>
        /// Gets the (0000,0900) Status element.
        /// </summary>
        public US Status
        {
            get
            {
                return this.m_Status;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0000,0900) Status element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_Status(ushort value)
        {
            m_Status.Empty ();  // Remove old value
            m_Status.Count = 1;
            m_Status[0] = value;  // new value
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0900) Status element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>The value.</returns>
        public ushort GetFirst_Status (ushort defaultValue)
        {
            // Status is checked for Count 0 like the other elements; a message read without a
            // Status element keeps the empty element Create made.
            if (m_Status.Count == 0)
            {
                return defaultValue;
            }

            return m_Status[0];
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0900) Status element.
        /// </summary>
        /// <returns>The value.</returns>
        public ushort GetFirst_Status ()
        {
            if (m_Status.Count == 0)
            {
                throw new System.ApplicationException ("Status is empty");
            }

            return m_Status[0];
        }

        /// <summary>
        /// Gets the (0000,0901) Offending Element element.
        /// </summary>
        public AT OffendingElement
        {
            get
            {
                return this.m_OffendingElement;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0000,0901) Offending Element element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_OffendingElement(LorbeRio.Common.Lib.DataElement.AT.AttributeTag value)
        {
            // Only one tag is kept: calling this again replaces the previous tag and does not
            // append to it.
            m_OffendingElement.Empty ();  // Remove old value
            m_OffendingElement.Count = 1;  // One value
            m_OffendingElement[0] = value;
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0901) Offending Element element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>The <see cref="LorbeRio.Common.Lib.DataElement.AT.AttributeTag">AttributeTag</see>s.</returns>
        public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_OffendingElement (LorbeRio.Common.Lib.DataElement.AT.AttributeTag defaultValue)
        {
            if (m_OffendingElement.Count == 0)
            {
                return defaultValue;
            }

            return m_OffendingElement[0];
        }
        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0901) Offending Element element.
        /// </summary>
        /// <returns>The first <see cref="LorbeRio.Common.Lib.DataElement.AT.AttributeTag">AttributeTag</see>.</returns>
        public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_OffendingElement ()
        {
            if (m_OffendingElement.Count == 0)
            {
                throw new System.ApplicationException ("OffendingElement is empty");
            }

            return m_OffendingElement[0];
        }

        /// <summary>
        /// Gets the (0000,0902) Error Comment element.
        /// </summary>
        public LO ErrorComment
        {
            get
            {
                return this.m_ErrorComment;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0000,0902) Error Comment element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_ErrorComment(string value)
        {
            m_ErrorComment.Empty ();  // Remove old value
            m_ErrorComment.Count = 1;
            m_ErrorComment[0] = value;  // new value
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0902) Error Comment element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>A string containing the string.</returns>
        public string GetFirst_ErrorComment (string defaultValue)
        {
            if (m_ErrorComment.Count == 0)
            {
                return defaultValue;
            }

            return m_ErrorComment[0];
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0902) Error Comment element.
        /// </summary>
        /// <returns>A string containing the string.</returns>
        public string GetFirst_ErrorComment ()
        {
            if (m_ErrorComment.Count == 0)
            {
                throw new System.ApplicationException ("ErrorComment is empty");
            }

            return m_ErrorComment[0];
        }

        /// <summary>
        /// Gets the (0000,1005) Attribute Identifier List element.
        /// </summary>
        public AT AttributeIdentifierList
        {
            get
            {
                return this.m_AttributeIdentifierList;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0000,1005) Attribute Identifier List element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_AttributeIdentifierList(LorbeRio.Common.Lib.DataElement.AT.AttributeTag value)
        {
            // This setter always leaves the list with a single tag; to send more than one tag, the
            // AT element from the AttributeIdentifierList property has to be filled directly.
            m_AttributeIdentifierList.Empty ();  // Remove old value
            m_AttributeIdentifierList.Count = 1;  // One value
            m_AttributeIdentifierList[0] = value;
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,1005) Attribute Identifier List element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>The <see cref="LorbeRio.Common.Lib.DataElement.AT.AttributeTag">AttributeTag</see>s.</returns>
        public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList (LorbeRio.Common.Lib.DataElement.AT.AttributeTag defaultValue)
        {
            if (m_AttributeIdentifierList.Count == 0)
            {
                return defaultValue;
            }

            return m_AttributeIdentifierList[0];
        }
        /// <summary>
        /// Gets the first item, index = 0, of the (0000,1005) Attribute Identifier List element.
        /// </summary>
        /// <returns>The first <see cref="LorbeRio.Common.Lib.DataElement.AT.AttributeTag">AttributeTag</see>.</returns>
        public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList ()
        {
            if (m_AttributeIdentifierList.Count == 0)
            {
                throw new System.ApplicationException ("AttributeIdentifierList is empty");
            }

            return m_AttributeIdentifierList[0];
        }


        /// <summary>
        /// Req marks the four elements every response carries; Optional marks the three that are
        /// written only when they hold a value (see DoWrite).
        /// </summary>
        private void Create()
        {
            m_AffectedSOPClassUID = new UI (DataElement.DicomTag.AffectedSOPClassUID);  // (0000,0002)
            m_AffectedSOPClassUID.Mandatory = Mandatories.Req;

            m_AffectedSOPInstanceUID = new UI (DataElement.DicomTag.AffectedSOPInstanceUID);  // (0000,1000)
            m_AffectedSOPInstanceUID.Mandatory = Mandatories.Req;

            m_MessageIDBeingRespondedTo = new US (DataElement.DicomTag.MessageIDBeingRespondedTo);  // (0000,0120)
            m_MessageIDBeingRespondedTo.Mandatory = Mandatories.Req;

            m_Status = new US (DataElement.DicomTag.Status);  // (0000,0900)
            m_Status.Mandatory = Mandatories.Req;

            m_OffendingElement = new AT (DataElement.DicomTag.OffendingElement);  // (0000,0901)
            m_OffendingElement.Mandatory = Mandatories.Optional;

            m_ErrorComment = new LO (DataElement.DicomTag.ErrorComment);  // (0000,0902)
            m_ErrorComment.Mandatory = Mandatories.Optional;

            m_AttributeIdentifierList = new AT (DataElement.DicomTag.AttributeIdentifierList);  // (0000,1005)
            m_AttributeIdentifierList.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="LorbeRio.Common.Lib.DataElement.MandatoryException">The object is invalid.</exception>
        public void Validate ()
        {
            // Every element is checked, in declaration order; the first element whose count breaks
            // its Mandatory setting stops validation with its exception.
            m_AffectedSOPClassUID.ValidateCount ();
            m_AffectedSOPInstanceUID.ValidateCount ();
            m_MessageIDBeingRespondedTo.ValidateCount ();
            m_Status.ValidateCount ();
            m_OffendingElement.ValidateCount ();
            m_ErrorComment.ValidateCount ();
            m_AttributeIdentifierList.ValidateCount ();
        }

        /// <summary>
        /// Only the seven known element numbers are taken; any other element in group 0000 is
        /// skipped without error.
        /// </summary>
        private void ReadGroup0000(Group group)
        {
            foreach (DataElementBase el in group)
            {
                ushort elementNumber = el.Tag.Element;
                // The switch keys on the element number alone, which is enough because Read hands
                // this method only group 0000.
                switch (elementNumber)
                {
                    case 0x02:  // 0000,0002 AffectedSOPClassUID
                        Type[] dt_AffectedSOPClassUID = { typeof(UI) };  // expected data element types
                        // SetDataElement is given the expected type list; the element read from
                        // the message is set through ref, so the field can end up as a different
                        // instance from the one Create made.
                        SetDataElement(ref this.m_AffectedSOPClassUID, el, dt_AffectedSOPClassUID);
                        break;

                    case 0x1000:  // 0000,1000 AffectedSOPInstanceUID
                        Type[] dt_AffectedSOPInstanceUID = { typeof(UI) };  // expected data element types
                        SetDataElement(ref this.m_AffectedSOPInstanceUID, el, dt_AffectedSOPInstanceUID);
                        break;

                    case 0x0120:  // 0000,0120 MessageIDBeingRespondedTo
                        Type[] dt_MessageIDBeingRespondedTo = { typeof(US) };  // expected data element types
                        SetDataElement(ref this.m_MessageIDBeingRespondedTo, el, dt_MessageIDBeingRespondedTo);
                        break;

                    case 0x0900:  // 0000,0900 Status
                        Type[] dt_Status = { typeof(US) };  // expected data element types
                        SetDataElement(ref this.m_Status, el, dt_Status);
                        break;

                    case 0x0901:  // 0000,0901 OffendingElement
                        Type[] dt_OffendingElement = { typeof(AT) };  // expected data element types
                        SetDataElement(ref this.m_OffendingElement, el, dt_OffendingElement);
                        break;

                    case 0x0902:  // 0000,0902 ErrorComment
                        Type[] dt_ErrorComment = { typeof(LO) };  // expected data element types
                        SetDataElement(ref this.m_ErrorComment, el, dt_ErrorComment);
                        break;

                    case 0x1005:  // 0000,1005 AttributeIdentifierList
                        Type[] dt_AttributeIdentifierList = { typeof(AT) };  // expected data element types
                        SetDataElement(ref this.m_AttributeIdentifierList, el, dt_AttributeIdentifierList);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Read a DICOM N-SET-RSP message from the Sequence.
        /// </summary>
        /// <param name="checkDataFlag"> Whether to check the data for validity.</param>
        /// <param name="inputMsg"> The sequence to read.</param>
        /// <exception cref="LorbeRio.Common.Lib.DataElement.MandatoryException">If the data is invalid.</exception>
        public override void  Read (Sequence inputMsg,
                                    bool checkDataFlag)
        {
            // The base class reads first, then this class fills its own fields from the same
            // sequence.
            base.Read (inputMsg, checkDataFlag);
            foreach (Group group in inputMsg)
            {
                ushort grpNum = group.GroupNumber;
                switch (grpNum)
                {
                    case 0x0000:
                        ReadGroup0000 (group);
                        break;

                    default:
                        // Ignore other groups.
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the message attributes to a Sequence.
        /// </summary>
        /// <param name="outputMsg">The Sequence to have the message appended to.</param>
        public override void DoWrite (Sequence outputMsg)
        {
            // The base writes its part of the command first; these elements are added after it.
            base.DoWrite (outputMsg);
            // Put all the attributes in this command structure
            if (this.m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_AffectedSOPClassUID.Count > 0))
                {
                    // Replace means a same-tag element already in outputMsg is overwritten rather
                    // than duplicated.
                    outputMsg.Add (this.m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_AffectedSOPInstanceUID.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_AffectedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_AffectedSOPInstanceUID.Count > 0))
                {
                    outputMsg.Add (this.m_AffectedSOPInstanceUID, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_MessageIDBeingRespondedTo.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_MessageIDBeingRespondedTo.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_MessageIDBeingRespondedTo.Count > 0))
                {
                    outputMsg.Add (this.m_MessageIDBeingRespondedTo, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_Status.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_Status.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_Status.Count > 0))
                {
                    outputMsg.Add (this.m_Status, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_OffendingElement.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_OffendingElement.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_OffendingElement.Count > 0))
                {
                    outputMsg.Add (this.m_OffendingElement, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_ErrorComment.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_ErrorComment.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_ErrorComment.Count > 0))
                {
                    outputMsg.Add (this.m_ErrorComment, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_AttributeIdentifierList.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_AttributeIdentifierList.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_AttributeIdentifierList.Count > 0))
                {
                    outputMsg.Add (this.m_AttributeIdentifierList, Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Copies this object's values to another <see cref="LorbeRio.Common.Lib.DIMSE.NSetRsp">NSetRsp</see> object.
        /// </summary>
        /// <param name="to">The object to copy to.</param>
        /// <returns>The destination <see cref="LorbeRio.Common.Lib.DIMSE.NSetRsp">NSetRsp</see> object.</returns>
        public NSetRsp CopyTo (NSetRsp to)
        {
            // CopyTo copies the base state first, then gives the target its own copies of each
            // element, so later changes to one message do not reach the other.
            base.CopyTo (to);
            to.m_AffectedSOPClassUID = (UI) this.m_AffectedSOPClassUID.Copy ();
            to.m_AffectedSOPInstanceUID = (UI) this.m_AffectedSOPInstanceUID.Copy ();
            to.m_MessageIDBeingRespondedTo = (US) this.m_MessageIDBeingRespondedTo.Copy ();
            to.m_Status = (US) this.m_Status.Copy ();
            to.m_OffendingElement = (AT) this.m_OffendingElement.Copy ();
            to.m_ErrorComment = (LO) this.m_ErrorComment.Copy ();
            to.m_AttributeIdentifierList = (AT) this.m_AttributeIdentifierList.Copy ();
            return to;
        }

        /// <summary>
        /// Make a new <see cref="LorbeRio.Common.Lib.DIMSE.NSetRsp">NSetRsp</see> that is a copy of this one.
        /// </summary>
        /// <returns>The new <see cref="LorbeRio.Common.Lib.DIMSE.NSetRsp">NSetRsp</see> object.</returns>
        public override System.Object Copy ()
        {
            // Copy builds a fresh NSetRsp, whose constructor runs Create, then overwrites every
            // field through CopyTo.
            return this.CopyTo (new NSetRsp ());
        }

        /// <summary>
        /// Provides all attributes as text.
        /// </summary>
        /// <param name="margin">Indentation margin for multi line text blocks.</param>
        /// <returns>Text with a dump of the attributes.</returns>
        public string Dump(string margin)
        {
            // Each element is written as its name line and then its own dump, indented two more
            // spaces than margin.
            try
            {
                StringBuilder strBuilder = new StringBuilder();

                strBuilder.Append(margin + "  " + "AffectedSOPClassUID" + "\r\n");
                strBuilder.Append(this.m_AffectedSOPClassUID.Dump(margin + "  "));

                strBuilder.Append(margin + "  " + "AffectedSOPInstanceUID" + "\r\n");
                strBuilder.Append(this.m_AffectedSOPInstanceUID.Dump(margin + "  "));

                strBuilder.Append(margin + "  " + "MessageIDBeingRespondedTo" + "\r\n");
                strBuilder.Append(this.m_MessageIDBeingRespondedTo.Dump(margin + "  "));

                strBuilder.Append(margin + "  " + "Status" + "\r\n");
                strBuilder.Append(this.m_Status.Dump(margin + "  "));

                strBuilder.Append(margin + "  " + "OffendingElement" + "\r\n");
                strBuilder.Append(this.m_OffendingElement.Dump(margin + "  "));

                strBuilder.Append(margin + "  " + "ErrorComment" + "\r\n");
                strBuilder.Append(this.m_ErrorComment.Dump(margin + "  "));

                strBuilder.Append(margin + "  " + "AttributeIdentifierList" + "\r\n");
                strBuilder.Append(this.m_AttributeIdentifierList.Dump(margin + "  "));
                return strBuilder.ToString();
            }
            catch (System.Exception e)
            {
                // Any failure while building the text is logged when the error level is on, and
                // the fixed marker string is returned, so Dump never throws.
                if (LogInfo.Subsystem.CheckLevel (LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                string strMsg = "*** Dump Error ***";
                return strMsg;
            }
        }
    }
}
