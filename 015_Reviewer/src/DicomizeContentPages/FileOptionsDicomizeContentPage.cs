/*
 * Lets the user choose whether imported content becomes a new study or a new series added to one
 * of the studies passed in. On load, the radio buttons are preset from the import option saved in
 * the user configuration. Then updateDisplay fills the combo box with DescribedStudy labels and
 * settles the final choice, and only after that is the combo's selection handler attached. Callers
 * read the outcome through GetSelectedImportOption and GetSelectedStudy, which both depend on
 * which radio button is checked.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using LorbeRio.Common.Lib.IOD.Module;
using Reviewer.Common.IOD;
using Reviewer.Controls;
using Reviewer.Configuration;
using Reviewer.DataStructure;

namespace Reviewer.DicomizeContentPages
{
    public class FileOptionsDicomizeContentPage : UserControl
    {
        /// <summary>
        /// Studies given at construction and read on each load; their count decides whether the
        /// existing-study option is offered.
        /// </summary>
        private List<ReviewerStudy> selectedStudies;
        /// <summary>
        /// Rebuilt by updateDisplay with one entry per selected study, in the same order, and used
        /// as the combo box data source.
        /// </summary>
        private DescribedStudy[] describedStudies;
        private System.ComponentModel.IContainer components;
        private GroupBox importOptionsGroupBox;
        private ReviewerRadioButton newStudyReviewerRadioButton;
        private ReviewerRadioButton newSeriesForStudyReviewerRadioButton;
        private ReviewerComboBox selectedStudyReviewerComboBox;

        public FileOptionsDicomizeContentPage(List<ReviewerStudy> selectedStudies)
        {
            InitializeComponent();
            this.selectedStudies = selectedStudies;
        }

        /// <summary>
        /// Runs after the saved option has been applied and overrides it: with no studies the
        /// existing-study controls are disabled and New study is forced, otherwise New series is
        /// checked even if the saved option was NEW_STUDY.
        /// </summary>
        private void updateDisplay()
        {
            if (selectedStudies.Count < 1)
            {
                selectedStudyReviewerComboBox.Enabled = false;
                newSeriesForStudyReviewerRadioButton.Checked = false;
                newSeriesForStudyReviewerRadioButton.Enabled = false;
            }
            else
            {
                describedStudies = new DescribedStudy[selectedStudies.Count];
                for (int i = 0; i < selectedStudies.Count; i++)
                {
                    // Label rules, for example: accession "A12" and description "Chest" give "A12
                    // - Chest"; with no description it is "A12"; with no accession it is the
                    // description alone, which may be empty.
                    if (selectedStudies[i].GetFirst_AccessionNumber(string.Empty).Length > 0 && selectedStudies[i].GetFirst_StudyDescription(string.Empty).Length > 0)
                        describedStudies[i] = new DescribedStudy(selectedStudies[i].GetFirst_AccessionNumber(string.Empty) + " - " + selectedStudies[i].GetFirst_StudyDescription(string.Empty), selectedStudies[i]);
                    else if (selectedStudies[i].GetFirst_AccessionNumber(string.Empty).Length > 0)
                        describedStudies[i] = new DescribedStudy(selectedStudies[i].GetFirst_AccessionNumber(string.Empty), selectedStudies[i]);
                    else
                        describedStudies[i] = new DescribedStudy(selectedStudies[i].GetFirst_StudyDescription(string.Empty), selectedStudies[i]);
                }

                selectedStudyReviewerComboBox.DataSource = describedStudies;
                selectedStudyReviewerComboBox.DisplayMember = "Description";
                // Binding the value to the Study property makes SelectedValue return the
                // ReviewerStudy itself, which GetSelectedStudy casts back.
                selectedStudyReviewerComboBox.ValueMember = "Study"; 
                selectedStudyReviewerComboBox.SelectedIndex = 0;
            }

            if (selectedStudies.Count == 0)
            {
                newStudyReviewerRadioButton.Checked = true;
                return;
            }

            newSeriesForStudyReviewerRadioButton.Checked = true;
        }

        private void FileOptionsDicomizeContentPage_Load(object sender, EventArgs e)
        {
            switch (ConfigurationManager.UserConfig.DicomizeFormConfig.ImportOption)
            {
                case ImportOption.NEW_STUDY:
                    {
                        this.newStudyReviewerRadioButton.Checked = true;
                        break;
                    }
                case ImportOption.NEW_SERIES_EXISTING_STUDY:
                    {
                        this.newSeriesForStudyReviewerRadioButton.Checked = true;
                        break;
                    }
                default:
                    {
                        this.newSeriesForStudyReviewerRadioButton.Checked = true;
                        break;
                    }
            }

            updateDisplay();
            // Attached after updateDisplay, so setting SelectedIndex while filling the list does
            // not reach this handler.
            this.selectedStudyReviewerComboBox.SelectedIndexChanged += new EventHandler(selectedStudyReviewerComboBox_SelectedIndexChanged);
        }

        public ImportOption GetSelectedImportOption()
        {
            if (this.newSeriesForStudyReviewerRadioButton.Checked == true)
            {
                return ImportOption.NEW_SERIES_EXISTING_STUDY;
            }
            else
            {
                return ImportOption.NEW_STUDY;
            }
        }

        /// <summary>
        /// Returns the study picked in the combo box when a new series is chosen, otherwise a
        /// freshly created ReviewerStudy.
        /// </summary>
        public ReviewerStudy GetSelectedStudy()
        {
            if (this.newSeriesForStudyReviewerRadioButton.Checked == true)
            {
                return (ReviewerStudy)this.selectedStudyReviewerComboBox.SelectedValue;
            }
            else
            {
                return new ReviewerStudy();
            }
        }

        /// <summary>
        /// Picking a study implies adding a new series to it, so the matching radio button is
        /// selected.
        /// </summary>
        private void selectedStudyReviewerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            newSeriesForStudyReviewerRadioButton.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.importOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.selectedStudyReviewerComboBox = new Reviewer.Controls.ReviewerComboBox(this.components);
            this.newSeriesForStudyReviewerRadioButton = new Reviewer.Controls.ReviewerRadioButton();
            this.newStudyReviewerRadioButton = new Reviewer.Controls.ReviewerRadioButton();
            this.importOptionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // importOptionsGroupBox
            // 
            this.importOptionsGroupBox.Controls.Add(this.selectedStudyReviewerComboBox);
            this.importOptionsGroupBox.Controls.Add(this.newSeriesForStudyReviewerRadioButton);
            this.importOptionsGroupBox.Controls.Add(this.newStudyReviewerRadioButton);
            this.importOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.importOptionsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importOptionsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.importOptionsGroupBox.Name = "importOptionsGroupBox";
            this.importOptionsGroupBox.Size = new System.Drawing.Size(612, 78);
            this.importOptionsGroupBox.TabIndex = 0;
            this.importOptionsGroupBox.TabStop = false;
            this.importOptionsGroupBox.Text = "Import Options";
            // 
            // selectedStudyReviewerComboBox
            // 
            this.selectedStudyReviewerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectedStudyReviewerComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedStudyReviewerComboBox.FormattingEnabled = true;
            this.selectedStudyReviewerComboBox.Location = new System.Drawing.Point(144, 43);
            this.selectedStudyReviewerComboBox.Name = "selectedStudyReviewerComboBox";
            this.selectedStudyReviewerComboBox.Size = new System.Drawing.Size(462, 21);
            this.selectedStudyReviewerComboBox.TabIndex = 2;
            // 
            // newSeriesForStudyReviewerRadioButton
            // 
            this.newSeriesForStudyReviewerRadioButton.AutoSize = true;
            this.newSeriesForStudyReviewerRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newSeriesForStudyReviewerRadioButton.Location = new System.Drawing.Point(7, 43);
            this.newSeriesForStudyReviewerRadioButton.Name = "newSeriesForStudyReviewerRadioButton";
            this.newSeriesForStudyReviewerRadioButton.Size = new System.Drawing.Size(120, 17);
            this.newSeriesForStudyReviewerRadioButton.TabIndex = 1;
            this.newSeriesForStudyReviewerRadioButton.Text = "New series for study";
            this.newSeriesForStudyReviewerRadioButton.UseVisualStyleBackColor = true;
            // 
            // newStudyReviewerRadioButton
            // 
            this.newStudyReviewerRadioButton.AutoSize = true;
            this.newStudyReviewerRadioButton.Checked = true;
            this.newStudyReviewerRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newStudyReviewerRadioButton.Location = new System.Drawing.Point(7, 20);
            this.newStudyReviewerRadioButton.Name = "newStudyReviewerRadioButton";
            this.newStudyReviewerRadioButton.Size = new System.Drawing.Size(75, 17);
            this.newStudyReviewerRadioButton.TabIndex = 0;
            this.newStudyReviewerRadioButton.TabStop = true;
            this.newStudyReviewerRadioButton.Text = "New study";
            this.newStudyReviewerRadioButton.UseVisualStyleBackColor = true;
            // 
            // FileOptionsDicomizeContentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.importOptionsGroupBox);
            this.Name = "FileOptionsDicomizeContentPage";
            this.Size = new System.Drawing.Size(612, 477);
            this.Load += new System.EventHandler(this.FileOptionsDicomizeContentPage_Load);
            this.importOptionsGroupBox.ResumeLayout(false);
            this.importOptionsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Pairs a display label with its study for combo box binding; the property names must stay
    /// Description and Study because updateDisplay binds to them by string.
    /// </summary>
    public class DescribedStudy
    {
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private ReviewerStudy _study;
        public ReviewerStudy Study
        {
            get { return _study; }
            set { _study = value; }
        }
        /// <summary>
        /// Gives an empty label and a new, empty study.
        /// </summary>
        public DescribedStudy()
        {
            this.Description = string.Empty;
            this.Study = new ReviewerStudy();
        }
        public DescribedStudy(string description, ReviewerStudy study)
        {
            this.Description = description;
            this.Study = study;
        }
    }
}
