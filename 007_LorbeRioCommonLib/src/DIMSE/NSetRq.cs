using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DIMSE
{
    /// <summary>
    /// Provides the structures for processing DIMSE messages for the N-SET service.
    /// </summary>
    public class NSetRq : DIMSEBase   // page 347 part 7
    {
        /// <summary>
        /// All three elements are Req; Create fills them so none is null after construction.
        /// </summary>
        private UI m_RequestedSOPClassUID;
        private UI m_RequestedSOPInstanceUID;
        private US m_MessageID;

        /// <summary>
        /// Creates a new instance of <see cref="LorbeRio.Common.Lib.DIMSE.NSetRq">NSetRq</see>.
        /// </summary>
        public NSetRq () :
        base ((ushort) 0x0120, // dimse.pdf page 347
              false)
        {
            // RspTag names the command field of the matching response: 0x8120, the value NSetRsp
            // passes to its base.
            RspTag = 0x8120;
            Create ();
        }

        /// <summary>
        /// Gets the (0000,0003) Requested SOP Class UID element.
        /// </summary>
        public UI RequestedSOPClassUID
        {
            get
            {
                return this.m_RequestedSOPClassUID;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0000,0003) Requested SOP Class UID element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_RequestedSOPClassUID(string value)
        {
            // Emptying before setting Count keeps earlier values from surviving; afterwards the
            // element holds exactly one value.
            m_RequestedSOPClassUID.Empty ();  // Remove old value
            m_RequestedSOPClassUID.Count = 1;
            m_RequestedSOPClassUID[0] = value;  // new value
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0003) Requested SOP Class UID element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>A string containing the string.</returns>
        public string GetFirst_RequestedSOPClassUID (string defaultValue)
        {
            // Count 0 means the element was never set or was read with no values; the caller's
            // default is returned instead.
            if (m_RequestedSOPClassUID.Count == 0)
            {
                return defaultValue;
            }

            return m_RequestedSOPClassUID[0];
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0003) Requested SOP Class UID element.
        /// </summary>
        /// <returns>A string containing the string.</returns>
        public string GetFirst_RequestedSOPClassUID ()
        {
            if (m_RequestedSOPClassUID.Count == 0)
            {
                // Throws when no value is present; use the default-taking overload to avoid the
                // exception.
                throw new System.ApplicationException ("RequestedSOPClassUID is empty");
            }

            return m_RequestedSOPClassUID[0];
        }

        /// <summary>
        /// Gets the (0000,1001) Requested SOP Instance UID element.
        /// </summary>
        public UI RequestedSOPInstanceUID
        {
            get
            {
                return this.m_RequestedSOPInstanceUID;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0000,1001) Requested SOP Instance UID element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_RequestedSOPInstanceUID(string value)
        {
            m_RequestedSOPInstanceUID.Empty ();  // Remove old value
            m_RequestedSOPInstanceUID.Count = 1;
            m_RequestedSOPInstanceUID[0] = value;  // new value
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,1001) Requested SOP Instance UID element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>A string containing the string.</returns>
        public string GetFirst_RequestedSOPInstanceUID (string defaultValue)
        {
            if (m_RequestedSOPInstanceUID.Count == 0)
            {
                return defaultValue;
            }

            return m_RequestedSOPInstanceUID[0];
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,1001) Requested SOP Instance UID element.
        /// </summary>
        /// <returns>A string containing the string.</returns>
        public string GetFirst_RequestedSOPInstanceUID ()
        {
            if (m_RequestedSOPInstanceUID.Count == 0)
            {
                throw new System.ApplicationException ("RequestedSOPInstanceUID is empty");
            }

            return m_RequestedSOPInstanceUID[0];
        }

        /// <summary>
        /// Gets the (0000,0110) Message ID element.
        /// </summary>
        public US MessageID
        {
            get
            {
                return this.m_MessageID;
            }
        }
        /// <summary>
        /// Sets the value of the sole item in the (0000,0110) Message ID element.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void Set_MessageID(ushort value)
        {
            m_MessageID.Empty ();  // Remove old value
            m_MessageID.Count = 1;
            m_MessageID[0] = value;  // new value
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0110) Message ID element.
        /// </summary>
        /// <param name="defaultValue">The value to return if there is not a first item.</param>
        /// <returns>The value.</returns>
        public ushort GetFirst_MessageID (ushort defaultValue)
        {
            if (m_MessageID.Count == 0)
            {
                return defaultValue;
            }

            return m_MessageID[0];
        }

        /// <summary>
        /// Gets the first item, index = 0, of the (0000,0110) Message ID element.
        /// </summary>
        /// <returns>The value.</returns>
        public ushort GetFirst_MessageID ()
        {
            if (m_MessageID.Count == 0)
            {
                throw new System.ApplicationException ("MessageID is empty");
            }

            return m_MessageID[0];
        }


        private void Create()
        {
            m_RequestedSOPClassUID = new UI (DataElement.DicomTag.RequestedSOPClassUID);  // (0000,0003)
            m_RequestedSOPClassUID.Mandatory = Mandatories.Req;

            m_RequestedSOPInstanceUID = new UI (DataElement.DicomTag.RequestedSOPInstanceUID);  // (0000,1001)
            m_RequestedSOPInstanceUID.Mandatory = Mandatories.Req;

            m_MessageID = new US (DataElement.DicomTag.MessageID);  // (0000,0110)
            m_MessageID.Mandatory = Mandatories.Req;
        }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="LorbeRio.Common.Lib.DataElement.MandatoryException">The object is invalid.</exception>
        public void Validate ()
        {
            // Checks each element's count against its Mandatory setting; the first failure stops
            // validation with its exception.
            m_RequestedSOPClassUID.ValidateCount ();
            m_RequestedSOPInstanceUID.ValidateCount ();
            m_MessageID.ValidateCount ();
        }

        /// <summary>
        /// Only element numbers 0003, 1001 and 0110 are taken; other elements in group 0000 are
        /// skipped.
        /// </summary>
        private void ReadGroup0000(Group group)
        {
            foreach (DataElementBase el in group)
            {
                ushort elementNumber = el.Tag.Element;
                switch (elementNumber)
                {
                    case 0x03:  // 0000,0003 RequestedSOPClassUID
                        Type[] dt_RequestedSOPClassUID = { typeof(UI) };  // expected data element types
                        SetDataElement(ref this.m_RequestedSOPClassUID, el, dt_RequestedSOPClassUID);
                        break;

                    case 0x1001:  // 0000,1001 RequestedSOPInstanceUID
                        Type[] dt_RequestedSOPInstanceUID = { typeof(UI) };  // expected data element types
                        SetDataElement(ref this.m_RequestedSOPInstanceUID, el, dt_RequestedSOPInstanceUID);
                        break;

                    case 0x0110:  // 0000,0110 MessageID
                        Type[] dt_MessageID = { typeof(US) };  // expected data element types
                        SetDataElement(ref this.m_MessageID, el, dt_MessageID);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Read a DICOM N-SET-RQ message from the Sequence.
        /// </summary>
        /// <param name="checkDataFlag"> Whether to check the data for validity.</param>
        /// <param name="inputMsg"> The sequence to read.</param>
        /// <exception cref="LorbeRio.Common.Lib.DataElement.MandatoryException">If the data is invalid.</exception>
        public override void  Read (Sequence inputMsg,
                                    bool checkDataFlag)
        {
            // The base reads first; then group 0000 is scanned for this message's own elements and
            // every other group is ignored.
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
            base.DoWrite (outputMsg);
            // Put all the attributes in this command structure
            if (this.m_RequestedSOPClassUID.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_RequestedSOPClassUID.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_RequestedSOPClassUID.Count > 0))
                {
                    outputMsg.Add (this.m_RequestedSOPClassUID, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_RequestedSOPInstanceUID.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_RequestedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_RequestedSOPInstanceUID.Count > 0))
                {
                    outputMsg.Add (this.m_RequestedSOPInstanceUID, Sequence.DupFlag.Replace);
                }
            }
            if (this.m_MessageID.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_MessageID.Mandatory == Mandatories.ReqEmpty) ||
                    (this.m_MessageID.Count > 0))
                {
                    outputMsg.Add (this.m_MessageID, Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Copies this object's values to another <see cref="LorbeRio.Common.Lib.DIMSE.NSetRq">NSetRq</see> object.
        /// </summary>
        /// <param name="to">The object to copy to.</param>
        /// <returns>The destination <see cref="LorbeRio.Common.Lib.DIMSE.NSetRq">NSetRq</see> object.</returns>
        public NSetRq CopyTo (NSetRq to)
        {
            // Base state is copied first; each element is then copied so the two messages share no
            // element objects.
            base.CopyTo (to);
            to.m_RequestedSOPClassUID = (UI) this.m_RequestedSOPClassUID.Copy ();
            to.m_RequestedSOPInstanceUID = (UI) this.m_RequestedSOPInstanceUID.Copy ();
            to.m_MessageID = (US) this.m_MessageID.Copy ();
            return to;
        }

        /// <summary>
        /// Make a new <see cref="LorbeRio.Common.Lib.DIMSE.NSetRq">NSetRq</see> that is a copy of this one.
        /// </summary>
        /// <returns>The new <see cref="LorbeRio.Common.Lib.DIMSE.NSetRq">NSetRq</see> object.</returns>
        public override System.Object Copy ()
        {
            return this.CopyTo (new NSetRq ());
        }

        /// <summary>
        /// Provides all attributes as text.
        /// </summary>
        /// <param name="margin">Indentation margin for multi line text blocks.</param>
        /// <returns>Text with a dump of the attributes.</returns>
        public string Dump(string margin)
        {
            // On any failure the error is logged when enabled and a fixed marker string is
            // returned instead of throwing.
            try
            {
                StringBuilder strBuilder = new StringBuilder();

                strBuilder.Append(margin + "  " + "RequestedSOPClassUID" + "\r\n");
                strBuilder.Append(this.m_RequestedSOPClassUID.Dump(margin + "  "));

                strBuilder.Append(margin + "  " + "RequestedSOPInstanceUID" + "\r\n");
                strBuilder.Append(this.m_RequestedSOPInstanceUID.Dump(margin + "  "));

                strBuilder.Append(margin + "  " + "MessageID" + "\r\n");
                strBuilder.Append(this.m_MessageID.Dump(margin + "  "));
                return strBuilder.ToString();
            }
            catch (System.Exception e)
            {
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
