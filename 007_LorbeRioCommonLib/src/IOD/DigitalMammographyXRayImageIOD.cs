/*
 * Groups the module objects that make up one digital mammography image instance and passes each
 * operation on to all of them. The constructor creates every module, so no property returns null
 * unless a caller assigns null. Read hands the same Sequence to each module in turn, the command
 * module included. Write, Validate and Dump cover every module except the command module. Each
 * module reads and writes its own attributes, and this class holds only the module references.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using OverlayPlaneModule = LorbeRio.Common.Lib.IOD.Module.OverlayPlaneModule;
using System.Text;

namespace LorbeRio.Common.Lib.IOD
{
	/// <summary>
	/// Contains an image or set of images for processing and evaluation by a radiologist. 
	/// These filmed images are two dimensional projections of the breast identified with 
	/// additional calibration information and key annotations. The values of Image Type 
	/// (0008,0008) for these images are defined below.
	/// </summary>
	public class DigitalMammographyXRayImageIOD :IODBase
	{
		// CommandCommon Module            		- Not stored in SOP instance, created from Attributes 
		private CCommandCommon					m_CommandCommon;
		// Patient Module          				M
		private CPatientModule					m_PatientModule;
		// General Study Module        			M
		private CGeneralStudyModule				m_GeneralStudyModule;
		// Patient Study Module        			U
		private CPatientStudyModule				m_PatientStudyModule;
		// General Series Module       			M
		private CGeneralSeriesModule			m_GeneralSeriesModule;
		// DX Series Module            			 
		private CDXSeriesModule					m_DXSeriesModule;
		// Mammography Series Module   			 
		private CMammographySeriesModule		m_MammographySeriesModule;
		// General Equipment Module    			M
		private CGeneralEquipmentModule			m_GeneralEquipmentModule;
		// General Image Module		   			U
		private CGeneralImageModule				m_GeneralImageModule;
		// Image Pixel Module	       			M
		private CImagePixelModule				m_ImagePixelModule;
		// DX Image Module           			M
		private CDXImageModule					m_DXImageModule;		        
		// XRay Acquisition Dose Module         U 
		private CXRayAcquisitionDoseModule		m_XRayAcquisitionDoseModule;
		// Mammography Image Module				M 
		private CMammographyImageModule			m_MammographyImageModule;		
		// Overlay Plane Module        			U
		private OverlayPlaneModule.Collection	m_OverlayPlaneModule;
        // Acquisition Context Module           U
        private CAcquisitionContextModule       m_AcquisitionContextModule;
		// SOP Common Module           			M
		private CSOPCommon						m_SOPCommon;

		/// <summary>
		/// Read-only: the command module is created once in the constructor and is filled only by
		/// Read.
		/// </summary>
		public CCommandCommon CommandCommon
		{
			get{ return m_CommandCommon; }
		}

		/// <summary>
		/// The setters replace a module outright. Read, Write and Validate call every field without
		/// a null check, so assigning null makes them throw NullReferenceException, and makes Dump
		/// return its error text.
		/// </summary>
		public CPatientModule PatientModule
		{
			get{ return m_PatientModule; }
			set { m_PatientModule = value; }
		}

		public CGeneralStudyModule GeneralStudyModule
		{
			get { return m_GeneralStudyModule; }
			set { m_GeneralStudyModule = value; }
		}

		public CPatientStudyModule PatientStudyModule
		{
			get { return m_PatientStudyModule; }
			set { m_PatientStudyModule = value; }
		}
        
		public CGeneralSeriesModule GeneralSeriesModule
		{
			get { return m_GeneralSeriesModule; }
			set { m_GeneralSeriesModule = value; }
		}

		public CDXSeriesModule DXSeriesModule
		{
			get { return m_DXSeriesModule; }
			set { m_DXSeriesModule = value; }
		}

		public CMammographySeriesModule MammographySeriesModule
		{
			get { return m_MammographySeriesModule; }
			set { m_MammographySeriesModule = value; }
		}

		public CGeneralEquipmentModule GeneralEquipmentModule
		{
			get { return m_GeneralEquipmentModule; }
			set { m_GeneralEquipmentModule = value; }
		}		

		public CGeneralImageModule GeneralImageModule
		{
			get { return m_GeneralImageModule; }
			set { m_GeneralImageModule = value; }
		}

		public CImagePixelModule ImagePixelModule
		{
			get { return m_ImagePixelModule; }
			set { m_ImagePixelModule = value; }
		}
		
		public CDXImageModule DXImageModule
		{
			get { return m_DXImageModule; }
			set { m_DXImageModule = value; }
		}

		public CXRayAcquisitionDoseModule XRayAcquisitionDoseModule
		{
			get { return m_XRayAcquisitionDoseModule; }
			set { m_XRayAcquisitionDoseModule = value; }
		}

		public CMammographyImageModule MammographyImageModule
		{
			get { return m_MammographyImageModule; }
			set { m_MammographyImageModule = value; }
		}

        
		/// <summary>
		/// Overlay planes are kept in a collection object that receives the same Read, Write,
		/// Validate and Dump calls as a single module.
		/// </summary>
		public OverlayPlaneModule.Collection OverlayPlaneModule
		{
			get { return m_OverlayPlaneModule; }
			set { m_OverlayPlaneModule = value; }
		}

        public CAcquisitionContextModule AcquisitionContextModule
        {
            get { return m_AcquisitionContextModule; }
            set { m_AcquisitionContextModule = value; }
        }

		public CSOPCommon SOPCommon
		{
			get { return m_SOPCommon; }
			set { m_SOPCommon = value; }
		}

		/// <summary>
		/// Constructor for DigitalMammographyXRayImageIOD
		/// </summary>
		public DigitalMammographyXRayImageIOD()
		{
			// Every module exists from construction, so Write or Validate on a new IOD reaches
			// empty modules rather than null fields.
			m_CommandCommon              = new CCommandCommon();
			m_PatientModule              = new CPatientModule();
			m_GeneralStudyModule         = new CGeneralStudyModule();
			m_PatientStudyModule         = new CPatientStudyModule();
			m_GeneralSeriesModule        = new CGeneralSeriesModule();
			m_DXSeriesModule             = new CDXSeriesModule();
			m_MammographySeriesModule    = new CMammographySeriesModule();
			m_GeneralEquipmentModule     = new CGeneralEquipmentModule();
			m_GeneralImageModule         = new CGeneralImageModule();
			m_ImagePixelModule           = new CImagePixelModule();
			m_DXImageModule              = new CDXImageModule();
			m_XRayAcquisitionDoseModule  = new CXRayAcquisitionDoseModule();
			m_MammographyImageModule     = new CMammographyImageModule();
			m_OverlayPlaneModule         = new OverlayPlaneModule.Collection();
            m_AcquisitionContextModule   = new CAcquisitionContextModule();
			m_SOPCommon                  = new CSOPCommon();
		}

		/// <summary>
		/// Read
		/// </summary>
		public override void Read(Sequence msg)
		{
			// Every module receives the same msg and reads in the listed order; an exception from
			// one module stops the modules after it from reading.
			m_CommandCommon.Read(msg);
			m_PatientModule.Read(msg);
			m_GeneralStudyModule.Read(msg);
			m_PatientStudyModule.Read(msg);
			m_GeneralSeriesModule.Read(msg);
			m_DXSeriesModule.Read(msg);
			m_MammographySeriesModule.Read(msg);
			m_GeneralEquipmentModule.Read(msg);
			m_GeneralImageModule.Read(msg);
			m_ImagePixelModule.Read(msg);
			m_DXImageModule.Read(msg);
			m_XRayAcquisitionDoseModule.Read(msg);
			m_MammographyImageModule.Read(msg);
			m_OverlayPlaneModule.Read(msg);
            m_AcquisitionContextModule.Read(msg);
			m_SOPCommon.Read(msg);
		}

		/// <summary>
		/// Write
		/// </summary>
		public override void Write(Sequence msg)
		{
			// Writes every module except the command module into msg, in Read's order; if one
			// module throws, the attributes of the modules before it are already in msg.
			m_PatientModule.Write(msg);
			m_GeneralStudyModule.Write(msg);
			m_PatientStudyModule.Write(msg);
			m_GeneralSeriesModule.Write(msg);
			m_DXSeriesModule.Write(msg);
			m_MammographySeriesModule.Write(msg);
			m_GeneralEquipmentModule.Write(msg);
			m_GeneralImageModule.Write(msg);
			m_ImagePixelModule.Write(msg);
			m_DXImageModule.Write(msg);
			m_XRayAcquisitionDoseModule.Write(msg);
			m_MammographyImageModule.Write(msg);
			m_OverlayPlaneModule.Write(msg);
            m_AcquisitionContextModule.Write(msg);
			m_SOPCommon.Write(msg);            
		}

		/// <summary>
		/// Validate
		/// </summary>
		public override void Validate()
		{
			// Validates the same modules that Write covers; if a module throws, the modules after
			// it are not checked.
			m_PatientModule.Validate();
			m_GeneralStudyModule.Validate();
			m_PatientStudyModule.Validate();
			m_GeneralSeriesModule.Validate();
			m_DXSeriesModule.Validate();
			m_MammographySeriesModule.Validate();
			m_GeneralEquipmentModule.Validate();
			m_GeneralImageModule.Validate();
			m_ImagePixelModule.Validate();
			m_DXImageModule.Validate();
			m_XRayAcquisitionDoseModule.Validate();
			m_MammographyImageModule.Validate();
			m_OverlayPlaneModule.Validate();
            m_AcquisitionContextModule.Validate();
			m_SOPCommon.Validate();
		}

		
		/// <summary>
		/// Dump IOD to string
		/// </summary>
		public string Dump(string margin)
		{
			// Each module's dump is indented two spaces deeper than margin and appended in Write's
			// order; any exception replaces the whole output with the error text.
			try
			{
				StringBuilder s = new StringBuilder();

				string d = m_PatientModule.Dump(margin + "  ");
				s.Append(d);
				
				d = m_GeneralStudyModule.Dump(margin + "  ");
				s.Append(d);

				d = m_PatientStudyModule.Dump(margin + "  ");
				s.Append(d);
			
				d = m_GeneralSeriesModule.Dump(margin + "  ");
				s.Append(d);

				d = m_DXSeriesModule.Dump(margin + "  ");
				s.Append(d);
			
				d = m_MammographySeriesModule.Dump(margin + "  ");
				s.Append(d);

				d = m_GeneralEquipmentModule.Dump(margin + "  ");
				s.Append(d);
				
				d = m_GeneralImageModule.Dump(margin + "  ");
				s.Append(d);

				d = m_ImagePixelModule.Dump(margin + "  ");
				s.Append(d);
			
				d = m_DXImageModule.Dump(margin + "  ");
				s.Append(d);

				d = m_XRayAcquisitionDoseModule.Dump(margin + "  ");
				s.Append(d);

				d = m_MammographyImageModule.Dump(margin + "  ");
				s.Append(d);

				d = m_OverlayPlaneModule.Dump(margin + "  ");
				s.Append(d);
				
				d = m_AcquisitionContextModule.Dump(margin + "  ");
				s.Append(d);

				d = m_SOPCommon.Dump(margin + "  ");
				s.Append(d);
				return s.ToString();
			}
			catch(Exception ex)
			{
                // The exception is logged only when Error level is enabled, and the error text is
                // returned either way.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
				    LogMsg.Error(LogInfo.Subsystem, ex);
                }
				return "*** Dump Error ***";
			}
		}
	}
}
