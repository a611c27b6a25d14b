/*
 * Wraps a System.Drawing.Point as a mutable integer point that the image and screen point types
 * derive from. Only subclasses can construct it, and they reach the equality check through the
 * protected Compare.
 */
using System.Drawing;

namespace LorbeRio.Display.GraphicTypes
{
    public class GraphicPoint
    {
        private Point m_Point;

        public Point Point
        {
            get { return m_Point; }
            set { m_Point = value; }
        }

        public int X
        {
            get { return m_Point.X; }
        }

        public int Y
        {
            get { return m_Point.Y; }
        }

        protected GraphicPoint(Point p)
        {
            m_Point = p;
        }

        protected GraphicPoint(int x, int y)
        {
            m_Point = new Point(x, y);
        }

        /// <summary>
        /// Point is a value type, so the shift is applied by building a new Point and storing it in
        /// the field.
        /// </summary>
        public void Offset(int x, int y)
        {
            m_Point = new Point(m_Point.X + x, m_Point.Y + y);
        }

        public override string ToString()
        {
            return m_Point.ToString();
        }

        /// <summary>
        /// Equal only when both X and Y match; r must not be null.
        /// </summary>
        protected bool Compare(GraphicPoint r)
        {
            if (r.X != X)
                return false;
            if (r.Y != Y)
                return false;
            return true;
        }
    }
}
