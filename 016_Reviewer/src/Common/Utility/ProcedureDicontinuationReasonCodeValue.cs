/*
 * Holds named integer codes for the reasons a procedure was discontinued. Because the members are
 * const, their values are compiled into each caller. Changing a value only takes effect in code
 * that is rebuilt. The numbers run without a gap from 110500 to 110516, then resume at 110521.
 */
namespace Reviewer.Common.Utility
{
    /// <summary>
    /// DICOM 2009 PS3.16 ProcedureDiscontinuationReasonCodeValues
    /// </summary>
    public static class ProcedureDicontinuationReasonCodeValue
    {
        public const int DoctorCancelledProcedure = 110500;
        public const int EquipmentFailure = 110501;
        public const int IncorrectProcedureOrdered = 110502;
        public const int PatientAllergicToMediaContrast = 110503;
        public const int PatientDied = 110504;
        public const int PatientRefusedToContinueProcedure = 110505;
        public const int PatientTakenForTreatmentOrSurgery = 110506;
        public const int PatientDidNotArrive = 110507;
        public const int PatientPregnant = 110508;
        public const int ChangeOfProcedureForCorrectCharging = 110509;
        public const int DuplicateOrder = 110510;
        public const int NursingUnitCancel = 110511;
        public const int IncorrectSideOrdered = 110512;
        public const int DiscontinuedForUnspecifiedReason = 110513;
        public const int IncorrectWorklistEntrySelected = 110514;
        public const int PatientConditionPreventedContinuing = 110515;
        public const int EquipmentChange = 110516;
        /// <summary>
        /// No constants are defined for 110517 through 110520. The last group covers problems with
        /// the objects or media themselves.
        /// </summary>
        public const int ObjectsIncorrectlyFormatted = 110521;
        public const int ObjectTypesNotSupported = 110522;
        public const int ObjectSetIncomplete = 110523;
        public const int MediaFailure = 110524;
    }
}
