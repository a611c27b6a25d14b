/*
 * Hosts the conversion workflow: a list of data sources on the left and a panel showing the page
 * for the selected source. On load the form adds the single conversion item when an activation
 * feature allows it, then selects it. That selection raises SelectedIndexChanged and builds the
 * content page through updateDisplay. The page receives this form, the selected studies and the
 * optional DICOM peer, and can call AddTint and RemoveTint to gray out the form behind an overlay.
 * Closing the form asks that page to close its TWAIN connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Reviewer.Common.Activation;
using Reviewer.Common.IOD;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.DataStructure;
using System.Drawing.Imaging;
using Reviewer.DicomizeContentPages;
using System.Runtime.InteropServices;
using Reviewer.Exporters;
using Reviewer.Importers;
using Reviewer.Localization;

namespace Reviewer
{
    public partial class DicomizeForm : ReviewerForm
    {
        #region Data Members
        /// <summary>
        /// Index into typeImageList, where the designer names the image at position 0.
        /// </summary>
        private const int TYPE_MIXED_FILE_IMAGE_INDEX = 0;

        /// <summary>
        /// The caller's studies, passed to the content page when it is first created.
        /// </summary>
        private List<ReviewerStudy> selectedStudies;
        /// <summary>
        /// Null until the conversion item is first shown, then reused so the page keeps its state
        /// when the item is selected again.
        /// </summary>
        private FileContainerDicomizeContentPage fileContainerContentPage;
        /// <summary>
        /// The overlay created by the latest AddTint call, which RemoveTint takes out of Controls.
        /// </summary>
        private Panel overlayPanel;
        /// <summary>
        /// Optional target device, which is null when the one-argument constructor is used.
        /// </summary>
        private DicomDeviceConfiguration dicomPeer;
        #endregion
        #region Public Properties
        private ImporterBase _importer;
        /// <summary>
        /// Importer and Exporter are mutually exclusive because setting either clears the other, so
        /// after any set at most one is non-null.
        /// </summary>
        public ImporterBase Importer
        {
            get
            {
                return _importer;
            }
            set
            {
                _importer = value;
                _exporter = null;
            }
        }

        private ExporterBase _exporter;
        public ExporterBase Exporter
        {
            get
            {
                return _exporter;
            }
            set
            {
                _exporter = value;
                _importer = null;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Win32 device-context calls, of which GetFormImage uses BitBlt to copy the form's pixels
        /// into a bitmap.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("gdi32.dll")]
        public static extern IntPtr BitBlt(IntPtr hDestDC, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop);
        #endregion

        #region Constructors
        public DicomizeForm(List<ReviewerStudy> selectedStudies)
            : this(selectedStudies, null)
        { }

        public DicomizeForm(List<ReviewerStudy> selectedStudies, Reviewer.Configuration.Application.DicomDeviceConfiguration device)
        {
            InitializeComponent();

            this.selectedStudies = selectedStudies;
            dicomPeer = device;

        }
        #endregion


        private void loadForm()
        {
            //Set the location of the form
            Location = new Point(50, 50);

            // Any one of these activation features adds the conversion item. With none of them the
            // list stays empty and the selection step below does nothing.
            if (ActivationManager.Activation.HasFeature(Feature.Deidentification) ||
                ActivationManager.Activation.HasFeature(Feature.Deidentification) ||
                ActivationManager.Activation.HasFeature(Feature.ConvertMixedImageFile))
            {
                createImportImageFileListItem();
            }

            //select the first item
            if (sourceListView.Items.Count > 0)
            {
                // Selecting the item raises SelectedIndexChanged, which shows its content page.
                sourceListView.Items[0].Selected = true;
            }
        }

        #region Import Image File
        private void createImportImageFileListItem()
        {
            ListViewItem item = new ListViewItem();
            item.Text = "Dicomize";
            item.ImageIndex = TYPE_MIXED_FILE_IMAGE_INDEX;
            // The Tag carries the source type that updateDisplay switches on.
            item.Tag = DataSourceType.Dicomize;
            sourceListView.Items.Add(item);

        }
        #endregion

        #region Update Display related Methods
        /// <summary>
        /// Rebuilds the content panel for the current selection. The panel is cleared first, so it
        /// stays empty when nothing is selected or the item has no Tag.
        /// </summary>
        private void updateDisplay()
        {
            //first close dialogs
            contentReviewerPanel.Controls.Clear();


            if (sourceListView.SelectedItems.Count < 1)
            {
                return;
            }
            if (sourceListView.SelectedItems[0].Tag == null)
            {
                return;
            }
            DataSourceType type = (DataSourceType)sourceListView.SelectedItems[0].Tag;
            if (type == DataSourceType.Dicomize)
            {
                if (fileContainerContentPage == null)
                {
                    fileContainerContentPage = new FileContainerDicomizeContentPage(this, selectedStudies, dicomPeer);
                    fileContainerContentPage.Location = new Point(50, 50);
                }

                fileContainerContentPage.Dock = DockStyle.Fill;
                contentReviewerPanel.Controls.Add(fileContainerContentPage);
            }

        }
        #endregion

        #region public method
        /// <summary>
        /// A grayscale snapshot of the form becomes the background of a new panel sized to cover
        /// the list plus the content panel. The panel is brought to the front, hiding the live
        /// controls until RemoveTint runs.
        /// </summary>
        public void AddTint()
        {
            overlayPanel = new Panel();

            overlayPanel.BackgroundImage = MakeGrayscale(GetFormImage(this));
            Controls.Add(overlayPanel);
            overlayPanel.Height = contentReviewerPanel.Height;
            overlayPanel.Width = contentReviewerPanel.Width + sourceListView.Width;
            overlayPanel.Location = new Point(0, 0);
            overlayPanel.BringToFront();
        }
        public void RemoveTint()
        {
            Controls.Remove(overlayPanel);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Keeps an item selected when the list is clicked by hit-testing at the first item's X and
        /// the click's Y. A click on empty space selects the last item, so with one item a click
        /// below it still selects that item.
        /// </summary>
        private void sourceListView_MouseUp(object sender, MouseEventArgs e)
        {
            if (sourceListView.Items.Count > 0)
            {
                if (sourceListView.GetItemAt(sourceListView.Items[0].Position.X, e.Y) == null)
                {
                    sourceListView.Items[sourceListView.Items.Count - 1].Selected = true;
                }
                else
                {
                    sourceListView.GetItemAt(sourceListView.Items[0].Position.X, e.Y).Selected = true;
                }
            }
        }

        private void sourceListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateDisplay();
        }
        #endregion
        #region Event Handling
        #region Form Events


        private void DicomizeForm_Load(object sender, EventArgs e)
        {
            loadForm();
        }
        #endregion

        #endregion
        #region public static methods
        /// <summary>
        /// Builds a bitmap of the full form size and copies into it a region the size of the client
        /// rectangle, taken from the form's device context at its origin. Both device-context
        /// handles are released before the bitmap is returned.
        /// </summary>
        private static Bitmap GetFormImage(Form frm)
        {
            Graphics g1 = frm.CreateGraphics(); //give me graphics for the form
            Size s = frm.Size;                  //take a memo of the size
            Bitmap MemoryImage = new Bitmap(s.Width, s.Height, g1);  //save it
            Graphics mg = Graphics.FromImage(MemoryImage);  //take graphics form the image
            IntPtr dc1 = g1.GetHdc();      //get the handle
            IntPtr dc2 = mg.GetHdc();       //get the handle
            BitBlt(dc2, 0, 0, frm.ClientRectangle.Width, frm.ClientRectangle.Height, dc1, 0, 0, 13369376);   //fill image
            g1.ReleaseHdc(dc1); //release locks and return the filled bitmap
            mg.ReleaseHdc(dc2);
            return MemoryImage;
        }
        /// <summary>
        /// Returns a gray copy and leaves the input bitmap as it was. Each output channel takes 0.3
        /// of red, 0.59 of green and 0.11 of blue. For a pixel with R=100, G=200 and B=50, all
        /// three channels become 30 + 118 + 5.5 = 153.5, and alpha is unchanged.
        /// </summary>
        public static Bitmap MakeGrayscale(Bitmap original)
        {
            //create a blank bitmap the same size as original
            Bitmap newBitmap = (Bitmap)original.Clone();

            //get a graphics object from the new image
            Graphics g = Graphics.FromImage(newBitmap);

            //create the grayscale ColorMatrix
            ColorMatrix colorMatrix = new ColorMatrix(
               new float[][]
              {
                 new float[] {.3f, .3f, .3f, 0, 0},
                 new float[] {.59f, .59f, .59f, 0, 0},
                 new float[] {.11f, .11f, .11f, 0, 0},
                 new float[] {0, 0, 0, 1, 0, 0},
                 new float[] {0, 0, 0, 0, 1, 0},
                 new float[] {0, 0, 0, 0, 0, 1},
              });

            //create some image attributes
            ImageAttributes attributes = new ImageAttributes();

            //set the color matrix attribute
            attributes.SetColorMatrix(colorMatrix);

            //draw the original image on the new image
            //using the grayscale color matrix
            g.DrawImage(newBitmap, new Rectangle(0, 0, newBitmap.Width, newBitmap.Height),
               0, 0, newBitmap.Width, newBitmap.Height, GraphicsUnit.Pixel, attributes);

            //dispose the Graphics object
            g.Dispose();
            return newBitmap;
        }
        #endregion

        /// <summary>
        /// The content page exists only if the conversion item was ever shown, hence the null check
        /// before closing its TWAIN connection.
        /// </summary>
        private void DicomizeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (fileContainerContentPage != null)
            {
                fileContainerContentPage.CloseTwain();
            }
        }
    }
}
