/*
 * Draws, hit-tests and invalidates a region annotation whose shape is the m_Drawing path, held in
 * image coordinates. Each method first calls the ROIAnnotation base and then works on the path.
 * DrawTo strokes the path after converting it to screen coordinates, IsMouseOver tests the image
 * point against its interior, and Update empties it.
 */
using LorbeRio.Display.GraphicTypes;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LorbeRio.Display.Annotations
{
	public class GraphicsPathAnnotation : ROIAnnotation
	{
		/////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name"></param>
		/////////////////////////////////////////////////////////////////////////////////////////
		protected GraphicsPathAnnotation(string name)
			: base(name)
		{
		}

		public override void DrawTo(DicomViewGDI view, Graphics g)
		{
			base.DrawTo(view, g);

			// Inset alignment draws the stroke inside the edges of closed figures instead of
			// centring it on them.
			using (Pen pen = new Pen(ForeColor, m_LineWidth))
			{
				pen.Alignment = PenAlignment.Inset;

				ScreenGraphicsPath screenShape = view.ConvertToScreenCoordinates(m_Drawing);
				g.DrawPath(pen, screenShape.Path );
			}
		}

		public override void Invalidate(DicomViewGDI view)
		{
			base.Invalidate(view);

			view.Invalidate( m_Drawing );
			InvalidateGrabHandles(view);
		}

		/////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// </summary>
		/// <param name="view"></param>
		/// <param name="imagePoint">the imagepoint location to check</param>
		/// <returns></returns>
		/////////////////////////////////////////////////////////////////////////////////////////
		public override int IsMouseOver(DicomViewGDI view, ImagePointF imagePoint)
		{
			int selectedFlag = base.IsMouseOver(view, imagePoint);

			if (selectedFlag != MouseHit.Nowhere)
			{
				return selectedFlag;
			}

			// IsVisible tests the filled interior, so any point enclosed by the path counts as
			// inside, not only points on the outline.
			if (m_Drawing.Path.IsVisible(imagePoint.PointF))
			{
				return MouseHit.HitInside;
			}
			else
			{
				return MouseHit.Nowhere;
			}
		}

		public override void Update(DicomViewGDI view)
		{
			base.Update(view);

            m_Drawing.Path.Reset();
		}
	}
}
