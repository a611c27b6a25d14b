/*
 * Wraps a System.Drawing.Size with read-only width and height accessors, in-place growth and
 * scaling, and a width-and-height comparison; ImageSize adds no members and only marks a size as
 * being in image terms.
 */
namespace LorbeRio.Display.GraphicTypes
{
	public class GraphicSize
	{
		protected System.Drawing.Size m_Size;
		public System.Drawing.Size Size { get { return m_Size; } set { m_Size = value; } }
		public int Width { get { return m_Size.Width; } }
		public int Height { get { return m_Size.Height; } }

		protected GraphicSize(System.Drawing.Size size)
		{
			m_Size = size;
		}

		public GraphicSize(int width, int height) : this(new System.Drawing.Size(width, height))
		{
		}

		/// <summary>
		/// Adds each component on its own, and negative deltas shrink the size: 100x50 inflated by
		/// 10x-5 becomes 110x45.
		/// </summary>
		public void Inflate(ImageSize deltaSize)
		{
			m_Size = new System.Drawing.Size(m_Size.Width + deltaSize.m_Size.Width, m_Size.Height + deltaSize.m_Size.Height);
		}

		public void Magnify(double magnification)
		{
			// The int cast truncates toward zero, so 101x51 magnified by 0.5 becomes 50x25, not
			// 51x26.
			m_Size = new System.Drawing.Size((int)(m_Size.Width * magnification), (int)(m_Size.Height * magnification));
		}

		public override string ToString()
		{
			return (m_Size.ToString());
		}

		protected bool Compare(GraphicSize r)
		{
			if (r.Width != Width) return false;
			if (r.Height != Height) return false;

			return true;
		}
	}

	public class ImageSize : GraphicSize
	{
		public ImageSize(System.Drawing.Size size) : base(size) {}
		public ImageSize(int width, int height) : base(new System.Drawing.Size(width, height)) {}
	}
}
