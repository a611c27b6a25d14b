/*
 * Holds the four group-0000 command elements of an N-Event-Report request as typed elements, all
 * created as required in the constructor. Callers fill them with the Set_ methods and read them
 * with the GetFirst_ methods, which either return a default or throw when a value is missing. Read
 * lets the base class parse first, then walks only group 0000 and swaps in each recognised
 * element. DoWrite writes the base content first, then adds each element according to its
 * Mandatory setting. Validate checks element counts, CopyTo and Copy duplicate every element, and
 * Dump renders indented text.
 */
using LorbeRio.Common.Lib.DataElement;
using System;
using System.Text;

namespace LorbeRio.Common.Lib.DIMSE
{
    /// <summary>
    /// DIMSE N-Event-Report Request (NEventReportRq)
    /// </summary>
    public class NEventReportRq : DIMSEBase
    {
        #region Member Elements

        // These are the elements from the header. We want direct access to them

        private UI m_AffectedSOPClassUID;
        private UI m_AffectedSOPInstanceUID;
        private US m_MessageID;
        private US m_EventTypeID;

        #endregion

        #region Properties

        public UI AffectedSOPClassUID { get => m_AffectedSOPClassUID; }
        /// <summary>
        /// Empty is called before Count is set to 1, so the element ends up with exactly one value;
        /// calling this twice leaves only the second value.
        /// </summary>
        public void Set_AffectedSOPClassUID(string value)
        {
            m_AffectedSOPClassUID.Empty();
            m_AffectedSOPClassUID.Count = 1;

            m_AffectedSOPClassUID[0] = value;
        }
        /// <summary>
        /// Only index 0 is returned even if Read supplied several values; an empty element yields
        /// defaultValue instead of an exception.
        /// </summary>
        public string GetFirst_AffectedSOPClassUID(string defaultValue)
        {
            if (m_AffectedSOPClassUID.Count == 0)
                return defaultValue;
            return m_AffectedSOPClassUID[0];
        }
        /// <summary>
        /// Throws ApplicationException when nothing has been set or read, so use the defaulting
        /// overload where the value is optional.
        /// </summary>
        public string GetFirst_AffectedSOPClassUID()
        {
            if (m_AffectedSOPClassUID.Count == 0)
                throw new ApplicationException("AffectedSOPClassUID is empty");
            return m_AffectedSOPClassUID[0];
        }

        public UI AffectedSOPInstanceUID { get => m_AffectedSOPInstanceUID; }
        /// <summary>
        /// Same single-value replacement as Set_AffectedSOPClassUID.
        /// </summary>
        public void Set_AffectedSOPInstanceUID(string value)
        {
            m_AffectedSOPInstanceUID.Empty();
            m_AffectedSOPInstanceUID.Count = 1;

            m_AffectedSOPInstanceUID[0] = value;
        }
        public string GetFirst_AffectedSOPInstanceUID(string defaultValue)
        {
            if (m_AffectedSOPInstanceUID.Count == 0)
                return defaultValue;
            return m_AffectedSOPInstanceUID[0];
        }
        public string GetFirst_AffectedSOPInstanceUID()
        {
            if (m_AffectedSOPInstanceUID.Count == 0)
                throw new ApplicationException("AffectedSOPInstanceUID is empty");
            return m_AffectedSOPInstanceUID[0];
        }

        public US MessageID { get => m_MessageID; }
        /// <summary>
        /// Same single-value pattern as the UID setters, storing a UInt16.
        /// </summary>
        public void Set_MessageID(UInt16 value)
        {
            m_MessageID.Empty();
            m_MessageID.Count = 1;

            m_MessageID[0] = value;
        }
        public UInt16 GetFirst_MessageID(UInt16 defaultValue)
        {
            if (m_MessageID.Count == 0)
                return defaultValue;
            return m_MessageID[0];
        }
        public UInt16 GetFirst_MessageID()
        {
            if (m_MessageID.Count == 0)
                throw new ApplicationException("MessageID is empty");
            return m_MessageID[0];
        }

