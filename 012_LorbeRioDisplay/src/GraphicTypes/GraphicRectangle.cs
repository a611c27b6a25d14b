/*
 * Wraps an integer Rectangle as the base for typed rectangles. Subclasses build it from integer,
 * double or RectangleF values. The protected helpers move, resize, inflate or center it, always by
 * replacing or editing the single stored Rectangle. Fractional input is widened outward so the
 * integer rectangle covers it. Scale and the edge getters are public; most other operations are
 * exposed only through subclasses.
 */
using System;
using System.Drawing;

namespace LorbeRio.Display.GraphicTypes
{
    public class GraphicRectangle
    {
        private Rectangle m_Rectangle;

        public int Left
        {
            get { return m_Rectangle.Left; }
        }

        public int Right
        {
            get { return m_Rectangle.Right; }
        }

        public int Top
        {
            get { return m_Rectangle.Top; }
        }

        public int Bottom
        {
            get { return m_Rectangle.Bottom; }
        }

        public int Width
        {
            get { return m_Rectangle.Width; }
        }

        public int Height
        {
            get { return m_Rectangle.Height; }
        }

        public Rectangle Rectangle
        {
            get { return m_Rectangle; }
        }

        protected GraphicRectangle(Rectangle p)
        {
            m_Rectangle = p;
        }

        protected GraphicRectangle(Point location, Size size)
        {
            m_Rectangle = new Rectangle(location, size);
        }

        protected GraphicRectangle(int x, int y, int w, int h)
        {
            m_Rectangle = new Rectangle(x, y, w, h);
        }

        protected Point Center()
        {
            // Integer division rounds the half sizes down: (10, 20, 5, 7) gives center (12, 23).
            return new Point(m_Rectangle.Left + m_Rectangle.Width / 2, m_Rectangle.Top + m_Rectangle.Height / 2);
        }

        protected void Offset(int x, int y)
        {
            m_Rectangle =
                new Rectangle(m_Rectangle.X + x, m_Rectangle.Y + y, m_Rectangle.Width, m_Rectangle.Height);
        }
        /// <summary>
        /// Floors the near edges and ceils the far edges so every fractional pixel is covered: x
        /// 1.5 with width 2.2 gives x0 1 and x1 ceil(3.7) = 4, so width 3.
        /// </summary>
        protected GraphicRectangle(double x, double y, double w,double h)
        {
            int x0 = (int)Math.Floor(x);
            int y0 = (int)Math.Floor(y);
            int x1 = (int)Math.Ceiling(x + w);
            int y1 = (int)Math.Ceiling(y + h);
            m_Rectangle = new Rectangle(x0, y0, x1 - x0, y1 - y0);
        }

        /// <summary>
        /// Routes through the double constructor, so a RectangleF also gets the outward rounding.
        /// </summary>
        protected GraphicRectangle(RectangleF rect)
            : this(rect.Left, rect.Top, rect.Width, rect.Height)
        {
        }

        /// <summary>
        /// Edits the stored struct in place, which works because the field itself is assigned, not
        /// a copy.
        /// </summary>
        protected void Location(int x, int y)
        {
            m_Rectangle.Location = new Point(x, y);
        }

        protected void Size(int x, int y)
        {
            m_Rectangle.Size = new Size(x, y);
        }

        /// <summary>
        /// Grows by the amounts on every side: a 10 by 10 rectangle inflated by (2, 3) becomes 14
        /// by 16 and moves up-left by (2, 3).
        /// </summary>
        protected void Inflate(int width, int height)
        {
            m_Rectangle = new Rectangle(m_Rectangle.X - width, m_Rectangle.Y - height,
                m_Rectangle.Width + 2 * width, m_Rectangle.Height + 2 * height);
        }

        public override string ToString()
        {
            return m_Rectangle.ToString();
        }

        /// <summary>
        /// Each value is scaled and truncated on its own, so the right edge is not derived from the
        /// scaled left: (3, 3, 3, 3) at 0.5 becomes (1, 1, 1, 1).
        /// </summary>
        public void Scale(double magnification)
        {
            m_Rectangle = new Rectangle((int) (m_Rectangle.Left*magnification),
                (int) (m_Rectangle.Top*magnification),
                (int) (m_Rectangle.Width*magnification),
                (int) (m_Rectangle.Height*magnification));
        }
        /// <summary>
        /// Equal when all four edges match.
        /// </summary>
        protected bool Compare(GraphicRectangle r)
        {
            if (r.Left != Left)
                return false;
            if (r.Right != Right)
                return false;
            if (r.Top != Top)
                return false;
            if (r.Bottom != Bottom)
                return false;
            return true;
        }
    }
}
