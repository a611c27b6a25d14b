/*
 * Collects export choices for sending studies to an ELDETEC inbox: which studies, series or
 * instances to send, and whether to re-identify them first. The user logs in with username and
 * password, which fills the inbox list; choosing an inbox enables the Export button. Export first
 * saves the choices to the user's export configuration, then builds the study list, optionally
 * re-identifies it, and hands an EldetecExporter to the owning ExportForm by setting its
 * DialogResult. On load, the saved choices are restored where the current selection allows them.
 */
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Configuration.User;
using Reviewer.Exporters;
using Reviewer.Localization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Lib = LorbeRio.Common.Lib;

namespace Reviewer.ExportContentPages
{
    public partial class EldetecExportContentPage : UserControl
    {
        /// <summary>
        /// Owning dialog; this page reports its outcome only by setting parentForm.Exporter and
        /// parentForm.DialogResult.
        /// </summary>
        ExportForm parentForm;
        /// <summary>
        /// The lists are kept as given, not copied; Load reads their Count, so none may be null.
        /// </summary>
        List<ReviewerStudy> studies;
        List<ReviewerStudy> selectedStudies;
        List<ReviewerSeries> selectedSeries;
        List<ReviewerInstance> selectedInstances;

        // General
        ExportConfiguration exportConfig;

         /// <summary>
         /// Only stores the arguments; radio button state is settled later in
         /// EldetecExportContentPage_Load, after the designer defaults (Selected Studies, Do Not
         /// Re-Identify) are applied.
         /// </summary>
         public EldetecExportContentPage(ExportForm parentForm,
                                     List<ReviewerStudy> studies,
                                     List<ReviewerStudy> selectedStudies,
                                     List<ReviewerSeries> selectedSeries,
                                     List<ReviewerInstance> selectedInstances)
        {
            InitializeComponent();
            this.parentForm = parentForm;
            this.studies = studies;
            this.selectedStudies = selectedStudies;
            this.selectedSeries = selectedSeries;
            this.selectedInstances = selectedInstances;
        }