        public US EventTypeID { get => m_EventTypeID; }
        /// <summary>
        /// Same single-value pattern, storing a UInt16.
        /// </summary>
        public void Set_EventTypeID(UInt16 value)
        {
            m_EventTypeID.Empty();
            m_EventTypeID.Count = 1;

            m_EventTypeID[0] = value;
        }
        public UInt16 GetFirst_EventTypeID(UInt16 defaultValue)
        {
            if (m_EventTypeID.Count == 0)
                return defaultValue;
            return m_EventTypeID[0];
        }
        public UInt16 GetFirst_EventTypeID()
        {
            if (m_EventTypeID.Count == 0)
                throw new ApplicationException("EventTypeID is empty");
            return m_EventTypeID[0];
        }
        #endregion

        #region Construction and Destruction
        /// <summary>
        /// RspTag records NEventReportRSP as the matching response command. Create must run here
        /// because every accessor, Read, DoWrite and Dump dereference the element fields, which are
        /// null until then.
        /// </summary>
        public NEventReportRq() : base(0x000100, false)
        {
            RspTag = Commands.NEventReportRSP;
            Create();
        }
        #endregion

        /// <summary>
        /// Create all the data elements in our command
        /// </summary>
        private void Create()
        {
            // Every element is marked Req; DoWrite and Validate both act on this Mandatory
            // setting.
            m_AffectedSOPClassUID = new UI(0x0002)
            {
                Mandatory = Mandatories.Req
            };

            m_AffectedSOPInstanceUID = new UI(0x1000)
            {
                Mandatory = Mandatories.Req
            };

            m_MessageID = new US(0x0110)
            {
                Mandatory = Mandatories.Req
            };

            m_EventTypeID = new US(0x1002)
            {
                Mandatory = Mandatories.Req
            };
        }

        /// <summary>
        /// Make sure all mandatory items are supplied
        /// and there aren't too many items
        /// </summary>
        public void Validate()
        {
            // Each element checks its own value count, in this order.
            m_AffectedSOPClassUID.ValidateCount();
            m_AffectedSOPInstanceUID.ValidateCount();
            m_MessageID.ValidateCount();
            m_EventTypeID.ValidateCount();
        }

        #region Read Element Container builder

        private void ReadGroup0000(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                // Only the element half of the tag is compared, because Read passes only group
                // 0000 here.
                ushort tagID = dataElement.Tag.Element;
                switch (tagID)
                {
                    case (ushort)DicomTag.AffectedSOPClassUID:
                        Type[] typesAffectedSOPClassUID = { typeof(UI) };
                        // The field is passed by ref so SetDataElement can replace the element
                        // built in Create; the array gives the one type expected for this tag.
                        SetDataElement(ref m_AffectedSOPClassUID, dataElement, typesAffectedSOPClassUID);
                        break;
                    case (ushort)DicomTag.AffectedSOPInstanceUID:
                        Type[] typesAffectedSOPInstanceUID = { typeof(UI) };
                        SetDataElement(ref m_AffectedSOPInstanceUID, dataElement, typesAffectedSOPInstanceUID);
                        break;
                    case (ushort)DicomTag.MessageID:
                        Type[] typesMessageID = { typeof(US) };
                        SetDataElement(ref m_MessageID, dataElement, typesMessageID);
                        break;
                    case (ushort)DicomTag.EventTypeID:
                        Type[] typesEventTypeID = { typeof(US) };
                        SetDataElement(ref m_EventTypeID, dataElement, typesEventTypeID);
                        break;
                    // Element 0x1001 is matched and dropped. Any other unlisted element also falls
                    // through without being stored.
                    case 0x1001:
                        break;
                }
            }
        }
        #endregion

