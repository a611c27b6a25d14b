/*
 * Wraps a System.Drawing SizeF in typed size classes so that screen and image sizes are kept apart
 * by type, and adds a screen rectangle built on GraphicRectangleF. GraphicSizeF holds the float
 * size, offers an integer Size rounded up, and changes it in place through Inflate and Magnify.
 * ScreenRectangleF hands out its location, size and centre as screen-typed values and passes
 * offset, inflate and comparison on to its base.
 */
using System;
using System.Drawing;

namespace LorbeRio.Display.GraphicTypes
{
	public class GraphicSizeF
	{
		protected SizeF m_SizeF;
		public SizeF SizeF
		{
			get
			{
				return m_SizeF;
			}
			set
			{
                m_SizeF = value;
			}
		}

		/// <summary>
		/// Each dimension rounds up, so 2.1 x 3.0 becomes 3 x 3 and -2.5 becomes -2; a positive
		/// size is never made smaller.
		/// </summary>
		public Size Size
		{
			get
			{
				return new Size(
					(int)Math.Ceiling(m_SizeF.Width),
					(int)Math.Ceiling(m_SizeF.Height));
			}
		}

		public float Width
		{
			get
			{
				return m_SizeF.Width;
			}
		}

		public float Height
		{
			get
			{
				return m_SizeF.Height;
			}
		}

        protected GraphicSizeF(Size size) : this(new SizeF(size.Width, size.Height))
        {
        }

		protected GraphicSizeF(SizeF size)
		{
			m_SizeF = size;
		}

		public GraphicSizeF(float width, float height) : this(new SizeF(width, height))
		{
		}

		/// <summary>
		/// Doubles are narrowed to float, so any precision beyond float is lost.
		/// </summary>
		public GraphicSizeF(double width, double height) : this((float)width, (float)height)
		{
		}

		/// <summary>
		/// Adds the other size one dimension at a time; negative deltas shrink it.
		/// </summary>
		public void Inflate(ImageSizeF deltaSize) 
		{
			m_SizeF = new SizeF(
				m_SizeF.Width + deltaSize.m_SizeF.Width,
				m_SizeF.Height + deltaSize.m_SizeF.Height);
		}

		public void Magnify(double magnification)
		{
            // Scales both dimensions by one factor, so 10 x 4 magnified by 1.5 becomes 15 x 6.
            m_SizeF = new SizeF((float)(m_SizeF.Width * magnification), (float)(m_SizeF.Height * magnification));
        }

		public override string ToString()
		{
			return m_SizeF.ToString();
		}


		/// <summary>
		/// Exact float equality on width and height, with no tolerance.
		/// </summary>
		protected bool Compare(GraphicSizeF r)
		{
			if (r.Width != Width)
			{
				return false;
			}
			if (r.Height != Height)
			{
				return false;
			}

			return true;
		}
	}

    /////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// A SizeF that is associated with a Screen image and can be used with Screen classes
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////////////////
    public class ScreenSizeF : GraphicSizeF
    {
        public ScreenSizeF(SizeF size) : base(size)
        {
        }

        public ScreenSizeF(Size size) : base(size)
        {
        }

        public ScreenSizeF(float width, float height) : base(new SizeF(width, height))
        {
        }

        public ScreenSizeF(double width, double height) : base((float)width, (float)height)
        {
        }
    }


	/////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// A RectangleF that is associated with a Screen image and can be used with Screen classes
	/// </summary>
	/////////////////////////////////////////////////////////////////////////////////////////
	public class ScreenRectangleF : GraphicRectangleF
	{
		public ScreenPointF Location
		{
			get
			{
				return new ScreenPointF(RectangleF.Location);
			}
			set
			{
                Location(value.PointF.X, value.PointF.Y);
			}
		}

		public ScreenSizeF Size
		{
			get
			{
				return new ScreenSizeF(RectangleF.Size);
			}
			set
			{
                Size(value.SizeF.Width, value.SizeF.Height);
			}
		}

		public ScreenRectangleF(RectangleF p) : base(p)
		{
		}

		public ScreenRectangleF(ScreenPointF location, ScreenSizeF size) : base(location.PointF, size.SizeF)
		{
		}

		public ScreenRectangleF(float x, float y, float w, float h) : base(x, y, w, h)
		{
		}

		public ScreenRectangleF(double x, double y, double w, double h) : this((float)x, (float)y, (float)w, (float)h)
		{
		}

		public bool Contains(ScreenPointF screenPoint)
		{
			// Tests the integer Rectangle against the integer Point, not the float values.
			return Rectangle.Contains(screenPoint.Point);
		}

		public Rectangle Intersection(ScreenRectangleF screenRect)
		{
			Rectangle r = Rectangle;
			// Rectangle.Intersect leaves an empty rectangle when the two do not overlap.
			r.Intersect(screenRect.Rectangle);
			return r;
		}

		public ScreenPointF Center()
		{
			return new ScreenPointF(base.Center());
		}

		public void Offset(ScreenSizeF offset)
		{
			Offset(offset.SizeF.Width, offset.SizeF.Height);
		}

		public void Inflate(ScreenSizeF size)
		{
			Inflate(size.SizeF.Width, size.SizeF.Height);
		}

		public ScreenRectangleF Clone()
		{
			RectangleF r = RectangleF;
			// Builds a new instance from the current values, so later changes to either rectangle
			// do not affect the other.
			return new ScreenRectangleF(r.X, RectangleF.Y, RectangleF.Width, RectangleF.Height);
		}

		public bool IsSame(ScreenRectangleF r)
		{
			return Compare(r);
		}
	}

	/////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// A SizeF that is associated with a GraphicsShape and is in logical coordinate system
	/// </summary>
	/////////////////////////////////////////////////////////////////////////////////////////
	public class ImageSizeF : GraphicSizeF
	{
		public ImageSizeF(SizeF size) : base(size)
		{
		}

		public ImageSizeF(float width, float height) : base(new SizeF(width, height))
		{
		}

		public ImageSizeF(double width, double height) : base((float)width, (float)height)
		{
		}
	}
}
