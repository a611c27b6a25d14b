using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.SOP;
using Reviewer.Common.Conversion;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.DicomizeHelpers;

namespace Reviewer.DicomizeContentPages
{
    /// <summary>
    /// Last page of the dicomize wizard: the image and document files (JPEG, BMP, PNG, TIFF, text,
    /// PDF, ...) to add to Study as one new series, each with its thumbnail, and the series' modality and description.
    /// Each file's first page is converted as it is added (which refuses what no converter takes);
    /// the importer or exporter converts the whole file (Dicomizer). A preview writes that first
    /// page into a temporary folder that is deleted with the wizard.
    /// Scanning (TWAIN) needs a scanner device that this program has no driver for here, so the
    /// scan source is never opened and no scan is offered.
    /// </summary>
    public class FileNewSeriesDicomizeContentPage : UserControl
    {
        public delegate void ScanEventHandler(object sender, ScanEventArgs e);

        /// <summary>Raised when a scan starts and ends; the wizard blocks its buttons meanwhile.</summary>
#pragma warning disable 67
        public static event ScanEventHandler ScanEvent;
#pragma warning restore 67

        /// <summary>Set by the worklist query when the study comes from a worklist entry.</summary>
        public static bool FromWorklist;
        public static string WorklistModality;

        public FileNewSeriesDicomizeContentPage(DicomizeForm parentForm, FileContainerDicomizeContentPage container)
        {
            this.parentForm = parentForm;
            this.container = container;
            DirectoriesToDelete = new List<string>();
            InitializeComponent();

            foreach (string description in ConfigurationManager.AppConfig.DicomizeConfig.SeriesDescriptions)
                seriesDescriptionComboBox.Items.Add(description);
        }

        public List<string> DirectoriesToDelete { get; private set; }

        /// <summary>
        /// The study the new series is added to. An existing study is copied without its series, so
        /// only the new series is sent or stored.
        /// </summary>
        public ReviewerStudy Study
        {
            get
            {
                study.Series.Remove(series);
                if (files.Count > 0)
                {
                    series.Set_Modality(FileContainerDicomizeContentPage.Modality);
                    series.Set_SeriesDescription(seriesDescriptionComboBox.Text.Trim());
                    study.Series.Add(series);
                }
                return study;
            }
            set
            {
                study = value;
                if (study.Series.Count > 0)
                {
                    Sequence attributes = new Sequence();
                    value.Patient.Write(attributes);
                    value.Write(attributes);
                    study = new ReviewerStudy();
                    study.Read(attributes);
                    study.Patient = new ReviewerPatient();
                    study.Patient.Read(attributes);
                }
                series = new ReviewerSeries();
                series.Set_SeriesInstanceUID(Unique.CreateUniqueUID());
                series.Set_SeriesNumber((value.Series.Count + 1).ToString());
                series.Set_SeriesDate(new DicomDateTime(DateTime.Now));
                series.Set_SeriesTime(new DicomDateTime(DateTime.Now));
                files.Clear();
                fileListView.Items.Clear();
            }
        }

        /// <summary>No scan source is opened (see the class summary), so no scan starts and ScanEvent stays silent.</summary>
        public void InitializeTwain()
        {
        }

        public void CloseTwain()
        {
        }

        /// <summary>
        /// The worklist's modality when the study came from a worklist and the configuration says
        /// to use it, else the configured default modality.
        /// </summary>
        public void SetDefaultModalitySelection()
        {
            string modality = ConfigurationManager.AppConfig.DicomizeConfig.DefaultModality;
            if (FromWorklist && ConfigurationManager.AppConfig.DicomizeConfig.UseWorklistModality && !string.IsNullOrEmpty(WorklistModality))
                modality = WorklistModality;
            if (string.IsNullOrEmpty(modality))
                modality = FileContainerDicomizeContentPage.Modality;
            if (!modalityComboBox.Items.Contains(modality))
                modalityComboBox.Items.Add(modality);
            modalityComboBox.SelectedItem = modality;
        }

        /// <summary>Finish is possible once at least one file is added.</summary>
        public void SetNextButtonEnabled()
        {
            container.SetNextButtonEnabled(files.Count > 0);
        }

        /// <summary>
        /// Adds the files to the new series; a file of a type no converter takes is refused with a
        /// message.
        /// </summary>
        public void AddFiles(IEnumerable<string> paths)
        {
            foreach (string path in paths)
            {
                DicomizeReviewerInstance instance = new DicomizeReviewerInstance();
                using (FileConverter converter = ConverterFactory.Create(Path.GetExtension(path)))
                {
                    if (converter == null)
                    {
                        MessageBox.Show(this, string.Format("Cannot convert file {0}, unsupported type.", path));
                        continue;
                    }
                    // The first page, converted now, is what the preview shows.
                    try
                    {
                        instance.Sequence = converter.Convert(path, 0, null, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, string.Format("Cannot convert file {0}: {1}", path, ex.Message));
                        continue;
                    }
                }
                instance.SourcePath = path;
                // The file's thumbnail; its modification history is what the preview shows the image with and the Dicomizer applies.
                LocalThumbnailItem thumbnail = LocalThumbnailItem.Create(instance, instance.Sequence, thumbnailImageList.ImageSize.Width, thumbnailImageList.ImageSize.Height);
                instance.ImageModificationHistory = thumbnail.ImageModificationHistory;
                thumbnailImageList.Images.Add(thumbnail.Image);
                files.Add(instance);
                series.Instances.Add(instance);
                fileListView.Items.Add(new ListViewItem(Path.GetFileName(path), thumbnailImageList.Images.Count - 1) { Tag = instance });
            }
            SetNextButtonEnabled();
        }

