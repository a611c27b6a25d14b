/*
 * Editable view over a ReviewerStudy holding the new patient and study values, grouped by Category
 * for a property grid. Every property reads and writes the wrapped study directly, so edits land
 * on the caller's object. Getters create a missing patient and an empty name on demand, while
 * setters expect that patient to exist already. Dates are exchanged as strings in the short date
 * pattern of LocalizationHelper.dtfi. Two extra strings hold worklist values that are not written
 * into the study.
 */
using System;
using Reviewer.Common.IOD;
using LorbeRio.Common.Lib.DataElement;
using System.ComponentModel;
using Reviewer.Localization;

namespace Reviewer
{
    public class NewPatientStudy
    {
        #region Private Data Members
        private ReviewerStudy study;
        #endregion

        #region Additional attributes
        /// <summary>
        /// A plain stored value that no code in this class copies into the study.
        /// </summary>
        [Category("New Patient Attributes")]
        //(0032,1060) - Requested Procedure Description
        public string RequestedProcedureStep { get; set; }

        //(0040,0002) - Scheduled Procedure Step Start Date
        [Category("New Patient Attributes")]
        public string ScheduledProcedureStepStartDate { get; set; }
        #endregion

        #region Public Properties
        [Category("New Patient Attributes")]
        [TypeConverter(typeof(PersonNameTypeConverter))]
        public PersonName PatientName
        {
            // Reading creates an empty patient and name when they are missing, so the getter
            // returns the first name entry instead of failing on an empty list.
            get
            {
                if (study.Patient == null)
                {
                    study.Patient = new ReviewerPatient();
                }
                if (study.Patient.PatientsName == null || study.Patient.PatientsName.Count < 1)
                {
                    study.Patient.SetPatientsName(new PersonName());
                }
                return study.Patient.PatientsName[0];
            }
            set
            {
                // Writes straight to study.Patient, which one of the getters creates when it is
                // missing.
                study.Patient.SetPatientsName(value);
            }
        }

        [Category("New Patient Attributes")]
        public string PatientId
        {
            get
            {
                if (study.Patient == null)
                {
                    study.Patient = new ReviewerPatient();
                }
                return study.Patient.GetPatientID();
            }
            set
            {
                study.Patient.SetPatientID(value);
            }
        }

        [Category("New Patient Attributes")]
        public string PatientSex
        {
            get
            {
                if (study.Patient == null)
                {
                    study.Patient = new ReviewerPatient();
                }
                return study.Patient.GetPatientsSex();
            }
            set
            {
                study.Patient.SetPatientsSex(value);
            }
        }

        [Category("New Patient Attributes")]
        public string PatientDOB
        {
            get
            {
                if (study.Patient == null)
                {
                    study.Patient = new ReviewerPatient();
                }
                // Formats the start of the birth date range with the short date pattern. With a
                // pattern of dd/MM/yyyy, a birth date of 5 March 1980 reads "05/03/1980".
                return study.Patient.GetPatientsBirthDate().Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern);
            }
            set
            {
                // Parses with the same format info the getter uses, so displayed text round-trips.
                // Text that cannot be parsed throws FormatException, and the birth date is left
                // unchanged.
                DateTime date = Convert.ToDateTime(value, LocalizationHelper.dtfi);
                study.Patient.SetPatientsBirthDate(new DicomDateTime(date));
            }
        }

        [Category("New Study Attributes")]
        public string AccessionNumber
        {
            get
            {
                // The study is used through its CGeneralStudyModule type, with string.Empty passed
                // as the default.
                return (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).GetFirst_AccessionNumber(string.Empty);
            }
            set
            {
                (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).Set_AccessionNumber(value);
            }
        }

        [Category("New Study Attributes")]
        public string StudyDate
        {
            get
            {
                // A new DicomDateTime is passed as the default before the start of the study date
                // is formatted with the short date pattern.
                return (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).GetFirst_StudyDate(new DicomDateTime()).Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern);
            }
            set
            {
                // Parses with LocalizationHelper.dtfi like the birth date, so text in the
                // displayed pattern is read back as the same date.
                DateTime date = Convert.ToDateTime(value, LocalizationHelper.dtfi);
                (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).Set_StudyDate(new DicomDateTime(date));
            }
        }
        [Category("New Study Attributes")]
        public string StudyDesc
        {
            get
            {
                return (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).GetFirst_StudyDescription(string.Empty);
            }
            set
            {
                (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).Set_StudyDescription(value);
            }
        }
        #endregion

        #region Public Methods
        public NewPatientStudy(ReviewerStudy reviewerStudy)
        {
            //manually track the study reference because the type converter
            //can't handle anything other
            study = reviewerStudy;
        }

        //Used for MWL in export workflow
        public NewPatientStudy(ReviewerStudy reviewerStudy, String reqProcDesc, String procStepStartDate)
        {
            study = reviewerStudy;
            //These attributes came from the MWL, store so that we can rematch later.
            RequestedProcedureStep = reqProcDesc;
            // Kept only on this object, so rematching has to read them from here rather than from
            // the study.
            ScheduledProcedureStepStartDate = procStepStartDate;
        }
        #endregion
    }
}
