/*
 * Holds one LO data element of a DICOM module and moves it between Sequence objects and the
 * caller. Create builds the element during construction. Read takes its value from group 0x0012 of
 * an input Sequence. DoWrite adds it to an output Sequence according to its Mandatory setting.
 * Set_ and GetFirst_ work only on item 0.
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
    public class CClinicalTrialSeriesModule : IODModuleBase
    {
        /// <summary>
        /// Create builds this during construction, so every member can use it without a null check;
        /// Read may replace it with the element found in the input.
        /// </summary>
        DataElement.LO m_ClinicalTrialCoordinatingCenterName;
        public LO ClinicalTrialCoordinatingCenterName { get { return m_ClinicalTrialCoordinatingCenterName; } }
        public void Set_ClinicalTrialCoordinatingCenterName(string value)
        {
            m_ClinicalTrialCoordinatingCenterName.Empty();
            m_ClinicalTrialCoordinatingCenterName.Count = 1;
            m_ClinicalTrialCoordinatingCenterName[0] = value;
        }
        /// <summary>
        /// Returns defaultValue instead of indexing when the element holds no items.
        /// </summary>
        public string GetFirst_ClinicalTrialCoordinatingCenterName(string defaultValue)
        {
            if (m_ClinicalTrialCoordinatingCenterName.Count == 0)
                return defaultValue;
            return m_ClinicalTrialCoordinatingCenterName[0];
        }
        public string GetFirst_ClinicalTrialCoordinatingCenterName()
        {
            if (m_ClinicalTrialCoordinatingCenterName.Count == 0)
                throw new ApplicationException("ClinicalTrialCoordinatingCenterName is empty");
            return m_ClinicalTrialCoordinatingCenterName[0];
        }

        public CClinicalTrialSeriesModule()
        {
            Create();
        }
        private void Create()
        {
            m_ClinicalTrialCoordinatingCenterName = new LO(DicomTag.ClinicalTrialCoordinatingCenterName);
            // With ReqEmpty, DoWrite adds this element even when it holds no items.
            m_ClinicalTrialCoordinatingCenterName.Mandatory = Mandatories.ReqEmpty;
        }
        public void Validate()
        {
            m_ClinicalTrialCoordinatingCenterName.ValidateCount();
        }
        private void ReadGroup0012(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0060:// ClinicalTrialCoordinatingCenterName
                        // The field is passed by ref so that SetDataElement can swap in the
                        // element read from the input; LO is the only type listed as accepted.
                        SetDataElement(ref m_ClinicalTrialCoordinatingCenterName, dataElement, new Type[] { typeof(LO) });
                        break;
                }
            }
        }
        public override void Read(Sequence inputMsg)
        {
            base.Read(inputMsg);
            // Groups other than 0x0012 are skipped, and so are elements in that group with any
            // other number.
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
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            // Nothing is written for DontSend. Otherwise the element is written when it is
            // ReqEmpty, and for any other setting only when it holds at least one item.
            if (m_ClinicalTrialCoordinatingCenterName.Mandatory != Mandatories.DontSend)
                if (m_ClinicalTrialCoordinatingCenterName.Mandatory == Mandatories.ReqEmpty || m_ClinicalTrialCoordinatingCenterName.Count > 0)
                    outputMsg.Add(m_ClinicalTrialCoordinatingCenterName, Sequence.DupFlag.Replace);
        }
        public CClinicalTrialSeriesModule CopyTo(CClinicalTrialSeriesModule to)
        {
            base.CopyTo(to);
            // The target gets the result of Copy on this element, not the same reference.
            to.m_ClinicalTrialCoordinatingCenterName = m_ClinicalTrialCoordinatingCenterName.Copy() as LO;
            return to;
        }
        public override object Copy()
        {
            return CopyTo(new CClinicalTrialSeriesModule());
        }
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "  ClinicalTrialCoordinatingCenterName\r\n");
                sb.Append(m_ClinicalTrialCoordinatingCenterName.Dump(margin + "  "));
                return sb.ToString();
            }
            catch (Exception e)
            {
                // A failure while dumping is logged at Error level, and the marker string below is
                // returned instead of an exception.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
            }
            return "*** Dump Error ***";
        }
    }
}
