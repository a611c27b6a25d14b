/*
 * Magnifying glass mode. The constructor starts the magnifier on the view and Cleanup, through
 * Dispose, ends it. While a button is held, the press and each move magnify at the pointer with
 * the cursor hidden; the release hides the magnifier and restores the magnifier cursor. The wheel
 * changes the magnifier scale while a button is held and otherwise falls back to the base frame
 * stepping.
 */
using System;
using System.Windows.Forms;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public class MagnifyingGlassHandler : InteractionModeBaseHandler
    {
        public MagnifyingGlassHandler(ImageViewer imageViewer) : base(imageViewer)
        {
            // This runs during construction, so the viewer's DicomView must already exist.
            DicomView.StartMagnifyingGlass();
        }

        protected override void Cleanup()
        {
            DicomView.EndMagnifyingGlass();
        }

        public override void MouseDown(MouseEventArgs args)
        {
            try
            {
                base.MouseDown(args);
                m_ImageViewer.SetCursor(CursorCache.CustomCursors.None);

                DicomView.MagnifyAt(new LorbeRio.Display.GraphicTypes.ScreenPointF(args.Location));
                DicomView.Update();
            }
            catch (Exception exception)
            {
                MainForm.HandleException("MagnifyGlassHandler.MouseUp", exception);
            }
        }

        public override void MouseWheel(MouseEventArgs args)
        {
            // With no button held, the wheel steps frames as in every other mode.
            if (m_DraggingButton == MouseButtons.None)
            {
                base.MouseWheel(args);
                return;
            }

            try
            {
                // Each wheel event changes the scale by 0.1, whatever its size; for example 2.0
                // becomes 2.1.
                double scale = m_ImageViewer.MagnifyingGlassScale;

                if (args.Delta > 0)
                {
                    scale += 0.1;
                }
                else
                    if (args.Delta < 0)
                    {
                        scale -= 0.1;
                    }
                    else
                    {
                        // A zero delta returns without setting the scale or redrawing.
                        return;
                    }

                m_ImageViewer.SetMagnifyingGlassScale(SetFlags.UpdateImmediately, scale);

                DicomView.Update();
            }
            catch (Exception exception)
            {
                MainForm.HandleException("SelectHandler.MouseMove", exception);
            }
        }


        public override void MouseUp(MouseEventArgs args)
        {
            try
            {
                base.MouseUp(args);
                DicomView.MagnifyHide();
                m_ImageViewer.SetCursor(CursorCache.CustomCursors.MagnifyingGlass);
            }
            catch (Exception exception)
            {
                MainForm.HandleException("MagnifyGlassHandler.MouseUp", exception);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                base.MouseMove(args);
                // Magnification follows the pointer only while a button is held.
                if (m_DraggingButton == MouseButtons.None)
                {
                    return;
                }

                DicomView.MagnifyAt(new LorbeRio.Display.GraphicTypes.ScreenPointF(args.Location));
                DicomView.Update();
            }
            catch (Exception exception)
            {
                MainForm.HandleException("MagnifyGlassHandler.MouseUp", exception);
            }
        }
    }
}
