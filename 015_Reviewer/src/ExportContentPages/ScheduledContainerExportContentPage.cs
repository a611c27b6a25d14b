/*
 * Runs a two-step wizard inside the export form. The first step shows a worklist-selection
 * control; Next swaps in a peer-selection control and relabels the button Export, and Back swaps
 * the worklist control back in. On export it gathers the chosen worklist item, store peer, MPPS
 * peer and storage-commitment flag, builds the studies for the chosen scope, and stamps every
 * study and series with patient, study, request and performed-procedure-step attributes from the
 * worklist item. The result goes to the parent form as an exporter with DialogResult OK, or with a
 * null exporter and Abort if anything throws.
 */
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Localization;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using ScheduledProcedureStepModule = LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule;
using RequestedProcedureModule = LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule;
using GeneralSeriesModule = LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule;
using GeneralStudyModule = LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule;
using LorbeRio.Common.Lib.Misc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Reviewer.ExportContentPages
{
    /// <summary>
    /// Basic <see cref="UserControl"/> that provides simple organization for performing a Scheduled export by providing a control
    /// for selecting a Modality Work List peer and work list item, then a <see cref="ScheduledPeerSelectionExportContent"/> for configuring
    /// the export.
    /// </summary>
    /// <remarks>
    /// Scheduled export was virtually identical to an immediate export, so the previous code was shared.  The change to a separate
    /// forms of export for the same types of content prevented this sharing of code, so the code is being duplicated in here.
    /// </remarks>
    public class ScheduledContainerExportContentPage : UserControl
    {
        /// <summary>
        /// Receives the Exporter and DialogResult that end this page's work.
        /// </summary>
        private ExportForm parentForm;
        /// <summary>
        /// Every study offered for export, used unchanged when the AllStudies scope is chosen.
        /// </summary>
        private List<ReviewerStudy> studies;
        /// <summary>
        /// The three selections are the sources for the other scopes, and their counts are handed
        /// to the peer-selection control.
        /// </summary>
        private List<ReviewerStudy> selectedStudies;
        private List<ReviewerSeries> selectedSeries;
        private List<ReviewerInstance> selectedInstances;
        /// <summary>
        /// Built once in the constructor and re-added on Back, so the same instance, and whatever
        /// was chosen in it, survives moving between steps.
        /// </summary>
        private ScheduledWorklistSelectionExportContent scheduledWorklistSelectionContent;
        /// <summary>
        /// Second step, also built once and re-added by Next, so its choices persist between steps.
        /// </summary>
        private ScheduledPeerSelectionExportContent scheduledPeerSelectionContent;

        /// <summary>
        /// Gets or sets whether the export form should allow the export to continue.
        /// </summary>
        /// <value>true to enable the export button; false to disable</value>
        public bool NextButtonEnabled
        {
            // Reads and writes the Enabled state of the single button that reads Next on the first
            // step and Export on the second.
            get { return this.exportButton.Enabled; }
            set { this.exportButton.Enabled = value; }
        }

        /// <summary>
        /// Instantiates the basic <see cref="ScheduledContainerExportContentPage"/> and the 
        /// <see cref="ScheduledPeerSelectionExportContent"/>.
        /// </summary>
        public ScheduledContainerExportContentPage(
            ExportForm parentForm,
            List<ReviewerStudy> studies, 
            List<ReviewerStudy> selectedStudies,
            List<ReviewerSeries> selectedSeries, 
            List<ReviewerInstance> selectedInstances)
        {
            // Creates the buttons and panels before the child controls are built, so the button
            // behind NextButtonEnabled exists by the time they receive this page.
            this.InitializeComponent();
            this.parentForm = parentForm;
            this.studies = studies;
            this.selectedStudies = selectedStudies;
            this.selectedSeries = selectedSeries;
            this.selectedInstances = selectedInstances;
            this.scheduledWorklistSelectionContent = new ScheduledWorklistSelectionExportContent(this);
            this.scheduledWorklistSelectionContent.Dock = DockStyle.Fill;
            // Reads Count on all three selection lists, so none of them may be null.
            this.scheduledPeerSelectionContent = new ScheduledPeerSelectionExportContent(this, this.selectedStudies.Count, 
                                                                                         this.selectedSeries.Count, this.selectedInstances.Count);
            this.scheduledPeerSelectionContent.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Each missing choice shows a message and returns without setting the parent form's
        /// DialogResult, which leaves the page open so the user can correct it.
        /// </summary>
        void export()
        {
            DicomDeviceConfiguration sendPeer;
            DicomDeviceConfiguration workListPeer;
            DicomDeviceConfiguration mppsPeer;
            bool requestStorageCommitment;
            DicomUtility dicomUtility = new DicomUtility();

            try
            {
                workListPeer = this.scheduledWorklistSelectionContent.GetSelectedWorkListPeer();
                if (workListPeer == null)
                {
                    MessageBox.Show("Unable to export.  No worklist selected.");
                    return;
                }
                
                List<ReviewerStudy> studies = null;
                StudiesToExport studiesToExport;
                Sequence selectedWorklistSequence = this.scheduledWorklistSelectionContent.GetSelectedWorklistSequence();
                if (selectedWorklistSequence == null)
                {
                    MessageBox.Show("Unable to export.  No worklist item selected.");
                    return;
                }

                sendPeer = this.scheduledPeerSelectionContent.GetSelectedStorePeer();
                if (sendPeer == null)
                {
                    MessageBox.Show("Unable to export.  No destination selected.");
                    return;
                }

                // The study scope is the only choice read here without a null or message check.
                studiesToExport = scheduledPeerSelectionContent.GetSelectedStudySet();

                mppsPeer = scheduledPeerSelectionContent.GetMppsStorePeer();
                if (mppsPeer == null)
                {
                    MessageBox.Show("Unable to export.  No mpps peer selected.");
                    return;
                }

                requestStorageCommitment = scheduledPeerSelectionContent.GetStorageCommitRequired();

                // Picks the source of the studies by scope. A value matching none of the four
                // branches leaves studies null.
                if (studiesToExport == StudiesToExport.AllStudies)
                {
                    studies = this.studies;
                }
                else if (studiesToExport == StudiesToExport.SelectedStudies)
                {
                    studies = this.selectedStudies;
                }
                else if (studiesToExport == StudiesToExport.SelectedSeries)
                {
                    // All selected series go into one new study. Its study and patient attributes
                    // are read, without pixel data, from the first instance of the first series
                    // that has any. Example: series A with 0 instances, then B with 3, reads B's
                    // first instance, and A is still added.
                    bool first = true;
                    studies = new List<ReviewerStudy>();
                    ReviewerStudy study = new ReviewerStudy();
                    foreach (ReviewerSeries series in this.selectedSeries)
                    {
                        if (first && series.Instances.Count > 0)
                        {
                            first = false;
                            Sequence dataset = dicomUtility.GetSequenceFromPart10File(series.Instances[0], DicomReadMode.IgnorePixelData);
                            study.Read(dataset);
                            study.Patient = new ReviewerPatient();
                            study.Patient.Read(dataset);
                        }
                        study.Series.Add(series);
                    }
                    studies.Add(study);
                }
                else if (studiesToExport == StudiesToExport.SelectedInstances)
                {
                    // Every selected instance goes into one new series inside one new study,
                    // whatever series it came from. The series, study and patient attributes all
                    // come from the file of the first selected instance.
                    bool first = true;
                    studies = new List<ReviewerStudy>();
                    ReviewerStudy study = new ReviewerStudy();
                    ReviewerSeries series = new ReviewerSeries();
                    foreach (ReviewerInstance instance in this.selectedInstances)
                    {
                        if (first)
                        {
                            Sequence dataset = dicomUtility.GetSequenceFromPart10File(instance, DicomReadMode.IgnorePixelData);
                            first = false;
                            series.Read(dataset);
                            study.Read(dataset);
                            study.Patient = new ReviewerPatient();
                            study.Patient.Read(dataset);
                        }

                        series.Instances.Add(instance);
                    }
                    study.Series.Add(series);
                    studies.Add(study);
                }

                // No studies to send.
                if (studies != null && studies.Count == 0)
                {
                    // Returns silently, with no message and no DialogResult, so the form stays
                    // open.
                    return;
                }

                // Sort the studies
                studies.Sort();

                // Update the studies with the scheduled patient and study and generate the mpps UID
                CPatientModule pm = new CPatientModule();
                CGeneralStudyModule gsm = new CGeneralStudyModule();
                CScheduledProcedureStepModule sps = new CScheduledProcedureStepModule();
                CRequestedProcedureModule rp = new CRequestedProcedureModule();
                // All four modules read the same worklist item dataset. The first items of its
                // scheduled-step and requested-procedure sequences then supply the step
                // description, step ID and procedure code copied below.
                pm.Read(selectedWorklistSequence);
                gsm.Read(selectedWorklistSequence);
                sps.Read(selectedWorklistSequence);
                rp.Read(selectedWorklistSequence);
                ScheduledProcedureStepModule.ScheduledProcedureStepSequence.Item firstOfSPS = sps.GetAppend_ScheduledProcedureStepSequence();
                firstOfSPS.GetAppend_ScheduledProtocolCodeSequence();
                RequestedProcedureModule.RequestedProcedureCodeSequence.Item firstOfRP = rp.GetAppend_RequestedProcedureCodeSequence();
                // One UID per export is shared by every series of every study and passed to the
                // exporter, so all series reference the same performed procedure step.
                string performedProcedureStepInstanceUID = Unique.CreateUniqueUID();
                foreach (ReviewerStudy study in studies)
                {
                    // Studies taken directly from the AllStudies or SelectedStudies lists may lack
                    // a patient; one is created so the patient setters below have an object to
                    // write to.
                    if (study.Patient == null)
                    {
                        study.Patient = new ReviewerPatient();
                    }
                    foreach (ReviewerSeries series in study.Series)
                    {
                        // The requested procedure ID and description are copied only when the
                        // worklist item has them with the expected value representation (SH and
                        // LO); otherwise the series keep what they had.
                        DataElementBase dataSetElement = selectedWorklistSequence.FindElement(DicomTag.RequestedProcedureID);
                        if (dataSetElement != null && dataSetElement is SH)
                        {
                            dataSetElement.CopyDataTo(series.GetAppend_RequestAttributesSequence().RequestedProcedureID);
                        }
                        dataSetElement = selectedWorklistSequence.FindElement(DicomTag.RequestedProcedureDescription);
                        if (dataSetElement != null && dataSetElement is LO)
                        {
                            dataSetElement.CopyDataTo(series.GetAppend_RequestAttributesSequence().RequestedProcedureDescription);
                        }
                        // The step description and ID are copied from the first scheduled-step
                        // item on every series, with no presence check.
                        firstOfSPS.ScheduledProcedureStepDescription.CopyDataTo(series.GetAppend_RequestAttributesSequence().ScheduledProcedureStepDescription);
                        firstOfSPS.ScheduledProcedureStepID.CopyDataTo(series.GetAppend_RequestAttributesSequence().ScheduledProcedureStepID);
                        // Each series is linked to the performed procedure step through the fixed
                        // SOP class UID and the UID generated above, and gets fixed step ID and
                        // description text.
                        GeneralSeriesModule.ReferencedPerformedProcedureStepSequence.Item firstRefB4SeriesPP = series.GetAppend_ReferencedPerformedProcedureStepSequence();
                        firstRefB4SeriesPP.Set_ReferencedSOPClassUID("1.2.840.10008.3.1.2.3.3");
                        firstRefB4SeriesPP.Set_ReferencedSOPInstanceUID(performedProcedureStepInstanceUID);
                        series.Set_PerformedProcedureStepID("PRIRIREN Reviewer Import");
                        series.Set_PerformedProcedureStepDescription("Importation");
                    }

                    // A demographic is overwritten only when the worklist item carries it, so
                    // absent ones keep the study's existing values.
                    if (pm.PatientsName.Count > 0)
                    {
                        study.Patient.SetPatientsName(pm.GetFirst_PatientsName());
                    }
                    if (pm.PatientID.Count > 0)
                    {
                        study.Patient.SetPatientID(pm.GetFirst_PatientID());
                    }
                    // Other patient IDs are appended, not replaced, so existing entries stay and
                    // running the loop again adds them again.
                    foreach (string key in pm.OtherPatientIDs)
                    {
                        study.Patient.OtherPatientIDs.Append(key);
                    }
                    if (pm.PatientsBirthDate.Count > 0)
                    {
                        study.Patient.SetPatientsBirthDate(pm.GetFirst_PatientsBirthDate());
                    }
                    if (pm.PatientsSex.Count > 0)
                    {
                        study.Patient.SetPatientsSex(pm.GetFirst_PatientsSex());
                    }
                    // The study instance UID from the worklist item is used only when the study
                    // has none, so existing studies keep their own UID.
                    if (study.StudyInstanceUID.Count == 0)
                    {
                        study.Set_StudyInstanceUID(gsm.GetFirst_StudyInstanceUID());
                    }
                    // A referenced study is added only when the study has none and the worklist
                    // item has one.
                    if (study.ReferencedStudySequence.Count == 0 && gsm.ReferencedStudySequence.Count > 0)
                    {
                        study.ReferencedStudySequence.Append(gsm.GetFirst_ReferencedStudySequence());
                    }

                    // The accession number is always overwritten, with String.Empty given as the
                    // argument for a worklist item that lacks one.
                    study.Set_AccessionNumber(gsm.GetFirst_AccessionNumber(String.Empty));

                    // A new procedure code item is appended on each export, after any items the
                    // study already holds, and filled from the first requested-procedure code.
                    GeneralStudyModule.ProcedureCodeSequence.Item procedureCodeSequence = study.ProcedureCodeSequence.Append();
                    firstOfRP.CodeValue.CopyDataTo(procedureCodeSequence.CodeValue);
                    firstOfRP.CodeMeaning.CopyDataTo(procedureCodeSequence.CodeMeaning);
                    firstOfRP.CodingSchemeDesignator.CopyDataTo(procedureCodeSequence.CodingSchemeDesignator);
                }

                // The exporter receives the studies, all three peers, the worklist item and the
                // shared step UID. Setting DialogResult OK on the parent form signals that the
                // export is ready to run.
                this.parentForm.Exporter = new Exporters.IrwfExporter(studies, sendPeer, workListPeer, mppsPeer, selectedWorklistSequence, performedProcedureStepInstanceUID, requestStorageCommitment);
                this.parentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                // Any exception, including a failed read of a DICOM file above, clears the
                // exporter and reports Abort without showing a message.
                this.parentForm.Exporter = null;
                this.parentForm.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Starts on the worklist step and relabels the button Next, replacing the Export text set
        /// in InitializeComponent.
        /// </summary>
        private void ScheduledContainerExportContentPage_Load(object sender, EventArgs e)
        {
            this.contentPanel.Controls.Clear();
            this.contentPanel.Controls.Add(this.scheduledWorklistSelectionContent);
            this.exportButton.Text = LocalizationHelper.GetString("Next");
        }

        /// <summary>
        /// The current step is known only from the type of the single control in the content panel.
        /// The two child controls have different types, so at most one branch matches.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            // from the worklist selection move on to the peer selection; from the peer selection export
            if (this.contentPanel.Controls.Count == 1)
            {
                if (this.contentPanel.Controls[0].GetType() == this.scheduledWorklistSelectionContent.GetType())
                {
                    this.contentPanel.Controls.Clear();
                    this.contentPanel.Controls.Add(this.scheduledPeerSelectionContent);
                    this.exportButton.Text = LocalizationHelper.GetString("Export");
                    this.backButton.Visible = true;

                }
                else if (this.contentPanel.Controls[0].GetType() == this.scheduledPeerSelectionContent.GetType())
                {
                    // The peer configuration is saved before export runs, so it is kept even when
                    // export then returns early for a missing choice.
                    this.scheduledPeerSelectionContent.SaveExportConfig();
                    this.export();
                }
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Only sets the parent form's result; no exporter is assigned here.
            this.parentForm.DialogResult = DialogResult.Cancel;
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            // Back hides itself first. On the worklist step it stays hidden, which is how that
            // step starts.
            this.backButton.Visible = false;

            // if the peer selection is viewable, move back to the worklist selection
            if (this.contentPanel.Controls.Count == 1)
            {
                if (this.contentPanel.Controls[0].GetType() == this.scheduledWorklistSelectionContent.GetType())
                {
                    // do nothing
                }
                else if (this.contentPanel.Controls[0].GetType() == this.scheduledPeerSelectionContent.GetType())
                {
                    // Restores the same worklist control instance, so its earlier selection is
                    // still there.
                    this.contentPanel.Controls.Clear();
                    this.contentPanel.Controls.Add(this.scheduledWorklistSelectionContent);
                    this.exportButton.Text = LocalizationHelper.GetString("Next");
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on explicit disposal; base disposal
            // handles the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;
        private Controls.ReviewerPanel exportActionReviewerPanel;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button cancelButton;
        private Panel contentPanel;
        private Button backButton;

        /// <summary>
        /// Lays out the content panel above a bottom bar holding Back, Export and Cancel, anchored
        /// to the lower right. Back starts hidden, and the Export text is replaced with Next when
        /// the page loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentPanel = new System.Windows.Forms.Panel();
            this.exportActionReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.backButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.exportActionReviewerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(300, 387);
            this.contentPanel.TabIndex = 17;
            // 
            // exportActionReviewerPanel
            // 
            this.exportActionReviewerPanel.Controls.Add(this.backButton);
            this.exportActionReviewerPanel.Controls.Add(this.exportButton);
            this.exportActionReviewerPanel.Controls.Add(this.cancelButton);
            this.exportActionReviewerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.exportActionReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.exportActionReviewerPanel.Location = new System.Drawing.Point(0, 387);
            this.exportActionReviewerPanel.Name = "exportActionReviewerPanel";
            this.exportActionReviewerPanel.Rotation = 0F;
            this.exportActionReviewerPanel.Size = new System.Drawing.Size(300, 29);
            this.exportActionReviewerPanel.TabIndex = 16;
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.Location = new System.Drawing.Point(122, 2);
            this.backButton.Margin = new System.Windows.Forms.Padding(2);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(56, 25);
            this.backButton.TabIndex = 10;
            this.backButton.Text = "Back";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Visible = false;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exportButton.Location = new System.Drawing.Point(181, 2);
            this.exportButton.Margin = new System.Windows.Forms.Padding(2);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(56, 25);
            this.exportButton.TabIndex = 8;
            this.exportButton.Text = "Export";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(241, 2);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(56, 25);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ScheduledContainerExportContentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.exportActionReviewerPanel);
            this.Name = "ScheduledContainerExportContentPage";
            this.Size = new System.Drawing.Size(300, 416);
            this.Load += new System.EventHandler(this.ScheduledContainerExportContentPage_Load);
            this.exportActionReviewerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