        private void InitializeComponent()
        {
            modalityComboBox = new ComboBox() { Name = "modalityComboBox", Left = 140, Top = 8, Width = 80 };
            modalityComboBox.Items.AddRange(new object[] { "OT", "SC", "DOC", "XC", "ES", "US", "CR", "DX" });
            seriesDescriptionComboBox = new ComboBox() { Name = "seriesDescriptionComboBox", Left = 140, Top = 34, Width = 200 };
            thumbnailImageList = new ImageList() { ImageSize = new System.Drawing.Size(64, 64), ColorDepth = ColorDepth.Depth24Bit };
            fileListView = new ListView() { Name = "fileListView", Left = 8, Top = 62, Width = 332, Height = 150, View = View.LargeIcon, LargeImageList = thumbnailImageList, MultiSelect = true };
            addButton = new Button() { Name = "addButton", Text = "Add files...", Left = 8, Top = 218, Width = 90 };
            removeButton = new Button() { Name = "removeButton", Text = "Remove", Left = 104, Top = 218, Width = 75 };
            previewButton = new Button() { Name = "previewButton", Text = "Preview", Left = 185, Top = 218, Width = 75 };

            modalityComboBox.TextChanged += new EventHandler(modalityComboBox_TextChanged);
            addButton.Click += new EventHandler(addButton_Click);
            removeButton.Click += new EventHandler(removeButton_Click);
            previewButton.Click += new EventHandler(previewButton_Click);
            fileListView.DoubleClick += new EventHandler(previewButton_Click);

            Controls.Add(new Label() { Text = "Modality", Left = 8, Top = 11, Width = 128 });
            Controls.Add(new Label() { Text = "Series description", Left = 8, Top = 37, Width = 128 });
            Controls.AddRange(new Control[] { modalityComboBox, seriesDescriptionComboBox, fileListView, addButton, removeButton, previewButton });
            Name = "FileNewSeriesDicomizeContentPage";
            Size = new System.Drawing.Size(350, 250);
        }

        private void modalityComboBox_TextChanged(object sender, EventArgs e)
        {
            if (modalityComboBox.Text.Trim().Length > 0)
                FileContainerDicomizeContentPage.Modality = modalityComboBox.Text.Trim();
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Filter = "Images and documents|*.jpg;*.jpeg;*.jfif;*.bmp;*.png;*.gif;*.tif;*.jp2;*.txt;*.pdf;*.doc;*.rtf|All files|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    AddFiles(dialog.FileNames);
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in fileListView.SelectedItems)
            {
                files.Remove((DicomizeReviewerInstance)item.Tag);
                series.Instances.Remove((DicomizeReviewerInstance)item.Tag);
                fileListView.Items.Remove(item);
            }
            SetNextButtonEnabled();
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            if (fileListView.SelectedItems.Count < 1)
                return;

            DicomizeReviewerInstance instance = (DicomizeReviewerInstance)fileListView.SelectedItems[0].Tag;
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(directory);
            DirectoriesToDelete.Add(directory);

            // The preview draws the file as soon as it is registered with an instance whose path is set.
            try
            {
                string path = Path.Combine(directory, "preview.dcm");
                // A Part 10 file needs the SOP class and instance, which the Dicomizer gives only on Finish.
                instance.Sequence.Add(new UI(DicomTag.SOPClassUID, SOPClassUID.SOPSecondaryCaptureImageStorage), Sequence.DupFlag.Ignore);
                instance.Sequence.Add(new UI(DicomTag.SOPInstanceUID, Unique.CreateUniqueUID()), Sequence.DupFlag.Ignore);
                DicomUtility.WriteSequenceToPart10File(path, instance.Sequence);
                instance.SetDataPath(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            using (ImagePreviewForm preview = new ImagePreviewForm(instance))
                preview.ShowDialog(this);
        }

        private DicomizeForm parentForm;
        private FileContainerDicomizeContentPage container;
        private ReviewerStudy study = new ReviewerStudy();
        private ReviewerSeries series = new ReviewerSeries();
        private List<DicomizeReviewerInstance> files = new List<DicomizeReviewerInstance>();
        private ComboBox modalityComboBox;
        private ComboBox seriesDescriptionComboBox;
        private ListView fileListView;
        private ImageList thumbnailImageList;
        private Button addButton;
        private Button removeButton;
        private Button previewButton;
    }
}
