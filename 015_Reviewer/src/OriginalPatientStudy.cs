/*
 * Read-only view of a study's original patient and study values for a property grid, in which no
 * property has a setter. Reading can still change the wrapped study, because the getters create an
 * empty patient and name when those are missing. Dates are shown as strings in the short date
 * pattern of LocalizationHelper.dtfi.
 */
using System;
using Reviewer.Common.IOD;
using LorbeRio.Common.Lib.DataElement;
using System.ComponentModel;
using Reviewer.Localization;
namespace Reviewer
{
    public class OriginalPatientStudy
    {
        #region Private Data Members
        private ReviewerStudy study;
        #endregion

        #region Public Properties
        [Category("Original Patient Attributes")]
        [TypeConverter(typeof(PersonNameTypeConverter))]
        public PersonName PatientName
        {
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
                // The checks above guarantee at least one name entry, and the first is returned.
                return study.Patient.PatientsName[0];
            }
        }

        [Category("Original Study Attributes")]
        public string StudyDesc
        {
            get
            {
                // Reads the StudyDescription property and converts it with ToString, instead of
                // using a GetFirst accessor with a default like the other study values.
                return (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).StudyDescription.ToString();
            }
        }

        [Category("Original Patient Attributes")]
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
        }

        [Category("Original Patient Attributes")]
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
        }

        [Category("Original Patient Attributes")]
        public string PatientDOB
        {
            get
            {
                if (study.Patient == null)
                {
                    study.Patient = new ReviewerPatient();
                }
                // Shows the start of the birth date range, formatted with the short date pattern.
                return study.Patient.GetPatientsBirthDate().Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern);
            }
        }

        [Category("Original Study Attributes")]
        public string AccessionNumber
        {
            get
            {
                // string.Empty is passed as the default accession number.
                return (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).GetFirst_AccessionNumber(string.Empty);
            }
        }

        [Category("Original Study Attributes")]
        public string StudyDate
        {
            get
            {
                // A new DicomDateTime is passed as the default before the start of the study date
                // is formatted.
                return (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).GetFirst_StudyDate(new DicomDateTime()).Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern);
            }
        }
        #endregion

        #region Public Methods
        public OriginalPatientStudy(ReviewerStudy reviewerStudy)
        {
            //manually track the study reference because the type converter
            //can't handle anything other
            study = reviewerStudy;
        }
        #endregion
    }
}
