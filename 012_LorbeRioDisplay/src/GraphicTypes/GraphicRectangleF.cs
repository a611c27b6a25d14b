/*
 * Wraps a RectangleF, exposing read-only edges and protected mutators that subclasses republish
 * with typed arguments. The mutators take doubles and cast them to float when they rebuild the
 * stored rectangle. Both the Rectangle property and MakeIntegral round outward (floor on left and
 * top, ceiling on right and bottom), so the integer box always covers the float one.
 */
using System;
using System.Drawing;

namespace LorbeRio.Display.GraphicTypes
{
	/// <summary>
	/// Summary description for GraphicRectangleF.
	/// </summary>
	public class GraphicRectangleF
	{
		private RectangleF m_RectangleF;
		public float Left			{ get { return m_RectangleF.Left; } }
		public float Right			{ get { return m_RectangleF.Right; } }
		public float Top			{ get { return m_RectangleF.Top; } }
		public float Bottom			{ get { return m_RectangleF.Bottom; } }
		public float Width			{ get { return m_RectangleF.Width; } }
		public float Height			{ get { return m_RectangleF.Height; } }
		public RectangleF RectangleF	{ get { return m_RectangleF; } }

		/// <summary>
		/// Outward rounding example: Left 1.2 and Right 3.5 give left 1 and right 4, so the width
		/// is 3.
		/// </summary>
		public Rectangle Rectangle 
		{
			get
			{
				int left   = (int)Math.Floor(m_RectangleF.Left);
				int top    = (int)Math.Floor(m_RectangleF.Top);
				int right  = (int)Math.Ceiling(m_RectangleF.Right);
				int bottom = (int)Math.Ceiling(m_RectangleF.Bottom);
				return new Rectangle(left, top, right - left, bottom - top);
			}
		}



		protected GraphicRectangleF(RectangleF p)
		{
			m_RectangleF = p;
		}
		protected GraphicRectangleF(PointF location, SizeF size)
		{
			m_RectangleF = new RectangleF(location, size);
		}
		protected GraphicRectangleF(float x, float y, float w, float h)
		{
			m_RectangleF = new RectangleF(x, y, w, h);
		}






		/// <summary>
		/// Midpoint of the rectangle, computed from left/top plus half the width/height.
		/// </summary>
		protected PointF Center()
		{
			return new PointF((float)(m_RectangleF.Left + m_RectangleF.Width / 2), (float)(m_RectangleF.Top + m_RectangleF.Height / 2));
		}
		/// <summary>
		/// Moves by (x, y) and keeps the size.
		/// </summary>
		protected void Offset(double x, double y)
		{
			m_RectangleF = new RectangleF((float)(m_RectangleF.X + x), (float)(m_RectangleF.Y + y), m_RectangleF.Width, m_RectangleF.Height);
		}
		/// <summary>
		/// Replaces only the location of the stored struct; the size is kept.
		/// </summary>
		protected void Location(double x, double y)
		{
			m_RectangleF.Location = new PointF((float)x, (float)y);
		}
		protected void Size(double x, double y)
		{
			m_RectangleF.Size = new SizeF((float)x, (float)y);
		}
		/// <summary>
		/// Grows by width on the left and right and by height on the top and bottom, so the total
		/// width grows by 2*width; negative values shrink it.
		/// </summary>
		protected void Inflate(double width, double height)
		{
			m_RectangleF = new RectangleF((float)(m_RectangleF.X - width), (float)(m_RectangleF.Y - height), (float)(m_RectangleF.Width + 2*width), (float)(m_RectangleF.Height + 2*height));
		}
		/// <summary>
		/// Applies the same outward rounding as the Rectangle property, but stores the result back
		/// as floats.
		/// </summary>
		public void MakeIntegral()
		{
			int left   = (int)Math.Floor(m_RectangleF.Left);
			int top    = (int)Math.Floor(m_RectangleF.Top);
			int right  = (int)Math.Ceiling(m_RectangleF.Right);
			int bottom = (int)Math.Ceiling(m_RectangleF.Bottom);
			m_RectangleF = new RectangleF((float)left, (float)top, (float)(right - left), (float)(bottom - top));
		}
		/// <summary>
		/// Scales about the origin, not the centre, so the position moves too: (10,10,4,4) at 2.0
		/// becomes (20,20,8,8).
		/// </summary>
		public void Scale(double magnification)
		{
			m_RectangleF = new RectangleF((float)(m_RectangleF.Left * magnification),  (float)(m_RectangleF.Top * magnification),  (float)(m_RectangleF.Width * magnification),  (float)(m_RectangleF.Height * magnification));
		}

		public override string ToString()
		{
			return m_RectangleF.ToString();
		}
		/// <summary>
		/// Exact float equality on all four edges; equal edges imply equal width and height.
		/// </summary>
		protected bool Compare(GraphicRectangleF r)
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
