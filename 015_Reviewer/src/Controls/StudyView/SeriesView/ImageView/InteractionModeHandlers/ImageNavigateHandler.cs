/*
 * Steps through frames as the mouse is dragged. On each move with a button held, it asks
 * DeltaMouseDistance for the signed distance since the last check, using a 10-pixel threshold.
 * Zero does nothing, a positive result steps to the next frame and a negative one to the previous
 * frame. A qualifying move gives exactly one step, however large the distance is.
 */
using System;
using System.Windows.Forms;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public class ImageNavigateHandler : InteractionModeBaseHandler
    {
        public ImageNavigateHandler(ImageViewer imageViewer) : base(imageViewer) {}
        protected override void Cleanup() {}

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                base.MouseMove(args);

                if (m_DraggingButton == MouseButtons.None) { return; }

                // Example: dragging 12 pixels right gives 12, so forward; dragging 12 pixels down
                // gives -12, so backward.
                int numSteps = DeltaMouseDistance(args.Location, 10);
                if (numSteps == 0) { return; }

                NavigatingDirections navigatingDirection = NavigatingDirections.Forward;
                if (numSteps < 0)
                {
                    navigatingDirection = NavigatingDirections.Backward;
                }

                // The viewer is told the direction before the step is made.
                m_ImageViewer.UpdateNavigatingDirection(navigatingDirection);

                switch (navigatingDirection)
                {
                    case NavigatingDirections.Forward:
                        m_ImageViewer.ViewerParent.StepNextImageFrame();
                        break;

                    case NavigatingDirections.Backward:
                        m_ImageViewer.ViewerParent.StepPreviousImageFrame();
                        break;
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException("ImageNavigatorHandler.MouseUp", exception);
            }
        }
    }
}
