/*
 * Keeps a circular region of interest in image coordinates as a center and radius, draws it on a
 * DicomViewGDI and measures it through a DicomImageAnalyzer. SetCenter, SetRadius and Drag all
 * follow one order: invalidate the old screen area, change the field, call Update to rebuild the
 * analyzed region, grab handles and label, then invalidate the new area. Outline gives the
 * bounding square that drawing, invalidation and analysis share, and AddGrabHandles and
 * IsMouseOver work from the same center and radius.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using LorbeRio.Display.GraphicTypes;
using LorbeRio.Display.Images;

namespace LorbeRio.Display.Annotations {
	public class CircleAnnotation : ROIAnnotation {
		private ImagePointF m_Center = new ImagePointF( 0, 0 );
		private float m_Radius;

		public CircleAnnotation( string name )
			: base( name ) {
			IsSelectable = true;
		}

		/// <summary>
		/// The label sits 5 image units right of the bounding square, level with its bottom edge;
		/// center (10, 20) with radius 4 gives (19, 24).
		/// </summary>
		public override ImagePointF ROITextLocation( DicomViewGDI view ) {
			return new ImagePointF( m_Center.X + m_Radius + 5, m_Center.Y + m_Radius );
		}

		public override bool Complete( DicomViewGDI view ) {
			base.Complete( view );
			m_TextAnnotation.SetImageLocation( view, ROITextLocation( view ) );
			return true;            // This should ALWAYS return true in this context.
		}

		public override void Update( DicomViewGDI view ) {
			base.Update( view );
			// The analyzer is built on the first Update and stays bound to the image the view held
			// at that moment.
			if( m_DicomImageAnalyzer == null ) {
				m_DicomImageAnalyzer = new DicomImageAnalyzer( view.Image );
			}
			var pixels = new GraphicsPath();
			// The analyzed region is the ellipse inscribed in the bounding square, so it matches
			// the drawn circle.
			pixels.AddEllipse( Outline().Rectangle );
			m_DicomImageAnalyzer.Update( pixels );

			UpdateGrabHandles( view );
			if( m_TextAnnotation != null ) {
				UpdateROIText( view );
			}
		}

		/// <summary>
		/// Center (10, 20) with radius 4 gives left 6, top 16, width and height 8.
		/// </summary>
		private ImageRectangleF Outline() {
			double x = ( double ) ( m_Center.X - m_Radius );
			double y = ( double ) ( m_Center.Y - m_Radius );
			return new ImageRectangleF( x, y, ( double ) ( 2 * m_Radius ), ( double ) ( 2 * m_Radius ) );
		}

		public override void DrawTo( DicomViewGDI view, System.Drawing.Graphics g ) {
			base.DrawTo( view, g );

			// The caller's smoothing mode is restored in the finally block so this setting does
			// not carry over to later drawing on the same Graphics.
			SmoothingMode oldSmoothingMode = g.SmoothingMode;
			try {
				g.SmoothingMode = _smootingMode;
				using( Pen pen = new Pen( base.ForeColor, m_LineWidth ) ) {
					pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;

					ImageRectangleF outlineRectangle = Outline();
					var screenRectangle = view.ConvertToScreenCoordinates( Outline(), true );

					g.DrawEllipse( pen, screenRectangle.RectangleF );
				}
			}
			finally {
				g.SmoothingMode = oldSmoothingMode;
			}
		}

		public override void Invalidate( DicomViewGDI view ) {
			base.Invalidate( view );
			InvalidateGrabHandles( view );
			var rect = view.ConvertToScreenCoordinates( Outline(), true );
			// Enlarging by m_InvalidateOffset makes the repaint cover pixels just outside the
			// outline too.
			rect.Inflate( new ScreenSizeF( m_InvalidateOffset, m_InvalidateOffset ) );
			view.Invalidate( rect );
		}

		public void SetCenter( DicomViewGDI view, ImagePointF center ) {
			// Invalidating before and after the change repaints both the old and the new area;
			// without either call a stale or an unpainted outline remains.
			Invalidate( view );
			m_Center = center;
			Update( view );
			Invalidate( view );
		}
		public void SetCenter( DicomViewGDI view, ScreenPointF center ) {
			SetCenter( view, view.ConvertToImageCoordinates( center ) );
		}

		private void SetRadius( DicomViewGDI view, float radius ) {
			Invalidate( view );
			m_Radius = radius;
			Update( view );
			Invalidate( view );
		}
		public void SetRadius( DicomViewGDI view, ScreenPointF screenPoint ) {
			SetRadius( view, view.ConvertToImageCoordinates( screenPoint ) );
		}
		public void SetRadius( DicomViewGDI view, ImagePointF imagePoint ) {
			// The radius is the straight-line distance from the current center; center (0, 0) and
			// point (3, 4) give 5.
			SetRadius( view, ( float ) GetRadius( imagePoint ) );
		}

		private double GetRadius( ImagePointF imagePoint ) {
			double radiusSquared = Math.Pow( imagePoint.X - m_Center.X, 2 ) + Math.Pow( imagePoint.Y - m_Center.Y, 2 );
			double radius = Math.Sqrt( radiusSquared );
			return radius;
		}

		public override void Drag( DicomViewGDI view, ImagePointF imagePoint ) {
			switch( DragMouseHit ) {
			case MouseHit.HitInside:
				ImageSizeF delta = ComputeDragDelta( imagePoint );
				// A zero move returns before any repaint or analyzer update.
				if( ( delta.Width == ( float ) 0 ) && ( delta.Height == ( float ) 0 ) ) {
					return;
				}

				Invalidate( view );
				m_Center.Offset( delta );
				Update( view );
				Invalidate( view );

				// The label moves by the same delta so it keeps its place beside the circle.
				if( m_TextAnnotation != null ) {
					m_TextAnnotation.Offset( view, delta );
					m_TextAnnotation.CallUpdateGrabHandles( view );
				}
				break;

			case MouseHit.HitTop:
			case MouseHit.HitBottom:
			case MouseHit.HitRight:
			case MouseHit.HitLeft:
			case MouseHit.HitTopLeft:
			case MouseHit.HitTopRight:
			case MouseHit.HitBottomLeft:
			case MouseHit.HitBottomRight:
				// Edge and corner handles only resize: the new radius is the drag point's distance
				// from the center, which stays fixed.
				SetRadius( view, imagePoint );
				break;

			default:
				base.Drag( view, imagePoint );
				break;
			}
		}

		protected override void AddGrabHandles( DicomViewGDI view ) {
			base.AddGrabHandles( view );
			double left = m_Center.X - m_Radius;
			double top = m_Center.Y - m_Radius;
			double right = m_Center.X + m_Radius;
			double bottom = m_Center.Y + m_Radius;

			// Vertical points first
			AddGrabHandle( new GrabHandleInfo( MouseHit.HitTop, new ImagePointF( ( left + right ) / 2, top ) ) );
			AddGrabHandle( new GrabHandleInfo( MouseHit.HitBottom, new ImagePointF( ( left + right ) / 2, bottom ) ) );

			// Horizontal points next
			AddGrabHandle( new GrabHandleInfo( MouseHit.HitLeft, new ImagePointF( left, ( top + bottom ) / 2 ) ) );
			AddGrabHandle( new GrabHandleInfo( MouseHit.HitRight, new ImagePointF( right, ( top + bottom ) / 2 ) ) );

			// Corner handles lie on the circle at 45 degrees, offset by radius times cos 45 on
			// both axes; radius 10 places them about 7.07 units from the center.
			double cosine = Math.Cos( Math.PI / 4 ); /* Pi/4 = 45degree */

			double offset = cosine * m_Radius;
			left = m_Center.X - offset;
			top = m_Center.Y - offset;
			right = m_Center.X + offset;
			bottom = m_Center.Y + offset;

			AddGrabHandle( new GrabHandleInfo( MouseHit.HitTopLeft, new ImagePointF( left, top ) ) );
			AddGrabHandle( new GrabHandleInfo( MouseHit.HitBottomLeft, new ImagePointF( left, bottom ) ) );
			AddGrabHandle( new GrabHandleInfo( MouseHit.HitTopRight, new ImagePointF( right, top ) ) );
			AddGrabHandle( new GrabHandleInfo( MouseHit.HitBottomRight, new ImagePointF( right, bottom ) ) );
		}

		public override int IsMouseOver( DicomViewGDI view, ImagePointF imagePoint ) {
			int result = base.IsMouseOver( view, imagePoint );
			if( result != MouseHit.Nowhere ) {
				return result;
			}

			// Outside the base class hits, only points within 2 image units of the circumference
			// count; with radius 10, distances 8 to 12 hit while the center does not.
			double radius = GetRadius( imagePoint );
			double deltaRadius = Math.Abs( radius - m_Radius );
			if( deltaRadius <= 2 ) {
				return MouseHit.HitInside;
			}
			return MouseHit.Nowhere;
		}
	}
}
