using System;
using System.Windows.Forms;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public class DrawCobbsAngleHandler : DrawAnnotationBaseHandler
    {
        /// <summary>
        /// Names which point, if any, is currently following the mouse.
        /// </summary>
        public enum State
        {
            Waiting,
            DrawingLine1Point2,
            WaitingToDrawLine2,
            DrawingLine2Point2
        };

        private State m_State = State.Waiting;

        public DrawCobbsAngleHandler(ImageViewer imageViewer) : base(imageViewer) {}

        public override void MouseUp(MouseEventArgs args)
        {
            // The MouseUp state change runs under a lock on this instance.
            lock (this)
            {
                try
                {
                    base.MouseUp(args);

                    switch (m_State)
                    {
                        // A release with nothing in progress does nothing.
                        case State.Waiting:
                            break;

                        case State.DrawingLine1Point2:
                            ((CobbsAngleAnnotation) m_Annotation).SetScreenPositionLine1Point2(
                                m_ImageViewer.DicomView, new ScreenPointF(args.Location));

                            m_State = State.WaitingToDrawLine2;

                            break;

                        case State.WaitingToDrawLine2:
                            break;

                        case State.DrawingLine2Point2:
                        {
                            CobbsAngleAnnotation cobbsAngleAnnotation = (CobbsAngleAnnotation) m_Annotation;
                            cobbsAngleAnnotation.SetScreenPositionLine2Point2(
                                m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                            // Both lines are final here, so the label is placed against the
                            // finished geometry.
                            cobbsAngleAnnotation.InitialTextLabelPlacement(m_ImageViewer.DicomView);

                            // Nulling the field before returning to Waiting keeps the finished
                            // annotation in the view, because the next press's Reset then finds
                            // nothing to remove.
                            m_State = State.Waiting;
                            m_Annotation = null;

                            break;
                        }
                    }
                }
                catch(Exception exception)
                {
                    Reset();
                    MainForm.HandleException("CobbsAngleHandler.MouseUp", exception);
                }
            }

            // Runs outside the lock and also after an exception, so a Reset is redrawn as well.
            DicomView.Update();
        }

        public override void MouseDown(MouseEventArgs args)
        {
            try
            {
                base.MouseDown(args);

                switch (m_State)
                {
                    case State.Waiting:
                    {
                        // Clears any leftover annotation from an aborted sequence before a new one
                        // is created.
                        Reset();
                        m_Annotation = CreateAnnotation();
                        CobbsAngleAnnotation cobbsAngleAnnotation = (CobbsAngleAnnotation) m_Annotation;
                        cobbsAngleAnnotation.CreateLine1();
                        cobbsAngleAnnotation.SetScreenPositionLine1Point1(
                            m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                        cobbsAngleAnnotation.SetScreenPositionLine1Point2(
                            m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                        DicomView.AddAnnotation(m_Annotation);

                        m_State = State.DrawingLine1Point2;

                        break;
                    }

                    // A press while a line is being dragged is ignored.
                    case State.DrawingLine1Point2:
                        break;

                    case State.WaitingToDrawLine2:
                    {
                        CobbsAngleAnnotation cobbsAngleAnnotation = (CobbsAngleAnnotation) m_Annotation;
                        cobbsAngleAnnotation.CreateLine2();
                        cobbsAngleAnnotation.SetScreenPositionLine2Point1(
                            m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                        cobbsAngleAnnotation.SetScreenPositionLine2Point2(
                            m_ImageViewer.DicomView, new ScreenPointF(args.Location));

                        m_State = State.DrawingLine2Point2;

                        break;
                    }

                    case State.DrawingLine2Point2:
                        break;
                }

                DicomView.Update();
            }
            catch(Exception exception)
            {
                Reset();
                MainForm.HandleException("CobbsAngleHandler.MouseDown", exception);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                base.MouseMove(args);

                switch (m_State)
                {
                    case State.Waiting:
                        break;

                    case State.DrawingLine1Point2:
                        ((CobbsAngleAnnotation) m_Annotation).SetScreenPositionLine1Point2(
                            m_ImageViewer.DicomView, new ScreenPointF(args.Location));

                        break;

                    case State.WaitingToDrawLine2:
                        break;

                    case State.DrawingLine2Point2:
                    {
                        CobbsAngleAnnotation cobbsAngleAnnotation = (CobbsAngleAnnotation) m_Annotation;
                        cobbsAngleAnnotation.SetScreenPositionLine2Point2(
                            m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                        cobbsAngleAnnotation.InitialTextLabelPlacement(m_ImageViewer.DicomView);
                        break;
                    }
                }

                DicomView.Update();
            }
            catch (Exception exception)
            {
                Reset();
                MainForm.HandleException("CobbsAngleHandler.MouseMove", exception);
            }
        }

        /// <summary>
        /// Removes the annotation if one is in progress and always returns to Waiting.
        /// </summary>
        private void Reset()
        {
            if (m_Annotation != null)
            {
                RemoveAnnotation();
            }

            m_State = State.Waiting;
        }

        protected override Annotation CreateAnnotation()
        {
            return new CobbsAngleAnnotation("User");
        }
    }
}
