/*
 * Gathers the seven modules of a Modality Performed Procedure Step message and fans each operation
 * out to them over one shared Sequence. Read passes the same incoming message to every module,
 * command module first, and each module picks out its own elements. Write, Validate and Dump cover
 * only the six data modules and leave the command module alone. The constructor builds every
 * module, so the properties hold usable objects until a setter replaces one, and later calls then
 * use the replacement.
 */
namespace LorbeRio.Common.Lib.IOD
{
	using Lib.DataElement;

	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.Misc;
	using LorbeRio.Common.Lib.IOD;
	using LorbeRio.Common.Lib.IOD.Module;
	using System;
	using System.Text;

    using LorbeRio.Logger;
	/// <summary>
	/// IOD for the Modality Performed Procedure Step.
	/// </summary>
	public class ModalityPerformedProcedureStepIOD:IODBase
	{
		#region Private Declarations

		/// <summary>
		/// Filled by Read but skipped by Write, Validate and Dump, and exposed without a setter, so
		/// the same object stays in place for this IOD's lifetime.
		/// </summary>
		private CCommandCommon m_CommandCommon;

		private CSOPCommon m_SOPCommon;
			
		private CPerformedProcedureStepRelationshipModule m_PerformedProcedureStepRelationshipModule;

		private CPerformedProcedureStepInformationModule m_PerformedProcedureStepInformationModule;

		private CImageAcquisitionResultsModule m_ImageAcquisitionResultsModule;

		private CRadiationDoseModule m_RadiationDoseModule;

		private CBillingAndMaterialManagementCodesModule m_BillingAndMaterialManagementCodesModule;


		#endregion  //  Private Declarations
		
		#region Constructors

		/// <summary>
		/// Creating every module here lets Read, Write, Validate and Dump call into each field
		/// without null checks.
		/// </summary>
		public ModalityPerformedProcedureStepIOD()
		{
			m_CommandCommon = new CCommandCommon();
			m_SOPCommon = new CSOPCommon();
			m_PerformedProcedureStepRelationshipModule = new CPerformedProcedureStepRelationshipModule();
			m_PerformedProcedureStepInformationModule = new CPerformedProcedureStepInformationModule();
			m_ImageAcquisitionResultsModule = new CImageAcquisitionResultsModule();
			m_RadiationDoseModule = new CRadiationDoseModule();
			m_BillingAndMaterialManagementCodesModule = new CBillingAndMaterialManagementCodesModule();
		}

		#endregion Constructors
		#region Properties
		public CCommandCommon CommandCommon
		{
			get
			{
				return m_CommandCommon;
			}
		}
		/// <summary>
		/// property: The Module with SOP Common module elements
		/// </summary>
		public CSOPCommon SOPCommon
		{
			get
			{
				return m_SOPCommon;
			}
			// The assigned module replaces the one that Read, Write, Validate and Dump use, and
			// the same holds for the module setters below; assigning null makes those calls throw
			// NullReferenceException.
			set
			{
				m_SOPCommon = value;
			}
		} 

		public CPerformedProcedureStepRelationshipModule PerformedProcedureStepRelationshipModule
		{
			get
			{
				return m_PerformedProcedureStepRelationshipModule;
			}
			set
			{
				m_PerformedProcedureStepRelationshipModule = value;
			}
		}
		public CPerformedProcedureStepInformationModule PerformedProcedureStepInformationModule
		{
			get
			{
				return m_PerformedProcedureStepInformationModule;
			}
			set
			{
				m_PerformedProcedureStepInformationModule = value;
			}
		}

		public CImageAcquisitionResultsModule ImageAcquisitionResultsModule
		{
			get
			{
				return m_ImageAcquisitionResultsModule;
			}
			set
			{
				m_ImageAcquisitionResultsModule = value;
			}
		}

		public CRadiationDoseModule RadiationDoseModule
		{
			get
			{
				return m_RadiationDoseModule;
			}
			set
			{
				m_RadiationDoseModule = value;
			}
		}

		public CBillingAndMaterialManagementCodesModule BillingAndMaterialManagementCodesModule
		{
			get
			{
				return m_BillingAndMaterialManagementCodesModule;
			}
			set
			{
				m_BillingAndMaterialManagementCodesModule = value;
			}
		}

		#endregion Properties
		
		/// <summary>
		/// Every module receives the same whole message; the command module is read here even
		/// though Write never sends it back out.
		/// </summary>
		public override void Read(Sequence msg)
		{
			m_CommandCommon.Read(msg);

			m_SOPCommon.Read(msg);
			
			m_PerformedProcedureStepRelationshipModule.Read(msg);

			m_PerformedProcedureStepInformationModule.Read(msg);

			m_ImageAcquisitionResultsModule.Read(msg);

			m_RadiationDoseModule.Read(msg);

			m_BillingAndMaterialManagementCodesModule.Read(msg);

		}

		/// <summary>
		/// Modules add their elements to msg in this order; command elements taken in by Read are
		/// not written.
		/// </summary>
		public override void Write(Sequence msg)
		{
			m_SOPCommon.Write(msg);
			
			m_PerformedProcedureStepRelationshipModule.Write(msg);

			m_PerformedProcedureStepInformationModule.Write(msg);

			m_ImageAcquisitionResultsModule.Write(msg);

			m_RadiationDoseModule.Write(msg);

			m_BillingAndMaterialManagementCodesModule.Write(msg);
		}

		/// <summary>
		/// Stops at the first module whose Validate throws, so the modules after it are not
		/// checked.
		/// </summary>
		public override void Validate()
		{
			m_SOPCommon.Validate();
			m_PerformedProcedureStepRelationshipModule.Validate();
			m_PerformedProcedureStepInformationModule.Validate();
			m_ImageAcquisitionResultsModule.Validate();
			m_RadiationDoseModule.Validate();
			m_BillingAndMaterialManagementCodesModule.Validate();
		}

		/// <summary>
		/// Each module is dumped with margin plus two spaces, so a margin of "" gives "  " to every
		/// module, and the pieces are joined without separators.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder output = new StringBuilder();
              
				
				string s = m_SOPCommon.Dump(margin + "  ");
				output.Append(s);

				s = m_PerformedProcedureStepRelationshipModule.Dump(margin + "  ");
				output.Append(s);

				s = m_PerformedProcedureStepInformationModule.Dump(margin + "  ");
				output.Append(s);

				s = m_ImageAcquisitionResultsModule.Dump(margin + "  ");
				output.Append(s);

				s = m_RadiationDoseModule.Dump(margin + "  ");
				output.Append(s);

				s = m_BillingAndMaterialManagementCodesModule.Dump(margin + "  ");
				output.Append(s);

				return output.ToString();
			}
			catch(Exception exp)
			{
				// Any exception from a module discards the partial text; it is logged only when
				// the subsystem's Error level is enabled, and a fixed marker string is returned
				// instead.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, exp);
				}
				return ("*** Dump Error ***");
			}
		}
	}  //  end of class
	
}
