/*
 * Draws a plain rectangle outline over the bounding rectangle, skipped until both screen sides
 * exceed 5 pixels, and hit-tests only its four edges, not its interior.
 */
using System.Drawing.Drawing2D;

using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Annotations
{
    public class RectangleAnnotation : RectangleBoundedAnnotation
    {

        public RectangleAnnotation(string name) : base(name)
        {
        }

        protected override void DrawTo(DicomViewGDI view, System.Drawing.Graphics g, System.Drawing.Pen p, System.Drawing.RectangleF screenCoordinates)
        {
            if (screenCoordinates.Height > 5 && screenCoordinates.Width > 5)
                g.DrawRectangle(p, screenCoordinates.Left, screenCoordinates.Top, screenCoordinates.Width, screenCoordinates.Height);
        }



        public override int IsMouseOver(DicomViewGDI view, ImagePointF imagePoint)
        {
            int rv;
            // Grab handles found by the base class take priority; any nonzero code is returned
            // unchanged.
            if ((rv = base.IsMouseOver(view, imagePoint)) != 0)
                return rv;

            var rect = BoundingRect;
            // Each side is tested as a segment with PointOnLine: top, left, right, then bottom. A
            // point in the interior hits none of them and falls through to Nowhere.
            if (PointOnLine(imagePoint, new ImagePointF(rect.RectangleF.Left, rect.RectangleF.Top), new ImagePointF(rect.RectangleF.Right, rect.RectangleF.Top)))
                return (int)MouseHit.HitInside;
            if (PointOnLine(imagePoint, new ImagePointF(rect.RectangleF.Left, rect.RectangleF.Top), new ImagePointF(rect.RectangleF.Left, rect.RectangleF.Bottom)))
                return (int)MouseHit.HitInside;
            if (PointOnLine(imagePoint, new ImagePointF(rect.RectangleF.Right, rect.RectangleF.Top), new ImagePointF(rect.RectangleF.Right, rect.RectangleF.Bottom)))
                return (int)MouseHit.HitInside;
            if (PointOnLine(imagePoint, new ImagePointF(rect.RectangleF.Left, rect.RectangleF.Bottom), new ImagePointF(rect.RectangleF.Right, rect.RectangleF.Bottom)))
                return (int)MouseHit.HitInside;

            return (int)MouseHit.Nowhere;
        }
    }
}
