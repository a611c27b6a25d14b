/*
 * Groups seven LO data elements of a DICOM module and moves them between Sequence objects and the
 * caller. Create builds every element and gives it a Mandatory setting. Read passes elements from
 * group 0x0012 of an input Sequence through SetDataElement into the matching fields. DoWrite uses
 * each element's Mandatory setting and item count to decide whether to add it to an output
 * Sequence. CopyTo, Dump and Validate visit the same seven fields in declaration order. Each field
 * has a Set_ method and two GetFirst_ methods, and all of them work only on item 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
    public class CClinicalTrialSubjectModule : IODModuleBase
    {
        /// <summary>
        /// Create builds this during construction; Read may replace the instance with the element
        /// taken from the input. Keep a reference to the element from the property only until the
        /// next Read or CopyTo.
        /// </summary>
        DataElement.LO m_ClinicalTrialSponsorName;
        public LO ClinicalTrialSponsorName { get { return m_ClinicalTrialSponsorName; } }
        /// <summary>
        /// The element is emptied, its count is set to one, and value is stored at index 0. The
        /// indexer is written only after Count has made room for one item. The same three steps
        /// repeat in every Set_ method below.
        /// </summary>
        public void Set_ClinicalTrialSponsorName(string value)
        {
            m_ClinicalTrialSponsorName.Empty();
            m_ClinicalTrialSponsorName.Count = 1;
            m_ClinicalTrialSponsorName[0] = value;
        }
        /// <summary>
        /// An empty element returns defaultValue and never reaches the indexer; with items present,
        /// only the first is returned and any others are ignored.
        /// </summary>
        public string GetFirst_ClinicalTrialSponsorName(string defaultValue)
        {
            if (m_ClinicalTrialSponsorName.Count == 0)
                return defaultValue;
            return m_ClinicalTrialSponsorName[0];
        }
        /// <summary>
        /// This overload throws ApplicationException for an empty element, so callers that cannot
        /// supply a default must set the value or check Count first.
        /// </summary>
        public string GetFirst_ClinicalTrialSponsorName()
        {
            if (m_ClinicalTrialSponsorName.Count == 0)
                throw new ApplicationException("ClinicalTrialSponsorName is empty");
            return m_ClinicalTrialSponsorName[0];
        }

        /// <summary>
        /// Create marks this Req. DoWrite writes Req elements only when they hold an item, the same
        /// as Optional ones.
        /// </summary>
        DataElement.LO m_ClinicalTrialProtocolID;
        public LO ClinicalTrialProtocolID { get { return m_ClinicalTrialProtocolID; } }
        public void Set_ClinicalTrialProtocolID(string value)
        {
            m_ClinicalTrialProtocolID.Empty();
            m_ClinicalTrialProtocolID.Count = 1;
            m_ClinicalTrialProtocolID[0] = value;
        }
        public string GetFirst_ClinicalTrialProtocolID(string defaultValue)
        {
            if (m_ClinicalTrialProtocolID.Count == 0)
                return defaultValue;
            return m_ClinicalTrialProtocolID[0];
        }
        public string GetFirst_ClinicalTrialProtocolID()
        {
            if (m_ClinicalTrialProtocolID.Count == 0)
                throw new ApplicationException("ClinicalTrialProtocolID is empty");
            return m_ClinicalTrialProtocolID[0];
        }

        /// <summary>
        /// Create marks this ReqEmpty, so DoWrite sends it even while it holds no items.
        /// </summary>
        DataElement.LO m_ClinicalTrialProtocolName;
        public LO ClinicalTrialProtocolName { get { return m_ClinicalTrialProtocolName; } }
        public void Set_ClinicalTrialProtocolName(string value)
        {
            m_ClinicalTrialProtocolName.Empty();
            m_ClinicalTrialProtocolName.Count = 1;
            m_ClinicalTrialProtocolName[0] = value;
        }
        public string GetFirst_ClinicalTrialProtocolName(string defaultValue)
        {
            if (m_ClinicalTrialProtocolName.Count == 0)
                return defaultValue;
            return m_ClinicalTrialProtocolName[0];
        }
        public string GetFirst_ClinicalTrialProtocolName()
        {
            if (m_ClinicalTrialProtocolName.Count == 0)
                throw new ApplicationException("ClinicalTrialProtocolName is empty");
            return m_ClinicalTrialProtocolName[0];
        }

        DataElement.LO m_ClinicalTrialSiteID;
        public LO ClinicalTrialSiteID { get { return m_ClinicalTrialSiteID; } }
        public void Set_ClinicalTrialSiteID(string value)
        {
            m_ClinicalTrialSiteID.Empty();
            m_ClinicalTrialSiteID.Count = 1;
            m_ClinicalTrialSiteID[0] = value;
        }
        public string GetFirst_ClinicalTrialSiteID(string defaultValue)
        {
            if (m_ClinicalTrialSiteID.Count == 0)
                return defaultValue;
            return m_ClinicalTrialSiteID[0];
        }
        public string GetFirst_ClinicalTrialSiteID()
        {
            if (m_ClinicalTrialSiteID.Count == 0)
                throw new ApplicationException("ClinicalTrialSiteID is empty");
            return m_ClinicalTrialSiteID[0];
        }

        DataElement.LO m_ClinicalTrialSiteName;
        public LO ClinicalTrialSiteName { get { return m_ClinicalTrialSiteName; } }
        public void Set_ClinicalTrialSiteName(string value)
        {
            m_ClinicalTrialSiteName.Empty();
            m_ClinicalTrialSiteName.Count = 1;
            m_ClinicalTrialSiteName[0] = value;
        }
        public string GetFirst_ClinicalTrialSiteName(string defaultValue)
        {
            if (m_ClinicalTrialSiteName.Count == 0)
                return defaultValue;
            return m_ClinicalTrialSiteName[0];
        }
        public string GetFirst_ClinicalTrialSiteName()
        {
            if (m_ClinicalTrialSiteName.Count == 0)
                throw new ApplicationException("ClinicalTrialSiteName is empty");
            return m_ClinicalTrialSiteName[0];
        }

        /// <summary>
        /// Create marks this Optional, so DoWrite leaves it out of the output until it holds at
        /// least one item.
        /// </summary>
        DataElement.LO m_ClinicalTrialSubjectID;
        public LO ClinicalTrialSubjectID { get { return m_ClinicalTrialSubjectID; } }
        public void Set_ClinicalTrialSubjectID(string value)
        {
            m_ClinicalTrialSubjectID.Empty();
            m_ClinicalTrialSubjectID.Count = 1;
            m_ClinicalTrialSubjectID[0] = value;
        }
        public string GetFirst_ClinicalTrialSubjectID(string defaultValue)
        {
            if (m_ClinicalTrialSubjectID.Count == 0)
                return defaultValue;
            return m_ClinicalTrialSubjectID[0];
        }
        public string GetFirst_ClinicalTrialSubjectID()
        {
            if (m_ClinicalTrialSubjectID.Count == 0)
                throw new ApplicationException("ClinicalTrialSubjectID is empty");
            return m_ClinicalTrialSubjectID[0];
        }

        DataElement.LO m_ClinicalTrialSubjectReadingID;
        public LO ClinicalTrialSubjectReadingID { get { return m_ClinicalTrialSubjectReadingID; } }
        public void Set_ClinicalTrialSubjectReadingID(string value)
        {
            m_ClinicalTrialSubjectReadingID.Empty();
            m_ClinicalTrialSubjectReadingID.Count = 1;
            m_ClinicalTrialSubjectReadingID[0] = value;
        }
        public string GetFirst_ClinicalTrialSubjectReadingID(string defaultValue)
        {
            if (m_ClinicalTrialSubjectReadingID.Count == 0)
                return defaultValue;
            return m_ClinicalTrialSubjectReadingID[0];
        }
        public string GetFirst_ClinicalTrialSubjectReadingID()
        {
            if (m_ClinicalTrialSubjectReadingID.Count == 0)
                throw new ApplicationException("ClinicalTrialSubjectReadingID is empty");
            return m_ClinicalTrialSubjectReadingID[0];
        }

        /// <summary>
        /// Create must run here because every accessor, Validate, DoWrite, CopyTo and Dump use the
        /// fields directly.
        /// </summary>
        public CClinicalTrialSubjectModule()
        {
            Create();
        }
        /// <summary>
        /// The settings here decide which elements DoWrite sends. For example, if a new module is
        /// written before any Set_ call, DoWrite adds three empty elements (protocol name, site ID
        /// and site name) and skips the other four.
        /// </summary>
        private void Create()
        {
            m_ClinicalTrialSponsorName = new LO(DicomTag.ClinicalTrialSponsorName);
            m_ClinicalTrialSponsorName.Mandatory = Mandatories.Req;

            m_ClinicalTrialProtocolID = new LO(DicomTag.ClinicalTrialProtocolID);
            m_ClinicalTrialProtocolID.Mandatory = Mandatories.Req;

            m_ClinicalTrialProtocolName = new LO(DicomTag.ClinicalTrialProtocolName);
            m_ClinicalTrialProtocolName.Mandatory = Mandatories.ReqEmpty;

            m_ClinicalTrialSiteID = new LO(DicomTag.ClinicalTrialSiteID);
            m_ClinicalTrialSiteID.Mandatory = Mandatories.ReqEmpty;

            m_ClinicalTrialSiteName = new LO(DicomTag.ClinicalTrialSiteName);
            m_ClinicalTrialSiteName.Mandatory = Mandatories.ReqEmpty;

            m_ClinicalTrialSubjectID = new LO(DicomTag.ClinicalTrialSubjectID);
            m_ClinicalTrialSubjectID.Mandatory = Mandatories.Optional;

            m_ClinicalTrialSubjectReadingID = new LO(DicomTag.ClinicalTrialSubjectReadingID);
            m_ClinicalTrialSubjectReadingID.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// ValidateCount runs on each element in declaration order. This method returns nothing, so
        /// any result comes from ValidateCount itself.
        /// </summary>
        public void Validate()
        {
            m_ClinicalTrialSponsorName.ValidateCount();
            m_ClinicalTrialProtocolID.ValidateCount();
            m_ClinicalTrialProtocolName.ValidateCount();
            m_ClinicalTrialSiteID.ValidateCount();
            m_ClinicalTrialSiteName.ValidateCount();
            m_ClinicalTrialSubjectID.ValidateCount();
            m_ClinicalTrialSubjectReadingID.ValidateCount();
        }
        /// <summary>
        /// Each element number in group 0x0012 is mapped to its field, and unlisted numbers are
        /// skipped. If the group holds the same number twice, both are handed to SetDataElement in
        /// order, and the later one is handled last.
        /// </summary>
        private void ReadGroup0012(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0010:// ClinicalTrialSponsorName
                        // Each case passes its field by ref so that SetDataElement can swap in the
                        // input element, with LO as the only accepted type.
                        SetDataElement(ref m_ClinicalTrialSponsorName, dataElement, new Type[] { typeof(LO) });
                        break;
                    case 0x0020:// ClinicalTrialProtocolID
                        SetDataElement(ref m_ClinicalTrialProtocolID, dataElement, new Type[] { typeof(LO) });
                        break;
                    case 0x0021:// ClinicalTrialProtocolName
                        SetDataElement(ref m_ClinicalTrialProtocolName, dataElement, new Type[] { typeof(LO) });
                        break;
                    case 0x0030:// ClinicalTrialSiteID
                        SetDataElement(ref m_ClinicalTrialSiteID, dataElement, new Type[] { typeof(LO) });
                        break;
                    case 0x0031:// ClinicalTrialSiteName
                        SetDataElement(ref m_ClinicalTrialSiteName, dataElement, new Type[] { typeof(LO) });
                        break;
                    case 0x0040:// ClinicalTrialSubjectID
                        SetDataElement(ref m_ClinicalTrialSubjectID, dataElement, new Type[] { typeof(LO) });
                        break;
                    case 0x0042:// ClinicalTrialSubjectReadingID
                        SetDataElement(ref m_ClinicalTrialSubjectReadingID, dataElement, new Type[] { typeof(LO) });
                        break;
                }
            }
        }
        /// <summary>
        /// base.Read runs first; the fields of this module are then filled from group 0x0012 only.
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            base.Read(inputMsg);
            // Groups are visited in the order the Sequence enumerates them; every group number
            // except 0x0012 falls to the empty default case.
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0012:
                        ReadGroup0012(group);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// base.DoWrite runs first. The seven elements are then added in declaration order, each
        /// with DupFlag.Replace.
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            // Each element gets the same two-step test. A DontSend element is never written. A
            // ReqEmpty element is always written, even with zero items. For Req or Optional, a
            // Count of 0 means the element is left out.
            if (m_ClinicalTrialSponsorName.Mandatory != Mandatories.DontSend)
                if (m_ClinicalTrialSponsorName.Mandatory == Mandatories.ReqEmpty || m_ClinicalTrialSponsorName.Count > 0)
                    outputMsg.Add(m_ClinicalTrialSponsorName, Sequence.DupFlag.Replace);
            if (m_ClinicalTrialProtocolID.Mandatory != Mandatories.DontSend)
                if (m_ClinicalTrialProtocolID.Mandatory == Mandatories.ReqEmpty || m_ClinicalTrialProtocolID.Count > 0)
                    outputMsg.Add(m_ClinicalTrialProtocolID, Sequence.DupFlag.Replace);
            if (m_ClinicalTrialProtocolName.Mandatory != Mandatories.DontSend)
                if (m_ClinicalTrialProtocolName.Mandatory == Mandatories.ReqEmpty || m_ClinicalTrialProtocolName.Count > 0)
                    outputMsg.Add(m_ClinicalTrialProtocolName, Sequence.DupFlag.Replace);
            if (m_ClinicalTrialSiteID.Mandatory != Mandatories.DontSend)
                if (m_ClinicalTrialSiteID.Mandatory == Mandatories.ReqEmpty || m_ClinicalTrialSiteID.Count > 0)
                    outputMsg.Add(m_ClinicalTrialSiteID, Sequence.DupFlag.Replace);
            if (m_ClinicalTrialSiteName.Mandatory != Mandatories.DontSend)
                if (m_ClinicalTrialSiteName.Mandatory == Mandatories.ReqEmpty || m_ClinicalTrialSiteName.Count > 0)
                    outputMsg.Add(m_ClinicalTrialSiteName, Sequence.DupFlag.Replace);
            if (m_ClinicalTrialSubjectID.Mandatory != Mandatories.DontSend)
                if (m_ClinicalTrialSubjectID.Mandatory == Mandatories.ReqEmpty || m_ClinicalTrialSubjectID.Count > 0)
                    outputMsg.Add(m_ClinicalTrialSubjectID, Sequence.DupFlag.Replace);
            // The subject reading ID is Optional, so it is written only after
            // Set_ClinicalTrialSubjectReadingID or Read has given it an item.
            if (m_ClinicalTrialSubjectReadingID.Mandatory != Mandatories.DontSend)
                if (m_ClinicalTrialSubjectReadingID.Mandatory == Mandatories.ReqEmpty || m_ClinicalTrialSubjectReadingID.Count > 0)
                    outputMsg.Add(m_ClinicalTrialSubjectReadingID, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// base.CopyTo runs first. Each of the seven fields on the target is then replaced by the
        /// result of Copy on this module's element, cast to LO, and not by the same reference.
        /// </summary>
        public CClinicalTrialSubjectModule CopyTo(CClinicalTrialSubjectModule to)
        {
            base.CopyTo(to);
            // The as cast yields null if Copy returns something other than an LO, and that null is
            // stored in the target field.
            to.m_ClinicalTrialSponsorName = m_ClinicalTrialSponsorName.Copy() as LO;
            to.m_ClinicalTrialProtocolID = m_ClinicalTrialProtocolID.Copy() as LO;
            to.m_ClinicalTrialProtocolName = m_ClinicalTrialProtocolName.Copy() as LO;
            to.m_ClinicalTrialSiteID = m_ClinicalTrialSiteID.Copy() as LO;
            to.m_ClinicalTrialSiteName = m_ClinicalTrialSiteName.Copy() as LO;
            to.m_ClinicalTrialSubjectID = m_ClinicalTrialSubjectID.Copy() as LO;
            to.m_ClinicalTrialSubjectReadingID = m_ClinicalTrialSubjectReadingID.Copy() as LO;
            return to;
        }
        public override object Copy()
        {
            return CopyTo(new CClinicalTrialSubjectModule());
        }
        /// <summary>
        /// Builds a text listing of all seven elements and indents each one by two more spaces than
        /// margin.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // For each field, a header line with its name is followed by the element's own
                // Dump at the deeper margin, in declaration order.
                sb.Append(margin + "  ClinicalTrialSponsorName\r\n");
                sb.Append(m_ClinicalTrialSponsorName.Dump(margin + "  "));
                sb.Append(margin + "  ClinicalTrialProtocolID\r\n");
                sb.Append(m_ClinicalTrialProtocolID.Dump(margin + "  "));
                sb.Append(margin + "  ClinicalTrialProtocolName\r\n");
                sb.Append(m_ClinicalTrialProtocolName.Dump(margin + "  "));
                sb.Append(margin + "  ClinicalTrialSiteID\r\n");
                sb.Append(m_ClinicalTrialSiteID.Dump(margin + "  "));
                sb.Append(margin + "  ClinicalTrialSiteName\r\n");
                sb.Append(m_ClinicalTrialSiteName.Dump(margin + "  "));
                sb.Append(margin + "  ClinicalTrialSubjectID\r\n");
                sb.Append(m_ClinicalTrialSubjectID.Dump(margin + "  "));
                sb.Append(margin + "  ClinicalTrialSubjectReadingID\r\n");
                sb.Append(m_ClinicalTrialSubjectReadingID.Dump(margin + "  "));
                return sb.ToString();
            }
            catch (Exception e)
            {
                // Any exception from an element's Dump is logged at Error level. The partial text
                // is then dropped, and the marker string is returned instead.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
            }
            return "*** Dump Error ***";
        }
    }
}
