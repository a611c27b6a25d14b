/*
 * Shared base for an image viewer's mouse interaction modes. It tracks the press point, the last
 * move point, the per-move delta and the held button; subclasses call the base MouseDown,
 * MouseMove and MouseUp to keep these current and then act on them. Dispose runs the subclass
 * Cleanup. By default, a double-click toggles fit and original scaling on all sibling viewers, and
 * the wheel steps frames. DeltaMouseDistance turns drag distance into a signed step for
 * subclasses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LorbeRio.Display;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public abstract class InteractionModeBaseHandler : IDisposable
    {
        protected ImageViewer m_ImageViewer;

        /// <summary>
        /// Set on both press and release.
        /// </summary>
        protected Point m_LastMouseDownPoint = new Point(0,0);
        protected Point m_LastMouseMovePoint = new Point(0,0);
        /// <summary>
        /// Offset between the last two MouseMove positions; it is computed on every move, whether
        /// or not a button is held.
        /// </summary>
        protected Size m_MoveDelta = new Size(0,0);

        /// <summary>
        /// The button recorded at MouseDown, reset to None by MouseUp; subclasses treat None as
        /// "not dragging".
        /// </summary>
        protected MouseButtons m_DraggingButton = MouseButtons.None;
        /// <summary>
        /// Reference point for DeltaMouseDistance. It is reset on press and release and otherwise
        /// moves only when a non-zero step is returned.
        /// </summary>
        protected Point m_LastMouseCheckPoint = new Point(0,0);

        protected DicomViewGDI DicomView
        {
            get
            { 
                return m_ImageViewer.DicomView; 
            }
        }

        public InteractionModeBaseHandler(ImageViewer imageViewer) 
        {
            m_ImageViewer = imageViewer;
        }

        /// <summary>
        /// Runs Cleanup so the subclass can take its annotations or view modes off the view.
        /// </summary>
        public virtual void Dispose()
        {
            Cleanup();
        }

        protected abstract void Cleanup();

        public virtual void MouseLeave(MouseEventArgs args) {}

        public virtual void MouseClick(MouseEventArgs args) {}

        public virtual void MouseDoubleClick(MouseEventArgs args)
        {
            try
            {
                if ((args.Button == MouseButtons.Middle) || (args.Button == MouseButtons.Left))
                {
                    ImageViewer[] allViewers = m_ImageViewer.ViewerParent.GetAllChildImageViewers();
                    foreach(ImageViewer loopImageViewer in allViewers)
                    {
                        // Zoom back to 100%, fit to screen, and center image.
                        ScaleTypes scaleType = loopImageViewer.ImageScaleType;
                        // Acts as a toggle on each viewer: Fit goes to Original at 1.0, updated
                        // immediately, and any other scale type goes to Fit, centres the image and
                        // redraws.
                        switch (scaleType)
                        {
                            case ScaleTypes.Fit:
                                loopImageViewer.SetImageScale(SetFlags.UpdateImmediately, ScaleTypes.Original, 1.0);
                                break;

                            default:
                                loopImageViewer.SetImageScale(SetFlags.None, ScaleTypes.Fit, 1.0);
                                loopImageViewer.SetImageCentered(SetFlags.None, true);
                                loopImageViewer.Update();
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException("Child_MouseDoubleClick", exception);
            }
        }

        public virtual void MouseDown(MouseEventArgs args)
        {
            try
            {
                m_LastMouseDownPoint = args.Location;
                m_LastMouseCheckPoint = args.Location;
                m_DraggingButton = args.Button;

                // Setting this to the press point makes the first move's delta count from the
                // press.
                m_LastMouseMovePoint = args.Location;
            }
            catch (Exception exception)
            {
                MainForm.HandleException("SelectHandler.MouseDown", exception);
            }            
        }

        public virtual void MouseWheel(MouseEventArgs args)
        {
            try
            {
                // A positive delta steps to the previous frame, a negative delta to the next, and
                // zero does nothing.
                if (args.Delta > 0)
                {
                    m_ImageViewer.ViewerParent.StepPreviousImageFrame();
                }
                else
                if (args.Delta < 0)
                {
                    m_ImageViewer.ViewerParent.StepNextImageFrame();
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException("SelectHandler.MouseDown", exception);
            }
        }


        public virtual void MouseUp(MouseEventArgs args)
        {
            try
            {
                m_LastMouseDownPoint = args.Location;
                m_LastMouseCheckPoint = args.Location;
                // None stops subclasses that check m_DraggingButton from acting on later moves.
                m_DraggingButton = MouseButtons.None;
            }
            catch (Exception exception)
            {
                MainForm.HandleException("SelectHandler.MouseDown", exception);
            }
        }

        public virtual void MouseMove(MouseEventArgs args)
        {
            try
            {
                // A move whose button differs from the recorded one, such as a release that
                // happened elsewhere, is treated as a release. This calls the virtual MouseUp, so
                // subclass release logic also runs.
                if (m_DraggingButton != args.Button)
                {
                    MouseUp(args);
                }

                m_MoveDelta = new Size(args.X - m_LastMouseMovePoint.X, args.Y - m_LastMouseMovePoint.Y);
                m_LastMouseMovePoint = args.Location;
            }
            catch (Exception exception)
            {
                MainForm.HandleException("SelectHandler.MouseDown", exception);
            }
        }

        /// <summary>
        /// Returns the Euclidean distance from the check point, truncated to int, or 0. The result
        /// is 0 when the distance is below minDistance, or when the X and Y changes are within
        /// minDistance/2 of each other, which counts as diagonal. Otherwise the sign follows the
        /// dominant axis: right and up are positive, left and down negative. With minDistance 10:
        /// (8, 6) is 10 long but |8-6| = 2 ≤ 5, so 0; (-12, 2) is about 12.17 long with a
        /// difference of 10, horizontal and leftward, so -12.
        /// </summary>
        protected int DeltaMouseDistance(Point location, double minDistance)
        {
            double deltaX = location.X - m_LastMouseCheckPoint.X;
            double deltaY = location.Y - m_LastMouseCheckPoint.Y;

            double value = Math.Sqrt(Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2));
            if (value < minDistance) { return 0; }

            // Don't do anything if both x and y changed about the same amount.
            // This isn't a result of spin up/down, but of user holding down command and moving mouse around, but not straight.

            bool xAndYChangedAboutSameAmount = (Math.Abs(Math.Abs(deltaX) - Math.Abs(deltaY)) <= (minDistance * 0.5));
            if (xAndYChangedAboutSameAmount) { return 0; }

            // Determine whether value is positive or negative based on distance change.
            if (Math.Abs(deltaX) > Math.Abs(deltaY))
            {
                if (deltaX < 0) { value = -value; }
            }
            else
            {
                if (deltaY > 0) { value = -value; }
            }

            // The check point moves only when a step is returned, so small or diagonal moves keep
            // building up from the old point.
            m_LastMouseCheckPoint = location;

            return (int) value;
        }
    }
}
