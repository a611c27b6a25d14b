/*
 * Holds the command fields of a C-STORE request (two affected UIDs, message ID, priority, and the
 * optional move-originator title and message ID) and moves them to and from a Sequence of groups.
 * The constructor builds all six element objects through Create, so every accessor below relies on
 * construction having finished. Read lets the base class read first and then takes matching
 * elements from group 0x0000. DoWrite lets the base class write first and then adds each element
 * that its Mandatory setting and value count allow. CopyTo, Copy and Dump walk the same six fields
 * in the same order.
 */
using System;
using System.Text;
using LorbeRio.Logger;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.DIMSE
{
    /// <summary>
    /// The request's fields, each kept as a typed data element tagged in Create, together with the
    /// response command tag it expects.
    /// </summary>
    public class CStoreRq : DIMSEBase
    {
        /// <summary>
        /// Built in Create with Mandatories.Req, so DoWrite leaves it out until a value is set.
        /// </summary>
        private UI m_AffectedSOPClassUID;

        public UI AffectedSOPClassUID
        {
            get { return m_AffectedSOPClassUID; }
        }

        /// <summary>
        /// Clears any earlier values and sets the count to one before storing at index 0, so a
        /// second call replaces the value instead of adding another. The other Set_ methods below
        /// follow the same three steps.
        /// </summary>
        public void Set_AffectedSOPClassUID(string value)
        {
            m_AffectedSOPClassUID.Empty();
            m_AffectedSOPClassUID.Count = 1;
            m_AffectedSOPClassUID[0] = value;
        }

        /// <summary>
        /// Returns the fallback when no value is held, so reading an unset field never throws. The
        /// matching parameterless overload throws instead.
        /// </summary>
        public string GetFirst_AffectedSOPClassUID(string defaultValue)
        {
            if (m_AffectedSOPClassUID.Count == 0) return defaultValue;
            return m_AffectedSOPClassUID[0];
        }

        /// <summary>
        /// Throws ApplicationException when the element holds no value, for callers that treat an
        /// absent value as an error.
        /// </summary>
        public string GetFirst_AffectedSOPClassUID()
        {
            if (m_AffectedSOPClassUID.Count == 0)
                throw new System.ApplicationException("AffectedSOPClassUID is empty");
            return m_AffectedSOPClassUID[0];
        }

        //---------------------------------------------//

        private UI m_AffectedSOPInstanceUID;

        public UI AffectedSOPInstanceUID
        {
            get { return m_AffectedSOPInstanceUID; }
        }

        public void Set_AffectedSOPInstanceUID(string value)
        {
            m_AffectedSOPInstanceUID.Empty();
            m_AffectedSOPInstanceUID.Count = 1;
            m_AffectedSOPInstanceUID[0] = value;
        }

        public string GetFirst_AffectedSOPInstanceUID(string defaultValue)
        {
            if (m_AffectedSOPInstanceUID.Count == 0) return defaultValue;
            return m_AffectedSOPInstanceUID[0];
        }

        public string GetFirst_AffectedSOPInstanceUID()
        {
            if (m_AffectedSOPInstanceUID.Count == 0)
                throw new System.ApplicationException("AffectedSOPInstanceUID is empty");
            return m_AffectedSOPInstanceUID[0];
        }

        //---------------------------------------------//

        private US m_MessageID;

        public US MessageID
        {
            get { return m_MessageID; }
        }

        public void Set_MessageID(ushort value)
        {
            m_MessageID.Empty();
            m_MessageID.Count = 1;
            m_MessageID[0] = value;
        }

        public ushort GetFirst_MessageID(ushort defaultValue)
        {
            if (m_MessageID.Count == 0) return defaultValue;
            return m_MessageID[0];
        }

        public ushort GetFirst_MessageID()
        {
            if (m_MessageID.Count == 0)
                throw new System.ApplicationException("MessageID is empty");
            return m_MessageID[0];
        }

        //---------------------------------------------//

        private US m_Priority;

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
            if (m_Priority.Count == 0) return defaultValue;
            return m_Priority[0];
        }

        public ushort GetFirst_Priority()
        {
            if (m_Priority.Count == 0)
                throw new System.ApplicationException("Priority is empty");
            return m_Priority[0];
        }

        //---------------------------------------------//

        private AE m_MoveOriginatorApplicationEntity;

        /// <summary>
        /// Built in Create as Mandatories.Optional, like MoveOriginatorMessageID, so it is sent
        /// only after a value has been set.
        /// </summary>
        public AE MoveOriginatorApplicationEntity
        {
            get { return m_MoveOriginatorApplicationEntity; }
        }

        public void Set_MoveOriginatorApplicationEntity(string value)
        {
            m_MoveOriginatorApplicationEntity.Empty();
            m_MoveOriginatorApplicationEntity.Count = 1;
            m_MoveOriginatorApplicationEntity[0] = value;
        }

        public string GetFirst_MoveOriginatorApplicationEntity(string defaultValue)
        {
            if (m_MoveOriginatorApplicationEntity.Count == 0) return defaultValue;
            return m_MoveOriginatorApplicationEntity[0];
        }

        public string GetFirst_MoveOriginatorApplicationEntity()
        {
            if (m_MoveOriginatorApplicationEntity.Count == 0)
                throw new System.ApplicationException("MoveOriginatorApplicationEntity is empty");
            return m_MoveOriginatorApplicationEntity[0];
        }

        //---------------------------------------------//

        private US m_MoveOriginatorMessageID;

        public US MoveOriginatorMessageID
        {
            get { return m_MoveOriginatorMessageID; }
        }

        public void Set_MoveOriginatorMessageID(ushort value)
        {
            m_MoveOriginatorMessageID.Empty();
            m_MoveOriginatorMessageID.Count = 1;
            m_MoveOriginatorMessageID[0] = value;
        }

        public ushort GetFirst_MoveOriginatorMessageID(ushort defaultValue)
        {
            if (m_MoveOriginatorMessageID.Count == 0) return defaultValue;
            return m_MoveOriginatorMessageID[0];
        }

        public ushort GetFirst_MoveOriginatorMessageID()
        {
            if (m_MoveOriginatorMessageID.Count == 0)
                throw new System.ApplicationException("MoveOriginatorMessageID is empty");
            return m_MoveOriginatorMessageID[0];
        }

        /// <summary>
        /// The base call and RspTag must be set before Create, and Create must finish before any
        /// Set_ or GetFirst_ call, or the element fields are still null.
        /// </summary>
        public CStoreRq()
            : base(1, true)
        {
            // Stores the command tag of the matching C-STORE response on the base class.
            RspTag = (ushort) Commands.CStoreRSP;

            Create();
        }

        /// <summary>
        /// Gives each field its DICOM tag and its Mandatory setting. Validate and DoWrite both read
        /// that setting later.
        /// </summary>
        private void Create()
        {
            //// UI
            m_AffectedSOPClassUID = new UI((DicomTag) DicomTag.AffectedSOPClassUID); //<1>
            m_AffectedSOPClassUID.Mandatory = Mandatories.Req;


            //// UI
            m_AffectedSOPInstanceUID = new UI((DicomTag) DicomTag.AffectedSOPInstanceUID); //<1>
            m_AffectedSOPInstanceUID.Mandatory = Mandatories.Req;


            //// US
            m_MessageID = new US((DicomTag) DicomTag.MessageID); //<1>
            m_MessageID.Mandatory = Mandatories.Req;


            //// US
            m_Priority = new US((DicomTag) DicomTag.Priority); //<1>
            m_Priority.Mandatory = Mandatories.Req;


            //// AE
            m_MoveOriginatorApplicationEntity =
                new AE((DicomTag) DicomTag.MoveOriginatorApplicationEntityTitle); //<1c>
            m_MoveOriginatorApplicationEntity.Mandatory = Mandatories.Optional;


            //// US
            m_MoveOriginatorMessageID = new US((DicomTag) DicomTag.MoveOriginatorMessageID); //<1c>
            m_MoveOriginatorMessageID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Calls ValidateCount on all six elements in declaration order, so the first element that
        /// fails decides which error the caller sees.
        /// </summary>
        public void Validate()
        {
            m_AffectedSOPClassUID.ValidateCount();
            m_AffectedSOPInstanceUID.ValidateCount();
            m_MessageID.ValidateCount();
            m_Priority.ValidateCount();
            m_MoveOriginatorApplicationEntity.ValidateCount();
            m_MoveOriginatorMessageID.ValidateCount();
        }

        /// <summary>
        /// Only the element number is switched on, because Read passes only group 0x0000 here.
        /// Elements with other numbers are skipped without error, and a repeated element is passed
        /// to SetDataElement again.
        /// </summary>
        private void ReadGroup0000(Group group)
        {
            foreach (DataElementBase item in group)
            {
                ushort element = item.Tag.Element;
                switch (element)
                {
                    case (ushort) DicomTag.AffectedSOPClassUID:
                        // Each case passes an array of the accepted element types together with a
                        // ref to the field, so SetDataElement can store the incoming item in this
                        // object's field.
                        Type[] type_AffectedSOPClassUID = new Type[] {typeof (UI)};
                        SetDataElement(ref m_AffectedSOPClassUID, item, type_AffectedSOPClassUID);
                        break;
                    case (ushort) DicomTag.AffectedSOPInstanceUID:
                        Type[] type_AffectedSOPInstanceUID = new Type[] {typeof (UI)};
                        SetDataElement(ref m_AffectedSOPInstanceUID, item, type_AffectedSOPInstanceUID);
                        break;
                    case (ushort) DicomTag.MessageID:
                        Type[] type_MessageID = new Type[] {typeof (US)};
                        SetDataElement(ref m_MessageID, item, type_MessageID);
                        break;
                    case (ushort) DicomTag.Priority:
                        Type[] type_Priority = new Type[] {typeof (US)};
                        SetDataElement(ref m_Priority, item, type_Priority);
                        break;
                    case (ushort) DicomTag.MoveOriginatorApplicationEntityTitle:
                        Type[] type_MoveOriginatorApplicationEntity = new Type[] {typeof (AE)};
                        SetDataElement(ref m_MoveOriginatorApplicationEntity, item, type_MoveOriginatorApplicationEntity);
                        break;
                    case (ushort) DicomTag.MoveOriginatorMessageID:
                        Type[] type_MoveOriginatorMessageID = new Type[] {typeof (US)};
                        SetDataElement(ref m_MoveOriginatorMessageID, item, type_MoveOriginatorMessageID);
                        break;
                }
            }
        }

        /// <summary>
        /// The base class reads the message first. Then only group 0x0000 is handed to
        /// ReadGroup0000, and groups with any other number are ignored here.
        /// </summary>
        public override void Read(Sequence inputMsg, bool checkDataFlag)
        {
            base.Read(inputMsg, checkDataFlag);
            foreach (Group item in inputMsg)
            {
                ushort groupNumber = item.GroupNumber;
                switch (groupNumber)
                {
                    case 0x0000:
                        ReadGroup0000(item);
                        break;
                }
            }
        }

        /// <summary>
        /// The base class writes its elements first, then the six fields are added in this order.
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);

            // An element is added when its Mandatory setting is not DontSend, and then only if it
            // holds a value or is ReqEmpty. For example, Priority as Req with a count of 0 is
            // skipped, but as ReqEmpty with a count of 0 it is added empty. Replace is passed as
            // the duplicate flag for every add.
            if (m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
                if ((m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty) ||
                    (m_AffectedSOPClassUID.Count > 0))
                    outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);

            if (m_AffectedSOPInstanceUID.Mandatory != Mandatories.DontSend)
                if ((m_AffectedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) ||
                    (m_AffectedSOPInstanceUID.Count > 0))
                    outputMsg.Add(m_AffectedSOPInstanceUID, Sequence.DupFlag.Replace);

            if (m_MessageID.Mandatory != Mandatories.DontSend)
                if ((m_MessageID.Mandatory == Mandatories.ReqEmpty) ||
                    (m_MessageID.Count > 0))
                    outputMsg.Add(m_MessageID, Sequence.DupFlag.Replace);

            if (m_Priority.Mandatory != Mandatories.DontSend)
                if ((m_Priority.Mandatory == Mandatories.ReqEmpty) ||
                    (m_Priority.Count > 0))
                    outputMsg.Add(m_Priority, Sequence.DupFlag.Replace);

            if (m_MoveOriginatorApplicationEntity.Mandatory != Mandatories.DontSend)
                if ((m_MoveOriginatorApplicationEntity.Mandatory == Mandatories.ReqEmpty) ||
                    (m_MoveOriginatorApplicationEntity.Count > 0))
                    outputMsg.Add(m_MoveOriginatorApplicationEntity, Sequence.DupFlag.Replace);

            if (m_MoveOriginatorMessageID.Mandatory != Mandatories.DontSend)
                if ((m_MoveOriginatorMessageID.Mandatory == Mandatories.ReqEmpty) ||
                    (m_MoveOriginatorMessageID.Count > 0))
                    outputMsg.Add(m_MoveOriginatorMessageID, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// The base part is copied first, then each field in `to` is replaced by the result of that
        /// element's own Copy. The same `to` is returned so the call can be chained.
        /// </summary>
        public CStoreRq CopyTo(CStoreRq to)
        {
            base.CopyTo(to);

            to.m_AffectedSOPClassUID = (UI) m_AffectedSOPClassUID.Copy();

            to.m_AffectedSOPInstanceUID = (UI) m_AffectedSOPInstanceUID.Copy();

            to.m_MessageID = (US) m_MessageID.Copy();

            to.m_Priority = (US) m_Priority.Copy();

            to.m_MoveOriginatorApplicationEntity = (AE) m_MoveOriginatorApplicationEntity.Copy();

            to.m_MoveOriginatorMessageID = (US) m_MoveOriginatorMessageID.Copy();

            return to;
        }

        /// <summary>
        /// The new CStoreRq runs its constructor, and so Create, before CopyTo overwrites the six
        /// fields with copies from this one.
        /// </summary>
        public override object Copy()
        {
            return CopyTo(new CStoreRq());
        }

        /// <summary>
        /// Builds a text listing with a label line for each field followed by that element's own
        /// dump. Any exception is caught and replaced by a placeholder string, so the call never
        /// throws.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                // Labels get the margin plus two spaces, and each element dumps with that same
                // deeper margin. With a margin of two spaces, the labels start after four.
                stringBuilder.Append(margin + "  AffectedSOPClassUID\r\n");
                stringBuilder.Append(m_AffectedSOPClassUID.Dump(margin + "  "));

                stringBuilder.Append(margin + "  AffectedSOPInstanceUID\r\n");
                stringBuilder.Append(m_AffectedSOPInstanceUID.Dump(margin + "  "));

                stringBuilder.Append(margin + "  MessageID\r\n");
                stringBuilder.Append(m_MessageID.Dump(margin + "  "));

                stringBuilder.Append(margin + "  Priority\r\n");
                stringBuilder.Append(m_Priority.Dump(margin + "  "));

                stringBuilder.Append(margin + "  MoveOriginatorApplicationEntity\r\n");
                stringBuilder.Append(m_MoveOriginatorApplicationEntity.Dump(margin + "  "));

                stringBuilder.Append(margin + "  MoveOriginatorMessageID\r\n");
                stringBuilder.Append(m_MoveOriginatorMessageID.Dump(margin + "  "));

                return stringBuilder.ToString();
            }
            catch (Exception ex)
            {
                // The error is logged only when the subsystem's Trace level is enabled. The
                // placeholder is returned either way.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                    LogMsg.Error(LogInfo.Subsystem, ex);
                return "*** Dump Error ***";
            }
        }
    }
}
