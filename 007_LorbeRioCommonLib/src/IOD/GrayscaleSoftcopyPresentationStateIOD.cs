/*
 * Models a Grayscale Softcopy Presentation State as a fixed set of module objects, one field per
 * module, each created empty by the constructor. Read hands one shared Sequence to every module in
 * turn, and each module pulls its own attributes from it. Write, Validate and Dump walk the same
 * list in the same order, but each of them skips the command module. Callers may replace most
 * modules through the property setters, and every later Read, Write, Validate or Dump call then
 * goes to the replacement. No call order is enforced, so Write and Dump work on whatever the
 * modules hold, empty ones included.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.IOD
{
	/// <summary>
	/// An implementation of a Grayscale Softcopy Presentation State IOD
	/// </summary>
	public class GrayscaleSoftcopyPresentationStateIOD : IODBase
	{
		#region Class Data

		/// <summary>
		/// Command-level module. Unlike the other 26 modules it takes part only in Read, so this
		/// class never writes, validates or dumps its contents, and it has no setter.
		/// </summary>
		private CCommandCommon m_CommandCommon;
		/// <summary>
		/// The field order here is the order in which Read, Write, Validate and Dump visit the
		/// modules. Adding a module therefore needs a field, a line in the constructor and a line
		/// in each of those four methods.
		/// </summary>
		private CPatientModule m_PatientModule;
		private CClinicalTrialSubjectModule m_ClinicalTrialSubjectModule;
		private CGeneralStudyModule m_GeneralStudyModule;
		private CPatientStudyModule m_PatientStudyModule;
		private CClinicalTrialStudyModule m_ClinicalTrialStudyModule;
		private CGeneralSeriesModule m_GeneralSeriesModule;
		private CClinicalTrialSeriesModule m_ClinicalTrialSeriesModule;
		private CPresentationSeriesModule m_PresentationSeriesModule;
		private CGeneralEquipmentModule m_GeneralEquipmentModule;
		private CPresentationStateIdentificationModule m_PresentationStateIdentificationModule;
		private CPresentationStateRelationshipModule m_PresentationStateRelationshipModule;
		private CPresentationStateShutterModule m_PresentationStateShutterModule;
		private CPresentationStateMaskModule m_PresentationStateMaskModule;
		private CMaskModule m_MaskModule;
		private CDisplayShutterModule m_DisplayShutterModule;
		private CBitmapDisplayShutterModule m_BitmapDisplayShutterModule;
		private COverlayPlaneModule m_OverlayPlaneModule;
		private COverlayActivationModule m_OverlayActivationModule;
		private CDisplayedAreaModule m_DisplayedAreaModule;
		private CGraphicAnnotationModule m_GraphicAnnotationModule;
		private CSpatialTransformationModule m_SpatialTransformationModule;
		private CGraphicLayerModule m_GraphicLayerModule;
		private CModalityLUTModule m_ModalityLUTModule;
		private CSoftcopyVOILUTModule m_SoftcopyVOILUTModule;
		private CSoftcopyPresentationLUTModule m_SoftcopyPresentationLUTModule;
		private CSOPCommon m_SOPCommon;

		#endregion

		#region  Class Constructor

        /// <summary>
        /// Creates every module up front so no field starts null. The methods below call into all
        /// of their modules without a null check, so this eager creation lets a freshly built IOD
        /// be read, written, validated or dumped straight away.
        /// </summary>
        public GrayscaleSoftcopyPresentationStateIOD()
        {
          m_CommandCommon = new CCommandCommon();
          m_PatientModule = new CPatientModule();
          m_ClinicalTrialSubjectModule = new CClinicalTrialSubjectModule();
          m_GeneralStudyModule = new CGeneralStudyModule();
          m_PatientStudyModule = new CPatientStudyModule();
          m_ClinicalTrialStudyModule = new CClinicalTrialStudyModule();
          m_GeneralSeriesModule = new CGeneralSeriesModule();
          m_ClinicalTrialSeriesModule = new CClinicalTrialSeriesModule();
          m_PresentationSeriesModule = new CPresentationSeriesModule();
          m_GeneralEquipmentModule = new CGeneralEquipmentModule();
          m_PresentationStateIdentificationModule = new CPresentationStateIdentificationModule();
          m_PresentationStateRelationshipModule = new CPresentationStateRelationshipModule();
          m_PresentationStateShutterModule = new CPresentationStateShutterModule();
          m_PresentationStateMaskModule = new CPresentationStateMaskModule();
          m_MaskModule = new CMaskModule();
          m_DisplayShutterModule = new CDisplayShutterModule();
          m_BitmapDisplayShutterModule = new CBitmapDisplayShutterModule();
          m_OverlayPlaneModule = new COverlayPlaneModule();
          m_OverlayActivationModule = new COverlayActivationModule();
          m_DisplayedAreaModule = new CDisplayedAreaModule();
          m_GraphicAnnotationModule = new CGraphicAnnotationModule();
          m_SpatialTransformationModule = new CSpatialTransformationModule();
          m_GraphicLayerModule = new CGraphicLayerModule();
          m_ModalityLUTModule = new CModalityLUTModule();
          m_SoftcopyVOILUTModule = new CSoftcopyVOILUTModule();
          m_SoftcopyPresentationLUTModule = new CSoftcopyPresentationLUTModule();
          m_SOPCommon = new CSOPCommon();
        }

		#endregion

		#region Class Properties

		/// <summary>
		/// Read-only: callers can reach and change the command module's contents but cannot replace
		/// the object, since no setter is offered.
		/// </summary>
		public CCommandCommon           CommandCommon                   {get {return m_CommandCommon;}}

		/// <summary>
		/// Setters store the given value directly with no check. Assigning null makes Read, Write
		/// and Validate throw a NullReferenceException when they reach that module, and makes Dump
		/// return its error text.
		/// </summary>
		public CPatientModule           PatientModule                   {get {return m_PatientModule;}set {m_PatientModule = value;}}
		public CClinicalTrialSubjectModule ClinicalTrialSubjectModule        {get {return m_ClinicalTrialSubjectModule;}set {m_ClinicalTrialSubjectModule = value;}}
		public CGeneralStudyModule      GeneralStudyModule              {get {return m_GeneralStudyModule;}set {m_GeneralStudyModule = value;}}
		public CPatientStudyModule      PatientStudyModule              {get {return m_PatientStudyModule;}set {m_PatientStudyModule = value;}}
		public CClinicalTrialStudyModule ClinicalTrialStudyModule        {get {return m_ClinicalTrialStudyModule;}set {m_ClinicalTrialStudyModule = value;}}
		public CGeneralSeriesModule     GeneralSeriesModule             {get {return m_GeneralSeriesModule;}set {m_GeneralSeriesModule = value;}}
		public CClinicalTrialSeriesModule ClinicalTrialSeriesModule                {get {return m_ClinicalTrialSeriesModule;}set {m_ClinicalTrialSeriesModule = value;}}
		public CPresentationSeriesModule PresentationSeriesModule         {get {return m_PresentationSeriesModule;}set {m_PresentationSeriesModule = value;}}
		public CGeneralEquipmentModule  GeneralEquipmentModule          {get {return m_GeneralEquipmentModule;}set {m_GeneralEquipmentModule = value;}}
		public CPresentationStateIdentificationModule PresentationStateIdentificationModule  {get {return m_PresentationStateIdentificationModule;}set {m_PresentationStateIdentificationModule = value;}}
		public CPresentationStateRelationshipModule PresentationStateRelationshipModule  {get {return m_PresentationStateRelationshipModule;}set {m_PresentationStateRelationshipModule = value;}}
		public CPresentationStateShutterModule PresentationStateShutterModule  {get {return m_PresentationStateShutterModule;}set {m_PresentationStateShutterModule = value;}}
		public CPresentationStateMaskModule PresentationStateMaskModule  {get {return m_PresentationStateMaskModule;}set {m_PresentationStateMaskModule = value;}}
		public CMaskModule              MaskModule                      {get {return m_MaskModule;}set {m_MaskModule = value;}}
		public CDisplayShutterModule    DisplayShutterModule            {get {return m_DisplayShutterModule;}set {m_DisplayShutterModule = value;}}
		public CBitmapDisplayShutterModule BitmapDisplayShutterModule       {get {return m_BitmapDisplayShutterModule;}set {m_BitmapDisplayShutterModule = value;}}
		public COverlayPlaneModule      OverlayPlaneModule              {get {return m_OverlayPlaneModule;}set {m_OverlayPlaneModule = value;}}
		public COverlayActivationModule OverlayActivationModule         {get {return m_OverlayActivationModule;}set {m_OverlayActivationModule = value;}}
		public CDisplayedAreaModule     DisplayedAreaModule             {get {return m_DisplayedAreaModule;}set {m_DisplayedAreaModule = value;}}
		public CGraphicAnnotationModule GraphicAnnotationModule         {get {return m_GraphicAnnotationModule;}set {m_GraphicAnnotationModule = value;}}
		public CSpatialTransformationModule SpatialTransformationModule     {get {return m_SpatialTransformationModule;}set {m_SpatialTransformationModule = value;}}
		public CGraphicLayerModule      GraphicLayerModule              {get {return m_GraphicLayerModule;}set {m_GraphicLayerModule = value;}}
		public CModalityLUTModule       ModalityLUTModule               {get {return m_ModalityLUTModule;}set {m_ModalityLUTModule = value;}}
		public CSoftcopyVOILUTModule    SoftcopyVOILUTModule            {get {return m_SoftcopyVOILUTModule;}set {m_SoftcopyVOILUTModule = value;}}
		public CSoftcopyPresentationLUTModule  SoftcopyPresentationLUTModule   {get {return m_SoftcopyPresentationLUTModule;}set {m_SoftcopyPresentationLUTModule = value;}}
		public CSOPCommon               SOPCommon                       {get {return m_SOPCommon;}set {m_SOPCommon = value;}}

		#endregion

		#region Class Methods

        /// <summary>
        /// Fills every module, the command module included, from the same msg. Each module's Read
        /// gets the whole Sequence rather than a slice, so each one must find its own attributes in
        /// it. If one module's Read throws, the modules after it in the list keep whatever they
        /// held before.
        /// </summary>
        public override void Read(Sequence msg)
        {
          m_CommandCommon.Read(msg);
          m_PatientModule.Read(msg);
          m_ClinicalTrialSubjectModule.Read(msg);
          m_GeneralStudyModule.Read(msg);
          m_PatientStudyModule.Read(msg);
          m_ClinicalTrialStudyModule.Read(msg);
          m_GeneralSeriesModule.Read(msg);
          m_ClinicalTrialSeriesModule.Read(msg);
          m_PresentationSeriesModule.Read(msg);
          m_GeneralEquipmentModule.Read(msg);
          m_PresentationStateIdentificationModule.Read(msg);
          m_PresentationStateRelationshipModule.Read(msg);
          m_PresentationStateShutterModule.Read(msg);
          m_PresentationStateMaskModule.Read(msg);
          m_MaskModule.Read(msg);
          m_DisplayShutterModule.Read(msg);
          m_BitmapDisplayShutterModule.Read(msg);
          m_OverlayPlaneModule.Read(msg);
          m_OverlayActivationModule.Read(msg);
          m_DisplayedAreaModule.Read(msg);
          m_GraphicAnnotationModule.Read(msg);
          m_SpatialTransformationModule.Read(msg);
          m_GraphicLayerModule.Read(msg);
          m_ModalityLUTModule.Read(msg);
          m_SoftcopyVOILUTModule.Read(msg);
          m_SoftcopyPresentationLUTModule.Read(msg);
          m_SOPCommon.Read(msg);
        }

        /// <summary>
        /// Serializes 26 modules into msg in the same order Read used, leaving out the command
        /// module. A Read followed by a Write therefore carries the dataset modules across but not
        /// the command data.
        /// </summary>
        public override void Write(Sequence msg)
        {
          m_PatientModule.Write(msg);
          m_ClinicalTrialSubjectModule.Write(msg);
          m_GeneralStudyModule.Write(msg);
          m_PatientStudyModule.Write(msg);
          m_ClinicalTrialStudyModule.Write(msg);
          m_GeneralSeriesModule.Write(msg);
          m_ClinicalTrialSeriesModule.Write(msg);
          m_PresentationSeriesModule.Write(msg);
          m_GeneralEquipmentModule.Write(msg);
          m_PresentationStateIdentificationModule.Write(msg);
          m_PresentationStateRelationshipModule.Write(msg);
          m_PresentationStateShutterModule.Write(msg);
          m_PresentationStateMaskModule.Write(msg);
          m_MaskModule.Write(msg);
          m_DisplayShutterModule.Write(msg);
          m_BitmapDisplayShutterModule.Write(msg);
          m_OverlayPlaneModule.Write(msg);
          m_OverlayActivationModule.Write(msg);
          m_DisplayedAreaModule.Write(msg);
          m_GraphicAnnotationModule.Write(msg);
          m_SpatialTransformationModule.Write(msg);
          m_GraphicLayerModule.Write(msg);
          m_ModalityLUTModule.Write(msg);
          m_SoftcopyVOILUTModule.Write(msg);
          m_SoftcopyPresentationLUTModule.Write(msg);
          // SOPCommon is written last. An exception from any module stops the calls after it, and
          // nothing here undoes the modules already written.
          m_SOPCommon.Write(msg);
       }

		/// <summary>
		/// Runs each module's own check over the same 26 modules that Write emits, in the same
		/// order. It returns nothing itself, so any failure it reports must come from the modules,
		/// and an exception from one module stops the checks of the modules after it.
		/// </summary>
		public override void Validate()
		{
          m_PatientModule.Validate();
          m_ClinicalTrialSubjectModule.Validate();
          m_GeneralStudyModule.Validate();
          m_PatientStudyModule.Validate();
          m_ClinicalTrialStudyModule.Validate();
          m_GeneralSeriesModule.Validate();
          m_ClinicalTrialSeriesModule.Validate();
          m_PresentationSeriesModule.Validate();
          m_GeneralEquipmentModule.Validate();
          m_PresentationStateIdentificationModule.Validate();
          m_PresentationStateRelationshipModule.Validate();
          m_PresentationStateShutterModule.Validate();
          m_PresentationStateMaskModule.Validate();
          m_MaskModule.Validate();
          m_DisplayShutterModule.Validate();
          m_BitmapDisplayShutterModule.Validate();
          m_OverlayPlaneModule.Validate();
          m_OverlayActivationModule.Validate();
          m_DisplayedAreaModule.Validate();
          m_GraphicAnnotationModule.Validate();
          m_SpatialTransformationModule.Validate();
          m_GraphicLayerModule.Validate();
          m_ModalityLUTModule.Validate();
          m_SoftcopyVOILUTModule.Validate();
          m_SoftcopyPresentationLUTModule.Validate();
          m_SOPCommon.Validate();
        }

    /// <summary>
    /// Builds a text listing of the 26 non-command modules by joining each module's own Dump
    /// output. It adds no separator or heading of its own, so any line breaks come from the
    /// modules.
    /// </summary>
    public string Dump(string margin)
    {
      try
      {
        // A single StringBuilder collects all 26 pieces before one final ToString.
        StringBuilder sb = new StringBuilder();
        string rtn;

        // Each module gets the caller's margin plus two spaces, so with margin "  " every module
        // line starts with four spaces. The nesting indent is fixed here rather than taken from a
        // MarginInc field as the PDU classes do.
        rtn = m_PatientModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_ClinicalTrialSubjectModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_GeneralStudyModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_PatientStudyModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_ClinicalTrialStudyModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_GeneralSeriesModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_ClinicalTrialSeriesModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_PresentationSeriesModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_GeneralEquipmentModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_PresentationStateIdentificationModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_PresentationStateRelationshipModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_PresentationStateShutterModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_PresentationStateMaskModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_MaskModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_DisplayShutterModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_BitmapDisplayShutterModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_OverlayPlaneModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_OverlayActivationModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_DisplayedAreaModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_GraphicAnnotationModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_SpatialTransformationModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_GraphicLayerModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_ModalityLUTModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_SoftcopyVOILUTModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_SoftcopyPresentationLUTModule.Dump(margin + "  "); sb.Append(rtn);
        rtn = m_SOPCommon.Dump(margin + "  "); sb.Append(rtn);
       // Reached only if every module dumped without throwing.
       return sb.ToString();
	  }
	  catch(Exception xcpt)
	  {
        // Any exception from a module's Dump lands here. It is logged only when the subsystem has
        // the Error level enabled, and the text already gathered in sb is dropped.
        if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
            LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, xcpt);

		// This fixed marker replaces the whole dump, so a single failing module hides the output
		// of all the others.
		return "*** Dump Error ***";
	  }
	}

		#endregion

	}
}
