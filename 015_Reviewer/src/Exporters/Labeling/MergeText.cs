using System;
using System.Collections.Generic;
using System.Text;

using Reviewer.Common.IOD;
using Reviewer.Formatting;
using Reviewer.Localization;

using LorbeRio.Common.Lib.DataElement;

namespace Reviewer.Labeling
{
    /// <summary>
    /// Builds the merge data that fills a disc label's fields: a header line of field names and one
    /// line of values, tab separated. The fields are the disc's (type, serial number, encryption)
    /// then eleven per study, keyed with a 1-based study index, as for the Sony UP-B label.
    /// </summary>
    public static class MergeText
    {
        public static string CreateMergeText(List<ReviewerStudy> studies, string discType, string serialNumber, bool encrypted)
        {
            List<string> names = new List<string>();
            List<string> values = new List<string>();

            names.Add("DiscType"); values.Add(discType);
            names.Add("SerialNumber"); values.Add(serialNumber);
            names.Add("Encrypted"); values.Add(encrypted ? "Y" : "N");
            names.Add("NoOfStudies"); values.Add(studies.Count.ToString());

            for (int i = 0; i < studies.Count; i++)
            {
                ReviewerStudy study = studies[i];
                string index = (i + 1).ToString();
                var patient = study.Patient;

                names.Add("Patient" + index); values.Add(patient == null ? string.Empty : DicomFormatter.FormatPersonName(patient.GetPatientsName()));
                names.Add("PatientID" + index); values.Add(patient == null ? string.Empty : patient.GetPatientID());
                names.Add("Sex" + index); values.Add(patient == null ? string.Empty : patient.GetPatientsSex());
                names.Add("DOB" + index); values.Add(patient == null ? string.Empty : patient.GetPatientsBirthDate().Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern));
                names.Add("StudyID" + index); values.Add(study.GetFirst_StudyID(""));
                names.Add("Date" + index); values.Add(study.GetFirst_StudyDate(new DicomDateTime()).Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern));
                names.Add("Time" + index); values.Add(DicomFormatter.FormatTime(study.GetFirst_StudyTime(new DicomDateTime())));
                names.Add("Desc" + index); values.Add(study.GetFirst_StudyDescription(""));
                names.Add("AccessNo" + index); values.Add(Convert.ToString(study.AccessionNumber));
                names.Add("Mod" + index); values.Add(study.DetermineStudyModality());
                names.Add("RefPhysName" + index); values.Add(DicomFormatter.FormatPersonName(study.GetFirst_ReferringPhysiciansName(new PersonName())));
            }

            StringBuilder text = new StringBuilder();
            text.AppendLine(string.Join("\t", names.ToArray()));
            text.AppendLine(string.Join("\t", values.ConvertAll(v => (v ?? string.Empty).Replace('\t', ' ')).ToArray()));
            return text.ToString();
        }
    }
}
