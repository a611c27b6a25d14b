/*
 * Gathers the resource keys for user-facing text as public constants, each holding a string passed
 * to LocalizationHelper.GetString. Callers use a member instead of typing the key. A mistyped
 * member name then fails at compile time, while a wrong value fails only when the text is looked
 * up. Keys whose text takes arguments go through the params overload, which runs string.Format.
 */
namespace Reviewer.Localization
{
    /// <summary>
    /// Holds no state or methods, only const strings; a value is what the resource file must
    /// contain, whatever the member is called.
    /// </summary>
    public class LStrings
    {
        /// <summary>
        /// C# copies const values into every assembly that uses them at compile time, so a changed
        /// value takes effect elsewhere only after those assemblies are rebuilt.
        /// </summary>
        public const string Welcome = "Welcome";
        public const string Local = "Local";
        public const string LocalStudies = "LocalStudies";
        public const string Browse = "Browse";
        public const string BrowseDirectory = "BrowseDirectory";
        /// <summary>
        /// ResourceManager matches names case-sensitively by default, so each value here must match
        /// its resource entry in case as well as spelling.
        /// </summary>
        public const string PatientName = "PatientName";
        public const string PatientDOB = "PatientDOB";
        public const string PatientID = "PatientID";
        public const string StudyDate = "StudyDate";
        public const string StudyDescription = "StudyDescription";
        public const string StudyID = "StudyID";
        public const string Sex = "Sex";
        public const string Size = "Size";
        public const string AccessionNumber = "AccessionNumber";
        public const string StructuredReports = "StructuredReports";
        public const string PresentationStates = "PresentationStates";
        public const string ReferringPhysician = "ReferringPhysician";
        public const string StudyTime = "StudyTime";
        public const string Update = "Update";
        public const string Cancel = "Cancel";
        /// <summary>
        /// Prefix keys are plain text fetched like any other key; nothing here joins them to a
        /// name.
        /// </summary>
        public const string NewDevicePrefix = "NewDevicePrefix";
        public const string NewDisplayApplicationPrefix = "NewDisplayApplicationPrefix";
        /// <summary>
        /// Nine keys for a three-by-three grid, one for each mix of top, middle or bottom with
        /// left, center or right.
        /// </summary>
        public const string TopLeft = "TopLeft";
        public const string TopCenter = "TopCenter";
        public const string TopRight = "TopRight";
        public const string MiddleLeft = "MiddleLeft";
        public const string MiddleCenter = "MiddleCenter";
        public const string MiddleRight = "MiddleRight";
        public const string BottomLeft = "BottomLeft";
        public const string BottomCenter = "BottomCenter";
        public const string BottomRight = "BottomRight";
        public const string Modality = "Modality";
        public const string Preset = "Preset";
        public const string Series = "Series";
        public const string Searching = "Searching";
        public const string Studies = "Studies";
        public const string Study = "Study";
        /// <summary>
        /// A key missing from the resources makes the one-argument GetString return null; callers
        /// that show the result directly get nothing useful.
        /// </summary>
        public const string ErrorNoName = "ErrorNoName";
        public const string ErrorDeviceNameNotUnique = "ErrorDeviceNameNotUnique";
        public const string ErrorDisplayApplicationNameNotUnique = "ErrorDisplayApplicationNameNotUnique";
        public const string ErrorNoTcpPort = "ErrorNoTcpPort";
        public const string ErrorTcpPortInvalid = "ErrorTcpPortInvalid";
        public const string ErrorNoHost = "ErrorNoHost";
        public const string ErrorNoAETitle = "ErrorNoAETitle";
        public const string ErrorNoWadoUrl = "ErrorNoWadoUrl";
        public const string ErrorNoBodyPart = "ErrorNoBodyPart";
        public const string ErrorCannotDetermineModality = "ErrorCannotDetermineModality";
        public const string ErrorCannotDetermineWindowingPreset = "ErrorCannotDetermineWindowingPreset";
        public const string ErrorBodyPartNotUnique = "ErrorBodyPartNotUnique";
        public const string ErrorNoWindow = "ErrorNoWindow";
        public const string ErrorInvalidWindow = "ErrorInvalidWindow";
        public const string ErrorLevelNotPresent = "ErrorLevelNotPresent";
        public const string ErrorLevelInvalid = "ErrorLevelInvalid";
        public const string FilePreset = "FilePreset";
        /// <summary>
        /// The underscores are part of the key text and have to appear in the resource name too.
        /// </summary>
        public const string FilePreset_WinLevel_Linear = "FilePreset_WinLevel_Linear";
        public const string FilePreset_WinLevel_Sigmoid = "FilePreset_WinLevel_Sigmoid";
        public const string FilePreset_ExplicitLUT = "FilePreset_ExplicitLUT";
        public const string Pixels = "Pixels";
        public const string PixelAbbrev = "PixelAbbrev";
        public const string MM = "MM";
        public const string NextEllipsis = "NextEllipsis";
        public const string Send = "Send";
        public const string Cancelled = "Cancelled";
        public const string CancelPending = "CancelPending";
        public const string ReadingFiles = "ReadingFiles";
        public const string Sending = "Sending";
        /// <summary>
        /// If the resource text for a key like this holds {0}, fetch it through the params
        /// overload; the plain overload returns the text with the placeholder left in.
        /// </summary>
        public const string DicomError0 = "DicomError0";
        public const string Success = "Success";
        public const string File0NotFound = "File0NotFound";
        public const string ErrorConnectingTo0Error1 = "ErrorConnectingTo0Error1";
        public const string Error0 = "Error0";
        /// <summary>
        /// The key text is spelled exactly as the member; the resource entry must use the same
        /// spelling for the lookup to succeed.
        /// </summary>
        public const string ConnectiongTo0 = "ConnectiongTo0";
        public const string CouldNotConnectTo0 = "CouldNotConnectTo0";
        public const string JobFailedOnExportError = "JobFailedOnExportError";
        public const string ReadingFile0Of1 = "ReadingFile0Of1";
        public const string ReadingImage0Of1 = "ReadingImage0Of1";
        /// <summary>
        /// The leading underscore belongs to the key value as well as the member name.
        /// </summary>
        public const string _Warning0Of1To2Exported3Failed = "_Warning0Of1To2Exported3Failed";
        public const string SendingImage0Of1 = "SendingImage0Of1";
        /// <summary>
        /// The forms with and without a destination are separate keys, so the caller decides which
        /// text fits.
        /// </summary>
        public const string SendingImage0Of1To2 = "SendingImage0Of1To2";
        public const string Sent0ImagesSuccessfully = "Sent0ImagesSuccessfully";
        public const string Sent0ImageSuccessfullyTo1 = "Sent0ImageSuccessfullyTo1";
        public const string Sent0ImagesSuccessfullyTo1 = "Sent0ImagesSuccessfullyTo1";

