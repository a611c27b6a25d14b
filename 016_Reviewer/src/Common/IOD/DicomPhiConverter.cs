using System.IO;
using LorbeRio.Common.Lib.DataElement;

namespace Reviewer.Common.IOD
{
    /// <summary>
    /// Turns the study and series that a PHI provider returns into Reviewer study objects.
    /// </summary>
    public static class DicomPhiConverter
    {
        /// <summary>
        /// The study and patient come from the study's sample data set; series that do not
        /// convert are left out.
        /// </summary>
        public static ReviewerStudy Convert(Pririren.PHI.Dicom.Study study)
        {
            ReviewerStudy reviewerStudy = new ReviewerStudy();
            Sequence sample = study.SampleSequence;
            if (sample != null)
            {
                reviewerStudy.Read(sample);
                reviewerStudy.Patient = new ReviewerPatient();
                reviewerStudy.Patient.Read(sample);
            }

            foreach (Pririren.PHI.Dicom.Series series in study.Series)
            {
                ReviewerSeries reviewerSeries = Convert(series);
                if (reviewerSeries != null)
                {
                    reviewerStudy.Series.Add(reviewerSeries);
                }
            }

            return reviewerStudy;
        }

        /// <summary>
        /// Null for a series without data. Instances keep their data set and, when it exists,
        /// their file; an instance read only from its file gets the series' sample data set.
        /// </summary>
        public static ReviewerSeries Convert(Pririren.PHI.Dicom.Series series)
        {
            Sequence sample = series.SampleSequence;
            if (sample == null)
            {
                return null;
            }

            ReviewerSeries reviewerSeries = new ReviewerSeries();
            reviewerSeries.Read(sample);

            foreach (Pririren.PHI.Dicom.Instance instance in series.Instances)
            {
                ReviewerInstance reviewerInstance = new ReviewerInstance();
                reviewerInstance.Read(instance.Sequence ?? sample);
                reviewerInstance.Sequence = instance.Sequence;
                if (!string.IsNullOrEmpty(instance.AssociatedFile) && File.Exists(instance.AssociatedFile))
                {
                    reviewerInstance.SetDataPath(instance.AssociatedFile);
                }
                reviewerSeries.Instances.Add(reviewerInstance);
            }
            reviewerSeries.Instances.Sort();

            return reviewerSeries;
        }
    }
}
