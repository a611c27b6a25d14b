/*
 * Draws a magnifier box over the view. m_DrawnArea is its screen rectangle: it is filled black,
 * painted with an enlarged crop of the image under the box, then outlined with the border pen.
 * Moving the box or changing colour, border width or zoom invalidates it, and the setters return
 * early when the value is unchanged. The crop is taken from a space in which the whole image is
 * rendered at the view's scale times the zoom.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using LorbeRio.Display.GraphicTypes;

using LorbeRio.Display.Images;

namespace LorbeRio.Display.Overlays
{
    public class MagniferOverlay : Overlay
    {
        /// <summary>
        /// Zoom is relative to the view's own scale, so 1.5 shows the image 1.5 times larger than
        /// the view does.
        /// </summary>
        public const double DefaultZoom = 1.5;

        public const int DefaultBorderWidth = 1;

        private Color _backColor;
        private Color _borderColor;
        private int _borderWidth;
        private double _zoom;

        public MagniferOverlay(DicomViewGDI view, string name) : base(view, name)
        {
            _backColor = Color.Black;
            _borderColor = Color.Blue;
            _borderWidth = DefaultBorderWidth;
            _zoom = DefaultZoom;
        }

        protected override void Dispose(bool disposing)
        {
            GC.SuppressFinalize(this);
        }

        public override void SetVisible(bool value)
        {
            base.SetVisible(value);
        }

        public ScreenPointF GetMagnificationCenterPoint()
        {
            return new ScreenPointF(m_DrawnArea.Left + m_DrawnArea.Width / 2, m_DrawnArea.Top + m_DrawnArea.Height / 2);
        }

        public void SetMagnificationCenterPoint(ScreenPointF value)
        {
            // Invalidates the old area, moves the box so its centre lands on value, then
            // invalidates the new area.
            Invalidate();
            m_DrawnArea.Location = new ScreenPointF(value.X - m_DrawnArea.Width / 2,
                value.Y - m_DrawnArea.Height / 2);
            Invalidate();
        }

        private void DrawMagnifiedImage(Graphics g)
        {
            var rect = m_DrawnArea.Rectangle;
            var imageRect = m_DrawnArea.Clone();
            var imageBounds = m_View.GetImageBounds();

            // Shifts the box into coordinates relative to the image's on-screen top-left, so its
            // centre becomes a position in the displayed image.
            imageRect.Offset(new ScreenSizeF(-imageBounds.Left, -imageBounds.Top));

            var magStraightness = m_View.GetImageScale() * _zoom;

            // Size of the whole image rendered at view scale times zoom; the crop window is taken
            // from this space.
            var scaledDisplayImage =
                new Size((int)(m_View.Image.ImageCols * magStraightness), (int)(m_View.Image.ImageRows * magStraightness));

            Bitmap croppedZoomImage = null;

            var screenX = rect.Left;
            var screenY = rect.Top;

            var center = imageRect.Center();
            // Scaling the displayed-image centre by the zoom finds the same spot in the magnified
            // image. E.g. a 100×100 box centred at (50,60) with zoom 2 gives centre (100,120) and
            // a window from left 50, top 70 to right 150, bottom 170.
            var scaledImageX = center.X * _zoom;
            var scaledImageY = center.Y * _zoom;

            var scaledLeft = (int)(scaledImageX - (rect.Width / 2));
            var scaledTop = (int)(scaledImageY - (rect.Height / 2));
            var scaledRight = (int)(scaledImageX + (rect.Width / 2));
            var scaledBottom = (int)(scaledImageY + (rect.Height / 2));

            // If the window lies wholly outside the magnified image, nothing is drawn and the
            // black fill stays.
            if (scaledLeft >= scaledDisplayImage.Width)
                return;
            if (scaledRight <= 0)
                return;
            if (scaledTop >= scaledDisplayImage.Height)
                return;
            if (scaledBottom <= 0)
                return;

            // When the window starts before the image, the draw position moves right or down by
            // the same amount, so magnified pixels stay under the matching screen spot; right and
            // bottom are simply clipped.
            if (scaledLeft < 0)
            {
                screenX -= scaledLeft;
                scaledLeft = 0;
            }
            if (scaledTop < 0)
            {
                screenY -= scaledTop;
                scaledTop = 0;
            }
            if (scaledRight > scaledDisplayImage.Width)
                scaledRight = scaledDisplayImage.Width;
            if (scaledBottom > scaledDisplayImage.Height)
                scaledBottom = scaledDisplayImage.Height;


            int width = scaledRight - scaledLeft;
            int height = scaledBottom - scaledTop;
            // Renders only the clipped window of the magnified image into a new bitmap, which is
            // drawn at its natural size and disposed afterwards.
            m_View.CreateWindowsBitmap(ref croppedZoomImage, scaledDisplayImage, new Rectangle(scaledLeft, scaledTop, width, height));
            try
            {
                g.DrawImageUnscaled(croppedZoomImage, new Point(screenX, screenY));
            }
            finally
            {
                if (croppedZoomImage != null)
                    croppedZoomImage.Dispose();
            }
        }

        public override void DrawTo(DicomViewGDI view, Graphics g)
        {
            base.DrawTo(view, g);
            var rect = m_DrawnArea.Rectangle;
            // The black fill covers parts of the box that lie outside the image, which
            // DrawMagnifiedImage leaves undrawn.
            g.FillRectangle(Brushes.Black, rect);
            DrawMagnifiedImage(g);
            using (var p = new Pen(_borderColor, (float)_borderWidth))
            {
                p.Alignment = PenAlignment.Inset;
                g.DrawRectangle(p, rect);
            }
        }

        protected override void Update()
        {
        }

        public Color GetBackColor()
        {
            return _backColor;
        }

        public void SetBackColor(Color value)
        {
            if (_backColor == value)
                return;
            _backColor = value;
            Invalidate();
        }

        public Color GetBorderColor()
        {
            return _borderColor;
        }

        public void SetBorderColor(Color value)
        {
            if (_borderColor == value)
                return;
            _borderColor = value;
            Invalidate();
        }

        public int GetBorderWidth()
        {
            return _borderWidth;
        }

        public void SetBorderWidth(int value)
        {
            if (_borderWidth == value)
                return;
            _borderWidth = value;
            Invalidate();
        }

        public double GetZoom()
        {
            return _zoom;
        }

        public void SetZoom(double value)
        {
            var zoom = value;
            // A zoom below 1 is raised to 1, so the box never shows the image smaller than the
            // view does.
            if (zoom < 1)
                zoom = 1;
            if (_zoom == zoom)
                return;
            _zoom = zoom;
            Invalidate();
        }
    }
}
