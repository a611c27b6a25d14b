/*
 * Shows the series viewers of one study in a grid and tracks which series viewer is active. It
 * passes that viewer's selection, activation, layout, position and reference-line state on to
 * listeners through events. Series viewers enter through Add, which inserts them into
 * _childViewers sorted by parsed series number and subscribes to their events. LayoutDisplay then
 * places that list cell by cell into seriesPanel, growing the grid when it has fewer cells than
 * viewers. A child's activation sets ActiveSeriesViewer, which drives reference lines on the other
 * children, the position events and the aspect ratio used for grid growth. Context-menu handlers
 * act on the active image viewer or forward cine commands to the owning StudyContainer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.Images;

using Reviewer.Common.IOD;
using Reviewer.Controls.StudyView.SeriesView;
using Reviewer.Controls.StudyView.SeriesView.ImageView;

namespace Reviewer.Controls.StudyView
{
    public class StudyViewer : UserControl
    {
        /// <summary>
        /// Owning container; the cine menu handlers forward their commands to it, and Cleanup sets
        /// it to null.
        /// </summary>
        private StudyContainer _parent;
        /// <summary>
        /// Study whose Series list sets the order for next/previous navigation and for position
        /// computation; SeriesNumber returns an index into that list.
        /// </summary>
        private ReviewerStudy _reviewerStudy;

        /// <summary>
        /// Last relative position announced. SetSeriesRelativePositionChanged raises an event only
        /// when this changes, while RemoveChildViewer re-raises the stored value unchanged.
        /// </summary>
        private RelativePositions _seriesRelativePosition;
        /// <summary>
        /// Index of the active series in the study's Series list, as last computed by
        /// ComputeSeriesPosition; 0 when nothing is active.
        /// </summary>
        private int _seriesAbsolutePosition;

        /// <summary>
        /// Grid size last applied by LayoutDisplay. Both start at 0, and SetStudyLayout compares
        /// against them to skip an unchanged request unless it is forced.
        /// </summary>
        private int _studyLayoutRows;
        private int _studyLayoutCols;

        /// <summary>
        /// Set when a child raises ViewerActivated. Cleared when that child deactivates, when the
        /// last child is removed, or on cleanup. The private setter keeps these paths the only
        /// writers.
        /// </summary>
        public SeriesViewer ActiveSeriesViewer
        {
            get;
            private set;
        }

        /// <summary>
        /// Null when no series viewer is active; otherwise whatever image viewer the active series
        /// viewer reports, which may itself be null.
        /// </summary>
        public ImageViewer ActiveImageViewer
        {
            get
            {
                if (this.ActiveSeriesViewer == null)
                    return (null);
                else
                    return (this.ActiveSeriesViewer.ActiveImageViewer);
            }
        }

        /// <summary>
        /// Children kept sorted by series number by InsertChildViewer. The list order is the order
        /// in which LayoutDisplay fills grid cells and from which Remove picks a replacement. Every
        /// access in this class locks it.
        /// </summary>
        private List<SeriesViewer> _childViewers = new List<SeriesViewer>();
        /// <summary>
        /// Ratio of columns to rows of the last activated image, starting at 1.0. LayoutDisplay
        /// grows the grid toward box shapes whose ratio is closest to this value.
        /// </summary>
        private double _currentImageAspectRatio = 1.0;

        /// <summary>
        /// Returns a copy taken under the lock, so callers can loop over it while children are
        /// added or removed; Cleanup and updateReferenceLines rely on this.
        /// </summary>
        public SeriesViewer[] GetAllChildSeriesViewers()
        {
            lock (_childViewers)
            {
                return (_childViewers.ToArray());
            }
        }

        /// <summary>
        /// Flattens the image viewers of every series viewer in child order; an empty array when
        /// there are no children.
        /// </summary>
        public ImageViewer[] GetAllChildImageViewers()
        {
            SeriesViewer[] svs = GetAllChildSeriesViewers();
            List<ImageViewer> ivs = new List<ImageViewer>();

            foreach (SeriesViewer sv in svs)
            {
                ivs.AddRange(sv.GetAllChildImageViewers());
            }

            return (ivs.ToArray());
        }

        /// <summary>
        /// UIDs come back in child order, which is ascending series number.
        /// </summary>
        public List<String> GetDisplayedSeriesUIDs()
        {
            List<String> seriesUIDs = new List<String>();

            SeriesViewer[] svs = GetAllChildSeriesViewers();
            foreach (SeriesViewer sv in svs)
            {
                seriesUIDs.Add(((CGeneralSeriesModule)sv.ReviewerSeries).SeriesInstanceUID.ToString());
            }

            return (seriesUIDs);
        }

        /// <summary>
        /// Returns an empty array rather than null when no series is active, so callers can loop
        /// without a null check.
        /// </summary>
        public ImageViewer[] GetAllChildImageViewersInActiveSeries()
        {
            lock (this)
            {
                if (this.ActiveSeriesViewer == null)
                    return (new ImageViewer[0]);
                else
                    return (this.ActiveSeriesViewer.GetAllChildImageViewers());
            }
        }

        /// <summary>
        /// The four reference-line style setters only store the value. Lines already drawn keep the
        /// old style until updateReferenceLines runs again on activation, frame change or mode
        /// change.
        /// </summary>
        public float ReferenceLineWidth
        { 
            get { return (_referenceLineWidth); }
            set 
            { 
                _referenceLineWidth = value; 
            }
        }

        public float ActiveReferenceLineWidth
        {
            get { return (_activeReferenceLineWidth); }
            set
            { 
                _activeReferenceLineWidth = value; 
            }
        }

        public Color ReferenceLineColor
        {
            get { return (_referenceLineColor); }
            set { _referenceLineColor = value; }
        }

        public Color ActiveReferenceLineColor
        {
            get { return (_activeReferenceLineColor); }
            set 
            { 
                _activeReferenceLineColor = value;
            }
        }

        /// <summary>
        /// The normal style marks non-current images of the active series; the active style marks
        /// the current or displayed images, depending on the mode.
        /// </summary>
        private Color _referenceLineColor = Color.MediumAquamarine;
        private Color _activeReferenceLineColor = Color.Orange;

        private float _referenceLineWidth = 1.0F;
        private float _activeReferenceLineWidth = 1.0F;

        /// <summary>
        /// Starts Off, so no reference lines are drawn until SetReferenceLineMode picks another
        /// mode.
        /// </summary>
        private ReferenceLineModes _referenceLineMode = ReferenceLineModes.Off;

        /// <summary>
        /// True once no series viewer remains; Remove raises StudyViewerClose when it sees this.
        /// </summary>
        public bool Empty
        {
            get
            {
                lock (_childViewers)
                {
                    return (_childViewers.Count == 0);
                }
            }
        }

        public ReviewerStudy ReviewerStudy
        {
            get { return (this._reviewerStudy); }
        }

        /// <summary>
        /// This property and the three after it ask the active series viewer. With no active series
        /// they report 0 or false instead of failing.
        /// </summary>
        public int ImageViewCount
        {
            get
            {
                SeriesViewer seriesViewer = ActiveSeriesViewer;
                if (seriesViewer == null)
                    return (0);

                return (seriesViewer.ImageViewCount);
            }
        }

        public bool CanStepForward
        {
            get
            {
                SeriesViewer seriesViewer = ActiveSeriesViewer;
                if (seriesViewer == null)
                    return (false);

                return (seriesViewer.CanStepForward);
            }
        }

        public bool CanStepBackward
        {
            get
            {
                SeriesViewer seriesViewer = ActiveSeriesViewer;
                if (seriesViewer == null)
                    return (false);

                return (seriesViewer.CanStepBackward);
            }
        }

        public int FrameCount
        {
            get
            {
                SeriesViewer seriesViewer = ActiveSeriesViewer;
                if (seriesViewer == null)
                    return (0);

                return (seriesViewer.FrameCount);
            }
        }

        /// <summary>
        /// Events passed on to the container; handlers receive this StudyViewer as the source.
        /// </summary>
        public event StudyContainer.ViewerSelectedHandler ViewerSelected;
        public event StudyContainer.ViewerActivated ViewerActivated;
        public event StudyContainer.ViewerDeactivated ViewerDeactivated;

        /// <summary>
        /// The raise helpers skip the call when nobody has subscribed.
        /// </summary>
        private void OnViewerActivated()
        {
            if (this.ViewerActivated != null)
            {
                this.ViewerActivated(this);
            }
        }

        private void OnViewerDeactivated()
        {
            if (this.ViewerDeactivated != null)
            {
                this.ViewerDeactivated(this);
            }
        }

        /// <summary>
        /// Fills in partial selection args before raising. The series viewer falls back to the
        /// active one, then to the first child. The image viewer falls back to that series viewer's
        /// active one, then to its first. With no children both stay null. Nothing is filled in
        /// when no handler is attached, because the method returns first.
        /// </summary>
        private void OnViewerSelected(StudyContainer.ViewerSelectedEventArgs args)
        {
            if (this.ViewerSelected == null)
                return;

            // Set to this viewer whenever a handler is attached, so callers may build args with
            // any study viewer or none.
            args.StudyViewer = this;

            if (args.SeriesViewer == null)
            {
                args.SeriesViewer = ActiveSeriesViewer;
                if (args.SeriesViewer == null)
                    args.SeriesViewer = FirstSeriesViewer();
            }

            // Example: a mouse-down on the background passes empty args. If a series viewer is
            // active but its active image viewer is null, that series' first image viewer is
            // chosen.
            if (args.ImageViewer == null && args.SeriesViewer != null)
            {
                args.ImageViewer = args.SeriesViewer.ActiveImageViewer;
                if (args.ImageViewer == null)
                    args.ImageViewer = args.SeriesViewer.FirstImageViewer();
            }

            this.ViewerSelected(this, args);
        }

        /// <summary>
        /// Child with the lowest series number, or null when there are no children.
        /// </summary>
        public SeriesViewer FirstSeriesViewer()
        {
            lock (_childViewers)
            {
                if (_childViewers.Count > 0)
                    return (_childViewers[0]);

                return (null);
            }
        }

        /// <summary>
        /// Only raises ViewerDeactivated. ActiveSeriesViewer is kept, so a later activation finds
        /// the same series.
        /// </summary>
        public void Deactiveate()
        {
            OnViewerDeactivated();
        }

        /// <summary>
        /// Checks against the current active viewer before clearing, so a deactivation from a
        /// viewer that is no longer active does not drop the newer one.
        /// </summary>
        private void SeriesViewer_ViewerDeactivated(object sender)
        {
            if (ActiveSeriesViewer == sender)
            {
                ActiveSeriesViewer = null;
            }
        }

        /// <summary>
        /// ActiveSeriesViewer must be set first: updateReferenceLines skips the active child and
        /// draws from its images, and the position computation starts from it.
        /// </summary>
        private void SeriesViewer_ViewerActivated(object sender)
        {
            ActiveSeriesViewer = (SeriesViewer)sender;

            updateReferenceLines();
            UpdateRelativeSeriesPosition(ActiveSeriesViewer);

            // The aspect ratio is refreshed only when the image has positive columns and rows. A
            // missing or empty image leaves the previous value in place.
            ImageViewer imageViewer = ActiveSeriesViewer.ActiveImageViewer;
            if (imageViewer != null && imageViewer.Image != null &&
                imageViewer.Image.ImageCols > 0 && imageViewer.Image.ImageRows > 0)
            {
                _currentImageAspectRatio = imageViewer.Image.ImageCols / imageViewer.Image.ImageRows;
            }
        }

        /// <summary>
        /// Re-raises each state event in a fixed order so a listener can resync to this viewer. The
        /// two arguments are not read here; all values come from stored fields.
        /// </summary>
        public void Activate(SeriesViewer seriesViewer, ImageViewer imageViewer)
        {
            OnViewerActivated();
            OnReferenceLineModeChanged();
            OnStudyLayoutChanged();
            OnSeriesAbsolutePositionChanged();
            OnSeriesRelativePositionChanged();
        }
                
        /// <summary>
        /// InitializeComponent must run before the menu setters, because they write to items it
        /// creates. The menu starts with loop mode ForwardAndBackward, stopped playback and 16
        /// frames per second, which enables both speed items.
        /// </summary>
        public StudyViewer(StudyContainer parent, ReviewerStudy reviewerStudy)
        {
            this._parent = parent;
            this._reviewerStudy = reviewerStudy;

            InitializeComponent();
            SetSeriesPanelContextMenuLeftMouseModeChecks();
            SetSeriesPanelContextMenuCineLoopModeButton(CineLoopModes.ForwardAndBackward);
            SetSeriesPanelContextMenuCinePlayModeButton(CinePlayModes.Stopped);
            SetSeriesPanelContextMenuCineSpeedButtons(16.0);

            // MouseDown is hooked up only once the control loads.
            Load += new EventHandler(StudyViewer_Load);
        }

        private void StudyViewer_Load(object sender, EventArgs e)
        {
            // A click on the study background raises a selection with empty args, which
            // OnViewerSelected fills with defaults.
            MouseDown += new MouseEventHandler(StudyViewer_MouseDown);
        }

        /// <summary>
        /// Runs after base disposal. When disposing, children are disposed first. Each is then
        /// removed through RemoveChildViewer, which raises position and selection events as the
        /// list empties.
        /// </summary>
        private void Cleanup(bool disposing)
        {
            _parent = null;

            if (disposing)
            {
                foreach (SeriesViewer sv in GetAllChildSeriesViewers())
                {
                    sv.Dispose();
                }
            }

            lock (_childViewers)
            {
                // Always removes index 0, because RemoveChildViewer shrinks the list on each pass;
                // the loop ends when the list is empty.
                while (this._childViewers.Count > 0)
                {
                    RemoveChildViewer(this._childViewers[0]);
                }
            }

            _reviewerStudy = null;
            ActiveSeriesViewer = null;
        }

        /// <summary>
        /// Each left-mouse handler sets the interaction mode on the active image viewer only,
        /// without requesting an immediate redraw. It does nothing when no image viewer is active.
        /// Exceptions go to MainForm.HandleException with a label string.
        /// </summary>
        private void seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None, 
                        InteractionModes.None);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        /// <summary>
        /// Move mode, following the Selector pattern.
        /// </summary>
        private void seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None, 
                        InteractionModes.Move);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        /// <summary>
        /// Window/level mode, following the same pattern.
        /// </summary>
        private void seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None, 
                        InteractionModes.WindowLevel);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        /// <summary>
        /// Magnifying-glass mode.
        /// </summary>
        private void seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None, 
                        InteractionModes.MagnifyingGlass);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        /// <summary>
        /// Density mode.
        /// </summary>
        private void seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None, 
                        InteractionModes.Density);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        /// <summary>
        /// Annotation modes start here; these four pass the drawing mode for line, circle, ellipse
        /// and rectangle.
        /// </summary>
        private void seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None, 
                        InteractionModes.DrawLine);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None, 
                        InteractionModes.DrawCircle);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None, 
                        InteractionModes.DrawEllipse);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None, 
                        InteractionModes.DrawRectangle);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        /// <summary>
        /// The Cobbs angle and region-of-interest handlers follow the same pattern. They are wired
        /// from the annotation items, and their reporting labels differ from their method names.
        /// </summary>
        private void cobbsAngleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None,
                        InteractionModes.DrawCobbsAngle);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseDrawCobbsAngleAnnotationReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void regionOfInterestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveImageViewer != null)
                {
                    ActiveImageViewer.SetInteractionMode(
                        SetFlags.None,
                        InteractionModes.DrawRegionOfInterest);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The orientation handlers read ActiveImageViewer once into a local, so the null
                // check and the call use the same viewer.
                ImageViewer imageViewer = ActiveImageViewer;
                if (imageViewer != null)
                {
                    // Rotation is passed in degrees: -90 here and +90 in the right-rotate handler.
                    // UpdateImmediately asks the image viewer to repaint at once.
                    imageViewer.SetImageRotation(SetFlags.UpdateImmediately, -90);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuRotateRightReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ImageViewer imageViewer = ActiveImageViewer;
                if (imageViewer != null)
                {
                    imageViewer.SetImageRotation(SetFlags.UpdateImmediately, 90);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuRotateRightReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ImageViewer imageViewer = ActiveImageViewer;
                if (imageViewer != null)
                {
                    // Horizontal and vertical flips take no value, only the update flag.
                    imageViewer.SetImageFlipX(SetFlags.UpdateImmediately);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ImageViewer imageViewer = ActiveImageViewer;
                if (imageViewer != null)
                {
                    imageViewer.SetImageFlipY(SetFlags.UpdateImmediately);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuInvertReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ImageViewer imageViewer = ActiveImageViewer;
                if (imageViewer != null)
                {
                    // Toggles the colours by passing the opposite of the current InvertColors
                    // value.
                    imageViewer.SetInvertColors(SetFlags.UpdateImmediately, imageViewer.InvertColors ? false : true);
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuInvertReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuResetReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ImageViewer imageViewer = ActiveImageViewer;
                if (imageViewer != null)
                {
                    // Returns the active image viewer to its reset state and repaints at once.
                    imageViewer.Reset(SetFlags.UpdateImmediately); ;
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuResetReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Cine commands go to the owning container, so play state, speed and loop mode are
                // held there, not in this viewer.
                _parent.CinePauseOrRun();
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Speed steps are decided by the container; this viewer only enables or disables
                // the items in SetSeriesPanelContextMenuCineSpeedButtons.
                _parent.CineFramesPerSecDecrease();
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuCineFasterReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _parent.CineFramesPerSecIncrease();
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuCineFasterReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        private void seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The label on this item comes from SetSeriesPanelContextMenuCineLoopModeButton.
                _parent.CineLoopModeBackAndForthToggle();
            }
            catch (Exception exception)
            {
                MainForm.HandleException(
                    "seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem_Click",
                    exception);
            }
        }

        /// <summary>
        /// At 0.5 fps or below, Slower is disabled; at 100 fps or above, Faster is disabled.
        /// Example: 16 enables both items, 0.5 disables only Slower, and 120 disables only Faster.
        /// </summary>
        public void SetSeriesPanelContextMenuCineSpeedButtons(double fps)
        {
            bool enabledFaster = true;
            bool enabledSlower = true;

            if (fps <= 0.5)
                enabledSlower = false;
            if (fps >= 100.0)
                enabledFaster = false;

            seriesPanelContextMenuCineFasterReviewerToolStripMenuItem.Enabled =
                enabledFaster;
            seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem.Enabled =
                enabledSlower;
        }

        /// <summary>
        /// The item offers the other loop style. In the two back-and-forth modes it shows the
        /// CineLoop text and icon; in the one-direction modes it shows the back-and-forth ones. A
        /// mode outside these cases leaves the text unchanged and sets a blank 32 by 32 image.
        /// </summary>
        public void SetSeriesPanelContextMenuCineLoopModeButton(CineLoopModes cineLoopMode)
        {
            Bitmap bitmap = new Bitmap(32, 32);

            switch (cineLoopMode)
            {
                case CineLoopModes.BackwardAndForward :
                case CineLoopModes.ForwardAndBackward :
                    seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem.Text =
                        Reviewer.Localization.LocalizationHelper.GetString("CineLoop");

                    bitmap = ResourceHelper.GetBitmap(typeof(StudyViewer), 
                        "Reviewer.Resources.ThirtyTwo.cine_loop.png");
                    break;
                case CineLoopModes.Backwards :
                case CineLoopModes.Forwards :
                    seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem.Text =
                        Reviewer.Localization.LocalizationHelper.GetString("CineBackAndForth");

                    bitmap = ResourceHelper.GetBitmap(typeof(StudyViewer),
                        "Reviewer.Resources.ThirtyTwo.cine_backandforth.png");
                    break;
            }

            // A new Bitmap is built from the loaded one, so the menu item holds its own copy.
            this.seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem.Image =
                new Bitmap(bitmap);
        }

        /// <summary>
        /// Stopped and Paused show the Play label and icon; Running shows Pause. One item therefore
        /// serves both actions through the container's CinePauseOrRun.
        /// </summary>
        public void SetSeriesPanelContextMenuCinePlayModeButton(CinePlayModes cinePlayMode)
        {
            Bitmap bitmap = new Bitmap(32, 32);

            switch (cinePlayMode)
            {
                case CinePlayModes.Stopped :
                case CinePlayModes.Paused:
                    seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem.Text =
                        Reviewer.Localization.LocalizationHelper.GetString("CinePlay");

                    bitmap = ResourceHelper.GetBitmap(typeof(StudyViewer),
                        "Reviewer.Resources.ThirtyTwo.cine_play.png");
                    break;
                case CinePlayModes.Running :
                    seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem.Text =
                        Reviewer.Localization.LocalizationHelper.GetString("CinePause");

                    bitmap = ResourceHelper.GetBitmap(typeof(StudyViewer),
                        "Reviewer.Resources.ThirtyTwo.cine_pause.png");
                    break;
            }

            this.seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem.Image =
                new Bitmap(bitmap);
        }

        /// <summary>
        /// Clears the checks on the left-mouse items, then checks the one matching the active image
        /// viewer's interaction mode. With no active image viewer the mode is None, so Selector is
        /// checked.
        /// </summary>
        public void SetSeriesPanelContextMenuLeftMouseModeChecks()
        {
            seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem.Checked = false;
            seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem.Checked = false;
            seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem.Checked = false;
            seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem.Checked = false;
            seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem.Checked = false;
            seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem.Checked = false;
            seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem.Checked = false;
            seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem.Checked = false;
            seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem.Checked = false;

            // Defaults to None so that the switch below still runs when no image viewer is active.
            InteractionModes interactionMode = InteractionModes.None;
            if (this.ActiveImageViewer != null)
            {
                interactionMode = this.ActiveImageViewer.InteractionMode;
            }
            switch (interactionMode)
            {
                case InteractionModes.None :
                    seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem.Checked = true;
                    break;
                case InteractionModes.Move :
                    seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem.Checked = true;
                    break;
                case InteractionModes.WindowLevel :
                    seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem.Checked = true;
                    break;
                case InteractionModes.MagnifyingGlass :
                    seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem.Checked = true;
                    break;
                case InteractionModes.Density:
                    seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem.Checked = true;
                    break;
                case InteractionModes.DrawLine :
                    seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem.Checked = true;
                    break;
                case InteractionModes.DrawCircle :
                    seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem.Checked = true;
                    break;
                case InteractionModes.DrawEllipse :
                    seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem.Checked = true;
                    break;
                case InteractionModes.DrawRectangle :
                    seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem.Checked = true;
                    break;
                case InteractionModes.DrawCobbsAngle:
                    seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem.Checked = true;
                    break;
                case InteractionModes.DrawRegionOfInterest:
                    seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Releases the designer components, then the base control, then calls Cleanup, which
        /// detaches the children and drops references.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

            Cleanup(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(StudyViewer));
            this.seriesPanel = new System.Windows.Forms.TableLayoutPanel();
            this.seriesPanelContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.seriesPanelContextMenuLeftMouseButtonModeReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseReviewerToolStripSeperator1 = new ReviewerToolStripSeperator();
            this.seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuReviewerToolStripSeperator1 = new ReviewerToolStripSeperator();
            this.seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuRotateRightReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuInvertReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuResetReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuReviewerToolStripSeperator2 = new ReviewerToolStripSeperator();
            this.seriesPanelContextMenuCineReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuCineFasterReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem = new ReviewerToolStripMenuItem();
            this.seriesPanelContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // seriesPanel
            // 
            this.seriesPanel.ColumnCount = 1;
            this.seriesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                50F));
            this.seriesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                50F));
            this.seriesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seriesPanel.Location = new System.Drawing.Point(0, 0);
            this.seriesPanel.Margin = new System.Windows.Forms.Padding(0);
            this.seriesPanel.Name = "seriesPanel";
            this.seriesPanel.RowCount = 1;
            this.seriesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,
                50F));
            this.seriesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,
                50F));
            this.seriesPanel.Size = new System.Drawing.Size(391, 273);
            this.seriesPanel.TabIndex = 0;
            // 
            // seriesViewerContextMenuStrip
            // 
            this.seriesPanelContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seriesPanelContextMenuLeftMouseButtonModeReviewerToolStripMenuItem,
            this.seriesPanelContextMenuReviewerToolStripSeperator1,
            this.seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem,
            this.seriesPanelContextMenuRotateRightReviewerToolStripMenuItem,
            this.seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem,
            this.seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem,
            this.seriesPanelContextMenuInvertReviewerToolStripMenuItem,
            this.seriesPanelContextMenuResetReviewerToolStripMenuItem,
            this.seriesPanelContextMenuReviewerToolStripSeperator2,
            this.seriesPanelContextMenuCineReviewerToolStripMenuItem});
            this.seriesPanelContextMenuStrip.Name = "seriesViewerContextMenuStrip";
            this.seriesPanelContextMenuStrip.Size = new System.Drawing.Size(207, 214);
            // 
            // seriesPanelContextMenuLeftMouseButtonModeReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseButtonModeReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem,
            this.seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem,
            this.seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem,
            this.seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem,
            this.seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem,
            this.seriesPanelContextMenuLeftMouseReviewerToolStripSeperator1,
            this.seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem,
            this.seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem,
            this.seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem,
            this.seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem,
            this.seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem,
            this.seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem});
            this.seriesPanelContextMenuLeftMouseButtonModeReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseButtonModeReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseButtonModeReviewerToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.seriesPanelContextMenuLeftMouseButtonModeReviewerToolStripMenuItem.Text = "Left Mouse Button Mode";
            // 
            // seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem.Text = "Selector";
            this.seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem.Text = "Move";
            this.seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem.Text = "Window/Level";
            this.seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem.Text = "Magnify";
            this.seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem.Text = "Density";
            this.seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuLeftMouseReviewerToolStripSeperator1
            // 
            this.seriesPanelContextMenuLeftMouseReviewerToolStripSeperator1.Name = "seriesPanelContextMenuLeftMouseReviewerToolStripSeperator1";
            this.seriesPanelContextMenuLeftMouseReviewerToolStripSeperator1.Size = new System.Drawing.Size(186, 6);
            // 
            // seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem.Text = "Line Annotation";
            this.seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem.Text = "Circle Annotation";
            this.seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem.Text = "Elipse Annotation";
            this.seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem.Text = "Rectangle Annotation";
            this.seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem.Text = "Cobbs Angle";
            this.seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem.Click += new System.EventHandler(this.cobbsAngleToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem.Name = "seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem";
            this.seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem.Text = "Region of Interest";
            this.seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem.Click += new System.EventHandler(this.regionOfInterestToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuReviewerToolStripSeperator1
            // 
            this.seriesPanelContextMenuReviewerToolStripSeperator1.Name = "seriesPanelContextMenuReviewerToolStripSeperator1";
            this.seriesPanelContextMenuReviewerToolStripSeperator1.Size = new System.Drawing.Size(203, 6);
            // 
            // seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem.Name = "seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem";
            this.seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem.Text = "Rotate Left";
            this.seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuRotateRightReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuRotateRightReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuRotateRightReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuRotateRightReviewerToolStripMenuItem.Name = "seriesPanelContextMenuRotateRightReviewerToolStripMenuItem";
            this.seriesPanelContextMenuRotateRightReviewerToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.seriesPanelContextMenuRotateRightReviewerToolStripMenuItem.Text = "Rotate Right";
            this.seriesPanelContextMenuRotateRightReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuRotateRightReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem.Name = "seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem";
            this.seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem.Text = "Flip Horizontal";
            this.seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem.Name = "seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem";
            this.seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem.Text = "Flip Vertical";
            this.seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuInvertReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuInvertReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuInvertReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuInvertReviewerToolStripMenuItem.Name = "seriesPanelContextMenuInvertReviewerToolStripMenuItem";
            this.seriesPanelContextMenuInvertReviewerToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.seriesPanelContextMenuInvertReviewerToolStripMenuItem.Text = "Invert";
            this.seriesPanelContextMenuInvertReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuInvertReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuResetReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuResetReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuResetReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuResetReviewerToolStripMenuItem.Name = "seriesPanelContextMenuResetReviewerToolStripMenuItem";
            this.seriesPanelContextMenuResetReviewerToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.seriesPanelContextMenuResetReviewerToolStripMenuItem.Text = "Reset";
            this.seriesPanelContextMenuResetReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuResetReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuReviewerToolStripSeperator2
            // 
            this.seriesPanelContextMenuReviewerToolStripSeperator2.Name = "seriesPanelContextMenuReviewerToolStripSeperator2";
            this.seriesPanelContextMenuReviewerToolStripSeperator2.Size = new System.Drawing.Size(203, 6);
            // 
            // seriesPanelContextMenuCineReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuCineReviewerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem,
            this.seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem,
            this.seriesPanelContextMenuCineFasterReviewerToolStripMenuItem,
            this.seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem});
            this.seriesPanelContextMenuCineReviewerToolStripMenuItem.Name = "seriesPanelContextMenuCineReviewerToolStripMenuItem";
            this.seriesPanelContextMenuCineReviewerToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.seriesPanelContextMenuCineReviewerToolStripMenuItem.Text = "Cine";
            // 
            // seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem.Name = "seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem";
            this.seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem.Text = "Play";
            this.seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem.Name = "seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem";
            this.seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem.Text = "Slower";
            this.seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuCineFasterReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuCineFasterReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuCineFasterReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuCineFasterReviewerToolStripMenuItem.Name = "seriesPanelContextMenuCineFasterReviewerToolStripMenuItem";
            this.seriesPanelContextMenuCineFasterReviewerToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.seriesPanelContextMenuCineFasterReviewerToolStripMenuItem.Text = "Faster";
            this.seriesPanelContextMenuCineFasterReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuCineFasterReviewerToolStripMenuItem_Click);
            // 
            // seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem
            // 
            this.seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem.Image")));
            this.seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem.Name = "seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem";
            this.seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem.Text = "Loop";
            this.seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem.Click += new System.EventHandler(this.seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem_Click);
            // 
            // StudyViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.seriesPanel);
            this.Name = "StudyViewer";
            this.Size = new System.Drawing.Size(391, 273);
            this.seriesPanelContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds designer-created components such as the context menu strip; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Grid hosting the child viewers. LayoutDisplay rewrites its row and column counts and
        /// styles, and moves children between its cells.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel seriesPanel;
        /// <summary>
        /// Menu with left-mouse modes, image orientation items and a cine submenu, built in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip seriesPanelContextMenuStrip;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseButtonModeReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseSelectorReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseMoveReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseWindowReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseMagnifyReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseDensityReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator seriesPanelContextMenuLeftMouseReviewerToolStripSeperator1;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseLineAnnotationReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseCircleAnnotationReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseElipseAnnotationReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseRectangleAnnotationReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseCobbsAngleAnnotationReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuLeftMouseRegionOfInterestAnnotationReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator seriesPanelContextMenuReviewerToolStripSeperator1;
        private ReviewerToolStripMenuItem seriesPanelContextMenuRotateLeftReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuRotateRightReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuFlipHorizontalReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuFlipVerticalReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuInvertReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuResetReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator seriesPanelContextMenuReviewerToolStripSeperator2;
        private ReviewerToolStripMenuItem seriesPanelContextMenuCineReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuCinePlayPauseReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuCineSlowerReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuCineFasterReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPanelContextMenuCineLoopBackAndForthReviewerToolStripMenuItem;

        /// <summary>
        /// Raised by SetReferenceLineMode when the mode changes or is forced, and by Activate with
        /// the current mode.
        /// </summary>
        public event ReferenceLineModeChangedHandler ReferenceLineModeChanged;

        public delegate void ReferenceLineModeChangedHandler(StudyViewer caller, ReferenceLineModes value);

        private void OnReferenceLineModeChanged()
        {
            if (this.ReferenceLineModeChanged != null)
            {
                this.ReferenceLineModeChanged(this, _referenceLineMode);
            }
        }

        /// <summary>
        /// Without SetFlags.Force, an unchanged mode returns early with no redraw and no event.
        /// With UpdateImmediately, the control paints synchronously after invalidation instead of
        /// waiting for the next paint message.
        /// </summary>
        public void SetReferenceLineMode(SetFlags setFlags, ReferenceLineModes referenceLineMode)
        {
            if ((setFlags & SetFlags.Force) != SetFlags.Force)
            {
                if (_referenceLineMode == referenceLineMode)
                    return;
            }

            this._referenceLineMode = referenceLineMode;

            // Lines are rebuilt before the event is raised, so listeners that read the children
            // see the new lines.
            updateReferenceLines();

            OnReferenceLineModeChanged();

            this.Invalidate();

            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
            {
                this.Update();
            }
        }

        /// <summary>
        /// Moving through frames in any child redraws the reference lines on all children, since
        /// the active series' current or displayed images may have changed.
        /// </summary>
        private void SeriesViewer_ImageFrameAbsolutePositionChanged(
            SeriesViewer caller, 
            int absolutePosition)
        {
            updateReferenceLines();
        }

        /// <summary>
        /// Rebuilds reference lines from scratch. Every child is cleared, the active child is left
        /// clear, and each other child gets lines for images of the active series according to the
        /// mode.
        /// </summary>
        private void updateReferenceLines()
        {
            foreach (SeriesViewer childSeries in GetAllChildSeriesViewers())
            {
                DicomImage imageRL1 = null;
                DicomImage imageRL2 = null;

                // Clearing comes before the active-child skip, so the active child drops lines
                // drawn while another series was active.
                childSeries.ClearReferenceLines();

                if (childSeries == ActiveSeriesViewer)
                    continue;

                switch (_referenceLineMode)
                {
                    case ReferenceLineModes.Off :
                    default :
                        break;
                    // All: every image of the active series, in the normal style.
                    case ReferenceLineModes.All:
                        if (ActiveSeriesViewer != null)
                        {
                            foreach (DicomImage dicomImage in ActiveSeriesViewer.DicomImages)
                            {
                                childSeries.DrawReferenceLineBasedOnImage(dicomImage, _referenceLineColor, _referenceLineWidth);
                            }
                        }
                        break;
                    // AllCurrent: every image of the active series; the one shown in the active
                    // image viewer uses the active style and the rest the normal style.
                    case ReferenceLineModes.AllCurrent:
                        if (ActiveSeriesViewer != null)
                        {
                            ImageViewer currentImageViewer = ActiveImageViewer;
                            foreach (DicomImage dicomImage in ActiveSeriesViewer.DicomImages)
                            {
                                // If no image viewer is active, every image is drawn in the
                                // normal colour.
                                if (currentImageViewer == null || dicomImage != currentImageViewer.Image)
                                    childSeries.DrawReferenceLineBasedOnImage(dicomImage, _referenceLineColor, _referenceLineWidth);
                                else
                                {
                                    if (currentImageViewer.Image != null)
                                        childSeries.DrawReferenceLineBasedOnImage(dicomImage, _activeReferenceLineColor, _activeReferenceLineWidth);
                                }
                            }
                        }
                        break;
                    // AllDisplayed: every image in the normal style, then the displayed ones drawn
                    // again in the active style so they stand out.
                    case ReferenceLineModes.AllDisplayed:
                        {
                            SeriesViewer seriesViewer = ActiveSeriesViewer;
                            if (seriesViewer != null)
                            {
                                foreach (DicomImage dicomImage in seriesViewer.DicomImages)
                                {
                                    childSeries.DrawReferenceLineBasedOnImage(
                                        dicomImage, _referenceLineColor, _referenceLineWidth);
                                }

                                foreach (DicomImage dicomImage in seriesViewer.DisplayedImages)
                                {
                                    childSeries.DrawReferenceLineBasedOnImage(
                                        dicomImage, _activeReferenceLineColor, _activeReferenceLineWidth);
                                }
                            }
                        }
                        break;
                    // Current: only the active image viewer's image, in the active style; nothing
                    // when no image viewer is active.
                    case ReferenceLineModes.Current:
                        {
                            ImageViewer imageViewer = ActiveImageViewer;
                            if (imageViewer != null)
                            {
                                if (imageViewer.Image != null)
                                    childSeries.DrawReferenceLineBasedOnImage(imageViewer.Image, _activeReferenceLineColor, _activeReferenceLineWidth);
                            }
                        }
                        break;
                    // Displayed: only the images the active series currently shows, in the active
                    // style.
                    case ReferenceLineModes.Displayed:
                        {
                            SeriesViewer seriesViewer = ActiveSeriesViewer;
                            if (seriesViewer != null)
                            {
                                foreach (DicomImage dicomImage in seriesViewer.DisplayedImages)
                                {
                                    childSeries.DrawReferenceLineBasedOnImage(dicomImage, _activeReferenceLineColor, _activeReferenceLineWidth);
                                }
                            }
                        }
                        break;
                    // Range: the first and last entries of the active series' image list, marking
                    // the span it covers. Example: with five images, entries 0 and 4 are drawn.
                    case ReferenceLineModes.Range:
                        {
                            SeriesViewer seriesViewer = ActiveSeriesViewer;
                            if (seriesViewer != null)
                            {
                                imageRL1 = seriesViewer.DicomImages[0];
                                imageRL2 = seriesViewer.DicomImages[seriesViewer.DicomImages.Count - 1];
                                childSeries.DrawReferenceLineBasedOnImage(imageRL1, _referenceLineColor, _referenceLineWidth);
                                childSeries.DrawReferenceLineBasedOnImage(imageRL2, _referenceLineColor, _referenceLineWidth);
                            }
                        }
                        break;
                    // RangeCurrent: first image in the normal style, and last image in the normal
                    // style unless it is the current image, which the next step draws once in the
                    // active style. Then the current image in the active style. Requires an active
                    // image viewer.
                    case ReferenceLineModes.RangeCurrent:
                        {
                            SeriesViewer seriesViewer = ActiveSeriesViewer;
                            if (seriesViewer != null)
                            {
                                ImageViewer imageViewer = ActiveImageViewer;
                                if (imageViewer != null)
                                {
                                    imageRL1 = seriesViewer.DicomImages[0];
                                    imageRL2 = seriesViewer.DicomImages[seriesViewer.DicomImages.Count - 1];
                                    childSeries.DrawReferenceLineBasedOnImage(imageRL1, _referenceLineColor, _referenceLineWidth);

                                    if (imageViewer.Image != imageRL2)
                                    {
                                        childSeries.DrawReferenceLineBasedOnImage(imageRL2, _referenceLineColor, _referenceLineWidth);
                                    }

                                    if (imageViewer.Image != null)
                                        childSeries.DrawReferenceLineBasedOnImage(imageViewer.Image, _activeReferenceLineColor, _activeReferenceLineWidth);
                                }
                            }
                        }
                        break;
                    // RangeDisplayed: the range ends in the normal style, skipping the last one
                    // when it is the current image, then every displayed image in the active
                    // style. Like RangeCurrent, it draws nothing without an active image viewer.
                    case ReferenceLineModes.RangeDisplayed:
                        {
                            SeriesViewer seriesViewer = ActiveSeriesViewer;
                            if (seriesViewer != null)
                            {
                                ImageViewer imageViewer = ActiveImageViewer;
                                if (imageViewer != null)
                                {
                                    imageRL1 = seriesViewer.DicomImages[0];
                                    imageRL2 = seriesViewer.DicomImages[seriesViewer.DicomImages.Count - 1];
                                    childSeries.DrawReferenceLineBasedOnImage(imageRL1, _referenceLineColor, _referenceLineWidth);

                                    if (imageViewer.Image != imageRL2)
                                    {
                                        childSeries.DrawReferenceLineBasedOnImage(imageRL2, _referenceLineColor, _referenceLineWidth);
                                    }


                                    foreach (DicomImage dicomImage in seriesViewer.DisplayedImages)
                                    {
                                        childSeries.DrawReferenceLineBasedOnImage(dicomImage, _activeReferenceLineColor, _activeReferenceLineWidth);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Carries the active series' index in the study; Activate re-raises it.
        /// </summary>
        public event SeriesAbsolutePositionChangedHandler SeriesAbsolutePositionChanged;

        public delegate void SeriesAbsolutePositionChangedHandler(
            StudyViewer caller, int seriesAbsolutePosition);

        private void OnSeriesAbsolutePositionChanged()
        {
            if (this.SeriesAbsolutePositionChanged != null)
            {
                this.SeriesAbsolutePositionChanged(
                    this, this._seriesAbsolutePosition);
            }
        }

        /// <summary>
        /// Raises only when the value differs from the stored one.
        /// </summary>
        private void SetSeriesAbsolutePositionChanged(
            int absolutePosition)
        {
            if (this._seriesAbsolutePosition != absolutePosition)
            {
                this._seriesAbsolutePosition = absolutePosition;
                OnSeriesAbsolutePositionChanged();
            }
        }

        public event SeriesRelativePositionChangedHandler SeriesRelativePositionChanged;

        public delegate void SeriesRelativePositionChangedHandler(
            StudyViewer caller, RelativePositions seriesRelativePosition);

        private void OnSeriesRelativePositionChanged()
        {
            if (this.SeriesRelativePositionChanged != null)
            {
                this.SeriesRelativePositionChanged(
                    this, this._seriesRelativePosition);
            }
        }

        /// <summary>
        /// Same change check as the absolute setter, for the relative position.
        /// </summary>
        private void SetSeriesRelativePositionChanged(
            RelativePositions relativePosition)
        {
            if (this._seriesRelativePosition != relativePosition)
            {
                this._seriesRelativePosition = relativePosition;
                OnSeriesRelativePositionChanged();
            }
        }

        /// <summary>
        /// Relative is set before absolute, so listeners to the relative event still see the old
        /// absolute value.
        /// </summary>
        private void UpdateRelativeSeriesPosition(
            SeriesViewer activeSeries)
        {
            int activeSeriesAbsolutePosition;
            RelativePositions activeSeriesRelativePosition;

            ComputeSeriesPosition(activeSeries,
                out activeSeriesAbsolutePosition,
                out activeSeriesRelativePosition);

            SetSeriesRelativePositionChanged(activeSeriesRelativePosition);
            SetSeriesAbsolutePositionChanged(activeSeriesAbsolutePosition);
        }

        /// <summary>
        /// The absolute position is the index of activeSeries in the study's Series list. The
        /// relative position says whether any displayable series lies before or after it. The null
        /// check is on ActiveSeriesViewer and gives 0 and Empty when nothing is active.
        /// </summary>
        private void ComputeSeriesPosition(
            SeriesViewer activeSeries,
            out int absolutePosition,
            out RelativePositions relativePosition)
        {
            bool firstSeries = true;
            bool lastSeries = true;

            if (ActiveSeriesViewer == null)
            {
                absolutePosition = 0;
                relativePosition = RelativePositions.Empty;
                return;
            }

            absolutePosition = SeriesNumber(activeSeries);

            // Example: Series [A, B, C, D] with C active and only B not displayable. Scanning back
            // passes B and finds A, so firstSeries is false; scanning forward finds D, so
            // lastSeries is false. The result is Other with absolute position 2.
            for (int i = absolutePosition - 1; i >= 0; i--)
            {
                if (this._reviewerStudy.Series[i].IsDisplayable())
                {
                    firstSeries = false;
                    break;
                }
            }

            for (int i = absolutePosition + 1; i < this._reviewerStudy.Series.Count; i++)
            {
                if (this._reviewerStudy.Series[i].IsDisplayable())
                {
                    lastSeries = false;
                    break;
                }
            }

            // Both flags still true means no displayable series exists on either side, which gives
            // Single.
            if (firstSeries & lastSeries)
            {
                relativePosition = RelativePositions.Single;
            }
            else if (firstSeries)
            {
                relativePosition = RelativePositions.Beginning;
            }
            else if (lastSeries)
            {
                relativePosition = RelativePositions.End;
            }
            else
            {
                relativePosition = RelativePositions.Other;
            }
        }

        /// <summary>
        /// Raised by LayoutDisplay when the grid size actually changes, and by Activate.
        /// </summary>
        public event StudyLayoutChangedHandler StudyLayoutChanged;
        public delegate void StudyLayoutChangedHandler(StudyViewer caller, int rows, int cols);

        private void OnStudyLayoutChanged()
        {
            if (this.StudyLayoutChanged != null)
            {
                this.StudyLayoutChanged(this, _studyLayoutRows, _studyLayoutCols);
            }
        }

        /// <summary>
        /// Keeps only the active series viewer, tops the grid up with the following series of the
        /// study, then lays it out. Without SetFlags.Force, a request equal to the stored rows and
        /// cols returns at once.
        /// </summary>
        public void SetStudyLayout(SetFlags setFlags, int rows, int cols)
        {
            if ((setFlags & SetFlags.Force) != SetFlags.Force)
            {
                if (rows == _studyLayoutRows && cols == _studyLayoutCols)
                    return;
            }

            // Target number of cells; the top-up loop below fills up to this many children.
            int maxRowsCols = rows * cols;

            // Start by removing all "other" child viewers
            // leave active child viewer.

            bool activeSeriesViewerFound = false;
            lock (_childViewers)
            {
                // The i-- makes up for the list shifting left after each removal, so every
                // non-active child is visited. Entering RemoveChildViewer's lock on the same list
                // is allowed, because Monitor locks are re-entrant for the same thread.
                for (int i = 0; i < _childViewers.Count; i++)
                {
                    SeriesViewer seriesViewer = _childViewers[i];

                    if (seriesViewer == ActiveSeriesViewer)
                    {
                        activeSeriesViewerFound = true;
                        continue;
                    }

                    RemoveChildViewer(seriesViewer);
                    i--;
                }
            }

            // When the active viewer survived, it is now the only child and therefore the first,
            // and it is announced again as selected.
            if (activeSeriesViewerFound == true)
            {
                SeriesViewer firstSeriesViewer = FirstSeriesViewer();

                this.OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs(
                    this, firstSeriesViewer, null));
            }

            // How many more do we need?
            int n;
            lock (_childViewers)
            {
                n = maxRowsCols - _childViewers.Count;
            }

            // Example: rows 2 and cols 2 with only the active child asks for three more series.
            // GetNextSeries starts after the active series and skips displayed ones, so each call
            // returns the next one. The loop stops early when it returns null, including when
            // nothing is active. Passing false to Add leaves layout to the single LayoutDisplay
            // call below.
            while (n-- > 0)
            {
                ReviewerSeries series = GetNextSeries();
                if (series == null)
                    break;

                Add(series, false);
            }

            LayoutDisplay(rows, cols);
        }

        /// <summary>
        /// Raised from Add after the child is inserted and its events are wired.
        /// </summary>
        public event SeriesViewerAddedHandler SeriesViewerAdded;

        public delegate void SeriesViewerAddedHandler(StudyViewer caller, SeriesViewer newViewer);

        private void OnSeriesViewerAdded(SeriesViewer newSeriesViewer)
        {
            if (this.SeriesViewerAdded != null)
            {
                this.SeriesViewerAdded(this, newSeriesViewer);
            }
        }

        /// <summary>
        /// Raised by Remove once the last child has gone.
        /// </summary>
        public event StudyViewerCloseHandler StudyViewerClose;

        public delegate void StudyViewerCloseHandler(StudyViewer sender);

        private void OnStudyViewerClose()
        {
            if (this.StudyViewerClose != null)
            {
                this.StudyViewerClose(this);
            }
        }

        /// <summary>
        /// Handles a child's close request. If the closed viewer is still recorded as active after
        /// removal, a selection with null viewers lets OnViewerSelected pick defaults.
        /// </summary>
        protected void seriesViewer_Close(SeriesViewer seriesViewer)
        {
            Remove(seriesViewer);

            if (ActiveSeriesViewer == seriesViewer)
            {
                OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs(
                    this, null, null));
            }
        }

        /// <summary>
        /// Child selections pass straight through; OnViewerSelected fills in the missing parts and
        /// stamps this viewer.
        /// </summary>
        void SeriesViewer_ViewerSelected(object sender, StudyContainer.ViewerSelectedEventArgs e)
        {
            OnViewerSelected(e);
        }

        private void StudyViewer_MouseDown(object sender, MouseEventArgs e)
        {
            OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs());
        }

        /// <summary>
        /// Compares by reference with the active series viewer: null gives true when nothing is
        /// active and false otherwise.
        /// </summary>
        private bool IsActiveChild(object o)
        {
            var activeWindow = ActiveSeriesViewer;
            if (o != activeWindow)
                return (false);

            return (true);
        }

        /// <summary>
        /// Based on the size of my rect... determine the aspect ratio
        /// of a series box if we were to contain a window grid with X
        /// series columns and Y series rows.
        /// </summary>
        /// <param name="seriesCols"></param>
        /// <param name="seriesRows"></param>
        /// <returns></returns>
        private double SeriesBoxAspectRatio(int seriesCols, int seriesRows)
        {
            // Example: at 391 by 273 with 2 columns and 1 row, each box is 195.5 by 273, a ratio
            // of about 0.72.
            double w = (double)this.Size.Width / (double)seriesCols;
            double h = (double)this.Size.Height / (double)seriesRows;
            return (w / h);
        }
        
        /// <summary>
        /// Lays children out in a seriesRows by seriesCols grid. It first enlarges the grid if it
        /// has fewer cells than children, then stores the size, rebuilds the panel styles if the
        /// counts changed, and places the children in list order.
        /// </summary>
        public void LayoutDisplay(int seriesRows, int seriesCols)
        {
            int absoluteChildrenIndex;

            int windowsToDisplay = seriesRows * seriesCols;
            
            lock (_childViewers)
            {
                if (windowsToDisplay < _childViewers.Count)
                {
                    // Each pass adds one column or one row, whichever gives a box ratio nearer the
                    // current image aspect ratio. Example: 400 by 200, grid 1 by 1, three
                    // children, ratio 1.0. A column gives 1.0 against 4.0 for a row, so 1 by 2.
                    // Next, a column gives 0.67 against 2.0, so 1 by 3, which fits all three.
                    while (windowsToDisplay < _childViewers.Count)
                    {
                        // After the number of child windows we want to add a row/column...
                        // which will give us a more "square" arrangement of series boxes...

                        // Give us some more columns and reconsider.
                        double seriesBoxAspectRatioC = SeriesBoxAspectRatio(
                            seriesCols + 1,     // Increase the column count
                            seriesRows
                            );

                        // Give us some more rows and reconsider.
                        double seriesBoxAspectRatioR = SeriesBoxAspectRatio(
                            seriesCols,
                            seriesRows + 1      // Increase the row count
                            );

                        // We would like the spread to be closest to the current image aspect ratio...
                        if (Math.Abs(_currentImageAspectRatio - seriesBoxAspectRatioC) <
                            Math.Abs(_currentImageAspectRatio - seriesBoxAspectRatioR))
                        {
                            seriesCols = seriesCols + 1;          // Give it a new column/row.
                            // A row is dropped only if the remaining rows times the new column
                            // count still exceed the child count. This stops the grid from keeping
                            // more cells than the added column makes necessary.
                            if (((seriesRows - 1) * seriesCols)
                                > _childViewers.Count)
                            {
                                seriesRows = seriesRows - 1;
                            }
                        }
                        else
                        {
                            seriesRows = seriesRows + 1;          // Give it a new column/row.
                            // Same trim for columns after a row is added.
                            if ((seriesRows * (seriesCols - 1))
                                > _childViewers.Count)
                            {
                                seriesCols = seriesCols - 1;
                            }
                        }

                        // Recomputed on each pass; the loop ends once the grid has at least as
                        // many cells as children.
                        windowsToDisplay = seriesRows * seriesCols;
                    }
                }
            }

            // UPDATE TABLE 
            if (seriesRows != _studyLayoutRows ||
                seriesCols != _studyLayoutCols)
            {
                // The stored size is the grown one, so StudyLayoutChanged reports the grid
                // actually used, which can be larger than requested.
                _studyLayoutRows = seriesRows;
                _studyLayoutCols = seriesCols;
                OnStudyLayoutChanged();
            }

            // Styles are rebuilt only when the counts change; otherwise the existing cells are
            // reused and only their contents are checked.
            if (seriesPanel.ColumnCount != seriesCols ||
                seriesPanel.RowCount != seriesRows)
            {
                seriesPanel.ColumnCount = seriesCols;
                seriesPanel.RowCount = seriesRows;
                
                seriesPanel.ColumnStyles.Clear();
                seriesPanel.RowStyles.Clear();

                // Example: 3 rows give about 33.3 percent each; with 2 columns, each column gets
                // 50 percent.
                float rowSize = (float)(100.0 / seriesRows);
                float columnSize = (float)(100.0 / seriesCols);

                // One column style a column: Mono's TableLayoutPanel shares the width among all
                // ColumnStyles, so a style per cell narrowed the first columns.
                for (int row = 0; row < seriesRows; row++)
                {
                    seriesPanel.RowStyles.Add(new RowStyle(SizeType.Percent, rowSize));
                }
                for (int col = 0; col < seriesCols; col++)
                {
                    seriesPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columnSize));
                }
            }

            // Fill panel based on O indexed array...
            absoluteChildrenIndex = 0;
            lock (_childViewers)
            {
                // Fills row by row. With children [A, B, C] in a 2 by 2 grid, A goes to row 0
                // column 0, B to row 0 column 1, C to row 1 column 0, and the last cell is
                // emptied. A cell already holding the right child is left alone.
                for (int r = 0; r < seriesRows; r++)
                {
                    for (int c = 0; c < seriesCols; c++)
                    {
                        // What is currently in the panel here?
                        SeriesViewer current = (SeriesViewer)seriesPanel.GetControlFromPosition(c, r);

                        // Is there an "available" child to place here?
                        if (absoluteChildrenIndex < _childViewers.Count)
                        {
                            // Yes...  there is an available "child" to place here...

                            // Get it...
                            SeriesViewer child = _childViewers[absoluteChildrenIndex++];

                            // Is it the right child to add here?
                            if (child != current)
                            {
                                // Remove whatever is there from panel...
                                if (current != null)
                                    seriesPanel.Controls.Remove(current);

                                // Add to panel
                                seriesPanel.Controls.Add(child, c, r);
                            }
                        }
                        else
                        {
                            // No...  if any remaining... remove it from panel
                            if (current != null)
                                seriesPanel.Controls.Remove(current);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads the first series-number value of the series and stores it on the child before
        /// sorting. A missing value leaves 0, and int.TryParse also yields 0 when the text does not
        /// parse.
        /// </summary>
        private void InsertChildViewer(SeriesViewer child)
        {
            int n = 0;
            string value = ((CGeneralSeriesModule)child.ReviewerSeries)
                .GetFirst_SeriesNumber(null);
            if (value != null)
            {
                int.TryParse(value, out n);
            }
            child.SeriesNumber = n;

            lock (_childViewers)
            {
                // Sort by sequence numbers... 

                // Take a look at the last n... while we are in front of something with a higher sequence... keep sliding back...
                int position = _childViewers.Count;
                // Scans back from the end while the left neighbour's number is greater, so equal
                // numbers keep their insertion order. Example: numbers [1, 3, 5] and a new 3;
                // position moves from 3 to 2 and stops at the existing 3, giving [1, 3, 3, 5].
                while (position > 0)
                {
                    if (_childViewers[position - 1].SeriesNumber <= n)
                        break;

                    --position;
                }

                // Insert at specified positon...
                _childViewers.Insert(position, child);
            }
        }

        /// <summary>
        /// Inserts the child in sorted order, docks it to fill its cell and wires its events before
        /// announcing it. The child is not placed in the panel here; LayoutDisplay or ReloadSeries
        /// does that.
        /// </summary>
        private void Add(SeriesViewer child)
        {
            InsertChildViewer(child);

            child.SeriesViewerClose += seriesViewer_Close;
            child.Dock = DockStyle.Fill;
            child.Margin = new Padding(0, 0, 0, 0);

            child.ViewerSelected += SeriesViewer_ViewerSelected;
            child.ViewerActivated += SeriesViewer_ViewerActivated;
            child.ViewerDeactivated += SeriesViewer_ViewerDeactivated;
            child.ImageFrameAbsolutePositionChanged +=
                SeriesViewer_ImageFrameAbsolutePositionChanged;

            OnSeriesViewerAdded(child);
        }

        /// <summary>
        /// Creates a viewer for the series. When layoutDisplayFlag is set, the grid is laid out
        /// again at the stored size, growing if the new child does not fit; SetStudyLayout passes
        /// false and lays out once at the end.
        /// </summary>
        public SeriesViewer Add(ReviewerSeries newSeries, bool layoutDisplayFlag)
        {
            SeriesViewer child = new SeriesViewer(this, newSeries);
            Add(child);

            if (layoutDisplayFlag)
            {
                LayoutDisplay(_studyLayoutRows, _studyLayoutCols);
            }

            return child;
        }

        /// <summary>
        /// Index of the viewer's series in the study's Series list, used as its position for
        /// navigation.
        /// </summary>
        private int SeriesNumber(SeriesViewer seriesViewer)
        {
            return (this._reviewerStudy.Series.IndexOf(
                seriesViewer.ReviewerSeries));
        }

        /// <summary>
        /// Public form that drops the loaded flag.
        /// </summary>
        public ReviewerSeries GetNextSeries()
        {
            bool load;
            return (GetNextSeries(out load));
        }
        /// <summary>
        /// Matches on the first value of each Series Instance UID, by exact equality.
        /// </summary>
        private bool SeriesAlreadyDisplayed(ReviewerSeries series)
        {
            return
                GetAllChildSeriesViewers()
                .Any(sv => ((BaseVarStr)((CGeneralSeriesModule)sv.ReviewerSeries).SeriesInstanceUID)[0] ==
                    ((BaseVarStr)((CGeneralSeriesModule)series).SeriesInstanceUID)[0]);
        }


        /// <summary>
        /// Searches forward from the active series for the first series that is displayable and not
        /// already shown; null when nothing is active or none remains. loaded reports whether a
        /// child viewer for that series exists, matched by UID ignoring case.
        /// </summary>
        private ReviewerSeries GetNextSeries(out bool loaded)
        {
            loaded = false;
            var series = ActiveSeriesViewer;
            if (series == null)
                return (null);

            for (var i = SeriesNumber(series) + 1; i < this._reviewerStudy.Series.Count; i++)
            {
                ReviewerSeries nextSeries = this._reviewerStudy.Series[i];

                if (SeriesAlreadyDisplayed(nextSeries))
                    continue;

                if (!nextSeries.IsDisplayable())
                    continue;

                if (ChildViewer(nextSeries) != null)
                {
                    loaded = true;
                }

                return (nextSeries);
            }

            return (null);
        }

        /// <summary>
        /// Adds the next series as a new grid cell. LoadNextSeries instead replaces the active
        /// viewer's series in its own cell.
        /// </summary>
        public void AddNextSeries()
        {
            ReviewerSeries nextSeries = GetNextSeries();
            if (nextSeries == null)
                return;

            Add(nextSeries, true);
        }

        /// <summary>
        /// Removes the viewer from the list and raises position or selection events, then takes it
        /// out of the panel and disposes it. Emptying the list clears the active viewer, raises an
        /// empty selection and announces the Empty position.
        /// </summary>
        private void RemoveChildViewer(SeriesViewer seriesViewer)
        {
            lock (_childViewers)
            {
                _childViewers.Remove(seriesViewer);

                if (_childViewers.Count > 0)
                {
                    // With children left, the stored relative position is re-raised unchanged;
                    // Remove recomputes it afterwards.
                    OnSeriesRelativePositionChanged();
                }
                else
                {
                    ActiveSeriesViewer = null;

                    OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs());
                    SetSeriesRelativePositionChanged(RelativePositions.Empty);
                }
            }

            seriesPanel.Controls.Remove(seriesViewer);
            seriesViewer.Dispose();
        }

        /// <summary>
        /// Replaces the active viewer in place. The cell coordinates are read before removal,
        /// because removal takes the viewer out of the panel. The new viewer is put into that same
        /// cell directly rather than through LayoutDisplay.
        /// </summary>
        private void ReloadSeries(
            SeriesViewer activeSeries,
            ReviewerSeries seriesToOpen)
        {
            int column = seriesPanel.GetColumn(activeSeries);
            int row = seriesPanel.GetRow(activeSeries);

            RemoveChildViewer(activeSeries);

            // The new viewer is sorted into _childViewers by series number, so its list index can
            // differ from the old one even though it keeps the old cell.
            activeSeries = new SeriesViewer(this, seriesToOpen);
            Add(activeSeries);

            seriesPanel.Controls.Add(activeSeries, column, row);

            // Reset UI
            OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs(
                this, activeSeries, null));
            // Position events are recomputed for the newly opened series, since its index in the
            // study differs from the replaced one.
            UpdateRelativeSeriesPosition(activeSeries);

            activeSeries.Invalidate();
        }


        /// <summary>
        /// Does nothing when no series is active or no later displayable series remains unshown.
        /// </summary>
        public void LoadNextSeries()
        {
            var activeSeries = ActiveSeriesViewer;
            if (activeSeries == null)
                return;

            ReviewerSeries seriesToOpen = GetNextSeries();

            if (seriesToOpen == null)
                return;

            ReloadSeries(activeSeries, seriesToOpen);
        }

        /// <summary>
        /// Public form that drops the loaded flag.
        /// </summary>
        public ReviewerSeries GetPreviousSeries()
        {
            bool load;
            return (GetPreviousSeries(out load));
        }
        /// <summary>
        /// Mirrors GetNextSeries, scanning backward from the active series toward index 0 and
        /// skipping shown or non-displayable series.
        /// </summary>
        private ReviewerSeries GetPreviousSeries(out bool loaded)
        {
            loaded = false;
            var series = ActiveSeriesViewer;
            if (series == null)
                return (null);

            for (int i = SeriesNumber(series) - 1; i >= 0; i--)
            {
                ReviewerSeries previousSeries = _reviewerStudy.Series[i];
                if (SeriesAlreadyDisplayed(previousSeries))
                    continue;
                if (!previousSeries.IsDisplayable())
                    continue;

                if (ChildViewer(previousSeries) != null)
                {
                    loaded = true;
                }

                return (previousSeries);
            }
            return (null);
        }

        /// <summary>
        /// Adds the previous series as a new grid cell and lays the grid out again.
        /// </summary>
        public void AddPreviousSeries()
        {
            var previousSeries = GetPreviousSeries();
            if (previousSeries == null)
                return;

            Add(previousSeries, true);
        }

        /// <summary>
        /// Replaces the active viewer's series with the previous one in the same cell; does nothing
        /// when there is no active series or no candidate.
        /// </summary>
        public void LoadPreviousSeries()
        {
            SeriesViewer activeSeries = ActiveSeriesViewer;
            if (activeSeries == null)
                return;

            ReviewerSeries seriesToOpen = GetPreviousSeries();

            if (seriesToOpen == null)
                return;

            ReloadSeries(activeSeries, seriesToOpen);
        }

        /// <summary>
        /// Removes a child; if no series viewer is active afterwards, selects a neighbour. Example:
        /// removing B from [A, B, C] selects A, and removing A selects B. With nothing left, null
        /// is passed and defaults apply. Positions are then recomputed, and StudyViewerClose is
        /// raised if the study is now empty.
        /// </summary>
        public void Remove(SeriesViewer seriesViewer)
        {
            lock (_childViewers)
            {
                // A viewer that is not a child is ignored, so a repeated close request is
                // harmless.
                if (!_childViewers.Contains(seriesViewer))
                    return;

                //
                // Before removal... determine which window is "currently" the most
                // likely to become active as a result of me being removed...
                //
                SeriesViewer nextActiveViewer;
                // The index is taken before removal, because the list shifts afterwards.
                int oldPosition = _childViewers.IndexOf(seriesViewer);

                RemoveChildViewer(seriesViewer);

                // Post removal ... active window is gone...
                if (ActiveSeriesViewer == null)
                {
                    nextActiveViewer = null;

                    // Prefers the child just before the removed slot; otherwise the one that slid
                    // into the slot, if any.
                    if (oldPosition > 0)
                    {
                        nextActiveViewer = _childViewers[oldPosition - 1];
                    }
                    else if (oldPosition < _childViewers.Count)
                    {
                        nextActiveViewer = _childViewers[oldPosition];
                    }

                    OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs(
                        this, nextActiveViewer, null));
                }
                
                
                //
                // Update UI...
                //
                UpdateRelativeSeriesPosition(ActiveSeriesViewer);
                this.seriesPanel.Invalidate();
            }

            // Checked after the lock is released, so close handlers run without it held.
            if (this.Empty == true)
            {
                OnStudyViewerClose();
            }
        }

        /// <summary>
        /// Compares the whole UID text from ToString with the given value.
        /// </summary>
        public void Remove(String seriesInstanceUID)
        {
            for (int i = 0;  i < _childViewers.Count ; i++)
            {
                SeriesViewer sv = _childViewers[i];
                if ( ((CGeneralSeriesModule)sv.ReviewerSeries).SeriesInstanceUID.ToString() 
                    == seriesInstanceUID)
                {
                    Remove(sv);
                }
            }
        }

        /// <summary>
        /// Finds the child showing the given series by its first Series Instance UID, ignoring
        /// case; null when no child matches.
        /// </summary>
        public SeriesViewer ChildViewer(ReviewerSeries reviewerSeries)
        {
            string sUID = ((CGeneralSeriesModule)reviewerSeries).GetFirst_SeriesInstanceUID(string.Empty); 
          
            foreach (SeriesViewer seriesViewer in GetAllChildSeriesViewers())
            {
                if (String.Compare(((CGeneralSeriesModule)seriesViewer.ReviewerSeries).GetFirst_SeriesInstanceUID(string.Empty), sUID, 
                    StringComparison.OrdinalIgnoreCase) == 0)
                    return (seriesViewer);
            }

            return (null);
        }
    }
}
