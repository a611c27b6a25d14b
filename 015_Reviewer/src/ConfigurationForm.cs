/*
 * Builds a modal settings dialog with a tool strip of page buttons, a content panel that shows one
 * configuration page at a time, and OK and Cancel buttons that set DialogResult. The constructor
 * builds the pages once from the application and user configuration objects. Pages tied to
 * licensed features are created only when activation reports one of their features; otherwise
 * their buttons are hidden. Each page button empties the panel and adds its page, then
 * setConfigurationToolStripCheckedButton reads the type of the shown control to decide which
 * button is checked. The advanced page's static password event is subscribed in the constructor,
 * removed in Dispose, and toggles the OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Collections.Generic;
using Reviewer.Common.Activation;
using Reviewer.Common.Diagnostics;

namespace Reviewer
{
    /// <summary>
    /// Settings dialog whose pages are long-lived controls swapped in and out of contentPanel, so
    /// values typed on one page survive while the user visits others.
    /// </summary>
    public class ConfigurationForm : ReviewerForm
    {
        #region Device configuration
        /// <summary>
        /// Holds the device page: the WinForms DICOM view under Mono, or an ElementHost wrapping
        /// the WPF view elsewhere. It stays null when no device-related feature is active, which is
        /// why the checked-button logic tests it for null before comparing types.
        /// </summary>
        protected Control DeviceConfigurationForm { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Pages are built here and reused on every switch. Any exception is caught and traced, so
        /// the form still constructs, but pages after the failing step stay null and the General
        /// page may not be in the panel.
        /// </summary>
        public ConfigurationForm(Reviewer.Configuration.Application.ApplicationConfiguration appCfg,
                                 Reviewer.Configuration.User.UserConfiguration userCfg)
        {
            // Must run before the feature checks below, since they set Visible on tool strip
            // buttons that InitializeComponent creates.
            InitializeComponent();
            // Stored in fields first because the page constructors below are passed these fields
            // rather than the parameters.
            userConfiguration = userCfg;
            applicationConfiguration = appCfg;
            try
            {
                //General
                generalContent = new Reviewer.ConfigurationContentPages.GeneralConfigurationContentPage(applicationConfiguration, 
                                                                                                        userConfiguration);

                //Device
                if (ActivationManager.Activation.HasFeature(Reviewer.Common.Activation.Feature.Unavailable) ||
                    ActivationManager.Activation.HasFeature(Feature.ConvertMixedImageFile) ||
                    ActivationManager.Activation.HasFeature(Feature.AquireTwain) ||
                    ActivationManager.Activation.HasFeature(Feature.ConvertMixedDocumentFile))
                {
                    // WPF does not run under Mono: there the WinForms view of the DICOM devices
                    // stands in for the WPF device page.
                    if (Type.GetType("Mono.Runtime") != null)
                        this.DeviceConfigurationForm = new Reviewer.ConfigurationContentPages.LegacyDicomDeviceConfigurationView(applicationConfiguration);
                    else
                        this.DeviceConfigurationForm = createDeviceConfigurationHost();
                    // Dock is set once here, so devicesReviewerToolStripButton_Click adds the page
                    // without setting Dock again, unlike the other page handlers.
                    this.DeviceConfigurationForm.Dock = DockStyle.Fill;
                }
                else
                {
                    // With no device feature, DeviceConfigurationForm stays null; hiding the
                    // button means the user cannot ask for that page.
                    this.devicesReviewerToolStripButton.Visible = false;
                }

                //Display                
                displayContent = new Reviewer.ConfigurationContentPages.DisplayConfigurationContentPage(userConfiguration);

                //Modalities
                modalityContent = new Reviewer.ConfigurationContentPages.ModalityConfigurationContentPage(applicationConfiguration, userConfiguration);

                //Dicomize
                if (ActivationManager.Activation.HasFeature(Feature.ConvertMixedDocumentFile) ||
                    ActivationManager.Activation.HasFeature(Feature.ConvertMixedImageFile) ||
                    ActivationManager.Activation.HasFeature(Feature.Unavailable))
                {
                    // Created only when a conversion feature is active;
                    // dicomizeReviewerToolStripButton_Click dereferences this field, so it relies
                    // on the button being hidden otherwise.
                    dicomizeContent = new Reviewer.ConfigurationContentPages.DicomizeConfigurationContentPage(applicationConfiguration);
                }
                else
                {
                    // Keeps the dicomize handler unreachable while dicomizeContent is null.
                    this.dicomizeReviewerToolStripButton.Visible = false;
                }

                //Folders
                if (ActivationManager.Activation.HasFeature(Feature.Unavailable) ||
                    ActivationManager.Activation.HasFeature(Feature.Unavailable) ||
                    ActivationManager.Activation.HasFeature(Feature.Unavailable) ||
                    ActivationManager.Activation.HasFeature(Feature.ExportJpegFileSystem) ||
                    ActivationManager.Activation.HasFeature(Feature.ExportDicomFileSystem) ||
                    ActivationManager.Activation.HasFeature(Feature.Unavailable) ||
                    ActivationManager.Activation.HasFeature(Feature.Unavailable) ||
                    ActivationManager.Activation.HasFeature(Feature.Unavailable))
                {
                    // Created only when an export-to-file-system feature is active;
                    // foldersReviewerToolStripButton_Click dereferences this field.
                    folderContent = new Reviewer.ConfigurationContentPages.FolderConfigurationContentPage(applicationConfiguration);
                }
                else
                {
                    // Keeps the folders handler unreachable while folderContent is null.
                    this.foldersReviewerToolStripButton.Visible = false;
                }

                //Advanced
                advancedContent = new Reviewer.ConfigurationContentPages.AdvancedConfigurationContentPage(applicationConfiguration);
                // The event is static, so the class holds a reference to this form until Dispose
                // unsubscribes it; every raise of the event reaches On_PasswordChangeEvent.
                Reviewer.ConfigurationContentPages.AdvancedConfigurationContentPage.PasswordChangeEvent += this.On_PasswordChangeEvent;
                
                // Runs last so the General page exists before it is placed in the panel and its
                // button is checked.
                this.initializeForm();

            }
			catch (Exception e)
			{
				// Only the exception message is traced; the constructor returns normally and the
				// caller gets a partly built form.
				ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error,
				"Exception in constructor of ConfigurationForm Message: {0}", new object[] { e.Message });
			}
        }
        #endregion

        #region local function
        /// <summary>
        /// The device page is a WPF view, so it is wrapped in an ElementHost to sit inside the
        /// Windows Forms content panel. Kept in a method of its own: a method naming ElementHost
        /// does not compile at run time where WPF is absent (Mono).
        /// </summary>
        private static Control createDeviceConfigurationHost()
        {
            ElementHost host = new ElementHost();
            // The WPF view becomes the host's child; the host is what gets stored in
            // DeviceConfigurationForm and added to the panel.
            host.Child = new Reviewer.ConfigurationContentPages.DeviceConfigurationView();
            return host;
        }


        /// <summary>
        /// OK is disabled only when restricted access is checked while no password is set. Every
        /// other combination re-enables it, so the user cannot confirm restricted access without a
        /// password. Cancel is never affected.
        /// </summary>
        private void On_PasswordChangeEvent(object o, Reviewer.ConfigurationContentPages.AdvancedConfigurationContentPage.SettingPasswordArgs e)
        {
            if (e.UseRestrictedAccessChecked == true && e.PasswordSet == false)
            {
                this.okButton.Enabled = false;
            }
            else
            {
                this.okButton.Enabled = true;
            }
        }

        /// <summary>
        /// Called from the constructor to make General the first page shown.
        /// </summary>
        private void initializeForm()
        {
            // At this point the panel is expected to be empty, so after the add it holds one
            // control and the check below finds it.
            this.contentPanel.Controls.Add(this.generalContent);
            this.setConfigurationToolStripCheckedButton();
        }

        /// <summary>
        /// Chooses the checked button from the type of the single control in the panel, not from
        /// the button that was clicked. With zero or several controls in the panel nothing changes.
        /// For example, after the Display handler runs, Controls[0] is a
        /// DisplayConfigurationContentPage, so only the Display button is checked and the other six
        /// are cleared.
        /// </summary>
        private void setConfigurationToolStripCheckedButton()
        {
            try
            {
                // Exactly one page is shown after each switch, since every handler clears the
                // panel before adding.
                if (this.contentPanel.Controls.Count == 1)
                {
                    // Types are compared exactly, so a subclass of a page class would match none
                    // of the branches and leave the buttons as they were.
                    if (this.contentPanel.Controls[0].GetType() == typeof(Reviewer.ConfigurationContentPages.GeneralConfigurationContentPage))
                    {
                        this.generalReviewerToolStripButton.Checked = true;
                        this.devicesReviewerToolStripButton.Checked = false;
                        this.displayReviewerToolStripButton.Checked = false;
                        this.modalitiesReviewerToolStripButton.Checked = false;
                        this.dicomizeReviewerToolStripButton.Checked = false;
                        this.foldersReviewerToolStripButton.Checked = false;
                        this.advancedReviewerToolStripButton.Checked = false;
                    }
                    else if (this.DeviceConfigurationForm != null && this.contentPanel.Controls[0].GetType() == this.DeviceConfigurationForm.GetType())
                    {
                        // The device page has no fixed class: its type is taken from
                        // DeviceConfigurationForm at run time, either ElementHost or the legacy
                        // view.
                        this.generalReviewerToolStripButton.Checked = false;
                        this.devicesReviewerToolStripButton.Checked = true;
                        this.displayReviewerToolStripButton.Checked = false;
                        this.modalitiesReviewerToolStripButton.Checked = false;
                        this.dicomizeReviewerToolStripButton.Checked = false;
                        this.foldersReviewerToolStripButton.Checked = false;
                        this.advancedReviewerToolStripButton.Checked = false;
                    }
                    else if (this.contentPanel.Controls[0].GetType() == typeof(Reviewer.ConfigurationContentPages.DisplayConfigurationContentPage))
                    {
                        this.generalReviewerToolStripButton.Checked = false;
                        this.devicesReviewerToolStripButton.Checked = false;
                        this.displayReviewerToolStripButton.Checked = true;
                        this.modalitiesReviewerToolStripButton.Checked = false;
                        this.dicomizeReviewerToolStripButton.Checked = false;
                        this.foldersReviewerToolStripButton.Checked = false;
                        this.advancedReviewerToolStripButton.Checked = false;
                    }
                    else if (this.contentPanel.Controls[0].GetType() == typeof(Reviewer.ConfigurationContentPages.ModalityConfigurationContentPage))
                    {
                        this.generalReviewerToolStripButton.Checked = false;
                        this.devicesReviewerToolStripButton.Checked = false;
                        this.displayReviewerToolStripButton.Checked = false;
                        this.modalitiesReviewerToolStripButton.Checked = true;
                        this.dicomizeReviewerToolStripButton.Checked = false;
                        this.foldersReviewerToolStripButton.Checked = false;
                        this.advancedReviewerToolStripButton.Checked = false;
                    }
                    else if (this.contentPanel.Controls[0].GetType() == typeof(Reviewer.ConfigurationContentPages.DicomizeConfigurationContentPage))
                    {
                        this.generalReviewerToolStripButton.Checked = false;
                        this.devicesReviewerToolStripButton.Checked = false;
                        this.displayReviewerToolStripButton.Checked = false;
                        this.modalitiesReviewerToolStripButton.Checked = false;
                        this.dicomizeReviewerToolStripButton.Checked = true;
                        this.foldersReviewerToolStripButton.Checked = false;
                        this.advancedReviewerToolStripButton.Checked = false;
                    }
                    else if (this.contentPanel.Controls[0].GetType() == typeof(Reviewer.ConfigurationContentPages.FolderConfigurationContentPage))
                    {
                        this.generalReviewerToolStripButton.Checked = false;
                        this.devicesReviewerToolStripButton.Checked = false;
                        this.displayReviewerToolStripButton.Checked = false;
                        this.modalitiesReviewerToolStripButton.Checked = false;
                        this.dicomizeReviewerToolStripButton.Checked = false;
                        this.foldersReviewerToolStripButton.Checked = true;
                        this.advancedReviewerToolStripButton.Checked = false;
                    }
                    else if (this.contentPanel.Controls[0].GetType() == typeof(Reviewer.ConfigurationContentPages.AdvancedConfigurationContentPage))
                    {
                        this.generalReviewerToolStripButton.Checked = false;
                        this.devicesReviewerToolStripButton.Checked = false;
                        this.displayReviewerToolStripButton.Checked = false;
                        this.modalitiesReviewerToolStripButton.Checked = false;
                        this.dicomizeReviewerToolStripButton.Checked = false;
                        this.foldersReviewerToolStripButton.Checked = false;
                        this.advancedReviewerToolStripButton.Checked = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are traced rather than rethrown, so a page switch never fails because
                // of the button highlight.
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error,
                string.Format("Exception thown in ConfigurationForm.setConfigurationToolStripCheckedButton: Ex: {0}", e.Message));
            }
        }
        #endregion

        #region Events handlers
        /// <summary>
        /// Validate runs validation for the focused control before the dialog is closed by setting
        /// DialogResult.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Fires the validating events of the control being left while it is still on the form.
            this.Validate();
            this.DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The designer also assigns DialogResult.Cancel to this button, so clicking it closes
            // the dialog either way.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Switches to the General page. Clear removes the current page without disposing it, so
        /// the same instance can be added again later with its edits intact.
        /// </summary>
        private void generalReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            // Validation must happen before Clear, while the control being left is still part of
            // the form.
            this.Validate();
            this.contentPanel.Controls.Clear();
            this.generalContent.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.generalContent);
            this.setConfigurationToolStripCheckedButton();
        }

        private void devicesReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            this.Validate();
            this.contentPanel.Controls.Clear();
            
            // Dock was already set to Fill when this control was created in the constructor.
            this.contentPanel.Controls.Add(this.DeviceConfigurationForm);
            this.setConfigurationToolStripCheckedButton();
        }

        private void displayReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            this.Validate();
            this.contentPanel.Controls.Clear();

            // Dock is set on every switch; the panel fills with the page only once it is added.
            this.displayContent.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.displayContent);
            this.setConfigurationToolStripCheckedButton();
        }

        /// <summary>
        /// Each step has its own try block, so a failure is traced and the later steps still run.
        /// For example, if Validate throws, the panel is still switched to the modalities page and
        /// its button checked.
        /// </summary>
        private void modalitiesReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Validate();
            }
            catch
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "Failure in Validate");
            }
            try
            {
                this.contentPanel.Controls.Clear();
            }
            catch
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "Failure incontentPanel.Controls.Clear()");
            }
            try
            {
                this.modalityContent.Dock = DockStyle.Fill;
            }
            catch
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "this.modalityContent.Dock = DockStyle.Fill");
            }
            try
            {
                this.contentPanel.Controls.Add(this.modalityContent);
            }
            catch
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "Failure in  this.contentPanel.Controls.Add(this.modalityContent)");
            }
            try
            {
                this.setConfigurationToolStripCheckedButton();
            }
            catch
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "Failure in  setConfigurationToolStripCheckedButton");
            }
        }

        private void advancedReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            // Switches to the Advanced page, whose password event drives the OK button.
            this.contentPanel.Controls.Clear();
            this.advancedContent.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.advancedContent);
            this.setConfigurationToolStripCheckedButton();
        }

        private void dicomizeReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            // Reached only when dicomizeContent was created, because the constructor hides this
            // button otherwise.
            this.contentPanel.Controls.Clear();
            this.dicomizeContent.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.dicomizeContent);
            this.setConfigurationToolStripCheckedButton();
        }

        private void foldersReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            // Reached only when folderContent was created, because the constructor hides this
            // button otherwise.
            this.contentPanel.Controls.Clear();
            this.folderContent.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.folderContent);
            this.setConfigurationToolStripCheckedButton();
        }

        #endregion

        #region Dispose
        /// <summary>
        /// The static event is unsubscribed on every call, whether or not disposing is true, so the
        /// Advanced page class no longer holds this form after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Reviewer.ConfigurationContentPages.AdvancedConfigurationContentPage.PasswordChangeEvent -= this.On_PasswordChangeEvent;
            if (disposing && (components != null))
            {
                // components owns the image list created in InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Designer layout: text, sizes and images come from the form's resources, keyed by control
        /// name. The order of the AddRange array is the order of the buttons on the strip. Layout
        /// is suspended until every control is configured, then performed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.configurationImageList = new System.Windows.Forms.ImageList(this.components);
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.configurationReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
            this.generalReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.devicesReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.displayReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.modalitiesReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.dicomizeReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.foldersReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.advancedReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
            this.configurationReviewerToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // configurationImageList
            // 
            this.configurationImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("configurationImageList.ImageStream")));
            this.configurationImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.configurationImageList.Images.SetKeyName(0, "configTabs_generalTab.png");
            this.configurationImageList.Images.SetKeyName(1, "configTabs_devicesTab.png");
            this.configurationImageList.Images.SetKeyName(2, "configTabs_displayTab.png");
            this.configurationImageList.Images.SetKeyName(3, "configTabs_modalitiesTab.png");
            this.configurationImageList.Images.SetKeyName(4, "configTabs_advancedTab.png");
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Name = "contentPanel";
            // 
            // configurationReviewerToolStrip
            // 
            this.configurationReviewerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.configurationReviewerToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.configurationReviewerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generalReviewerToolStripButton,
            this.devicesReviewerToolStripButton,
            this.displayReviewerToolStripButton,
            this.modalitiesReviewerToolStripButton,
            this.dicomizeReviewerToolStripButton,
            this.foldersReviewerToolStripButton,
            this.advancedReviewerToolStripButton});
            resources.ApplyResources(this.configurationReviewerToolStrip, "configurationReviewerToolStrip");
            this.configurationReviewerToolStrip.Name = "configurationReviewerToolStrip";
            // 
            // generalReviewerToolStripButton
            // 
            resources.ApplyResources(this.generalReviewerToolStripButton, "generalReviewerToolStripButton");
            this.generalReviewerToolStripButton.Name = "generalReviewerToolStripButton";
            this.generalReviewerToolStripButton.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.generalReviewerToolStripButton.Click += new System.EventHandler(this.generalReviewerToolStripButton_Click);
            // 
            // devicesReviewerToolStripButton
            // 
            resources.ApplyResources(this.devicesReviewerToolStripButton, "devicesReviewerToolStripButton");
            this.devicesReviewerToolStripButton.Name = "devicesReviewerToolStripButton";
            this.devicesReviewerToolStripButton.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.devicesReviewerToolStripButton.Click += new System.EventHandler(this.devicesReviewerToolStripButton_Click);
            // 
            // displayReviewerToolStripButton
            // 
            resources.ApplyResources(this.displayReviewerToolStripButton, "displayReviewerToolStripButton");
            this.displayReviewerToolStripButton.Name = "displayReviewerToolStripButton";
            this.displayReviewerToolStripButton.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.displayReviewerToolStripButton.Click += new System.EventHandler(this.displayReviewerToolStripButton_Click);
            // 
            // modalitiesReviewerToolStripButton
            // 
            resources.ApplyResources(this.modalitiesReviewerToolStripButton, "modalitiesReviewerToolStripButton");
            this.modalitiesReviewerToolStripButton.Name = "modalitiesReviewerToolStripButton";
            this.modalitiesReviewerToolStripButton.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.modalitiesReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.Configuration;
            this.modalitiesReviewerToolStripButton.Click += new System.EventHandler(this.modalitiesReviewerToolStripButton_Click);
            // 
            // dicomizeReviewerToolStripButton
            // 
            resources.ApplyResources(this.dicomizeReviewerToolStripButton, "dicomizeReviewerToolStripButton");
            this.dicomizeReviewerToolStripButton.Name = "dicomizeReviewerToolStripButton";
            this.dicomizeReviewerToolStripButton.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.dicomizeReviewerToolStripButton.Click += new System.EventHandler(this.dicomizeReviewerToolStripButton_Click);
            // 
            // foldersReviewerToolStripButton
            // 
            resources.ApplyResources(this.foldersReviewerToolStripButton, "foldersReviewerToolStripButton");
            this.foldersReviewerToolStripButton.Name = "foldersReviewerToolStripButton";
            this.foldersReviewerToolStripButton.Click += new System.EventHandler(this.foldersReviewerToolStripButton_Click);
            // 
            // advancedReviewerToolStripButton
            // 
            resources.ApplyResources(this.advancedReviewerToolStripButton, "advancedReviewerToolStripButton");
            this.advancedReviewerToolStripButton.Name = "advancedReviewerToolStripButton";
            this.advancedReviewerToolStripButton.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.advancedReviewerToolStripButton.Click += new System.EventHandler(this.advancedReviewerToolStripButton_Click);
            // 
            // ConfigurationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.configurationReviewerToolStrip);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.configurationReviewerToolStrip.ResumeLayout(false);
            this.configurationReviewerToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Members
        /// <summary>
        /// Container for components such as configurationImageList; it is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Page fields are created once in the constructor. dicomizeContent and folderContent stay
        /// null when their features are inactive.
        /// </summary>
        private Reviewer.ConfigurationContentPages.GeneralConfigurationContentPage generalContent = null;
        private Reviewer.ConfigurationContentPages.DisplayConfigurationContentPage displayContent = null;
        private Reviewer.ConfigurationContentPages.ModalityConfigurationContentPage modalityContent = null;
        private Reviewer.ConfigurationContentPages.DicomizeConfigurationContentPage dicomizeContent = null;
        private Reviewer.ConfigurationContentPages.FolderConfigurationContentPage folderContent = null;
        private Reviewer.ConfigurationContentPages.AdvancedConfigurationContentPage advancedContent = null;
        private ImageList configurationImageList;
        /// <summary>
        /// Shared by reference with the pages built in the constructor, which are given these same
        /// objects.
        /// </summary>
        private Reviewer.Configuration.User.UserConfiguration userConfiguration = null;
        private Reviewer.Configuration.Application.ApplicationConfiguration applicationConfiguration = null;
        private Button okButton;
        private Button cancelButton;
        /// <summary>
        /// Hosts exactly one page at a time; setConfigurationToolStripCheckedButton reads its first
        /// control.
        /// </summary>
        private Panel contentPanel;
        private Reviewer.Controls.ReviewerToolStrip configurationReviewerToolStrip;
        /// <summary>
        /// One button per page. Its Checked state is set only by
        /// setConfigurationToolStripCheckedButton, and hidden buttons are still included in the
        /// updates.
        /// </summary>
        private Reviewer.Controls.ReviewerToolStripButton generalReviewerToolStripButton;
        private Reviewer.Controls.ReviewerToolStripButton devicesReviewerToolStripButton;
        private Reviewer.Controls.ReviewerToolStripButton displayReviewerToolStripButton;
        private Reviewer.Controls.ReviewerToolStripButton modalitiesReviewerToolStripButton;
        private Reviewer.Controls.ReviewerToolStripButton advancedReviewerToolStripButton;
        private Reviewer.Controls.ReviewerToolStripButton dicomizeReviewerToolStripButton;
        private Reviewer.Controls.ReviewerToolStripButton foldersReviewerToolStripButton;
        #endregion
    }
}
