/*
 * Models a find request command made of three group 0x0000 elements: message ID, priority and
 * affected SOP class UID, each created as required. Read lets the base class read first and then
 * takes those elements out of group 0x0000, while DoWrite lets the base class write and then adds
 * each element that passes the Mandatory and Count test. The setters, getters, CopyTo, Copy and
 * Dump all work on the same three element objects that Read may replace.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;
using System;

namespace LorbeRio.Common.Lib.DIMSE
{
    public class CFindRq : DIMSEBase
    {
        #region Member Variables

        /// <summary>
        /// Created in Create with element number 0x0110; like the other two fields, it can be
        /// replaced through the ref argument when Read meets that element.
        /// </summary>
        private US m_MessageID;

        private US m_Priority;

        private UI m_AffectedSOPClassUID;

        #endregion Member Variables

        #region Properties

        public US MessageID
        {
            get { return m_MessageID; }
        }

        /// <summary>
        /// Emptying first and then setting Count to 1 leaves exactly one value whatever the element
        /// held before, so the Count &gt; 0 test in DoWrite passes afterwards.
        /// </summary>
        public void Set_MessageID(ushort value)
        {
            m_MessageID.Empty();
            m_MessageID.Count = 1;
            m_MessageID[0] = value;
        }

        /// <summary>
        /// Returns the caller's fallback instead of indexing an empty element; for example, an
        /// element with no values yields defaultValue, and one holding 7 yields 7.
        /// </summary>
        public ushort GetFirst_MessageID(ushort defaultValue)
        {
            if (m_MessageID.Count == 0)
                return defaultValue;
            return m_MessageID[0];
        }

        public ushort GetFirst_MessageID()
        {
            // Unlike the overload above, this one treats an empty element as an error.
            if (m_MessageID.Count == 0)
                throw new ApplicationException("MessageID is empty");
            return m_MessageID[0];
        }

        public US Priority
        {
            get { return m_Priority; }
        }

        public void Set_Priority(ushort value)
        {
            m_Priority.Empty();
            m_Priority.Count = 1;
            m_Priority[0] = value;
        }

        public ushort GetFirst_Priority(ushort defaultValue)
        {
            if (m_Priority.Count == 0)
                return defaultValue;
            return m_Priority[0];
        }

        public ushort GetFirst_Priority()
        {
            if (m_Priority.Count == 0)
                throw new ApplicationException("Priority is empty");
            return m_Priority[0];
        }

        public UI AffectedSOPClassUID
        {
            get { return m_AffectedSOPClassUID; }
        }

        public void Set_AffectedSOPClassUID(string value)
        {
            m_AffectedSOPClassUID.Empty();
            m_AffectedSOPClassUID.Count = 1;
            m_AffectedSOPClassUID[0] = value;
        }

        public string GetFirst_AffectedSOPClassUID(string defaultValue)
        {
            if (m_AffectedSOPClassUID.Count == 0)
                return defaultValue;
            return m_AffectedSOPClassUID[0];
        }

        public string GetFirst_AffectedSOPClassUID()
        {
            if (m_AffectedSOPClassUID.Count == 0)
                throw new ApplicationException("AffectedSOPClassUID is empty");
            return m_AffectedSOPClassUID[0];
        }

        #endregion Properties

        #region Construction and Destruction workers

        #region Constructors

        /// <summary>
        /// Passes 0x0020 and true to the DIMSEBase constructor; RspTag 0x8020 is that same value
        /// with bit 15 set. Create has to run here because every other member dereferences the
        /// three element fields.
        /// </summary>
        public CFindRq()
            : base(0x0020, true)
        {
            // Set the rsp SOP cmd field
            RspTag = 0x8020;

            // Create the DIMSE
            Create();
        }

        #endregion Constructors

        #region Create

        private void Create()
        {
            // Create the DataElements
            m_MessageID = new US(0x0110);
            // With Req, DoWrite sends the element only once it holds a value; ReqEmpty would send
            // it even when empty, and DontSend would suppress it.
            m_MessageID.Mandatory = Mandatories.Req;
            m_Priority = new US(0x0700);
            m_Priority.Mandatory = Mandatories.Req;
            m_AffectedSOPClassUID = new UI(0x0002);
            m_AffectedSOPClassUID.Mandatory = Mandatories.Req;
        }

        #endregion Create

        #endregion Construction and Destruction workers

        #region Public Services

        public void Validate()
        {
            // Validate the count of each data element, subsequent index items
            // are not checked to see if they're empty (must only have contigous values)
            m_MessageID.ValidateCount();
            m_Priority.ValidateCount();
            m_AffectedSOPClassUID.ValidateCount();
        }

        #endregion Public Services

        #region IReadable Members

        #region Read

        private void ReadGroup0000(Group group)
        {
            // Elements whose number matches no case below are ignored.
            foreach (DataElementBase de in group)
            {
                // Get the data element number
                ushort deNumber = de.Tag.Element;

                // Set the data element contents
                switch (deNumber)
                {
                    case 0x0110:
                        // The field is passed by ref together with the element types accepted for
                        // this tag, so the stored object can be swapped for the one read from the
                        // message.
                        SetDataElement(ref m_MessageID, de, new Type[] { typeof(US) });
                        break;
                    case 0x0700:
                        SetDataElement(ref m_Priority, de, new Type[] { typeof(US) });
                        break;
                    case 0x0002:
                        SetDataElement(ref m_AffectedSOPClassUID, de, new Type[] { typeof(UI) });
                        break;
                }
            }
        }

        public override void Read(Sequence inputMsg, bool checkDataFlag)
        {
            // The base class reads its part of the message before this class looks at group
            // 0x0000.
            base.Read(inputMsg, checkDataFlag);

            foreach (Group group in inputMsg)
            {
                // Get the group number
                ushort groupNumber = group.GroupNumber;

                switch (groupNumber)
                {
                    // This command's elements sit in group 0x0000, so any other group is skipped
                    // here.
                    case 0x0000:
                        ReadGroup0000(group);
                        break;
                };
            }
        }

        #endregion Read

        #endregion IReadable Members

        #region IWriteable Members

        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);

            // Write the MessageID DataElement, group 0000  DICOM 3.0 Part 7: section 9.1.2
            if (m_MessageID.Mandatory != Mandatories.DontSend)
            {
                // An element is added when it is marked ReqEmpty or holds at least one value. For
                // example, Priority left at Req with Count 0 is left out of the message, while the
                // same element holding one value is added.
                if ((m_MessageID.Mandatory == Mandatories.ReqEmpty) || (m_MessageID.Count > 0))
                {
                    outputMsg.Add(m_MessageID, Sequence.DupFlag.Replace);
                }
            }

            // Write the Priority DataElement, group 0000  DICOM 3.0 Part 7: section 9.1.2
            if (m_Priority.Mandatory != Mandatories.DontSend)
            {
                if ((m_Priority.Mandatory == Mandatories.ReqEmpty) || (m_Priority.Count > 0))
                {
                    outputMsg.Add(m_Priority, Sequence.DupFlag.Replace);
                }
            }

            // Write the AffectedSOPClassUID DataElement, group 0000  DICOM 3.0 Part 7: section 9.1.2
            if (m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty) || (m_AffectedSOPClassUID.Count > 0))
                {
                    outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
                }
            }
        }

        #region Copy

        /// <summary>
        /// Copies the base state first, then gives the target element objects obtained from each
        /// element's Copy, in place of the ones its constructor made.
        /// </summary>
        public CFindRq CopyTo(CFindRq to)
        {
            base.CopyTo(to);

            // this.m_MessageID
            to.m_MessageID = (US)m_MessageID.Copy();

            // this.m_Priority
            to.m_Priority = (US)m_Priority.Copy();

            // this.m_AffectedSOPClassUID
            to.m_AffectedSOPClassUID = (UI)m_AffectedSOPClassUID.Copy();
            return to;
        }

        public override object Copy()
        {
            // The new request's constructor builds default elements, which CopyTo then replaces.
            return this.CopyTo(new CFindRq());
        }

        #endregion Copy

        #endregion IWriteable Members

        #region IDumpable Members

        #region Custom Dump Method

        public string Dump(string margin)
        {
            try
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();

                // Each element name goes on its own line at margin plus two spaces, followed by
                // that element's own dump at the same deeper margin.
                builder.Append(margin + "  MessageID\r\n");
                builder.Append(m_MessageID.Dump(margin + "  "));
                builder.Append(margin + "  Priority\r\n");
                builder.Append(m_Priority.Dump(margin + "  "));
                builder.Append(margin + "  AffectedSOPClassUID\r\n");
                builder.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
                return builder.ToString();
            }
            catch (Exception ex)
            {
                // A failure while dumping is logged at error level when that level is enabled and
                // becomes a fixed marker string instead of reaching the caller.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, ex);
                }

                return "*** Dump Error ***";
            }
        }

        #endregion Custom Dump Method

        #endregion IDumpable Members
    }
}
