/*
 * Editable property-grid view over a ReviewerStudy's patient and study attributes, reading and
 * writing the wrapped study directly. Patient getters create a missing patient and an empty name
 * on demand, while setters rely on that patient already existing. The birth date is exchanged as
 * text in the short date pattern of LocalizationHelper.dtfi. StudyDate is exposed as a DateTime,
 * so no text parsing happens for it.
 */
using System;
using Reviewer.Common.IOD;
using LorbeRio.Common.Lib.DataElement;
using System.ComponentModel;
using Reviewer.Localization;

namespace Reviewer
{
    public class PatientStudy
    {
        #region Private Data Members
        private ReviewerStudy study;
        #endregion

        #region Public Properties
        [Category("Patient Attributes")]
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
                // The checks above guarantee at least one name entry, and the first one is the
                // name shown and edited.
                return study.Patient.PatientsName[0];
            }
            set
            {
                // Writes straight to study.Patient, which one of the getters creates when it is
                // missing.
                study.Patient.SetPatientsName(value);
            }
        }

        [Category("Study Attributes")]
        public string StudyDesc
        {
            get
            {
                // string.Empty is passed as the default study description.
                return (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).GetFirst_StudyDescription(string.Empty);
            }
            set
            {
                (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).Set_StudyDescription(value);
            }
        }

        [Category("Patient Attributes")]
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

        [Category("Patient Attributes")]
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

        [Category("Patient Attributes")]
        public string PatientDOB
        {
            get
            {
                if (study.Patient == null)
                {
                    study.Patient = new ReviewerPatient();
                }
                // Formats the start of the birth date range. A pattern of MM/dd/yyyy shows 5 March
                // 1980 as "03/05/1980".
                return study.Patient.GetPatientsBirthDate().Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern);
            }
            set
            {
                // Parses with the same format info as the getter, so displayed text round-trips.
                // Text that cannot be parsed throws FormatException before anything is stored.
                DateTime date = Convert.ToDateTime(value, LocalizationHelper.dtfi);
                study.Patient.SetPatientsBirthDate(new DicomDateTime(date));
            }
        }

        [Category("Study Attributes")]
        public string AccessionNumber
        {
            get
            {
                // string.Empty is passed as the default accession number.
                return (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).GetFirst_AccessionNumber(string.Empty);
            }
            set
            {
                (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).Set_AccessionNumber(value);
            }
        }

        [Category("Study Attributes")]
        public DateTime StudyDate
        {
            get
            {
                // Returns the start of the stored date range, with a new DicomDateTime passed as
                // the default.
                return (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).GetFirst_StudyDate(new DicomDateTime()).Start.ToDateTime();
            }
            // The DateTime is wrapped in a DicomDateTime as it is, without any conversion to or
            // from text.
            set
            {
                (study as LorbeRio.Common.Lib.IOD.Module.CGeneralStudyModule).Set_StudyDate(new DicomDateTime(value));
            }
        }
        #endregion

        #region Public Methods
        public PatientStudy(ReviewerStudy reviewerStudy)
        {
            //manually track the study reference because the type converter
            //can't handle anything other
            study = reviewerStudy;
        }
        #endregion
    }
}
