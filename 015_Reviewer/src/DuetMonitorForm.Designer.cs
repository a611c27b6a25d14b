namespace Reviewer
{
	partial class DuetMonitorForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DuetMonitorForm));
			this.duetPictureBox = new System.Windows.Forms.PictureBox();
			this.connectButton = new System.Windows.Forms.Button();
			this.driverLabel = new System.Windows.Forms.Label();
			this.firmwareLabel = new System.Windows.Forms.Label();
			this.printerSNLabel = new System.Windows.Forms.Label();
			this.inkLevelLabel = new System.Windows.Forms.Label();
			this.driveLetterLabel = new System.Windows.Forms.Label();
			this.currentStatusLabel = new System.Windows.Forms.Label();
			this.driverValueLabel = new System.Windows.Forms.Label();
			this.firmwareValueLabel = new System.Windows.Forms.Label();
			this.printerSNValueLabel = new System.Windows.Forms.Label();
			this.inkLevelValueLabel = new System.Windows.Forms.Label();
			this.driveLetterValueLabel = new System.Windows.Forms.Label();
			this.cleanInkButton = new System.Windows.Forms.Button();
			this.currentStatusValueTextBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.duetPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// duetPictureBox
			// 
			resources.ApplyResources(this.duetPictureBox, "duetPictureBox");
			this.duetPictureBox.InitialImage = null;
			this.duetPictureBox.Name = "duetPictureBox";
			this.duetPictureBox.TabStop = false;
			// 
			// connectButton
			// 
			resources.ApplyResources(this.connectButton, "connectButton");
			this.connectButton.Name = "connectButton";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// driverLabel
			// 
			resources.ApplyResources(this.driverLabel, "driverLabel");
			this.driverLabel.Name = "driverLabel";
			// 
			// firmwareLabel
			// 
			resources.ApplyResources(this.firmwareLabel, "firmwareLabel");
			this.firmwareLabel.Name = "firmwareLabel";
			// 
			// printerSNLabel
			// 
			resources.ApplyResources(this.printerSNLabel, "printerSNLabel");
			this.printerSNLabel.Name = "printerSNLabel";
			// 
			// inkLevelLabel
			// 
			resources.ApplyResources(this.inkLevelLabel, "inkLevelLabel");
			this.inkLevelLabel.Name = "inkLevelLabel";
			// 
			// driveLetterLabel
			// 
			resources.ApplyResources(this.driveLetterLabel, "driveLetterLabel");
			this.driveLetterLabel.Name = "driveLetterLabel";
			// 
			// currentStatusLabel
			// 
			resources.ApplyResources(this.currentStatusLabel, "currentStatusLabel");
			this.currentStatusLabel.Name = "currentStatusLabel";
			// 
			// driverValueLabel
			// 
			resources.ApplyResources(this.driverValueLabel, "driverValueLabel");
			this.driverValueLabel.Name = "driverValueLabel";
			// 
			// firmwareValueLabel
			// 
			resources.ApplyResources(this.firmwareValueLabel, "firmwareValueLabel");
			this.firmwareValueLabel.Name = "firmwareValueLabel";
			// 
			// printerSNValueLabel
			// 
			resources.ApplyResources(this.printerSNValueLabel, "printerSNValueLabel");
			this.printerSNValueLabel.Name = "printerSNValueLabel";
			// 
			// inkLevelValueLabel
			// 
			resources.ApplyResources(this.inkLevelValueLabel, "inkLevelValueLabel");
			this.inkLevelValueLabel.Name = "inkLevelValueLabel";
			// 
			// driveLetterValueLabel
			// 
			resources.ApplyResources(this.driveLetterValueLabel, "driveLetterValueLabel");
			this.driveLetterValueLabel.Name = "driveLetterValueLabel";
			// 
			// cleanInkButton
			// 
			resources.ApplyResources(this.cleanInkButton, "cleanInkButton");
			this.cleanInkButton.Name = "cleanInkButton";
			this.cleanInkButton.UseVisualStyleBackColor = true;
			this.cleanInkButton.Click += new System.EventHandler(this.cleanInkButton_Click);
			// 
			// currentStatusValueTextBox
			// 
			this.currentStatusValueTextBox.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.currentStatusValueTextBox, "currentStatusValueTextBox");
			this.currentStatusValueTextBox.Name = "currentStatusValueTextBox";
			// 
			// DuetMonitorForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.currentStatusValueTextBox);
			this.Controls.Add(this.cleanInkButton);
			this.Controls.Add(this.driveLetterValueLabel);
			this.Controls.Add(this.inkLevelValueLabel);
			this.Controls.Add(this.printerSNValueLabel);
			this.Controls.Add(this.firmwareValueLabel);
			this.Controls.Add(this.driverValueLabel);
			this.Controls.Add(this.currentStatusLabel);
			this.Controls.Add(this.driveLetterLabel);
			this.Controls.Add(this.inkLevelLabel);
			this.Controls.Add(this.printerSNLabel);
			this.Controls.Add(this.firmwareLabel);
			this.Controls.Add(this.driverLabel);
			this.Controls.Add(this.connectButton);
			this.Controls.Add(this.duetPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "DuetMonitorForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.DuetMonitorForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.duetPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox duetPictureBox;
		private System.Windows.Forms.Button connectButton;
		private System.Windows.Forms.Label driverLabel;
		private System.Windows.Forms.Label firmwareLabel;
		private System.Windows.Forms.Label printerSNLabel;
		private System.Windows.Forms.Label inkLevelLabel;
		private System.Windows.Forms.Label driveLetterLabel;
		private System.Windows.Forms.Label currentStatusLabel;
		private System.Windows.Forms.Label driverValueLabel;
		private System.Windows.Forms.Label firmwareValueLabel;
		private System.Windows.Forms.Label printerSNValueLabel;
		private System.Windows.Forms.Label inkLevelValueLabel;
		private System.Windows.Forms.Label driveLetterValueLabel;
		private System.Windows.Forms.Button cleanInkButton;
		private System.Windows.Forms.TextBox currentStatusValueTextBox;
	}
}