        /// <summary>
        /// Status keys for queued work and the structured report fields follow, each mapped
        /// one-to-one to its text.
        /// </summary>
        public const string Queued = "Queued";
        public const string Waiting = "Waiting";
        public const string Patient = "Patient";
        public const string CompletionFlag = "CompletionFlag";
        public const string VerificationFlag = "VerificationFlag";
        public const string Report0Of1 = "Report0Of1";
        public const string CompletionFlagDescription = "CompletionFlagDescription";
        public const string ContentDate = "ContentDate";
        public const string ContentTime = "ContentTime";
        public const string VerifyingObserver = "VerifyingObserver";
        public const string IllustrationOfFinding = "IllustrationOfFinding";



        /// <summary>
        /// Keys for exam display and report reading; ErrorReadingReport is fetched like the others
        /// and carries no formatting by itself.
        /// </summary>
        public const string Exam = "Exam";
        public const string ExamDate = "ExamDate";
        public const string Reason = "Reason";
        public const string ErrorReadingReport = "ErrorReadingReport";


        public const string Files = "Files";
        public const string Starting = "Starting";
        public const string ScanningFile0 = "ScanningFile0";
        public const string ImportingFile0 = "ImportingFile0";
        /// <summary>
        /// Singular and plural texts are separate keys, so choosing by count falls to the caller,
        /// not to the resource lookup.
        /// </summary>
        public const string Imported0File = "Imported0File";
        public const string Imported0Files = "Imported0Files";

        public const string Preparing = "Preparing";

        /// <summary>
        /// Deletion keys; ErrorNoFilesToDelete takes no argument, while the two counting keys
        /// depend on what their resource text holds.
        /// </summary>
        public const string ErrorNoFilesToDelete = "ErrorNoFilesToDelete";
        public const string DeletingFile0Of1 = "DeletingFile0Of1";
        public const string Deleted0Files = "Deleted0Files";


        /// <summary>
        /// Query keys; the Error ones here are ordinary keys with no link to the LErrorCode
        /// overload, which builds its keys another way.
        /// </summary>
        public const string Study0Of1 = "Study0Of1";
        public const string NoStudies = "NoStudies";
        public const string Worklist = "Worklist";
        public const string PACS = "PACS";

