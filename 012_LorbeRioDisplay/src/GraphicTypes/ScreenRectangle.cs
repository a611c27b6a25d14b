/*
 * A rectangle in screen coordinates. It wraps the protected base helpers in typed ScreenPoint and
 * ScreenSize members. Its getters return new wrapper objects, so changing a returned point or size
 * does not move the rectangle; the setters must be used instead.
 */
using System;
using System.Drawing;

namespace LorbeRio.Display.GraphicTypes
{
    public class ScreenRectangle : GraphicRectangle
    {
        public ScreenPoint Location
        {
            get { return new ScreenPoint(Rectangle.Location); }
            // Inside the class, this call resolves to the base method Location(int, int), not to
            // this property.
            set { Location(value.Point.X, value.Point.Y); }
        }

        public ScreenSize Size
        {
            get { return new ScreenSize(Rectangle.Size); }
            set { Size(value.Size.Width, value.Size.Height); }
        }

        public ScreenRectangle(Rectangle p) : base(p) {}

        public ScreenRectangle(ScreenPoint location, ScreenSize size) : base(location.Point, size.Size) {}

        public ScreenRectangle(int x, int y, int w, int h) : base(x, y, w, h) { }
        public ScreenRectangle(double x, double y, double w, double h) : base(x, y, w, h) { }

        public ScreenRectangle(RectangleF rect) : base(rect) {}

        /// <summary>
        /// Rectangle.Contains excludes the right and bottom edges, so a point at x equal to Right
        /// is outside.
        /// </summary>
        public bool Contains(ScreenPoint screenPoint)
        {
            return (Rectangle.Contains(screenPoint.Point));
        }

        /// <summary>
        /// Works on a clone so this rectangle is unchanged. When the two rectangles do not overlap,
        /// Intersect leaves an empty rectangle.
        /// </summary>
        public Rectangle Intersection(ScreenRectangle screenRect)
        {
            Rectangle res = Clone().Rectangle;
            res.Intersect(screenRect.Rectangle);
            return (res);
        }

        public void Offset(ScreenSize offset)
        {
            Offset(offset.Size.Width, offset.Size.Height);
        }

        public void Inflate(ScreenSize size)
        {
            Inflate(size.Size.Width, size.Size.Height);
        }

        /// <summary>
        /// Hides the protected base Center and wraps its rounded-down result as a ScreenPoint.
        /// </summary>
        public ScreenPoint Center()
        {
            return (new ScreenPoint(base.Center()));
        }

        public ScreenRectangle Clone()
        {
            Rectangle r = Rectangle;
            return (new ScreenRectangle(r.X, Rectangle.Y, Rectangle.Width, Rectangle.Height));
        }

        public bool IsSame(ScreenRectangle r)
        {
            return (Compare(r));
        }
    }
}
