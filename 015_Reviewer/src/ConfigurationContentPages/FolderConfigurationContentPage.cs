/*
 * A WinForms user control for editing a set of folder paths kept in the DirectoryConfig object of
 * the ApplicationConfiguration passed to the constructor. On Load it hides the SureThing label
 * group unless one of two export features is activated. It then binds each path text box's Text to
 * a named DirectoryConfig property. Every Browse button sends its own button and text box to one
 * shared helper. That helper shows the folder dialog, writes the chosen folder into the box and
 * moves focus so the binding copies the new text into the configuration.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Reviewer.Configuration.Application;
using Reviewer.Common.Activation;

namespace Reviewer.ConfigurationContentPages
{
   /// <summary>
   /// Grouped rows of label, text box and Browse button, each row inside a ReviewerPanel that the
   /// designer code tags with a RequiredFeature value.
   /// </summary>
   public class FolderConfigurationContentPage : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// One dialog instance serves every Browse button, so its SelectedPath carries over from one
      /// row to the next unless a row seeds it.
      /// </summary>
      private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

      /// <summary>
      /// The object whose DirectoryConfig every text box is bound to. It must be non-null by Load,
      /// because dataBind dereferences it there.
      /// </summary>
      private Reviewer.Configuration.Application.ApplicationConfiguration appConfig;

      private System.ComponentModel.IContainer components;
      private Reviewer.Controls.ReviewerPanel sonyLabelReviewerPanel;
      private System.Windows.Forms.GroupBox sonyLabelGroupBox;
      private System.Windows.Forms.Button sonyLabelFileDirBrowseButton;
      private System.Windows.Forms.TextBox sonyLabelsPathTextBox;
      private System.Windows.Forms.Label sonyLabelsLabel;
      private System.Windows.Forms.Button sonyEditorDirButton;
      private System.Windows.Forms.TextBox sonyEditorTextBox;
      private System.Windows.Forms.Label sonyEditorLabel;
      private Reviewer.Controls.ReviewerPanel viewersReviewerPanel;
      private System.Windows.Forms.GroupBox viewersGroupBox;
      private Reviewer.Controls.ReviewerPanel patientViewerReviewerPanel;
      private System.Windows.Forms.Button patientViewerDirBrowseButton;
      private System.Windows.Forms.Label patientViewerDirLabel;
      private System.Windows.Forms.TextBox patientViewerDirTextBox;
      private Reviewer.Controls.ReviewerPanel myBabyCdViewersReviewerPanel;
      private System.Windows.Forms.TextBox myBabyCdViewerDirTextBox;
      private System.Windows.Forms.Label myBabyCdViewerDirLabel;
      private System.Windows.Forms.Button myBabyCdDirBrowseButton;
      private Reviewer.Controls.ReviewerPanel dicomViewersReviewerPanel;
      private System.Windows.Forms.Button dicomViewerDirBrowseButton;
      private System.Windows.Forms.Label dicomViewerDirLabel;
      private System.Windows.Forms.TextBox dicomViewerDirTextBox;
      private System.Windows.Forms.GroupBox dataFilesGroupBox;
      private Reviewer.Controls.ReviewerPanel xdsDocsReviewerPanel;
      private System.Windows.Forms.Button xdsDocumentPathBrowseButton;
      private System.Windows.Forms.Label xdsDocumentPathLabel;
      private System.Windows.Forms.TextBox xdsDocumentsPathTextBox;
      private Reviewer.Controls.ReviewerPanel myBabyCdSureThingLabelsReviewerPanel;
      private System.Windows.Forms.TextBox myBabyCdSureThingLabelFileDirTextBox;
      private System.Windows.Forms.Label myBabyCdSureThingLabelFileDirLabel;
      private System.Windows.Forms.Button myBabyCdSureThingLabelFileDirBrowseButton;
      private Reviewer.Controls.ReviewerPanel standardSureThingLabelsReviewerPanel;
      private System.Windows.Forms.Button standardSureThingLabelFileDirBrowseButton;
      private System.Windows.Forms.Label standardSureThingLabelFileDirLabel;
      private System.Windows.Forms.TextBox standardSureThingLabelFileDirTextBox;
      private Reviewer.Controls.ReviewerPanel localDatabaseReviewerPanel;
      private System.Windows.Forms.Label localDbDirectoryLabel;
      private System.Windows.Forms.TextBox localDbDirectoryTextBox;
      private System.Windows.Forms.Button localDBBrowseButton;
      private Reviewer.Controls.ReviewerPanel dataFilesReviewerPanel;
      private Reviewer.Controls.ReviewerPanel standardEverestLabelsReviewerPanel;
      private System.Windows.Forms.Button standardEverestLabelFilesDirBrowseButton;
      private System.Windows.Forms.Label standardEverestLabelFilesDirLabel;
      private System.Windows.Forms.TextBox standardEverestLabelFilesDirTextBox;
      private Reviewer.Controls.ReviewerPanel myBabyCDEverestLabelsReviewerPanel;
      private System.Windows.Forms.Label myBabyCDEverestLabelFilesDirLabel;
      private System.Windows.Forms.Button myBabyCDEverestLabelFilesDirBrowseButton;
      private System.Windows.Forms.GroupBox sureThingLabelFilesGroupBox;
      private Reviewer.Controls.ReviewerPanel sureThingLabelFilesReviewerPanel;
      private Reviewer.Controls.ReviewerPanel everestLabelFilesReviewerPanel;
      private System.Windows.Forms.GroupBox everestLabelFilesGroupBox;
      private System.Windows.Forms.TextBox myBabyCDEverestLabelFilesDirTextBox;
   
      /// <summary>
      /// InitializeComponent runs first so the controls exist before anything touches them; binding
      /// waits until Load.
      /// </summary>
      public FolderConfigurationContentPage(ApplicationConfiguration a)
      {
         this.InitializeComponent();
         this.appConfig = a;
         // Validation runs whenever focus leaves a control, and focus may still move even if
         // validation fails. openFolderBrowserDialog relies on this focus change.
         this.AutoValidate = AutoValidate.EnableAllowFocusChange;
      }

      /// <summary>
      /// Links eleven text boxes to DirectoryConfig properties by name; a misspelled property
      /// string fails only at runtime, when the binding is created.
      /// </summary>
      private void dataBind()
      {
         // Clearing first makes a repeated call safe, since DataBindings.Add throws when a second
         // binding for the same "Text" property is added to a control.
         this.localDbDirectoryTextBox.DataBindings.Clear();
         this.xdsDocumentsPathTextBox.DataBindings.Clear();
         this.standardSureThingLabelFileDirTextBox.DataBindings.Clear();
         this.myBabyCdSureThingLabelFileDirTextBox.DataBindings.Clear();
         this.standardEverestLabelFilesDirTextBox.DataBindings.Clear();
         this.myBabyCDEverestLabelFilesDirTextBox.DataBindings.Clear();
         this.dicomViewerDirTextBox.DataBindings.Clear();
         this.myBabyCdViewerDirTextBox.DataBindings.Clear();
         this.patientViewerDirTextBox.DataBindings.Clear();
         this.sonyLabelsPathTextBox.DataBindings.Clear();
         this.sonyEditorTextBox.DataBindings.Clear();

         // Each binding holds the DirectoryConfig instance read at this moment; if appConfig later
         // gets a different DirectoryConfig object, the boxes stay tied to the old one until
         // dataBind runs again.
         this.localDbDirectoryTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "LocalDatabasePath");
         this.xdsDocumentsPathTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "XdsDocumentPath");
         this.standardSureThingLabelFileDirTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "StandardSureThingLabelFilePath");
         this.myBabyCdSureThingLabelFileDirTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "MyBabyCdSureThingLabelFilePath");
         this.standardEverestLabelFilesDirTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "StandardEverestLabelFilePath");
         this.myBabyCDEverestLabelFilesDirTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "MyBabyCdEverestLabelFilePath");
         this.dicomViewerDirTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "DicomViewerPath");
         this.patientViewerDirTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "PatientViewerPath");
         this.myBabyCdViewerDirTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "MyBabyCDViewerPath");
         this.sonyLabelsPathTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "SonyLabelFilePath");
         this.sonyEditorTextBox.DataBindings.Add("Text", this.appConfig.DirectoryConfig, "SonyEditorFilePath");
      }

      /// <summary>
      /// Shared by every Browse handler: sender is the button clicked and pathTextBox is the box
      /// its path lives in.
      /// </summary>
      private void openFolderBrowserDialog(Button sender, TextBox pathTextBox)
      {
         // Directory.Exists returns false for empty, null or malformed text without throwing, so
         // such text just leaves the dialog at its previous selection. Example: a box reading
         // "C:\\missing" opens wherever the last browse ended.
         if(Directory.Exists(pathTextBox.Text))
         {
            this.folderBrowserDialog.SelectedPath = pathTextBox.Text;
         }
         // Cancel, or OK with an empty selection, leaves the box's text unchanged.
         if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK &&
            !String.IsNullOrEmpty(this.folderBrowserDialog.SelectedPath))
         {
            // Setting Text in code does not by itself push the value through a binding whose
            // update mode is the default OnValidation.
            pathTextBox.Text = this.folderBrowserDialog.SelectedPath;
         }
         // Focusing the box and then the button makes the box lose focus and validate, which is
         // when the binding copies the new path into DirectoryConfig. Without these two calls the
         // chosen folder would reach the configuration only after the user later tabbed away.
         pathTextBox.Focus();
         sender.Focus();
      }

      #region Form Events

      /// <summary>
      /// Feature checks run before binding so the hidden SureThing group is already settled when
      /// its boxes are bound; its boxes are bound either way.
      /// </summary>
      private void FolderConfigurationContentPage_Load(object sender, EventArgs e)
      {
         // The group stays visible if either ExportDuet or ExportSe is active and hides only when
         // both are missing.
         if (!ActivationManager.Activation.HasFeature(Feature.ExportDuet) &&
            !ActivationManager.Activation.HasFeature(Feature.ExportSe) )
         {
            this.sureThingLabelFilesReviewerPanel.Visible = false;
         }
         // Binding happens here rather than in the constructor, so it uses the appConfig stored
         // there.
         this.dataBind();
      }

      /// <summary>
      /// Each Click handler ignores its sender argument and passes its own fixed button and text
      /// box to the shared helper.
      /// </summary>
      private void localDBBrowseButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.localDBBrowseButton, this.localDbDirectoryTextBox);
      }

      private void standardSureThingLabelFileDirBrowseButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.standardSureThingLabelFileDirBrowseButton, this.standardSureThingLabelFileDirTextBox);
      }

      private void dicomViewerDirBrowseButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.dicomViewerDirBrowseButton, this.dicomViewerDirTextBox);
      }

      private void patientViewerDirBrowseButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.patientViewerDirBrowseButton, this.patientViewerDirTextBox);
      }

      private void myBabyCdDirBrowseButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.myBabyCdDirBrowseButton, this.myBabyCdViewerDirTextBox);
      }

      private void myBabyCdSureThingLabelFileDirBrowseButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.myBabyCdSureThingLabelFileDirBrowseButton, this.myBabyCdSureThingLabelFileDirTextBox);
      }

      private void xdsDocumentPathBrowseButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.xdsDocumentPathBrowseButton, this.xdsDocumentsPathTextBox);
      }

      private void standardEverestLabelFilesDirBrowseButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.standardEverestLabelFilesDirBrowseButton, this.standardEverestLabelFilesDirTextBox);
      }

      private void myBabyCDEverestLabelFilesDirBrowseButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.myBabyCDEverestLabelFilesDirBrowseButton, this.myBabyCDEverestLabelFilesDirTextBox);
      }

      private void sonyLabelFileDirBrowseButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.sonyLabelFileDirBrowseButton, this.sonyLabelsPathTextBox);
      }

      private void sonyEditorDirButton_Click(object sender, EventArgs e)
      {
         this.openFolderBrowserDialog(this.sonyEditorDirButton, this.sonyEditorTextBox);
      }

      #endregion

   
      #region Dispose

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // disposing is true only on an explicit Dispose call; on the finalizer path, managed
         // components are left alone.
         if( disposing )
         {
            // components can be null here, so the check avoids a NullReferenceException.
            if(components != null)
            {
               components.Dispose();
            }
         }
         // The base call disposes the child controls and their bindings, including the shared
         // folder dialog only if it is tracked there.
         base.Dispose(disposing);
      }
   
      #endregion
      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
         this.sonyLabelReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.sonyLabelGroupBox = new System.Windows.Forms.GroupBox();
         this.sonyEditorDirButton = new System.Windows.Forms.Button();
         this.sonyEditorTextBox = new System.Windows.Forms.TextBox();
         this.sonyEditorLabel = new System.Windows.Forms.Label();
         this.sonyLabelFileDirBrowseButton = new System.Windows.Forms.Button();
         this.sonyLabelsPathTextBox = new System.Windows.Forms.TextBox();
         this.sonyLabelsLabel = new System.Windows.Forms.Label();
         this.viewersReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.viewersGroupBox = new System.Windows.Forms.GroupBox();
         this.patientViewerReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.patientViewerDirBrowseButton = new System.Windows.Forms.Button();
         this.patientViewerDirLabel = new System.Windows.Forms.Label();
         this.patientViewerDirTextBox = new System.Windows.Forms.TextBox();
         this.myBabyCdViewersReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.myBabyCdViewerDirTextBox = new System.Windows.Forms.TextBox();
         this.myBabyCdViewerDirLabel = new System.Windows.Forms.Label();
         this.myBabyCdDirBrowseButton = new System.Windows.Forms.Button();
         this.dicomViewersReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.dicomViewerDirBrowseButton = new System.Windows.Forms.Button();
         this.dicomViewerDirLabel = new System.Windows.Forms.Label();
         this.dicomViewerDirTextBox = new System.Windows.Forms.TextBox();
         this.everestLabelFilesReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.everestLabelFilesGroupBox = new System.Windows.Forms.GroupBox();
         this.myBabyCDEverestLabelsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.myBabyCDEverestLabelFilesDirTextBox = new System.Windows.Forms.TextBox();
         this.myBabyCDEverestLabelFilesDirLabel = new System.Windows.Forms.Label();
         this.myBabyCDEverestLabelFilesDirBrowseButton = new System.Windows.Forms.Button();
         this.standardEverestLabelsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.standardEverestLabelFilesDirBrowseButton = new System.Windows.Forms.Button();
         this.standardEverestLabelFilesDirLabel = new System.Windows.Forms.Label();
         this.standardEverestLabelFilesDirTextBox = new System.Windows.Forms.TextBox();
         this.sureThingLabelFilesReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.sureThingLabelFilesGroupBox = new System.Windows.Forms.GroupBox();
         this.myBabyCdSureThingLabelsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.myBabyCdSureThingLabelFileDirTextBox = new System.Windows.Forms.TextBox();
         this.myBabyCdSureThingLabelFileDirLabel = new System.Windows.Forms.Label();
         this.myBabyCdSureThingLabelFileDirBrowseButton = new System.Windows.Forms.Button();
         this.standardSureThingLabelsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.standardSureThingLabelFileDirBrowseButton = new System.Windows.Forms.Button();
         this.standardSureThingLabelFileDirLabel = new System.Windows.Forms.Label();
         this.standardSureThingLabelFileDirTextBox = new System.Windows.Forms.TextBox();
         this.dataFilesReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.dataFilesGroupBox = new System.Windows.Forms.GroupBox();
         this.xdsDocsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.xdsDocumentPathBrowseButton = new System.Windows.Forms.Button();
         this.xdsDocumentPathLabel = new System.Windows.Forms.Label();
         this.xdsDocumentsPathTextBox = new System.Windows.Forms.TextBox();
         this.localDatabaseReviewerPanel = new Reviewer.Controls.ReviewerPanel();
         this.localDbDirectoryLabel = new System.Windows.Forms.Label();
         this.localDbDirectoryTextBox = new System.Windows.Forms.TextBox();
         this.localDBBrowseButton = new System.Windows.Forms.Button();
         this.sonyLabelReviewerPanel.SuspendLayout();
         this.sonyLabelGroupBox.SuspendLayout();
         this.viewersReviewerPanel.SuspendLayout();
         this.viewersGroupBox.SuspendLayout();
         this.patientViewerReviewerPanel.SuspendLayout();
         this.myBabyCdViewersReviewerPanel.SuspendLayout();
         this.dicomViewersReviewerPanel.SuspendLayout();
         this.everestLabelFilesReviewerPanel.SuspendLayout();
         this.everestLabelFilesGroupBox.SuspendLayout();
         this.myBabyCDEverestLabelsReviewerPanel.SuspendLayout();
         this.standardEverestLabelsReviewerPanel.SuspendLayout();
         this.sureThingLabelFilesReviewerPanel.SuspendLayout();
         this.sureThingLabelFilesGroupBox.SuspendLayout();
         this.myBabyCdSureThingLabelsReviewerPanel.SuspendLayout();
         this.standardSureThingLabelsReviewerPanel.SuspendLayout();
         this.dataFilesReviewerPanel.SuspendLayout();
         this.dataFilesGroupBox.SuspendLayout();
         this.xdsDocsReviewerPanel.SuspendLayout();
         this.localDatabaseReviewerPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // sonyLabelReviewerPanel
         // 
         this.sonyLabelReviewerPanel.AutoSize = true;
         this.sonyLabelReviewerPanel.Controls.Add(this.sonyLabelGroupBox);
         this.sonyLabelReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.sonyLabelReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.sonyLabelReviewerPanel.Location = new System.Drawing.Point(0, 393);
         this.sonyLabelReviewerPanel.Name = "sonyLabelReviewerPanel";
         this.sonyLabelReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.ExportSonyUPB;
         this.sonyLabelReviewerPanel.Rotation = 0F;
         this.sonyLabelReviewerPanel.Size = new System.Drawing.Size(580, 90);
         this.sonyLabelReviewerPanel.TabIndex = 23;
         // 
         // sonyLabelGroupBox
         // 
         this.sonyLabelGroupBox.AutoSize = true;
         this.sonyLabelGroupBox.Controls.Add(this.sonyEditorDirButton);
         this.sonyLabelGroupBox.Controls.Add(this.sonyEditorTextBox);
         this.sonyLabelGroupBox.Controls.Add(this.sonyEditorLabel);
         this.sonyLabelGroupBox.Controls.Add(this.sonyLabelFileDirBrowseButton);
         this.sonyLabelGroupBox.Controls.Add(this.sonyLabelsPathTextBox);
         this.sonyLabelGroupBox.Controls.Add(this.sonyLabelsLabel);
         this.sonyLabelGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
         this.sonyLabelGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.sonyLabelGroupBox.Location = new System.Drawing.Point(0, 0);
         this.sonyLabelGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 2, 10);
         this.sonyLabelGroupBox.Name = "sonyLabelGroupBox";
         this.sonyLabelGroupBox.Size = new System.Drawing.Size(580, 90);
         this.sonyLabelGroupBox.TabIndex = 4;
         this.sonyLabelGroupBox.TabStop = false;
         this.sonyLabelGroupBox.Text = "Sony Labels";
         // 
         // sonyEditorDirButton
         // 
         this.sonyEditorDirButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.sonyEditorDirButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.sonyEditorDirButton.Location = new System.Drawing.Point(467, 12);
         this.sonyEditorDirButton.Margin = new System.Windows.Forms.Padding(5);
         this.sonyEditorDirButton.Name = "sonyEditorDirButton";
         this.sonyEditorDirButton.Size = new System.Drawing.Size(75, 25);
         this.sonyEditorDirButton.TabIndex = 21;
         this.sonyEditorDirButton.Text = "Browse...";
         this.sonyEditorDirButton.UseVisualStyleBackColor = true;
         this.sonyEditorDirButton.Click += new System.EventHandler(this.sonyEditorDirButton_Click);
         // 
         // sonyEditorTextBox
         // 
         this.sonyEditorTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.sonyEditorTextBox.Location = new System.Drawing.Point(182, 15);
         this.sonyEditorTextBox.Name = "sonyEditorTextBox";
         this.sonyEditorTextBox.Size = new System.Drawing.Size(256, 20);
         this.sonyEditorTextBox.TabIndex = 20;
         // 
         // sonyEditorLabel
         // 
         this.sonyEditorLabel.AutoSize = true;
         this.sonyEditorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.sonyEditorLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.sonyEditorLabel.Location = new System.Drawing.Point(55, 18);
         this.sonyEditorLabel.Name = "sonyEditorLabel";
         this.sonyEditorLabel.Size = new System.Drawing.Size(90, 13);
         this.sonyEditorLabel.TabIndex = 19;
         this.sonyEditorLabel.Text = "Sony Label Editor";
         // 
         // sonyLabelFileDirBrowseButton
         // 
         this.sonyLabelFileDirBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.sonyLabelFileDirBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.sonyLabelFileDirBrowseButton.Location = new System.Drawing.Point(467, 44);
         this.sonyLabelFileDirBrowseButton.Margin = new System.Windows.Forms.Padding(5);
         this.sonyLabelFileDirBrowseButton.Name = "sonyLabelFileDirBrowseButton";
         this.sonyLabelFileDirBrowseButton.Size = new System.Drawing.Size(75, 25);
         this.sonyLabelFileDirBrowseButton.TabIndex = 18;
         this.sonyLabelFileDirBrowseButton.Text = "Browse...";
         this.sonyLabelFileDirBrowseButton.UseVisualStyleBackColor = true;
         this.sonyLabelFileDirBrowseButton.Click += new System.EventHandler(this.sonyLabelFileDirBrowseButton_Click);
         // 
         // sonyLabelsPathTextBox
         // 
         this.sonyLabelsPathTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.sonyLabelsPathTextBox.Location = new System.Drawing.Point(182, 46);
         this.sonyLabelsPathTextBox.Name = "sonyLabelsPathTextBox";
         this.sonyLabelsPathTextBox.Size = new System.Drawing.Size(256, 20);
         this.sonyLabelsPathTextBox.TabIndex = 17;
         // 
         // sonyLabelsLabel
         // 
         this.sonyLabelsLabel.AutoSize = true;
         this.sonyLabelsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.sonyLabelsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.sonyLabelsLabel.Location = new System.Drawing.Point(55, 50);
         this.sonyLabelsLabel.Name = "sonyLabelsLabel";
         this.sonyLabelsLabel.Size = new System.Drawing.Size(65, 13);
         this.sonyLabelsLabel.TabIndex = 4;
         this.sonyLabelsLabel.Text = "Sony Labels";
         // 
         // viewersReviewerPanel
         // 
         this.viewersReviewerPanel.AutoSize = true;
         this.viewersReviewerPanel.Controls.Add(this.viewersGroupBox);
         this.viewersReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.viewersReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.viewersReviewerPanel.Location = new System.Drawing.Point(0, 273);
         this.viewersReviewerPanel.Name = "viewersReviewerPanel";
         this.viewersReviewerPanel.Rotation = 0F;
         this.viewersReviewerPanel.Size = new System.Drawing.Size(580, 120);
         this.viewersReviewerPanel.TabIndex = 24;
         // 
         // viewersGroupBox
         // 
         this.viewersGroupBox.AutoSize = true;
         this.viewersGroupBox.Controls.Add(this.patientViewerReviewerPanel);
         this.viewersGroupBox.Controls.Add(this.myBabyCdViewersReviewerPanel);
         this.viewersGroupBox.Controls.Add(this.dicomViewersReviewerPanel);
         this.viewersGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
         this.viewersGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.viewersGroupBox.Location = new System.Drawing.Point(0, 0);
         this.viewersGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 2, 10);
         this.viewersGroupBox.Name = "viewersGroupBox";
         this.viewersGroupBox.Padding = new System.Windows.Forms.Padding(10);
         this.viewersGroupBox.Size = new System.Drawing.Size(580, 120);
         this.viewersGroupBox.TabIndex = 5;
         this.viewersGroupBox.TabStop = false;
         this.viewersGroupBox.Text = "Viewers";
         // 
         // patientViewerReviewerPanel
         // 
         this.patientViewerReviewerPanel.Controls.Add(this.patientViewerDirBrowseButton);
         this.patientViewerReviewerPanel.Controls.Add(this.patientViewerDirLabel);
         this.patientViewerReviewerPanel.Controls.Add(this.patientViewerDirTextBox);
         this.patientViewerReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.patientViewerReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.patientViewerReviewerPanel.Location = new System.Drawing.Point(10, 81);
         this.patientViewerReviewerPanel.Name = "patientViewerReviewerPanel";
         this.patientViewerReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.ExportPatientCD;
         this.patientViewerReviewerPanel.Rotation = 0F;
         this.patientViewerReviewerPanel.Size = new System.Drawing.Size(560, 29);
         this.patientViewerReviewerPanel.TabIndex = 22;
         // 
         // patientViewerDirBrowseButton
         // 
         this.patientViewerDirBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.patientViewerDirBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.patientViewerDirBrowseButton.Location = new System.Drawing.Point(457, 2);
         this.patientViewerDirBrowseButton.Margin = new System.Windows.Forms.Padding(5);
         this.patientViewerDirBrowseButton.Name = "patientViewerDirBrowseButton";
         this.patientViewerDirBrowseButton.Size = new System.Drawing.Size(75, 25);
         this.patientViewerDirBrowseButton.TabIndex = 11;
         this.patientViewerDirBrowseButton.Text = "Browse...";
         this.patientViewerDirBrowseButton.UseVisualStyleBackColor = true;
         this.patientViewerDirBrowseButton.Click += new System.EventHandler(this.patientViewerDirBrowseButton_Click);
         // 
         // patientViewerDirLabel
         // 
         this.patientViewerDirLabel.AutoSize = true;
         this.patientViewerDirLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.patientViewerDirLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.patientViewerDirLabel.Location = new System.Drawing.Point(24, 8);
         this.patientViewerDirLabel.Name = "patientViewerDirLabel";
         this.patientViewerDirLabel.Size = new System.Drawing.Size(40, 13);
         this.patientViewerDirLabel.TabIndex = 8;
         this.patientViewerDirLabel.Text = "Patient";
         // 
         // patientViewerDirTextBox
         // 
         this.patientViewerDirTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.patientViewerDirTextBox.Location = new System.Drawing.Point(172, 4);
         this.patientViewerDirTextBox.Name = "patientViewerDirTextBox";
         this.patientViewerDirTextBox.Size = new System.Drawing.Size(256, 20);
         this.patientViewerDirTextBox.TabIndex = 9;
         // 
         // myBabyCdViewersReviewerPanel
         // 
         this.myBabyCdViewersReviewerPanel.Controls.Add(this.myBabyCdViewerDirTextBox);
         this.myBabyCdViewersReviewerPanel.Controls.Add(this.myBabyCdViewerDirLabel);
         this.myBabyCdViewersReviewerPanel.Controls.Add(this.myBabyCdDirBrowseButton);
         this.myBabyCdViewersReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.myBabyCdViewersReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.myBabyCdViewersReviewerPanel.Location = new System.Drawing.Point(10, 52);
         this.myBabyCdViewersReviewerPanel.Name = "myBabyCdViewersReviewerPanel";
         this.myBabyCdViewersReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.ExportMyBabyCD;
         this.myBabyCdViewersReviewerPanel.Rotation = 0F;
         this.myBabyCdViewersReviewerPanel.Size = new System.Drawing.Size(560, 29);
         this.myBabyCdViewersReviewerPanel.TabIndex = 23;
         // 
         // myBabyCdViewerDirTextBox
         // 
         this.myBabyCdViewerDirTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.myBabyCdViewerDirTextBox.Location = new System.Drawing.Point(172, 4);
         this.myBabyCdViewerDirTextBox.Name = "myBabyCdViewerDirTextBox";
         this.myBabyCdViewerDirTextBox.Size = new System.Drawing.Size(256, 20);
         this.myBabyCdViewerDirTextBox.TabIndex = 13;
         // 
         // myBabyCdViewerDirLabel
         // 
         this.myBabyCdViewerDirLabel.AutoSize = true;
         this.myBabyCdViewerDirLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.myBabyCdViewerDirLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.myBabyCdViewerDirLabel.Location = new System.Drawing.Point(24, 8);
         this.myBabyCdViewerDirLabel.Name = "myBabyCdViewerDirLabel";
         this.myBabyCdViewerDirLabel.Size = new System.Drawing.Size(60, 13);
         this.myBabyCdViewerDirLabel.TabIndex = 12;
         this.myBabyCdViewerDirLabel.Text = "MyBabyCD";
         // 
         // myBabyCdDirBrowseButton
         // 
         this.myBabyCdDirBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.myBabyCdDirBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.myBabyCdDirBrowseButton.Location = new System.Drawing.Point(457, 2);
         this.myBabyCdDirBrowseButton.Margin = new System.Windows.Forms.Padding(5);
         this.myBabyCdDirBrowseButton.Name = "myBabyCdDirBrowseButton";
         this.myBabyCdDirBrowseButton.Size = new System.Drawing.Size(75, 25);
         this.myBabyCdDirBrowseButton.TabIndex = 14;
         this.myBabyCdDirBrowseButton.Text = "Browse...";
         this.myBabyCdDirBrowseButton.UseVisualStyleBackColor = true;
         this.myBabyCdDirBrowseButton.Click += new System.EventHandler(this.myBabyCdDirBrowseButton_Click);
         // 
         // dicomViewersReviewerPanel
         // 
         this.dicomViewersReviewerPanel.Controls.Add(this.dicomViewerDirBrowseButton);
         this.dicomViewersReviewerPanel.Controls.Add(this.dicomViewerDirLabel);
         this.dicomViewersReviewerPanel.Controls.Add(this.dicomViewerDirTextBox);
         this.dicomViewersReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.dicomViewersReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.dicomViewersReviewerPanel.Location = new System.Drawing.Point(10, 23);
         this.dicomViewersReviewerPanel.Name = "dicomViewersReviewerPanel";
         this.dicomViewersReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.ExportDisc;
         this.dicomViewersReviewerPanel.Rotation = 0F;
         this.dicomViewersReviewerPanel.Size = new System.Drawing.Size(560, 29);
         this.dicomViewersReviewerPanel.TabIndex = 22;
         // 
         // dicomViewerDirBrowseButton
         // 
         this.dicomViewerDirBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.dicomViewerDirBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.dicomViewerDirBrowseButton.Location = new System.Drawing.Point(457, 2);
         this.dicomViewerDirBrowseButton.Margin = new System.Windows.Forms.Padding(5);
         this.dicomViewerDirBrowseButton.Name = "dicomViewerDirBrowseButton";
         this.dicomViewerDirBrowseButton.Size = new System.Drawing.Size(75, 25);
         this.dicomViewerDirBrowseButton.TabIndex = 10;
         this.dicomViewerDirBrowseButton.Text = "Browse...";
         this.dicomViewerDirBrowseButton.UseVisualStyleBackColor = true;
         this.dicomViewerDirBrowseButton.Click += new System.EventHandler(this.dicomViewerDirBrowseButton_Click);
         // 
         // dicomViewerDirLabel
         // 
         this.dicomViewerDirLabel.AutoSize = true;
         this.dicomViewerDirLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.dicomViewerDirLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.dicomViewerDirLabel.Location = new System.Drawing.Point(24, 8);
         this.dicomViewerDirLabel.Name = "dicomViewerDirLabel";
         this.dicomViewerDirLabel.Size = new System.Drawing.Size(42, 13);
         this.dicomViewerDirLabel.TabIndex = 6;
         this.dicomViewerDirLabel.Text = "DICOM";
         // 
         // dicomViewerDirTextBox
         // 
         this.dicomViewerDirTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.dicomViewerDirTextBox.Location = new System.Drawing.Point(172, 4);
         this.dicomViewerDirTextBox.Name = "dicomViewerDirTextBox";
         this.dicomViewerDirTextBox.Size = new System.Drawing.Size(256, 20);
         this.dicomViewerDirTextBox.TabIndex = 7;
         // 
         // everestLabelFilesReviewerPanel
         // 
         this.everestLabelFilesReviewerPanel.AutoSize = true;
         this.everestLabelFilesReviewerPanel.Controls.Add(this.everestLabelFilesGroupBox);
         this.everestLabelFilesReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.everestLabelFilesReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.everestLabelFilesReviewerPanel.Location = new System.Drawing.Point(0, 182);
         this.everestLabelFilesReviewerPanel.Name = "everestLabelFilesReviewerPanel";
         this.everestLabelFilesReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.ExportRimage;
         this.everestLabelFilesReviewerPanel.Rotation = 0F;
         this.everestLabelFilesReviewerPanel.Size = new System.Drawing.Size(580, 91);
         this.everestLabelFilesReviewerPanel.TabIndex = 22;
         // 
         // everestLabelFilesGroupBox
         // 
         this.everestLabelFilesGroupBox.AutoSize = true;
         this.everestLabelFilesGroupBox.Controls.Add(this.myBabyCDEverestLabelsReviewerPanel);
         this.everestLabelFilesGroupBox.Controls.Add(this.standardEverestLabelsReviewerPanel);
         this.everestLabelFilesGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
         this.everestLabelFilesGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.everestLabelFilesGroupBox.Location = new System.Drawing.Point(0, 0);
         this.everestLabelFilesGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 2, 10);
         this.everestLabelFilesGroupBox.Name = "everestLabelFilesGroupBox";
         this.everestLabelFilesGroupBox.Padding = new System.Windows.Forms.Padding(10);
         this.everestLabelFilesGroupBox.Size = new System.Drawing.Size(580, 91);
         this.everestLabelFilesGroupBox.TabIndex = 3;
         this.everestLabelFilesGroupBox.TabStop = false;
         this.everestLabelFilesGroupBox.Text = "Everest Label Files";
         // 
         // myBabyCDEverestLabelsReviewerPanel
         // 
         this.myBabyCDEverestLabelsReviewerPanel.Controls.Add(this.myBabyCDEverestLabelFilesDirTextBox);
         this.myBabyCDEverestLabelsReviewerPanel.Controls.Add(this.myBabyCDEverestLabelFilesDirLabel);
         this.myBabyCDEverestLabelsReviewerPanel.Controls.Add(this.myBabyCDEverestLabelFilesDirBrowseButton);
         this.myBabyCDEverestLabelsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.myBabyCDEverestLabelsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.myBabyCDEverestLabelsReviewerPanel.Location = new System.Drawing.Point(10, 52);
         this.myBabyCDEverestLabelsReviewerPanel.Name = "myBabyCDEverestLabelsReviewerPanel";
         this.myBabyCDEverestLabelsReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.ExportMyBabyCD;
         this.myBabyCDEverestLabelsReviewerPanel.Rotation = 0F;
         this.myBabyCDEverestLabelsReviewerPanel.Size = new System.Drawing.Size(560, 29);
         this.myBabyCDEverestLabelsReviewerPanel.TabIndex = 23;
         // 
         // myBabyCDEverestLabelFilesDirTextBox
         // 
         this.myBabyCDEverestLabelFilesDirTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.myBabyCDEverestLabelFilesDirTextBox.Location = new System.Drawing.Point(172, 4);
         this.myBabyCDEverestLabelFilesDirTextBox.Name = "myBabyCDEverestLabelFilesDirTextBox";
         this.myBabyCDEverestLabelFilesDirTextBox.Size = new System.Drawing.Size(256, 20);
         this.myBabyCDEverestLabelFilesDirTextBox.TabIndex = 16;
         // 
         // myBabyCDEverestLabelFilesDirLabel
         // 
         this.myBabyCDEverestLabelFilesDirLabel.AutoSize = true;
         this.myBabyCDEverestLabelFilesDirLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.myBabyCDEverestLabelFilesDirLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.myBabyCDEverestLabelFilesDirLabel.Location = new System.Drawing.Point(24, 8);
         this.myBabyCDEverestLabelFilesDirLabel.Name = "myBabyCDEverestLabelFilesDirLabel";
         this.myBabyCDEverestLabelFilesDirLabel.Size = new System.Drawing.Size(60, 13);
         this.myBabyCDEverestLabelFilesDirLabel.TabIndex = 15;
         this.myBabyCDEverestLabelFilesDirLabel.Text = "MyBabyCD";
         // 
         // myBabyCDEverestLabelFilesDirBrowseButton
         // 
         this.myBabyCDEverestLabelFilesDirBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.myBabyCDEverestLabelFilesDirBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.myBabyCDEverestLabelFilesDirBrowseButton.Location = new System.Drawing.Point(457, 2);
         this.myBabyCDEverestLabelFilesDirBrowseButton.Margin = new System.Windows.Forms.Padding(5);
         this.myBabyCDEverestLabelFilesDirBrowseButton.Name = "myBabyCDEverestLabelFilesDirBrowseButton";
         this.myBabyCDEverestLabelFilesDirBrowseButton.Size = new System.Drawing.Size(75, 25);
         this.myBabyCDEverestLabelFilesDirBrowseButton.TabIndex = 17;
         this.myBabyCDEverestLabelFilesDirBrowseButton.Text = "Browse...";
         this.myBabyCDEverestLabelFilesDirBrowseButton.UseVisualStyleBackColor = true;
         this.myBabyCDEverestLabelFilesDirBrowseButton.Click += new System.EventHandler(this.myBabyCDEverestLabelFilesDirBrowseButton_Click);
         // 
         // standardEverestLabelsReviewerPanel
         // 
         this.standardEverestLabelsReviewerPanel.Controls.Add(this.standardEverestLabelFilesDirBrowseButton);
         this.standardEverestLabelsReviewerPanel.Controls.Add(this.standardEverestLabelFilesDirLabel);
         this.standardEverestLabelsReviewerPanel.Controls.Add(this.standardEverestLabelFilesDirTextBox);
         this.standardEverestLabelsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.standardEverestLabelsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.standardEverestLabelsReviewerPanel.Location = new System.Drawing.Point(10, 23);
         this.standardEverestLabelsReviewerPanel.Name = "standardEverestLabelsReviewerPanel";
         this.standardEverestLabelsReviewerPanel.Rotation = 0F;
         this.standardEverestLabelsReviewerPanel.Size = new System.Drawing.Size(560, 29);
         this.standardEverestLabelsReviewerPanel.TabIndex = 22;
         // 
         // standardEverestLabelFilesDirBrowseButton
         // 
         this.standardEverestLabelFilesDirBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.standardEverestLabelFilesDirBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.standardEverestLabelFilesDirBrowseButton.Location = new System.Drawing.Point(457, 2);
         this.standardEverestLabelFilesDirBrowseButton.Margin = new System.Windows.Forms.Padding(5);
         this.standardEverestLabelFilesDirBrowseButton.Name = "standardEverestLabelFilesDirBrowseButton";
         this.standardEverestLabelFilesDirBrowseButton.Size = new System.Drawing.Size(75, 25);
         this.standardEverestLabelFilesDirBrowseButton.TabIndex = 5;
         this.standardEverestLabelFilesDirBrowseButton.Text = "Browse...";
         this.standardEverestLabelFilesDirBrowseButton.UseVisualStyleBackColor = true;
         this.standardEverestLabelFilesDirBrowseButton.Click += new System.EventHandler(this.standardEverestLabelFilesDirBrowseButton_Click);
         // 
         // standardEverestLabelFilesDirLabel
         // 
         this.standardEverestLabelFilesDirLabel.AutoSize = true;
         this.standardEverestLabelFilesDirLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.standardEverestLabelFilesDirLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.standardEverestLabelFilesDirLabel.Location = new System.Drawing.Point(24, 8);
         this.standardEverestLabelFilesDirLabel.Name = "standardEverestLabelFilesDirLabel";
         this.standardEverestLabelFilesDirLabel.Size = new System.Drawing.Size(50, 13);
         this.standardEverestLabelFilesDirLabel.TabIndex = 3;
         this.standardEverestLabelFilesDirLabel.Text = "Standard";
         // 
         // standardEverestLabelFilesDirTextBox
         // 
         this.standardEverestLabelFilesDirTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.standardEverestLabelFilesDirTextBox.Location = new System.Drawing.Point(172, 4);
         this.standardEverestLabelFilesDirTextBox.Name = "standardEverestLabelFilesDirTextBox";
         this.standardEverestLabelFilesDirTextBox.Size = new System.Drawing.Size(256, 20);
         this.standardEverestLabelFilesDirTextBox.TabIndex = 4;
         // 
         // sureThingLabelFilesReviewerPanel
         // 
         this.sureThingLabelFilesReviewerPanel.AutoSize = true;
         this.sureThingLabelFilesReviewerPanel.Controls.Add(this.sureThingLabelFilesGroupBox);
         this.sureThingLabelFilesReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.sureThingLabelFilesReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.sureThingLabelFilesReviewerPanel.Location = new System.Drawing.Point(0, 91);
         this.sureThingLabelFilesReviewerPanel.Name = "sureThingLabelFilesReviewerPanel";
         this.sureThingLabelFilesReviewerPanel.Rotation = 0F;
         this.sureThingLabelFilesReviewerPanel.Size = new System.Drawing.Size(580, 91);
         this.sureThingLabelFilesReviewerPanel.TabIndex = 21;
         // 
         // sureThingLabelFilesGroupBox
         // 
         this.sureThingLabelFilesGroupBox.AutoSize = true;
         this.sureThingLabelFilesGroupBox.Controls.Add(this.myBabyCdSureThingLabelsReviewerPanel);
         this.sureThingLabelFilesGroupBox.Controls.Add(this.standardSureThingLabelsReviewerPanel);
         this.sureThingLabelFilesGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
         this.sureThingLabelFilesGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.sureThingLabelFilesGroupBox.Location = new System.Drawing.Point(0, 0);
         this.sureThingLabelFilesGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 2, 10);
         this.sureThingLabelFilesGroupBox.Name = "sureThingLabelFilesGroupBox";
         this.sureThingLabelFilesGroupBox.Padding = new System.Windows.Forms.Padding(10);
         this.sureThingLabelFilesGroupBox.Size = new System.Drawing.Size(580, 91);
         this.sureThingLabelFilesGroupBox.TabIndex = 2;
         this.sureThingLabelFilesGroupBox.TabStop = false;
         this.sureThingLabelFilesGroupBox.Text = "SureThing Label Files";
         // 
         // myBabyCdSureThingLabelsReviewerPanel
         // 
         this.myBabyCdSureThingLabelsReviewerPanel.Controls.Add(this.myBabyCdSureThingLabelFileDirTextBox);
         this.myBabyCdSureThingLabelsReviewerPanel.Controls.Add(this.myBabyCdSureThingLabelFileDirLabel);
         this.myBabyCdSureThingLabelsReviewerPanel.Controls.Add(this.myBabyCdSureThingLabelFileDirBrowseButton);
         this.myBabyCdSureThingLabelsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.myBabyCdSureThingLabelsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.myBabyCdSureThingLabelsReviewerPanel.Location = new System.Drawing.Point(10, 52);
         this.myBabyCdSureThingLabelsReviewerPanel.Name = "myBabyCdSureThingLabelsReviewerPanel";
         this.myBabyCdSureThingLabelsReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.ExportMyBabyCD;
         this.myBabyCdSureThingLabelsReviewerPanel.Rotation = 0F;
         this.myBabyCdSureThingLabelsReviewerPanel.Size = new System.Drawing.Size(560, 29);
         this.myBabyCdSureThingLabelsReviewerPanel.TabIndex = 22;
         // 
         // myBabyCdSureThingLabelFileDirTextBox
         // 
         this.myBabyCdSureThingLabelFileDirTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.myBabyCdSureThingLabelFileDirTextBox.Location = new System.Drawing.Point(172, 4);
         this.myBabyCdSureThingLabelFileDirTextBox.Name = "myBabyCdSureThingLabelFileDirTextBox";
         this.myBabyCdSureThingLabelFileDirTextBox.Size = new System.Drawing.Size(256, 20);
         this.myBabyCdSureThingLabelFileDirTextBox.TabIndex = 16;
         // 
         // myBabyCdSureThingLabelFileDirLabel
         // 
         this.myBabyCdSureThingLabelFileDirLabel.AutoSize = true;
         this.myBabyCdSureThingLabelFileDirLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.myBabyCdSureThingLabelFileDirLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.myBabyCdSureThingLabelFileDirLabel.Location = new System.Drawing.Point(24, 8);
         this.myBabyCdSureThingLabelFileDirLabel.Name = "myBabyCdSureThingLabelFileDirLabel";
         this.myBabyCdSureThingLabelFileDirLabel.Size = new System.Drawing.Size(60, 13);
         this.myBabyCdSureThingLabelFileDirLabel.TabIndex = 15;
         this.myBabyCdSureThingLabelFileDirLabel.Text = "MyBabyCD";
         // 
         // myBabyCdSureThingLabelFileDirBrowseButton
         // 
         this.myBabyCdSureThingLabelFileDirBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.myBabyCdSureThingLabelFileDirBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.myBabyCdSureThingLabelFileDirBrowseButton.Location = new System.Drawing.Point(457, 2);
         this.myBabyCdSureThingLabelFileDirBrowseButton.Margin = new System.Windows.Forms.Padding(5);
         this.myBabyCdSureThingLabelFileDirBrowseButton.Name = "myBabyCdSureThingLabelFileDirBrowseButton";
         this.myBabyCdSureThingLabelFileDirBrowseButton.Size = new System.Drawing.Size(75, 25);
         this.myBabyCdSureThingLabelFileDirBrowseButton.TabIndex = 17;
         this.myBabyCdSureThingLabelFileDirBrowseButton.Text = "Browse...";
         this.myBabyCdSureThingLabelFileDirBrowseButton.UseVisualStyleBackColor = true;
         this.myBabyCdSureThingLabelFileDirBrowseButton.Click += new System.EventHandler(this.myBabyCdSureThingLabelFileDirBrowseButton_Click);
         // 
         // standardSureThingLabelsReviewerPanel
         // 
         this.standardSureThingLabelsReviewerPanel.Controls.Add(this.standardSureThingLabelFileDirBrowseButton);
         this.standardSureThingLabelsReviewerPanel.Controls.Add(this.standardSureThingLabelFileDirLabel);
         this.standardSureThingLabelsReviewerPanel.Controls.Add(this.standardSureThingLabelFileDirTextBox);
         this.standardSureThingLabelsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.standardSureThingLabelsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.standardSureThingLabelsReviewerPanel.Location = new System.Drawing.Point(10, 23);
         this.standardSureThingLabelsReviewerPanel.Name = "standardSureThingLabelsReviewerPanel";
         this.standardSureThingLabelsReviewerPanel.Rotation = 0F;
         this.standardSureThingLabelsReviewerPanel.Size = new System.Drawing.Size(560, 29);
         this.standardSureThingLabelsReviewerPanel.TabIndex = 21;
         // 
         // standardSureThingLabelFileDirBrowseButton
         // 
         this.standardSureThingLabelFileDirBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.standardSureThingLabelFileDirBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.standardSureThingLabelFileDirBrowseButton.Location = new System.Drawing.Point(457, 2);
         this.standardSureThingLabelFileDirBrowseButton.Margin = new System.Windows.Forms.Padding(5);
         this.standardSureThingLabelFileDirBrowseButton.Name = "standardSureThingLabelFileDirBrowseButton";
         this.standardSureThingLabelFileDirBrowseButton.Size = new System.Drawing.Size(75, 25);
         this.standardSureThingLabelFileDirBrowseButton.TabIndex = 5;
         this.standardSureThingLabelFileDirBrowseButton.Text = "Browse...";
         this.standardSureThingLabelFileDirBrowseButton.UseVisualStyleBackColor = true;
         this.standardSureThingLabelFileDirBrowseButton.Click += new System.EventHandler(this.standardSureThingLabelFileDirBrowseButton_Click);
         // 
         // standardSureThingLabelFileDirLabel
         // 
         this.standardSureThingLabelFileDirLabel.AutoSize = true;
         this.standardSureThingLabelFileDirLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.standardSureThingLabelFileDirLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.standardSureThingLabelFileDirLabel.Location = new System.Drawing.Point(24, 8);
         this.standardSureThingLabelFileDirLabel.Name = "standardSureThingLabelFileDirLabel";
         this.standardSureThingLabelFileDirLabel.Size = new System.Drawing.Size(50, 13);
         this.standardSureThingLabelFileDirLabel.TabIndex = 3;
         this.standardSureThingLabelFileDirLabel.Text = "Standard";
         // 
         // standardSureThingLabelFileDirTextBox
         // 
         this.standardSureThingLabelFileDirTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.standardSureThingLabelFileDirTextBox.Location = new System.Drawing.Point(172, 4);
         this.standardSureThingLabelFileDirTextBox.Name = "standardSureThingLabelFileDirTextBox";
         this.standardSureThingLabelFileDirTextBox.Size = new System.Drawing.Size(256, 20);
         this.standardSureThingLabelFileDirTextBox.TabIndex = 4;
         // 
         // dataFilesReviewerPanel
         // 
         this.dataFilesReviewerPanel.AutoSize = true;
         this.dataFilesReviewerPanel.Controls.Add(this.dataFilesGroupBox);
         this.dataFilesReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.dataFilesReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.dataFilesReviewerPanel.Location = new System.Drawing.Point(0, 0);
         this.dataFilesReviewerPanel.Name = "dataFilesReviewerPanel";
         this.dataFilesReviewerPanel.Rotation = 0F;
         this.dataFilesReviewerPanel.Size = new System.Drawing.Size(580, 91);
         this.dataFilesReviewerPanel.TabIndex = 20;
         // 
         // dataFilesGroupBox
         // 
         this.dataFilesGroupBox.AutoSize = true;
         this.dataFilesGroupBox.Controls.Add(this.xdsDocsReviewerPanel);
         this.dataFilesGroupBox.Controls.Add(this.localDatabaseReviewerPanel);
         this.dataFilesGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
         this.dataFilesGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
         this.dataFilesGroupBox.Location = new System.Drawing.Point(0, 0);
         this.dataFilesGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 2, 10);
         this.dataFilesGroupBox.Name = "dataFilesGroupBox";
         this.dataFilesGroupBox.Padding = new System.Windows.Forms.Padding(10);
         this.dataFilesGroupBox.Size = new System.Drawing.Size(580, 91);
         this.dataFilesGroupBox.TabIndex = 1;
         this.dataFilesGroupBox.TabStop = false;
         this.dataFilesGroupBox.Text = "Data Files";
         // 
         // xdsDocsReviewerPanel
         // 
         this.xdsDocsReviewerPanel.Controls.Add(this.xdsDocumentPathBrowseButton);
         this.xdsDocsReviewerPanel.Controls.Add(this.xdsDocumentPathLabel);
         this.xdsDocsReviewerPanel.Controls.Add(this.xdsDocumentsPathTextBox);
         this.xdsDocsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.xdsDocsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.xdsDocsReviewerPanel.Location = new System.Drawing.Point(10, 52);
         this.xdsDocsReviewerPanel.Name = "xdsDocsReviewerPanel";
         this.xdsDocsReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.ExportXDSDocuments;
         this.xdsDocsReviewerPanel.Rotation = 0F;
         this.xdsDocsReviewerPanel.Size = new System.Drawing.Size(560, 29);
         this.xdsDocsReviewerPanel.TabIndex = 24;
         // 
         // xdsDocumentPathBrowseButton
         // 
         this.xdsDocumentPathBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.xdsDocumentPathBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.xdsDocumentPathBrowseButton.Location = new System.Drawing.Point(457, 2);
         this.xdsDocumentPathBrowseButton.Margin = new System.Windows.Forms.Padding(5);
         this.xdsDocumentPathBrowseButton.Name = "xdsDocumentPathBrowseButton";
         this.xdsDocumentPathBrowseButton.Size = new System.Drawing.Size(75, 25);
         this.xdsDocumentPathBrowseButton.TabIndex = 20;
         this.xdsDocumentPathBrowseButton.Text = "Browse...";
         this.xdsDocumentPathBrowseButton.UseVisualStyleBackColor = true;
         this.xdsDocumentPathBrowseButton.Click += new System.EventHandler(this.xdsDocumentPathBrowseButton_Click);
         // 
         // xdsDocumentPathLabel
         // 
         this.xdsDocumentPathLabel.AutoSize = true;
         this.xdsDocumentPathLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.xdsDocumentPathLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.xdsDocumentPathLabel.Location = new System.Drawing.Point(24, 8);
         this.xdsDocumentPathLabel.Name = "xdsDocumentPathLabel";
         this.xdsDocumentPathLabel.Size = new System.Drawing.Size(86, 13);
         this.xdsDocumentPathLabel.TabIndex = 18;
         this.xdsDocumentPathLabel.Text = "XDS Documents";
         // 
         // xdsDocumentsPathTextBox
         // 
         this.xdsDocumentsPathTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.xdsDocumentsPathTextBox.Location = new System.Drawing.Point(172, 4);
         this.xdsDocumentsPathTextBox.Name = "xdsDocumentsPathTextBox";
         this.xdsDocumentsPathTextBox.Size = new System.Drawing.Size(256, 20);
         this.xdsDocumentsPathTextBox.TabIndex = 19;
         // 
         // localDatabaseReviewerPanel
         // 
         this.localDatabaseReviewerPanel.Controls.Add(this.localDbDirectoryLabel);
         this.localDatabaseReviewerPanel.Controls.Add(this.localDbDirectoryTextBox);
         this.localDatabaseReviewerPanel.Controls.Add(this.localDBBrowseButton);
         this.localDatabaseReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.localDatabaseReviewerPanel.GradientColor = System.Drawing.Color.Empty;
         this.localDatabaseReviewerPanel.Location = new System.Drawing.Point(10, 23);
         this.localDatabaseReviewerPanel.Name = "localDatabaseReviewerPanel";
         this.localDatabaseReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.LocalStudyExplorer;
         this.localDatabaseReviewerPanel.Rotation = 0F;
         this.localDatabaseReviewerPanel.Size = new System.Drawing.Size(560, 29);
         this.localDatabaseReviewerPanel.TabIndex = 21;
         // 
         // localDbDirectoryLabel
         // 
         this.localDbDirectoryLabel.AutoSize = true;
         this.localDbDirectoryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.localDbDirectoryLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.localDbDirectoryLabel.Location = new System.Drawing.Point(24, 8);
         this.localDbDirectoryLabel.Margin = new System.Windows.Forms.Padding(5);
         this.localDbDirectoryLabel.Name = "localDbDirectoryLabel";
         this.localDbDirectoryLabel.Size = new System.Drawing.Size(82, 13);
         this.localDbDirectoryLabel.TabIndex = 0;
         this.localDbDirectoryLabel.Text = "Local Database";
         // 
         // localDbDirectoryTextBox
         // 
         this.localDbDirectoryTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.localDbDirectoryTextBox.Location = new System.Drawing.Point(172, 4);
         this.localDbDirectoryTextBox.Margin = new System.Windows.Forms.Padding(5);
         this.localDbDirectoryTextBox.Name = "localDbDirectoryTextBox";
         this.localDbDirectoryTextBox.Size = new System.Drawing.Size(256, 20);
         this.localDbDirectoryTextBox.TabIndex = 1;
         // 
         // localDBBrowseButton
         // 
         this.localDBBrowseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.localDBBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.localDBBrowseButton.Location = new System.Drawing.Point(457, 2);
         this.localDBBrowseButton.Margin = new System.Windows.Forms.Padding(5);
         this.localDBBrowseButton.Name = "localDBBrowseButton";
         this.localDBBrowseButton.Size = new System.Drawing.Size(75, 25);
         this.localDBBrowseButton.TabIndex = 2;
         this.localDBBrowseButton.Text = "Browse...";
         this.localDBBrowseButton.UseVisualStyleBackColor = true;
         this.localDBBrowseButton.Click += new System.EventHandler(this.localDBBrowseButton_Click);
         // 
         // FolderConfigurationContentPage
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.sonyLabelReviewerPanel);
         this.Controls.Add(this.viewersReviewerPanel);
         this.Controls.Add(this.everestLabelFilesReviewerPanel);
         this.Controls.Add(this.sureThingLabelFilesReviewerPanel);
         this.Controls.Add(this.dataFilesReviewerPanel);
         this.Name = "FolderConfigurationContentPage";
         this.Size = new System.Drawing.Size(580, 558);
         this.Load += new System.EventHandler(this.FolderConfigurationContentPage_Load);
         this.sonyLabelReviewerPanel.ResumeLayout(false);
         this.sonyLabelReviewerPanel.PerformLayout();
         this.sonyLabelGroupBox.ResumeLayout(false);
         this.sonyLabelGroupBox.PerformLayout();
         this.viewersReviewerPanel.ResumeLayout(false);
         this.viewersReviewerPanel.PerformLayout();
         this.viewersGroupBox.ResumeLayout(false);
         this.patientViewerReviewerPanel.ResumeLayout(false);
         this.patientViewerReviewerPanel.PerformLayout();
         this.myBabyCdViewersReviewerPanel.ResumeLayout(false);
         this.myBabyCdViewersReviewerPanel.PerformLayout();
         this.dicomViewersReviewerPanel.ResumeLayout(false);
         this.dicomViewersReviewerPanel.PerformLayout();
         this.everestLabelFilesReviewerPanel.ResumeLayout(false);
         this.everestLabelFilesReviewerPanel.PerformLayout();
         this.everestLabelFilesGroupBox.ResumeLayout(false);
         this.myBabyCDEverestLabelsReviewerPanel.ResumeLayout(false);
         this.myBabyCDEverestLabelsReviewerPanel.PerformLayout();
         this.standardEverestLabelsReviewerPanel.ResumeLayout(false);
         this.standardEverestLabelsReviewerPanel.PerformLayout();
         this.sureThingLabelFilesReviewerPanel.ResumeLayout(false);
         this.sureThingLabelFilesReviewerPanel.PerformLayout();
         this.sureThingLabelFilesGroupBox.ResumeLayout(false);
         this.myBabyCdSureThingLabelsReviewerPanel.ResumeLayout(false);
         this.myBabyCdSureThingLabelsReviewerPanel.PerformLayout();
         this.standardSureThingLabelsReviewerPanel.ResumeLayout(false);
         this.standardSureThingLabelsReviewerPanel.PerformLayout();
         this.dataFilesReviewerPanel.ResumeLayout(false);
         this.dataFilesReviewerPanel.PerformLayout();
         this.dataFilesGroupBox.ResumeLayout(false);
         this.xdsDocsReviewerPanel.ResumeLayout(false);
         this.xdsDocsReviewerPanel.PerformLayout();
         this.localDatabaseReviewerPanel.ResumeLayout(false);
         this.localDatabaseReviewerPanel.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion
   }
}
