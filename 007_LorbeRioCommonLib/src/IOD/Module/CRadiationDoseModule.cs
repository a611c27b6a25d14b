using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using AnatomicStructureSpaceOrRegionSequence = LorbeRio.Common.Lib.IOD.Module.RadiationDoseModule.AnatomicStructureSpaceOrRegionSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// Radiation Dose Module (PS3.3 C.4.16) of a modality performed procedure step: the dose given during
    /// the step. Every attribute is type 3.
    /// </summary>
    public class CRadiationDoseModule : IODModuleBase
    {
        private AnatomicStructureSpaceOrRegionSequence.Collection m_AnatomicStructureSpaceOrRegionSequence;
        public AnatomicStructureSpaceOrRegionSequence.Collection AnatomicStructureSpaceOrRegionSequence { get { return m_AnatomicStructureSpaceOrRegionSequence; } }
        private DS m_DistanceSourceToDetector;
        public DS DistanceSourceToDetector { get { return m_DistanceSourceToDetector; } }
        private DS m_ImageAndFluoroscopyAreaDoseProduct;
        public DS ImageAndFluoroscopyAreaDoseProduct { get { return m_ImageAndFluoroscopyAreaDoseProduct; } }
        private US m_TotalTimeOfFluoroscopy;
        public US TotalTimeOfFluoroscopy { get { return m_TotalTimeOfFluoroscopy; } }
        private US m_TotalNumberOfExposures;
        public US TotalNumberOfExposures { get { return m_TotalNumberOfExposures; } }
        private US m_EntranceDose;
        public US EntranceDose { get { return m_EntranceDose; } }
        private US m_ExposedArea;
        public US ExposedArea { get { return m_ExposedArea; } }
        private DS m_DistanceSourceToEntrance;
        public DS DistanceSourceToEntrance { get { return m_DistanceSourceToEntrance; } }
        private ST m_CommentsOnRadiationDose;
        public ST CommentsOnRadiationDose { get { return m_CommentsOnRadiationDose; } }
        private DS m_EntranceDoseInmGy;
        public DS EntranceDoseInmGy { get { return m_EntranceDoseInmGy; } }

        public CRadiationDoseModule()
        {
            Create();
        }
        private void Create()
        {
            m_AnatomicStructureSpaceOrRegionSequence = new AnatomicStructureSpaceOrRegionSequence.Collection();
            m_AnatomicStructureSpaceOrRegionSequence.Mandatory = Mandatories.Optional;
            m_DistanceSourceToDetector = new DS(DicomTag.DistanceSourceToDetector);
            m_DistanceSourceToDetector.Mandatory = Mandatories.Optional;
            m_ImageAndFluoroscopyAreaDoseProduct = new DS(DicomTag.ImageAndFluoroscopyAreaDoseProduct);
            m_ImageAndFluoroscopyAreaDoseProduct.Mandatory = Mandatories.Optional;
            m_TotalTimeOfFluoroscopy = new US(DicomTag.TotalTimeOfFluoroscopy);
            m_TotalTimeOfFluoroscopy.Mandatory = Mandatories.Optional;
            m_TotalNumberOfExposures = new US(DicomTag.TotalNumberOfExposures);
            m_TotalNumberOfExposures.Mandatory = Mandatories.Optional;
            m_EntranceDose = new US(DicomTag.EntranceDose);
            m_EntranceDose.Mandatory = Mandatories.Optional;
            m_ExposedArea = new US(DicomTag.ExposedArea);
            m_ExposedArea.Mandatory = Mandatories.Optional;
            m_DistanceSourceToEntrance = new DS(DicomTag.DistanceSourceToEntrance);
            m_DistanceSourceToEntrance.Mandatory = Mandatories.Optional;
            m_CommentsOnRadiationDose = new ST(DicomTag.CommentsOnRadiationDose);
            m_CommentsOnRadiationDose.Mandatory = Mandatories.Optional;
            m_EntranceDoseInmGy = new DS(DicomTag.EntranceDoseInmGy);
            m_EntranceDoseInmGy.Mandatory = Mandatories.Optional;
        }
        public void Validate()
        {
            m_AnatomicStructureSpaceOrRegionSequence.Validate();
            m_DistanceSourceToDetector.ValidateCount();
            m_ImageAndFluoroscopyAreaDoseProduct.ValidateCount();
            m_TotalTimeOfFluoroscopy.ValidateCount();
            m_TotalNumberOfExposures.ValidateCount();
            m_EntranceDose.ValidateCount();
            m_ExposedArea.ValidateCount();
            m_DistanceSourceToEntrance.ValidateCount();
            m_CommentsOnRadiationDose.ValidateCount();
            m_EntranceDoseInmGy.ValidateCount();
        }
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x2229:// AnatomicStructureSpaceOrRegionSequence
                        if (dataElement is SQ) m_AnatomicStructureSpaceOrRegionSequence.Read((SQ)dataElement);
                        break;
                }
            }
        }
        private void ReadGroup0018(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x1110:// DistanceSourceToDetector
                        SetDataElement(ref m_DistanceSourceToDetector, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x115E:// ImageAndFluoroscopyAreaDoseProduct
                        SetDataElement(ref m_ImageAndFluoroscopyAreaDoseProduct, dataElement, new Type[] { typeof(DS) });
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
                    case 0x0300:// TotalTimeOfFluoroscopy
                        SetDataElement(ref m_TotalTimeOfFluoroscopy, dataElement, new Type[] { typeof(US) });
                        break;
                    case 0x0301:// TotalNumberOfExposures
                        SetDataElement(ref m_TotalNumberOfExposures, dataElement, new Type[] { typeof(US) });
                        break;
                    case 0x0302:// EntranceDose
                        SetDataElement(ref m_EntranceDose, dataElement, new Type[] { typeof(US) });
                        break;
                    case 0x0303:// ExposedArea
                        SetDataElement(ref m_ExposedArea, dataElement, new Type[] { typeof(US) });
                        break;
                    case 0x0306:// DistanceSourceToEntrance
                        SetDataElement(ref m_DistanceSourceToEntrance, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x0310:// CommentsOnRadiationDose
                        SetDataElement(ref m_CommentsOnRadiationDose, dataElement, new Type[] { typeof(ST) });
                        break;
                    case 0x8302:// EntranceDoseInmGy
                        SetDataElement(ref m_EntranceDoseInmGy, dataElement, new Type[] { typeof(DS) });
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
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    case 0x0018:
                        ReadGroup0018(group);
                        break;
                    case 0x0040:
                        ReadGroup0040(group);
                        break;
                }
            }
        }
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            if (m_AnatomicStructureSpaceOrRegionSequence.Mandatory != Mandatories.DontSend)
                if (m_AnatomicStructureSpaceOrRegionSequence.Mandatory == Mandatories.ReqEmpty || m_AnatomicStructureSpaceOrRegionSequence.Count > 0)
                    m_AnatomicStructureSpaceOrRegionSequence.Write(outputMsg);
            if (m_DistanceSourceToDetector.Mandatory != Mandatories.DontSend)
                if (m_DistanceSourceToDetector.Mandatory == Mandatories.ReqEmpty || m_DistanceSourceToDetector.Count > 0)
                    outputMsg.Add(m_DistanceSourceToDetector, Sequence.DupFlag.Replace);
            if (m_ImageAndFluoroscopyAreaDoseProduct.Mandatory != Mandatories.DontSend)
                if (m_ImageAndFluoroscopyAreaDoseProduct.Mandatory == Mandatories.ReqEmpty || m_ImageAndFluoroscopyAreaDoseProduct.Count > 0)
                    outputMsg.Add(m_ImageAndFluoroscopyAreaDoseProduct, Sequence.DupFlag.Replace);
            if (m_TotalTimeOfFluoroscopy.Mandatory != Mandatories.DontSend)
                if (m_TotalTimeOfFluoroscopy.Mandatory == Mandatories.ReqEmpty || m_TotalTimeOfFluoroscopy.Count > 0)
                    outputMsg.Add(m_TotalTimeOfFluoroscopy, Sequence.DupFlag.Replace);
            if (m_TotalNumberOfExposures.Mandatory != Mandatories.DontSend)
                if (m_TotalNumberOfExposures.Mandatory == Mandatories.ReqEmpty || m_TotalNumberOfExposures.Count > 0)
                    outputMsg.Add(m_TotalNumberOfExposures, Sequence.DupFlag.Replace);
            if (m_EntranceDose.Mandatory != Mandatories.DontSend)
                if (m_EntranceDose.Mandatory == Mandatories.ReqEmpty || m_EntranceDose.Count > 0)
                    outputMsg.Add(m_EntranceDose, Sequence.DupFlag.Replace);
            if (m_ExposedArea.Mandatory != Mandatories.DontSend)
                if (m_ExposedArea.Mandatory == Mandatories.ReqEmpty || m_ExposedArea.Count > 0)
                    outputMsg.Add(m_ExposedArea, Sequence.DupFlag.Replace);
            if (m_DistanceSourceToEntrance.Mandatory != Mandatories.DontSend)
                if (m_DistanceSourceToEntrance.Mandatory == Mandatories.ReqEmpty || m_DistanceSourceToEntrance.Count > 0)
                    outputMsg.Add(m_DistanceSourceToEntrance, Sequence.DupFlag.Replace);
            if (m_CommentsOnRadiationDose.Mandatory != Mandatories.DontSend)
                if (m_CommentsOnRadiationDose.Mandatory == Mandatories.ReqEmpty || m_CommentsOnRadiationDose.Count > 0)
                    outputMsg.Add(m_CommentsOnRadiationDose, Sequence.DupFlag.Replace);
            if (m_EntranceDoseInmGy.Mandatory != Mandatories.DontSend)
                if (m_EntranceDoseInmGy.Mandatory == Mandatories.ReqEmpty || m_EntranceDoseInmGy.Count > 0)
                    outputMsg.Add(m_EntranceDoseInmGy, Sequence.DupFlag.Replace);
        }
        public CRadiationDoseModule CopyTo(CRadiationDoseModule to)
        {
            base.CopyTo(to);
            to.m_AnatomicStructureSpaceOrRegionSequence = m_AnatomicStructureSpaceOrRegionSequence.Copy();
            to.m_DistanceSourceToDetector = m_DistanceSourceToDetector.Copy() as DS;
            to.m_ImageAndFluoroscopyAreaDoseProduct = m_ImageAndFluoroscopyAreaDoseProduct.Copy() as DS;
            to.m_TotalTimeOfFluoroscopy = m_TotalTimeOfFluoroscopy.Copy() as US;
            to.m_TotalNumberOfExposures = m_TotalNumberOfExposures.Copy() as US;
            to.m_EntranceDose = m_EntranceDose.Copy() as US;
            to.m_ExposedArea = m_ExposedArea.Copy() as US;
            to.m_DistanceSourceToEntrance = m_DistanceSourceToEntrance.Copy() as DS;
            to.m_CommentsOnRadiationDose = m_CommentsOnRadiationDose.Copy() as ST;
            to.m_EntranceDoseInmGy = m_EntranceDoseInmGy.Copy() as DS;
            return to;
        }
        public override object Copy()
        {
            return CopyTo(new CRadiationDoseModule());
        }
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "  AnatomicStructureSpaceOrRegionSequence\r\n");
                sb.Append(m_AnatomicStructureSpaceOrRegionSequence.Dump(margin + "  "));
                sb.Append(margin + "  DistanceSourceToDetector\r\n");
                sb.Append(m_DistanceSourceToDetector.Dump(margin + "  "));
                sb.Append(margin + "  ImageAndFluoroscopyAreaDoseProduct\r\n");
                sb.Append(m_ImageAndFluoroscopyAreaDoseProduct.Dump(margin + "  "));
                sb.Append(margin + "  TotalTimeOfFluoroscopy\r\n");
                sb.Append(m_TotalTimeOfFluoroscopy.Dump(margin + "  "));
                sb.Append(margin + "  TotalNumberOfExposures\r\n");
                sb.Append(m_TotalNumberOfExposures.Dump(margin + "  "));
                sb.Append(margin + "  EntranceDose\r\n");
                sb.Append(m_EntranceDose.Dump(margin + "  "));
                sb.Append(margin + "  ExposedArea\r\n");
                sb.Append(m_ExposedArea.Dump(margin + "  "));
                sb.Append(margin + "  DistanceSourceToEntrance\r\n");
                sb.Append(m_DistanceSourceToEntrance.Dump(margin + "  "));
                sb.Append(margin + "  CommentsOnRadiationDose\r\n");
                sb.Append(m_CommentsOnRadiationDose.Dump(margin + "  "));
                sb.Append(margin + "  EntranceDoseInmGy\r\n");
                sb.Append(m_EntranceDoseInmGy.Dump(margin + "  "));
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