        /// <summary>
        /// Runs after saveExportConfig. On success it sets an exporter and DialogResult.OK; on an
        /// empty list or a cancelled attributes dialog it returns without touching parentForm; on
        /// any exception it clears the exporter and sets Abort.
        /// </summary>
        private void export()
        {
            List<ReviewerStudy> exportStudies = null;
            try
            {
                if (this.allStudiesRadioButton.Checked)
                {
                    exportStudies = this.studies;
                }
                else if (this.selectedStudiesRadioButton.Checked)
                {
                    exportStudies = this.selectedStudies;
                }
                else if (this.selectedSeriesRadioButton.Checked)
                {
                    // All selected series go into one new study, whose study and patient
                    // attributes are read from the first instance of the first series that has
                    // any. Example: series A with 0 instances and B with 3 gives attributes from
                    // B's first instance, and both A and B are added.
                    bool firstFile = true;
                    exportStudies = new List<ReviewerStudy>();
                    ReviewerStudy s = new ReviewerStudy();
                    foreach (ReviewerSeries ser in this.selectedSeries)
                    {
                        if (firstFile && ser.Instances.Count > 0)
                        {
                            DicomUtility du = new DicomUtility();
                            Lib.DataElement.Sequence sq = du.GetSequenceFromPart10File(ser.Instances[0], Lib.DicomStreams.DicomReadMode.Normal);
                            firstFile = false;
                            s.Read(sq);
                            s.Patient = new ReviewerPatient();
                            s.Patient.Read(sq);
                        }
                        s.Series.Add(ser);
                    }
                    exportStudies.Add(s);
                }
                else if (this.selectedInstancesRadioButton.Checked)
                {
                    // All selected instances go into one new series inside one new study; series,
                    // study and patient attributes all come from the first instance's file.
                    bool firstFile = true;
                    exportStudies = new List<ReviewerStudy>();
                    ReviewerStudy s = new ReviewerStudy();
                    ReviewerSeries ser = new ReviewerSeries();
                    foreach (ReviewerInstance inst in this.selectedInstances)
                    {
                        if (firstFile)
                        {
                            DicomUtility du = new DicomUtility();
                            Lib.DataElement.Sequence sq = du.GetSequenceFromPart10File(inst, Lib.DicomStreams.DicomReadMode.Normal);
                            firstFile = false;
                            ser.Read(sq);
                            s.Read(sq);
                            s.Patient = new ReviewerPatient();
                            s.Patient.Read(sq);
                        }

                        ser.Instances.Add(inst);
                    }
                    s.Series.Add(ser);
                    exportStudies.Add(s);
                }

                // An empty list ends the export with only a warning trace, so the dialog stays
                // open with no exporter set.
                if (exportStudies == null || exportStudies.Count == 0)
                {
                    ApplicationTracer.WriteFormatted(TraceLevel.Warning, "EldetecExport: no studies to export");
                    return;
                }

                // Sorting happens before re-identification, so the attributes dialog and
                // OriginalAttributesCreator both see the studies in this order.
                exportStudies.Sort();

                List<Lib.DataElement.SQ> originalAttributeSeqs = null;
                if (this.manualAnonRadioButton.Checked)
                {
                    // The manual path shows a modal dialog; anything but OK, or OK with no Result,
                    // abandons the export.
                    using(origStudyDateTextBox anonForm = new origStudyDateTextBox(exportStudies))
                    {
                        anonForm.ShowDialog(this);
                        if (anonForm.DialogResult != DialogResult.OK)
                        {
                            return;
                        }
                        if(anonForm.Result == null)
                        {
                            return;
                        }

                        List<ReviewerStudy> anonStudyResult = anonForm.Result;
                        // Original attribute sequences are built by comparing the studies before
                        // and after editing, so this runs before exportStudies is replaced.
                        if(anonForm.SaveOriginalAttributes)
                        {
                            originalAttributeSeqs = OriginalAttributesCreator.GetOriginalAttributeSequences(exportStudies, anonStudyResult);
                        }
                        exportStudies = anonStudyResult;
                    }
                }
                else if (autoAnonRadioButton.Checked)
                {
                    // The automatic path replaces the list with the anonymizer's output and never
                    // builds original attribute sequences.
                    AutoAnonymizer anon = new AutoAnonymizer();
                    exportStudies = anon.Anonymize(exportStudies);
                }


                // The inbox comes from the combo's selected presenter; the Export button is only
                // enabled while an item is selected.
                parentForm.Exporter = new EldetecExporter(exportStudies, this.eldetecUsernameTextBox.Text, this.eldetecPasswordTextBox.Text, (this.eldetecInboxComboBox.SelectedItem as LifeImageBoxPresenter).LifeImageBox, originalAttributeSeqs);
                parentForm.DialogResult = DialogResult.OK;
                
            }
            catch (Exception ex)
            {
                parentForm.Exporter = null;
                parentForm.DialogResult = DialogResult.Abort;
                ApplicationTracer.WriteFormatted(TraceLevel.Error, ex);
            }
        }
        /// <summary>
        /// Resets the inbox list to its pre-login state and disables Export, so an export can only
        /// run against boxes from the latest successful login.
        /// </summary>
        private void ClearAndDisableEldetecInboxComboBox()
        {
            this.eldetecInboxComboBox.Items.Clear();
            this.eldetecInboxComboBox.SelectedIndex = -1;
            this.eldetecInboxComboBox.Text = String.Empty;
            this.eldetecInboxComboBox.Enabled = false;
            this.exportButton.Enabled = false;
        }
        /// <summary>
        /// Writes the current radio choices and inbox text into the shared user export
        /// configuration and saves it. Any exception is caught and dropped, so export continues
        /// even if saving fails. The inbox is stored as the presenter's display text and only when
        /// one is selected.
        /// </summary>
        private void saveExportConfig()
        {
            try
            {
                exportConfig = ConfigurationManager.UserConfig.ExportConfig;
                if (this.allStudiesRadioButton.Checked)
                {
                    exportConfig.Eldetec.StudiesToExport = StudiesToExport.AllStudies;
                }
                else if (this.selectedStudiesRadioButton.Checked)
                {
                    exportConfig.Eldetec.StudiesToExport = StudiesToExport.SelectedStudies;
                }
                else if (this.selectedSeriesRadioButton.Checked)
                {
                    exportConfig.Eldetec.StudiesToExport = StudiesToExport.SelectedSeries;
                }
                else if (this.selectedInstancesRadioButton.Checked)
                {
                    exportConfig.Eldetec.StudiesToExport = StudiesToExport.SelectedInstances;
                }

                if (this.noAnonRadioButton.Checked)
                {
                    exportConfig.Eldetec.Reidentification = Reidentification.None;
                }
                else if (this.manualAnonRadioButton.Checked)
                {
                    exportConfig.Eldetec.Reidentification = Reidentification.Manual;
                }
                else if(this.autoAnonRadioButton.Checked)
                {
                    exportConfig.Eldetec.Reidentification = Reidentification.Automatic;
                }

                if(this.eldetecInboxComboBox.SelectedItem != null)
                {
                    this.exportConfig.Eldetec.Inbox = this.eldetecInboxComboBox.SelectedItem.ToString();
                }
                exportConfig.Save();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The manual option opens a further dialog before exporting, so the button reads "Next…"
        /// there and "Export" for the other two options.
        /// </summary>
        private void updateExportButton()
        {
            if(noAnonRadioButton.Checked)
            {
                exportButton.Text = LocalizationHelper.GetString("Export");
            }
            else if (autoAnonRadioButton.Checked)
            {
                exportButton.Text = LocalizationHelper.GetString("Export");
            }
            else
            {
                exportButton.Text = LocalizationHelper.GetString("NextEllipsis");
            }
        }
        #region Event Handlers
        /// <summary>
        /// Options whose selection is empty are disabled first. The saved choice is then applied
        /// only if its option is still enabled; otherwise the designer default stays, or All
        /// Studies when no studies are selected.
        /// </summary>
        private void EldetecExportContentPage_Load(object sender, EventArgs e)
        {
            exportConfig = ConfigurationManager.UserConfig.ExportConfig;

            if(this.selectedStudies.Count < 1)
            {
                this.allStudiesRadioButton.Checked = true;
                this.selectedStudiesRadioButton.Enabled = false;
            }

            if(this.selectedSeries.Count < 1)
            {
                this.selectedSeriesRadioButton.Enabled = false;
            }

            if(this.selectedInstances.Count < 1)
            {
                this.selectedInstancesRadioButton.Enabled = false;
            }

            if (this.exportConfig.Eldetec.StudiesToExport == StudiesToExport.AllStudies && this.allStudiesRadioButton.Enabled)
            {
                this.allStudiesRadioButton.Checked = true;
            }
            else if (this.exportConfig.Eldetec.StudiesToExport == StudiesToExport.SelectedStudies && this.selectedStudiesRadioButton.Enabled)
            {
                this.selectedStudiesRadioButton.Checked = true;
            }
            else if (this.exportConfig.Eldetec.StudiesToExport == StudiesToExport.SelectedSeries && this.selectedSeriesRadioButton.Enabled)
            {
                this.selectedSeriesRadioButton.Checked = true;
            }
            else if (this.exportConfig.Eldetec.StudiesToExport == StudiesToExport.SelectedInstances && this.selectedInstancesRadioButton.Enabled)
            {
                this.selectedInstancesRadioButton.Checked = true;
            }

            // An unrecognised saved value leaves the designer default, Do Not Re-Identify.
            if (this.exportConfig.Eldetec.Reidentification == Reidentification.Automatic)
            {
                this.autoAnonRadioButton.Checked = true;
            }
            else if (this.exportConfig.Eldetec.Reidentification == Reidentification.Manual)
            {
                this.manualAnonRadioButton.Checked = true;
            }
            else if (this.exportConfig.Eldetec.Reidentification == Reidentification.None)
            {
                this.noAnonRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// Logs in, lists the boxes open for upload, then logs out; only the box objects are kept
        /// for the exporter. Errors of any type other than LifeImageClientException are not caught
        /// here.
        /// </summary>
        private void eldetecLoginButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (new AutoCursor(this))
                {
                    string lifeImageBaseUrl = ConfigurationManager.AppConfig.EldetecConfig.BaseUrl;
                    // Normalises the base address so it ends in a slash, e.g. "x/api" becomes
                    // "x/api/".
                    if (!lifeImageBaseUrl.EndsWith("/"))
                    {
                        lifeImageBaseUrl += "/";
                    }

                    LifeImage.Client.LifeImageHttpClient lifeClient = new LifeImage.Client.LifeImageHttpClient(lifeImageBaseUrl, ConfigurationManager.AppConfig.EldetecConfig.RequestTimeout);
                    LifeImage.Client.SecurityContext ctx = lifeClient.Login(eldetecUsernameTextBox.Text, eldetecPasswordTextBox.Text);

                    // A null security context is treated as a failed login and leaves the current
                    // inbox list unchanged.
                    if (ctx == null)
                    {
                        MessageBox.Show(this, "Not logged in");
                        return;
                    }


                    // Cleared only after a successful login, so a failed attempt keeps the earlier
                    // list.
                    ClearAndDisableEldetecInboxComboBox();


                    System.Collections.IList boxes = lifeClient.GetBoxesForUpload(ctx);

                    if (boxes != null && boxes.Count > 0)
                    {
                        foreach (Object box in boxes)
                        {
                            eldetecInboxComboBox.Items.Add(new LifeImageBoxPresenter(box as LifeImage.Client.LifeImageBox));
                        }

                        // Selecting index 0 raises SelectedIndexChanged, which is what enables the
                        // Export button; if no boxes come back, Export stays disabled.
                        eldetecInboxComboBox.SelectedIndex = 0;
                        eldetecInboxComboBox.Enabled = true;
                    }

                    lifeClient.Logout(ctx);
                }
            }
            catch (LifeImage.Client.LifeImageClientException ex)
            {
                MessageBox.Show(this, ex.Message, "Login Failed");
            }
        }
        /// <summary>
        /// Settings are saved before exporting, so they persist even if the export then fails or is
        /// cancelled.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            this.saveExportConfig();
            this.export();
        }
        private void cancelButton_Click(object sender, EventArgs e)
        {
            parentForm.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Any keystroke in the username box invalidates the boxes from the previous login.
        /// </summary>
        private void eldetecUsernameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.eldetecInboxComboBox.Enabled)
            {
                ClearAndDisableEldetecInboxComboBox();
            }
        }        

