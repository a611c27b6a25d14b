/*
 * Draws a rectangle by dragging. MouseDown runs the base press logic, records the press point and
 * clears the created flag. The first move with the left button held creates a rectangle anchored
 * at that point and adds it to the view, and every move then goes to the base handler. MouseUp
 * sets the second corner, removes the rectangle if Complete fails and always clears m_Annotation.
 * A click with no movement creates nothing.
 */
using System;
using System.Windows.Forms;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public class DrawRectangleHandler : DrawTwoPointAnnotationHandler
    {
        /// <summary>
        /// The press point and a flag ensuring that only one rectangle is created per press.
        /// </summary>
        private ScreenPointF _point1;
        private bool _rectangleCreated;

        public DrawRectangleHandler(ImageViewer imageViewer)
            : base(imageViewer)
        {
        }

        protected override Annotation CreateAnnotation()
        {
            return new RectangleAnnotation("User");
        }

        public override void MouseUp(MouseEventArgs args)
        {
            try
            {
                if (m_Annotation != null)
                {
                    (m_Annotation as RectangleAnnotation).SetScreenPositionPoint2(m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                    // If Complete returns false, the rectangle is discarded from the view.
                    if (!(m_Annotation as RectangleAnnotation).Complete(m_ImageViewer.DicomView))
                    {
                        DicomView.RemoveAnnotation(m_Annotation);
                    }
                }

                m_Annotation = null;
                DicomView.Update();
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DrawRectangleHandler.MouseUp", exception);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            // Creation waits for the first left-button move, so the first corner comes from the
            // press rather than the move.
            if (args.Button == MouseButtons.Left && !_rectangleCreated && _point1 != null)
            {
                // Any annotation still held is removed before the new rectangle replaces it.
                if (m_Annotation != null) { RemoveAnnotation(); }
                m_Annotation = CreateAnnotation();
                _rectangleCreated = true;
                ((RectangleAnnotation) m_Annotation).SetScreenPositionPoint1(m_ImageViewer.DicomView, _point1);
                DicomView.AddAnnotation(m_Annotation);
            }
            base.MouseMove(args);
        }

        public override void MouseDown(MouseEventArgs args)
        {
            try
            {
                base.MouseDown(args);
                _point1 = new ScreenPointF(args.Location);
                _rectangleCreated = false;
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DrawRectangleHandler.MouseUp", exception);
            }
        }
    }
}