        public const string ErrorNoResults = "ErrorNoResults";

        public const string QueryCancelled = "QueryCancelled";
        public const string SOPClassMismatch = "SOPClassMismatch";
        public const string ErrorRemoteServerCouldNotProcess = "ErrorRemoteServerCouldNotProcess";
        public const string ErrorDicomOutOfResources = "ErrorDicomOutOfResources";
        public const string DicomError0FromRemoteHost = "DicomError0FromRemoteHost";
        public const string Querying = "Querying";

        /// <summary>
        /// Export and disc-writing progress keys begin here.
        /// </summary>
        public const string ErrorNoPatients = "ErrorNoPatients";
        public const string ErrorNoStudies = "ErrorNoStudies";
        public const string ErrorPatientNull = "ErrorPatientNull";

        public const string WritingFile0Of1 = "WritingFile0Of1";
        public const string Wrote0FilesSuccessfully = "Wrote0FilesSuccessfully";
        public const string Device = "Device";
        public const string Folder = "Folder";
        public const string DicomFiles = "DicomFiles";
        public const string CouldNotCreateImageFor0 = "CouldNotCreateImageFor0";
        public const string JpegFiles = "JpegFiles";
        public const string Complete = "Complete";

        /// <summary>
        /// The same rule applies here: a key with a digit in its name returns raw text unless
        /// fetched through the params overload.
        /// </summary>
        public const string RecordingBlock0Of1 = "RecordingBlock0Of1";
        public const string AddingFile0Of1 = "AddingFile0Of1";
        public const string PreparingCD = "PreparingCD";
        public const string SecondsRemaining0 = "SecondsRemaining0";
        public const string ClosingCD = "ClosingCD";
        public const string BlankCD = "BlankCD";
        public const string BlankDVD = "BlankDVD";
        public const string InsertBlank0 = "InsertBlank0";
        public const string InsertWritable0 = "InsertWritable0";
        public const string Error = "Error";
        public const string BurnComplete = "BurnComplete";
        public const string ProcessingImage0Of1 = "ProcessingImage0Of1";
        public const string DicomModRootName = "DicomModRootName";
        public const string JpegModRootName = "JpegModRootName";
        public const string DeviceNotReady = "DeviceNotReady";
        /// <summary>
        /// Kept in this exact spelling, since the value is the lookup key.
        /// </summary>
        public const string HoundsfieldUnitsAbbrev = "HoundsfieldUnitsAbbrev";
        public const string OpticalDensityAbbrev = "OpticalDensityAbbrev";
        public const string DensityAbbrev = "DensityAbbrev";
        public const string Unknown = "Unknown";

        /// <summary>
        /// Keys for browsing, retrieving and receiving studies follow.
        /// </summary>
        public const string ErrorLoadingStudy = "ErrorLoadingStudy";


        public const string Search = "Search";
        public const string DicomDevices = "DicomDevices";
        public const string ImportingStudy0 = "ImportingStudy0";
        public const string Imported0Study = "Imported0Study";
        public const string Imported0Studies = "Imported0Studies";
        public const string Export = "Export";
        public const string ErrorCouldNotConnectToDevice = "ErrorCouldNotConnectToDevice";
        public const string Printing = "Printing";
        public const string PleaseSelectLabelFile = "PleaseSelectLabelFile";
        public const string EnterLabelFile = "EnterLabelFile";
        public const string LabelFile = "LabelFile";
        public const string RequestingStudy0 = "RequestingStudy0";
        public const string ReceivingImage0 = "ReceivingImage0";
        /// <summary>
        /// Uses lowercase "of" and "for", unlike the other counting keys; the resource name must
        /// match that case.
        /// </summary>
        public const string ReceivingImage0of1for2 = "ReceivingImage0of1for2";
        public const string Received0Study = "Received0Study";
        public const string Received0Studies = "Received0Studies";
        public const string Received0StudyFrom1 = "Received0StudyFrom1";
        public const string Received0StudiesFrom1 = "Received0StudiesFrom1";
        public const string RetrieveError0 = "RetrieveError0";
        public const string RetrieveCancelled = "RetrieveCancelled";

        /// <summary>
        /// Confirmation prompts; the singular and plural deletion texts are separate keys, as
        /// elsewhere.
        /// </summary>
        public const string ReallyDelete0Studies = "ReallyDelete0Studies";

        public const string ReallyDelete0SelectedSeries = "ReallyDelete0SelectedSeries";

