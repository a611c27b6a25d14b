/*
 * Pans the image by dragging and keeps every image viewer under the same parent at the same
 * position. MouseDown sets the closed-hand cursor and turns centering off on all those viewers.
 * MouseMove, while a button is held, shifts this view's image location by the base-computed move
 * delta and applies the result to every viewer. MouseUp restores the open-hand cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public class ImageMoveHandler : InteractionModeBaseHandler
    {
        public ImageMoveHandler(ImageViewer imageViewer) : base(imageViewer) {}
        /// <summary>
        /// There is no annotation or view mode to undo.
        /// </summary>
        protected override void Cleanup() {}

        public override void MouseDown(MouseEventArgs args)
        {
            try
            {
                base.MouseDown(args);
                m_ImageViewer.SetCursor(CursorCache.CustomCursors.HandClosed);

                ImageViewer[] allViewers = m_ImageViewer.ViewerParent.GetAllChildImageViewers();
                foreach(ImageViewer loopImageViewer in allViewers)
                {
                    // Centering is turned off on every viewer before the drag moves the image.
                    loopImageViewer.SetImageCentered(SetFlags.None, false);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException("ImageMoveHandler.MouseUp", exception);
            }
        }

        public override void MouseUp(MouseEventArgs args)
        {
            try
            {
                base.MouseUp(args);
                m_ImageViewer.SetCursor(CursorCache.CustomCursors.HandOpen);
            }
            catch (Exception exception)
            {
                MainForm.HandleException("ImageMoveHandler.MouseUp", exception);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                base.MouseMove(args);

                // The base call may have reset m_DraggingButton through MouseUp when the button
                // changed, so moves with no button held are ignored.
                if (m_DraggingButton == MouseButtons.None) { return; }

                // Set new top left corner of image
                LorbeRio.Display.GraphicTypes.ScreenPoint newImageLocation = DicomView.GetImageBounds().Location;

                // Example: an image at (100, 50) with a move delta of (5, -3) moves to (105, 47).
                newImageLocation.Offset(new LorbeRio.Display.GraphicTypes.ScreenSize(m_MoveDelta));

                ImageViewer[] allViewers = m_ImageViewer.ViewerParent.GetAllChildImageViewers();
                foreach(ImageViewer loopImageViewer in allViewers)
                {
                    // Every viewer takes this viewer's new location, so viewers that were at
                    // different positions line up with this one.
                    loopImageViewer.DicomView.SetImageLocation(newImageLocation);
                    loopImageViewer.DicomView.Update();
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException("ImageMoveHandler.MouseUp", exception);
            }
        }
    }
}
