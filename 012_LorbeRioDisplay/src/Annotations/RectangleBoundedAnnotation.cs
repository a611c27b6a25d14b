/*
 * Base for annotations whose shape is defined by the rectangle spanned by ImagePoint1 and
 * ImagePoint2. It handles repainting, ROI text placed beside the rectangle, drawing under a
 * temporary smoothing mode, eight resize handles, and drags that move the edges belonging to the
 * grabbed handle. Subclasses supply only the screen-space shape through the protected abstract
 * DrawTo. Adjust rewrites both points and calls Update, so the analyzer path and ROI text follow
 * every resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using LorbeRio.Display.GraphicTypes;

using LorbeRio.Display.Images;

namespace LorbeRio.Display.Annotations
{
    public abstract class RectangleBoundedAnnotation : TwoPointSelectableAnnotation
    {
        /// <summary>
        /// Bit flags, so a corner drag can move two edges at once, e.g. Top | Left.
        /// </summary>
        [Flags]
        private enum AdjustFlags
        {
            Left = 1,
            Top = 2,
            Right = 4,
            Bottom = 8
        }

        public RectangleBoundedAnnotation(string name) : base(name)
        {
        }

        public override void Invalidate(DicomViewGDI view)
        {
            base.Invalidate(view);
            InvalidateGrabHandles(view);
            var rectangle = view.ConvertToScreenCoordinates(BoundingRect, true);
            // Grows the screen rectangle by m_InvalidateOffset on each side, so strokes and
            // handles reaching past the exact bounds are repainted too.
            rectangle.Inflate(new ScreenSizeF(m_InvalidateOffset, m_InvalidateOffset));
            view.Invalidate(rectangle);
        }

        public override ImagePointF ROITextLocation(DicomViewGDI view)
        {
            // Places the text 5 image units right of the rectangle's right edge, level with its
            // top.
            return new ImagePointF(BoundingRect.Left + BoundingRect.Width + 5, BoundingRect.Top);
        }

        public override bool Complete(DicomViewGDI view)
        {
            base.Complete(view);
            // Uses m_TextAnnotation without a null check, unlike Update, so it must be set by the
            // time Complete runs.
            m_TextAnnotation.SetImageLocation(view, ROITextLocation(view));
            return true;
        }

        public override void DrawTo(DicomViewGDI view, Graphics g)
        {
            base.DrawTo(view, g);
            // The caller's smoothing mode is saved and restored in finally, so this annotation's
            // setting does not carry into later drawing, even if a subclass throws.
            var oldSmoothingMode = g.SmoothingMode;
            try
            {
                g.SmoothingMode = _smootingMode;
                using (var p = new Pen(ForeColor, m_LineWidth))
                {
                    // Inset alignment keeps the stroke inside the rectangle, so a wide pen does
                    // not enlarge the shape.
                    p.Alignment = PenAlignment.Inset;
                    var imagePt = BoundingRect;
                    var screenPt = view.ConvertToScreenCoordinates(imagePt, true);
                    DrawTo(view, g, p, screenPt.Rectangle);
                    if (SelectedFlag != MouseHit.Nowhere)
                        DrawGrabHandles(view, g);
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothingMode;
            }
        }

        /// <summary>
        /// Subclass hook that draws the actual shape with an already configured pen, given the
        /// bounding rectangle in screen coordinates.
        /// </summary>
        protected abstract void DrawTo(DicomViewGDI view, Graphics g, Pen p, RectangleF screenCoordinates);

        protected override void AddGrabHandles(DicomViewGDI view)
        {
            base.AddGrabHandles(view);
            var rect = BoundingRect;
            var left = rect.RectangleF.Left;
            var top = rect.RectangleF.Top;
            var right = rect.RectangleF.Right;
            var bottom = rect.RectangleF.Bottom;
            // Four corners, then four edge midpoints; each MouseHit code here is the value Drag
            // switches on to choose which edges move.
            AddGrabHandle(new GrabHandleInfo(MouseHit.HitTopLeft, new ImagePointF(left, top)));
            AddGrabHandle(new GrabHandleInfo(MouseHit.HitTopRight, new ImagePointF(right, top)));
            AddGrabHandle(new GrabHandleInfo(MouseHit.HitBottomLeft, new ImagePointF(left, bottom)));
            AddGrabHandle(new GrabHandleInfo(MouseHit.HitBottomRight, new ImagePointF(right, bottom)));
            AddGrabHandle(new GrabHandleInfo(MouseHit.HitTop, new ImagePointF((left + right) / 2, top)));
            AddGrabHandle(new GrabHandleInfo(MouseHit.HitBottom, new ImagePointF((left + right) / 2, bottom)));
            AddGrabHandle(new GrabHandleInfo(MouseHit.HitLeft, new ImagePointF(left, (top + bottom) / 2)));
            AddGrabHandle(new GrabHandleInfo(MouseHit.HitRight, new ImagePointF(right, (top + bottom) / 2)));
        }

        public override void Update(DicomViewGDI view)
        {
            base.Update(view);
            // The analyzer is created once from the view's current image and reused on later
            // updates.
            if (m_DicomImageAnalyzer == null)
                m_DicomImageAnalyzer = new DicomImageAnalyzer(view.Image);
            var path = new GraphicsPath();
            // The rectangle path sets the region the analyzer works over; EllipseAnnotation
            // overrides Update and passes an elliptical path instead.
            path.AddRectangle(BoundingRect.Rectangle);
            m_DicomImageAnalyzer.Update(path);
            if (m_TextAnnotation != null)
                UpdateROIText(view);
        }

        private void Adjust(DicomViewGDI view, ImagePointF imagePoint, AdjustFlags flags)
        {
            // ComputeDragDelta supplies the movement for this drag step. Flagged left and right
            // edges take its width, and flagged top and bottom edges take its height.
            var delta = ComputeDragDelta(imagePoint);
            float left, top, right, bottom;
            GetImageCorners(out left, out top, out right, out bottom);
            if ((flags & AdjustFlags.Left) == AdjustFlags.Left)
                left += delta.SizeF.Width;
            if ((flags & AdjustFlags.Right) == AdjustFlags.Right)
                right += delta.SizeF.Width;
            if ((flags & AdjustFlags.Top) == AdjustFlags.Top)
                top += delta.SizeF.Height;
            if ((flags & AdjustFlags.Bottom) == AdjustFlags.Bottom)
                bottom += delta.SizeF.Height;

            // Keeps at least 1 image unit each way by moving right or bottom. E.g. left 10, right
            // 20, dragging the left edge by +15 gives left 25, so right becomes 26 instead of the
            // rectangle flipping.
            if (right - left < 1) right = (float)(left + 1.0);
            if (bottom - top < 1) bottom = (float)(top + 1.0);

            // Invalidating before and after the points change repaints both the old area and the
            // new one.
            Invalidate(view);
            // The points are rewritten as top-left and bottom-right, so they stay ordered after
            // every resize.
            ImagePoint1 = new ImagePointF(left, top);
            ImagePoint2 = new ImagePointF(right, bottom);
            Update(view);
            Invalidate(view);
        }

        public override void Drag(DicomViewGDI view, ImagePointF imagePoint)
        {
            // Resize handles map to edge flags; any other hit, such as a drag on the body, goes to
            // the base class.
            switch (DragMouseHit)
            {
                case (int)MouseHit.HitTop:
                    Adjust(view, imagePoint, AdjustFlags.Top);
                    break;
                case (int)MouseHit.HitLeft:
                    Adjust(view, imagePoint, AdjustFlags.Left);
                    break;
                case (int)MouseHit.HitBottom:
                    Adjust(view, imagePoint, AdjustFlags.Bottom);
                    break;
                case (int)MouseHit.HitRight:
                    Adjust(view, imagePoint, AdjustFlags.Right);
                    break;
                case (int)MouseHit.HitTopLeft:
                    Adjust(view, imagePoint, AdjustFlags.Top | AdjustFlags.Left);
                    break;
                case (int)MouseHit.HitTopRight:
                    Adjust(view, imagePoint, AdjustFlags.Top | AdjustFlags.Right);
                    break;
                case (int)MouseHit.HitBottomLeft:
                    Adjust(view, imagePoint, AdjustFlags.Bottom | AdjustFlags.Left);
                    break;
                case (int)MouseHit.HitBottomRight:
                    Adjust(view, imagePoint, AdjustFlags.Bottom | AdjustFlags.Right);
                    break;
                default:
                    base.Drag(view, imagePoint);
                    break;
            }
        }
    }
}
