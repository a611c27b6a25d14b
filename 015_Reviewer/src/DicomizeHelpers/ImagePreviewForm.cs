/*
 * Shows a borderless preview of a DICOM image and redraws it whenever the reviewer instance passed
 * to the constructor reports a new data path. The handler moves onto the UI thread, reads the Part
 * 10 file at that path, and applies any window center and width to the instance's modification
 * history. It then renders a bitmap at the picture box's size. Clicking the picture closes the
 * form.
 */
namespace Reviewer.DicomizeHelpers
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Common.Lib.DicomStreams;
    using LorbeRio.Common.Lib.IOD.Module;
    using LorbeRio.Display.Utilities;
    using Reviewer.Common.Utility;

    public class ImagePreviewForm : Form
    {
        private IContainer components = null;
        private PictureBox previewPictureBox;

        public ImagePreviewForm(Reviewer.DicomizeHelpers.DicomizeReviewerInstance instance)
        {
            this.InitializeComponent();
            // Each later data path change on this instance triggers a refresh of the preview.
            instance.RegisterDataPathChanged(new Reviewer.Common.IOD.ReviewerInstance.DataPathChangedHandler(this.DataPathChangedHandler));
        }

        private void DataPathChangedHandler(Reviewer.Common.IOD.ReviewerInstance caller)
        {
            if (base.InvokeRequired)
            {
                // Controls may only be touched on the UI thread, so the same handler is queued
                // there without blocking the caller.
                base.BeginInvoke(new Reviewer.Common.IOD.ReviewerInstance.DataPathChangedHandler(this.DataPathChangedHandler), new object[] { caller });
            }
            else
            {
                // The caller must be a DicomizeReviewerInstance, or this cast throws.
                Reviewer.DicomizeHelpers.DicomizeReviewerInstance instance = (Reviewer.DicomizeHelpers.DicomizeReviewerInstance) caller;
                DicomUtility utility = new DicomUtility();
                // The sequence is disposed after rendering, once the bitmap has been assigned.
                using (Sequence sequence = utility.GetSequenceFromPart10File(instance.DataPath, DicomReadMode.Normal))
                {
                    CVOILUTModule voiLutModule = new CVOILUTModule();
                    voiLutModule.Read(sequence);
                    string windowCenterText = voiLutModule.GetFirst_WindowCenter("");
                    string windowWidthText = voiLutModule.GetFirst_WindowWidth("");
                    CImagePixelModule pixelModule = new CImagePixelModule();
                    pixelModule.Read(sequence);
                    int smallestPixelValue = GetShortValue(pixelModule.SmallestImagePixelValue, 0);
                    int largestPixelValue = GetShortValue(pixelModule.LargestImagePixelValue, 0xffff);
                    double windowCenter = 0.0;
                    double windowWidth = 0.0;
                    // Both texts must parse; if either is missing or not numeric, the history
                    // keeps its current window level.
                    if (double.TryParse(windowCenterText, out windowCenter) && double.TryParse(windowWidthText, out windowWidth))
                    {
                        instance.ImageModificationHistory.WindowLevel(windowCenter, windowWidth);
                    }
                    Bitmap bitmap = null;
                    // The bitmap is produced through the ref argument, drawn with the history's
                    // adjustments.
                    BitmapUtilities.CreateWindowsBitmap(ref bitmap, sequence, instance.ImageModificationHistory, this.previewPictureBox.Size);
                    this.previewPictureBox.Image = bitmap;
                }
                base.Invalidate();
            }
        }

        private void previewPictureBox_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Returns the first value of an SS or US element. A null element, another element type, or
        /// an empty element gives the default; for example, a US holding 4095 returns 4095.
        /// </summary>
        private static int GetShortValue(DataElementBase b, int defaultValue)
        {
            if (b is SS)
            {
                SS ss = b as SS;
                if (ss.Count > 0)
                {
                    return ss[0];
                }
            }
            else if (b is US)
            {
                US us = b as US;
                if (us.Count > 0)
                {
                    return us[0];
                }
            }
            return defaultValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The lime background matches TransparencyKey, so the form's own surface is see-through
        /// and only the picture shows.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImagePreviewForm));
            this.previewPictureBox = new PictureBox();
            ((ISupportInitialize) this.previewPictureBox).BeginInit();
            base.SuspendLayout();
            this.previewPictureBox.BackColor = Color.Transparent;
            resources.ApplyResources(this.previewPictureBox, "previewPictureBox");
            this.previewPictureBox.Name = "previewPictureBox";
            this.previewPictureBox.TabStop = false;
            this.previewPictureBox.Click += new EventHandler(this.previewPictureBox_Click);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Lime;
            base.Controls.Add(this.previewPictureBox);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "ImagePreviewForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TransparencyKey = Color.Lime;
            ((ISupportInitialize) this.previewPictureBox).EndInit();
            base.ResumeLayout(false);
        }
    }
}
