/*
 * Holds the fields of a study query and the level it runs at. The constructor binds each field to
 * its matching DicomTag, so no field of a new instance is null.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Media;

namespace Reviewer.Common
{
    /// <summary>
    /// Marked serializable so the whole parameter set can go through .NET serialization, which also
    /// needs the field types to be serializable.
    /// </summary>
    [System.Serializable]
    public class QueryParameters
    {
        /// <summary>
        /// Starts as StudyRoot in the constructor; set it after construction if another level is
        /// wanted.
        /// </summary>
        public QueryRetrieveLevel Level;

        public LO PatientID;

        public SH StudyID;

        public UI StudyInstanceUID;

        public DA StudyDate;

        public TM StudyTime;

        public SH AccessionNumber;

        public PN PatientsName;

        public PN ReferringPhysiciansName;

        public LO StudyDescription;

        public DA PatientsBirthDate;

        public CS PatientsSex;

        public PN NameOfPhysiciansReadingStudy;

        public CS ModalitiesInStudy;

        public QueryParameters()
        {
            Level = QueryRetrieveLevel.StudyRoot;
            // Each field gets the tag of the attribute it stands for; pairing a field with a
            // different tag would send that value under the wrong attribute.
            PatientID = new LO(DicomTag.PatientID);
            StudyID = new SH(DicomTag.StudyID);
            StudyInstanceUID = new UI(DicomTag.StudyInstanceUID);
            StudyTime = new TM(DicomTag.StudyTime);
            StudyDate = new DA(DicomTag.StudyDate);
            AccessionNumber = new SH(DicomTag.AccessionNumber);
            PatientsName = new PN(DicomTag.PatientName);
            ReferringPhysiciansName = new PN(DicomTag.ReferringPhysicianName);
            StudyDescription = new LO(DicomTag.StudyDescription);
            PatientsBirthDate = new DA(DicomTag.PatientBirthDate);
            PatientsSex = new CS(DicomTag.PatientSex);
            NameOfPhysiciansReadingStudy = new PN(DicomTag.NameOfPhysiciansReadingStudy);
            ModalitiesInStudy = new CS(DicomTag.ModalitiesInStudy);
        }
    }
}
