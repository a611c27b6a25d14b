/*
 * Image-space rectangle that wraps GraphicRectangle with ImagePoint- and ImageSize-typed accessors
 * and forwards geometry operations to the base rectangle.
 */
using System;
using System.Drawing;

namespace LorbeRio.Display.GraphicTypes
{
    public class ImageRectangle : GraphicRectangle
    {
        public ImagePoint Location
        {
            get { return new ImagePoint(Rectangle.Location); }
            set { Location(value.Point.X, value.Point.Y); }
        }

        public ImageSize Size
        {
            get { return new ImageSize(Rectangle.Size); }
            set { Size(value.Size.Width, value.Size.Height); }
        }

        public ImageRectangle(Rectangle p) : base(p)
        {
        }

        public ImageRectangle(ImagePoint location, ImageSize size) : base(location.Point, size.Size)
        {
        }

        public ImageRectangle(int x, int y, int w, int h) : base(x, y, w, h)
        {
        }

        public ImageRectangle(double x, double y, double w, double h) : base(x, y, w, h)
        {
        }

        public ImageRectangle(RectangleF rect) : base(rect)
        {
        }

        public bool Contains(ImagePoint imagePoint)
        {
            // System.Drawing.Rectangle.Contains includes the left and top edges but excludes the
            // right and bottom ones.
            return (Rectangle.Contains(imagePoint.Point));
        }

        public Rectangle Intersection(ImageRectangle imageRect)
        {
            // Intersects a clone, so this rectangle is left unchanged; with no overlap the result
            // is an empty rectangle.
            var rect = Clone().Rectangle;
            rect.Intersect(imageRect.Rectangle);
            return rect;
        }

        public ImagePoint Center()
        {
            // Wraps the base class's centre as an image-space point.
            return new ImagePoint(base.Center());
        }

        public void Offset(ImageSize offset)
        {
            Offset(offset.Size.Width, offset.Size.Height);
        }

        public void Inflate(ImageSize size)
        {
            Inflate(size.Size.Width, size.Size.Height);
        }

        public void SetLocation(ImagePoint imagePoint)
        {
            Location(imagePoint.Point.X, imagePoint.Point.Y);
        }

        public ImageRectangle Clone()
        {
            // Builds the copy from the integer Rectangle, so it carries whole-unit coordinates.
            var rect = Rectangle;
            return new ImageRectangle(rect.X, Rectangle.Y, Rectangle.Width, Rectangle.Height);
        }

        public bool IsSame(ImageRectangle r)
        {
            return (Compare(r));
        }
    }
}
