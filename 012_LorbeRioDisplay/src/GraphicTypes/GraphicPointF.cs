/*
 * Wraps a PointF as a mutable floating point base type. Subclasses get constructors from float or
 * double coordinates, plus a distance helper and an equality check.
 */
using System;
using System.Drawing;

namespace LorbeRio.Display.GraphicTypes
{
    public class GraphicPointF
    {
        private PointF m_PointF;

        public PointF PointF
        {
            get { return m_PointF; }
            set { m_PointF = value; }
        }

        public float X
        {
            get { return m_PointF.X; }
        }

        public float Y
        {
            get { return m_PointF.Y; }
        }

        public Point Point
        {
            // The casts truncate toward zero, so (2.9, -1.7) becomes (2, -1) rather than being
            // rounded.
            get { return new Point((int)m_PointF.X, (int)m_PointF.Y); }
        }

        protected GraphicPointF(PointF p)
        {
            m_PointF = p;
        }

        protected GraphicPointF(float x, float y)
        {
            m_PointF = new PointF(x, y);
        }
        protected GraphicPointF(double x, double y)
        {
            // Narrowing to float can lose precision on large or very fine coordinates.
            m_PointF = new PointF((float)x, (float)y);
        }

        public void Offset(float x, float y)
        {
            m_PointF = new PointF(m_PointF.X + x, m_PointF.Y + y);
        }

        public override string ToString()
        {
            return m_PointF.ToString();
        }

        protected double Distance(double x, double y)
        {
            // Euclidean distance from this point to (x, y): the point (3, 4) against (0, 0) gives
            // 5.
            return (Math.Sqrt((Math.Pow(X - x, 2) + (Math.Pow(Y - y, 2)))));
        }

        /// <summary>
        /// Compares the float coordinates for exact equality, with no tolerance.
        /// </summary>
        protected bool Compare(GraphicPointF r)
        {
            if (r.X != X)
                return false;
            if (r.Y != Y)
                return false;
            return true;
        }
    }
}
