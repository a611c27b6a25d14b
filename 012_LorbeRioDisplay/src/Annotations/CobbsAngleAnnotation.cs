/*
 * Measures the angle between two line segments on a view and shows it in degrees on a separate
 * text label. Each line is a nested CobbsLine that holds two image-space endpoints and a cached
 * hit-test outline. The annotation draws the lines in screen space, hit-tests them and offers one
 * grab handle per endpoint. Endpoint changes made through the setters or a drag run Invalidate,
 * then the change, then Update, then Invalidate again, so the old and new areas are repainted and
 * the label text is recomputed. The lines exist only after CreateLine1 and CreateLine2, and the
 * label is created on the first Update that finds both lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Annotations
{
    public class CobbsAngleAnnotation : ROIAnnotation
    {
        public CobbsLine Line1
        {
            get { return m_Line1; }
        }
        /// <summary>
        /// Both lines start null. DrawTo, IsMouseOver, AddGrabHandles and Update each skip or stop
        /// when a line they need is missing.
        /// </summary>
        private CobbsLine m_Line1 = null;

        public CobbsLine Line2
        {
            get { return m_Line2; }
        }
        private CobbsLine m_Line2 = null;

        public CobbsAngleAnnotation(string name)
            : base(name)
        {
            // DrawTo draws grab handles only while SelectedFlag is non-zero.
            IsSelectable = true;
        }

		public override void Dispose()
		{
			base.Dispose();

            // The angle label is disposed here after the base disposal. Clearing the reference
            // makes a second Dispose skip it.
            if (m_TextAnnotation != null)
            {
                m_TextAnnotation.Dispose();
                m_TextAnnotation = null;
            }
		}


        public void CreateLine1()
        {
            // Replaces any earlier line with one whose endpoints are both at image (0,0). With
            // both lines in that state, y1 and y2 are zero and the computed angle is 0.
            m_Line1 = new CobbsLine();
        }

        public void CreateLine2()
        {
            m_Line2 = new CobbsLine();
        }
		public override void DrawTo(DicomViewGDI view, Graphics g)
		{
			base.DrawTo(view, g);

			// The smoothing mode is saved and restored in finally, so the Graphics object leaves
			// this call with its old mode even if drawing throws.
			SmoothingMode saveMode = g.SmoothingMode;
			try
			{
				g.SmoothingMode = _smootingMode;

				using (Pen pen = new Pen(ForeColor, m_LineWidth))
				{
					pen.Alignment = PenAlignment.Inset;

					if (m_Line1 != null)
					{
						// Endpoints are stored in image space and converted to screen space only
						// when drawing.
						g.DrawLine(pen, m_Line1.GetScreenPoint1(view).Point, m_Line1.GetScreenPoint2(view).Point);
					}

					if (m_Line2 != null)
					{
						g.DrawLine(pen, m_Line2.GetScreenPoint1(view).Point, m_Line2.GetScreenPoint2(view).Point);
					}

					if (SelectedFlag != 0)
					{
						DrawGrabHandles(view, g);
					}
				}
			}
			finally
			{
				g.SmoothingMode = saveMode;
			}
		}

        public override int IsMouseOver(DicomViewGDI view, ImagePointF imagePoint)
        {
            // A hit reported by the base wins. Otherwise both lines must exist, and a point inside
            // either line's outline polygon counts as HitInside; 0 means no hit.
            int hit = base.IsMouseOver(view, imagePoint);
            if (hit != 0)
                return hit;

            if (m_Line1 == null)
                return 0;

            if (m_Line2 == null)
                return 0;

            if (PointInPolygon(imagePoint, m_Line1.Outline))
                return MouseHit.HitInside;

            if (PointInPolygon(imagePoint, m_Line2.Outline))
                return MouseHit.HitInside;

            return 0;
        }


		protected override void AddGrabHandles(DicomViewGDI view)
		{
			base.AddGrabHandles(view);

			if (m_Line1 != null)
			{
                // Each existing endpoint gets one handle. The ids are the same HandleHitTestResult
                // values that Drag switches on to move a single endpoint.
                AddGrabHandle(new GrabHandleInfo((int)HandleHitTestResult.Line1Point1,m_Line1.ImagePoint1));
                AddGrabHandle(new GrabHandleInfo((int)HandleHitTestResult.Line1Point2, m_Line1.ImagePoint2));
			}

			if (m_Line2 != null)
			{
                AddGrabHandle(new GrabHandleInfo((int)HandleHitTestResult.Line2Point1, m_Line2.ImagePoint1));
                AddGrabHandle(new GrabHandleInfo((int)HandleHitTestResult.Line2Point2, m_Line2.ImagePoint2));
			}
		}


        private double ComputeAngleBetweenTwoLines(PointF p1Start, PointF p1End, PointF p2Start, PointF p2End)
        {
            double y1 = p1Start.Y - p1End.Y;
            double x1 = p1Start.X - p1End.X;
            double y2 = p2Start.Y - p2End.Y;
            double x2 = p2Start.X - p2End.X;

            if ((y1 == 0) && (y2 == 0))
            {
                // angle is zero - can't take atan(0/0) could be division by zero
                return 0;
            }

            double m1;
            // When one line is horizontal, the other line's dy/dx (the inverse of its dx/dy) is
            // already the tangent of the angle between them.
            if (y1 == 0)
            {
                m1 = 1 / (x2 / y2);
            }
            else if (y2 == 0)
            {
                m1 = 1 / (x1 / y1);
            }
            else
            {
                double m2 = (x1 / y1);
                double m3 = (x2 / y2);
                // A zero dx/dy means that line is vertical, so the other line's dx/dy alone is the
                // tangent of the angle between them.
                if (m2 == 0)
                {
                    m1 = m3;
                }
                else if (m3 == 0)
                {
                    m1 = m2;
                }
                else
                {
                    m1 = (m2 - m3) / (1 + m2 * m3);
                }
            }
            double angle = Math.Atan(m1);
            // Abs removes the sign, so swapping endpoints or swapping the lines gives the same
            // value.
            return Math.Abs(angle);
        }


		/// <summary>
		/// Both lines and the text label must exist when this is called. The label is centred
		/// vertically halfway between the first endpoints of the two lines, in screen space.
		/// </summary>
		public ImagePointF InitialTextLabelPlacement(DicomViewGDI view)
		{
			float placementX = m_Line1.GetScreenPoint1(view).PointF.X;
			float placementY = m_Line1.GetScreenPoint1(view).PointF.Y + (m_Line2.GetScreenPoint1(view).PointF.Y - m_Line1.GetScreenPoint1(view).PointF.Y) / 2;

			ScreenRectangleF screenRectLabel = m_TextAnnotation.TextRectScreen(view);
			m_TextAnnotation.AnchorMarker = false;

			float labelWidth = screenRectLabel.RectangleF.Width;
			float labelHeight = screenRectLabel.RectangleF.Height;


			if (m_Line1.GetScreenPoint1(view).PointF.X < m_Line1.GetScreenPoint2(view).PointF.X)
			{
				// point1 of line 1 is the the left
				placementX += labelWidth/2;
			}
			else
			{
				// point1 of line 1 is the the right
				placementX -= labelWidth/2;
			}

            // The centre point is turned into the label's top-left corner, then converted to image
            // coordinates for SetImageLocation.
            ScreenPointF locationScrn = new ScreenPointF(placementX - labelWidth/2, placementY-labelHeight/2);
			ImagePointF location = view.ConvertToImageCoordinates(locationScrn);

			return location;
		}

		public override void Update(DicomViewGDI view)
		{
            base.Update(view);

            // The label is not created until both lines exist, so an earlier Update does only the
            // base update.
            if (m_Line1 == null)
                return;

            if (m_Line2 == null)
                return;

            double angle = ComputeAngleBetweenTwoLines(m_Line1.ImagePoint1.PointF, m_Line1.ImagePoint2.PointF, m_Line2.ImagePoint1.PointF, m_Line2.ImagePoint2.PointF);

            // Converts radians to degrees, e.g. π/4 × 180 / π = 45.
            double DegreeAngle = angle * 180 / Math.PI;

            if (m_TextAnnotation == null)
            {
                // In constructor, because of overriding, base's and overrideds data not getting initialized, so checking for null
                m_TextAnnotation = new TextAnnotation(string.Format("{0}.Text", Name), true, this);
                m_TextAnnotation.SetTextFontFamily(view, FontFamily.GenericSansSerif);
                m_TextAnnotation.SetTextFontSize(view, 8);
                view.AddAnnotation(m_TextAnnotation);

                // A placeholder text is set first so the label has a rectangle to measure in
                // InitialTextLabelPlacement. Placement happens only when the label is created;
                // later calls change only its text.
                m_TextAnnotation.SetText(view, ".");
                m_TextAnnotation.SetImageLocation(view, InitialTextLabelPlacement(view));
            }

            // Two decimal places, e.g. 45.00. The decimal separator follows the current culture.
            m_TextAnnotation.SetText(view, string.Format("{0}", DegreeAngle.ToString("F2")));
			return;
		}

		public override void Invalidate(DicomViewGDI view)
		{
			m_InvalidateOffset = m_LineWidth;
			base.Invalidate(view);

			if (m_Line1 == null && m_Line2 == null)
				return;

			// Each line also invalidates its own bounding box, grown by 2 screen units, so both
			// segments are repainted.
			if (m_Line1 != null)
				m_Line1.Invalidate(view);

			if (m_Line2 != null)
				m_Line2.Invalidate(view);
		}



		public void SetImagePositionLine1Point1(DicomViewGDI view, ImagePointF location)
		{
			if (location.PointF == m_Line1.ImagePoint1.PointF)
				return;

			// Invalidating before and after the change repaints both the old and the new position.
			// Update in between recomputes the angle text. The other three endpoint setters follow
			// the same sequence.
			Invalidate(view);
			m_Line1.ImagePoint1 = location;
			Update(view);
			Invalidate(view);
		}

		public void SetImagePositionLine1Point2(DicomViewGDI view, ImagePointF location)
		{
			if (location.PointF == m_Line1.ImagePoint2.PointF)
				return;

			Invalidate(view);
			m_Line1.ImagePoint2 = location;
			Update(view);
			Invalidate(view);
		}

		public void SetImagePositionLine2Point1(DicomViewGDI view, ImagePointF location)
		{
			if (location.PointF == m_Line2.ImagePoint1.PointF)
				return;

			Invalidate(view);
			m_Line2.ImagePoint1 = location;
			Update(view);
			Invalidate(view);
		}

		public void SetImagePositionLine2Point2(DicomViewGDI view, ImagePointF location)
		{
			if (location.PointF == m_Line2.ImagePoint2.PointF)
				return;

			Invalidate(view);
			m_Line2.ImagePoint2 = location;
			Update(view);
			Invalidate(view);

		}

		public void SetScreenPositionLine1Point1(DicomViewGDI view, ScreenPointF location)
		{
			// The screen point is converted to image space before the equality check, so a screen
			// point that maps onto the current image point does nothing.
			SetImagePositionLine1Point1(view, view.ConvertToImageCoordinates(location));
		}

		public void SetScreenPositionLine1Point2(DicomViewGDI view, ScreenPointF location)
		{
			SetImagePositionLine1Point2(view, view.ConvertToImageCoordinates(location));
		}

		public void SetScreenPositionLine2Point1(DicomViewGDI view, ScreenPointF location)
		{
			SetImagePositionLine2Point1(view, view.ConvertToImageCoordinates(location));
		}

		public void SetScreenPositionLine2Point2(DicomViewGDI view, ScreenPointF location)
		{
			SetImagePositionLine2Point2(view, view.ConvertToImageCoordinates(location));
		}



        public override void Drag(DicomViewGDI view, ImagePointF imagePoint)
		{
			// DragMouseHit picks what moves: the whole shape, one endpoint, or anything else,
			// which goes to the base.
			switch (DragMouseHit)
			{
                case (int)HandleHitTestResult.FillGroup: // otherwise mouse position just moves with out line
				{
					// ComputeDragDelta supplies an image-space offset. When both components are
					// zero, nothing is moved or repainted.
					ImageSizeF imageSize = ComputeDragDelta(imagePoint);

                    double xOffset = imageSize.SizeF.Width;
                    double yOffset = imageSize.SizeF.Height;

                    if ((xOffset == 0.0) &&
                        (yOffset == 0.0))
                    {
                        // no data changed, don't need to do anything
                        break;
                    }

					Invalidate(view);
					if (m_Line1 != null)
					{
						// Every endpoint of each existing line shifts by the same offset, so
						// lengths and the angle stay the same and only the position moves.
						PointF pttmp = m_Line1.ImagePoint1.PointF;
						m_Line1.ImagePoint1 = new ImagePointF((float)(pttmp.X + xOffset), (float)(pttmp.Y + yOffset));
						pttmp = m_Line1.ImagePoint2.PointF;
						m_Line1.ImagePoint2 = new ImagePointF((float)(pttmp.X + xOffset), (float)(pttmp.Y + yOffset));
					}

					if (m_Line2 != null)
					{
						PointF pttmp = m_Line2.ImagePoint1.PointF;
						m_Line2.ImagePoint1 = new ImagePointF((float)(pttmp.X + xOffset), (float)(pttmp.Y + yOffset));
						pttmp = m_Line2.ImagePoint2.PointF;
						m_Line2.ImagePoint2 = new ImagePointF((float)(pttmp.X + xOffset), (float)(pttmp.Y + yOffset));
					}

					Update(view); // This will update grab handle positions
					Invalidate(view);

					if (m_TextAnnotation != null)
					{
						// Keeps m_TextAnnotation relative offset in Sync
						m_TextAnnotation.Offset(view, imageSize);
						m_TextAnnotation.CallUpdateGrabHandles(view);
					}
				}
				break;

                case (int)HandleHitTestResult.Line1Point1:
				{
					// Single-endpoint moves go through the setters, which skip an unchanged point
					// and handle the repaint and the angle update.
					if (m_Line1 != null)
						SetImagePositionLine1Point1(view, imagePoint);
				}
				break;

                case (int)HandleHitTestResult.Line1Point2:
				{
					if (m_Line1 != null)
						SetImagePositionLine1Point2(view, imagePoint);
				}
				break;

                case (int)HandleHitTestResult.Line2Point1:
				{
					if (m_Line1 != null)
						SetImagePositionLine2Point1(view, imagePoint);
				}
				break;

                case (int)HandleHitTestResult.Line2Point2:
				{
					if (m_Line1 != null)
						SetImagePositionLine2Point2(view, imagePoint);
				}
				break;

				default:
				{
					base.Drag(view, imagePoint);
				}
				break;
			}

		}

        /// <summary>
        /// Holds one segment as two image-space endpoints and builds its outline polygon only when
        /// first needed for hit-testing. Assigning either endpoint through its property drops the
        /// cached outline, so the next Outline read rebuilds it from the new points.
        /// </summary>
        public class CobbsLine
        {
            private List<ImagePointF> m_Outline = null;

            public ImageRectangleF BoundingRect
            {
                get
                {
                    // Takes the min and max of the two endpoints on each axis. Example: (10,40)
                    // and (30,20) give left 10, top 20, width 20, height 20.
                    float left, top, right, bottom;
                    GetImageCorners(out left, out top, out right, out bottom);
                    ImageRectangleF rect = new ImageRectangleF(left, top, right - left, bottom - top);
                    return rect;
                }
            }

            public List<ImagePointF> Outline
            {
                get
                {
                    if (m_Outline == null)
                    {
                        m_Outline = DrawingAnnotation.LineBorder(m_Point1, m_Point2);
                    }
                    return m_Outline;
                }
            }

            public ImagePointF ImagePoint1
            {
                get { return m_Point1; }
                set
                {
                    m_Point1 = value;
                    m_Outline = null;
                }
            }

            public ImagePointF ImagePoint2
            {
                get { return m_Point2; }
                set
                {
                    m_Point2 = value;
                    m_Outline = null;
                }
            }

            /// <summary>
            /// Writing these fields directly does not clear m_Outline; only the ImagePoint
            /// properties do.
            /// </summary>
            protected ImagePointF m_Point1 = new ImagePointF(0, 0);
            protected ImagePointF m_Point2 = new ImagePointF(0, 0);

            public CobbsLine()
            {
            }

            protected void GetImageCorners(out float left, out float top, out float right, out float bottom)
            {
                ImagePointF point1 = ImagePoint1;
                ImagePointF point2 = ImagePoint2;

                left = point1.PointF.X;
                if (left > point2.PointF.X)
                    left = point2.PointF.X;

                top = point1.PointF.Y;
                if (top > point2.PointF.Y)
                    top = point2.PointF.Y;

                right = point1.PointF.X;
                if (right < point2.PointF.X)
                    right = point2.PointF.X;

                bottom = point1.PointF.Y;
                if (bottom < point2.PointF.Y)
                    bottom = point2.PointF.Y;
            }

            public ScreenPointF GetScreenPoint1(DicomViewGDI view)
            {
                return view.ConvertToScreenCoordinates(m_Point1);
            }

            public ScreenPointF GetScreenPoint2(DicomViewGDI view)
            {
                return view.ConvertToScreenCoordinates(m_Point2);
            }

            public void Invalidate(DicomViewGDI view)
            {
                ImageRectangleF imageRect = BoundingRect;
                // The image-space box is converted to screen space and grown by 2 units on each
                // side, so stroke pixels just outside the endpoint box are also repainted.
                ScreenRectangleF screenRect = view.ConvertToScreenCoordinates(imageRect, true);
                screenRect.Inflate(new ScreenSizeF(2, 2));
                view.Invalidate(screenRect);
            }
        }
	}
}
