using System.Windows.Forms;
namespace Reviewer.ExportContentPages
{
	partial class RemovableDiskJpegExportContentPage
	{
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.exportActionReviewerPanel = new Reviewer.Controls.ReviewerPanel();
			this.exportButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.optionsReviewerPanel = new Reviewer.Controls.ReviewerPanel();
			this.optionsGroupBox = new System.Windows.Forms.GroupBox();
			this.qualitylabel = new System.Windows.Forms.Label();
			this.jpegQualityUpDown = new System.Windows.Forms.NumericUpDown();
			this.diskLabel = new System.Windows.Forms.Label();
			this.diskComboBox = new System.Windows.Forms.ComboBox();
			this.sameDirectoryCheckBox = new System.Windows.Forms.CheckBox();
			this.folderLabel = new System.Windows.Forms.Label();
			this.folderTextBox = new System.Windows.Forms.TextBox();
			this.studiesReviewerPanel = new Reviewer.Controls.ReviewerPanel();
			this.studiesGroupBox = new System.Windows.Forms.GroupBox();
			this.selectedInstancesRadioButton = new System.Windows.Forms.RadioButton();
			this.selectedSeriesRadioButton = new System.Windows.Forms.RadioButton();
			this.selectedStudiesRadioButton = new System.Windows.Forms.RadioButton();
			this.allStudiesRadioButton = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.exportActionReviewerPanel.SuspendLayout();
			this.optionsReviewerPanel.SuspendLayout();
			this.optionsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.jpegQualityUpDown)).BeginInit();
			this.studiesReviewerPanel.SuspendLayout();
			this.studiesGroupBox.SuspendLayout();
			this.SuspendLayout();
			//
			//errorProvider
			//
			this.errorProvider.ContainerControl = this;
			//
			//exportActionReviewerPanel
			//
			this.exportActionReviewerPanel.Controls.Add(this.exportButton);
			this.exportActionReviewerPanel.Controls.Add(this.cancelButton);
			this.exportActionReviewerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.exportActionReviewerPanel.GradientColor = System.Drawing.Color.Empty;
			this.exportActionReviewerPanel.Location = new System.Drawing.Point(0, 387);
			this.exportActionReviewerPanel.Name = "exportActionReviewerPanel";
			this.exportActionReviewerPanel.Rotation = 0F;
			this.exportActionReviewerPanel.Size = new System.Drawing.Size(300, 29);
			this.exportActionReviewerPanel.TabIndex = 28;
			//
			//exportButton
			//
			this.exportButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.exportButton.Location = new System.Drawing.Point(181, 2);
			this.exportButton.Margin = new System.Windows.Forms.Padding(2);
			this.exportButton.Name = "exportButton";
			this.exportButton.Size = new System.Drawing.Size(56, 25);
			this.exportButton.TabIndex = 8;
			this.exportButton.Text = "Export";
			this.exportButton.UseVisualStyleBackColor = true;
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			//
			//cancelButton
			//
			this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancelButton.Location = new System.Drawing.Point(241, 2);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(56, 25);
			this.cancelButton.TabIndex = 9;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			//optionsReviewerPanel
			//
			this.optionsReviewerPanel.AutoSize = true;
			this.optionsReviewerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.optionsReviewerPanel.Controls.Add(this.optionsGroupBox);
			this.optionsReviewerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.optionsReviewerPanel.GradientColor = System.Drawing.Color.Empty;
			this.optionsReviewerPanel.Location = new System.Drawing.Point(0, 112);
			this.optionsReviewerPanel.Name = "optionsReviewerPanel";
			this.optionsReviewerPanel.Rotation = 0F;
			this.optionsReviewerPanel.Size = new System.Drawing.Size(300, 125);
			this.optionsReviewerPanel.TabIndex = 27;
			//
			//optionsGroupBox
			//
			this.optionsGroupBox.AutoSize = true;
			this.optionsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.optionsGroupBox.Controls.Add(this.qualitylabel);
			this.optionsGroupBox.Controls.Add(this.jpegQualityUpDown);
			this.optionsGroupBox.Controls.Add(this.diskLabel);
			this.optionsGroupBox.Controls.Add(this.diskComboBox);
			this.optionsGroupBox.Controls.Add(this.sameDirectoryCheckBox);
			this.optionsGroupBox.Controls.Add(this.folderLabel);
			this.optionsGroupBox.Controls.Add(this.folderTextBox);
			this.optionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.optionsGroupBox.Location = new System.Drawing.Point(0, 0);
			this.optionsGroupBox.Margin = new System.Windows.Forms.Padding(2);
			this.optionsGroupBox.Name = "optionsGroupBox";
			this.optionsGroupBox.Padding = new System.Windows.Forms.Padding(2);
			this.optionsGroupBox.Size = new System.Drawing.Size(300, 125);
			this.optionsGroupBox.TabIndex = 8;
			this.optionsGroupBox.TabStop = false;
			this.optionsGroupBox.Text = "Options";
			//
			//qualitylabel
			//
			this.qualitylabel.AutoSize = true;
			this.qualitylabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.qualitylabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.qualitylabel.Location = new System.Drawing.Point(45, 71);
			this.qualitylabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.qualitylabel.Name = "qualitylabel";
			this.qualitylabel.Size = new System.Drawing.Size(71, 13);
			this.qualitylabel.TabIndex = 8;
			this.qualitylabel.Text = "Image Quality";
			//
			//jpegQualityUpDown
			//
			this.jpegQualityUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.jpegQualityUpDown.Location = new System.Drawing.Point(152, 67);
			this.jpegQualityUpDown.Margin = new System.Windows.Forms.Padding(2);
			this.jpegQualityUpDown.Name = "jpegQualityUpDown";
			this.jpegQualityUpDown.Size = new System.Drawing.Size(65, 20);
			this.jpegQualityUpDown.TabIndex = 7;
			this.jpegQualityUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.jpegQualityUpDown.Value = new decimal(new int[] {
			100,
			0,
			0,
			0
		});
			//
			//diskLabel
			//
			this.diskLabel.AutoSize = true;
			this.diskLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.diskLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.diskLabel.Location = new System.Drawing.Point(6, 20);
			this.diskLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.diskLabel.Name = "diskLabel";
			this.diskLabel.Size = new System.Drawing.Size(28, 13);
			this.diskLabel.TabIndex = 6;
			this.diskLabel.Text = "Disk";
			//
			//diskComboBox
			//
			this.diskComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.diskComboBox.FormattingEnabled = true;
			this.diskComboBox.Location = new System.Drawing.Point(45, 17);
			this.diskComboBox.Name = "diskComboBox";
			this.diskComboBox.Size = new System.Drawing.Size(121, 21);
			this.diskComboBox.TabIndex = 5;
			//
			//sameDirectoryCheckBox
			//
			this.sameDirectoryCheckBox.AutoSize = true;
			this.sameDirectoryCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sameDirectoryCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.sameDirectoryCheckBox.Location = new System.Drawing.Point(48, 91);
			this.sameDirectoryCheckBox.Margin = new System.Windows.Forms.Padding(2);
			this.sameDirectoryCheckBox.Name = "sameDirectoryCheckBox";
			this.sameDirectoryCheckBox.Size = new System.Drawing.Size(154, 17);
			this.sameDirectoryCheckBox.TabIndex = 3;
			this.sameDirectoryCheckBox.Text = "Write all files to same folder";
			this.sameDirectoryCheckBox.UseVisualStyleBackColor = true;
			//
			//folderLabel
			//
			this.folderLabel.AutoSize = true;
			this.folderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.folderLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.folderLabel.Location = new System.Drawing.Point(5, 46);
			this.folderLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.folderLabel.Name = "folderLabel";
			this.folderLabel.Size = new System.Drawing.Size(36, 13);
			this.folderLabel.TabIndex = 0;
			this.folderLabel.Text = "Folder";
			//
			//folderTextBox
			//
			this.folderTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.folderTextBox.Location = new System.Drawing.Point(45, 43);
			this.folderTextBox.Margin = new System.Windows.Forms.Padding(2);
			this.folderTextBox.Name = "folderTextBox";
			this.folderTextBox.Size = new System.Drawing.Size(172, 20);
			this.folderTextBox.TabIndex = 1;
			this.folderTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.folderTextBox_KeyPress);
			//
			//studiesReviewerPanel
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
			this.studiesReviewerPanel.TabIndex = 26;
			//
			//studiesGroupBox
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
			this.studiesGroupBox.TabIndex = 8;
			this.studiesGroupBox.TabStop = false;
			this.studiesGroupBox.Text = "Studies";
			//
			//selectedInstancesRadioButton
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
			//selectedSeriesRadioButton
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
			//selectedStudiesRadioButton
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
			//allStudiesRadioButton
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
			//RemovableDiskJpegExportContentPage
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.exportActionReviewerPanel);
			this.Controls.Add(this.optionsReviewerPanel);
			this.Controls.Add(this.studiesReviewerPanel);
			this.Name = "RemovableDiskJpegExportContentPage";
			this.Size = new System.Drawing.Size(300, 416);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.exportActionReviewerPanel.ResumeLayout(false);
			this.optionsReviewerPanel.ResumeLayout(false);
			this.optionsReviewerPanel.PerformLayout();
			this.optionsGroupBox.ResumeLayout(false);
			this.optionsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.jpegQualityUpDown)).EndInit();
			this.studiesReviewerPanel.ResumeLayout(false);
			this.studiesReviewerPanel.PerformLayout();
			this.studiesGroupBox.ResumeLayout(false);
			this.studiesGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;

		private ErrorProvider errorProvider;
		private Controls.ReviewerPanel studiesReviewerPanel;
		private GroupBox studiesGroupBox;
		private RadioButton selectedInstancesRadioButton;
		private RadioButton selectedSeriesRadioButton;
		private RadioButton selectedStudiesRadioButton;
		private RadioButton allStudiesRadioButton;
		private Label diskLabel;
		private ComboBox diskComboBox;
		private CheckBox sameDirectoryCheckBox;
		private Label folderLabel;
		private Button exportButton;
		private Button cancelButton;
		private Controls.ReviewerPanel exportActionReviewerPanel;
		private Controls.ReviewerPanel optionsReviewerPanel;
		private GroupBox optionsGroupBox;
		private TextBox folderTextBox;
		private Label qualitylabel;
		private NumericUpDown jpegQualityUpDown;
	}
}
