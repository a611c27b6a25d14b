using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;
using LorbeRio.Display.Images;
using LorbeRio.Display.LUT;
using LorbeRio.Display.Overlays;

namespace LorbeRio.Display
{
    /// <summary>
    /// The control that shows one frame of a DicomImage: the frame rendered through its VOI LUT
    /// (and inversion) at the view's scale, location, rotation and flip, then the image's
    /// annotations, then the view's overlays, or an error text in place of the image. Mouse work
    /// is left to the caller's handlers, which use the coordinate conversions here.
    /// </summary>
    public class DicomViewGDI : UserControl
    {
        private const double MinImageScale = 0.05;

        private const double MaxImageScale = 20.0;

        private const string MagnifyingGlassName = "MagnifyingGlass";

        private static readonly Size MagnifyingGlassSize = new Size(200, 200);

        private static int s_Instances;

        public delegate void UpdateDelegate(DicomViewGDI caller);

        /// <summary>
        /// Raised whenever the display bounds or the place of the image in them change: resize,
        /// zoom, pan, rotation, flip and a new image.
        /// </summary>
        public event UpdateDelegate ChangeDisplayBoundsEvent;

        #region Fields

        private readonly int m_Instance;
        private readonly DicomImageSeries m_ImageSeries;
        private DicomImage m_Image;
        private DicomImageFrame m_ImageFrame;
        private readonly RenderingData m_RenderingData = new RenderingData();
        private readonly List<Overlay> m_Overlays = new List<Overlay>();

        private double m_ImageScale = 1.0;
        private bool m_FitToWindow = true;
        private bool m_ImageCentered = true;
        private PointF m_ImageLocation = new PointF(0, 0);

        private string m_ErrorText;
        private bool m_CineMode;
        private Bitmap m_Buffer;
        private bool m_WindowLevelMode;
        private Bitmap m_WindowLevelBitmap;
        private MagniferOverlay m_Magnifier;
        private double m_MagnifyZoom = MagniferOverlay.DefaultZoom;

        #endregion

        #region Constructors

