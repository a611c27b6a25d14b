/*
 * Mouse handlers for the image viewer's interaction modes: drawing free-form and two-point
 * annotations, selecting and dragging annotations, and changing window level or zoom by dragging.
 * Each handler keeps its in-progress annotation or selection in fields and redraws the DicomView
 * after changes. Most handlers call the base method first so it can track the pressed button and
 * the movement delta. Window level and zoom are applied to every image viewer under the same
 * parent, so those images change together. Most handlers pass exceptions to
 * MainForm.HandleException rather than letting them escape the event.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    /// <summary>
    /// Draws a free-form region point by point: the first press creates it, each later press fixes
    /// the current point, moves drag the loose point, and a double-click finishes it.
    /// </summary>
    public class DrawRegionOfInterestHandler : DrawAnnotationBaseHandler
    {
        public DrawRegionOfInterestHandler(ImageViewer imageViewer)
            : base(imageViewer)
        {
        }

        protected override Annotation CreateAnnotation()
        {
            return new FreeFormROI("User");
        }

        public override void MouseDoubleClick(System.Windows.Forms.MouseEventArgs args)
        {
            if (m_Annotation != null)
            {
                // hide annotation since we are done with it
                if (!((FreeFormROI)m_Annotation).Complete(m_ImageViewer.DicomView))
                {
                    // Reached when Complete returns false; the unfinished region is taken out of
                    // the view instead of staying on screen.
                    this.DicomView.RemoveAnnotation(m_Annotation);
                }

                // The reference is dropped in both cases, so the next MouseDown starts a fresh
                // region.
                m_Annotation = null;
            }
            else
            {
                base.MouseDoubleClick(args);
            }
        }

        public override void MouseUp(MouseEventArgs args)
        {
            try
            {
                base.MouseUp(args);
                this.DicomView.Update();
            }
            catch(Exception x)
            {
                MainForm.HandleException("RegionOfInterestHandler.MouseUp", x);
            }
        }

        public override void MouseDown(MouseEventArgs args)
        {
            try
            {
                base.MouseDown(args);
                // Only the first press creates and adds the region; later presses take the else
                // branch and fix the point being moved.
                if (m_Annotation == null)
                {
                    // create a new annotation and add it to the dicom view
                    m_Annotation = this.CreateAnnotation();
                    this.DicomView.AddAnnotation(m_Annotation);
                }
                else
                {
                    ((FreeFormROI)m_Annotation).FixPoint(m_ImageViewer.DicomView);
                }
                this.DicomView.Update();
            }
            catch(Exception x)
            {
                MainForm.HandleException("RegionOfInterestHandler.MouseUp", x);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                // Moves are ignored until a press has started a region.
                if (m_Annotation != null)
                {
                    ((FreeFormROI)m_Annotation).MovePoint(m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                    this.DicomView.Update();
                }
            }
            catch(Exception x)
            {
                MainForm.HandleException("RegionOfInterestHandler.MouseUp", x);
            }
        }
    }

    /// <summary>
    /// Lets the user pick an annotation under the cursor and drag it or its handles. Select,
    /// StartDrag and IsMouseOver return a hit code that decides both whether a drag starts and
    /// which cursor is shown.
    /// </summary>
    public class SelectHandler : InteractionModeBaseHandler
    {
        /// <summary>
        /// Hit codes returned by the selectable object; SetCursor maps each to a cursor, and codes
        /// outside this set get SelectOther.
        /// </summary>
        private const int HitNothing = 0;
        private const int HitMiddle = 1;
        private const int HitBend = 2;
        private const int HitLeft = 3;
        private const int HitBottom = 4;
        private const int HitRight = 5;
        private const int HitTopLeft = 6;
        private const int HitTopRight = 7;
        private const int HitBottomLeft = 8;
        private const int HitBottomRight = 9;

        /// <summary>
        /// True from a press that hit the selected object until the following release; while true,
        /// moves drag the object.
        /// </summary>
        private bool m_Dragging = false;
        private LorbeRio.Display.ISelectable m_SelectedObject = null;

        public SelectHandler(ImageViewer imageViewer)
            : base(imageViewer)
        {
        }

        protected override void Cleanup()
        {
            // unselect any object that was selected
            if (m_SelectedObject != null)
            {
                m_SelectedObject.Unselect(m_ImageViewer.DicomView);
                m_SelectedObject = null;
            }
        }

        private void SetCursor(int hit)
        {
            switch (hit)
            {
                case HitNothing:
                    m_ImageViewer.SetCursor(null); // null resets cursor
                    break;

                case HitMiddle:
                    m_ImageViewer.SetCursor(CursorCache.CustomCursors.SelectInside);
                    break;

                case HitBend:
                    m_ImageViewer.SetCursor(CursorCache.CustomCursors.SelectTop);
                    break;

                case HitLeft:
                    m_ImageViewer.SetCursor(CursorCache.CustomCursors.SelectLeft);
                    break;

                case HitBottom:
                    m_ImageViewer.SetCursor(CursorCache.CustomCursors.SelectBottom);
                    break;

                case HitRight:
                    m_ImageViewer.SetCursor(CursorCache.CustomCursors.SelectRight);
                    break;

                case HitTopLeft:
                    m_ImageViewer.SetCursor(CursorCache.CustomCursors.SelectTopLeft);
                    break;

                case HitTopRight:
                    m_ImageViewer.SetCursor(CursorCache.CustomCursors.SelectTopRight);
                    break;

                case HitBottomLeft:
                    m_ImageViewer.SetCursor(CursorCache.CustomCursors.SelectBottomLeft);
                    break;

                case HitBottomRight:
                    m_ImageViewer.SetCursor(CursorCache.CustomCursors.SelectBottomRight);
                    break;

                default:
                    m_ImageViewer.SetCursor(CursorCache.CustomCursors.SelectOther);
                    break;

            }
        }
        public override void MouseDown(MouseEventArgs args)
        {
            try
            {
                ScreenPointF sp = new ScreenPointF(args.Location);

                base.MouseDown(args);
                int hit = HitNothing;
                // see if we are already working on a selected object
                if (m_SelectedObject != null)
                {
                    // A press on the selected object starts a drag on it; a miss (HitNothing)
                    // unselects it and falls through to search for another object at the same
                    // point.
                    hit = m_SelectedObject.StartDrag(m_ImageViewer.DicomView, sp);
                    if (hit == HitNothing)
                    {
                        m_SelectedObject.Unselect(m_ImageViewer.DicomView);
                        m_SelectedObject = null;
                        m_Dragging = false;
                    }
                }

                if (m_SelectedObject == null)
                {
                    // no object is selected so see if we hit one
                    m_SelectedObject = this.DicomView.FindSelectableObject(sp);
                    if (m_SelectedObject != null)
                    {
                        // If Select returns HitNothing the object stays selected, but no drag
                        // starts.
                        hit = m_SelectedObject.Select(m_ImageViewer.DicomView, sp);
                    }
                }

                // now if we are dragging, lets get ready to do it
                if ((m_SelectedObject != null) && (hit != HitNothing))
                {
                    // For an object that was already selected, this is a second StartDrag call at
                    // the same point.
                    m_Dragging = true;
                    m_SelectedObject.StartDrag(m_ImageViewer.DicomView, sp);
                }

                SetCursor(hit);
                this.DicomView.Update();
            }
            catch(Exception x)
            {
                MainForm.HandleException("SelectHandler.MouseDown", x);
            }
        }

        public override void MouseUp(MouseEventArgs args)
        {
            try
            {
                base.MouseUp(args);
                if (m_Dragging)
                {
                    // The flag is cleared before DoneDrag, so the drag ends even if DoneDrag
                    // throws.
                    m_Dragging = false;
                    m_SelectedObject.DoneDrag(m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                }
            }
            catch(Exception x)
            {
                MainForm.HandleException("SelectHandler.MouseUp", x);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                ScreenPointF sp = new ScreenPointF(args.Location);

                base.MouseMove(args);
                if (m_Dragging)
                {
                    m_SelectedObject.Drag(m_ImageViewer.DicomView, sp);
                }
                else if (m_SelectedObject != null)
                {
                    // With a selection but no drag, the cursor shows which part of the selected
                    // object is under the mouse.
                    int hit = m_SelectedObject.IsMouseOver(m_ImageViewer.DicomView, sp);
                    SetCursor(hit);
                }
                else
                {
                    // With nothing selected, hovering over any selectable object shows the
                    // HitMiddle cursor.
                    if (this.DicomView.FindSelectableObject(sp) != null)
                    {
                        SetCursor(HitMiddle);
                    }
                    else
                    {
                        // use default cursor
                        SetCursor(HitNothing);
                    }
                }
                // update image area
                this.DicomView.Update();
            }
            catch (Exception x)
            {
                MainForm.HandleException("SelectHandler.MouseMove", x);
            }

        }
    }

    /// <summary>
    /// Base for annotations defined by two screen points: a press sets both points at the press
    /// location, moves drag the second point, and the release fixes it. CreateAnnotation must
    /// return a TwoPointSelectableAnnotation, because MouseDown casts it unchecked and any other
    /// type throws into the catch.
    /// </summary>
    public abstract class DrawTwoPointAnnotationHandler : DrawAnnotationBaseHandler
    {
        public DrawTwoPointAnnotationHandler(ImageViewer imageViewer)
            : base(imageViewer)
        {
        }
        public override void MouseUp(MouseEventArgs args)
        {
            try
            {
                base.MouseUp(args);
                if (m_Annotation != null && m_Annotation is TwoPointSelectableAnnotation)
                {
                    // now that they have released the button the user must have selected the 2nd point
                    ((TwoPointSelectableAnnotation)m_Annotation).SetScreenPositionPoint2(m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                }
                // Dropping the reference leaves the finished annotation in the view but keeps the
                // next MouseDown from removing it.
                m_Annotation = null;
                this.DicomView.Update();
            }
            catch (Exception x)
            {
                MainForm.HandleException("DrawTwoPointAnnotationHandler.MouseUp", x);
            }
        }

        public override void MouseDown(MouseEventArgs args)
        {
            try
            {
                base.MouseDown(args);

                // A held annotation here was not released by MouseUp; it is removed so that only
                // one is in progress.
                if (m_Annotation != null)
                {
                    // if we already have an annotation then we need to remove it
                    RemoveAnnotation();
                }

                // create a new annotation and add it to the dicom view
                m_Annotation = this.CreateAnnotation();
                ((TwoPointSelectableAnnotation)m_Annotation).SetScreenPosition(m_ImageViewer.DicomView, new ScreenPointF(args.Location), new ScreenPointF(args.Location));
                // Both points start at the press location, so a click without movement gives a
                // zero-length annotation.
                this.DicomView.AddAnnotation(m_Annotation);
                this.DicomView.Update();
            }
            catch (Exception x)
            {
                MainForm.HandleException("DrawTwoPointAnnotationHandler.MouseUp", x);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                if (m_Annotation != null)
                {
                    // update the current position
                    ((TwoPointSelectableAnnotation)m_Annotation).SetScreenPositionPoint2(m_ImageViewer.DicomView, new ScreenPointF(args.Location));
                    this.DicomView.Update();
                }
            }
            catch (Exception x)
            {
                MainForm.HandleException("DrawTwoPointAnnotationHandler.MouseUp", x);
            }
        }
    }

    /// <summary>
    /// Changes window width and center by dragging: horizontal movement changes the width, vertical
    /// movement the center. The constructor switches the view into window-level mode and Cleanup
    /// switches it back.
    /// </summary>
    public class WindowLevelHandler : InteractionModeBaseHandler
    {
        public WindowLevelHandler(ImageViewer imageViewer)
            : base(imageViewer)
        {
            this.DicomView.StartWindowLevelMode();
        }
        protected override void Cleanup()
        {
            this.DicomView.EndWindowLevelMode();
        }

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                // let the base class set the mouse delta
                base.MouseMove(args);

                // m_DraggingButton and m_MoveDelta are kept by the base MouseMove; moving with no
                // button held changes nothing.
                if (m_DraggingButton == MouseButtons.None)
                {
                    return;
                }

                // get current settings
                double center = m_ImageViewer.WindowLevelCenter;
                double width = m_ImageViewer.WindowLevelWidth;

                // apply new settings
                double newWidth = width + m_MoveDelta.Width * Math.Max((int)(0.002 * width), 2);
                // a window width below 1 is not a valid window level
                newWidth = Math.Max(newWidth, 1);
                // Each pixel moves the value by 0.2% of its current size, truncated to an integer
                // and raised to at least 2. Example: width 4000 gives a step of 8, so 5 pixels
                // right makes 4040; width 1000 or center 40 gives a step of 2. Only the width is
                // clamped, to at least 1.
                double newCenter = center + m_MoveDelta.Height * Math.Max((int)(0.002 * center), 2);

                // now apply to every image at this level
                ImageViewer[] ivs = m_ImageViewer.ViewerParent.GetAllChildImageViewers();
                // Every viewer under the same parent gets identical settings, so those images stay
                // in step.
                foreach (ImageViewer iv in ivs)
                {
                    iv.SetWindowLevel(SetFlags.UpdateImmediately, newCenter, newWidth);
                }
            }
            catch(Exception x)
            {
                MainForm.HandleException("WindowLevelHandler.MouseUp", x);
            }
        }
    }
    /// <summary>
    /// Zooms by dragging, scaling every viewer under the same parent by a factor computed on each
    /// mouse move.
    /// </summary>
    public class ZoomHandler : InteractionModeBaseHandler
    {
        public ZoomHandler(ImageViewer imageViewer)
            : base(imageViewer)
        {
        }
        protected override void Cleanup()
        {
            // nothing to cleanup
        }

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                // let the base class set the mouse delta
                base.MouseMove(args);

                if (m_DraggingButton == MouseButtons.None)
                {
                    return;
                }

                double dDelta = DeltaMouseDistance(args.Location, 10);
                // A zero distance would give a factor of 1, so the event is skipped without
                // touching the viewers.
                if (dDelta == 0)
                {
                    return;
                }
                // Each unit of distance is 1%: 10 gives 1.10 and -10 gives 0.90, while 40 gives
                // 1.40, which the limits below cut to 1.25. One move event therefore scales by at
                // most 25% either way.
                double zoom = 1.0 + dDelta * 0.01;

                const double maxZoom = 1.25;
                if (zoom > maxZoom)
                {
                    zoom = maxZoom;
                }
                const double minZoom = 0.75;
                if (zoom < minZoom)
                {
                    zoom = minZoom;
                }

                // now apply to every image at this level
                ImageViewer[] ivs = m_ImageViewer.ViewerParent.GetAllChildImageViewers();
                foreach (ImageViewer iv in ivs)
                {
                    iv.SetImageScale(SetFlags.UpdateImmediately, ScaleTypes.ScaleBy, zoom);
                }

            }
            catch(Exception x)
            {
                MainForm.HandleException("ImageZoomHandler.MouseUp", x);
            }
        }
    }
}
