/*
 * Builds a user control for a scheduled export step where the user picks which studies to send, a
 * DICOM storage peer, an MPPS peer and whether storage commitment is required. The constructor
 * stores the owning page and the selection counts, then initializeDisplay fills the controls from
 * the application's device list and the saved user export settings. The owning page reads the
 * choices back through the public getters. SaveExportConfig writes the study scope, store peer
 * name and send-only flags back to the user export configuration. Peer lookups match combo box
 * text against device names, so device names act as keys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;
using Reviewer.Controls;

namespace Reviewer.ExportContentPages
{
    public class ScheduledPeerSelectionExportContent : UserControl
    {
        /// <summary>
        /// Owning wizard page; initializeDisplay turns its Next button on only when both a storage
        /// peer and an MPPS peer are listed.
        /// </summary>
        private ScheduledContainerExportContentPage parentPage;
        /// <summary>
        /// Counts of items the caller has selected; a value below one disables the matching radio
        /// button, so a saved scope that needs that selection falls back to All Studies.
        /// </summary>
        private int selectedStudiesCount;
        private int selectedSeriesCount;
        private int selectedInstancesCount;

        private System.ComponentModel.IContainer components = null;
        private ReviewerPanel studiesReviewerPanel;
        private GroupBox studiesGroupBox;
        private RadioButton selectedInstancesRadioButton;
        private RadioButton selectedSeriesRadioButton;
        private RadioButton selectedStudiesRadioButton;
        private RadioButton allStudiesRadioButton;
        private ReviewerPanel storeOptionsReviewerPanel;
        private GroupBox storeOptionsGroupBox;
        private Label dicomPeerLabel;
        private CheckBox imagesOnlyCheckBox;
        private CheckBox keyImagesOnlyCheckBox;
        private ComboBox deviceDestinationComboBox;
        private GroupBox mppsOptionsGroupBox;
        private ReviewerPanel mppsReviewerPanel;
        private Label mppsPeerLabel;
        private ComboBox mppsPeerComboBox;
        private CheckBox requireStorageCommitCheckBox;

        /// <summary>
        /// InitializeComponent must run first because initializeDisplay reads and sets the
        /// designer-created controls, and the counts must be stored before initializeDisplay since
        /// it checks them.
        /// </summary>
        public ScheduledPeerSelectionExportContent( ScheduledContainerExportContentPage parentPage, int selectedStudiesCount, int selectedSeriesCount, int selectedInstancesCount )
        {
            InitializeComponent();

            this.parentPage = parentPage;
            this.selectedStudiesCount = selectedStudiesCount;
            this.selectedSeriesCount = selectedSeriesCount;
            this.selectedInstancesCount = selectedInstancesCount;

            initializeDisplay();
        }

        private void initializeDisplay()
        {
            ApplicationConfiguration appConfig = Configuration.ConfigurationManager.AppConfig;

            ExportConfiguration exportConfig = Configuration.ConfigurationManager.UserConfig.ExportConfig;

            //
            // disable some selection options if nothing is selected
            //
            if ( selectedStudiesCount < 1 )
            {
                selectedStudiesRadioButton.Enabled = false;
            }

            if ( selectedSeriesCount < 1 )
            {
                selectedSeriesRadioButton.Enabled = false;
            }

            if ( selectedInstancesCount < 1 )
            {
                selectedInstancesRadioButton.Enabled = false;
            }

            //
            // set some default values
            //
            allStudiesRadioButton.Checked = true;

            // The saved scope is applied only if its radio button is still enabled; for example a
            // saved SelectedSeries with a series count of 0 leaves All Studies checked. Checking
            // one radio button unchecks the others in the same group box, which also overrides the
            // designer's default tick on Selected Studies.
            if ( exportConfig.Irwf.StudiesToExport == StudiesToExport.SelectedStudies &&
                selectedStudiesRadioButton.Enabled )
            {
                selectedStudiesRadioButton.Checked = true;
            }
            else if ( exportConfig.Irwf.StudiesToExport == StudiesToExport.SelectedSeries &&
                selectedSeriesRadioButton.Enabled )
            {
                selectedSeriesRadioButton.Checked = true;
            }
            else if ( exportConfig.Irwf.StudiesToExport == StudiesToExport.SelectedInstances &&
                selectedInstancesRadioButton.Enabled )
            {
                selectedInstancesRadioButton.Checked = true;
            }

            //
            // load and set the store destination peer settings
            //
            deviceDestinationComboBox.Items.Clear();

            // A device that is both a storage and an MPPS provider appears in both lists. Only the
            // store list is cleared first.
            foreach ( DicomDeviceConfiguration device in appConfig.Devices )
            {
                if ( device.IsStorageSCP )
                {
                    deviceDestinationComboBox.Items.Add( device.Name );
                }

                if ( device.IsMppsSCP)
                {
                    mppsPeerComboBox.Items.Add(device.Name);
                }
            }

            // Both lists need at least one entry before the step can proceed; if either is empty
            // the Next button is disabled.
            if ( deviceDestinationComboBox.Items.Count > 0 && mppsPeerComboBox.Items.Count > 0)
            {
                deviceDestinationComboBox.Enabled = true;

                this.parentPage.NextButtonEnabled = true;

                // Index 0 is the fallback when the saved destination name is not in the list. Each
                // change of SelectedIndex raises deviceDestinationComboBox_SelectedIndexChanged,
                // which sets the storage commit checkbox for the chosen peer.
                deviceDestinationComboBox.SelectedIndex = 0;

                for ( int i = 0; i < deviceDestinationComboBox.Items.Count; i++ )
                {
                    if ( deviceDestinationComboBox.Items[i].ToString() == exportConfig.Irwf.DestinationDeviceName )
                    {
                        deviceDestinationComboBox.SelectedIndex = i;
                        break;
                    }
                }

                // The MPPS preselection compares against the saved store destination name, so a
                // device listed in both boxes is picked in both; otherwise the first MPPS peer
                // stays selected.
                mppsPeerComboBox.SelectedIndex = 0;

                for (int i = 0; i < mppsPeerComboBox.Items.Count; i++)
                {
                    if (mppsPeerComboBox.Items[i].ToString() == exportConfig.Irwf.DestinationDeviceName)
                    {
                        mppsPeerComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
            else
            {
                this.parentPage.NextButtonEnabled = false;

                deviceDestinationComboBox.Enabled = false;
            }

            // These checkboxes are hidden in the designer but still carry the saved values through
            // to SaveExportConfig.
            imagesOnlyCheckBox.Checked = exportConfig.Irwf.SendOnlyImageObjects;
            keyImagesOnlyCheckBox.Checked = exportConfig.Irwf.SendOnlyKeyImageSelections;
        }

        /// <summary>
        /// Checks the radio buttons in a fixed order and returns AllStudies when none of the three
        /// specific ones is checked.
        /// </summary>
        public StudiesToExport GetSelectedStudySet()
        {
            if ( selectedStudiesRadioButton.Checked )
            {
                return StudiesToExport.SelectedStudies;
            }
            else if ( selectedSeriesRadioButton.Checked )
            {
                return StudiesToExport.SelectedSeries;
            }
            else if ( selectedInstancesRadioButton.Checked )
            {
                return StudiesToExport.SelectedInstances;
            }
            else
            {
                return StudiesToExport.AllStudies;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or when no configured device has the selected
        /// name; the first device with a matching name wins.
        /// </summary>
        public DicomDeviceConfiguration GetSelectedStorePeer()
        {
            if ( deviceDestinationComboBox.SelectedIndex < 0 )
            {
                return null;
            }

            string selectedName = deviceDestinationComboBox.SelectedItem.ToString();

            // OfType skips any entry in Devices that is not a DicomDeviceConfiguration.
            foreach ( DicomDeviceConfiguration device in Configuration.ConfigurationManager.AppConfig.Devices.OfType<DicomDeviceConfiguration>() )
            {
                if ( selectedName == device.Name )
                {
                    return device;
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetSelectedStorePeer, driven by the MPPS combo box instead.
        /// </summary>
        public DicomDeviceConfiguration GetMppsStorePeer()
        {
            if (mppsPeerComboBox.SelectedIndex < 0)
            {
                return null;
            }

            string selectedName = mppsPeerComboBox.SelectedItem.ToString();

            foreach (DicomDeviceConfiguration device in Configuration.ConfigurationManager.AppConfig.Devices.OfType<DicomDeviceConfiguration>())
            {
                if (selectedName == device.Name)
                {
                    return device;
                }
            }

            return null;
        }

        /// <summary>
        /// Reflects the checkbox, which the selection handler keeps unchecked and disabled unless
        /// the chosen store peer supports storage commitment.
        /// </summary>
        public bool GetStorageCommitRequired()
        {
            return requireStorageCommitCheckBox.Checked;
        }

        /// <summary>
        /// If no radio button is checked, the saved scope keeps its previous value. Only the store
        /// peer name is persisted; the MPPS peer and the storage commit choice are not written
        /// here.
        /// </summary>
        public void SaveExportConfig()
        {
            // Any exception while updating or saving is caught and discarded, so the caller gets
            // no sign that the save did not happen.
            try
            {
                ExportConfiguration exportConfig = Configuration.ConfigurationManager.UserConfig.ExportConfig;

                if ( allStudiesRadioButton.Checked )
                {
                    exportConfig.Irwf.StudiesToExport = StudiesToExport.AllStudies;
                }
                else if ( selectedStudiesRadioButton.Checked )
                {
                    exportConfig.Irwf.StudiesToExport = StudiesToExport.SelectedStudies;
                }
                else if ( selectedSeriesRadioButton.Checked )
                {
                    exportConfig.Irwf.StudiesToExport = StudiesToExport.SelectedSeries;
                }
                else if ( selectedInstancesRadioButton.Checked )
                {
                    exportConfig.Irwf.StudiesToExport = StudiesToExport.SelectedInstances;
                }

                exportConfig.Irwf.DestinationDeviceName = GetSelectedStorePeer().Name;
                exportConfig.Irwf.SendOnlyImageObjects = imagesOnlyCheckBox.Checked;
                exportConfig.Irwf.SendOnlyKeyImageSelections = keyImagesOnlyCheckBox.Checked;

                exportConfig.Save();
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Clears and disables the checkbox first, then checks and enables it only when the newly
        /// selected peer is a storage commitment provider; switching to a peer without that support
        /// drops any earlier tick.
        /// </summary>
        private void deviceDestinationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            requireStorageCommitCheckBox.Checked = false;
            requireStorageCommitCheckBox.Enabled = false;

            DicomDeviceConfiguration selectedPeer = GetSelectedStorePeer();
            if (selectedPeer != null && selectedPeer.IsStorageCommitSCP)
            {
                requireStorageCommitCheckBox.Checked = true;
                requireStorageCommitCheckBox.Enabled = true;
            }
            else
            {
                requireStorageCommitCheckBox.Checked = false;
                requireStorageCommitCheckBox.Enabled = false;
            }
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is initialised to null and never assigned in InitializeComponent, so the
            // null test keeps Dispose from failing.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The Location values stack the top-docked panels with studies first, store options below,
        /// then MPPS options.
        /// </summary>
        private void InitializeComponent()
        {
            this.mppsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.mppsOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.mppsPeerLabel = new System.Windows.Forms.Label();
            this.mppsPeerComboBox = new System.Windows.Forms.ComboBox();
            this.storeOptionsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.storeOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.requireStorageCommitCheckBox = new System.Windows.Forms.CheckBox();
            this.dicomPeerLabel = new System.Windows.Forms.Label();
            this.imagesOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.keyImagesOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.deviceDestinationComboBox = new System.Windows.Forms.ComboBox();
            this.studiesReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.studiesGroupBox = new System.Windows.Forms.GroupBox();
            this.selectedInstancesRadioButton = new System.Windows.Forms.RadioButton();
            this.selectedSeriesRadioButton = new System.Windows.Forms.RadioButton();
            this.selectedStudiesRadioButton = new System.Windows.Forms.RadioButton();
            this.allStudiesRadioButton = new System.Windows.Forms.RadioButton();
            this.mppsReviewerPanel.SuspendLayout();
            this.mppsOptionsGroupBox.SuspendLayout();
            this.storeOptionsReviewerPanel.SuspendLayout();
            this.storeOptionsGroupBox.SuspendLayout();
            this.studiesReviewerPanel.SuspendLayout();
            this.studiesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mppsReviewerPanel
            // 
            this.mppsReviewerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mppsReviewerPanel.Controls.Add(this.mppsOptionsGroupBox);
            this.mppsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mppsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.mppsReviewerPanel.Location = new System.Drawing.Point(0, 230);
            this.mppsReviewerPanel.Name = "mppsReviewerPanel";
            this.mppsReviewerPanel.Rotation = 0F;
            this.mppsReviewerPanel.Size = new System.Drawing.Size(300, 58);
            this.mppsReviewerPanel.TabIndex = 5;
            // 
            // mppsOptionsGroupBox
            // 
            this.mppsOptionsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mppsOptionsGroupBox.Controls.Add(this.mppsPeerLabel);
            this.mppsOptionsGroupBox.Controls.Add(this.mppsPeerComboBox);
            this.mppsOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mppsOptionsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mppsOptionsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.mppsOptionsGroupBox.Name = "mppsOptionsGroupBox";
            this.mppsOptionsGroupBox.Size = new System.Drawing.Size(300, 58);
            this.mppsOptionsGroupBox.TabIndex = 4;
            this.mppsOptionsGroupBox.TabStop = false;
            this.mppsOptionsGroupBox.Text = "Performed Procedure Step Options";
            // 
            // mppsPeerLabel
            // 
            this.mppsPeerLabel.AutoSize = true;
            this.mppsPeerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mppsPeerLabel.Location = new System.Drawing.Point(6, 22);
            this.mppsPeerLabel.Name = "mppsPeerLabel";
            this.mppsPeerLabel.Size = new System.Drawing.Size(62, 13);
            this.mppsPeerLabel.TabIndex = 8;
            this.mppsPeerLabel.Text = "MPPS Peer";
            // 
            // mppsPeerComboBox
            // 
            this.mppsPeerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mppsPeerComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mppsPeerComboBox.FormattingEnabled = true;
            this.mppsPeerComboBox.Location = new System.Drawing.Point(78, 18);
            this.mppsPeerComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.mppsPeerComboBox.Name = "mppsPeerComboBox";
            this.mppsPeerComboBox.Size = new System.Drawing.Size(158, 21);
            this.mppsPeerComboBox.TabIndex = 7;
            // 
            // storeOptionsReviewerPanel
            // 
            this.storeOptionsReviewerPanel.AutoSize = true;
            this.storeOptionsReviewerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.storeOptionsReviewerPanel.Controls.Add(this.storeOptionsGroupBox);
            this.storeOptionsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.storeOptionsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.storeOptionsReviewerPanel.Location = new System.Drawing.Point(0, 112);
            this.storeOptionsReviewerPanel.Name = "storeOptionsReviewerPanel";
            this.storeOptionsReviewerPanel.Rotation = 0F;
            this.storeOptionsReviewerPanel.Size = new System.Drawing.Size(300, 118);
            this.storeOptionsReviewerPanel.TabIndex = 3;
            // 
            // storeOptionsGroupBox
            // 
            this.storeOptionsGroupBox.AutoSize = true;
            this.storeOptionsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.storeOptionsGroupBox.Controls.Add(this.requireStorageCommitCheckBox);
            this.storeOptionsGroupBox.Controls.Add(this.dicomPeerLabel);
            this.storeOptionsGroupBox.Controls.Add(this.imagesOnlyCheckBox);
            this.storeOptionsGroupBox.Controls.Add(this.keyImagesOnlyCheckBox);
            this.storeOptionsGroupBox.Controls.Add(this.deviceDestinationComboBox);
            this.storeOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.storeOptionsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.storeOptionsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.storeOptionsGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.storeOptionsGroupBox.Name = "storeOptionsGroupBox";
            this.storeOptionsGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.storeOptionsGroupBox.Size = new System.Drawing.Size(300, 118);
            this.storeOptionsGroupBox.TabIndex = 7;
            this.storeOptionsGroupBox.TabStop = false;
            this.storeOptionsGroupBox.Text = "Store Options";
            // 
            // requireStorageCommitCheckBox
            // 
            this.requireStorageCommitCheckBox.AutoSize = true;
            this.requireStorageCommitCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.requireStorageCommitCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.requireStorageCommitCheckBox.Location = new System.Drawing.Point(78, 42);
            this.requireStorageCommitCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.requireStorageCommitCheckBox.Name = "requireStorageCommitCheckBox";
            this.requireStorageCommitCheckBox.Size = new System.Drawing.Size(140, 17);
            this.requireStorageCommitCheckBox.TabIndex = 7;
            this.requireStorageCommitCheckBox.Text = "Require Storage Commit";
            this.requireStorageCommitCheckBox.UseVisualStyleBackColor = true;
            // 
            // dicomPeerLabel
            // 
            this.dicomPeerLabel.AutoSize = true;
            this.dicomPeerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dicomPeerLabel.Location = new System.Drawing.Point(6, 20);
            this.dicomPeerLabel.Name = "dicomPeerLabel";
            this.dicomPeerLabel.Size = new System.Drawing.Size(67, 13);
            this.dicomPeerLabel.TabIndex = 6;
            this.dicomPeerLabel.Text = "DICOM Peer";
            // 
            // imagesOnlyCheckBox
            // 
            this.imagesOnlyCheckBox.AutoSize = true;
            this.imagesOnlyCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imagesOnlyCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.imagesOnlyCheckBox.Location = new System.Drawing.Point(78, 84);
            this.imagesOnlyCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.imagesOnlyCheckBox.Name = "imagesOnlyCheckBox";
            this.imagesOnlyCheckBox.Size = new System.Drawing.Size(146, 17);
            this.imagesOnlyCheckBox.TabIndex = 5;
            this.imagesOnlyCheckBox.Text = "Send Only Image Objects";
            this.imagesOnlyCheckBox.UseVisualStyleBackColor = true;
            this.imagesOnlyCheckBox.Visible = false;
            // 
            // keyImagesOnlyCheckBox
            // 
            this.keyImagesOnlyCheckBox.AutoSize = true;
            this.keyImagesOnlyCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.keyImagesOnlyCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.keyImagesOnlyCheckBox.Location = new System.Drawing.Point(78, 63);
            this.keyImagesOnlyCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.keyImagesOnlyCheckBox.Name = "keyImagesOnlyCheckBox";
            this.keyImagesOnlyCheckBox.Size = new System.Drawing.Size(180, 17);
            this.keyImagesOnlyCheckBox.TabIndex = 4;
            this.keyImagesOnlyCheckBox.Text = "Send Only Key Image Selections";
            this.keyImagesOnlyCheckBox.UseVisualStyleBackColor = true;
            this.keyImagesOnlyCheckBox.Visible = false;
            // 
            // deviceDestinationComboBox
            // 
            this.deviceDestinationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceDestinationComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceDestinationComboBox.FormattingEnabled = true;
            this.deviceDestinationComboBox.Location = new System.Drawing.Point(78, 16);
            this.deviceDestinationComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.deviceDestinationComboBox.Name = "deviceDestinationComboBox";
            this.deviceDestinationComboBox.Size = new System.Drawing.Size(158, 21);
            this.deviceDestinationComboBox.TabIndex = 0;
            this.deviceDestinationComboBox.SelectedIndexChanged += new System.EventHandler(this.deviceDestinationComboBox_SelectedIndexChanged);
            // 
            // studiesReviewerPanel
            // 
            this.studiesReviewerPanel.AutoSize = true;
            this.studiesReviewerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.studiesReviewerPanel.Controls.Add(this.studiesGroupBox);
            this.studiesReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.studiesReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.studiesReviewerPanel.Location = new System.Drawing.Point(0, 0);
            this.studiesReviewerPanel.Name = "studiesReviewerPanel";
            this.studiesReviewerPanel.Rotation = 0F;
            this.studiesReviewerPanel.Size = new System.Drawing.Size(300, 112);
            this.studiesReviewerPanel.TabIndex = 1;
            // 
            // studiesGroupBox
            // 
            this.studiesGroupBox.AutoSize = true;
            this.studiesGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.studiesGroupBox.Controls.Add(this.selectedInstancesRadioButton);
            this.studiesGroupBox.Controls.Add(this.selectedSeriesRadioButton);
            this.studiesGroupBox.Controls.Add(this.selectedStudiesRadioButton);
            this.studiesGroupBox.Controls.Add(this.allStudiesRadioButton);
            this.studiesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.studiesGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studiesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.studiesGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.studiesGroupBox.Name = "studiesGroupBox";
            this.studiesGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.studiesGroupBox.Size = new System.Drawing.Size(300, 112);
            this.studiesGroupBox.TabIndex = 6;
            this.studiesGroupBox.TabStop = false;
            this.studiesGroupBox.Text = "Studies";
            // 
            // selectedInstancesRadioButton
            // 
            this.selectedInstancesRadioButton.AutoSize = true;
            this.selectedInstancesRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedInstancesRadioButton.Location = new System.Drawing.Point(9, 77);
            this.selectedInstancesRadioButton.Name = "selectedInstancesRadioButton";
            this.selectedInstancesRadioButton.Size = new System.Drawing.Size(116, 17);
            this.selectedInstancesRadioButton.TabIndex = 14;
            this.selectedInstancesRadioButton.Text = "Selected Instances";
            this.selectedInstancesRadioButton.UseVisualStyleBackColor = true;
            this.selectedInstancesRadioButton.Visible = false;
            // 
            // selectedSeriesRadioButton
            // 
            this.selectedSeriesRadioButton.AutoSize = true;
            this.selectedSeriesRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedSeriesRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.selectedSeriesRadioButton.Location = new System.Drawing.Point(9, 57);
            this.selectedSeriesRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.selectedSeriesRadioButton.Name = "selectedSeriesRadioButton";
            this.selectedSeriesRadioButton.Size = new System.Drawing.Size(99, 17);
            this.selectedSeriesRadioButton.TabIndex = 13;
            this.selectedSeriesRadioButton.Text = "Selected Series";
            this.selectedSeriesRadioButton.UseVisualStyleBackColor = true;
            // 
            // selectedStudiesRadioButton
            // 
            this.selectedStudiesRadioButton.AutoSize = true;
            this.selectedStudiesRadioButton.Checked = true;
            this.selectedStudiesRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedStudiesRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.selectedStudiesRadioButton.Location = new System.Drawing.Point(9, 37);
            this.selectedStudiesRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.selectedStudiesRadioButton.Name = "selectedStudiesRadioButton";
            this.selectedStudiesRadioButton.Size = new System.Drawing.Size(105, 17);
            this.selectedStudiesRadioButton.TabIndex = 1;
            this.selectedStudiesRadioButton.TabStop = true;
            this.selectedStudiesRadioButton.Text = "Selected Studies";
            this.selectedStudiesRadioButton.UseVisualStyleBackColor = true;
            // 
            // allStudiesRadioButton
            // 
            this.allStudiesRadioButton.AutoSize = true;
            this.allStudiesRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allStudiesRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.allStudiesRadioButton.Location = new System.Drawing.Point(9, 17);
            this.allStudiesRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.allStudiesRadioButton.Name = "allStudiesRadioButton";
            this.allStudiesRadioButton.Size = new System.Drawing.Size(74, 17);
            this.allStudiesRadioButton.TabIndex = 0;
            this.allStudiesRadioButton.Text = "All Studies";
            this.allStudiesRadioButton.UseVisualStyleBackColor = true;
            // 
            // ScheduledPeerSelectionExportContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mppsReviewerPanel);
            this.Controls.Add(this.storeOptionsReviewerPanel);
            this.Controls.Add(this.studiesReviewerPanel);
            this.Name = "ScheduledPeerSelectionExportContent";
            this.Size = new System.Drawing.Size(300, 416);
            this.mppsReviewerPanel.ResumeLayout(false);
            this.mppsOptionsGroupBox.ResumeLayout(false);
            this.mppsOptionsGroupBox.PerformLayout();
            this.storeOptionsReviewerPanel.ResumeLayout(false);
            this.storeOptionsReviewerPanel.PerformLayout();
            this.storeOptionsGroupBox.ResumeLayout(false);
            this.storeOptionsGroupBox.PerformLayout();
            this.studiesReviewerPanel.ResumeLayout(false);
            this.studiesReviewerPanel.PerformLayout();
            this.studiesGroupBox.ResumeLayout(false);
            this.studiesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