        public DicomViewGDI(DicomImageSeries imageSeries)
        {
            m_Instance = ++s_Instances;
            m_ImageSeries = imageSeries;
            m_RenderingData.Inverted = false;
            BackColor = Color.Black;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Overlay overlay in m_Overlays.ToArray())
                    overlay.Dispose();
                m_Overlays.Clear();
                DisposeBitmap(ref m_Buffer);
                DisposeBitmap(ref m_WindowLevelBitmap);
            }
            base.Dispose(disposing);
        }

        private static void DisposeBitmap(ref Bitmap bitmap)
        {
            if (bitmap != null)
                bitmap.Dispose();
            bitmap = null;
        }

        #endregion

        #region Image and frame

        public int Instance
        {
            get { return m_Instance; }
        }

        public DicomImage Image
        {
            get { return m_Image; }
        }

        public DicomImageFrame ImageFrame
        {
            get { return m_ImageFrame; }
        }

        /// <summary>
        /// Shows this frame of this image. A reset view windows it with the image's default VOI
        /// LUT and lays it out again; otherwise windowing, scale and place are kept, as in cine.
        /// Rotation, flip and inversion always stay.
        /// </summary>
        public void Load(DicomImage image, DicomImageFrame frame, bool resetView)
        {
            bool newImage = image != m_Image;
            m_Image = image;
            m_ImageFrame = frame;
            if (image == null)
            {
                Invalidate();
                return;
            }

            m_RenderingData.SourceSize = new Size(image.ImageCols, image.ImageRows);
            if (resetView || m_RenderingData.VOILutCurrent == null)
            {
                LUTModifierVOI voi = image.VOILutDefault;
                if (voi != null)
                    m_RenderingData.VOILutCurrent = voi;
            }
            if (resetView || newImage)
                LayoutImage(m_ImageCentered);
            Invalidate();
        }

        /// <summary>
        /// What the view shows (image, annotations and overlays) as a new bitmap, or null when no
        /// image is loaded.
        /// </summary>
        public Bitmap GetImageBitmap()
        {
            if (m_Image == null || ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return null;
            Bitmap bitmap = new Bitmap(ClientSize.Width, ClientSize.Height, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bitmap))
                DrawTo(g);
            return bitmap;
        }

        /// <summary>
        /// The first sample, through the modality LUT, of the image pixel under the screen point.
        /// </summary>
        public bool GetPixelValueAtScreenPosition(ScreenPointF screenPoint, out int pixelValue)
        {
            pixelValue = 0;
            if (m_Image == null)
                return false;
            int[] values = m_Image.GetPixelValue(ConvertToImageCoordinates(screenPoint));
            if (values == null || values.Length == 0)
                return false;
            pixelValue = values[0];
            return true;
        }

        public void SetError(string errorText)
        {
            m_ErrorText = errorText;
            Invalidate();
        }

        public void ClearError()
        {
            m_ErrorText = null;
            Invalidate();
        }

        #endregion

        #region Zoom, pan, rotate and flip

        /// <summary>
        /// 0.0 fits the image in the view; any other scale is clamped to MinImageScale ..
        /// MaxImageScale. Returns the scale applied.
        /// </summary>
        public double SetImageScale(double scale)
        {
            ScreenPointF center = new ScreenPointF(ClientSize.Width / 2.0, ClientSize.Height / 2.0);
            ImagePointF imageCenter = ConvertToImageCoordinates(center);

            m_FitToWindow = scale == 0.0;
            if (!m_FitToWindow)
                m_ImageScale = Math.Min(MaxImageScale, Math.Max(MinImageScale, scale));
            LayoutImage(m_ImageCentered);
            if (!m_ImageCentered)
                KeepAt(imageCenter, center);
            return m_ImageScale;
        }

        public double GetImageScale()
        {
            return m_ImageScale;
        }

        public bool FitToWindow
        {
            get { return m_FitToWindow; }
        }

        public void SetImageCentered(bool value)
        {
            m_ImageCentered = value;
            LayoutImage(value);
        }

        /// <summary>
        /// Puts the top left corner of the displayed image at this screen point.
        /// </summary>
        public void SetImageLocation(ScreenPoint location)
        {
            m_ImageLocation = location.Point;
            DisplayChanged();
        }

        public ScreenRectangle GetImageBounds()
        {
            SizeF size = DisplayedImageSize();
            return new ScreenRectangle(new RectangleF(m_ImageLocation, size));
        }

        public ScreenRectangle DisplayBounds
        {
            get { return new ScreenRectangle(new Rectangle(new Point(0, 0), ClientSize)); }
        }

        /// <summary>
        /// The image's rotation, flip and scale about the origin, without its place on screen:
        /// OrientationOverlay turns a direction through it and reads the result from the view's
        /// centre.
        /// </summary>
        public Matrix DisplayMatrix
        {
            get
            {
                Matrix matrix = ImageToScreen;
                matrix.Translate(-matrix.OffsetX, -matrix.OffsetY, MatrixOrder.Append);
                return matrix;
            }
        }

        /// <summary>
        /// Image to screen: rotation and flip, scale, then the place of the image.
        /// </summary>
        private Matrix ImageToScreen
        {
            get
            {
                int cols = Math.Max(1, m_RenderingData.SourceSize.Width);
                int rows = Math.Max(1, m_RenderingData.SourceSize.Height);
                CLib.ImageRotateFlipArray array = m_RenderingData.ImageRotateFlipArray;
                SizeF size = DisplayedImageSize();
                // Where each corner of the image now sits on screen.
                Func<CLib.ImageRotateFlipArray.Values, PointF> corner = value =>
                    new PointF(
                        m_ImageLocation.X + ((array.TopRight == value || array.BottomRight == value) ? size.Width : 0),
                        m_ImageLocation.Y + ((array.BottomLeft == value || array.BottomRight == value) ? size.Height : 0));
                return new Matrix(new RectangleF(0, 0, cols, rows), new PointF[] {
                    corner(CLib.ImageRotateFlipArray.Values.TopLeft),
                    corner(CLib.ImageRotateFlipArray.Values.TopRight),
                    corner(CLib.ImageRotateFlipArray.Values.BottomLeft) });
            }
        }

        public void SetImageRotation(int degrees)
        {
            ScreenPointF center = new ScreenPointF(ClientSize.Width / 2.0, ClientSize.Height / 2.0);
            ImagePointF imageCenter = ConvertToImageCoordinates(center);
            m_RenderingData.ImageRotateFlipArray.Rotate(degrees);
            LayoutImage(m_ImageCentered);
            if (!m_ImageCentered)
                KeepAt(imageCenter, center);
        }

        public void SetImageFlipX()
        {
            m_RenderingData.ImageRotateFlipArray.SetImageFlipX();
            DisplayChanged();
        }

        public void SetImageFlipY()
        {
            m_RenderingData.ImageRotateFlipArray.SetImageFlipY();
            DisplayChanged();
        }

        /// <summary>
        /// Size of the image on screen, rotation included.
        /// </summary>
        private SizeF DisplayedImageSize()
        {
            Size source = m_RenderingData.SourceSize;
            if (m_RenderingData.ImageRotateFlipArray.QuarterRotated)
                source = new Size(source.Height, source.Width);
            return new SizeF((float)(source.Width * m_ImageScale), (float)(source.Height * m_ImageScale));
        }

        /// <summary>
        /// Works the fitting scale out again when fitting, and centres the image when asked.
        /// </summary>
        private void LayoutImage(bool center)
        {
            Size source = m_RenderingData.SourceSize;
            if (m_RenderingData.ImageRotateFlipArray.QuarterRotated)
                source = new Size(source.Height, source.Width);
            if (m_FitToWindow && source.Width > 0 && source.Height > 0 && ClientSize.Width > 0 && ClientSize.Height > 0)
                m_ImageScale = Math.Min((double)ClientSize.Width / source.Width, (double)ClientSize.Height / source.Height);
            if (center)
            {
                SizeF size = DisplayedImageSize();
                m_ImageLocation = new PointF((ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2);
            }
            DisplayChanged();
        }

        /// <summary>
        /// Moves the image so that this image point is shown at this screen point.
        /// </summary>
        private void KeepAt(ImagePointF imagePoint, ScreenPointF screenPoint)
        {
            ScreenPointF now = ConvertToScreenCoordinates(imagePoint);
            m_ImageLocation = new PointF(m_ImageLocation.X + screenPoint.X - now.X, m_ImageLocation.Y + screenPoint.Y - now.Y);
            DisplayChanged();
        }

        private void DisplayChanged()
        {
            Invalidate();
            if (ChangeDisplayBoundsEvent != null)
                ChangeDisplayBoundsEvent(this);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutImage(m_ImageCentered);
        }

        #endregion

        #region Coordinates

        private PointF[] Transform(bool toScreen, params PointF[] points)
        {
            using (Matrix matrix = ImageToScreen)
            {
                if (!toScreen)
                {
                    // Before an image is laid out the matrix has no scale and cannot be inverted.
                    if (!matrix.IsInvertible)
                        return points;
                    matrix.Invert();
                }
                matrix.TransformPoints(points);
            }
            return points;
        }

        private RectangleF Bounds(PointF[] corners)
        {
            float left = Math.Min(corners[0].X, corners[1].X);
            float top = Math.Min(corners[0].Y, corners[1].Y);
            return new RectangleF(left, top, Math.Abs(corners[1].X - corners[0].X), Math.Abs(corners[1].Y - corners[0].Y));
        }

        public ImagePointF ConvertToImageCoordinates(ScreenPointF screenPoint)
        {
            return new ImagePointF(Transform(false, screenPoint.PointF)[0]);
        }

        public ImageRectangleF ConvertToImageCoordinates(ScreenRectangleF screenRect)
        {
            RectangleF r = screenRect.RectangleF;
            return new ImageRectangleF(Bounds(Transform(false, r.Location, new PointF(r.Right, r.Bottom))));
        }

        public ImageSizeF ConvertToImageCoordinates(ScreenSizeF screenSize)
        {
            RectangleF r = Bounds(Transform(false, new PointF(0, 0), new PointF(screenSize.Width, screenSize.Height)));
            return new ImageSizeF(r.Size);
        }

        public ScreenPointF ConvertToScreenCoordinates(ImagePointF imagePoint)
        {
            return new ScreenPointF(Transform(true, imagePoint.PointF)[0]);
        }

        /// <summary>
        /// The screen rectangle that the image rectangle covers; with normalize false it keeps the
        /// corners' order, so a flipped rectangle may come out with a negative size.
        /// </summary>
        public ScreenRectangleF ConvertToScreenCoordinates(ImageRectangleF imageRect, bool normalize)
        {
            RectangleF r = imageRect.RectangleF;
            PointF[] corners = Transform(true, r.Location, new PointF(r.Right, r.Bottom));
            if (normalize)
                return new ScreenRectangleF(Bounds(corners));
            return new ScreenRectangleF(corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
        }

        public ScreenGraphicsPath ConvertToScreenCoordinates(ImageGraphicsPath imagePath)
        {
            GraphicsPath path = (GraphicsPath)imagePath.Path.Clone();
            using (Matrix matrix = ImageToScreen)
                path.Transform(matrix);
            return new ScreenGraphicsPath(path);
        }

        public void Invalidate(ScreenRectangleF screenRect)
        {
            Invalidate(screenRect.RectangleF);
        }

        private void Invalidate(RectangleF rect)
        {
            Rectangle r = Rectangle.Round(rect);
            r.Inflate(2, 2);
            base.Invalidate(r);
        }

        public void Invalidate(ImageGraphicsPath imagePath)
        {
            using (GraphicsPath path = ConvertToScreenCoordinates(imagePath).Path)
                Invalidate(path.GetBounds());
        }

        #endregion

        #region Window level

        public void SetWindowLevel(double center, double width)
        {
            if (m_RenderingData.VOILutCurrent == null)
                return;
            m_RenderingData.VOILutCurrent.Set(center, width);
            Invalidate();
        }

        public void GetWindowLevel(out double center, out double width)
        {
            center = 0;
            width = 0;
            if (m_RenderingData.VOILutCurrent == null)
                return;
            center = m_RenderingData.VOILutCurrent.CurrentCenter;
            width = m_RenderingData.VOILutCurrent.CurrentWidth;
        }

        public void SetPresetWindowing(LUTModifierVOI preset)
        {
            if (preset == null)
                return;
            m_RenderingData.VOILutCurrent = preset;
            Invalidate();
        }

        public void SetImageInvert(bool value)
        {
            m_RenderingData.Inverted = value;
            Invalidate();
        }

        /// <summary>
        /// While the window is dragged the frames' kept bitmaps are left alone: each step renders
        /// into the view's own bitmap, and the end renders the result into the frame again.
        /// </summary>
        public void StartWindowLevelMode()
        {
            m_WindowLevelMode = true;
        }

        public void EndWindowLevelMode()
        {
            m_WindowLevelMode = false;
            DisposeBitmap(ref m_WindowLevelBitmap);
            Invalidate();
        }

        private LUTModifier[] Luts()
        {
            List<LUTModifier> luts = new List<LUTModifier>();
            if (m_RenderingData.VOILutCurrent != null)
                luts.Add(m_RenderingData.VOILutCurrent);
            if (m_RenderingData.Inverted)
                luts.Add(new LUTModifierInvertPixels());
            return luts.ToArray();
        }

        #endregion

        #region Overlays

        public void AddOverlay(Overlay overlay)
        {
            m_Overlays.Add(overlay);
            overlay.SetDisplayBounds(DisplayBounds);
            overlay.Invalidate();
        }

        public void RemoveOverlay(string name)
        {
            foreach (Overlay overlay in m_Overlays.FindAll(o => o.Name == name))
            {
                overlay.Invalidate();
                m_Overlays.Remove(overlay);
                overlay.Dispose();
            }
        }

        public void SetOverlayVisible(string name, bool visible)
        {
            foreach (Overlay overlay in m_Overlays.FindAll(o => o.Name == name))
                overlay.SetVisible(visible);
        }

        #endregion

        #region Annotations

        public void AddAnnotation(Annotation annotation)
        {
            if (m_Image == null)
                return;
            m_Image.AddAnnotation(annotation);
            annotation.Invalidate(this);
        }

        public void RemoveAnnotation(Annotation annotation)
        {
            if (m_Image == null || annotation == null)
                return;
            annotation.Invalidate(this);
            m_Image.RemoveAnnotation(annotation);
        }

        public void RemoveAnnotation(string name)
        {
            if (m_Image == null)
                return;
            m_Image.InvalidateAnnotations(this);
            m_Image.RemoveAnnotation(name);
        }

        public void ClearAnnotations()
        {
            if (m_Image == null)
                return;
            m_Image.ClearAnnotations();
            Invalidate();
        }

        public void ClearSelectedAnnotations()
        {
            if (m_Image == null)
                return;
            m_Image.ClearSelectedAnnotations();
            Invalidate();
        }

        public void SetAnnotationSmoothingMode(SmoothingMode smoothingMode)
        {
            if (m_Image != null)
                m_Image.SetAnnotationSmoothingMode(this, smoothingMode);
        }

        public ISelectable FindSelectableObject(ScreenPointF screenPoint)
        {
            if (m_Image == null)
                return null;
            return m_Image.FindSelectableObject(this, ConvertToImageCoordinates(screenPoint));
        }

        #endregion

        #region Magnifying glass

        public void StartMagnifyingGlass()
        {
            EndMagnifyingGlass();
            m_Magnifier = new MagniferOverlay(this, MagnifyingGlassName);
            m_Magnifier.SetZoom(m_MagnifyZoom);
            m_Magnifier.SetVisible(false);
            m_Magnifier.SetSize(new ScreenSizeF(MagnifyingGlassSize));
            AddOverlay(m_Magnifier);
        }

        public void EndMagnifyingGlass()
        {
            if (m_Magnifier == null)
                return;
            RemoveOverlay(MagnifyingGlassName);
            m_Magnifier = null;
        }

        public void MagnifyAt(ScreenPointF screenPoint)
        {
            if (m_Magnifier == null)
                return;
            m_Magnifier.SetVisible(true);
            m_Magnifier.SetMagnificationCenterPoint(screenPoint);
        }

        public void MagnifyHide()
        {
            if (m_Magnifier != null)
                m_Magnifier.SetVisible(false);
        }

        public void SetMagnifyZoom(double zoom)
        {
            m_MagnifyZoom = zoom;
            if (m_Magnifier != null)
                m_Magnifier.SetZoom(zoom);
        }

        /// <summary>
        /// The current frame rendered as large as scaledImageSize (in screen orientation), of
        /// which only the crop rectangle is kept.
        /// </summary>
        public void CreateWindowsBitmap(ref Bitmap bitmap, Size scaledImageSize, Rectangle crop)
        {
            if (m_Image == null || m_ImageFrame == null)
                return;
            m_Image.CreateWindowsBitmap(ref bitmap, m_ImageFrame.FrameNumber, m_RenderingData.SourceSize,
                scaledImageSize, crop, m_RenderingData.ImageRotateFlipArray, Luts());
        }

        #endregion

        #region Painting and cine

        /// <summary>
        /// In cine mode painting shows the buffer that DrawToBuffer last drew, if there is one.
        /// </summary>
        public bool CineMode
        {
            set
            {
                m_CineMode = value;
                if (!value)
                    DisposeBitmap(ref m_Buffer);
            }
        }

        /// <summary>
        /// Draws the view into an offscreen buffer of its size, for RenderBuffer. The buffer has 32 bits
        /// a pixel: libgdiplus draws a 24-bit bitmap onto a window as black.
        /// </summary>
        public void DrawToBuffer()
        {
            if (ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;
            if (m_Buffer == null || m_Buffer.Size != ClientSize)
            {
                DisposeBitmap(ref m_Buffer);
                m_Buffer = new Bitmap(ClientSize.Width, ClientSize.Height, PixelFormat.Format32bppRgb);
            }
            using (Graphics g = Graphics.FromImage(m_Buffer))
                DrawTo(g);
        }

        public void RenderBuffer(Graphics g)
        {
            if (m_Buffer != null)
                g.DrawImageUnscaled(m_Buffer, 0, 0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_CineMode && m_Buffer != null)
                RenderBuffer(e.Graphics);
            else
                DrawTo(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// Background, the visible part of the image, annotations, overlays, then any error text.
        /// </summary>
        private void DrawTo(Graphics g)
        {
            g.Clear(BackColor);
            string error = m_ErrorText;
            if (error == null && m_Image != null)
                error = m_Image.ImageErrorReason ?? (m_ImageFrame == null ? null : m_ImageFrame.FrameErrorReason);

            if (error == null && m_Image != null && m_ImageFrame != null)
            {
                try
                {
                    DrawImage(g);
                    m_Image.DrawAnnotations(this, g);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
            }

            foreach (Overlay overlay in m_Overlays.ToArray())
            {
                if (overlay.GetVisible())
                    overlay.DrawTo(this, g);
            }

            if (error != null)
            {
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(error, Font, Brushes.Red, new RectangleF(PointF.Empty, ClientSize), format);
            }
        }

        /// <summary>
        /// Renders only the part of the scaled image inside the view, and draws it in place.
        /// </summary>
        private void DrawImage(Graphics g)
        {
            SizeF size = DisplayedImageSize();
            Rectangle imageRect = Rectangle.Round(new RectangleF(m_ImageLocation, size));
            Rectangle visible = Rectangle.Intersect(imageRect, new Rectangle(Point.Empty, ClientSize));
            if (visible.Width <= 0 || visible.Height <= 0)
                return;

            m_RenderingData.DestSize = imageRect.Size;
            m_RenderingData.DestViewRect = new Rectangle(visible.X - imageRect.X, visible.Y - imageRect.Y, visible.Width, visible.Height);

            if (m_WindowLevelMode)
            {
                m_Image.CreateWindowsBitmap(ref m_WindowLevelBitmap, m_ImageFrame.FrameNumber, m_RenderingData.SourceSize,
                    m_RenderingData.DestSize, m_RenderingData.DestViewRect, m_RenderingData.ImageRotateFlipArray, Luts());
                g.DrawImageUnscaled(m_WindowLevelBitmap, visible.X, visible.Y);
                return;
            }
            // The frame cache may purge the kept bitmap from its loading thread; the lock keeps
            // it until it is drawn.
            lock (m_ImageFrame)
                g.DrawImageUnscaled(m_ImageFrame.GetBitmap(m_RenderingData, Luts()), visible.X, visible.Y);
        }

        #endregion
    }
}
