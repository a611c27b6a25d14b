namespace Reviewer.Exporters
{
    partial class IrwfCancelReasonForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cancelReasonComboBox;
        private System.Windows.Forms.Button confirmCancelButton;
        private System.Windows.Forms.Button abortCancelButton;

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
            this.cancelReasonComboBox = new System.Windows.Forms.ComboBox();
            this.confirmCancelButton = new System.Windows.Forms.Button();
            this.abortCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cancelReasonComboBox
            // 
            this.cancelReasonComboBox.FormattingEnabled = true;
            this.cancelReasonComboBox.Location = new System.Drawing.Point(13, 13);
            this.cancelReasonComboBox.Name = "cancelReasonComboBox";
            this.cancelReasonComboBox.Size = new System.Drawing.Size(344, 21);
            this.cancelReasonComboBox.Sorted = false;
            this.cancelReasonComboBox.TabIndex = 0;
            // 
            // confirmCancelButton
            // 
            this.confirmCancelButton.Location = new System.Drawing.Point(259, 77);
            this.confirmCancelButton.Name = "confirmCancelButton";
            this.confirmCancelButton.Size = new System.Drawing.Size(98, 23);
            this.confirmCancelButton.TabIndex = 1;
            this.confirmCancelButton.Text = "Confirm Cancel";
            this.confirmCancelButton.UseVisualStyleBackColor = true;
            this.confirmCancelButton.Click += new System.EventHandler(this.confirmCancelButton_Click);
            // 
            // abortCancelButton
            // 
            this.abortCancelButton.Location = new System.Drawing.Point(156, 77);
            this.abortCancelButton.Name = "abortCancelButton";
            this.abortCancelButton.Size = new System.Drawing.Size(97, 23);
            this.abortCancelButton.TabIndex = 2;
            this.abortCancelButton.Text = "Continue Job";
            this.abortCancelButton.UseVisualStyleBackColor = true;
            this.abortCancelButton.Click += new System.EventHandler(this.abortCancelButton_Click);
            // 
            // IrwfCancelReasonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 112);
            this.Controls.Add(this.abortCancelButton);
            this.Controls.Add(this.confirmCancelButton);
            this.Controls.Add(this.cancelReasonComboBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IrwfCancelReasonForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cancel Reason";
            this.Load += new System.EventHandler(this.IrwfCancelReasonForm_Load);
            this.ResumeLayout(false);
        }
    }
}
