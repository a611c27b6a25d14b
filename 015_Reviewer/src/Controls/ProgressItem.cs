/*
 * A Windows Forms control that shows one queue item: its status text, progress percent,
 * description, subject names and status bitmap, drawn over a gradient panel that changes colour
 * when the item is selected. The constructor subscribes to the item's StatusChanged event and
 * fills the display once. Load removes the progress bar's theme and refreshes again. Each status
 * change plays a sound and posts updateDisplay through BeginInvoke once the control exists. Clicks
 * on any child control are re-raised as this control's own Click, so a container can select it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Reviewer.Common.Diagnostics;
using Reviewer.Queue;
using Reviewer.Configuration;

namespace Reviewer.Controls
{
    public class ProgressItem : UserControl
    {
        private bool _selected;
        private IQueueItem _item;
        private Color selectedGradientColor;
        private Color unSelectedGradientColor;
        /// <summary>
        /// Static, so every ProgressItem shares it: it holds the status most recently reported by
        /// any item, and the Failed case compares against it before playing a sound.
        /// </summary>
        private static QueueItemStatus currentStatus;

        private IContainer components;
        private ProgressBar progressBar;
        private Label statusLabel;
        private Label descriptionLabel;
        private PictureBox pictureBox;
        private Panel pictureReviewerPanel;
        private Panel progressReviewerPanel;
        private Label subjectsLabel;
        private ReviewerPanel progressItemPanel;
        /// <summary>
        /// Load calls this with empty strings, which turns off the visual style for the progress
        /// bar so that the ForeColor set in updateDisplay shows on the bar.
        /// </summary>
        [DllImport("uxtheme.dll")]
        private static extern int SetWindowTheme(IntPtr hwnd, string appname, string idlist);

        public IQueueItem Item
        {
            get { return _item; }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;

                if (_selected)
                {
                    GradientColor = selectedGradientColor;
                }
                else
                {
                    GradientColor = unSelectedGradientColor;
                }

                // Invalidate(true) repaints the children as well, so the new gradient shows
                // through their transparent backgrounds.
                Invalidate(true);
            }
        }

        public Color GradientColor
        {
            get { return progressItemPanel.GradientColor; }
            set { progressItemPanel.GradientColor = value; }
        }

        public float Rotation
        {
            get { return progressItemPanel.Rotation; }
            set { progressItemPanel.Rotation = value; }
        }

        public ProgressItem(IQueueItem item)
        {
            // This must run first, because GradientColor and Rotation write to progressItemPanel,
            // which is created here; updateDisplay also needs _item to be assigned before it runs.
            InitializeComponent();
            selectedGradientColor = Color.FromArgb(127, 157, 185);
            unSelectedGradientColor = Color.LightGray;
            GradientColor = unSelectedGradientColor;
            Rotation = 90;
            this.BackColor = System.Drawing.Color.White;
            _item = item;
            _item.StatusChanged += new QueueItemStatusChangedHandler(_item_StatusChanged);
            updateDisplay();
        }

        private void updateDisplay()
        {
            statusLabel.Text = _item.GetStatus().ToString();
            // GetPercent must stay within the bar's range, 0 to 100 by default, or the Value
            // setter throws.
            progressBar.Value = _item.GetPercent();
            descriptionLabel.Text = _item.GetStatusDescription();

            if (Item.Subjects != null && Item.Subjects.Count > 0)
            {
                subjectsLabel.Visible = true;
                string label = string.Empty;

                // Any name already found in the label, even as a substring, is skipped, and a
                // separator follows every name except the one at the last index. Example: names X,
                // X, Y give "X; " at i=0, skip i=1, then append "Y" to get "X; Y".
                for (int i = 0; i < Item.Subjects.Count; i++)
                {
                    if (!label.Contains(Item.Subjects[i].Patient.PatientsName.ToString()))
                    {
                        label += string.Format("{0}{1}", 
                            Item.Subjects[i].Patient.PatientsName, 
                            i < Item.Subjects.Count - 1 ? "; " : string.Empty);
                    }
                }

                // The label is set only when the text differs, so an unchanged list leaves the
                // label as it is.
                if (!subjectsLabel.Text.Equals(label))
                {
                    subjectsLabel.Text = label;
                }
            }
            else
            {
                subjectsLabel.Visible = false;
            }

            // Failed shows orange-red. Running shows yellow when sub-errors exist and
            // FailExportOnError is off. Every other case shows lime green.
            if (_item.GetStatus() == QueueItemStatus.Failed)
            {
                progressBar.ForeColor = Color.OrangeRed;
            }
            else if (_item.GetStatus() == QueueItemStatus.Running)
            {
                if (!ConfigurationManager.AppConfig.AdvancedConfig.FailExportOnError &&
                    _item.SubErrorCount > 0)
                {
                    progressBar.ForeColor = Color.Yellow;
                }
                else
                {
                    progressBar.ForeColor = Color.LimeGreen;
                }
            }
            else
            {
                progressBar.ForeColor = Color.LimeGreen;
            }

            Bitmap bmp = Item.GetStatusBitmap();
            // A null bitmap keeps the previous image, and the same bitmap is not assigned again.
            if (bmp != null && bmp != pictureBox.Image)
            {
                pictureBox.Image = bmp;
            }
        }

        private void ProgressItem_Load(object sender, EventArgs e)
        {
            try
            {
                // If theming fails, the failure is only traced, and the control still loads with
                // the default look.
                SetWindowTheme(progressBar.Handle, "", "");
            }
            catch (Exception ex)
            {
                Reviewer.Common.Diagnostics.ApplicationTracer.WriteFormatted(
                    System.Diagnostics.TraceLevel.Warning,
                    "Unable to set window theme.  Reason: {0}",
                    ex.Message);

                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex); 
            }

            // Status changes that arrive before the control is created are not posted, so this
            // call brings the display up to date.
            updateDisplay();
        }

        private void _item_StatusChanged(IQueueItem sender)
        {
            QueueItemStatus status = sender.GetStatus();

            switch (status)
            {
                case QueueItemStatus.Complete:
                    {
                        ConfigurationManager.AppConfig.
                            SoundConfig.SoundSuccess();
                        break;
                    }

                case QueueItemStatus.Failed:
                    {
                        // The failure sound plays only if the last status reported by any item was
                        // not Failed. Example: A fails and the sound plays; B fails next and stays
                        // silent; a Complete between the two would let B's failure sound.
                        if (ProgressItem.currentStatus != QueueItemStatus.Failed)
                        {
                            ConfigurationManager.AppConfig.
                                SoundConfig.SoundFailure();
                        }

                        break;
                    }
            }

            ProgressItem.currentStatus = status;

            // BeginInvoke needs a window handle, so updates before creation are dropped; Load
            // catches them up.
            if (Created)
            {
                MethodInvoker method = new MethodInvoker(updateDisplay);
                BeginInvoke(method);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressItemPanel = new ReviewerPanel();
            this.progressReviewerPanel = new System.Windows.Forms.Panel();
            this.subjectsLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.pictureReviewerPanel = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.progressItemPanel.SuspendLayout();
            this.progressReviewerPanel.SuspendLayout();
            this.pictureReviewerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // progressItemPanel
            // 
            this.progressItemPanel.AutoSize = true;
            this.progressItemPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.progressItemPanel.Controls.Add(this.progressReviewerPanel);
            this.progressItemPanel.Controls.Add(this.pictureReviewerPanel);
            this.progressItemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressItemPanel.GradientColor = System.Drawing.Color.LightGray;
            this.progressItemPanel.Location = new System.Drawing.Point(0, 0);
            this.progressItemPanel.Name = "progressItemPanel";
            this.progressItemPanel.Padding = new System.Windows.Forms.Padding(8);
            this.progressItemPanel.Rotation = 90F;
            this.progressItemPanel.Size = new System.Drawing.Size(58, 76);
            this.progressItemPanel.TabIndex = 0;
            // 
            // progressReviewerPanel
            // 
            this.progressReviewerPanel.AutoSize = true;
            this.progressReviewerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.progressReviewerPanel.BackColor = System.Drawing.Color.Transparent;
            this.progressReviewerPanel.Controls.Add(this.subjectsLabel);
            this.progressReviewerPanel.Controls.Add(this.descriptionLabel);
            this.progressReviewerPanel.Controls.Add(this.progressBar);
            this.progressReviewerPanel.Controls.Add(this.statusLabel);
            this.progressReviewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressReviewerPanel.Location = new System.Drawing.Point(50, 8);
            this.progressReviewerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.progressReviewerPanel.Name = "progressReviewerPanel";
            this.progressReviewerPanel.Size = new System.Drawing.Size(0, 60);
            this.progressReviewerPanel.TabIndex = 5;
            this.progressReviewerPanel.Click += new System.EventHandler(this.progressReviewerPanel_Click);
            // 
            // subjectsLabel
            // 
            this.subjectsLabel.AutoEllipsis = true;
            this.subjectsLabel.AutoSize = false;
            this.subjectsLabel.BackColor = System.Drawing.Color.Transparent;
            this.subjectsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.subjectsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.subjectsLabel.Location = new System.Drawing.Point(0, 44);
            this.subjectsLabel.Margin = new System.Windows.Forms.Padding(3);
            this.subjectsLabel.MinimumSize = new System.Drawing.Size(72, 16);
            this.subjectsLabel.Name = "subjectsLabel";
            this.subjectsLabel.Size = new System.Drawing.Size(72, 16);
            this.subjectsLabel.TabIndex = 3;
            this.subjectsLabel.Text = "Subjects";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoEllipsis = true;
            this.descriptionLabel.AutoSize = false;
            this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.descriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.descriptionLabel.Location = new System.Drawing.Point(0, 28);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(3);
            this.descriptionLabel.MinimumSize = new System.Drawing.Size(72, 16);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(72, 16);
            this.descriptionLabel.TabIndex = 2;
            this.descriptionLabel.Text = "Description";
            this.descriptionLabel.Click += new System.EventHandler(this.descriptionLabel_Click);
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar.Location = new System.Drawing.Point(0, 16);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(0, 12);
            this.progressBar.TabIndex = 0;
            this.progressBar.Click += new System.EventHandler(this.progressBar_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoEllipsis = true;
            this.statusLabel.AutoSize = true;
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.statusLabel.Location = new System.Drawing.Point(0, 0);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(3);
            this.statusLabel.MinimumSize = new System.Drawing.Size(64, 16);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(64, 16);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = "Status";
            this.statusLabel.Click += new System.EventHandler(this.statusLabel_Click);
            // 
            // pictureReviewerPanel
            // 
            this.pictureReviewerPanel.AutoSize = true;
            this.pictureReviewerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pictureReviewerPanel.BackColor = System.Drawing.Color.Transparent;
            this.pictureReviewerPanel.Controls.Add(this.pictureBox);
            this.pictureReviewerPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureReviewerPanel.Location = new System.Drawing.Point(8, 8);
            this.pictureReviewerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.pictureReviewerPanel.Name = "pictureReviewerPanel";
            this.pictureReviewerPanel.Size = new System.Drawing.Size(42, 60);
            this.pictureReviewerPanel.TabIndex = 4;
            this.pictureReviewerPanel.Click += new System.EventHandler(this.pictureReviewerPanel_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox.Location = new System.Drawing.Point(0, 4);
            this.pictureBox.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(32, 32);
            this.pictureBox.TabIndex = 3;
            this.pictureBox.TabStop = false;
            this.pictureBox.Click += new System.EventHandler(this.pictureBox_Click);
            // 
            // ProgressItem
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.progressItemPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "ProgressItem";
            this.Size = new System.Drawing.Size(58, 76);
            this.Load += new System.EventHandler(this.ProgressItem_Load);
            this.progressItemPanel.ResumeLayout(false);
            this.progressItemPanel.PerformLayout();
            this.progressReviewerPanel.ResumeLayout(false);
            this.progressReviewerPanel.PerformLayout();
            this.pictureReviewerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// These handlers forward child clicks to OnClick, so subscribers to this control's Click,
        /// such as the container, see a click anywhere on the item.
        /// </summary>
        private void descriptionLabel_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void statusLabel_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void progressBar_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void pictureBox_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void pictureReviewerPanel_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void progressReviewerPanel_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }
    }
}
