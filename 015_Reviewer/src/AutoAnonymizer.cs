/*
 * Produces anonymized copies of studies by overwriting identifying values on the object returned
 * by Copy with values from the Deidentifier this instance holds. The patient ID, patient name,
 * accession number and study date are replaced. The list overload runs the single-study overload
 * on each element in order.
 */
using Reviewer.Common.IOD;
using System;
using System.Collections.Generic;


namespace Reviewer
{
    public class AutoAnonymizer
    {
        #region Data Members
        /// <summary>
        /// One Deidentifier serves every call on this instance, and every replacement value comes
        /// from its Get methods.
        /// </summary>
        private Deidentifier deIdentifier;
        #endregion

        #region Public Properties and Constructors
        public AutoAnonymizer()
        {
            deIdentifier = new Deidentifier();
        }
        #endregion

        #region Anonymization Methods
        public List<ReviewerStudy> Anonymize(List<ReviewerStudy> studies)
        {
            if(studies == null)
            {
                throw new ArgumentNullException("studies");
            }

            var anonStudies = new List<ReviewerStudy>();

            // A null element makes the inner call throw, so the caller gets an exception instead
            // of a partial list.
            foreach (var studyToAnon in studies)
            {
                anonStudies.Add(Anonymize(studyToAnon));
            }

            return anonStudies;
        }

        public ReviewerStudy Anonymize(ReviewerStudy study)
        {
            if(study == null)
            {
                throw new ArgumentNullException("study");
            }
            var newStudy = (ReviewerStudy)study.Copy();

            // Patient ID and name are replaced only when a patient is present, but the accession
            // number and study date below are replaced in every case.
            if (newStudy.Patient != null)
            {
                newStudy.Patient.SetPatientID(deIdentifier.GetPatientId());
                // The surname and given name come from the Deidentifier, and the three remaining
                // name components are empty strings.
                newStudy.Patient.SetPatientsName(new LorbeRio.Common.Lib.DataElement.PersonName(deIdentifier.GetSurname(), deIdentifier.GetGivenName(), "", "", ""));
            }
            newStudy.Set_AccessionNumber(deIdentifier.GetAccessionNumber());
            // The study date becomes the local time at which anonymization ran.
            newStudy.Set_StudyDate(new LorbeRio.Common.Lib.DataElement.DicomDateTime(DateTime.Now));

            return newStudy;
            
        }
        #endregion

    }
}
