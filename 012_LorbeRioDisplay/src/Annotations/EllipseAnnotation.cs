/*
 * Draws and hit-tests an ellipse inscribed in the annotation's bounding rectangle. Drawing is
 * skipped until the on-screen rectangle is larger than 5 pixels each way. Update builds an
 * elliptical GraphicsPath for the image analyzer, without calling the base rectangle path. A
 * pointer counts as over the shape only inside a band about 2 image units either side of the
 * outline.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using LorbeRio.Display.GraphicTypes;

using LorbeRio.Display.Images;

namespace LorbeRio.Display.Annotations
{
    public class EllipseAnnotation : RectangleBoundedAnnotation
    {
        public EllipseAnnotation(string name) : base(name)
        {
        }

        protected override void DrawTo(DicomViewGDI view, Graphics g, Pen p, RectangleF screenCoordinates)
        {
            if (screenCoordinates.Height > 5 && screenCoordinates.Width > 5)
                g.DrawEllipse(p, screenCoordinates);
        }

        /// <summary>
        /// Evaluates x²/a² + y²/b² ≤ 1 for a point already shifted so that the ellipse centre is
        /// the origin; xAxis and yAxis are semi-axes, not full widths.
        /// </summary>
        private bool InsideEllipse(PointF pt, double xAxis, double yAxis)
        {
            var partA = Math.Pow(pt.X, 2) / Math.Pow(xAxis, 2);
            var partB = Math.Pow(pt.Y, 2) / Math.Pow(yAxis, 2);
            var result = partA + partB;
            return result <= 1.0 ? true : false;
        }

        public override void Update(DicomViewGDI view)
        {
            if (m_DicomImageAnalyzer == null)
                m_DicomImageAnalyzer = new DicomImageAnalyzer(view.Image);
            // The elliptical path replaces the base class's rectangular one, so the analyzer works
            // over the ellipse's region.
            var path = new GraphicsPath();
            path.AddEllipse(BoundingRect.Rectangle);
            m_DicomImageAnalyzer.Update(path);
            UpdateGrabHandles(view);
            if (m_TextAnnotation != null)
                UpdateROIText(view);
        }

        public override int IsMouseOver(DicomViewGDI view, ImagePointF imagePoint)
        {
            int rv;
            if ((rv = base.IsMouseOver(view, imagePoint)) != 0)
                return rv;

            var aAxis = Math.Abs((ImagePoint1.PointF.X - ImagePoint2.PointF.X) / 2.0);
            var bAxis = Math.Abs((ImagePoint1.PointF.Y - ImagePoint2.PointF.Y) / 2.0);
            var centerX = (ImagePoint1.PointF.X + ImagePoint2.PointF.X) / 2;
            var centerY = (ImagePoint1.PointF.Y + ImagePoint2.PointF.Y) / 2;
            var pt = new PointF((float)(imagePoint.PointF.X - centerX), (float)(imagePoint.PointF.Y - centerY));

            // The two tests form a ring around the outline. E.g. centre (10,10), semi-axes 8 and
            // 4, pointer (18,10): pt is (8,0), 64/100 ≤ 1 puts it inside the outer ellipse and
            // 64/36 > 1 outside the inner one, so HitInside.
            var outer = InsideEllipse(pt, aAxis + 2, bAxis + 2);
            var inner = InsideEllipse(pt, aAxis - 2, bAxis - 2);

            return (outer == true && inner == false) ? (int)MouseHit.HitInside : (int)MouseHit.Nowhere;
        }
    }
}
