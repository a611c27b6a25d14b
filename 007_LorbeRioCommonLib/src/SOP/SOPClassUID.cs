namespace LorbeRio.Common.Lib.SOP {
	/// <summary>
	/// Catalogue of SOP class UIDs as string constants. Being const, each value is copied into
	/// every calling assembly at build time, so callers keep the old value until rebuilt after a
	/// change here. Values are compared as exact strings, so no padding, spaces or trailing dot may
	/// be added.
	/// </summary>
	public class SOPClassUID
	{
		///<summary>1.2.840.10008.5.1.4.31 SOP Mammo Worklist</summary>
		public const string	SOPMammoWorklist						=	"1.2.840.10008.5.1.4.31";
		///<summary>1.2.840.10008.1.1 Verification SOP Class</summary>
		public const string SOPVerification							=	"1.2.840.10008.1.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.1 Computed Radiography Image Storage</summary>
		public const string	SOPComputedRadiographyImageStorage		=	"1.2.840.10008.5.1.4.1.1.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.2 CT Image Storage SOP Class</summary>
		public const string SOPCTImageStorage						=	"1.2.840.10008.5.1.4.1.1.2";
		/// <summary>1.2.840.10008.5.1.1.30 Hardcopy Color Image Storage</summary>
		public const string	SOPHardcopyColorImageStorage			=	"1.2.840.10008.5.1.1.30";
		/// <summary>1.2.840.10008.5.1.1.29 Hardcopy Grayscale Image Storage</summary>
		public const string	SOPHardcopyGrayscaleImageStorage		=	"1.2.840.10008.5.1.1.29";
		/// <summary>1.2.840.10008.5.1.4.1.1.4 MR Image Storage</summary>
		public const string	SOPMRImageStorage						=	"1.2.840.10008.5.1.4.1.1.4";
		/// <summary>1.2.840.10008.5.1.4.1.1.20 Nuclear Medicine Image Storage</summary>
		public const string	SOPNuclearMedicineImageStorage			=	"1.2.840.10008.5.1.4.1.1.20";
		/// <summary>1.2.840.10008.5.1.4.1.1.128 Positron Emission Tomography Image Storage</summary>
		public const string	SOPPositronEmissionTomographyImageStorage=	"1.2.840.10008.5.1.4.1.1.128";
		/// <summary>1.2.840.10008.5.1.4.1.1.481.2 RT Dose Storage</summary>
		public const string	SOPRTDoseStorage						=	"1.2.840.10008.5.1.4.1.1.481.2";
		/// <summary>1.2.840.10008.5.1.4.1.1.481.1 RT Image Storage</summary>
		public const string	SOPRTImageStorage						=	"1.2.840.10008.5.1.4.1.1.481.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.481.5 RT Plan Storage</summary>
		public const string	SOPRTPlanStorage						=	"1.2.840.10008.5.1.4.1.1.481.5";
		/// <summary>1.2.840.10008.5.1.4.1.1.481.3 RT Structure Set Storage</summary>
		public const string	SOPRTStructureSetStorage				=	"1.2.840.10008.5.1.4.1.1.481.3";
		/// <summary>1.2.840.10008.5.1.4.1.1.481.4 RT Beams Treatment Record Storage</summary>
		public const string	SOPRTBeamsTreatmentRecordStorage		=	"1.2.840.10008.5.1.4.1.1.481.4";
		/// <summary>1.2.840.10008.5.1.4.1.1.481.6 RT Brachy Treatment Record Storage</summary>
		public const string	SOPRTBrachyTreatmentRecordStorage		=	"1.2.840.10008.5.1.4.1.1.481.6";
		/// <summary>1.2.840.10008.5.1.4.1.1.481.7 RT Treatment Summary Record Storage</summary>
		public const string	SOPRTTreatmentSummaryRecordStorage		=	"1.2.840.10008.5.1.4.1.1.481.7";
		///<summary>1.2.840.10008.5.1.4.1.1.7 Secondary Capture Image Storage</summary>
		public const string	SOPSecondaryCaptureImageStorage			=	"1.2.840.10008.5.1.4.1.1.7";
		/// <summary>1.2.840.10008.3.1.2.3.3 Modality Performed ProcedureStep</summary>
		public const string	SOPModalityPerformedProcedureStep		=	"1.2.840.10008.3.1.2.3.3";
		/// <summary>1.2.840.10008.3.1.2.3.4 Modality Performed Procedure Step Retrieve</summary>
		public const string	SOPModalityPerformedProcedureStepRetrieveSOPClass	=	"1.2.840.10008.3.1.2.3.4";
		/// <summary>
		/// Modality Performed Procedure Step Notification SOP Class
		/// 1.2.840.10008.3.1.2.3.5
		/// </summary>
		public const string	SOPModalityPerformedProcedureStepNotificationSOPClass	=	"1.2.840.10008.3.1.2.3.5";
		/// <summary>
		/// Multi-frame secondary capture classes share the 1.2.840.10008.5.1.4.1.1.7 root of
		/// Secondary Capture and differ only in the last component: .1 single bit, .2 grayscale
		/// byte, .3 grayscale word, .4 true colour.
		/// </summary>
		public const string	SOPMultiframeSingleBitSecondaryCaptureImageStorage		=	"1.2.840.10008.5.1.4.1.1.7.1";
		public const string	SOPMultiframeGrayscaleByteSecondaryCaptureImageStorage	=	"1.2.840.10008.5.1.4.1.1.7.2";
		public const string	SOPMultiframeGrayscaleWordSecondaryCaptureImageStorage	=	"1.2.840.10008.5.1.4.1.1.7.3";
		public const string	SOPMultiframeTrueColorSecondaryCaptureImageStorage		=	"1.2.840.10008.5.1.4.1.1.7.4";
		/// <summary>
		/// Waveform storage classes sit under the 1.2.840.10008.5.1.4.1.1.9 root; the two
		/// components after it pick the waveform family and member, e.g. 9.1.x for the ECG
		/// variants.
		/// </summary>
		public const string	SOP12leadECGWaveformStorage								=	"1.2.840.10008.5.1.4.1.1.9.1.1";
		public const string	SOPGeneralECGWaveformStorage							=	"1.2.840.10008.5.1.4.1.1.9.1.2";
		public const string	SOPAmbulatoryECGWaveformStorage							=	"1.2.840.10008.5.1.4.1.1.9.1.3";
		/// <summary>
		/// Hemodynamic, cardiac electrophysiology and audio waveforms use family numbers 2, 3 and 4
		/// under the same waveform root.
		/// </summary>
		public const string	SOPHemodynamicWaveformStorage							=	"1.2.840.10008.5.1.4.1.1.9.2.1";
		public const string	SOPCardiacElectrophysiologyWaveformStorage				=	"1.2.840.10008.5.1.4.1.1.9.3.1";
		public const string	SOPBasicVoiceAudioWaveformStorage						=	"1.2.840.10008.5.1.4.1.1.9.4.1";
		/// <summary>
		/// Standalone LUT, overlay and VOI LUT storage classes; presentation state storage below
		/// extends the VOI LUT root with a further .1.
		/// </summary>
		public const string	SOPStandaloneModalityLUTStorage							=	"1.2.840.10008.5.1.4.1.1.10";
		public const string	SOPStandaloneOverlayStorage								=	"1.2.840.10008.5.1.4.1.1.8";
		public const string	SOPStandaloneVOILUTStorage								=	"1.2.840.10008.5.1.4.1.1.11";
		/// <summary>
		/// Grayscale Softcopy Presentation State Storage, one component deeper than Standalone VOI
		/// LUT Storage, so a prefix match on the VOI LUT UID would also catch this one.
		/// </summary>
		public const string	SOPGrayscaleSoftcopyPresentationStateStorage			=	"1.2.840.10008.5.1.4.1.1.11.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.129 Standalone PET Curve Storage</summary>
		public const string	SOPStandalonePETCurveStorage					=	"1.2.840.10008.5.1.4.1.1.129";
		/// <summary>1.2.840.10008.5.1.1.27 Stored Print Storage</summary>
		public const string	SOPStoredPrintStorage							=	"1.2.840.10008.5.1.1.27";
		/// <summary>1.2.840.10008.5.1.4.1.1.6.1 Ultrasound Image Storage</summary>
		public const string SOPUltrasoundImageStorage						=	"1.2.840.10008.5.1.4.1.1.6.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.3.1 Ultrasound Multi-frame Image Storage</summary>
		public const string SOPUltrasoundMultiframeImageStorage				=	"1.2.840.10008.5.1.4.1.1.3.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.12.1 X-Ray Angiographic Image Storage</summary>
		public const string SOPXRayAngiographicImageStorage					=	"1.2.840.10008.5.1.4.1.1.12.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.12.2 X-Ray Radiofluoroscopic Image Storage</summary>
		public const string SOPXRayRadiofluoroscopicImageStorage			=	"1.2.840.10008.5.1.4.1.1.12.2";
		/// <summary>1.2.840.10008.5.1.4.1.1.1.1 Digital X-Ray Image Storage for Presentation</summary>
		public const string SOPDigitalXRayImageStorageForPresentation		=	"1.2.840.10008.5.1.4.1.1.1.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.1.1.1 Digital X-Ray Image Storage for Processing</summary>
		public const string SOPDigitalXRayImageStorageForProcessing			=	"1.2.840.10008.5.1.4.1.1.1.1.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.1.2 Digital Mammography X-Ray Image Storage for Presentation</summary>
		public const string SOPDigitalMammographyImageStorageForPresentation=	"1.2.840.10008.5.1.4.1.1.1.2";
		/// <summary>1.2.840.10008.5.1.4.1.1.1.2.1 Digital Mammography X-Ray Image Storage for Processing</summary>
		public const string SOPDigitalMammographyImageStorageForProcessing	=	"1.2.840.10008.5.1.4.1.1.1.2.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.1.3 Digital Intra-oral X-Ray Image Storage for Presentation</summary>
		public const string SOPDigitalIntraoralXRayImageStorageForPresentation=	"1.2.840.10008.5.1.4.1.1.1.3";
		/// <summary>1.2.840.10008.5.1.4.1.1.1.3.1 Digital Intra-oral X-Ray Image Storage for Processing</summary>
		public const string SOPDigitalIntraoralXRayImageStorageForProcessing=	"1.2.840.10008.5.1.4.1.1.1.3.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.77.1.1 VL Endoscopic Image Storage</summary>
		public const string SOPVLEndoscopicImageStorage						=	"1.2.840.10008.5.1.4.1.1.77.1.1";
		/// <summary>1.2.840.10008.5.1.4.1.1.77.1.2 VL Microscopic Image Storage</summary>
		public const string SOPVLMicroscopicImageStorage					=	"1.2.840.10008.5.1.4.1.1.77.1.2";
		/// <summary>1.2.840.10008.5.1.4.1.1.77.1.3 VL Slide-Coordinates Microscopic Image Storage</summary>
		public const string SOPVLSlideCoordinatesMicroscopicImageStorage	=	"1.2.840.10008.5.1.4.1.1.77.1.3";
		/// <summary>1.2.840.10008.5.1.4.1.1.77.1.4 VL Photographic Image Storage</summary>
		public const string SOPVLPhotographicImageStorage					=	"1.2.840.10008.5.1.4.1.1.77.1.4";

		/// <summary>1.2.840.10008.5.1.4.1.1.88.11 Basic Text SR</summary>
		public const string SOPBasicTextSR									=	"1.2.840.10008.5.1.4.1.1.88.11";
		/// <summary>1.2.840.10008.5.1.4.1.1.88.22 Enhanced SR</summary>
		public const string SOPEnhancedSR									=	"1.2.840.10008.5.1.4.1.1.88.22";
		/// <summary>1.2.840.10008.5.1.4.1.1.88.33 Comprehensive SR</summary>
		public const string SOPComprehensiveSR								=	"1.2.840.10008.5.1.4.1.1.88.33";
		/// <summary>1.2.840.10008.5.1.4.1.1.88.50 Mammography CAD SR</summary>
		public const string SOPMammographyCADSR								=	"1.2.840.10008.5.1.4.1.1.88.50";
		/// <summary>1.2.840.10008.5.1.4.1.1.88.59 Key Object Selection</summary>
		public const string SOPKeyObjectSelection							=	"1.2.840.10008.5.1.4.1.1.88.59";
		/// <summary>1.2.840.10008.5.1.4.1.2.1.1 Patient Root Query/Retrieve Information Model - FIND</summary>
		public const string	SOPQRPatientRootFind							=	"1.2.840.10008.5.1.4.1.2.1.1";
		/// <summary>1.2.840.10008.5.1.4.1.2.1.2 Patient Root Query/Retrieve Information Model - MOVE</summary>
		public const string	SOPQRPatientRootMove							=	"1.2.840.10008.5.1.4.1.2.1.2";
		/// <summary>1.2.840.10008.5.1.4.1.2.1.3 Patient Root Query/Retrieve Information Model - GET</summary>
		public const string	SOPQRPatientRootGet								=	"1.2.840.10008.5.1.4.1.2.1.3";
		/// <summary>1.2.840.10008.5.1.4.1.2.2.1 Study Root Query/Retrieve Information Model - FIND</summary>
		public const string	SOPQRStudyRootFind								=	"1.2.840.10008.5.1.4.1.2.2.1";
		/// <summary>1.2.840.10008.5.1.4.1.2.2.2 Study Root Query/Retrieve Information Model - MOVE</summary>
		public const string	SOPQRStudyRootMove								=	"1.2.840.10008.5.1.4.1.2.2.2";
		/// <summary>1.2.840.10008.5.1.4.1.2.2.3 Study Root Query/Retrieve Information Model - GET</summary>
		public const string	SOPQRStudyRootGet								=	"1.2.840.10008.5.1.4.1.2.2.3";
		/// <summary>1.2.840.10008.5.1.4.1.2.3.1 Patient/Study Only Query/Retrieve Information Model - FIND</summary>
		public const string	SOPQRPatientStudyOnlyRootFind					=	"1.2.840.10008.5.1.4.1.2.3.1";
		/// <summary>1.2.840.10008.5.1.4.1.2.3.2 Patient/Study Only Query/Retrieve Information Model - MOVE</summary>
		public const string	SOPQRPatientStudyOnlyRootMove					=	"1.2.840.10008.5.1.4.1.2.3.2";
		/// <summary>1.2.840.10008.5.1.4.1.2.3.3 Patient/Study Only Query/Retrieve Information Model - GET</summary>
		public const string	SOPQRPatientStudyOnlyRootGet					=	"1.2.840.10008.5.1.4.1.2.3.3";
		/// <summary>1.2.840.10008.1.20.1 Storage Commitment Push Model SOP Class</summary>
		public const string	SOPStoreClassCommit								=	"1.2.840.10008.1.20.1";
	} // class SOPClassUID
} // namespace
