namespace Reviewer
{
    public partial class SeMonitorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label firmwareVersionValueLabel;
        private System.Windows.Forms.Label firmwareVersionLabel;
        private System.Windows.Forms.Label serialNumValueLabel;
        private System.Windows.Forms.Label serialNumLabel;
        private System.Windows.Forms.Label driveSateValueLabel;
        private System.Windows.Forms.Label driveStatelabel;
        private System.Windows.Forms.Label discsInBinValueLabel;
        private System.Windows.Forms.Label discsInBinLabel;
        private System.Windows.Forms.Label descriptionValueLabel;
        private System.Windows.Forms.Label inkLevelLabel;
        private System.Windows.Forms.Label inkLevelValueLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.Button alignCartridgeButton;
        private System.Windows.Forms.TextBox statusValueTextBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeMonitorForm));
            this.statusLabel = new System.Windows.Forms.Label();
            this.firmwareVersionValueLabel = new System.Windows.Forms.Label();
            this.firmwareVersionLabel = new System.Windows.Forms.Label();
            this.serialNumValueLabel = new System.Windows.Forms.Label();
            this.serialNumLabel = new System.Windows.Forms.Label();
            this.driveSateValueLabel = new System.Windows.Forms.Label();
            this.driveStatelabel = new System.Windows.Forms.Label();
            this.discsInBinValueLabel = new System.Windows.Forms.Label();
            this.discsInBinLabel = new System.Windows.Forms.Label();
            this.descriptionValueLabel = new System.Windows.Forms.Label();
            this.inkLevelLabel = new System.Windows.Forms.Label();
            this.inkLevelValueLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.alignCartridgeButton = new System.Windows.Forms.Button();
            this.statusValueTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.Location = new System.Drawing.Point(12, 71);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(88, 13);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.Text = "Current Status";
            // 
            // firmwareVersionValueLabel
            // 
            this.firmwareVersionValueLabel.AutoSize = true;
            this.firmwareVersionValueLabel.Location = new System.Drawing.Point(131, 138);
            this.firmwareVersionValueLabel.Name = "firmwareVersionValueLabel";
            this.firmwareVersionValueLabel.Size = new System.Drawing.Size(87, 13);
            this.firmwareVersionValueLabel.TabIndex = 3;
            this.firmwareVersionValueLabel.Text = "Firmware Version";
            // 
            // firmwareVersionLabel
            // 
            this.firmwareVersionLabel.AutoSize = true;
            this.firmwareVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firmwareVersionLabel.Location = new System.Drawing.Point(12, 138);
            this.firmwareVersionLabel.Name = "firmwareVersionLabel";
            this.firmwareVersionLabel.Size = new System.Drawing.Size(103, 13);
            this.firmwareVersionLabel.TabIndex = 2;
            this.firmwareVersionLabel.Text = "Firmware Version";
            // 
            // serialNumValueLabel
            // 
            this.serialNumValueLabel.AutoSize = true;
            this.serialNumValueLabel.Location = new System.Drawing.Point(131, 165);
            this.serialNumValueLabel.Name = "serialNumValueLabel";
            this.serialNumValueLabel.Size = new System.Drawing.Size(73, 13);
            this.serialNumValueLabel.TabIndex = 5;
            this.serialNumValueLabel.Text = "Serial Number";
            // 
            // serialNumLabel
            // 
            this.serialNumLabel.AutoSize = true;
            this.serialNumLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumLabel.Location = new System.Drawing.Point(12, 165);
            this.serialNumLabel.Name = "serialNumLabel";
            this.serialNumLabel.Size = new System.Drawing.Size(86, 13);
            this.serialNumLabel.TabIndex = 4;
            this.serialNumLabel.Text = "Serial Number";
            // 
            // driveSateValueLabel
            // 
            this.driveSateValueLabel.AutoSize = true;
            this.driveSateValueLabel.Location = new System.Drawing.Point(131, 192);
            this.driveSateValueLabel.Name = "driveSateValueLabel";
            this.driveSateValueLabel.Size = new System.Drawing.Size(60, 13);
            this.driveSateValueLabel.TabIndex = 7;
            this.driveSateValueLabel.Text = "Drive State";
            // 
            // driveStatelabel
            // 
            this.driveStatelabel.AutoSize = true;
            this.driveStatelabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.driveStatelabel.Location = new System.Drawing.Point(12, 192);
            this.driveStatelabel.Name = "driveStatelabel";
            this.driveStatelabel.Size = new System.Drawing.Size(37, 13);
            this.driveStatelabel.TabIndex = 6;
            this.driveStatelabel.Text = "State";
            // 
            // discsInBinValueLabel
            // 
            this.discsInBinValueLabel.AutoSize = true;
            this.discsInBinValueLabel.Location = new System.Drawing.Point(131, 219);
            this.discsInBinValueLabel.Name = "discsInBinValueLabel";
            this.discsInBinValueLabel.Size = new System.Drawing.Size(66, 13);
            this.discsInBinValueLabel.TabIndex = 11;
            this.discsInBinValueLabel.Text = "DISCs in Bin";
            // 
            // discsInBinLabel
            // 
            this.discsInBinLabel.AutoSize = true;
            this.discsInBinLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.discsInBinLabel.Location = new System.Drawing.Point(12, 219);
            this.discsInBinLabel.Name = "discsInBinLabel";
            this.discsInBinLabel.Size = new System.Drawing.Size(78, 13);
            this.discsInBinLabel.TabIndex = 10;
            this.discsInBinLabel.Text = "DISCs in Bin";
            // 
            // descriptionValueLabel
            // 
            this.descriptionValueLabel.AutoSize = true;
            this.descriptionValueLabel.Location = new System.Drawing.Point(69, 31);
            this.descriptionValueLabel.Name = "descriptionValueLabel";
            this.descriptionValueLabel.Size = new System.Drawing.Size(60, 13);
            this.descriptionValueLabel.TabIndex = 12;
            this.descriptionValueLabel.Text = "Description";
            // 
            // inkLevelLabel
            // 
            this.inkLevelLabel.AutoSize = true;
            this.inkLevelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inkLevelLabel.Location = new System.Drawing.Point(12, 246);
            this.inkLevelLabel.Name = "inkLevelLabel";
            this.inkLevelLabel.Size = new System.Drawing.Size(60, 13);
            this.inkLevelLabel.TabIndex = 13;
            this.inkLevelLabel.Text = "Ink Level";
            // 
            // inkLevelValueLabel
            // 
            this.inkLevelValueLabel.AutoSize = true;
            this.inkLevelValueLabel.Location = new System.Drawing.Point(131, 246);
            this.inkLevelValueLabel.Name = "inkLevelValueLabel";
            this.inkLevelValueLabel.Size = new System.Drawing.Size(51, 13);
            this.inkLevelValueLabel.TabIndex = 14;
            this.inkLevelValueLabel.Text = "Ink Level";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // connectButton
            // 
            this.connectButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.connectButton.Location = new System.Drawing.Point(204, 26);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(75, 23);
            this.connectButton.TabIndex = 16;
            this.connectButton.Text = "Connect";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // alignCartridgeButton
            // 
            this.alignCartridgeButton.Location = new System.Drawing.Point(204, 241);
            this.alignCartridgeButton.Name = "alignCartridgeButton";
            this.alignCartridgeButton.Size = new System.Drawing.Size(75, 23);
            this.alignCartridgeButton.TabIndex = 17;
            this.alignCartridgeButton.Text = "Align Cartridge";
            this.alignCartridgeButton.UseVisualStyleBackColor = true;
            this.alignCartridgeButton.Click += new System.EventHandler(this.alignCartridgeButton_Click);
            // 
            // statusValueTextBox
            // 
            this.statusValueTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.statusValueTextBox.Location = new System.Drawing.Point(131, 71);
            this.statusValueTextBox.Multiline = true;
            this.statusValueTextBox.Name = "statusValueTextBox";
            this.statusValueTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.statusValueTextBox.Size = new System.Drawing.Size(148, 61);
            this.statusValueTextBox.TabIndex = 18;
            // 
            // SeMonitorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(289, 274);
            this.ControlBox = false;
            this.Controls.Add(this.statusValueTextBox);
            this.Controls.Add(this.alignCartridgeButton);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.inkLevelValueLabel);
            this.Controls.Add(this.inkLevelLabel);
            this.Controls.Add(this.descriptionValueLabel);
            this.Controls.Add(this.discsInBinValueLabel);
            this.Controls.Add(this.discsInBinLabel);
            this.Controls.Add(this.driveSateValueLabel);
            this.Controls.Add(this.driveStatelabel);
            this.Controls.Add(this.serialNumValueLabel);
            this.Controls.Add(this.serialNumLabel);
            this.Controls.Add(this.firmwareVersionValueLabel);
            this.Controls.Add(this.firmwareVersionLabel);
            this.Controls.Add(this.statusLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SeMonitorForm";
            this.Text = "SeMonitorForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
