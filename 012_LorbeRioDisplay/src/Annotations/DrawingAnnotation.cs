/*
 * Provides the shared behavior for annotations that draw on a DicomViewGDI: colors, line width,
 * selection state, grab handles, hit testing and drag bookkeeping. Changing a property or the
 * selection invalidates the annotation's area and its handle squares so the view repaints them.
 * Grab handles are stored in image coordinates and turned into fixed-size screen squares for
 * drawing, invalidation and hit testing. UpdateGrabHandles clears the handles and, when
 * SelectedFlag is not None, refills them through the AddGrabHandles hook. A drag starts with
 * StartDrag, which records the hit code and location; subclass Drag code then uses
 * ComputeDragDelta for incremental moves, and DoneDrag resets both values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Annotations {
    /// <remarks>
    /// Base class for all annotations that draw something.
    /// </remarks>
    public abstract class DrawingAnnotation : Annotation {
        public const float DefaultLineWidth = 2F;

        /// <summary>
        /// Handle squares are 10 by 10 in screen units and centered on the handle's screen point,
        /// so their on-screen size does not depend on how the image maps to the screen.
        /// </summary>
        private static readonly Size AdornmentDimensions = new Size(10, 10);
        /// <summary>
        /// Extra margin, in screen units, added around each handle square before it is invalidated.
        /// </summary>
        protected const double Slop = 2.0d;

        /// <summary>
        /// Handles for the current selection, each holding an image location and a hit code;
        /// rebuilt by UpdateGrabHandles and filled by subclasses through AddGrabHandle.
        /// </summary>
        protected List<GrabHandleInfo> m_GrabHandles = new List<GrabHandleInfo>();
        /// <summary>
        /// Hit code captured by StartDrag; subclasses branch on it in Drag, and DoneDrag resets it
        /// to None.
        /// </summary>
        private int m_DragMouseHit;
        /// <summary>
        /// Last pointer position of the current drag in image coordinates; ComputeDragDelta
        /// measures from it and then advances it.
        /// </summary>
        private ImagePointF m_DragLocation = new ImagePointF(0, 0);

        protected Color m_ForeColor;
        protected Color m_BackColor;

        protected float m_LineWidth = DefaultLineWidth;

        protected int DragMouseHit {
            get {
                return m_DragMouseHit;
            }
            set {
                m_DragMouseHit = value;
            }
        }

        protected ImagePointF DragLocation {
            get {
                return m_DragLocation;
            }
            set {
                m_DragLocation = value;
            }
        }

        protected DrawingAnnotation(string name) : base(name) {
            // Set default colors
            UInt32 color = 0xFFFF00;
            color &= 0x00FFFFFF; // set alpha to zero
            color |= 0xC0000000; // restore alpha to approx 75%
            // The unsigned word is passed as an int, so its top byte becomes the color's alpha and
            // the low three bytes its red, green and blue.
            m_ForeColor = Color.FromArgb((int)color);
            m_BackColor = Color.Transparent;
        }

        public Color ForeColor {
            get {
                return m_ForeColor;
            }
        }

        public Color BackColor {
            get {
                return m_BackColor;
            }
        }

        public float LineWidth {
            get {
                return m_LineWidth;
            }
        }

        /// <summary>
        /// An unchanged color returns early so no repaint is queued; otherwise the annotation and
        /// its handles are invalidated in the given view. SetBackColor and SetLineWidth follow the
        /// same pattern.
        /// </summary>
        public void SetForeColor(DicomViewGDI view, Color value) {
            if (m_ForeColor == value) {
                return;
            }
            m_ForeColor = value;
            Invalidate(view);
        }

        public void SetBackColor(DicomViewGDI view, Color value) {
            if (m_BackColor == value) {
                return;
            }
            m_BackColor = value;
            Invalidate(view);
        }

        public void SetLineWidth(DicomViewGDI view, float value) {
            if (m_LineWidth == value) {
                return;
            }
            m_LineWidth = value;
            Invalidate(view);
        }

        /// <summary>
        /// Centers the square on the point using integer halves of 5: a point at (23.4, 17.8) gives
        /// a rectangle starting at (18.4, 12.8) with size 10 by 10.
        /// </summary>
        private ScreenRectangleF GrabRect(ScreenPointF screenPoint) {
            ScreenRectangleF r = new ScreenRectangleF(screenPoint.PointF.X - (AdornmentDimensions.Width / 2),
                screenPoint.PointF.Y - (AdornmentDimensions.Height / 2),
                AdornmentDimensions.Width,
                AdornmentDimensions.Height);
            r.MakeIntegral();
            return r;
        }

        private ScreenRectangleF GrabRect(DicomViewGDI view, GrabHandleInfo info) {
            // The image location is projected to the screen first, so the square stays sized in
            // screen units whatever the image-to-screen mapping is.
            ScreenPointF point = view.ConvertToScreenCoordinates(info.ImageLocation);
            return GrabRect(point);
        }

        /// <summary>
        /// Handles are drawn by this class, so their squares are invalidated here on top of the
        /// area the base class invalidates.
        /// </summary>
        public override void Invalidate(DicomViewGDI view) {
            base.Invalidate(view);
            InvalidateGrabHandles(view);
        }

        protected void InvalidateGrabHandles(DicomViewGDI view) {
            if (m_GrabHandles.Count <= 0) {
                return;
            }
            ScreenRectangleF grabRect;
            foreach (var info in m_GrabHandles) {
                grabRect = GrabRect(view, info);
                // Enlarged by Slop so the repainted region is somewhat larger than the square used
                // for drawing and hit testing.
                grabRect.Inflate(new ScreenSizeF((float)Slop, (float)Slop));
                view.Invalidate(grabRect);
            }
        }

        public void ClearGrabHandles(DicomViewGDI view) {
            if (m_GrabHandles.Count <= 0) {
                return;
            }
            // Invalidation has to come before Clear: once the list is empty the old squares can no
            // longer be located, and their pixels would stay on screen.
            InvalidateGrabHandles(view);
            m_GrabHandles.Clear();
        }

        public void AddGrabHandle(GrabHandleInfo ghi) {
            // Appends without invalidating; when this runs through Select or Unselect, the
            // Invalidate that follows UpdateGrabHandles repaints the new squares.
            m_GrabHandles.Add(ghi);
        }

        protected bool PointOnLine(ImagePointF pt, ImagePointF line1, ImagePointF line2) {
            // Hit-tests a segment by building the band that LineBorder returns around it, 10 image
            // units to each side, and testing the point against that quadrilateral.
            List<ImagePointF> poly = LineBorder(line1, line2);
            if (PointInPolygon(pt, poly) == true) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Even-odd crossing test: every edge that spans the point's x and lies at a larger y than
        /// the point flips the result. For the square (0,0), (10,0), (10,10), (0,10) and the point
        /// (5,5), only the top edge qualifies, so the point is inside.
        /// </summary>
        protected bool PointInPolygon(ImagePointF pt, List<ImagePointF> poly)
        {
            PointF ptPos = pt.PointF;
            PointF p1, p2;
            bool inside = false;
            // Fewer than three vertices cannot enclose anything, so such input always reports
            // outside.
            if (poly.Count < 3)
            {
                return inside;
            }
            // Starting from the last vertex makes the first edge the one that closes the polygon.
            PointF oldPoint = new PointF(poly[poly.Count - 1].PointF.X, poly[poly.Count - 1].PointF.Y);
            PointF newPoint;
            for (int i = 0; i < poly.Count; ++i)
            {
                newPoint = new PointF(poly[i].PointF.X, poly[i].PointF.Y);
                // Ordering the endpoints so p1 is on the left keeps p2.X - p1.X non-negative, so
                // the cross-multiplied comparison below never flips direction.
                if (newPoint.X > oldPoint.X)
                {
                    p1 = oldPoint;
                    p2 = newPoint;
                }
                else
                {
                    p1 = newPoint;
                    p2 = oldPoint;
                }
                // The half-open comparison counts a vertex lying exactly on the point's x for only
                // one of its two edges, so it does not toggle twice.
                if ((newPoint.X < ptPos.X) == (ptPos.X <= oldPoint.X)
                    && ((long)ptPos.Y - (long)p1.Y) * (long)(p2.X - p1.X)
                    < ((long)p2.Y - (long)p1.Y) * (long)(ptPos.X - p1.X))
                {
                    inside = !inside;
                }
                oldPoint = newPoint;
            }
            return inside;
        }

        public static List<ImagePointF> LineBorder(ImagePointF endPoint1, ImagePointF endPoint2) {
            return LineBorder(endPoint1, endPoint2, 10.0);
        }

        /// <summary>
        /// Returns a quadrilateral that extends width on each side of the segment. For (0,0) to
        /// (10,0) with width 10, the angle is 0, extX is 0 and extY is 10, giving (0,-10), (0,10),
        /// (10,10), (10,-10).
        /// </summary>
        public static List<ImagePointF> LineBorder(ImagePointF endPoint1, ImagePointF endPoint2, double width) {
            PointF p2 = endPoint2.PointF;
            double disY = p2.Y - endPoint1.PointF.Y;
            double disX = p2.X - endPoint1.PointF.X;
            List<ImagePointF> verteies = new List<ImagePointF>();
            double extY, extX;
            // A vertical segment is offset purely along X. Identical endpoints also land here and,
            // with disY 0, give four points on one horizontal line, a zero-area polygon that
            // contains no point.
            if (disX == 0.0)
            {
                extX = width;
                extY = 0.0;
            }
            else
            {
                // The slope angle is folded into the first quadrant; width times (sin, cos) has
                // the length of a perpendicular offset, and the branches below choose its signs.
                double angle = Math.Atan(Math.Abs(disY) / (Math.Abs(disX)));
                extX = Math.Sin(angle) * width;
                extY = Math.Cos(angle) * width;
            }

            // In each branch the signs put the two offsets at an endpoint on opposite sides of the
            // segment, and the vertices run endpoint1 side A, endpoint1 side B, endpoint2 side B,
            // endpoint2 side A, so the outline does not cross itself.
            if (disY <= 0.0)
            {
                if (disX >= 0.0)
                {
                    verteies.Add(new ImagePointF((float)(endPoint1.PointF.X - extX), (float)(endPoint1.PointF.Y - extY)));
                    verteies.Add(new ImagePointF((float)(endPoint1.PointF.X + extX), (float)(endPoint1.PointF.Y + extY)));
                    verteies.Add(new ImagePointF((float)(endPoint2.PointF.X + extX), (float)(endPoint2.PointF.Y + extY)));
                    verteies.Add(new ImagePointF((float)(endPoint2.PointF.X - extX), (float)(endPoint2.PointF.Y - extY)));
                }
                else if (disX <= 0.0)
                {
                    verteies.Add(new ImagePointF((float)(endPoint1.PointF.X - extX), (float)(endPoint1.PointF.Y + extY)));
                    verteies.Add(new ImagePointF((float)(endPoint1.PointF.X + extX), (float)(endPoint1.PointF.Y - extY)));
                    verteies.Add(new ImagePointF((float)(endPoint2.PointF.X + extX), (float)(endPoint2.PointF.Y - extY)));
                    verteies.Add(new ImagePointF((float)(endPoint2.PointF.X - extX), (float)(endPoint2.PointF.Y + extY)));
                }
            }
            else
            {
                if (disX >= 0.0)
                {
                    verteies.Add(new ImagePointF((float)(endPoint1.PointF.X - extX), (float)(endPoint1.PointF.Y + extY)));
                    verteies.Add(new ImagePointF((float)(endPoint1.PointF.X + extX), (float)(endPoint1.PointF.Y - extY)));
                    verteies.Add(new ImagePointF((float)(endPoint2.PointF.X + extX), (float)(endPoint2.PointF.Y - extY)));
                    verteies.Add(new ImagePointF((float)(endPoint2.PointF.X - extX), (float)(endPoint2.PointF.Y + extY)));
                }
                else if (disX <= 0.0)
                {
                    verteies.Add(new ImagePointF((float)(endPoint1.PointF.X - extX), (float)(endPoint1.PointF.Y - extY)));
                    verteies.Add(new ImagePointF((float)(endPoint1.PointF.X + extX), (float)(endPoint1.PointF.Y + extY)));
                    verteies.Add(new ImagePointF((float)(endPoint2.PointF.X + extX), (float)(endPoint2.PointF.Y + extY)));
                    verteies.Add(new ImagePointF((float)(endPoint2.PointF.X - extX), (float)(endPoint2.PointF.Y - extY)));
                }
            }
            return verteies;
        }

        /// <summary>
        /// Draw the grab handles onto the image.
        /// </summary>
        public void DrawGrabHandles(DicomViewGDI view, Graphics g) {
            // Checked here as well as in DrawTo because this method is public and can be called
            // directly.
            if (SelectedFlag == (int)GrabHandleInfo.GrabHandleNames.None) {
                return;
            }
            using (Pen drawingPen = new Pen(ForeColor, m_LineWidth)) {
                foreach (var info in m_GrabHandles) {
                    Rectangle r = GrabRect(view, info).Rectangle;
                    // Inset alignment keeps the stroke within the handle square.
                    drawingPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                    g.DrawRectangle(drawingPen, r.X, r.Y, r.Width, r.Height);
                }
            }
        }

        public override void Update(DicomViewGDI view) {
            base.Update(view);
            // Rebuilding after the base update lets handle positions follow any geometry the
            // update changed.
            UpdateGrabHandles(view);
        }

        protected void UpdateGrabHandles(DicomViewGDI view) {
            // Handles are always cleared first, so an unselected annotation ends with none.
            ClearGrabHandles(view);
            if (SelectedFlag == (int)GrabHandleInfo.GrabHandleNames.None) {
                return;
            }
            AddGrabHandles(view);
        }

        /// <summary>
        /// Hook for subclasses to add handles for the current geometry; it is called only while
        /// SelectedFlag is not None.
        /// </summary>
        protected virtual void AddGrabHandles(DicomViewGDI view) {
            // Nothing
        }

        protected float DistanceBetweenPoints(PointF p1, PointF p2) {
            double diffX = p1.X - p2.X;
            double diffY = p1.Y - p2.Y;
            // Euclidean distance: (0,0) and (3,4) give 5.
            double dist = Math.Sqrt(Math.Pow(diffX, 2) + Math.Pow(diffY, 2));
            return (float)dist;
        }

        public override int Select(DicomViewGDI view, ImagePointF imagePoint) {
            int hit = IsMouseOver(view, imagePoint);
            // An unchanged hit returns early with no repaint. Otherwise the old area is
            // invalidated, the flag and handles change, and the new area is invalidated, so both
            // the old and new appearances get repainted.
            if (SelectedFlag == hit) return SelectedFlag;
            Invalidate(view);
            SelectedFlag = hit;
            UpdateGrabHandles(view);
            Invalidate(view);
            return SelectedFlag;
        }

        public override void Unselect(DicomViewGDI view) {
            // Already unselected means nothing to repaint.
            if (SelectedFlag == (int)GrabHandleInfo.GrabHandleNames.None) {
                return;
            }
            Invalidate(view);
            SelectedFlag = (int)GrabHandleInfo.GrabHandleNames.None;
            UpdateGrabHandles(view);
            Invalidate(view);
        }

        public override int IsMouseOver(DicomViewGDI view, ImagePointF imagePoint) {
            // A hit reported by the base class wins over any handle. Handles are then checked in
            // list order in screen coordinates, and the first square containing the point gives
            // its hit code.
            int baseSelected = base.IsMouseOver(view, imagePoint);
            if (baseSelected != (int)GrabHandleInfo.GrabHandleNames.None) {
                return baseSelected;
            }
            ScreenPointF screenPoint = view.ConvertToScreenCoordinates(imagePoint);
            foreach (var info in m_GrabHandles) {
                ScreenRectangleF rc = GrabRect(view, info);
                if (rc.Contains(screenPoint)) {
                    return info.Hit;
                }
            }
            return (int)GrabHandleInfo.GrabHandleNames.None;
        }

        public override int StartDrag(DicomViewGDI view, ImagePointF imagePoint) {
            base.StartDrag(view, imagePoint);
            // The hit code decides what later Drag calls do, such as Move versus a specific
            // handle.
            DragMouseHit = IsMouseOver(view, imagePoint);
            DragLocation = imagePoint;
            return DragMouseHit;
        }

        public override void DoneDrag(DicomViewGDI view, ImagePointF imagePoint) {
            // With the hit back at None, a Drag that arrives without a new StartDrag does not
            // match Move.
            DragMouseHit = (int)GrabHandleInfo.GrabHandleNames.None;
            DragLocation = new ImagePointF(0, 0);
        }

        protected ImageSizeF ComputeDragDelta(ImagePointF imagePoint) {
            float deltaX = imagePoint.PointF.X - DragLocation.PointF.X;
            float deltaY = imagePoint.PointF.Y - DragLocation.PointF.Y;
            // Advancing the anchor makes successive calls incremental: starting at (10,10), a move
            // to (13,8) returns (3,-2), and a later move to (15,8) returns (2,0).
            DragLocation = imagePoint;
            return new ImageSizeF(deltaX, deltaY);
        }

        /// <summary>
        /// Actual drawing on the view.
        /// </summary>
        public override void DrawTo(DicomViewGDI view, Graphics g) {
            // Handles are drawn after the base content so they sit on top of it.
            base.DrawTo(view, g);
            if (SelectedFlag != (int)GrabHandleInfo.GrabHandleNames.None) {
                DrawGrabHandles(view, g);
            }
        }
    }
}
