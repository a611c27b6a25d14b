using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// X-Ray Acquisition Dose Module (PS3.3 C.8.7.8): technique and dose of the exposure that made the
    /// image. Every attribute is type 3.
    /// </summary>
    public class CXRayAcquisitionDoseModule : IODModuleBase
    {
        private DS m_KVP;
        public DS KVP { get { return m_KVP; } }
        private DS m_DistanceSourceToDetector;
        public DS DistanceSourceToDetector { get { return m_DistanceSourceToDetector; } }
        private DS m_DistanceSourceToPatient;
        public DS DistanceSourceToPatient { get { return m_DistanceSourceToPatient; } }
        private DS m_ImageAndFluoroscopyAreaDoseProduct;
        public DS ImageAndFluoroscopyAreaDoseProduct { get { return m_ImageAndFluoroscopyAreaDoseProduct; } }
        private IS m_ExposureTime;
        public IS ExposureTime { get { return m_ExposureTime; } }
        private IS m_XRayTubeCurrent;
        public IS XRayTubeCurrent { get { return m_XRayTubeCurrent; } }
        private IS m_Exposure;
        public IS Exposure { get { return m_Exposure; } }
        private CS m_AnodeTargetMaterial;
        public CS AnodeTargetMaterial { get { return m_AnodeTargetMaterial; } }
        private DS m_BodyPartThickness;
        public DS BodyPartThickness { get { return m_BodyPartThickness; } }
        private IS m_RelativeXRayExposure;
        public IS RelativeXRayExposure { get { return m_RelativeXRayExposure; } }
        private CS m_FilterMaterial;
        public CS FilterMaterial { get { return m_FilterMaterial; } }
        private DS m_EntranceDoseInmGy;
        public DS EntranceDoseInmGy { get { return m_EntranceDoseInmGy; } }
        private ST m_CommentsOnRadiationDose;
        public ST CommentsOnRadiationDose { get { return m_CommentsOnRadiationDose; } }
        private DS m_HalfValueLayer;
        public DS HalfValueLayer { get { return m_HalfValueLayer; } }
        private DS m_OrganDose;
        public DS OrganDose { get { return m_OrganDose; } }
        private CS m_OrganExposed;
        public CS OrganExposed { get { return m_OrganExposed; } }

        public CXRayAcquisitionDoseModule()
        {
            Create();
        }
        private void Create()
        {
            m_KVP = new DS(DicomTag.KVP);
            m_KVP.Mandatory = Mandatories.Optional;
            m_DistanceSourceToDetector = new DS(DicomTag.DistanceSourceToDetector);
            m_DistanceSourceToDetector.Mandatory = Mandatories.Optional;
            m_DistanceSourceToPatient = new DS(DicomTag.DistanceSourceToPatient);
            m_DistanceSourceToPatient.Mandatory = Mandatories.Optional;
            m_ImageAndFluoroscopyAreaDoseProduct = new DS(DicomTag.ImageAndFluoroscopyAreaDoseProduct);
            m_ImageAndFluoroscopyAreaDoseProduct.Mandatory = Mandatories.Optional;
            m_ExposureTime = new IS(DicomTag.ExposureTime);
            m_ExposureTime.Mandatory = Mandatories.Optional;
            m_XRayTubeCurrent = new IS(DicomTag.XRayTubeCurrent);
            m_XRayTubeCurrent.Mandatory = Mandatories.Optional;
            m_Exposure = new IS(DicomTag.Exposure);
            m_Exposure.Mandatory = Mandatories.Optional;
            m_AnodeTargetMaterial = new CS(DicomTag.AnodeTargetMaterial);
            m_AnodeTargetMaterial.Mandatory = Mandatories.Optional;
            m_BodyPartThickness = new DS(DicomTag.BodyPartThickness);
            m_BodyPartThickness.Mandatory = Mandatories.Optional;
            m_RelativeXRayExposure = new IS(DicomTag.RelativeXRayExposure);
            m_RelativeXRayExposure.Mandatory = Mandatories.Optional;
            m_FilterMaterial = new CS(DicomTag.FilterMaterial);
            m_FilterMaterial.Mandatory = Mandatories.Optional;
            m_EntranceDoseInmGy = new DS(DicomTag.EntranceDoseInmGy);
            m_EntranceDoseInmGy.Mandatory = Mandatories.Optional;
            m_CommentsOnRadiationDose = new ST(DicomTag.CommentsOnRadiationDose);
            m_CommentsOnRadiationDose.Mandatory = Mandatories.Optional;
            m_HalfValueLayer = new DS(DicomTag.HalfValueLayer);
            m_HalfValueLayer.Mandatory = Mandatories.Optional;
            m_OrganDose = new DS(DicomTag.OrganDose);
            m_OrganDose.Mandatory = Mandatories.Optional;
            m_OrganExposed = new CS(DicomTag.OrganExposed);
            m_OrganExposed.Mandatory = Mandatories.Optional;
        }
        public void Validate()
        {
            m_KVP.ValidateCount();
            m_DistanceSourceToDetector.ValidateCount();
            m_DistanceSourceToPatient.ValidateCount();
            m_ImageAndFluoroscopyAreaDoseProduct.ValidateCount();
            m_ExposureTime.ValidateCount();
            m_XRayTubeCurrent.ValidateCount();
            m_Exposure.ValidateCount();
            m_AnodeTargetMaterial.ValidateCount();
            m_BodyPartThickness.ValidateCount();
            m_RelativeXRayExposure.ValidateCount();
            m_FilterMaterial.ValidateCount();
            m_EntranceDoseInmGy.ValidateCount();
            m_CommentsOnRadiationDose.ValidateCount();
            m_HalfValueLayer.ValidateCount();
            m_OrganDose.ValidateCount();
            m_OrganExposed.ValidateCount();
        }
        private void ReadGroup0018(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0060:// KVP
                        SetDataElement(ref m_KVP, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x1110:// DistanceSourceToDetector
                        SetDataElement(ref m_DistanceSourceToDetector, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x1111:// DistanceSourceToPatient
                        SetDataElement(ref m_DistanceSourceToPatient, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x115E:// ImageAndFluoroscopyAreaDoseProduct
                        SetDataElement(ref m_ImageAndFluoroscopyAreaDoseProduct, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x1150:// ExposureTime
                        SetDataElement(ref m_ExposureTime, dataElement, new Type[] { typeof(IS) });
                        break;
                    case 0x1151:// XRayTubeCurrent
                        SetDataElement(ref m_XRayTubeCurrent, dataElement, new Type[] { typeof(IS) });
                        break;
                    case 0x1152:// Exposure
                        SetDataElement(ref m_Exposure, dataElement, new Type[] { typeof(IS) });
                        break;
                    case 0x1191:// AnodeTargetMaterial
                        SetDataElement(ref m_AnodeTargetMaterial, dataElement, new Type[] { typeof(CS) });
                        break;
                    case 0x11A0:// BodyPartThickness
                        SetDataElement(ref m_BodyPartThickness, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x1405:// RelativeXRayExposure
                        SetDataElement(ref m_RelativeXRayExposure, dataElement, new Type[] { typeof(IS) });
                        break;
                    case 0x7050:// FilterMaterial
                        SetDataElement(ref m_FilterMaterial, dataElement, new Type[] { typeof(CS) });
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
                    case 0x8302:// EntranceDoseInmGy
                        SetDataElement(ref m_EntranceDoseInmGy, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x0310:// CommentsOnRadiationDose
                        SetDataElement(ref m_CommentsOnRadiationDose, dataElement, new Type[] { typeof(ST) });
                        break;
                    case 0x0314:// HalfValueLayer
                        SetDataElement(ref m_HalfValueLayer, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x0316:// OrganDose
                        SetDataElement(ref m_OrganDose, dataElement, new Type[] { typeof(DS) });
                        break;
                    case 0x0318:// OrganExposed
                        SetDataElement(ref m_OrganExposed, dataElement, new Type[] { typeof(CS) });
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
                    case 0x0040:
                        ReadGroup0040(group);
                        break;
                }
            }
        }
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            if (m_KVP.Mandatory != Mandatories.DontSend)
                if (m_KVP.Mandatory == Mandatories.ReqEmpty || m_KVP.Count > 0)
                    outputMsg.Add(m_KVP, Sequence.DupFlag.Replace);
            if (m_DistanceSourceToDetector.Mandatory != Mandatories.DontSend)
                if (m_DistanceSourceToDetector.Mandatory == Mandatories.ReqEmpty || m_DistanceSourceToDetector.Count > 0)
                    outputMsg.Add(m_DistanceSourceToDetector, Sequence.DupFlag.Replace);
            if (m_DistanceSourceToPatient.Mandatory != Mandatories.DontSend)
                if (m_DistanceSourceToPatient.Mandatory == Mandatories.ReqEmpty || m_DistanceSourceToPatient.Count > 0)
                    outputMsg.Add(m_DistanceSourceToPatient, Sequence.DupFlag.Replace);
            if (m_ImageAndFluoroscopyAreaDoseProduct.Mandatory != Mandatories.DontSend)
                if (m_ImageAndFluoroscopyAreaDoseProduct.Mandatory == Mandatories.ReqEmpty || m_ImageAndFluoroscopyAreaDoseProduct.Count > 0)
                    outputMsg.Add(m_ImageAndFluoroscopyAreaDoseProduct, Sequence.DupFlag.Replace);
            if (m_ExposureTime.Mandatory != Mandatories.DontSend)
                if (m_ExposureTime.Mandatory == Mandatories.ReqEmpty || m_ExposureTime.Count > 0)
                    outputMsg.Add(m_ExposureTime, Sequence.DupFlag.Replace);
            if (m_XRayTubeCurrent.Mandatory != Mandatories.DontSend)
                if (m_XRayTubeCurrent.Mandatory == Mandatories.ReqEmpty || m_XRayTubeCurrent.Count > 0)
                    outputMsg.Add(m_XRayTubeCurrent, Sequence.DupFlag.Replace);
            if (m_Exposure.Mandatory != Mandatories.DontSend)
                if (m_Exposure.Mandatory == Mandatories.ReqEmpty || m_Exposure.Count > 0)
                    outputMsg.Add(m_Exposure, Sequence.DupFlag.Replace);
            if (m_AnodeTargetMaterial.Mandatory != Mandatories.DontSend)
                if (m_AnodeTargetMaterial.Mandatory == Mandatories.ReqEmpty || m_AnodeTargetMaterial.Count > 0)
                    outputMsg.Add(m_AnodeTargetMaterial, Sequence.DupFlag.Replace);
            if (m_BodyPartThickness.Mandatory != Mandatories.DontSend)
                if (m_BodyPartThickness.Mandatory == Mandatories.ReqEmpty || m_BodyPartThickness.Count > 0)
                    outputMsg.Add(m_BodyPartThickness, Sequence.DupFlag.Replace);
            if (m_RelativeXRayExposure.Mandatory != Mandatories.DontSend)
                if (m_RelativeXRayExposure.Mandatory == Mandatories.ReqEmpty || m_RelativeXRayExposure.Count > 0)
                    outputMsg.Add(m_RelativeXRayExposure, Sequence.DupFlag.Replace);
            if (m_FilterMaterial.Mandatory != Mandatories.DontSend)
                if (m_FilterMaterial.Mandatory == Mandatories.ReqEmpty || m_FilterMaterial.Count > 0)
                    outputMsg.Add(m_FilterMaterial, Sequence.DupFlag.Replace);
            if (m_EntranceDoseInmGy.Mandatory != Mandatories.DontSend)
                if (m_EntranceDoseInmGy.Mandatory == Mandatories.ReqEmpty || m_EntranceDoseInmGy.Count > 0)
                    outputMsg.Add(m_EntranceDoseInmGy, Sequence.DupFlag.Replace);
            if (m_CommentsOnRadiationDose.Mandatory != Mandatories.DontSend)
                if (m_CommentsOnRadiationDose.Mandatory == Mandatories.ReqEmpty || m_CommentsOnRadiationDose.Count > 0)
                    outputMsg.Add(m_CommentsOnRadiationDose, Sequence.DupFlag.Replace);
            if (m_HalfValueLayer.Mandatory != Mandatories.DontSend)
                if (m_HalfValueLayer.Mandatory == Mandatories.ReqEmpty || m_HalfValueLayer.Count > 0)
                    outputMsg.Add(m_HalfValueLayer, Sequence.DupFlag.Replace);
            if (m_OrganDose.Mandatory != Mandatories.DontSend)
                if (m_OrganDose.Mandatory == Mandatories.ReqEmpty || m_OrganDose.Count > 0)
                    outputMsg.Add(m_OrganDose, Sequence.DupFlag.Replace);
            if (m_OrganExposed.Mandatory != Mandatories.DontSend)
                if (m_OrganExposed.Mandatory == Mandatories.ReqEmpty || m_OrganExposed.Count > 0)
                    outputMsg.Add(m_OrganExposed, Sequence.DupFlag.Replace);
        }
        public CXRayAcquisitionDoseModule CopyTo(CXRayAcquisitionDoseModule to)
        {
            base.CopyTo(to);
            to.m_KVP = m_KVP.Copy() as DS;
            to.m_DistanceSourceToDetector = m_DistanceSourceToDetector.Copy() as DS;
            to.m_DistanceSourceToPatient = m_DistanceSourceToPatient.Copy() as DS;
            to.m_ImageAndFluoroscopyAreaDoseProduct = m_ImageAndFluoroscopyAreaDoseProduct.Copy() as DS;
            to.m_ExposureTime = m_ExposureTime.Copy() as IS;
            to.m_XRayTubeCurrent = m_XRayTubeCurrent.Copy() as IS;
            to.m_Exposure = m_Exposure.Copy() as IS;
            to.m_AnodeTargetMaterial = m_AnodeTargetMaterial.Copy() as CS;
            to.m_BodyPartThickness = m_BodyPartThickness.Copy() as DS;
            to.m_RelativeXRayExposure = m_RelativeXRayExposure.Copy() as IS;
            to.m_FilterMaterial = m_FilterMaterial.Copy() as CS;
            to.m_EntranceDoseInmGy = m_EntranceDoseInmGy.Copy() as DS;
            to.m_CommentsOnRadiationDose = m_CommentsOnRadiationDose.Copy() as ST;
            to.m_HalfValueLayer = m_HalfValueLayer.Copy() as DS;
            to.m_OrganDose = m_OrganDose.Copy() as DS;
            to.m_OrganExposed = m_OrganExposed.Copy() as CS;
            return to;
        }
        public override object Copy()
        {
            return CopyTo(new CXRayAcquisitionDoseModule());
        }
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "  KVP\r\n");
                sb.Append(m_KVP.Dump(margin + "  "));
                sb.Append(margin + "  DistanceSourceToDetector\r\n");
                sb.Append(m_DistanceSourceToDetector.Dump(margin + "  "));
                sb.Append(margin + "  DistanceSourceToPatient\r\n");
                sb.Append(m_DistanceSourceToPatient.Dump(margin + "  "));
                sb.Append(margin + "  ImageAndFluoroscopyAreaDoseProduct\r\n");
                sb.Append(m_ImageAndFluoroscopyAreaDoseProduct.Dump(margin + "  "));
                sb.Append(margin + "  ExposureTime\r\n");
                sb.Append(m_ExposureTime.Dump(margin + "  "));
                sb.Append(margin + "  XRayTubeCurrent\r\n");
                sb.Append(m_XRayTubeCurrent.Dump(margin + "  "));
                sb.Append(margin + "  Exposure\r\n");
                sb.Append(m_Exposure.Dump(margin + "  "));
                sb.Append(margin + "  AnodeTargetMaterial\r\n");
                sb.Append(m_AnodeTargetMaterial.Dump(margin + "  "));
                sb.Append(margin + "  BodyPartThickness\r\n");
                sb.Append(m_BodyPartThickness.Dump(margin + "  "));
                sb.Append(margin + "  RelativeXRayExposure\r\n");
                sb.Append(m_RelativeXRayExposure.Dump(margin + "  "));
                sb.Append(margin + "  FilterMaterial\r\n");
                sb.Append(m_FilterMaterial.Dump(margin + "  "));
                sb.Append(margin + "  EntranceDoseInmGy\r\n");
                sb.Append(m_EntranceDoseInmGy.Dump(margin + "  "));
                sb.Append(margin + "  CommentsOnRadiationDose\r\n");
                sb.Append(m_CommentsOnRadiationDose.Dump(margin + "  "));
                sb.Append(margin + "  HalfValueLayer\r\n");
                sb.Append(m_HalfValueLayer.Dump(margin + "  "));
                sb.Append(margin + "  OrganDose\r\n");
                sb.Append(m_OrganDose.Dump(margin + "  "));
                sb.Append(margin + "  OrganExposed\r\n");
                sb.Append(m_OrganExposed.Dump(margin + "  "));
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
