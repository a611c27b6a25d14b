using System.Collections.Generic;
using System.Windows.Forms;

using Reviewer.Common.IOD;
using Reviewer.Configuration.User;

namespace Reviewer.ExportContentPages
{
    /// <summary>
    /// The "studies to export" choice shared by the folder, removable disk and disc pages: four
    /// radio buttons, and the list of studies that the checked one stands for (partial studies
    /// for selected series or instances, as RemovableDiskJpegExportContentPage builds them).
    /// </summary>
    internal class StudiesToExportSelection
    {
        public StudiesToExportSelection(Control parent, int top, List<ReviewerStudy> studies, List<ReviewerStudy> selectedStudies,
            List<ReviewerSeries> selectedSeries, List<ReviewerInstance> selectedInstances, StudiesToExport saved)
        {
            this.studies = studies;
            this.selectedStudies = selectedStudies;
            this.selectedSeries = selectedSeries;
            this.selectedInstances = selectedInstances;

            GroupBox group = new GroupBox() { Text = "Studies to export", Left = 8, Top = top, Width = 300, Height = 112 };
            allStudiesRadioButton = new RadioButton() { Text = "All studies", Left = 12, Top = 18, Width = 270, Checked = true };
            selectedStudiesRadioButton = new RadioButton() { Text = "Selected studies", Left = 12, Top = 40, Width = 270 };
            selectedSeriesRadioButton = new RadioButton() { Text = "Selected series", Left = 12, Top = 62, Width = 270 };
            selectedInstancesRadioButton = new RadioButton() { Text = "Selected images", Left = 12, Top = 84, Width = 270 };
            group.Controls.AddRange(new Control[] { allStudiesRadioButton, selectedStudiesRadioButton, selectedSeriesRadioButton, selectedInstancesRadioButton });
            parent.Controls.Add(group);

            selectedStudiesRadioButton.Enabled = selectedStudies.Count > 0;
            selectedSeriesRadioButton.Enabled = selectedSeries.Count > 0;
            selectedInstancesRadioButton.Enabled = selectedInstances.Count > 0;

            // The saved choice applies only if its button is enabled.
            if (saved == StudiesToExport.SelectedStudies && selectedStudiesRadioButton.Enabled)
                selectedStudiesRadioButton.Checked = true;
            else if (saved == StudiesToExport.SelectedSeries && selectedSeriesRadioButton.Enabled)
                selectedSeriesRadioButton.Checked = true;
            else if (saved == StudiesToExport.SelectedInstances && selectedInstancesRadioButton.Enabled)
                selectedInstancesRadioButton.Checked = true;
        }

        public StudiesToExport Choice
        {
            get
            {
                if (selectedStudiesRadioButton.Checked)
                    return StudiesToExport.SelectedStudies;
                if (selectedSeriesRadioButton.Checked)
                    return StudiesToExport.SelectedSeries;
                if (selectedInstancesRadioButton.Checked)
                    return StudiesToExport.SelectedInstances;
                return StudiesToExport.AllStudies;
            }
        }

        public List<ReviewerStudy> GetStudies()
        {
            switch (Choice)
            {
                case StudiesToExport.SelectedStudies:
                    return selectedStudies;
                case StudiesToExport.SelectedSeries:
                {
                    List<ReviewerStudy> studyList = new List<ReviewerStudy>();
                    ReviewerStudy study = new ReviewerStudy();
                    foreach (ReviewerSeries series in selectedSeries)
                    {
                        if (study.Series.Count == 0 && series.Instances.Count > 0)
                        {
                            study.Read(series.Instances[0].DicomMsg);
                            study.Patient = new ReviewerPatient();
                            study.Patient.Read(series.Instances[0].DicomMsg);
                        }
                        study.Series.Add(series);
                    }
                    if (study.Series.Count > 0)
                        studyList.Add(study);
                    return studyList;
                }
                case StudiesToExport.SelectedInstances:
                {
                    List<ReviewerStudy> studyList = new List<ReviewerStudy>();
                    ReviewerStudy study = new ReviewerStudy();
                    ReviewerSeries series = new ReviewerSeries();
                    foreach (ReviewerInstance instance in selectedInstances)
                    {
                        if (series.Instances.Count == 0)
                        {
                            series.Read(instance.DicomMsg);
                            study.Read(instance.DicomMsg);
                            study.Patient = new ReviewerPatient();
                            study.Patient.Read(instance.DicomMsg);
                        }
                        series.Instances.Add(instance);
                    }
                    study.Series.Add(series);
                    studyList.Add(study);
                    return studyList;
                }
                default:
                    return studies;
            }
        }

        private readonly List<ReviewerStudy> studies;
        private readonly List<ReviewerStudy> selectedStudies;
        private readonly List<ReviewerSeries> selectedSeries;
        private readonly List<ReviewerInstance> selectedInstances;
        private readonly RadioButton allStudiesRadioButton;
        private readonly RadioButton selectedStudiesRadioButton;
        private readonly RadioButton selectedSeriesRadioButton;
        private readonly RadioButton selectedInstancesRadioButton;
    }
}
