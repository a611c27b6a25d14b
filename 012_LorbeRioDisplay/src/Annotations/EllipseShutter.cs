/*
 * Paints a circular shutter. The constructor keeps the center and radius and precomputes the
 * bounding square in image coordinates. DrawTo runs the base drawing first, then maps that square
 * to screen coordinates and fills an ellipse in it with the shutter color.
 */
using System.Drawing;
using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Annotations
{
    public class EllipseShutter : ShutterAnnotation
    {
        private int x;
        private int y;
        private int r;
        private ImageRectangleF rect;

        public EllipseShutter(string name, Color color, int centerX, int centerY, int radius)
            : base(name, color)
        {
            x = centerX;
            y = centerY;
            r = radius;
            // Bounding square of the circle: center (100, 50) with radius 10 gives x 90, y 40,
            // width and height 20.
            rect = new ImageRectangleF(x - r, y - r, r*2, r*2);
        }

        public override void DrawTo(DicomViewGDI view, Graphics g)
        {
            base.DrawTo(view, g);
            using (SolidBrush brush = new SolidBrush(ShutterColor))
            {
                ScreenRectangleF screenRect = view.ConvertToScreenCoordinates(rect, true);
                g.FillEllipse(brush, screenRect.RectangleF);
            }
        }
    }
}