        public const string ConfirmDelete = "ConfirmDelete";
        public const string ReallyDeleteSelectedStudy = "ReallyDeleteSelectedStudy";
        public const string ReallyDeleteSelectedSeries = "ReallyDeleteSelectedSeries";
        public const string MultipleStudies = "MultipleStudies";
        public const string View0Studies = "View0Studies";
        public const string PleaseEnterDirectory = "PleaseEnterDirectory";
        public const string EnterDirectory = "EnterDirectory";
        public const string DirectoryDoesNotExist = "DirectoryDoesNotExist";
        public const string QueryCompleteNoResults = "QueryCompleteNoResults";
        /// <summary>
        /// Used purely as keys; nothing here gives them meaning beyond the text they fetch.
        /// </summary>
        public const string Duet400 = "Duet400";
        public const string BurnCD = "BurnCD";
        public const string Indexing0 = "Indexing0";
        public const string AlderenCD = "AlderenCD";
        public const string ErrorConverting0 = "ErrorConverting0";
        /// <summary>
        /// The member name and its value differ here: lookups use "CouldNotFileFile0", so that is
        /// the name the resource entry must carry.
        /// </summary>
        public const string CouldNotFindFile0 = "CouldNotFileFile0";
        public const string Deleting0 = "Deleting0";
        public const string Deleted0Study = "Deleted0Study";
        public const string Deleted0Studies = "Deleted0Studies";
        public const string None = "None";

        /// <summary>
        /// Keys for startup and data-access error messages.
        /// </summary>
        public const string TamperWarning = "TamperWarning";
        public const string DataBaseError = "DataBaseError";
        public const string ConnectionError = "ConnectionError";
        public const string DecryptionError = "DecryptionError";
        public const string InstallationIdError = "InstallationIdError";

        /// <summary>
        /// Disc error and progress keys; ErrorDiscDamaged0 is the only one in this group with a
        /// digit in its name.
        /// </summary>
        public const string ErrorDiscDevice = "ErrorDiscDevice";
        public const string ErrorDiscOutputFile = "ErrorDiscOutputFile";
        public const string ErrorDiscSystemError = "ErrorDiscSystemError";
        public const string ErrorDiscGenericError = "ErrorDiscGenericError";
        public const string ErrorDiscDamaged0 = "ErrorDiscDamaged0";
        public const string ErrorDiscTooSmall = "ErrorDiscTooSmall";
        public const string ClosingTrack = "ClosingTrack";
        /// <summary>
        /// The doubled "tt" is part of both keys and has to match the resource names.
        /// </summary>
        public const string WrittingLeadOut = "WrittingLeadOut";
        public const string WrittingLeadIn = "WrittingLeadIn";
        public const string CachingImage = "CachingImage";


        /// <summary>
        /// Keys for setup, configuration and cleanup messages; those with digits in their names
        /// need the formatting overload if their texts hold placeholders.
        /// </summary>
        public const string DatabasePathInvalid = "DatabasePathInvalid";
        public const string AboutFormLoadError0 = "AboutFormLoadError0";
        public const string AboutFormVersionInfo = "AboutFormVersionInfo";
        public const string OemNameDefault = "OemNameDefault";
        public const string DriveDescriptions01 = "DriveDescriptions01";
        public const string NagFormProductExpired = "NagFormProductExpired";
        public const string NagFormProductExpiring0 = "NagFormProductExpiring0";
        public const string ConfigVersionBasedDirectory01 = "ConfigVersionBasedDirectory01";
        public const string DatabaseRebuild0 = "DatabaseRebuild0";
        public const string ElesysTimeout = "ElesysTimeout";
        public const string ErrorDeviceNotFoundForDriveByLetter0 = "ErrorDeviceNotFoundForDriveByLetter0";
        public const string CleaningUpFiles = "CleaningUpFiles";
        public const string ErrorDeletingFile0 = "ErrorDeletingFile0";
        public const string ErrorDeletingDirectory0 = "ErrorDeletingDirectory0";
        public const string DuetExportComplete = "DuetExportComplete";
        public const string ExportCriticalBurnError = "ExportCriticalBurnError";
        public const string DateRangeToday = "DateRangeToday";
        /// <summary>
        /// Spelled as it stands in both member and value; renaming only one of them breaks either
        /// callers or the lookup.
        /// </summary>
        public const string DateRangeYesturday = "DateRangeYesturday";
        public const string DateRangeLastWeek = "DateRangeLastWeek";
        public const string DateRangeLastMonth = "DateRangeLastMonth";
        public const string DateRangeLastYear = "DateRangeLastYear";
        public const string DateRangeAllDates = "DateRangeAllDates";
        public const string DateRangeCustom = "DateRangeCustom";
        /// <summary>
        /// Cine playback keys; Cine0Fps1ActualFps has two digits in its name, so its text may take
        /// two arguments.
        /// </summary>
        public const string CineLoop = "CineLoop";
        public const string CineBackAndForth = "CineBackAndForth";
        public const string CinePlay = "CinePlay";
        public const string CinePause = "CinePause";
        public const string Cine0Fps = "Cine0Fps";
        public const string Cine0Fps1ActualFps = "Cine0Fps1ActualFps";
        public const string ImageCount = "ImageCount";
        /// <summary>
        /// Series detail labels follow.
        /// </summary>
        public const string SeriesDescription = "SeriesDescription";
        public const string BodyPart = "BodyPart";
        public const string Laterality = "Laterality";
        public const string OperatorsName = "OperatorsName";
        public const string PatientPosition = "PatientPosition";
        public const string PPSStartDate = "PPSStartDate";
        public const string PPSStartTime = "PPSStartTime";
        public const string PPSDescription = "PPSDescription";
        public const string SeriesDate = "SeriesDate";
        public const string SeriesTime = "SeriesTime";
        public const string Series0Of1 = "Series0Of1";
        public const string NumberAbbreviation = "NumberAbbreviation";
        public const string Name = "Name";
        public const string DateCreated = "DateCreated";
        public const string Type = "Type";
        /// <summary>
        /// Keys for deleting series and the details shown for them.
        /// </summary>
        public const string DeleteSeriesFailure0 = "DeleteSeriesFailure0";

