/*
 * Rectangle in image coordinates that republishes the base's protected mutators with ImagePointF
 * and ImageSizeF arguments. Its containment and intersection tests use the base's outward-rounded
 * integer Rectangle.
 */
using System;
using System.Drawing;

namespace LorbeRio.Display.GraphicTypes
{
	/// <summary>
	/// Summary description for ImageRectangle.
	/// </summary>
	public class ImageRectangleF: GraphicRectangleF
	{
		public ImagePointF Location	
		{	
			get { return new ImagePointF(RectangleF.Location); }	
			// Forwards to the base method, which replaces the location and keeps the size.
			set { Location(value.PointF.X, value.PointF.Y); }	
		}
		public ImageSizeF Size	
		{	
			get { return new ImageSizeF(RectangleF.Size); }	
			set { Size(value.SizeF.Width, value.SizeF.Height); }	
		}



		public ImageRectangleF(RectangleF p):base(p)
		{
		}
		public ImageRectangleF(ImagePointF location, ImageSizeF size): base(location.PointF, size.SizeF)
		{
		}
		public ImageRectangleF(float x, float y, float w, float h):base(x, y, w, h)
		{
		}
		public ImageRectangleF(double x, double y, double w, double h):this((float)x, (float)y, (float)w, (float)h)
		{
		}


		/// <summary>
		/// Tests against the outward-rounded integer rectangle, so a point slightly outside the
		/// float edge can count as inside.
		/// </summary>
		public bool Contains(ImagePointF imagePoint)
		{
			return Rectangle.Contains(imagePoint.Point);
		}
		/// <summary>
		/// Intersects the two rounded integer rectangles; if they do not overlap,
		/// Rectangle.Intersect yields an empty rectangle.
		/// </summary>
		public Rectangle Intersection(ImageRectangleF imageRect)
		{
			Rectangle intersection = Rectangle;
			intersection.Intersect(imageRect.Rectangle);
			return intersection;
		}






		/// <summary>
		/// Hides the base version so callers get an ImagePointF instead of a PointF.
		/// </summary>
		public new ImagePointF Center()
		{
			return new ImagePointF(base.Center());
		}
		public void Offset(ImageSizeF offset)
		{
			Offset(offset.SizeF.Width, offset.SizeF.Height);
		}
		public void Inflate(ImageSizeF size)
		{
			Inflate(size.SizeF.Width, size.SizeF.Height);
		}

		public void SetLocation(ImagePointF imagePoint)
		{
			Location(imagePoint.PointF.X, imagePoint.PointF.Y);
		}
		/// <summary>
		/// Returns a separate instance with the same float values, so changes to the copy leave
		/// this one alone.
		/// </summary>
		public ImageRectangleF Clone()
		{
			RectangleF rect = RectangleF;
			return new ImageRectangleF(rect.X, RectangleF.Y, RectangleF.Width, RectangleF.Height);
		}
		public bool IsSame(ImageRectangleF r)
		{
			return Compare(r);
		}
	}
}
