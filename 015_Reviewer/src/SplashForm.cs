/*
 * Shows a borderless, topmost splash window with a startup image, a status line, a description
 * line and a progress bar. The constructor builds the controls and loads the image. The image
 * comes from a configured file beside the executable, or from an embedded resource if that file is
 * missing. If the image is shorter than its box, the layout shrinks to fit it. The two labels are
 * then moved onto the progress bar's background picture. Callers update the window through
 * SetStatus, SetDescription and SetProgress, and each one processes pending window messages before
 * it returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Reviewer
{
    /// <summary>
    /// The splash screen form.
    /// </summary>
    public class SplashForm : Form
    {
        #region Components

        /// <summary>
        /// Required <see cref="IContainer"/> for the designer.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required <see cref="Label"/> for the designer.
        /// </summary>
        private System.Windows.Forms.Label statusLabel;

        /// <summary>
        /// Filled through SetProgress, which only accepts values from 0 to 100.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar;

        private System.Windows.Forms.Label descriptionLabel;

        /// <summary>
        /// Holds the status label, the progress bar, the description label and the background
        /// picture; loadSplashImage moves it up when the splash image is shorter than its design
        /// height.
        /// </summary>
        private System.Windows.Forms.Panel progressBarPanel;

        /// <summary>
        /// Required <see cref="PictureBox"/> for the designer.
        /// </summary>
        private System.Windows.Forms.PictureBox splashImagePictureBox;

        /// <summary>
        /// Required <see cref="PictureBox"/> for the designer.
        /// </summary>
        private System.Windows.Forms.PictureBox progressBarBackgroundPictureBox;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of a <see cref="SplashForm"/>.
        /// </summary>
        public SplashForm ()
        {
            // Required for Windows Form Designer support
            InitializeComponent ();

            // Must run after InitializeComponent, because it reads the picture box's design height
            // and the panel's location, which are only set there.
            loadSplashImage ();

            // The labels have a transparent BackColor, which shows their parent's background.
            // Reparenting them onto the background picture makes that picture show through the
            // labels instead of the panel. Their Location now counts from the picture box's
            // corner.
            statusLabel.Parent = progressBarBackgroundPictureBox;
            descriptionLabel.Parent = progressBarBackgroundPictureBox;
        }

        #endregion

        #region Private Methods

        private void loadSplashImage ()
        {
            Bitmap bitmap;

            // The configured name is resolved against the executable's folder. If the configured
            // value is an absolute path, Path.Combine returns it unchanged.
            string fileName = Path.Combine (Path.GetDirectoryName (Application.ExecutablePath), Configuration.ConfigurationManager.AppConfig.OemConfig.SplashImage);

            if (File.Exists (fileName))
            {
                bitmap = new Bitmap (fileName);
            }
            else
            {
                // Used when no file exists at the resolved path; the resource is read through
                // MainForm's type.
                bitmap = ResourceHelper.GetBitmap (typeof (MainForm), "Reviewer.Resources.reviewerSplash.png");
            }

            splashImagePictureBox.Image = bitmap;

            // fix for centering problem
            // if the image is smaller than its container (the image's design height), shorten the container and move the label container
            // to the top of the image if necessary

            if (splashImagePictureBox.Image.Height < splashImagePictureBox.Height)
            {
                // Worked example: a design height of 300 and an image 240 high give diff 60. The
                // box becomes 240 high, the panel moves up 60 and the form loses 60. An image
                // taller than the box leaves the layout unchanged.
                int diff = splashImagePictureBox.Height - splashImagePictureBox.Image.Height;
                splashImagePictureBox.Height = splashImagePictureBox.Image.Height;
                progressBarPanel.Location = new Point (progressBarPanel.Location.X, progressBarPanel.Location.Y - diff);
                this.Height -= diff;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the status of the <see cref="SplashForm"/>.
        /// </summary>
        public void SetStatus (string status)
        {
            statusLabel.Text = status;
            // Processes the messages already queued so the new text can be painted before this
            // method returns.
            Application.DoEvents ();
        }

        public void SetDescription (string description)
        {
            descriptionLabel.Text = description;
            Application.DoEvents ();
        }

        public void SetProgress (int progress)
        {
            // Rejects values outside 0 to 100 with the parameter name before touching the bar.
            if (progress < 0 || progress > 100)
            {
                throw new ArgumentOutOfRangeException ("progress");
            }

            // Same message processing as in SetStatus, so the bar repaints at once.
            this.progressBar.Value = progress;
            Application.DoEvents ();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // InitializeComponent never assigns components, so this branch finds it null. The
            // form's controls are released by base.Dispose.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose ();
                }
            }

            base.Dispose (disposing);
        }

        #endregion

        #region Component Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not
        /// modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            // Sizes, locations and other layout values are read from the form's resources by
            // ApplyResources, keyed by each control's name.
            ComponentResourceManager resources = new ComponentResourceManager (typeof (Reviewer.SplashForm));
            this.splashImagePictureBox = new System.Windows.Forms.PictureBox();
            this.statusLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.progressBarPanel = new System.Windows.Forms.Panel();
            this.progressBarBackgroundPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.splashImagePictureBox)).BeginInit();
            // Layout is suspended while properties are set and resumed at the end, so no layout
            // pass runs on a half-built form.
            this.progressBarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarBackgroundPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // splashImagePictureBox
            // 
            this.splashImagePictureBox.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splashImagePictureBox, "splashImagePictureBox");
            this.splashImagePictureBox.Name = "splashImagePictureBox";
            this.splashImagePictureBox.TabStop = false;
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.ForeColor = System.Drawing.Color.Black;
            this.statusLabel.Name = "statusLabel";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
            // The description text is white and the status text is black, and both draw over the
            // background picture after reparenting.
            this.descriptionLabel.ForeColor = System.Drawing.Color.White;
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // progressBarPanel
            // 
            this.progressBarPanel.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.progressBarPanel, "progressBarPanel");
            this.progressBarPanel.Controls.Add(this.statusLabel);
            this.progressBarPanel.Controls.Add(this.progressBar);
            this.progressBarPanel.Controls.Add(this.descriptionLabel);
            // Controls added first sit in front, so the labels and the bar are drawn above this
            // background picture, which is added last.
            this.progressBarPanel.Controls.Add(this.progressBarBackgroundPictureBox);
            this.progressBarPanel.Name = "progressBarPanel";
            // 
            // progressBarBackgroundPictureBox
            // 
            resources.ApplyResources(this.progressBarBackgroundPictureBox, "progressBarBackgroundPictureBox");
            this.progressBarBackgroundPictureBox.Name = "progressBarBackgroundPictureBox";
            this.progressBarBackgroundPictureBox.TabStop = false;
            // 
            // SplashForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            // The panel is added before the splash picture, so it lies in front of the image.
            this.Controls.Add(this.progressBarPanel);
            this.Controls.Add(this.splashImagePictureBox);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            // Gray matches the form's and the panel's BackColor, so any area still showing gray is
            // see-through on screen.
            this.TransparencyKey = System.Drawing.Color.Gray;
            ((System.ComponentModel.ISupportInitialize)(this.splashImagePictureBox)).EndInit();
            this.progressBarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarBackgroundPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