        public const string DeleteSeriesConfirmation = "DeleteSeriesConfirmation";
        public const string OneSeriesOnlyFailureReason = "OneSeriesOnlyFailureReason";
        public const string DeleteSeriesFailureTitle = "DeleteSeriesFailureTitle";
        public const string SopClassUid = "SopClassUid";
        public const string TimeCreated = "TimeCreated";
        public const string Uid = "Uid";
        public const string Next = "Next";
        public const string Finish = "Finish";
        /// <summary>
        /// Import summary and worklist field labels.
        /// </summary>
        public const string Imported0FilesFailed1Files = "Imported0FilesFailed1Files";
        public const string StartDate = "StartDate";
        public const string StartTime = "StartTime";
        public const string ProtocolCodeMeaning = "ProtocolCodeMeaning";
        public const string SpsDescription = "SpsDescription";
        public const string RpDescription = "RpDescription";
        public const string RpCodeMeaning = "RpCodeMeaning";
        public const string RpId = "RpId";
        public const string Back = "Back";
        public const string StationAeTitle = "StationAeTitle";
        /// <summary>
        /// Password and login prompts.
        /// </summary>
        public const string PleaseEnterPassword = "PleaseEnterPassword";
        public const string PasswordsDoNotMatch = "PasswordsDoNotMatch";
        public const string QueryComplete = "QueryComplete";
        public const string SearchComplete = "SearchComplete";
        /// <summary>
        /// The value is spelled like the member name and differs from SearchComplete; the two are
        /// separate resource entries.
        /// </summary>
        public const string SearchCompletNoResults = "SearchCompletNoResults";
        public const string Login = "Login";
        /// <summary>
        /// Keys for status and progress readouts.
        /// </summary>
        public const string CurrentMemoryUsage0 = "CurrentMemoryUsage0";
        public const string Percent0 = "Percent0";
        public const string ConvertingFile0 = "ConvertingFile0";
        /// <summary>
        /// The singular form has "1" in its name and the plural "0"; which argument each text uses
        /// depends on its resource entry.
        /// </summary>
        public const string CompletedSending1StudyToEldetec = "CompletedSending1StudyToEldetec";
        public const string CompletedSending0StudiesToEldetec = "CompletedSending0StudiesToEldetec";
        public const string Logout = "Logout";

        /// <summary>
        /// Keys added last are looked up the same way; a new key needs both a constant here and a
        /// matching resource entry.
        /// </summary>
        public const string EncryptedIndication = "EncryptedIndication";
        public const string UnviewableSeriesCaption = "UnviewableSeriesCaption";
        public const string UnviewableSeriesMsg = "UnviewableSeriesMsg";
        public const string ModifyingSystem01 = "ModifyingSystem01";
        /// <summary>
        /// Like the others, its text is formatted only through the params overload.
        /// </summary>
        public const string PasswordMustBeAtLeast0Chars = "PasswordMustBeAtLeast0Chars";
    }
}
