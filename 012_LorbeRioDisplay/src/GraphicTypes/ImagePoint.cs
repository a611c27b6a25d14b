/*
 * A point in image pixel coordinates, kept as a distinct type from screen points. It adds an
 * offset taken from an image size, cloning and equality on top of the shared base.
 */
using System.Drawing;

namespace LorbeRio.Display.GraphicTypes
{
    public class ImagePoint : GraphicPoint
    {
        public ImagePoint(Point p) : base(p) {}

        public ImagePoint(int x, int y) : base(x, y) {}

        public void Offset(ImageSize offset)
        {
            Offset(offset.Size.Width, offset.Size.Height);
        }

        /// <summary>
        /// Returns a new ImagePoint with the same coordinates, so changes to the clone leave this
        /// one unchanged.
        /// </summary>
        public ImagePoint Clone()
        {
            Point p = Point;
            return new ImagePoint(p.X,Point.Y);
        }

        public bool IsSame(ImagePoint r)
        {
            return (Compare(r));
        }
    }
}
