using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using PartialViewCodeSequence = LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.PartialViewCodeSequence;
using AnatomicRegionSequence = LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.AnatomicRegionSequence;
using PrimaryAnatomicStructureSequence = LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.PrimaryAnatomicStructureSequence;
using ViewCodeSequence = LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.ViewCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// Mammography Image Module (PS3.3 C.8.11.7): positioner, laterality, organ exposed, partial view,
    /// anatomic region, primary anatomic structure and view code of a digital mammography image.
    /// </summary>
    public class CMammographyImageModule : IODModuleBase
    {
        private CS m_PositionerType;
        public CS PositionerType { get { return m_PositionerType; } }
        private DS m_PositionerPrimaryAngle;
        public DS PositionerPrimaryAngle { get { return m_PositionerPrimaryAngle; } }
        private DS m_PositionerSecondaryAngle;
        public DS PositionerSecondaryAngle { get { return m_PositionerSecondaryAngle; } }
        private CS m_ImageLaterality;
        public CS ImageLaterality { get { return m_ImageLaterality; } }
        private CS m_OrganExposed;
        public CS OrganExposed { get { return m_OrganExposed; } }
        private CS m_BreastImplantPresent;
        public CS BreastImplantPresent { get { return m_BreastImplantPresent; } }
        private CS m_PartialView;
        public CS PartialView { get { return m_PartialView; } }
        private ST m_PartialViewDescription;
        public ST PartialViewDescription { get { return m_PartialViewDescription; } }
        private PartialViewCodeSequence.Collection m_PartialViewCodeSequence;
        public PartialViewCodeSequence.Collection PartialViewCodeSequence { get { return m_PartialViewCodeSequence; } }
        private AnatomicRegionSequence.Collection m_AnatomicRegionSequence;
        public AnatomicRegionSequence.Collection AnatomicRegionSequence { get { return m_AnatomicRegionSequence; } }
        private PrimaryAnatomicStructureSequence.Collection m_PrimaryAnatomicStructureSequence;
        public PrimaryAnatomicStructureSequence.Collection PrimaryAnatomicStructureSequence { get { return m_PrimaryAnatomicStructureSequence; } }
        private ViewCodeSequence.Collection m_ViewCodeSequence;
        public ViewCodeSequence.Collection ViewCodeSequence { get { return m_ViewCodeSequence; } }

        public CMammographyImageModule()
        {
            Create();
        }
        private void Create()
        {
            m_PositionerType = new CS(DicomTag.PositionerType);
            m_PositionerType.Mandatory = Mandatories.Req;
            m_PositionerPrimaryAngle = new DS(DicomTag.PositionerPrimaryAngle);
            m_PositionerPrimaryAngle.Mandatory = Mandatories.Optional;
            m_PositionerSecondaryAngle = new DS(DicomTag.PositionerSecondaryAngle);
            m_PositionerSecondaryAngle.Mandatory = Mandatories.Optional;
            m_ImageLaterality = new CS(DicomTag.ImageLaterality);
            m_ImageLaterality.Mandatory = Mandatories.Req;
            m_OrganExposed = new CS(DicomTag.OrganExposed);
            m_OrganExposed.Mandatory = Mandatories.Req;
            m_BreastImplantPresent = new CS(DicomTag.BreastImplantPresent);
            m_BreastImplantPresent.Mandatory = Mandatories.Optional;
            m_PartialView = new CS(DicomTag.PartialView);
            m_PartialView.Mandatory = Mandatories.Optional;
            m_PartialViewDescription = new ST(DicomTag.PartialViewDescription);
            m_PartialViewDescription.Mandatory = Mandatories.Optional;
            m_PartialViewCodeSequence = new PartialViewCodeSequence.Collection();
            m_PartialViewCodeSequence.Mandatory = Mandatories.Optional;
            m_AnatomicRegionSequence = new AnatomicRegionSequence.Collection();
            m_AnatomicRegionSequence.Mandatory = Mandatories.Req;
            m_PrimaryAnatomicStructureSequence = new PrimaryAnatomicStructureSequence.Collection();
            m_PrimaryAnatomicStructureSequence.Mandatory = Mandatories.Optional;
            m_ViewCodeSequence = new ViewCodeSequence.Collection();
            m_ViewCodeSequence.Mandatory = Mandatories.Req;
        }
        public void Validate()
        {
            m_PositionerType.ValidateCount();
            m_PositionerPrimaryAngle.ValidateCount();
            m_PositionerSecondaryAngle.ValidateCount();
            m_ImageLaterality.ValidateCount();
            m_OrganExposed.ValidateCount();
            m_BreastImplantPresent.ValidateCount();
            m_PartialView.ValidateCount();
            m_PartialViewDescription.ValidateCount();
            m_PartialViewCodeSequence.Validate();
            m_AnatomicRegionSequence.Validate();
            m_PrimaryAnatomicStructureSequence.Validate();
            m_ViewCodeSequence.Validate();
        }
        private void ReadGroup0018(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x1508:// PositionerType
                        SetDataElement(ref m_PositionerType, dataElement, new Type[] { typeof(CS) });
                        break;
                    case 0x1510:// PositionerPrimaryAngle
                        SetDataElement(ref m_PositionerPrimaryAngle, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x1511:// PositionerSecondaryAngle
                        SetDataElement(ref m_PositionerSecondaryAngle, dataElement, new Type[] { typeof(DS) });
                        break;
                }
            }
        }
        private void ReadGroup0020(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0062:// ImageLaterality
                        SetDataElement(ref m_ImageLaterality, dataElement, new Type[] { typeof(CS) });
                        break;
                }
            }
        }
        private void ReadGroup0040(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0318:// OrganExposed
                        SetDataElement(ref m_OrganExposed, dataElement, new Type[] { typeof(CS) });
                        break;
                }
            }
        }
        private void ReadGroup0028(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x1300:// BreastImplantPresent
                        SetDataElement(ref m_BreastImplantPresent, dataElement, new Type[] { typeof(CS) });
                        break;
                    case 0x1350:// PartialView
                        SetDataElement(ref m_PartialView, dataElement, new Type[] { typeof(CS) });
                        break;
                    case 0x1351:// PartialViewDescription
                        SetDataElement(ref m_PartialViewDescription, dataElement, new Type[] { typeof(ST) });
                        break;
                    case 0x1352:// PartialViewCodeSequence
                        if (dataElement is SQ) m_PartialViewCodeSequence.Read((SQ)dataElement);
                        break;
                }
            }
        }
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x2218:// AnatomicRegionSequence
                        if (dataElement is SQ) m_AnatomicRegionSequence.Read((SQ)dataElement);
                        break;
                    case 0x2228:// PrimaryAnatomicStructureSequence
                        if (dataElement is SQ) m_PrimaryAnatomicStructureSequence.Read((SQ)dataElement);
                        break;
                }
            }
        }
        private void ReadGroup0054(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0220:// ViewCodeSequence
                        if (dataElement is SQ) m_ViewCodeSequence.Read((SQ)dataElement);
                        break;
                }
            }
        }
        public override void Read(Sequence inputMsg)
        {
            base.Read(inputMsg);
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0018:
                        ReadGroup0018(group);
                        break;
                    case 0x0020:
                        ReadGroup0020(group);
                        break;
                    case 0x0040:
                        ReadGroup0040(group);
                        break;
                    case 0x0028:
                        ReadGroup0028(group);
                        break;
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    case 0x0054:
                        ReadGroup0054(group);
                        break;
                }
            }
        }
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            if (m_PositionerType.Mandatory != Mandatories.DontSend)
                if (m_PositionerType.Mandatory == Mandatories.ReqEmpty || m_PositionerType.Count > 0)
                    outputMsg.Add(m_PositionerType, Sequence.DupFlag.Replace);
            if (m_PositionerPrimaryAngle.Mandatory != Mandatories.DontSend)
                if (m_PositionerPrimaryAngle.Mandatory == Mandatories.ReqEmpty || m_PositionerPrimaryAngle.Count > 0)
                    outputMsg.Add(m_PositionerPrimaryAngle, Sequence.DupFlag.Replace);
            if (m_PositionerSecondaryAngle.Mandatory != Mandatories.DontSend)
                if (m_PositionerSecondaryAngle.Mandatory == Mandatories.ReqEmpty || m_PositionerSecondaryAngle.Count > 0)
                    outputMsg.Add(m_PositionerSecondaryAngle, Sequence.DupFlag.Replace);
            if (m_ImageLaterality.Mandatory != Mandatories.DontSend)
                if (m_ImageLaterality.Mandatory == Mandatories.ReqEmpty || m_ImageLaterality.Count > 0)
                    outputMsg.Add(m_ImageLaterality, Sequence.DupFlag.Replace);
            if (m_OrganExposed.Mandatory != Mandatories.DontSend)
                if (m_OrganExposed.Mandatory == Mandatories.ReqEmpty || m_OrganExposed.Count > 0)
                    outputMsg.Add(m_OrganExposed, Sequence.DupFlag.Replace);
            if (m_BreastImplantPresent.Mandatory != Mandatories.DontSend)
                if (m_BreastImplantPresent.Mandatory == Mandatories.ReqEmpty || m_BreastImplantPresent.Count > 0)
                    outputMsg.Add(m_BreastImplantPresent, Sequence.DupFlag.Replace);
            if (m_PartialView.Mandatory != Mandatories.DontSend)
                if (m_PartialView.Mandatory == Mandatories.ReqEmpty || m_PartialView.Count > 0)
                    outputMsg.Add(m_PartialView, Sequence.DupFlag.Replace);
            if (m_PartialViewDescription.Mandatory != Mandatories.DontSend)
                if (m_PartialViewDescription.Mandatory == Mandatories.ReqEmpty || m_PartialViewDescription.Count > 0)
                    outputMsg.Add(m_PartialViewDescription, Sequence.DupFlag.Replace);
            if (m_PartialViewCodeSequence.Mandatory != Mandatories.DontSend)
                if (m_PartialViewCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PartialViewCodeSequence.Count > 0)
                    m_PartialViewCodeSequence.Write(outputMsg);
            if (m_AnatomicRegionSequence.Mandatory != Mandatories.DontSend)
                if (m_AnatomicRegionSequence.Mandatory == Mandatories.ReqEmpty || m_AnatomicRegionSequence.Count > 0)
                    m_AnatomicRegionSequence.Write(outputMsg);
            if (m_PrimaryAnatomicStructureSequence.Mandatory != Mandatories.DontSend)
                if (m_PrimaryAnatomicStructureSequence.Mandatory == Mandatories.ReqEmpty || m_PrimaryAnatomicStructureSequence.Count > 0)
                    m_PrimaryAnatomicStructureSequence.Write(outputMsg);
            if (m_ViewCodeSequence.Mandatory != Mandatories.DontSend)
                if (m_ViewCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ViewCodeSequence.Count > 0)
                    m_ViewCodeSequence.Write(outputMsg);
        }
        public CMammographyImageModule CopyTo(CMammographyImageModule to)
        {
            base.CopyTo(to);
            to.m_PositionerType = m_PositionerType.Copy() as CS;
            to.m_PositionerPrimaryAngle = m_PositionerPrimaryAngle.Copy() as DS;
            to.m_PositionerSecondaryAngle = m_PositionerSecondaryAngle.Copy() as DS;
            to.m_ImageLaterality = m_ImageLaterality.Copy() as CS;
            to.m_OrganExposed = m_OrganExposed.Copy() as CS;
            to.m_BreastImplantPresent = m_BreastImplantPresent.Copy() as CS;
            to.m_PartialView = m_PartialView.Copy() as CS;
            to.m_PartialViewDescription = m_PartialViewDescription.Copy() as ST;
            to.m_PartialViewCodeSequence = m_PartialViewCodeSequence.Copy();
            to.m_AnatomicRegionSequence = m_AnatomicRegionSequence.Copy();
            to.m_PrimaryAnatomicStructureSequence = m_PrimaryAnatomicStructureSequence.Copy();
            to.m_ViewCodeSequence = m_ViewCodeSequence.Copy();
            return to;
        }
        public override object Copy()
        {
            return CopyTo(new CMammographyImageModule());
        }
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "  PositionerType\r\n");
                sb.Append(m_PositionerType.Dump(margin + "  "));
                sb.Append(margin + "  PositionerPrimaryAngle\r\n");
                sb.Append(m_PositionerPrimaryAngle.Dump(margin + "  "));
                sb.Append(margin + "  PositionerSecondaryAngle\r\n");
                sb.Append(m_PositionerSecondaryAngle.Dump(margin + "  "));
                sb.Append(margin + "  ImageLaterality\r\n");
                sb.Append(m_ImageLaterality.Dump(margin + "  "));
                sb.Append(margin + "  OrganExposed\r\n");
                sb.Append(m_OrganExposed.Dump(margin + "  "));
                sb.Append(margin + "  BreastImplantPresent\r\n");
                sb.Append(m_BreastImplantPresent.Dump(margin + "  "));
                sb.Append(margin + "  PartialView\r\n");
                sb.Append(m_PartialView.Dump(margin + "  "));
                sb.Append(margin + "  PartialViewDescription\r\n");
                sb.Append(m_PartialViewDescription.Dump(margin + "  "));
                sb.Append(margin + "  PartialViewCodeSequence\r\n");
                sb.Append(m_PartialViewCodeSequence.Dump(margin + "  "));
                sb.Append(margin + "  AnatomicRegionSequence\r\n");
                sb.Append(m_AnatomicRegionSequence.Dump(margin + "  "));
                sb.Append(margin + "  PrimaryAnatomicStructureSequence\r\n");
                sb.Append(m_PrimaryAnatomicStructureSequence.Dump(margin + "  "));
                sb.Append(margin + "  ViewCodeSequence\r\n");
                sb.Append(m_ViewCodeSequence.Dump(margin + "  "));
                return sb.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
            }
            return "*** Dump Error ***";
        }
    }
}
