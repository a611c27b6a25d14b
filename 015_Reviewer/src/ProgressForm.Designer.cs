using Reviewer.Controls;

namespace Reviewer
{
    public partial class ProgressForm
    {
        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
    		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.retryToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cancelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.removeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.clearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.progressItemContainer = new Reviewer.Controls.ProgressItemContainer();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.retryToolStripButton,
            this.cancelToolStripButton,
            this.removeToolStripButton,
            this.toolStripSeparator1,
            this.clearToolStripButton});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // retryToolStripButton
            // 
            resources.ApplyResources(this.retryToolStripButton, "retryToolStripButton");
            this.retryToolStripButton.Name = "retryToolStripButton";
            this.retryToolStripButton.Click += new System.EventHandler(this.retryToolStripButton_Click);
            // 
            // cancelToolStripButton
            // 
            resources.ApplyResources(this.cancelToolStripButton, "cancelToolStripButton");
            this.cancelToolStripButton.Name = "cancelToolStripButton";
            this.cancelToolStripButton.Click += new System.EventHandler(this.cancelToolStripButton_Click);
            // 
            // removeToolStripButton
            // 
            resources.ApplyResources(this.removeToolStripButton, "removeToolStripButton");
            this.removeToolStripButton.Name = "removeToolStripButton";
            this.removeToolStripButton.Click += new System.EventHandler(this.removeToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // clearToolStripButton
            // 
            resources.ApplyResources(this.clearToolStripButton, "clearToolStripButton");
            this.clearToolStripButton.Name = "clearToolStripButton";
            this.clearToolStripButton.Click += new System.EventHandler(this.clearToolStripButton_Click);
            // 
            // progressItemContainer
            // 
            resources.ApplyResources(this.progressItemContainer, "progressItemContainer");
            this.progressItemContainer.BackColor = System.Drawing.Color.White;
            this.progressItemContainer.Name = "progressItemContainer";
            this.progressItemContainer.SelectedIndex = -1;
            this.progressItemContainer.SelectedItem = null;
            this.progressItemContainer.SelectedItemChanged += new Reviewer.Controls.ProgressItemContainer.ProgressItemContainerEventHandler(this.progressItemContainer_SelectedItemChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.progressItemContainer);
            this.Controls.Add(this.toolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion //Designer generated code
    }
}