        #region Read
        // Common DIMSE read
        public override void Read(Sequence inputMsg, bool checkDataFlag)
        {
            // Do our base clase stuff
            base.Read(inputMsg, checkDataFlag);

            // We only care about group 0000
            foreach (Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                // Other groups are skipped by this class.
                if (groupNumber == 0x0000)
                {
                    ReadGroup0000(group);
                }
            }
        }

        #endregion
        #region DoWrite
        /// <summary>
        /// Add our data elements to the message...
        /// </summary>
        /// <param name="outputMsg">Output sequence to be written to the wire</param>
        public override void DoWrite(Sequence outputMsg)
        {
            // Write our parent class information first...
            base.DoWrite(outputMsg);

            // Write rule: DontSend is never written, ReqEmpty is written even with no values, and
            // anything else is written only when it holds at least one value. For example, a Req
            // element with Count 0 is left out.
            if (m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
            {
                if (m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty
                    || m_AffectedSOPClassUID.Count > 0)
                {
                    // Add the element...
                    outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
                }
            }

            // Same write rule as AffectedSOPClassUID.
            if (m_AffectedSOPInstanceUID.Mandatory != Mandatories.DontSend)
            {
                if (m_AffectedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty
                    || m_AffectedSOPInstanceUID.Count > 0)
                {
                    // Add the element...
                    outputMsg.Add(m_AffectedSOPInstanceUID, Sequence.DupFlag.Replace);
                }
            }

            // Same write rule; MessageID is omitted if never set.
            if (m_MessageID.Mandatory != Mandatories.DontSend)
            {
                if (m_MessageID.Mandatory == Mandatories.ReqEmpty
                    || m_MessageID.Count > 0)
                {
                    // Add the element...
                    outputMsg.Add(m_MessageID, Sequence.DupFlag.Replace);
                }
            }

            // Same write rule for EventTypeID.
            if (m_EventTypeID.Mandatory != Mandatories.DontSend)
            {
                if (m_EventTypeID.Mandatory == Mandatories.ReqEmpty
                    || m_EventTypeID.Count > 0)
                {
                    // Add the element...
                    outputMsg.Add(m_EventTypeID, Sequence.DupFlag.Replace);
                }
            }

        }
        #endregion
        #region Copy
        //---------------------- CopyTo -----------------------
        public NEventReportRq CopyTo(NEventReportRq to)
        {
            // Copy the base class stuff
            base.CopyTo(to);

            // Create a copy of our attributes
            to.m_AffectedSOPClassUID = (UI)m_AffectedSOPClassUID.Copy();
            // The elements that the target built in its own Create are overwritten with the
            // results of Copy on this object's elements.
            to.m_AffectedSOPInstanceUID = (UI)m_AffectedSOPInstanceUID.Copy();
            to.m_MessageID = (US)m_MessageID.Copy();
            to.m_EventTypeID = (US)m_EventTypeID.Copy();

            return to;
        }
        //---------------------- Copy --------------------------
        public override Object Copy()
        {
            // The new instance runs Create in its constructor, and CopyTo then replaces those
            // fresh elements.
            return CopyTo(new NEventReportRq());
        }
        #endregion
        #region Dump

        /// <summary>
        /// Each element gets a label line at margin plus two spaces, followed by its own dump at
        /// that same deeper margin. With margin "  ", the labels start four spaces in.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder str = new StringBuilder();

                str.Append(margin + "  AffectedSOPClassUID\r\n");
                str.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
                str.Append(margin + "  AffectedSOPInstanceUID\r\n");
                str.Append(m_AffectedSOPInstanceUID.Dump(margin + "  "));
                str.Append(margin + "  MessageID\r\n");
                str.Append(m_MessageID.Dump(margin + "  "));
                str.Append(margin + "  EventTypeID\r\n");
                str.Append(m_EventTypeID.Dump(margin + "  "));

                return str.ToString();
            }
            catch (Exception e)
            {
                // An exception is logged only when the Error level is enabled; in every case a
                // marker string is returned instead of rethrowing.
                if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
                {
                    Logger.LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }
        #endregion
    }
}
