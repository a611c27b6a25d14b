/*
 * Places a single orientation label at the edge of the view at a given angle and draws it there.
 * Update runs at construction. It takes a point far above the centre, applies the location
 * rotation and the view's display matrix, projects the result onto the screen bounds and fits the
 * measured text inside them. The resulting rectangle is cached in m_DrawnArea, and DrawTo only
 * draws the text into it. IsSame tells whether an overlay already shows the given text at the
 * given angle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Overlays
{
    public class OrientationOverlay  : BaseTextOverlay
    {
        float _LocationDegrees = 0;

        private String _text;

        public OrientationOverlay(DicomViewGDI view, string overlayName, string txt,float locationDegrees) : base(view, overlayName)
        {
            _LocationDegrees = locationDegrees;

            _text = txt;

            Update();
        }


        protected override void Update()
        {

			using (Graphics g = m_View.CreateGraphics())
			using (Font font = new Font(m_TextFontFamily, m_TextFontSize))
			{
                int distance = m_ScreenBounds.Height;

                if (distance < m_ScreenBounds.Width)
                    distance = m_ScreenBounds.Width;

                // Twice the larger side puts the point outside the bounds after rotation, so one
                // of the edge tests below applies.
                distance = distance * 2;

                Point p = new Point(0, -distance);
                // hypo equals distance, so each xInc × distance or yInc × distance below is just
                // |x1| or |y1|.
                double hypo = distance;

                using (Matrix matrix = new Matrix())
                {
                    Point[] pts = new Point[] { p };
                    matrix.Rotate(_LocationDegrees, MatrixOrder.Append);

                    matrix.Multiply(m_View.DisplayMatrix, MatrixOrder.Append);

                    matrix.TransformPoints(pts);
                    p = pts[0];

                    double x1 = p.X;
                    double y1 = p.Y;

                    double left = 0;
                    double top = 0;

                    // check left
                    if (p.X < m_ScreenBounds.Left)
                    {
                        double yInc = Math.Abs(y1 / hypo);
                        double xInc = Math.Abs(x1 / hypo);

                        left = m_ScreenBounds.Width / 2;
                        top = yInc * distance;
                    }
                    else if (p.X > m_ScreenBounds.Right)
                    {
                        // check right
                        double yInc = Math.Abs(y1 / hypo);
                        double xInc = Math.Abs(x1 / hypo);

                        left = m_ScreenBounds.Width / 2;
                        top = yInc * distance;
                    }

                    // This test runs after the left/right test and overwrites both offsets, so a
                    // point beyond a corner is placed on the top or bottom edge.
                    if (p.Y < m_ScreenBounds.Top)
                    {
                        // check top
                        double xInc = Math.Abs(x1 / hypo);
                        double yInc = Math.Abs(y1 / hypo);

                        top = m_ScreenBounds.Height / 2;
                        left = xInc * distance;
                    }
                    else if (p.Y > m_ScreenBounds.Bottom)
                    {
                        // check bottom
                        double xInc = Math.Abs(x1 / hypo);
                        double yInc = Math.Abs(y1 / hypo);

                        top = m_ScreenBounds.Height / 2;
                        left = xInc * distance;
                    }


                    // The offsets are computed unsigned, take the sign of the transformed point,
                    // and are then moved to the centre of the bounds. Example: bounds 400 × 300 at
                    // the origin, angle 0 and an identity display matrix give p = (0, −800). That
                    // makes top = −150 and left = 0, so the label is centred at (200, 0) and then
                    // pushed down onto the top edge.
                    if (x1 < 0)
                        left = left * -1;

                    if (y1 < 0)
                        top = top * -1;

                    p = new Point((int)left, (int)top);
                    p.Offset(m_ScreenBounds.Width / 2, m_ScreenBounds.Height / 2);

                    SizeF sz = g.MeasureString(_text, font);

                    // The measured text is centred on p. Each axis is then shifted by whole units
                    // at most once, toward the edge it crossed, to bring the rectangle inside the
                    // bounds.
                    RectangleF rectf = new Rectangle((int)(p.X - sz.Width / 2), (int)(p.Y - sz.Height / 2), (int)sz.Width, (int)sz.Height);

                    // adjust rect to fit
                    if (rectf.Left < m_ScreenBounds.Left)
                        rectf.Offset((int)(m_ScreenBounds.Left - rectf.Left), 0);
                    else if (rectf.Right > m_ScreenBounds.Right)
                        rectf.Offset((int)(m_ScreenBounds.Right - rectf.Right), 0);

                    if (rectf.Top < m_ScreenBounds.Top)
                        rectf.Offset(0, (int)(m_ScreenBounds.Top - rectf.Top));
                    else if (rectf.Bottom > m_ScreenBounds.Bottom)
                        rectf.Offset(0, (int)(m_ScreenBounds.Bottom - rectf.Bottom));


                    m_DrawnArea = new ScreenRectangleF(rectf);
                }
            }
        }

        public override void DrawTo(DicomViewGDI view, Graphics g)
        {
            base.DrawTo(view, g);

            using (Font font = new Font(m_TextFontFamily, m_TextFontSize))
            using (Brush brush = new SolidBrush(m_TextColor))
            {
                g.DrawString(_text, font, brush, m_DrawnArea.Rectangle);
            }

            return;
        }

        public bool IsSame(string txt,float locationDegrees)
        {
            // String.CompareTo uses the current culture, and the angle must match exactly. A null
            // txt throws.
            if (txt.CompareTo(_text) != 0)
                return false;

            if (locationDegrees != _LocationDegrees)
                return false;

            return true;
        }
    }
}
