/*
 * Holds a shape defined by two image-space points and keeps the view's invalidated regions and
 * grab handles in step as either point moves. Each point setter here skips an unchanged value;
 * otherwise it invalidates the old bounds, stores the point, calls Update and invalidates the new
 * bounds. The screen-coordinate setters convert through the view and reuse the image-coordinate
 * ones. A Move drag shifts both points and the ROI label by one shared delta, and other hit codes
 * fall through to ROIAnnotation.Drag.
 */
using System.Drawing;

using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Annotations {

    /// <remarks>
    /// Base class for 2-point annotation types.
    /// </remarks>
    abstract public class TwoPointSelectableAnnotation : ROIAnnotation {
        /// <summary>
        /// Corners in image coordinates, in either order; BoundingRect and GetImageCorners
        /// normalize them.
        /// </summary>
        protected ImagePointF m_Point1;
        protected ImagePointF m_Point2;

        override public void Drag(DicomViewGDI view, ImagePointF imagePoint) {
            int hit = DragMouseHit;
            if (hit == (int)GrabHandleInfo.GrabHandleNames.Move) {
                Invalidate(view);
                ClearGrabHandles(view);
                // One delta is applied to both points and to the label, so the shape and its text
                // keep their relative placement.
                ImageSizeF deltaSize = ComputeDragDelta(imagePoint);
                ImagePointF newPoint1 = ImagePoint1.Clone();
                newPoint1.Offset(deltaSize);
                SetImagePositionPoint1(view, newPoint1);
                ImagePointF newPoint2 = ImagePoint2.Clone();
                newPoint2.Offset(deltaSize);
                // Point 2 moves through ResetImagePositionPoint2, which subclasses can override
                // separately from SetImagePositionPoint2.
                ResetImagePositionPoint2(view, newPoint2);
                if (m_TextAnnotation != null) {
                    m_TextAnnotation.Offset(view, deltaSize);
                    m_TextAnnotation.CallUpdateGrabHandles(view);
                }
                Update(view);
                Invalidate(view);
                return;
            }
            base.Drag(view, imagePoint);
        }
        /// <summary>
        /// The accessors store points without any repaint; the SetImagePosition methods add the
        /// invalidation and Update.
        /// </summary>
        virtual public ImagePointF ImagePoint1 {
            get {
                return m_Point1;
            }
            set {
                m_Point1 = value;
            }
        }

        virtual public ImagePointF ImagePoint2 {
            get {
                return m_Point2;
            }
            set {
                m_Point2 = value;
            }
        }

        virtual public ImageRectangleF BoundingRect {
            get {
                float left, top, right, bottom;
                GetImageCorners(out left, out top, out right, out bottom);
                // Points (30,5) and (10,20) give left 10, top 5, right 30 and bottom 20, so the
                // rectangle is at (10,5) with size 20 by 15.
                ImageRectangleF r = new ImageRectangleF(left, top, right - left, bottom - top);
                return r;
            }
        }

        public TwoPointSelectableAnnotation(string name) : base(name) {
            ImagePoint1 = new ImagePointF(0f, 0f);
            ImagePoint2 = new ImagePointF(0f, 0f);
            // Both points start at the origin, so the initial bounds are empty.
            IsSelectable = true;
        }

        /// <summary>
        /// Takes the minimum and maximum of each coordinate, so the result is the same whichever
        /// point is the top-left one.
        /// </summary>
        protected void GetImageCorners(out float left, out float top, out float right, out float bottom) {
            ImagePointF topLeft = ImagePoint1;
            ImagePointF bottomRight = ImagePoint2;

            left = topLeft.PointF.X;
            if (left > bottomRight.PointF.X) {
                left = bottomRight.PointF.X;
            }

            top = topLeft.PointF.Y;
            if (top > bottomRight.PointF.Y) {
                top = bottomRight.PointF.Y;
            }

            right = topLeft.PointF.X;
            if (right < bottomRight.PointF.X) {
                right = bottomRight.PointF.X;
            }

            bottom = topLeft.PointF.Y;
            if (bottom < bottomRight.PointF.Y) {
                bottom = bottomRight.PointF.Y;
            }
        }

        public ScreenPointF GetScreenPoint1(DicomViewGDI view) {
            return view.ConvertToScreenCoordinates(ImagePoint1);
        }

        public ScreenPointF GetScreenPoint2(DicomViewGDI view) {
            return view.ConvertToScreenCoordinates(ImagePoint2);
        }

        public void SetScreenPosition(DicomViewGDI view, ScreenPointF location1, ScreenPointF location2) {
            // Each point is set separately, so moving both corners runs two invalidate-update
            // cycles.
            SetImagePositionPoint1(view, view.ConvertToImageCoordinates(location1));
            SetImagePositionPoint2(view, view.ConvertToImageCoordinates(location2));
        }

        public void SetScreenPositionPoint1(DicomViewGDI view, ScreenPointF location1) {
            SetImagePositionPoint1(view, view.ConvertToImageCoordinates(location1));
        }

        public void SetScreenPositionPoint2(DicomViewGDI view, ScreenPointF location2) {
            SetImagePositionPoint2(view, view.ConvertToImageCoordinates(location2));
        }

        public virtual void SetImagePosition(DicomViewGDI view, ImagePointF location1, ImagePointF location2) {
            SetImagePositionPoint1(view, location1);
            SetImagePositionPoint2(view, location2);
        }

        public virtual void SetImagePositionPoint1(DicomViewGDI view, ImagePointF location) {
            // An unchanged point returns early; otherwise invalidating both before and after the
            // change repaints the old and new extents.
            if (location.PointF == ImagePoint1.PointF) {
                return;
            }
            Invalidate(view);
            ImagePoint1 = location;
            Update(view);
            Invalidate(view);
        }

        public virtual void SetImagePositionPoint2(DicomViewGDI view, ImagePointF location) {
            if (location.PointF == ImagePoint2.PointF) {
                return;
            }
            Invalidate(view);
            ImagePoint2 = location;
            Update(view);
            Invalidate(view);
        }

        public virtual void ResetImagePositionPoint2(DicomViewGDI view, ImagePointF location) {
            // Same steps as SetImagePositionPoint2 here; Drag uses this one for whole-shape moves.
            if (location.PointF == ImagePoint2.PointF) {
                return;
            }
            Invalidate(view);
            ImagePoint2 = location;
            Update(view);
            Invalidate(view);
        }

        override public void Invalidate(DicomViewGDI view) {
            // On top of the base invalidation, the normalized bounds are projected to the screen
            // and enlarged by m_InvalidateOffset before being invalidated.
            base.Invalidate(view);
            ImageRectangleF rect = BoundingRect;
            ScreenRectangleF sr = view.ConvertToScreenCoordinates(rect, true);
            sr.Inflate(new ScreenSizeF(m_InvalidateOffset, m_InvalidateOffset));
            view.Invalidate(sr);
        }
    }
}
