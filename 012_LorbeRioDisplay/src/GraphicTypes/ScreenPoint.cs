/*
 * A point in screen coordinates, kept as a distinct type from image points. It adds an offset
 * taken from a screen size, cloning and equality on top of the shared base.
 */
using System.Drawing;

namespace LorbeRio.Display.GraphicTypes
{
    public class ScreenPoint : GraphicPoint
    {
        public ScreenPoint(Point p) : base(p) {}

        public ScreenPoint(int x, int y) : base(x, y) {}

        public void Offset(ScreenSize offset)
        {
            Offset(offset.Size.Width, offset.Size.Height);
        }

        /// <summary>
        /// Returns a new independent ScreenPoint with the same coordinates.
        /// </summary>
        public ScreenPoint Clone()
        {
            Point p = Point;
            return new ScreenPoint(p.X,Point.Y);
        }

        public bool IsSame(ScreenPoint r)
        {
            return (Compare(r));
        }

    }
}
