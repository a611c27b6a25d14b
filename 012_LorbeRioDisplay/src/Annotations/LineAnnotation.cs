/*
 * Models a selectable straight line between ImagePoint1 and ImagePoint2 that can be drawn,
 * hit-tested and reshaped by dragging either end. The two endpoints become grab handles coded
 * HitTopLeft and HitBottomRight, and Drag switches on those same codes to decide which end to
 * move. A border outline is computed on demand and cached until an endpoint changes.
 */
using LorbeRio.Display.GraphicTypes;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LorbeRio.Display.Annotations
{
	public class LineAnnotation : TwoPointSelectableAnnotation
	{
		/////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name"></param>
		/////////////////////////////////////////////////////////////////////////////////////////
		public LineAnnotation(string name)
			: base(name)
		{
			IsSelectable = true;
		}

		/// <summary>
		/// Cached result of DrawingAnnotation.LineBorder; null means it is rebuilt on the next
		/// Outline read.
		/// </summary>
		private List<ImagePointF> m_Outline;
		public List<ImagePointF> Outline
		{
			get { 
				if (m_Outline == null)
				{
					m_Outline = DrawingAnnotation.LineBorder(ImagePoint1, ImagePoint2);
				}
				return m_Outline; 
			}
		}

		public override ImagePointF ImagePoint1
		{
			get
			{
				return base.ImagePoint1;
			}
			set
			{
				base.ImagePoint1 = value;
				// Drop the cached outline so it is rebuilt around the new endpoint.
				m_Outline = null;
			}
		}

		public override ImagePointF ImagePoint2
		{
			get
			{
				return base.ImagePoint2;
			}
			set
			{
				base.ImagePoint2 = value;
				m_Outline = null;
			}
		}

		public override void DrawTo(DicomViewGDI view, Graphics g)
		{
			base.DrawTo(view, g);

			// The Graphics is shared with other drawing, so its smoothing mode is restored in
			// finally even if drawing throws.
			SmoothingMode saveSmoothingMode = g.SmoothingMode;
			try
			{
				g.SmoothingMode = _smootingMode;

				using (Pen pen = new Pen(ForeColor, m_LineWidth))
				{
					pen.Alignment = PenAlignment.Inset;
					g.DrawLine(pen, GetScreenPoint1(view).Point, GetScreenPoint2(view).Point);

					if (SelectedFlag!=MouseHit.Nowhere)
					{
						DrawGrabHandles(view, g);
					}
				}
			}
			finally
			{
				g.SmoothingMode = saveSmoothingMode;
			}
		}

		public override int IsMouseOver(DicomViewGDI view, ImagePointF imagePoint)
		{
			// A non-Nowhere result from the base takes precedence over the test on the line
			// itself.
			int selectedFlag = base.IsMouseOver(view, imagePoint);

			if (selectedFlag!=MouseHit.Nowhere)
			{
				return selectedFlag;
			}
			else if (PointOnLine(imagePoint, ImagePoint1, ImagePoint2))
			{
				return MouseHit.HitInside;
			}

			return MouseHit.Nowhere;
		}

		protected override void AddGrabHandles(DicomViewGDI view)
		{
			base.AddGrabHandles(view);

			AddGrabHandle(new GrabHandleInfo(MouseHit.HitTopLeft, ImagePoint1));
			AddGrabHandle(new GrabHandleInfo(MouseHit.HitBottomRight, ImagePoint2));
		}

		public override void Update(DicomViewGDI view)
		{
			base.Update(view);
		}

		public override void Drag(DicomViewGDI view, ImagePointF imagePoint)
		{
			switch (DragMouseHit)
			{
				case MouseHit.HitTopLeft:
					// Invalidate before moving so the old position is repainted, and again after
					// Update so the new position is.
					Invalidate(view);
					ClearGrabHandles(view);
					ImagePointF newImagePoint1 = ImagePoint1.Clone();
					newImagePoint1.Offset(ComputeDragDelta(imagePoint));
					SetImagePositionPoint1(view, newImagePoint1);
					Update(view);
					Invalidate(view);
					break;

				case MouseHit.HitBottomRight:
					Invalidate(view);
					ClearGrabHandles(view);
					ImagePointF newImagePoint2 = ImagePoint2.Clone();
					newImagePoint2.Offset(ComputeDragDelta(imagePoint));
					SetImagePositionPoint2(view, newImagePoint2);
					Update(view);
					Invalidate(view);
					break;

				default:
					base.Drag(view, imagePoint);
					break;
			}
		}

		public override void Invalidate(DicomViewGDI view)
		{
			// Set before the base call so base.Invalidate works with the current line width.
			m_InvalidateOffset = m_LineWidth;
			base.Invalidate(view);
		}
	}
}
