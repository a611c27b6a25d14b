/*
 * Draws an ellipse by dragging. MouseDown only records the press point and clears the created
 * flag, so a click with no movement adds nothing. The first move with the left button held creates
 * the ellipse at that point and adds it to the view. Every move is then passed on to
 * DrawRectangleHandler.MouseMove. MouseUp sets the second point, calls Complete, removes the
 * ellipse if that fails and always clears m_Annotation.
 */
using System;
using System.Windows.Forms;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public class DrawEllipseHandler : DrawRectangleHandler
    {
        /// <summary>
        /// Press point and whether the ellipse for the current press has already been created; each
        /// MouseDown resets both.
        /// </summary>
        private ScreenPointF _point1;
        private bool _ellipseCreated;

        public DrawEllipseHandler(ImageViewer imageViewer)
            : base(imageViewer)
        {
        }

        protected override Annotation CreateAnnotation()
        {
            return new EllipseAnnotation("User");
        }

        public override void MouseUp(MouseEventArgs args)
        {
            try
            {
                if (m_Annotation != null)
                {
                    (m_Annotation as EllipseAnnotation).SetScreenPositionPoint2(m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                    // If Complete returns false, the ellipse is removed from the view.
                    if (!(m_Annotation as EllipseAnnotation).Complete(m_ImageViewer.DicomView))
                    {
                        DicomView.RemoveAnnotation(m_Annotation);
                    }
                }

                m_Annotation = null;
                DicomView.Update();
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DrawEllipseHandler.MouseUp", exception);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            // Creates the ellipse once per press, on the first left-button move after MouseDown
            // has recorded _point1.
            if (args.Button == MouseButtons.Left && !_ellipseCreated && _point1 != null)
            {
                // Any earlier in-progress annotation is removed before it is replaced.
                if (m_Annotation != null) { RemoveAnnotation(); }
                m_Annotation = CreateAnnotation();
                _ellipseCreated = true;
                ((EllipseAnnotation) m_Annotation).SetScreenPositionPoint1(m_ImageViewer.DicomView, _point1);
                DicomView.AddAnnotation(m_Annotation);
            }
            base.MouseMove(args);
        }

        /// <summary>
        /// Does not call base.MouseDown; it only sets up the state for the deferred creation in
        /// MouseMove.
        /// </summary>
        public override void MouseDown(MouseEventArgs args)
        {
            try
            {
                _point1 = new ScreenPointF(args.Location);
                _ellipseCreated = false;
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DrawEllipseHandler.MouseUp", exception);
            }
        }
    }
}
