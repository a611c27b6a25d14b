/*
 * Represents a floating-point point in image space on top of GraphicPointF, adding overloads that
 * take image-typed sizes and points and pass their components to the base offset, distance and
 * comparison logic.
 */
using LorbeRio.Display.CLib;

namespace LorbeRio.Display.GraphicTypes
{
    public class ImagePointF : GraphicPointF
    {
        public ImagePointF(System.Drawing.PointF p) : base(p)
        {
        }

        public ImagePointF(float x, float y) : base(x, y)
        {
        }

        public ImagePointF(double x, double y) : base(x, y)
        {
        }

        public void Offset(ImageSizeF offset)
        {
            // Shifts X by the size's width and Y by its height.
            Offset(offset.SizeF.Width, offset.SizeF.Height);
        }

        public ImagePointF Clone()
        {
            System.Drawing.PointF point = PointF;
            // Returns a new, separate instance, so later offsets on the copy leave this point
            // unchanged.
            return new ImagePointF(point.X, PointF.Y);
        }

        public double Distance(ImagePointF pt)
        {
            return Distance(pt.X, pt.Y);
        }

        public bool IsSame(ImagePointF r)
        {
            return Compare(r);
        }
    }
}
