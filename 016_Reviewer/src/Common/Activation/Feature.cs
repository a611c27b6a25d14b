/*
 * Lists every named feature as a plain enum whose integer values follow declaration order. None is
 * 0, Activated is 1, AquireTwain is 2, and so on down the list. Inserting or reordering a member
 * therefore changes the integer of every member after it. Converting a member to a string gives
 * its name.
 */
namespace Reviewer.Common.Activation
{
    public enum Feature
    {
        /// <summary>
        /// None is 0, so an unassigned Feature field reads as None.
        /// </summary>
        None,
        Activated,
        AquireTwain,
        BrowseDirectory,
        BrowseDisc,
        BrowseRemovable,
        Configuration,
        ConvertMixedDocumentFile,
        ConvertMixedImageFile,
        CreateAnnotations,
        CreateReport,
        Deidentification,
        DicomQueryForExplorer,
        DicomQueryForReconciliation,
        DicomReceive,
        DicomRetrieve,
        DicomSend,
        DicomView,
        DicomWindowsPrint,
        DicomWorklist,
        AcuoHisRis,
        ExportDicomDevice,
        ExportDicomFileSystem,
        ExportDisc,
        ExportDuet,
        ExportRemovableDicomFileSystem,
        ExportIrwf,
        ExportJpegFileSystem,
        ExportEldetec,
        ExportMyBabyCD,
        ExportPatientCD,
        ExportRimage,
        ExportSe,
        ExportXDSDocuments,
        Histogram,
        InputAutomatedDisc,
        ImportDicomCD,
        ImportLocalDicomFileSystem,
        ImportRemovableDicomFileSystem,
        LocalStudyExplorer,
        ReadAmicasDisc,
        ReadEncryptedPart10File,
        RestrictedAccess,
        StudyExplorer,
        Unavailable,
        ViewXdm,
        WadoPart10Retrieve,
        WriteEncryptedPart10File,
        DynamicConfiguration,

        /// <summary>
        /// These members take the next positions after DynamicConfiguration (52), so ExportSonyUPB
        /// is 53, ISyntax 54 and VertexLaunched 55.
        /// </summary>
        ExportSonyUPB,
        ISyntax,

        VertexLaunched,

    }
}
