using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using Reviewer.Common.IOD;
using Reviewer.Formatting;
using Reviewer.Helpers;

namespace Reviewer.Processors
{
    /// <summary>
    /// Writes what a patient disc shows before any DICOM viewer runs: jsPath (below tempDir), a
    /// script that sets patientInfo to the patients, studies and series of the disc, and one
    /// preview image per series, width pixels wide and at most height high, in tempDir/images.
    /// </summary>
    public class PatientFileProcessor : ProcessorBase
    {
        private readonly List<ReviewerStudy> studies;
        private readonly string tempDir;
        private readonly string jsPath;
        private readonly int width;
        private readonly int height;

        public PatientFileProcessor(List<ReviewerStudy> studies, string tempDir, string jsPath, int width = 512, int height = 512)
        {
            this.studies = studies;
            this.tempDir = tempDir;
            this.jsPath = jsPath;
            this.width = width;
            this.height = height;
        }

        protected override void process()
        {
            int count = studies.Sum(study => study.Series.Count);
            int done = 0;
            string imagesDir = Path.Combine(tempDir, "images");
            Directory.CreateDirectory(imagesDir);
            StringBuilder js = new StringBuilder("var patientInfo = [\n");

            foreach (ReviewerStudy study in studies)
            {
                PersonName name = study.Patient != null && study.Patient.PatientsName.Count > 0 ? study.Patient.PatientsName[0] : new PersonName();
                js.AppendFormat("  {{ patientName: {0}, patientId: {1}, studyDate: {2}, studyDescription: {3}, series: [\n",
                    quote(DicomFormatter.FormatPersonName(name)), quote(study.Patient != null ? study.Patient.GetPatientID() : string.Empty),
                    quote(study.StudyDate.Count > 0 ? DicomFormatter.FormatDate(study.StudyDate[0]) : string.Empty), quote(study.GetFirst_StudyDescription(string.Empty)));
                foreach (ReviewerSeries series in study.Series)
                {
                    if (cancelPending)
                        return;
                    string image = string.Empty;
                    using (Bitmap preview = series.Instances.Count > 0 ? ImageHelper.GetPreviewImage(series.Instances[0], width) : null)
                    {
                        if (preview != null)
                        {
                            image = string.Format("images/SE{0:D6}.jpg", ++done);
                            Rectangle crop = new Rectangle(0, 0, preview.Width, System.Math.Min(preview.Height, height));
                            using (Bitmap cropped = preview.Clone(crop, preview.PixelFormat))
                                cropped.Save(Path.Combine(tempDir, image), ImageFormat.Jpeg);
                        }
                        else
                            done++;
                    }
                    js.AppendFormat("    {{ modality: {0}, description: {1}, image: {2} }},\n",
                        quote(series.GetFirst_Modality(string.Empty)), quote(series.GetFirst_SeriesDescription(string.Empty)), quote(image));
                    progress(done, count, Localization.LocalizationHelper.GetString("WritingFile0Of1", done, count));
                }
                js.Append("  ] },\n");
            }
            js.Append("];\n");

            string path = Path.Combine(tempDir, jsPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, js.ToString(), Encoding.UTF8);
        }

        private static string quote(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
