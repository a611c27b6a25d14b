/*
 * Extends the line annotation with a text label that shows the line's length, scaled by UnitsX and
 * UnitsY. The first SetImagePositionPoint2 call creates the label and adds it to the view, and
 * later calls shift it by the same amount as the second endpoint. Update recomputes the length
 * text. Select and Unselect copy the selection flag onto the label so both repaint together, and
 * Dispose releases the label.
 */
using LorbeRio.Display.GraphicTypes;
using System;
using System.Drawing;

namespace LorbeRio.Display.Annotations
{
	public class MeasuredLineAnnotation : LineAnnotation
	{
        protected const int defaultFontSize = 8;
        protected const int labelOffsetX = 0;
        protected const int labelOffsetY = 0;

        protected string _unitLabel;

        /// <summary>
        /// Per-axis scale applied to image-pixel distances; 1.0 on both axes leaves the length in
        /// pixels.
        /// </summary>
        public Double UnitsX;
        public Double UnitsY;

        public string Units
        {
            get { return _unitLabel; }
            set { _unitLabel = value; }
        }

        /////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name"></param>
		/////////////////////////////////////////////////////////////////////////////////////////
        public MeasuredLineAnnotation(string name)
			: base(name)
		{
            UnitsX = 1.0;
            UnitsY = 1.0;

            _unitLabel = "Pixels";
            m_TextAnnotation = null;
		}

       /////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        /////////////////////////////////////////////////////////////////////////////////////////
        public MeasuredLineAnnotation(string name, double uX, double uY)
            : base(name)
        {
            UnitsX = uX;
            UnitsY = uY;
        }

        /// <summary>
        /// Always returns true after repainting, recomputing the length text and refreshing the ROI
        /// text, in that order.
        /// </summary>
        public override bool Complete(DicomViewGDI view)
        {
            Invalidate(view);
            Update(view);
            UpdateROIText(view);
            return true;
        }

        public override void Dispose()
        {
            base.Dispose();

            if (m_TextAnnotation != null)
            {
                m_TextAnnotation.Dispose();
                m_TextAnnotation = null;
            }
        }

        public override void SetImagePositionPoint2(DicomViewGDI view, ImagePointF location)
        {
            // No change
            if (location.PointF == ImagePoint2.PointF)
            {
                return;
            }

            // Remember where we were before the motion.
            Invalidate(view);

            // Create the text if it doesn't already exist.
            if (m_TextAnnotation == null)
            {
                // The label is named after this annotation with a ".Text" suffix and gets the text
                // "." before it is positioned.
                m_TextAnnotation = new TextAnnotation(string.Format("{0}.Text", Name), true, this);

                m_TextAnnotation.SetTextFontFamily(view, FontFamily.GenericSansSerif);
                m_TextAnnotation.SetTextFontSize(view, defaultFontSize);
                m_TextAnnotation.SetText(view, ".");

                // Set the position after text added
                m_TextAnnotation.SetImageLocation(view, location);
                m_TextAnnotation.MoveLocation(view, new ImageSizeF(labelOffsetX, labelOffsetY)); 

                // Because the annotation isn't visible until it has text
                view.AddAnnotation(m_TextAnnotation);
            }
            else
            {
                // The delta is taken before the base call changes ImagePoint2. Moving the end from
                // (10,10) to (13,8) shifts the label by (3,-2).
                double dx = location.PointF.X - ImagePoint2.PointF.X;
                double dy = location.PointF.Y - ImagePoint2.PointF.Y;

                ImageSizeF deltaSize = new ImageSizeF(dx, dy);
                m_TextAnnotation.Offset(view, deltaSize);
            }
            
            base.SetImagePositionPoint2(view, location);
        }

        public override void Update(DicomViewGDI view)
		{
			base.Update(view);

			if (m_TextAnnotation != null)
			{
				// Each axis is scaled before the two are combined. From (0,0) to (3,4) with UnitsX
				// = UnitsY = 0.5 gives 1.5 and 2, so the text reads "2.50 Pixels".
				double deltaWidth = System.Math.Abs(ImagePoint2.PointF.X-ImagePoint1.PointF.X);
				double deltaHeight = System.Math.Abs(ImagePoint2.PointF.Y-ImagePoint1.PointF.Y);

                deltaWidth *= UnitsX;
                deltaHeight *= UnitsY;

                double im_distance = System.Math.Pow(deltaWidth, 2) + System.Math.Pow(deltaHeight, 2);
				im_distance = System.Math.Sqrt(im_distance);
				im_distance = System.Math.Round(im_distance, 2); // 2 Decimal
				
				m_TextAnnotation.SetText(view, string.Format("{0:0.00} {1}", im_distance, _unitLabel));
                Invalidate(view);
                m_TextAnnotation.Invalidate(view);

            }
		}

		public override int Select(DicomViewGDI view, ImagePointF imagePoint)
		{
            int newSelectedFlag = IsMouseOver(view, imagePoint);
			// An unchanged flag returns early and skips the grab-handle update and the repaints.
			if (SelectedFlag == newSelectedFlag)
			{
				return SelectedFlag;
			}

			SelectedFlag = newSelectedFlag;
			UpdateGrabHandles(view);
			Invalidate(view);

			if (m_TextAnnotation != null)
			{
				// Mirror the line's flag onto its label so the label's grab handles follow the
				// line's selection state.
				m_TextAnnotation.SelectedFlag = newSelectedFlag;
                m_TextAnnotation.CallUpdateGrabHandles(view); 
				m_TextAnnotation.Invalidate(view);
			}

			return newSelectedFlag;
		}

		public override void Unselect(DicomViewGDI view)
		{
			// Already unselected, so there is nothing to repaint.
			if (SelectedFlag == MouseHit.Nowhere)
			{
				return;
			}

			// Invalidated before and after the flag is cleared, so both the area covered while
			// selected and the area afterwards are repainted.
			Invalidate(view);
			SelectedFlag = MouseHit.Nowhere;
			UpdateGrabHandles(view);
			Invalidate(view);

			if (m_TextAnnotation != null)
			{
				m_TextAnnotation.SelectedFlag = MouseHit.Nowhere;
				m_TextAnnotation.CallUpdateGrabHandles(view); 
				m_TextAnnotation.Invalidate(view);
			}
		}
	}
}
