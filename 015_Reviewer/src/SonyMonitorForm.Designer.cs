namespace Reviewer
{
	partial class SonyMonitorForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SonyMonitorForm));
			this.jobStatusLabel = new System.Windows.Forms.Label();
			this.upbDriverStatus = new System.Windows.Forms.Label();
			this.driverStatusLabel = new System.Windows.Forms.Label();
			this.jobStatusListBox = new System.Windows.Forms.ListBox();
			this.descriptionLabel2 = new System.Windows.Forms.Label();
			this.unitLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.unitNameLabel = new System.Windows.Forms.Label();
			this.jobIdLabel = new System.Windows.Forms.Label();
			this.jobIdValLabel = new System.Windows.Forms.Label();
			this.clearAllButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// jobStatusLabel
			// 
			this.jobStatusLabel.AutoSize = true;
			this.jobStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.jobStatusLabel.Location = new System.Drawing.Point(3, 141);
			this.jobStatusLabel.Name = "jobStatusLabel";
			this.jobStatusLabel.Size = new System.Drawing.Size(67, 13);
			this.jobStatusLabel.TabIndex = 20;
			this.jobStatusLabel.Text = "Job Status";
			// 
			// upbDriverStatus
			// 
			this.upbDriverStatus.AutoSize = true;
			this.upbDriverStatus.Location = new System.Drawing.Point(133, 68);
			this.upbDriverStatus.Name = "upbDriverStatus";
			this.upbDriverStatus.Size = new System.Drawing.Size(59, 13);
			this.upbDriverStatus.TabIndex = 18;
			this.upbDriverStatus.Text = "Uninstalled";
			// 
			// driverStatusLabel
			// 
			this.driverStatusLabel.AutoSize = true;
			this.driverStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.driverStatusLabel.Location = new System.Drawing.Point(133, 53);
			this.driverStatusLabel.Name = "driverStatusLabel";
			this.driverStatusLabel.Size = new System.Drawing.Size(119, 13);
			this.driverStatusLabel.TabIndex = 17;
			this.driverStatusLabel.Text = "UPB Service Status";
			// 
			// jobStatusListBox
			// 
			this.jobStatusListBox.ForeColor = System.Drawing.Color.Blue;
			this.jobStatusListBox.FormattingEnabled = true;
			this.jobStatusListBox.Location = new System.Drawing.Point(6, 157);
			this.jobStatusListBox.Name = "jobStatusListBox";
			this.jobStatusListBox.Size = new System.Drawing.Size(260, 69);
			this.jobStatusListBox.TabIndex = 16;
			// 
			// descriptionLabel2
			// 
			this.descriptionLabel2.AutoSize = true;
			this.descriptionLabel2.Location = new System.Drawing.Point(133, 26);
			this.descriptionLabel2.Name = "descriptionLabel2";
			this.descriptionLabel2.Size = new System.Drawing.Size(133, 13);
			this.descriptionLabel2.TabIndex = 15;
			this.descriptionLabel2.Text = "B&&W Themal Printing DVD";
			// 
			// unitLabel
			// 
			this.unitLabel.AutoSize = true;
			this.unitLabel.Location = new System.Drawing.Point(133, 10);
			this.unitLabel.Name = "unitLabel";
			this.unitLabel.Size = new System.Drawing.Size(26, 13);
			this.unitLabel.TabIndex = 13;
			this.unitLabel.Text = "Unit";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(6, 11);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(121, 103);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// unitNameLabel
			// 
			this.unitNameLabel.AutoSize = true;
			this.unitNameLabel.Location = new System.Drawing.Point(162, 10);
			this.unitNameLabel.Name = "unitNameLabel";
			this.unitNameLabel.Size = new System.Drawing.Size(35, 13);
			this.unitNameLabel.TabIndex = 21;
			this.unitNameLabel.Text = "Name";
			// 
			// jobIdLabel
			// 
			this.jobIdLabel.AutoSize = true;
			this.jobIdLabel.Location = new System.Drawing.Point(133, 94);
			this.jobIdLabel.Name = "jobIdLabel";
			this.jobIdLabel.Size = new System.Drawing.Size(39, 13);
			this.jobIdLabel.TabIndex = 22;
			this.jobIdLabel.Text = "Job Id:";
			// 
			// jobIdValLabel
			// 
			this.jobIdValLabel.AutoSize = true;
			this.jobIdValLabel.Location = new System.Drawing.Point(181, 94);
			this.jobIdValLabel.Name = "jobIdValLabel";
			this.jobIdValLabel.Size = new System.Drawing.Size(19, 13);
			this.jobIdValLabel.TabIndex = 23;
			this.jobIdValLabel.Text = "    ";
			// 
			// clearAllButton
			// 
			this.clearAllButton.Image = global::Reviewer.Properties.Resources.clear;
			this.clearAllButton.Location = new System.Drawing.Point(244, 121);
			this.clearAllButton.Name = "clearAllButton";
			this.clearAllButton.Size = new System.Drawing.Size(22, 23);
			this.clearAllButton.TabIndex = 24;
			this.clearAllButton.UseVisualStyleBackColor = true;
			this.clearAllButton.Click += new System.EventHandler(this.clearAllButton_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(133, 126);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(103, 13);
			this.label1.TabIndex = 25;
			this.label1.Text = "Clear Job Status List";
			// 
			// SonyMonitorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(272, 232);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.clearAllButton);
			this.Controls.Add(this.jobIdValLabel);
			this.Controls.Add(this.jobIdLabel);
			this.Controls.Add(this.unitNameLabel);
			this.Controls.Add(this.jobStatusLabel);
			this.Controls.Add(this.upbDriverStatus);
			this.Controls.Add(this.driverStatusLabel);
			this.Controls.Add(this.jobStatusListBox);
			this.Controls.Add(this.descriptionLabel2);
			this.Controls.Add(this.unitLabel);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SonyMonitorForm";
			this.Text = "Sony UPB-C10 Monitor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SonyMonitorForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label unitLabel;
		private System.Windows.Forms.Label descriptionLabel2;
		private System.Windows.Forms.ListBox jobStatusListBox;
		private System.Windows.Forms.Label driverStatusLabel;
		private System.Windows.Forms.Label upbDriverStatus;
		private System.Windows.Forms.Label jobStatusLabel;
		private System.Windows.Forms.Label unitNameLabel;
		private System.Windows.Forms.Label jobIdLabel;
		private System.Windows.Forms.Label jobIdValLabel;
		private System.Windows.Forms.Button clearAllButton;
		private System.Windows.Forms.Label label1;
	}
}
