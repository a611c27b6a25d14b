/*
 * Draws a circle by press, drag and release. MouseDown creates a circle whose centre and radius
 * point are both at the press point and adds it to the view. MouseMove moves the radius point
 * while a circle exists. MouseUp sets the final radius and asks the circle to Complete, removing
 * it if that returns false. The field is cleared on every release, so moves between drawings do
 * nothing.
 */
using System;
using System.Windows.Forms;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public class DrawCircleHandler : DrawAnnotationBaseHandler
    {
        public DrawCircleHandler(ImageViewer imageViewer) : base(imageViewer) {}

        protected override Annotation CreateAnnotation()
        {
            return new CircleAnnotation("User");
        }

        public override void MouseUp(MouseEventArgs args)
        {
            try
            {
                // The base call resets the dragging button to None before the circle is finished.
                base.MouseUp(args);
                if ((m_Annotation != null) && (m_Annotation is CircleAnnotation))
                {
                    ((CircleAnnotation)m_Annotation).SetRadius(m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                    // A false result from Complete takes the circle off the view instead of
                    // keeping it.
                    if (!((CircleAnnotation)m_Annotation).Complete(m_ImageViewer.DicomView))
                    {
                        DicomView.RemoveAnnotation(m_Annotation);
                    }
                }

                // Cleared in every case: a completed circle stays in the view, but this handler no
                // longer edits it.
                m_Annotation = null;
                DicomView.Update();
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DrawTwoPointAnnotationHandler.MouseUp", exception);
            }
        }

        public override void MouseDown(MouseEventArgs args)
        {
            try
            {
                base.MouseDown(args);
                // Cleanup anything old
                if (m_Annotation != null)
                {
                    RemoveAnnotation();
                }

                m_Annotation = CreateAnnotation();
                CircleAnnotation circleAnnotation = (CircleAnnotation) m_Annotation;
                ScreenPointF screenPosition = new ScreenPointF(args.Location);
                circleAnnotation.SetCenter(m_ImageViewer.DicomView, screenPosition);
                // Centre and radius point start at the same spot, so the circle begins with zero
                // radius and grows as the mouse moves.
                circleAnnotation.SetRadius(m_ImageViewer.DicomView, screenPosition);
                DicomView.AddAnnotation(m_Annotation);

                DicomView.Update();
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DrawCircleHandler.MouseUp", exception);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                // Moves made before a press or after a release find m_Annotation null and are
                // ignored.
                if (m_Annotation != null)
                {
                    CircleAnnotation circleAnnotation = (CircleAnnotation) m_Annotation;
                    circleAnnotation.SetRadius(m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                    DicomView.Update();
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DrawTwoPointAnnotationHandler.MouseUp", exception);
            }
        }
    }
}
