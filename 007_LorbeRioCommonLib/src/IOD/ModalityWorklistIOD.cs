/*
 * Groups the eleven modules of a modality worklist record and passes each operation on to them
 * over one shared message sequence. The constructor creates every module. Read hands the same
 * Sequence to all eleven in declaration order, and each module picks out its own attributes.
 * Write, Validate and Dump use the same order but cover only ten modules, leaving out the
 * command-common module. Dump joins the module dumps and turns any exception into a logged fixed
 * marker string.
 */
using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Lib.IOD
{

	/// <summary>
	/// Modality Worklist Operation Information Object Definition
	/// </summary>
	//   Composite Attributes
	//------------------------------------------------
	//   Command Common
	//   SOP Common
	//   Scheduled Procedure Step Module
	//   Requested Procedure Module
	//   Imaging Service Request Module
	//   Visit Identification Module
	//   Visit Status Module
	//   Visit Relationship Module
	//   Visit Admission Module
	//   Patient Relationship Module
	//   Patient Identification Module
	public class ModalityWorklistIOD : IODBase
	{
		#region Module Private Parameter
		/// <summary>
		/// Each module holds its own attributes. Ten of them can be swapped through setters, but
		/// m_CommandCommon has only a getter and stays the instance made in the constructor.
		/// </summary>
		private Module.CCommandCommon					m_CommandCommon;
		private Module.CSOPCommon						m_SOPCommon;
		private Module.CScheduledProcedureStepModule	m_ScheduledProcedureStepModule;
		private Module.CRequestedProcedureModule		m_RequestedProcedureModule;
		private Module.CImagingServiceRequestModule		m_ImagingServiceRequestModule;
		private Module.CVisitIdentificationModule		m_VisitIdentificationModule;
		private Module.CVisitStatusModule				m_VisitStatusModule;
		private Module.CVisitRelationshipModule			m_VisitRelationshipModule;
		private Module.CVisitAdmissionModule			m_VisitAdmissionModule;
		private Module.CPatientRelationshipModule		m_PatientRelationshipModule;
		private Module.CPatientIdentificationModule		m_PatientIdentificationModule;
		#endregion
		
		#region Module Public Method
		/// <summary>
		/// Command Common Parameter
		/// </summary>
		public CCommandCommon CommandCommon
		{
			get
			{
				// With no setter, callers change command-common values only through the instance
				// this returns.
				return m_CommandCommon;
			}
		}

		/// <summary>
		/// SOP Common Parameter
		/// </summary>
		public CSOPCommon SOPCommon
		{
			set
			{
				// The setter stores the reference as given. Assigning null would make the next
				// Read, Write or Validate throw NullReferenceException at this module's call, and
				// would make Dump return its error marker.
				m_SOPCommon = value;
			}
			get 
			{
				return m_SOPCommon;
			}
		}

		/// <summary>
		/// Scheduled Procedure Step Module
		/// </summary>
		public CScheduledProcedureStepModule ScheduledProcedureStepModule
		{
			set
			{
				// Swapping a module takes effect for all later operations. Nothing already read
				// into the previous instance is carried over to the new one.
				m_ScheduledProcedureStepModule = value;
			}
			get 
			{  
				return m_ScheduledProcedureStepModule;
			}
		}
		/// <summary>
		/// Requested Procedure Module
		/// </summary>
		public CRequestedProcedureModule RequestedProcedureModule
		{
			set
			{
				m_RequestedProcedureModule = value;
			}
			get 
			{  
				return m_RequestedProcedureModule;
			}
		}		
		/// <summary>
		/// Imaging Service Request Module
		/// </summary>
		public CImagingServiceRequestModule ImagingServiceRequestModule
		{
			set
			{
				m_ImagingServiceRequestModule = value;
			}
			get 
			{  
				return m_ImagingServiceRequestModule;
			}
		}		
		/// <summary>
		/// Visit Identification Module
		/// </summary>
		public CVisitIdentificationModule VisitIdentificationModule
		{
			set
			{
				m_VisitIdentificationModule = value;
			}
			get 
			{  
				return m_VisitIdentificationModule;
			}
		}		
		/// <summary>
		/// Visit Status Module
		/// </summary>
		public CVisitStatusModule VisitStatusModule
		{
			set
			{
				m_VisitStatusModule = value;
			}
			get 
			{  
				return m_VisitStatusModule;
			}
		}		
		/// <summary>
		/// Visit Relationship Module
		/// </summary>
		public CVisitRelationshipModule VisitRelationshipModule
		{
			set
			{
				m_VisitRelationshipModule = value;
			}
			get 
			{  
				return m_VisitRelationshipModule;
			}
		}		
		/// <summary>
		/// Visit Admission Module
		/// </summary>
		public CVisitAdmissionModule VisitAdmissionModule
		{
			set
			{
				m_VisitAdmissionModule = value;
			}
			get 
			{  
				return m_VisitAdmissionModule;
			}
		}		
		/// <summary>
		/// Patient Relationship Module
		/// </summary>
		public CPatientRelationshipModule PatientRelationshipModule
		{
			set
			{
				m_PatientRelationshipModule = value;
			}
			get 
			{  
				return m_PatientRelationshipModule;
			}
		}		
		/// <summary>
		/// Patient Identification Module
		/// </summary>
		public CPatientIdentificationModule PatientIdentificationModule
		{
			set
			{
				m_PatientIdentificationModule = value;
			}
			get 
			{  
				return m_PatientIdentificationModule;
			}
		}		
		#endregion


		#region Constructer

		/// <summary>
		/// ModalityWorklistIOD constructer
		/// </summary>
		public ModalityWorklistIOD()
		{
			// Every module is built here, so the accessors and the Read, Write, Validate and Dump
			// calls see non-null modules unless a setter later stores null.
			m_CommandCommon					= new Module.CCommandCommon();
			m_SOPCommon						= new Module.CSOPCommon();
			m_ScheduledProcedureStepModule	= new Module.CScheduledProcedureStepModule();
			m_RequestedProcedureModule		= new Module.CRequestedProcedureModule();
			m_ImagingServiceRequestModule	= new Module.CImagingServiceRequestModule();
			m_VisitIdentificationModule		= new Module.CVisitIdentificationModule();
			m_VisitStatusModule				= new Module.CVisitStatusModule();
			m_VisitRelationshipModule		= new Module.CVisitRelationshipModule();
			m_VisitAdmissionModule			= new Module.CVisitAdmissionModule();
			m_PatientRelationshipModule		= new Module.CPatientRelationshipModule();
			m_PatientIdentificationModule	= new Module.CPatientIdentificationModule();
		}
		#endregion

		#region Method of Interface
		/// <summary>
		/// Read Data from message
		/// </summary>
		public override void Read(Sequence msg)
		{
            // Command-common data is read here along with the other ten modules, but Write,
            // Validate and Dump below never touch that module.
            m_CommandCommon.Read(msg);
            m_SOPCommon.Read(msg);
            m_ScheduledProcedureStepModule.Read(msg);
            m_RequestedProcedureModule.Read(msg);
            m_ImagingServiceRequestModule.Read(msg);
            m_VisitIdentificationModule.Read(msg);
            m_VisitStatusModule.Read(msg);
            m_VisitRelationshipModule.Read(msg);
            m_VisitAdmissionModule.Read(msg);
            m_PatientRelationshipModule.Read(msg);
            m_PatientIdentificationModule.Read(msg);
        }

		/// <summary>
		/// Write Data to message
		/// </summary>
		public override void Write(Sequence msg)
		{
            // Modules write into the same msg in this fixed order. m_CommandCommon is not written
            // here, so command-common values read earlier are not sent out by this method.
            m_SOPCommon.Write(msg);
            m_ScheduledProcedureStepModule.Write(msg);
            m_RequestedProcedureModule.Write(msg);
            m_ImagingServiceRequestModule.Write(msg);
            m_VisitIdentificationModule.Write(msg);
            m_VisitStatusModule.Write(msg);
            m_VisitRelationshipModule.Write(msg);
            m_VisitAdmissionModule.Write(msg);
            m_PatientRelationshipModule.Write(msg);
            m_PatientIdentificationModule.Write(msg);
        }

		/// <summary>
		/// Validate Data
		/// </summary>
		public override void Validate()
		{
            // Modules are validated one by one in declaration order. If one module's Validate
            // throws, the modules after it are not checked.
            m_SOPCommon.Validate();
            m_ScheduledProcedureStepModule.Validate();
            m_RequestedProcedureModule.Validate();
            m_ImagingServiceRequestModule.Validate();
            m_VisitIdentificationModule.Validate();
            m_VisitStatusModule.Validate();
            m_VisitRelationshipModule.Validate();
            m_VisitAdmissionModule.Validate();
            m_PatientRelationshipModule.Validate();
            m_PatientIdentificationModule.Validate();
        }

		/// <summary>
		/// Memory Dump
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				// Each module's dump is indented two spaces deeper than margin and appended with
				// no label line between modules. This differs from NGetRq.Dump, which labels each
				// element.
				StringBuilder sb = new StringBuilder();
				string ans;
				
                ans = m_SOPCommon.Dump(margin+"  ");
                sb.Append(ans);
                ans = m_ScheduledProcedureStepModule.Dump(margin+"  ");
                sb.Append(ans);
                ans = m_RequestedProcedureModule.Dump(margin+"  ");
                sb.Append(ans);
                ans = m_ImagingServiceRequestModule.Dump(margin+"  ");
                sb.Append(ans);
                ans = m_VisitIdentificationModule.Dump(margin+"  ");
                sb.Append(ans);
                ans = m_VisitStatusModule.Dump(margin+"  ");
                sb.Append(ans);
                ans = m_VisitRelationshipModule.Dump(margin+"  ");
                sb.Append(ans);
                ans = m_VisitAdmissionModule.Dump(margin+"  ");
                sb.Append(ans);
                ans = m_PatientRelationshipModule.Dump(margin+"  ");
                sb.Append(ans);
                ans = m_PatientIdentificationModule.Dump(margin+"  ");
                sb.Append(ans);
                return sb.ToString();
			}
			catch (Exception e)
			{
				// A failure in any single module discards everything dumped so far. The exception
				// is logged only when the subsystem's error level is enabled, and the fixed marker
				// is returned in place of the text.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}
        #endregion
    }
}