        private void eldetecPasswordTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the password box runs the login directly; any other key clears the inbox
            // list as a username change would.
            if(e.KeyChar == '\r')
            {
                eldetecLoginButton_Click(sender, e);
            }
            else if (this.eldetecInboxComboBox.Enabled)
            {
                ClearAndDisableEldetecInboxComboBox();
            }
        }
        /// <summary>
        /// SelectedIndex is -1 after ClearAndDisableEldetecInboxComboBox, which disables Export.
        /// </summary>
        private void eldetecInboxComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.exportButton.Enabled = this.eldetecInboxComboBox.SelectedIndex >= 0;
        }
        /// <summary>
        /// Shared by all three re-identification buttons; it runs for both the button being
        /// unchecked and the one being checked, and the last call sees the final state.
        /// </summary>
        private void anonRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            updateExportButton();
        }
        #endregion

        /// <summary>
        /// Wraps a box so the combo shows a readable name while keeping the box object for the
        /// exporter; the combo sorts by this text.
        /// </summary>
        private class LifeImageBoxPresenter
        {
            public LifeImage.Client.LifeImageBox LifeImageBox { get; set; }

            public LifeImageBoxPresenter(LifeImage.Client.LifeImageBox box)
            {
                LifeImageBox = box;
            }

            /// <summary>
            /// Appends a suffix by box type: a Group named "Radiology" shows "Radiology group
            /// InBox", a User named "Admin" shows "Admin's InBox", and any other type shows just
            /// the name.
            /// </summary>
            public override string ToString()
            {
                string suffix = String.Empty;
                switch (LifeImageBox.Type)
                {
                    case LifeImage.Client.LifeImageBox.LIBoxType.DropBox:
                        suffix = " DropBox";
                        break;
                    case LifeImage.Client.LifeImageBox.LIBoxType.Group:
                        suffix = " group InBox";
                        break;
                    case LifeImage.Client.LifeImageBox.LIBoxType.User:
                        suffix = "'s InBox";
                        break;
                }
                return String.Format("{0}{1}", LifeImageBox.Name, suffix);
            }
        }
    }
}
