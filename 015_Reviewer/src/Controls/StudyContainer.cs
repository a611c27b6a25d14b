/*
 * Hosts one tabbed StudyViewer per open study and keeps track of which study, series and image
 * viewer is active. Studies are stored in a list sorted by their first Study Instance UID. Child
 * viewers report changes through events: this class keeps only the active viewer's values and
 * raises its own events from them. Commands go either to the active image or to every image of the
 * active series, depending on SynchronizeSeries. A background cine thread, started on Load and
 * stopped in Dispose, advances all series viewers and posts the measured frame rate back to the UI
 * thread. Dropping a single DICOM Part 10 file builds a preview tab on drag enter and fills it on
 * drop.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display;
using LorbeRio.Display.Images;
using LorbeRio.Display.LUT;
using Reviewer.Common.Activation;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Configuration.User;
using Reviewer.Common.Diagnostics;
using Reviewer.Controls.StudyView.SeriesView.ImageView;
using Reviewer.Controls.StudyView.SeriesView;
using Reviewer.Controls.StudyView;
using Reviewer.Localization;
using Reviewer.Formatting;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;

#endregion

namespace Reviewer.Controls
{
    /// <summary>
    /// Tabbed container that hosts one study viewer per open study.
    /// </summary>
    public 
    class
    StudyContainer
    :
        TabbedGroups
    {

        #region Constants

        /// <summary>
        /// Bounds that SetCineFramesPerSec clamps every requested rate to, so the cine thread's
        /// frame period stays between 10 ms (100 fps) and 2000 ms (0.5 fps).
        /// </summary>
        public const double CineFramesperSecondMin = 0.5;
        public const double CineFramesperSecondMax = 100.0;
        public const int DefaultMagnifyZoom = 2;

        #endregion


        #region Constructors

        /// <summary>
        /// Wires the tabbed-group events, seeds the cached overlay and ruler modes from the user
        /// configuration, and hooks the Load and viewport-reset events. The cine thread is not
        /// started here; it starts when Load fires.
        /// </summary>
        public
        StudyContainer
        (
        )
        :
            base()
        {
            InitializeComponent();

            // Both default properties read the user configuration, so the cached modes start from
            // the saved on/off setting rather than the field initializers.
            _overlayDisplayMode = DefaultOverlayDisplayMode;
            _rulerDisplayMode = DefaultRulerDisplayMode;
            dragFile = string.Empty;
            // Starting the cine thread on Load rather than in the constructor means it only runs
            // once the control is actually loaded.
            this.Load += new EventHandler(StudyContainer_Load);
            // Subscribed through the ImageViewer type name, so any image viewer raising it resets
            // the active series, not only viewers owned by this container.
            ImageViewer.ResetViewportLevelEvent += new EventHandler(StudyContainer_ResetViewerportLevel);
        }

        ~StudyContainer()
        {
            base.Dispose();
        }

        /// <summary>
        /// Creates and starts the background cine loop (CineTimer_Fcn). The thread reference is
        /// kept so Cleanup can join it and the loop clears it when it exits.
        /// </summary>
        void StudyContainer_Load(object sender, EventArgs e)
        {
            m_CineTimerThread = new Thread(new ThreadStart(CineTimer_Fcn));
            // Highest priority keeps frame timing close to the requested period when the UI thread
            // is busy.
            m_CineTimerThread.Priority = ThreadPriority.Highest;
            m_CineTimerThread.Name = "CineThread";
            m_CineTimerThread.Start();
        }

        /// <summary>
        /// Applies the default window/level preset index to every image of the active series with
        /// UpdateImmediately; when no series is active nothing happens.
        /// </summary>
        void StudyContainer_ResetViewerportLevel(object sender, EventArgs e)
        {
            if (_activeSeriesViewer != null)
            {
                foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in _activeSeriesViewer.GetAllChildImageViewers())
                {
                    imageViewer.SetWindowLevelPreset(SetFlags.UpdateImmediately, _defaultWindowLevelPresetIndex);
                }
            }
        }

        /// <summary>
        /// Stops the cine thread: raises the stop flag that CineTimer_Fcn polls, then waits for the
        /// thread to end.
        /// </summary>
        void Cleanup()
        {
            m_CineTimerStop = true;
            if (m_CineTimerThread != null)
            {
                // Join returns false after each one-second wait while the thread is still running;
                // DoEvents between waits keeps this thread's message queue moving, so work the
                // cine thread has posted with BeginInvoke can still run while Cleanup waits.
                while (!m_CineTimerThread.Join(new TimeSpan(0, 0, 1)))
                {
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Stops the cine thread before the components and the base control are disposed, so the
        /// loop does not tick viewers that are being torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Cleanup();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup that connects the TabbedGroups page, drag and close events to the
        /// handlers in the TabbedGroups Event Handlers region; BeginInit/EndInit and
        /// Suspend/ResumeLayout bracket the wiring so no layout runs in between.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // StudyContainer
            // 
            this.Name = "StudyContainer";
            this.PageChanged += new TabbedGroups.PageChangeHandler(this.StudyContainer_PageChanged);
            this.ExternalDropRaw += new TabbedGroups.ExternalDropRawHandler(this.StudyContainer_ExternalDropRaw);
            this.ExternalDropType += new TabbedGroups.ExternalDropTypeHandler(this.StudyContainer_ExternalDropType);
            this.ActiveLeafChanged += new EventHandler(this.StudyContainer_ActiveLeafChanged);
            this.ExternalDragOver += new TabbedGroups.ExternalDragHandler(this.StudyContainer_ExternalDragOver);
            this.ExternalDragEnter += new TabbedGroups.ExternalDragHandler(this.StudyContainer_ExternalDragEnter);
            this.PageCloseRequest += new TabbedGroups.PageCloseRequestHandler(this.StudyContainer_PageCloseRequest);
            this.ExternalDrop += new TabbedGroups.ExternalDropHandler(this.StudyContainer_ExternalDrop);
            this.ExternalDragLeave += new TabbedGroups.ExternalDragLeaveHandler(this.StudyContainer_ExternalDragLeave);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Only stored and returned here; the rate the cine thread uses is the separate value set
        /// through SetCineFramesPerSec.
        /// </summary>
        public int DefaultCineFramesPerSec
        {
            set { this._defaultCineFramesPerSec = value; }
            get { return this._defaultCineFramesPerSec; }
        }

        /// <summary>
        /// Gets or sets the default MouseWheelMode.
        /// </summary>
        /// <value>The default mouse wheel mode.</value>
        public InteractionModes DefaultMouseWheelMode
        {
            set { this._defaultMouseWheelMode = value; }
            get { return this._defaultMouseWheelMode; }
        }

        /// <summary>
        /// Applied to every image viewer by ResetImage, including each newly added one.
        /// </summary>
        public GrayscaleSoftcopyPresentationStateIOD DefaultPresentationState
        {
            set { this._defaultPresentationState = value; }
            get { return this._defaultPresentationState; }
        }

        /// <summary>
        /// Gets or sets the default MiddleMouseMode.
        /// </summary>
        /// <value>The default middle mouse mode.</value>
        public InteractionModes DefaultMiddleMouseMode
        {
            set { this._defaultMiddleMouseMode = value; }
            get { return this._defaultMiddleMouseMode; }
        }

        /// <summary>
        /// Gets or sets the default RightMouseMode.
        /// </summary>
        /// <value>The default right mouse mode.</value>
        public InteractionModes DefaultRightMouseMode
        {
            set { this._defaultRightMouseMode = value; }
            get { return this._defaultRightMouseMode; }
        }

        /// <summary>
        /// False when no study is active; otherwise the active study viewer decides.
        /// </summary>
        public bool CanStepForward
        {
            get
            {
                StudyViewer sv = this._activeStudyViewer;
                if (sv == null)
                    return false;
                else
                    return sv.CanStepForward;
            }
        }

        /// <summary>
        /// Same rule as CanStepForward: false without an active study viewer.
        /// </summary>
        public bool CanStepBackward
        {
            get
            {
                StudyViewer sv = this._activeStudyViewer;
                if (sv == null)
                    return false;
                else
                    return sv.CanStepBackward;
            }
        }

        /// <summary>
        /// Returns the number of image frames in the active series.
        /// </summary>
        /// <value>The frame count.</value>
        public int FrameCount
        {
            // Returns 0 when no study viewer is active.
            get
            {
                StudyViewer sv = this._activeStudyViewer;
                if (sv == null)
                    return 0;
                else
                    return sv.FrameCount;
            }
        }

        /// <summary>
        /// Snapshot of the stored studies in key order (sorted by Study Instance UID), so callers
        /// may iterate it while studies are added or removed.
        /// </summary>
        public ReviewerStudy[] Studies
        {
            get
            {
                ReviewerStudy[] array = new ReviewerStudy[this._reviewerStudies.Values.Count];
                this._reviewerStudies.Values.CopyTo(array, 0);
                return array;
            }
        }

        /// <summary>
        /// Set by ActivateStudy and by the viewer activated/deactivated handlers; null while no
        /// study tab is active.
        /// </summary>
        public
        Reviewer.Controls.StudyView.StudyViewer
        ActiveStudyViewer
        {
            get { return _activeStudyViewer; }
        }

        /// <summary>
        /// Null whenever ActivateStudy found no series in the active study.
        /// </summary>
        public
        Reviewer.Controls.StudyView.SeriesView.SeriesViewer
        ActiveSeriesViewer
        {
            get { return _activeSeriesViewer; }
        }

        /// <summary>
        /// The image viewer whose events are mirrored into this container's cached state; null when
        /// the active series has no image viewer.
        /// </summary>
        public
        Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer
        ActiveImageViewer
        {
            get { return _activeImageViewer; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the series display are synchronized.  If they are not
        /// synchronized, the PSI is applied only to the active image.  If they are synchronized, the PSI is applied
        /// to all images within the series.
        /// </summary>
        /// <value><c>true</c> if [synchronize series]; otherwise, <c>false</c>.</value>
        public bool SynchronizeSeries
        {
            get
            {
                return this._synchronizeSeries;
            }
            set
            {
                // Setting the same value again does nothing, so existing per-image settings are
                // not overwritten.
                if (this._synchronizeSeries == value)
                    return;

                this._synchronizeSeries = value;

                // The field is assigned first so that the _Synchronized calls below route to the
                // whole active series; the cached scale and window/level last reported by the
                // active image then spread to every image in that series.
                if (this._synchronizeSeries == true)
                {
                    //make sure the all images in the active sereis use the active image preset
                    SetImageScale_Synchronized(SetFlags.None, _imageScaleType, _imageScaleValue);
                    SetWindowLevel_Synchronized(SetFlags.None, _windowLevelCenter, _windowLevelWidth);
                }
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Returns null for an unknown UID rather than throwing, since the lookup is guarded by a
        /// key check first.
        /// </summary>
        public ReviewerStudy
        FindStudy
        (
            string  studyInstanceUid
        )
        {
            if ( ! _reviewerStudies.Keys.Contains(studyInstanceUid) )
                return null;
            else
                return _reviewerStudies[studyInstanceUid];
        }

        /// <summary>
        /// Opens a study in its own tab and returns its position in the UID-sorted study list. A
        /// study already open with the same number of series is only brought to the front; with a
        /// different series count the old tab is closed and the study is reloaded.
        /// </summary>
        public 
        int
        Add
        (
            ReviewerStudy  study
        )
        {
            ReviewerStudy existingStudy;
            // TryGetValue leaves existingStudy null when the UID is not stored, which selects the
            // first-time path.
            _reviewerStudies.TryGetValue(study.GetFirst_StudyInstanceUID(), out existingStudy);
            if (existingStudy == null)
            {
                _reviewerStudies.Add(study.GetFirst_StudyInstanceUID(), study);
                AddToCore(study);
            }
            else
            {
                // A changed series count is the only signal treated as new content: the old study,
                // its viewers and tab are removed before the new object is stored under the same
                // key.
                if (existingStudy.Series.Count != study.Series.Count)
                {
                    Remove(existingStudy);
                    _reviewerStudies.Add(study.GetFirst_StudyInstanceUID(), study);
                    AddToCore(study);
                }
                else
                {
                    // The stored study object is kept; the passed one is not stored, and only its
                    // tab is selected.
                    TabPage page = findStudyTabPage(study);
                    page.Selected = true;
                }
            }

            // The index is the key's position in sorted string order, not the order of addition:
            // with "1.2.10" already stored, adding "1.2.3" returns 1 because "1.2.10" sorts first.
            return _reviewerStudies.Keys.IndexOf(study.GetFirst_StudyInstanceUID());
        }


        /// <summary>
        /// Opens one series of a study, registering the study if needed, and returns the study's
        /// sorted index. The tab and series viewer are created on demand by AddToCore.
        /// </summary>
        public 
        int
        Add
        (
            ReviewerStudy   parentStudy,
            ReviewerSeries  series
        )
        {
            String uid = parentStudy.GetFirst_StudyInstanceUID();
            // A first-seen study is stored; a known one keeps its stored object and only has its
            // tab selected.
            if (!_reviewerStudies.Keys.Contains(uid))
                _reviewerStudies.Add(parentStudy.GetFirst_StudyInstanceUID(), parentStudy);
            else
            {
                TabPage page = findStudyTabPage(parentStudy);
                page.Selected = true;
            }
            // Taken before AddToCore, so the index still refers to the stored key even if loading
            // fails and AddToCore removes the study again.
            int studyIndex = _reviewerStudies.Keys.IndexOf(parentStudy.GetFirst_StudyInstanceUID());

            StudyViewer studyViewer;
            SeriesViewer seriesViewer;
            AddToCore(parentStudy, series, out studyViewer, out seriesViewer);
            return studyIndex;
        }

        /// <summary>
        /// Used by drag and drop to fill an existing preview tab instead of creating a new one. A
        /// study already stored keeps its stored object, but the given page is still filled by
        /// AddToCore.
        /// </summary>
        int Add(ReviewerStudy study, TabPage page)
        {
            String uid = study.GetFirst_StudyInstanceUID();
            if (!_reviewerStudies.Keys.Contains(uid))
                _reviewerStudies.Add(study.GetFirst_StudyInstanceUID(), study);
            else
                page.Selected = true;
            int studyIndex = _reviewerStudies.Keys.IndexOf(study.GetFirst_StudyInstanceUID());
            AddToCore(study, page);
            return studyIndex;
        }

        /// <summary>
        /// Collects the Series Instance UID of each series in the study, in list order, as strings
        /// for comparison with displayed UIDs.
        /// </summary>
        List<String> GetSeriesInstanceUIDs(ReviewerStudy study)
        {
            List<String> uids = new List<string>();
            foreach (ReviewerSeries series in study.Series)
            {
                uids.Add(series.SeriesInstanceUID.ToString());
            }

            return uids;
        }

        /// <summary>
        /// Closes series viewers of an open study whose series are no longer in the given study's
        /// series list. Nothing happens for a null study or one with no series, so an empty
        /// selection never clears a viewer.
        /// </summary>
        public void RemoveUnselectedSeries(ReviewerStudy study)
        {
            if (study != null && study.Series != null && study.Series.Count > 0)
            {
                string studyInstanceUid = study.GetFirst_StudyInstanceUID();
                StudyViewer[] studyViewers = GetAllStudyChildViewers();
                foreach (StudyViewer sv in studyViewers)
                {
                    // Study UIDs are matched ignoring case, so viewers whose UID differs only in
                    // letter case count as the same study.
                    if (String.Compare(sv.ReviewerStudy.GetFirst_StudyInstanceUID(), studyInstanceUid, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        List<string> uids = sv.GetDisplayedSeriesUIDs();
                        List<string> selectedUids = GetSeriesInstanceUIDs(study);
                        foreach (string uid in uids)
                        {
                            // List.Contains compares series UIDs case-sensitively, unlike the
                            // study UID match above.
                            if (!selectedUids.Contains(uid))
                            {
                                // Each removal is done under the viewer's own lock, the same
                                // object other code can lock on while reading it.
                                lock (sv)
                                {
                                    sv.Remove(uid);
                                }
                            }
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Closes a study: drops its viewers from the child list, removes it from the study list
        /// and its tabs from the active leaf, then moves the active selection to another open study
        /// if the closed one was active.
        /// </summary>
        public
        void
        Remove
        (
            ReviewerStudy  study
        )
        {
            string studyInstanceUid = study.GetFirst_StudyInstanceUID();

            // Remove StudyViewer from _childViewers list.
            StudyViewer[] studyViewers = GetAllStudyChildViewers();
            // Works on a snapshot from GetAllStudyChildViewers, so the list can be changed inside
            // the loop; each removal takes the same lock the cine thread's snapshot uses.
            foreach (StudyViewer sv in studyViewers)
            {
                if (String.Compare(sv.ReviewerStudy.GetFirst_StudyInstanceUID(), studyInstanceUid, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    lock (_childViewers) { _childViewers.Remove(sv); }
                }
            }

            // Remove ReviewerStudy.
            _reviewerStudies.Remove(studyInstanceUid);

            // Remove the tab page corresponding to study being removed.
            if (base.ActiveLeaf == null)
                return;
            List<TabPage> pagesToRemove = new List<TabPage>();
            // Only the active leaf's tabs are searched; matching pages are collected first because
            // the TabPages collection cannot be changed while it is being enumerated.
            foreach (TabPage tp in base.ActiveLeaf.TabPages)
            {
                if (tp.Control is StudyViewer)
                {
                    StudyViewer sv = (StudyViewer)tp.Control;
                    if (String.Compare(sv.ReviewerStudy.GetFirst_StudyInstanceUID(), studyInstanceUid, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        pagesToRemove.Add(tp);
                    }
                }
            }
            // Second pass removes the collected pages once enumeration is over.
            foreach (TabPage tp in pagesToRemove)
            {
                base.ActiveLeaf.TabPages.Remove(tp);
            }
            // Only when the closed study was active does the selection move; otherwise the current
            // selection stays.
            if (_activeStudyViewer != null &&
                String.Compare(_activeStudyViewer.ReviewerStudy.GetFirst_StudyInstanceUID(), studyInstanceUid, StringComparison.OrdinalIgnoreCase) == 0)
            {
                StudyViewer newStudyViewer = null;
                if (newStudyViewer == null && _childViewers.Count > 0)
                    newStudyViewer = _childViewers[0];
                // Falls back to the first remaining study viewer; with none left ActivateStudy
                // receives null and clears the active study, series and image together.
                this.ActivateStudy(newStudyViewer, null, null);
            }
        }

        #endregion


        #region Annotation Smoothing Mode

        public delegate void AnnotationSmoothingModeChangedHandler(StudyContainer caller, SmoothingMode annotationSmoothingMode);
        public event AnnotationSmoothingModeChangedHandler AnnotationSmoothingModeChanged;

        /// <summary>
        /// Raise helper pattern used throughout: returns when nobody subscribed, otherwise reports
        /// the cached value with this container as the caller.
        /// </summary>
        void OnAnnotationSmoothingModeChanged()
        {
            if (AnnotationSmoothingModeChanged == null)
                return;

            AnnotationSmoothingModeChanged(this, _annotationSmoothingMode);
        }

        /// <summary>
        /// Events from image viewers other than the active one are dropped, so the cached value and
        /// listeners always reflect the active image only.
        /// </summary>
        void ImageViewer_AnnotationSmoothingModeChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, SmoothingMode mode)
        {
            if (caller != _activeImageViewer)
                return;

            _annotationSmoothingMode = mode;
            OnAnnotationSmoothingModeChanged();
        }

        public SmoothingMode DefaultAnnotationSmoothingMode
        {
            get { return _defaultAnnotationSmoothingMode; }
            set { _defaultAnnotationSmoothingMode = value; }
        }

        /// <summary>
        /// Applies the smoothing mode to every image viewer of every open study, not just the
        /// active series.
        /// </summary>
        public void SetAnnotationSmoothingMode_AllImageViewers(SmoothingMode value)
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = GetAllChildImageViewers();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetAnnotationSmoothingMode(value);
            }
        }

        #endregion


        #region Clear Annotations
        
        /// <summary>
        /// Clears annotations on every image in the active study across all its series; with no
        /// active study nothing is cleared.
        /// </summary>
        public void ClearAnnotations_ActiveStudy()
        {
            if (_activeStudyViewer != null)
            {
                Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = GetAllImageViewersInCurrentStudy();
                foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
                {
                    imageViewer.ClearAnnotations();
                }
            }
        }

        #endregion


        #region Cine

        /// <summary>
        /// The requested cine rate; it stays 0 until SetCineFramesPerSec is first called, and the
        /// cine thread does not reconfigure while it is 0.
        /// </summary>
        public double CineFramesPerSec                                                                  { get { return _cineFramesPerSecond; } }
        public delegate void CineFramesPerSecondChangedHandler(StudyContainer caller, double framesPerSec);
        public event CineFramesPerSecondChangedHandler CineFramesPerSecondChanged;

        void OnCineFramesPerSecondChanged()
        {
            if (CineFramesPerSecondChanged == null)
                return;

            CineFramesPerSecondChanged(this, _cineFramesPerSecond);
        }

        /// <summary>
        /// Clamps the rate into [CineFramesperSecondMin, CineFramesperSecondMax], ignores an
        /// unchanged value, updates the active study's cine speed menu and raises
        /// CineFramesPerSecondChanged. The cine thread notices the new value on its next pass.
        /// </summary>
        public  void  SetCineFramesPerSec(double cineFramesPerSec)
        {
            if (cineFramesPerSec < CineFramesperSecondMin)
                cineFramesPerSec = CineFramesperSecondMin;
            if (cineFramesPerSec > CineFramesperSecondMax)
                cineFramesPerSec = CineFramesperSecondMax;

            // After clamping, a request beyond a bound can equal the current rate: at 100 fps a
            // request for 125 clamps to 100 and returns here without an event.
            if (_cineFramesPerSecond == cineFramesPerSec)
                return;

            _cineFramesPerSecond = cineFramesPerSec;
            if (_activeStudyViewer != null)
            {
                // Keeps the context menu speed buttons of the active study in step with the new
                // rate.
                _activeStudyViewer.SetSeriesPanelContextMenuCineSpeedButtons(_cineFramesPerSecond);
            }
            OnCineFramesPerSecondChanged();
        }

        /// <summary>
        /// Lowers the rate by a quarter of itself: 20 fps becomes 15. At 0.5 fps the result 0.375
        /// is clamped back to 0.5, so nothing changes.
        /// </summary>
        public void CineFramesPerSecDecrease()
        {
            double fps = _cineFramesPerSecond;
            fps -= (fps * 0.25);
            SetCineFramesPerSec(fps);
        }

        /// <summary>
        /// Raises the rate by a quarter of itself: 20 fps becomes 25. The steps are not symmetric,
        /// since 20 then decrease then increase gives 18.75.
        /// </summary>
        public void CineFramesPerSecIncrease()
        {
            double fps = _cineFramesPerSecond;
            fps += (fps * 0.25);
            SetCineFramesPerSec(fps);
        }

        /// <summary>
        /// Toggles cine on the active series: Stopped or Paused become Running, Running becomes
        /// Paused, and any other mode leaves the initial Stopped value. With no active series
        /// nothing happens.
        /// </summary>
        public void CinePauseOrRun()
        {
            try
            {
                if (_activeSeriesViewer == null)
                {
                    return;
                }
                else
                {
                    // Starts as Stopped so a play mode not handled in the switch results in
                    // stopping.
                    CinePlayModes newCinePlayMode = CinePlayModes.Stopped;
                    switch (_activeSeriesViewer.CinePlayMode)
                    {
                        case CinePlayModes.Stopped:
                        case CinePlayModes.Paused:
                            newCinePlayMode = CinePlayModes.Running;
                            break;
                        case CinePlayModes.Running:
                            newCinePlayMode = CinePlayModes.Paused;
                            break;
                    }

                    _activeSeriesViewer.SetCinePlayMode(newCinePlayMode);
                }
            }
            catch ( Exception e )
            {
                // Failures are passed to the application-wide handler so a cine toggle never
                // throws out of the command.
                MainForm.HandleException("StudyContainer.CinePauseOrRun", e);
            }
        }
        public delegate void CineFramesPerSecActualChangedHandler(StudyContainer caller, double framesPerSec);
        public event CineFramesPerSecActualChangedHandler CineFramesPerSecActualChanged;

        void OnCineFramesPerSecActualChanged()
        {
            if (CineFramesPerSecActualChanged == null)
                return;

            CineFramesPerSecActualChanged(this, _cineFramesPerSecondActual);
        }
        
        // Delegate to update statistics.
        delegate void UpdateCineFramesPerSecActualDelegate(double cineFramesPerSecActual);

        /// <summary>
        /// Called from the cine thread; BeginInvoke posts the update to the control's thread
        /// without waiting, so the field and the CineFramesPerSecActualChanged event are only
        /// touched on the UI thread and the cine thread never blocks on it.
        /// </summary>
        void UpdateCineFramesPerSecActualAsync(double cineFramesPerSecActual)
        {
            UpdateCineFramesPerSecActualDelegate work = new UpdateCineFramesPerSecActualDelegate(UpdateCineFramesPerSecActual);
            base.BeginInvoke(work, new Object[] { cineFramesPerSecActual });
        }
        /// <summary>
        /// Runs on the UI thread; an unchanged measured rate raises no event.
        /// </summary>
        void UpdateCineFramesPerSecActual(double cineFramesPerSecActual)
        {
            if (_cineFramesPerSecondActual == cineFramesPerSecActual)
                return;

            _cineFramesPerSecondActual = cineFramesPerSecActual;
            OnCineFramesPerSecActualChanged();
        }

        public delegate void CineLoopModeChangedHandler(StudyContainer caller, CineLoopModes cineLoopMode);
        public event CineLoopModeChangedHandler CineLoopModeChanged;

        public CineLoopModes DefaultCineLoopMode
        {
            get { return _defaultCineLoopMode; }
            set { _defaultCineLoopMode = value; }
        }

        public
        CineLoopModes
        CineLoopMode
        {
            get
            {
                return _defaultCineLoopMode;
            }
        }

        void OnCineLoopModeChanged()
        {
            if (CineLoopModeChanged == null)
                return;

            CineLoopModeChanged(this, _cineLoopMode);
        }

        /// <summary>
        /// Stores the loop mode, updates the active study's loop-mode menu button, pushes the mode
        /// to the active series viewer and raises CineLoopModeChanged; an unchanged mode does
        /// nothing.
        /// </summary>
        public
        void
        SetCineLoopMode
        (
            CineLoopModes cineLoopMode
        )
        {
            if (_cineLoopMode == cineLoopMode)
                return;

            // The field is set before the mode is pushed to the series viewer, so if that viewer
            // reports the change back through SeriesViewer_CineLoopModeChanged, the equality check
            // above ends the round trip.
            _cineLoopMode = cineLoopMode;
            if (this._activeStudyViewer != null)
            {
                this._activeStudyViewer.SetSeriesPanelContextMenuCineLoopModeButton(_cineLoopMode);
            }
            if (this._activeSeriesViewer != null)
            {
                this._activeSeriesViewer.SetCineLoopMode(_cineLoopMode);
            }
            OnCineLoopModeChanged();
        }

        /// <summary>
        /// Accepts loop-mode changes from any series viewer, not only the active one, and makes
        /// them the container's mode.
        /// </summary>
        void SeriesViewer_CineLoopModeChanged(SeriesViewer caller, CineLoopModes cineLoopMode)
        {
            this.SetCineLoopMode(cineLoopMode);
        }

        /// <summary>
        /// Switches between two-way and one-way looping: either two-way mode becomes Forwards,
        /// Backwards or Forwards become ForwardAndBackward. Any other mode is left unchanged.
        /// </summary>
        public void CineLoopModeBackAndForthToggle()
        {
            switch (_cineLoopMode)
            {
                case CineLoopModes.ForwardAndBackward:
                case CineLoopModes.BackwardAndForward:
                    SetCineLoopMode(CineLoopModes.Forwards);
                    break;
                case CineLoopModes.Backwards:
                case CineLoopModes.Forwards:
                    SetCineLoopMode(CineLoopModes.ForwardAndBackward);
                    break;
            }
        }

        public delegate void CinePlayModeChangedHandler(StudyContainer caller, CinePlayModes cinePlayMode);
        public event CinePlayModeChangedHandler CinePlayModeChanged;
        public CinePlayModes DefaultCinePlayMode
        {
            get { return _defaultCinePlayMode; }
            set { _defaultCinePlayMode = value; }
        }

        public CinePlayModes CinePlayMode
        {
            get
            {
                return _cinePlayMode;
            }
        }

        void OnCinePlayModeChanged()
        {
            if (CinePlayModeChanged == null)
                return;

            CinePlayModeChanged(this, _cinePlayMode);
        }

        /// <summary>
        /// Same sequence as SetCineLoopMode for the play mode: store, update the active study's
        /// menu button, push to the active series viewer, raise CinePlayModeChanged.
        /// </summary>
        public
        void
        SetCinePlayMode
        (
            CinePlayModes cinePlayMode
        )
        {
            if (_cinePlayMode == cinePlayMode)
                return;

            // Assigned before the push to the series viewer, so an echoed change from that viewer
            // hits the equality check and returns.
            _cinePlayMode = cinePlayMode;

            if (this._activeStudyViewer != null)
            {
                this._activeStudyViewer.SetSeriesPanelContextMenuCinePlayModeButton(_cinePlayMode);
            }
            if (this._activeSeriesViewer != null)
            {
                this._activeSeriesViewer.SetCinePlayMode(cinePlayMode);
            }
            OnCinePlayModeChanged();
        }

        /// <summary>
        /// Like the loop-mode handler, reacts to every series viewer, not only the active one.
        /// </summary>
        void SeriesViewer_CinePlayModeChanged(SeriesViewer caller, CinePlayModes cinePlayMode)
        {
            this.SetCinePlayMode(cinePlayMode);
        }

        #endregion


        #region Image Frame

        public delegate void ImageFrameAbsolutePositionHandler(StudyContainer caller, int absolutePosition);
        public event ImageFrameAbsolutePositionHandler ImageFrameAbsolutePositionChanged;

        void OnImageFrameAbsolutePositionChanged()
        {
            if (ImageFrameAbsolutePositionChanged == null)
                return;

            ImageFrameAbsolutePositionChanged(this, _imageFrameAbsolutePosition);
        }

        /// <summary>
        /// Only the active series viewer's frame position is cached and republished.
        /// </summary>
        void SeriesViewer_ImageFrameAbsolutePositionChanged(SeriesViewer caller, int absolutePosition)
        {
            if (caller != this.ActiveSeriesViewer)
                return;

            _imageFrameAbsolutePosition = absolutePosition;
            OnImageFrameAbsolutePositionChanged();
        }

        public delegate void ImageFrameRelativePositionHandler(StudyContainer caller, RelativePositions relativePosition);
        public event ImageFrameRelativePositionHandler ImageFrameRelativePositionChanged;

        void OnImageFrameRelativePositionChanged()
        {
            if (ImageFrameRelativePositionChanged == null)
                return;

            ImageFrameRelativePositionChanged(this, _imageFrameRelativePosition);
        }

        /// <summary>
        /// Relative frame position from the active series only; other series are ignored.
        /// </summary>
        void SeriesViewer_ImageFrameRelativePositionChanged(SeriesViewer caller, RelativePositions relativePosition)
        {
            if (caller != this.ActiveSeriesViewer)
                return;

            _imageFrameRelativePosition = relativePosition;
            OnImageFrameRelativePositionChanged();
        }

        #endregion


        #region Image PixelUnits

        public delegate void ImagePixelUnitsChangedHandler(StudyContainer caller, PixelUnits imagePixelUnits);
        public event ImagePixelUnitsChangedHandler ImagePixelUnitsChanged;

        void OnImagePixelUnitsChanged()
        {
            if (ImagePixelUnitsChanged == null)
                return;

            ImagePixelUnitsChanged(this, _imagePixelUnits);
        }

        /// <summary>
        /// Pixel units are mirrored from the active image only.
        /// </summary>
        void ImageViewer_ImagePixelUnitsChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, PixelUnits imagePixelUnits)
        {
            if (caller != this._activeImageViewer)
                return;

            _imagePixelUnits = imagePixelUnits;
            OnImagePixelUnitsChanged();
        }
        #endregion


        #region Image Scalability

        public delegate void ImageScalabilityChangedHandler(StudyContainer caller, ScalabilityModes imageScalabilityMode);
        public event ImageScalabilityChangedHandler ImageScalabilityChanged;

        void OnImageScalabilityChanged()
        {
            if (ImageScalabilityChanged == null)
                return;

            ImageScalabilityChanged(this, _imageScalabilityMode);
        }

        /// <summary>
        /// Scalability mode is mirrored from the active image only.
        /// </summary>
        void ImageViewer_ImageScalabilityChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, ScalabilityModes imageScalabilityMode)
        {
            if (caller != this._activeImageViewer)
                return;

            _imageScalabilityMode = imageScalabilityMode;
            OnImageScalabilityChanged();
        }

        #endregion


        #region Image Scale

        public delegate void ImageScaleChangedHandler(StudyContainer caller, ScaleTypes type, double value);
        public event ImageScaleChangedHandler ImageScaleChanged;

        public ScaleTypes DefaultImageScaleType
        {
            get { return _defaultImageScaleType; }
            set { _defaultImageScaleType = value; }
        }

        public double DefaultImageScaleValue
        {
            get { return _defaultImageScaleValue; }
            set { _defaultImageScaleValue = value; }
        }

        void OnImageScaleChanged()
        {
            if (ImageScaleChanged == null)
                return;

            ImageScaleChanged(this, _imageScaleType, _imageScaleValue);
        }

        /// <summary>
        /// Caches both scale type and value from the active image; SynchronizeSeries later reuses
        /// them when spreading the active image's scale across its series.
        /// </summary>
        void ImageViewer_ImageScaleChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, ScaleTypes type, double value)
        {
            if (caller != this._activeImageViewer)
                return;

            _imageScaleType = type;
            _imageScaleValue = value;

            OnImageScaleChanged();
        }


        /// <summary>
        /// Opens the study and series holding the given instance, selects that instance's image by
        /// SOP Instance UID and makes study, series and image active. Null arguments throw; an
        /// instance not found in the study returns without opening anything.
        /// </summary>
        public
        void
        ShowImage
        (
            ReviewerStudy study,
            ReviewerInstance instance
        )
        {
            if (study == null)
                throw new ArgumentNullException("study");
            if (instance == null)
                throw new ArgumentNullException("instance");

            // The series lookup is done inside the given study object; a null result means the
            // instance is not part of it.
            ReviewerSeries rSeries = study.FindSeriesContainingInstance(instance);
            if (rSeries == null)
                return;

            StudyViewer studyViewer;
            SeriesViewer seriesViewer;
            // Creates the tab and series viewer if they are missing, or reuses the existing ones.
            AddToCore(study, rSeries, out studyViewer, out seriesViewer);
            // If the SOP Instance UID matches no image, the selection is left as AddToCore set it.
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = seriesViewer.SelectImage(instance.GetFirst_SOPInstanceUID());
            if (imageViewer != null)
                this.ActivateStudy(studyViewer, seriesViewer, imageViewer);
        }


        /// <summary>
        /// If the series are synchronized, the image scale is applied to all images of the
        /// active series; otherwise it is applied to the active image only.
        /// </summary>
        public
        void
        SetImageScale_Synchronized
        (
            SetFlags setFlags,
            ScaleTypes type,
            double value
        )
        {
           // Routes by the SynchronizeSeries flag; the same split is used by every _Synchronized
           // method below.
           if (this._synchronizeSeries)
            {
                this.SetImageScale_ActiveSeries(setFlags, type, value);
            }
            else
            {
                this.SetImageScale_ActiveImage(setFlags, type, value);
            }
        }

        /// <summary>
        /// Applies the scale to every image of the active series; with no active series the list is
        /// empty and nothing changes.
        /// </summary>
        protected
        void
        SetImageScale_ActiveSeries
        (
            SetFlags setFlags,
            ScaleTypes type,
            double value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetImageScale(setFlags, type, value);
            }
        }

        /// <summary>
        /// Applies the scale to the active image only; with no active image nothing changes.
        /// </summary>
        protected
        void
        SetImageScale_ActiveImage
        (
            SetFlags setFlags,
            ScaleTypes type,
            double value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = this._activeImageViewer;
            if ( imageViewer != null)
            {
                imageViewer.SetImageScale(setFlags, type, value);
            }
        }

        #endregion


        #region Image Centered

        public delegate void ImageCenteredChangedHandler(StudyContainer caller, bool imageCentered);
        public event ImageCenteredChangedHandler ImageCenteredChanged;

        void OnImageCenteredChanged()
        {
            if (ImageCenteredChanged == null)
                return;

            ImageCenteredChanged(this, _imageCentered);
        }

        void ImageViewer_ImageCenteredChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, bool imageCentered)
        {
            if (caller != this._activeImageViewer)
                return;

            _imageCentered = imageCentered;
            OnImageCenteredChanged();
        }


        public bool DefaultImageCentered
        {
            get { return _defaultImageCentered; }
            set { _defaultImageCentered = value; }
        }

        protected
        void
        SetImageCentered_ActiveImage
        (
            SetFlags setFlags,
            bool     value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = this._activeImageViewer;
            if (imageViewer != null)
            {
                imageViewer.SetImageCentered(setFlags, value);
            }
        }

        protected
        void
        SetImageCentered_ActiveSeries
        (
            SetFlags setFlags,
            bool     value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetImageCentered(setFlags, value);
            }
        }

        /// <summary>
        /// Centering follows the same rule as scale: the whole active series when synchronized,
        /// otherwise only the active image.
        /// </summary>
        public
        void
        SetImageCentered_Synchronized
        (
            SetFlags setFlags,
            bool     value
        )
        {
            if (this._synchronizeSeries)
            {
                this.SetImageCentered_ActiveSeries(setFlags, value);
            }
            else
            {
                this.SetImageCentered_ActiveImage(setFlags, value);
            }
        }

        #endregion


        #region Interaction Mode

        public delegate void InteractionModeChangedHandler(StudyContainer caller, InteractionModes mode);
        public event InteractionModeChangedHandler InteractionModeChanged;

        public InteractionModes DefaultInteractionMode
        {
            get { return _defaultInteractionMode; }
            set { _defaultInteractionMode = value; }
        }

        /// <summary>
        /// Sets the left-button interaction mode on every image viewer of every open study.
        /// </summary>
        public
        void
        SetInteractionMode_AllImageViewers
        (
            SetFlags         setFlags,
            InteractionModes value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = GetAllChildImageViewers();
            foreach ( Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers )
            {
                imageViewer.SetInteractionMode(setFlags, value);
            }
        }

        void OnInteractionModeChanged()
        {
            if ( InteractionModeChanged == null )
                return;

            InteractionModeChanged(this, _interactionMode);
        }

        /// <summary>
        /// The interaction mode reported by the active image is cached and republished; other
        /// images are ignored.
        /// </summary>
        void ImageViewer_InteractionModeChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, InteractionModes mode)
        {
            if ( caller != this._activeImageViewer )
                return;

            _interactionMode = mode;
            OnInteractionModeChanged();
        }

        #endregion


        #region Invert Colors

        public delegate void InvertColorsChangedHandler(StudyContainer caller, bool invertColors);
        public event InvertColorsChangedHandler InvertColorsChanged;
        void OnInvertColorsChanged()
        {
            if (InvertColorsChanged == null)
                return;

            InvertColorsChanged(this, _invertColors);
        }

        public bool DefaultInvertColors
        {
            get { return _defaultInvertColors; }
            set { _defaultInvertColors = value; }
        }

        /// <summary>
        /// Only the active image's invert state is cached and reported.
        /// </summary>
        void ImageViewer_InvertColorsChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, bool invertColors)
        {
            if (caller != this._activeImageViewer)
                return;

            _invertColors = invertColors;
            OnInvertColorsChanged();
        }

        protected
        void
        SetInvertColors_ActiveImage
        (
            SetFlags  setFlags,
            bool      value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = this._activeImageViewer;
            if (imageViewer != null)
            {
                imageViewer.SetInvertColors(setFlags, value);
            }
        }

        protected
        void
        SetInvertColors_ActiveSeries
        (
            SetFlags  setFlags,
            bool      value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetInvertColors(setFlags, value);
            }
        }

        /// <summary>
        /// Inversion goes to the whole active series when synchronized, otherwise only to the
        /// active image.
        /// </summary>
        public
        void
        SetInvertColors_Synchronized
        (
            SetFlags setFlags,
            bool     value
        )
        {
            if (this._synchronizeSeries)
            {
                this.SetInvertColors_ActiveSeries(setFlags, value);
            }
            else
            {
                this.SetInvertColors_ActiveImage(setFlags, value);
            }
        }

        #endregion


        #region Laterality Display

        public delegate void LateralityDisplayModeChangedHandler(StudyContainer caller, LateralityDisplayModes displayMode);
        public event LateralityDisplayModeChangedHandler LateralityDisplayModeChanged;
        void OnLateralityDisplayModeChanged()
        {
            if (LateralityDisplayModeChanged == null)
                return;

            LateralityDisplayModeChanged(this, _lateralityDisplayMode);
        }

        public LateralityDisplayModes DefaultLateralityDisplayMode
        {
            get { return _defaultLateralityDisplayMode; }
            set { _defaultLateralityDisplayMode = value; }
        }

        /// <summary>
        /// Laterality display mode is mirrored from the active image only.
        /// </summary>
        void ImageViewer_LateralityDisplayModeChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, LateralityDisplayModes lateralityDisplayMode)
        {
            if (caller != this._activeImageViewer)
                return;

            _lateralityDisplayMode = lateralityDisplayMode;
            OnLateralityDisplayModeChanged();
        }

        /// <summary>
        /// Sets the laterality display mode on every image viewer in every open study.
        /// </summary>
        public
        void
        SetLateralityDisplayMode_AllImageViewers
        (
            SetFlags            setFlags,
            LateralityDisplayModes value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = GetAllChildImageViewers();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetLateralityDisplayMode(setFlags, value);
            }
        }


        #endregion


        #region LUT Presets

        public delegate void LutPresetsChangedHandler(StudyContainer caller, LUTModifierVOI[] voiLutPresets);
        public event LutPresetsChangedHandler LutPresetsChanged;

        void OnLutPresetsChanged()
        {
            if (LutPresetsChanged == null)
                return;

            LutPresetsChanged(this, _voiLutPresets);
        }

        /// <summary>
        /// Keeps the active series' VOI LUT presets (the window/level presets) and republishes
        /// them; presets from other series are ignored.
        /// </summary>
        void SeriesViewer_LutPresetsChanged(SeriesViewer caller, LUTModifierVOI[] voiLutPresets)
        {
            if (caller != this.ActiveSeriesViewer)
                return;

            _voiLutPresets = voiLutPresets;
            OnLutPresetsChanged();
        }

        #endregion


        #region Magnifying Glass Scale

        public delegate void MagnifyingGlassScaleChangedHandler(StudyContainer caller, double scale);
        public event MagnifyingGlassScaleChangedHandler MagnifyingGlassScaleChanged;
        void OnMagnifyingGlassScaleChanged()
        {
            if (MagnifyingGlassScaleChanged == null)
                return;

            MagnifyingGlassScaleChanged(this, _magnifyingGlassScale);
        }

        public double DefaultMagnifyingGlassScale
        {
            get { return _defaultMagnifyingGlassScale; }
            set { _defaultMagnifyingGlassScale = value; }
        }

        /// <summary>
        /// Magnifying glass scale is mirrored from the active image only.
        /// </summary>
        void ImageViewer_MagnifyingGlassScaleChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, double value)
        {
            if (caller != this._activeImageViewer)
                return;

            _magnifyingGlassScale = value;
            OnMagnifyingGlassScaleChanged();
        }

        /// <summary>
        /// Only the active image gets the new magnifier scale; there is no series-wide variant.
        /// </summary>
        public
        void
        SetMagnifyingGlassScale_ActiveImage
        (
            SetFlags  setFlags,
            double    value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = this._activeImageViewer;
            if (imageViewer != null)
            {
                imageViewer.SetMagnifyingGlassScale(setFlags, value);
            }
        }


        /// <summary>
        /// Sets the middle-button mode on every image viewer of every open study.
        /// </summary>
        public
        void
        SetMiddleMouseMode_AllImageViewers
        (
            InteractionModes mode
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = GetAllChildImageViewers();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetMiddleMouseMode(mode);
            }
        }


        /// <summary>
        /// Sets the right-button mode on every image viewer of every open study.
        /// </summary>
        public
        void
        SetRightMouseMode_AllImageViewers
        (
            InteractionModes mode
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = GetAllChildImageViewers();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetRightMouseMode(mode);
            }
        }

        #endregion


        #region Navigating Direction

        public delegate void NavigatingDirectionChangedHandler(StudyContainer caller, NavigatingDirections navigatingDirection);
        public event NavigatingDirectionChangedHandler NavigatingDirectionChanged;
        void OnNavigatingDirectionChanged()
        {
            if (NavigatingDirectionChanged == null)
                return;

            NavigatingDirectionChanged(this, _navigatingDirection);
        }

        /// <summary>
        /// Navigating direction is mirrored from the active image only.
        /// </summary>
        void ImageViewer_NavigatingDirectionChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, NavigatingDirections navigatingDirection)
        {
            if (caller != this._activeImageViewer)
                return;

            _navigatingDirection = navigatingDirection;
            OnNavigatingDirectionChanged();
        }


        /// <summary>
        /// True when the active study has a series after the current one; CanLoadNextSeries uses
        /// the same test.
        /// </summary>
        public
        bool
        CanAddNextSeries()
        {
            StudyViewer studyViewer = _activeStudyViewer;
            if (studyViewer == null)
                return false;

            return (studyViewer.GetNextSeries() != null);
        }

        public
        bool
        CanLoadNextSeries()
        {
            StudyViewer studyViewer = _activeStudyViewer;
            if (studyViewer == null)
                return false;

            return (studyViewer.GetNextSeries() != null);
        }


        /// <summary>
        /// Forwards to the active study viewer; without one nothing happens.
        /// </summary>
        public
        void
        AddNextSeries()
        {
            StudyViewer studyViewer = _activeStudyViewer;
            if (studyViewer == null)
                return;

            studyViewer.AddNextSeries();
        }

        public
        void
        LoadNextSeries()
        {
            StudyViewer studyViewer = _activeStudyViewer;
            if (studyViewer == null)
                return;

            studyViewer.LoadNextSeries();
        }

        public
        void
        AddPreviousSeries()
        {
            StudyViewer studyViewer = _activeStudyViewer;
            if (studyViewer == null)
                return;

            studyViewer.AddPreviousSeries();
        }

        public
        void
        LoadPreviousSeries()
        {
            StudyViewer studyViewer = _activeStudyViewer;
            if (studyViewer == null)
                return;

            studyViewer.LoadPreviousSeries();
        }


        /// <summary>
        /// True when the active study has a series before the current one; CanAddPreviousSeries
        /// uses the same test.
        /// </summary>
        public
        bool
        CanLoadPreviousSeries()
        {
            StudyViewer studyViewer = _activeStudyViewer;
            if (studyViewer == null)
                return false;

            return (studyViewer.GetPreviousSeries() != null);
        }


        public
        bool
        CanAddPreviousSeries()
        {
            StudyViewer studyViewer = _activeStudyViewer;
            if (studyViewer == null)
                return false;

            return (studyViewer.GetPreviousSeries() != null);
        }

        #endregion


        #region Overlay Display

        public delegate void OverlayDisplayModeChangedHandler(StudyContainer caller, OverlayDisplayModes value);
        public event OverlayDisplayModeChangedHandler OverlayDisplayModeChanged;
        void OnOverlayDisplayModeChanged()
        {
            if (OverlayDisplayModeChanged == null)
                return;

            OverlayDisplayModeChanged(this, _overlayDisplayMode);
        }

        /// <summary>
        /// Besides caching the mode, the active image's choice is written to the user configuration
        /// through DefaultOverlayDisplayMode, so it becomes the default for images reset later.
        /// </summary>
        void ImageViewer_OverlayDisplayModeChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, OverlayDisplayModes value)
        {
            if (caller != this._activeImageViewer)
                return;

            _overlayDisplayMode = value;
            DefaultOverlayDisplayMode = _overlayDisplayMode;
            OnOverlayDisplayModeChanged();
        }

        /// <summary>
        /// Not backed by a field: reads and writes the user configuration's overlay flag, so the
        /// value persists with the user settings.
        /// </summary>
        public OverlayDisplayModes DefaultOverlayDisplayMode
        {
            get
            {
                if (ConfigurationManager.UserConfig.DisplayConfig.OverlayDisplayOn == false)
                    return OverlayDisplayModes.Off;
                else
                    return OverlayDisplayModes.On;
            }

            set
            {
                // Only On stores true; any other mode stores false, and reading maps back to just
                // On or Off.
                if (value == OverlayDisplayModes.On)
                    ConfigurationManager.UserConfig.DisplayConfig.OverlayDisplayOn = true;
                else
                    ConfigurationManager.UserConfig.DisplayConfig.OverlayDisplayOn = false;
            }
        }

        /// <summary>
        /// Backed by the user configuration's ruler flag in the same way as the overlay default;
        /// any mode other than On is stored as off.
        /// </summary>
        public RulerDisplayModes DefaultRulerDisplayMode
        {
            get
            {
                if (ConfigurationManager.UserConfig.DisplayConfig.RulerDisplayOn == false)
                    return RulerDisplayModes.Off;
                else
                    return RulerDisplayModes.On;
            }

            set
            {
                if (value == RulerDisplayModes.On)
                    ConfigurationManager.UserConfig.DisplayConfig.RulerDisplayOn = true;
                else
                    ConfigurationManager.UserConfig.DisplayConfig.RulerDisplayOn = false;
            }
        }
        /// <summary>
        /// Overlay display has no single-image variant: it always applies to every image of the
        /// active series.
        /// </summary>
        public
        void
        SetOverlayDisplayMode_ActiveSeries
        (
            SetFlags setFlags,
            OverlayDisplayModes value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetOverlayDisplayMode(setFlags, value);
            }
        }

        #endregion


        #region PresentationState

        /// <summary>
        /// Applies a grayscale presentation state to the active image only; nothing happens without
        /// an active image.
        /// </summary>
        public
        void
        SetPresentationState_ActiveImage
        (
            SetFlags setFlags,
            GrayscaleSoftcopyPresentationStateIOD value
        )
        {
            if (_activeImageViewer != null)
            {
                _activeImageViewer.SetPresentationState(setFlags, value);
            }
        }



        #endregion


        #region Reference Lines Mode

        public delegate void ReferenceLinesModeChangedHandler(StudyContainer caller, ReferenceLineModes mode);
        public event ReferenceLinesModeChangedHandler ReferenceLinesModeChanged;

        public ReferenceLineModes DefaultReferenceLineMode
        {
            get { return _defaultReferenceLineMode; }
            set { _defaultReferenceLineMode = value; }
        }

        /// <summary>
        /// Reference line mode is set on the active study viewer, which covers all its series.
        /// </summary>
        public
        void
        SetReferenceLineMode_ActiveStudy
        (
            SetFlags setFlags,
            ReferenceLineModes value
        )
        {
            StudyViewer studyViewer = this._activeStudyViewer;
            if (studyViewer != null)
            {
                studyViewer.SetReferenceLineMode(setFlags, value);
            }
        }

        /// <summary>
        /// Forwards the active study's reference line change directly to listeners; no value is
        /// cached here.
        /// </summary>
        private void StudyViewer_ReferenceLineModeChanged(StudyViewer caller, ReferenceLineModes value)
        {
            if (caller != this._activeStudyViewer)
                return;

            if (this.ReferenceLinesModeChanged != null)
                this.ReferenceLinesModeChanged(this, value);
        }
        #endregion


        #region Reset

        /// <summary>
        /// Restores the active image to the container's defaults through ResetImage.
        /// </summary>
        protected
        void
        Reset_ActiveImage
        (
            SetFlags setFlags
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = this._activeImageViewer;
            if (imageViewer != null)
            {
                this.ResetImage(setFlags, imageViewer);
            }
        }

        /// <summary>
        /// Restores every image of the active series to the defaults.
        /// </summary>
        protected
        void
        Reset_ActiveSeries
        (
            SetFlags setFlags
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                this.ResetImage(setFlags, imageViewer);
            }
        }

        /// <summary>
        /// Resets the whole active series when synchronized, otherwise only the active image.
        /// </summary>
        public
        void
        Reset_Synchronized
        (
            SetFlags setFlags
        )
        {
            if (this._synchronizeSeries)
            {
                this.Reset_ActiveSeries(setFlags);
            }
            else
            {
                this.Reset_ActiveImage(setFlags);
            }
        }

        #endregion


        #region Rotation

        protected
        void
        SetImageRotation_ActiveImage
        (
            SetFlags  setFlags,
            double    value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = this._activeImageViewer;
            if (imageViewer != null)
            {
                imageViewer.SetImageRotation(setFlags, value);
            }
        }


        protected
        void
        SetImageRotation_ActiveSeries
        (
            SetFlags  setFlags,
            double    value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetImageRotation(setFlags, value);
            }
        }

        /// <summary>
        /// Rotation goes to the whole active series when synchronized, otherwise to the active
        /// image.
        /// </summary>
        public
        void
        SetImageRotation_Synchronized
        (
            SetFlags  setFlags,
            double    value
        )
        {
            if (this._synchronizeSeries)
            {
                this.SetImageRotation_ActiveSeries(setFlags, value);
            }
            else
            {
                this.SetImageRotation_ActiveImage(setFlags, value);
            }
        }

        #endregion


        #region Flipping

        protected
        void
        SetImageFlipY_ActiveImage
        (
            SetFlags setFlags
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = this._activeImageViewer;
            if (imageViewer != null)
            {
                imageViewer.SetImageFlipY(setFlags);
            }
        }

        protected
        void
        SetImageFlipY_ActiveSeries
        (
            SetFlags setFlags
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetImageFlipY(setFlags);
            }
        }

        /// <summary>
        /// Vertical flip goes to the whole active series when synchronized, otherwise to the active
        /// image.
        /// </summary>
        public
        void
        SetImageFlipY_Synchronized
        (
            SetFlags setFlags
        )
        {
            if (this._synchronizeSeries)
            {
                this.SetImageFlipY_ActiveSeries(setFlags);
            }
            else
            {
                this.SetImageFlipY_ActiveImage(setFlags);
            }
        }

        protected
        void
        SetImageFlipX_ActiveImage
        (
            SetFlags setFlags
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = this._activeImageViewer;
            if (imageViewer != null)
            {
                imageViewer.SetImageFlipX(setFlags);
            }
        }

        protected
        void
        SetImageFlipX_ActiveSeries
        (
            SetFlags setFlags
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetImageFlipX(setFlags);
            }
        }

        /// <summary>
        /// Horizontal flip goes to the whole active series when synchronized, otherwise to the
        /// active image.
        /// </summary>
        public
        void
        SetImageFlipX_Synchronized
        (
            SetFlags setFlags
        )
        {
            if (this._synchronizeSeries)
            {
                this.SetImageFlipX_ActiveSeries(setFlags);
            }
            else
            {
                this.SetImageFlipX_ActiveImage(setFlags);
            }
        }

        #endregion


        #region RulerDisplay

        public delegate void RulerDisplayModeChangedHandler(StudyContainer caller, RulerDisplayModes rulerDisplayMode);
        public event RulerDisplayModeChangedHandler RulerDisplayModeChanged;
        void OnRulerDisplayModeChanged()
        {
            if (RulerDisplayModeChanged == null)
                return;

            RulerDisplayModeChanged(this, _rulerDisplayMode);
        }

        /// <summary>
        /// Rulers, like overlays, are always set for every image of the active series.
        /// </summary>
        public
        void
        SetRulerDisplayMode_ActiveSeries
        (
            SetFlags setFlags,
            RulerDisplayModes value
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetRulerDisplayMode(setFlags, value);
            }
        }

        /// <summary>
        /// Ruler mode is mirrored from the active image; unlike the overlay handler it is not
        /// written back to the user configuration.
        /// </summary>
        private void ImageViewer_RulerDisplayModeChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, RulerDisplayModes rulerDisplayMode)
        {
            if (caller != this._activeImageViewer)
                return;

            _rulerDisplayMode = rulerDisplayMode;
            OnRulerDisplayModeChanged();
        }

        #endregion


        #region SelectedReviewerInstance

        public delegate void SelectedInstanceChangedHandler(object sender, ReviewerStudy reviewerStudy, ReviewerSeries reviewerSeries, ReviewerInstance reviewerInstance);
        public event SelectedInstanceChangedHandler SelectedReviewerInstanceChanged;

        /// <summary>
        /// Reports the current study, series and instance together, each taken from the active
        /// viewers and null where that viewer is missing; ActivateStudy raises it on every call.
        /// </summary>
        void OnSelectedReviewerInstanceChanged()
        {
            if (SelectedReviewerInstanceChanged == null)
                return;

            ReviewerStudy    R_ReviewerStudy = null;
            ReviewerSeries   R_ReviewerSeries = null;
            ReviewerInstance R_ReviewerInstance = null;
            if (_activeStudyViewer != null)
                R_ReviewerStudy = _activeStudyViewer.ReviewerStudy;
            if (_activeSeriesViewer != null)
                R_ReviewerSeries = _activeSeriesViewer.ReviewerSeries;
            if (_activeImageViewer != null)
                R_ReviewerInstance = _activeImageViewer.ReviewerInstance;

            SelectedReviewerInstanceChanged(this, R_ReviewerStudy, R_ReviewerSeries, R_ReviewerInstance);
        }

        #endregion


        #region Series Absolute/Relative Position

        public delegate void SeriesAbsolutePositionHandler(StudyContainer caller, int absolutePosition);
        public event SeriesAbsolutePositionHandler SeriesAbsolutePositionChanged;

        void OnSeriesAbsolutePositionChanged()
        {
            if (SeriesAbsolutePositionChanged == null)
                return;

            SeriesAbsolutePositionChanged(this, _seriesAbsolutePosition);
        }

        /// <summary>
        /// Series position is cached only from the active study viewer.
        /// </summary>
        void StudyViewer_SeriesAbsolutePositionChanged(StudyViewer caller, int seriesAbsolutePosition)
        {
            if (caller != this.ActiveStudyViewer)
                return;

            _seriesAbsolutePosition = seriesAbsolutePosition;
            OnSeriesAbsolutePositionChanged();
        }

        public delegate void SeriesRelativePositionHandler(StudyContainer caller, RelativePositions relativePosition);
        public event SeriesRelativePositionHandler SeriesRelativePositionChanged;

        void OnSeriesRelativePositionChanged()
        {
            if (SeriesRelativePositionChanged == null)
                return;

            SeriesRelativePositionChanged(this, _seriesRelativePosition);
        }

        /// <summary>
        /// Relative series position is cached only from the active study viewer.
        /// </summary>
        void StudyViewer_SeriesRelativePositionChanged(StudyViewer caller, RelativePositions seriesRelativePosition)
        {
            if (caller != this.ActiveStudyViewer)
                return;

            _seriesRelativePosition = seriesRelativePosition;
            OnSeriesRelativePositionChanged();
        }

        #endregion


        #region Series Layout

        public delegate void SeriesLayoutChangedHandler(StudyContainer caller, int rows, int cols);
        public event SeriesLayoutChangedHandler SeriesLayoutChanged;

        public int DefaultSeriesLayoutRows
        {
            get { return _defaultSeriesLayoutRows; }
            set { _defaultSeriesLayoutRows = value; }
        }

        public int DefaultSeriesLayoutCols
        {
            get { return _defaultSeriesLayoutCols; }
            set { _defaultSeriesLayoutCols = value; }
        }

        /// <summary>
        /// Changes the grid of the active series; nothing happens without an active series.
        /// </summary>
        public
        void
        SetSeriesLayout_ActiveSeries
        (
            SetFlags setFlags,
            int rows,
            int cols
        )
        {
            SeriesViewer activeSeriesViewer = this.ActiveSeriesViewer;
            // The third argument is the active image's instance number, or 1 when there is no
            // active image or it has no image, e.g. 7 while instance 7 is active.
            if ( activeSeriesViewer != null )
                activeSeriesViewer.SetSeriesLayout(rows, cols, this.ActiveImageViewer == null || this.ActiveImageViewer.Image == null ? 1 : this.ActiveImageViewer.Image.InstanceNumber);
        }

        void OnSeriesLayoutChangedChanged()
        {
            if (SeriesLayoutChanged == null)
                return;

            SeriesLayoutChanged(this, _seriesLayoutRows, _seriesLayoutCols);
        }

        /// <summary>
        /// The layout is cached only when the active series reports it.
        /// </summary>
        void SeriesViewer_SeriesLayoutChanged(SeriesViewer caller, int rows, int cols)
        {
            if (caller != this.ActiveSeriesViewer)
                return;

            _seriesLayoutRows = rows;
            _seriesLayoutCols = cols;
            OnSeriesLayoutChangedChanged();
        }

        #endregion


        #region Step First, Last, Next, Previous Image

        /// <summary>
        /// Each step command acts on the active series and does nothing when none is active.
        /// </summary>
        public
        void
        StepFirstImageFrame_ActiveSeries()
        {
            SeriesViewer activeSeriesViewer = this.ActiveSeriesViewer;
            if (activeSeriesViewer != null)
            	activeSeriesViewer.StepFirstImageFrame();
        }

        public
        void
        StepLastImageFrame_ActiveSeries()
        {
            SeriesViewer activeSeriesViewer = this.ActiveSeriesViewer;
            if (activeSeriesViewer != null)
            	activeSeriesViewer.StepLastImageFrame();
        }

        public
        void
        StepNextImageFrame_ActiveSeries()
        {
            SeriesViewer activeSeriesViewer = this.ActiveSeriesViewer;
            if (activeSeriesViewer != null)
                activeSeriesViewer.StepNextImageFrame();
        }

        public
        void
        StepPreviousImageFrame_ActiveSeries()
        {
            SeriesViewer activeSeriesViewer = this.ActiveSeriesViewer;
            if (activeSeriesViewer != null)
                activeSeriesViewer.StepPreviousImageFrame();
        }
        #endregion


        #region TabbedGroups Event Handlers
        
        /// <summary>
        /// Leaf changes need no handling; the active selection follows page changes instead.
        /// </summary>
        private
        void
        StudyContainer_ActiveLeafChanged
        (
            object  sender,
            EventArgs e
        )
        {
        }

        /// <summary>
        /// Accepts the drag only if doDragEnter could read the dragged file and build a preview
        /// tab.
        /// </summary>
        private
        bool
        StudyContainer_ExternalDragEnter
        (
            TabbedGroups        tg,
            TabGroupLeaf        tgl,
            TabControl          tc,
            DragEventArgs       e
        )
        {
            return doDragEnter(this, e);
        }

        private
        bool
        StudyContainer_ExternalDragLeave
        (
            TabbedGroups        tg,
            TabGroupLeaf        tg1,
            TabControl          tc,
            EventArgs           e
        )
        {
            // Removes the preview tab created on drag enter; the return value is always true.
            this.doDragLeave(this, e);
            return true;
        }


        private 
        bool
        StudyContainer_ExternalDragOver
        (
            TabbedGroups        tg,
            TabGroupLeaf        tgl,
            TabControl          tc,
            DragEventArgs       e
        )
        {
            // Accepts every drag-over position; the decision was already made on drag enter.
            return true;
        }


        private
        void
        StudyContainer_ExternalDrop
        (
            TabbedGroups        tg,
            TabGroupLeaf        tgl,
            TabControl          tc,
            TabbedGroups.DragProvider   dp
        )
        {
        }


        /// <summary>
        /// Builds the study from the data stored on drag enter; exceptions go to the application
        /// handler so a bad drop does not end the drag operation with an error.
        /// </summary>
        private
        void
        StudyContainer_ExternalDropRaw
        (
            TabbedGroups        tg,
            TabGroupLeaf        tgl,
            TabControl          tc,
            DragEventArgs       raw
        )
        {
            try
            {
                doDragDrop(this, raw);
            }
            catch ( Exception e )
            {
                MainForm.HandleException("StudyContainer_ExternalDropRaw", e);
            }
        }


        private
        void
        StudyContainer_ExternalDropType
        (
            TabbedGroups        tg,
            TabGroupLeaf        tgl,
            TabControl          tc,
            object              data
        )
        {
        }


        /// <summary>
        /// Activates the study shown on the newly selected tab. A tab without a StudyViewer
        /// activates null, which clears the active study, series and image.
        /// </summary>
        private
        void
        StudyContainer_PageChanged
        (
            TabbedGroups  tg,
            TabPage       tp
        )
        {
            try
            {
                // A null page is ignored, leaving the current selection as it was.
                if ( tp == null )
                    return;
                StudyViewer studyViewer = null;
                if (tp.Control is StudyViewer)
                {
                    studyViewer = (StudyViewer)tp.Control;
                }
                this.ActivateStudy(studyViewer, null, null);
            }
            catch ( Exception e )
            {
                MainForm.HandleException("StudyContainer_PageChanged", e);
            }
        }

        private delegate void PageCloseRequestDelegate(TabbedGroups tg, TGCloseRequestEventArgs e);
        /// <summary>
        /// Closes a study tab: detaches its viewer, removes the study through Remove and disposes
        /// the viewer. Calls made off the UI thread are marshalled onto it first with Invoke.
        /// </summary>
        private void StudyContainer_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
        {
            try
            {
                if ( e.TabPage == null )
                    return;

                if (this.InvokeRequired)
                {
                    PageCloseRequestDelegate crashingDragon = new PageCloseRequestDelegate(StudyContainer_PageCloseRequest);
                    this.Invoke(crashingDragon, new object[] { tg, e });
                }

                if (e.TabPage.Control is StudyViewer)
                {
                    StudyViewer studyViewer = (StudyViewer)e.TabPage.Control;
                    // The page no longer holds the viewer, so the tab control does not keep it
                    // once it is disposed.
                    e.TabPage.Control = null; // remove the reference so that the Studyviewer can be disposed
                    // Remove drops the viewer from the child list, removes the study and its tab
                    // and, when it was active, activates another study; the viewer is disposed
                    // only after that.
                    this.Remove(studyViewer.ReviewerStudy);
                    studyViewer.Dispose();
                }
            }
            catch ( Exception f )
            {
                MainForm.HandleException("StudyContainer_PageCloseRequest", f);
            }
        }
        #endregion


        #region StudyLayout

        public delegate void StudyLayoutChangedHandler(StudyContainer caller, int rows, int cols);
        public event StudyLayoutChangedHandler StudyLayoutChanged;

        public int DefaultStudyLayoutRows
        {
            get { return _defaultStudyLayoutRows; }
            set { _defaultStudyLayoutRows = value; }
        }

        public int DefaultStudyLayoutCols
        {
            get { return _defaultStudyLayoutCols; }
            set { _defaultStudyLayoutCols = value; }
        }

        void OnStudyLayoutChanged()
        {
            if (StudyLayoutChanged == null)
                return;

            StudyLayoutChanged(this, _studyLayoutRows, _studyLayoutCols);
        }

        /// <summary>
        /// Study grid size is cached only when the active study reports it.
        /// </summary>
        void StudyViewer_StudyLayoutChanged(StudyViewer caller, int rows, int cols)
        {
            if (caller != this._activeStudyViewer)
                return;

            _studyLayoutRows = rows;
            _studyLayoutCols = cols;
            OnStudyLayoutChanged();
        }

        /// <summary>
        /// Sets the grid of the active study viewer; without one nothing happens.
        /// </summary>
        public
        void
        SetStudyLayout_ActiveStudy
        (
            SetFlags setFlags,
            int rows,
            int cols
        )
        {
            StudyViewer studyViewer = this._activeStudyViewer;
            if (studyViewer != null)
            {
                studyViewer.SetStudyLayout(setFlags, rows, cols);
            }
        }
        #endregion


        #region Window Level

        public delegate void WindowLevelChangedHandler(StudyContainer caller, int presetIndex, double center, double _width);
        public event WindowLevelChangedHandler WindowLevelChanged;

        void OnWindowLevelChanged()
        {
            if (WindowLevelChanged == null)
                return;

            WindowLevelChanged(this, _windowLevelPresetIndex, _windowLevelCenter, _windowLevelWidth);
        }

        /// <summary>
        /// Preset index, center and width are cached from the active image only; SynchronizeSeries
        /// reuses center and width.
        /// </summary>
        void ImageViewer_WindowLevelChanged(Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer caller, int presetIndex, double center, double width)
        {
            if (caller != this._activeImageViewer)
                return;

            _windowLevelPresetIndex = presetIndex;
            _windowLevelCenter = center;
            _windowLevelWidth = width;
            OnWindowLevelChanged();
        }

        /// <summary>
        /// Used by ResetImage and the viewport reset; a negative index skips the preset so the
        /// default center and width stay in effect.
        /// </summary>
        public int DefaultWindowLevelPresetIndex
        {
            get { return _defaultWindowLevelPresetIndex; }
            set { _defaultWindowLevelPresetIndex = value; }
        }

        public double DefaultWindowLevelCenter
        {
            get { return _defaultWindowLevelCenter; }
            set { _defaultWindowLevelCenter = value; }
        }

        public double DefaultWindowLevelWidth
        {
            get { return _defaultWindowLevelWidth; }
            set { _defaultWindowLevelWidth = value; }
        }

        /// <summary>
        /// Preset selection goes to the whole active series when synchronized, otherwise to the
        /// active image.
        /// </summary>
        public
        void
        SetWindowLevelPreset_Synchronized
        (
            SetFlags setFlags,
            int presetIndex
        )
        {
            if (this._synchronizeSeries)
            {
                this.SetWindowLevelPreset_ActiveSeries(setFlags, presetIndex);
            }
            else
            {
                this.SetWindowLevelPreset_ActiveImage(setFlags, presetIndex);
            }
        }

        protected
        void
        SetWindowLevelPreset_ActiveSeries
        (
            SetFlags setFlags,
            int presetIndex
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetWindowLevelPreset(setFlags, presetIndex);
            }
        }

        protected
        void
        SetWindowLevelPreset_ActiveImage
        (
            SetFlags setFlags,
            int presetIndex
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = this._activeImageViewer;
            if (imageViewer != null)
            {
                imageViewer.SetWindowLevelPreset(setFlags, presetIndex);
            }
        }

        /// <summary>
        /// Explicit center and width go to the whole active series when synchronized, otherwise to
        /// the active image.
        /// </summary>
        public
        void
        SetWindowLevel_Synchronized
        (
            SetFlags setFlags,
            double center,
            double width
        )
        {
            if (this._synchronizeSeries)
            {
                this.SetWindowLevel_ActiveSeries(setFlags, center, width);
            }
            else
            {
                this.SetWindowLevel_ActiveImage(setFlags, center, width);
            }
        }

        protected
        void
        SetWindowLevel_ActiveSeries
        (
            SetFlags setFlags,
            double center,
            double width
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] imageViewers = this.GetAllImageViewersInCurrentSeries();
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer in imageViewers)
            {
                imageViewer.SetWindowLevel(setFlags, center, width);
            }
        }

        protected
        void
        SetWindowLevel_ActiveImage
        (
            SetFlags setFlags,
            double center,
            double width
        )
        {
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer = this._activeImageViewer;
            if (imageViewer != null)
            {
                imageViewer.SetWindowLevel(setFlags, center, width);
            }
        }
        #endregion


        #region Data

        /// <summary>
        /// Open studies keyed by their first Study Instance UID, kept in sorted key order; the Add
        /// methods return positions in this order.
        /// </summary>
        SortedList<String, ReviewerStudy>   _reviewerStudies = new SortedList<String, ReviewerStudy>();
        /// <summary>
        /// One entry per created StudyViewer; guarded by a lock because the cine thread reads it
        /// through GetAllStudyChildViewers.
        /// </summary>
        List<StudyViewer>                       _childViewers = new List<StudyViewer>();
        #endregion


        #region Private Utilities

        /// <summary>
        /// Copies the child list under its lock, so callers, including the cine thread, iterate a
        /// snapshot that later additions and removals do not change.
        /// </summary>
        private
        Reviewer.Controls.StudyView.StudyViewer[]
        GetAllStudyChildViewers()
        {
            lock (_childViewers)
            {
                return _childViewers.ToArray();
            }
        }

        /// <summary>
        /// Flattens the series viewers of all study viewers, in child-list order; used by the cine
        /// thread on every pass.
        /// </summary>
        private
        Reviewer.Controls.StudyView.SeriesView.SeriesViewer[] 
        GetAllChildSeriesViewers()
        {
            List<Reviewer.Controls.StudyView.SeriesView.SeriesViewer>   s = new List<Reviewer.Controls.StudyView.SeriesView.SeriesViewer>();
            foreach ( Reviewer.Controls.StudyView.StudyViewer sv in GetAllStudyChildViewers() )
            {
                s.AddRange(sv.GetAllChildSeriesViewers());
            }
            return s.ToArray();
        }

        /// <summary>
        /// Flattens every image viewer of every series of every open study; the _AllImageViewers
        /// methods use it.
        /// </summary>
        private
        Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[]
        GetAllChildImageViewers()
        {
            List<Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer>    iv = new List<Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer>();
            foreach ( Reviewer.Controls.StudyView.SeriesView.SeriesViewer sv in GetAllChildSeriesViewers() )
            {
                iv.AddRange(sv.GetAllChildImageViewers());
            }
            return iv.ToArray();
        }

        /// <summary>
        /// Returns an empty array rather than null when no study is active, so callers can loop
        /// without checks.
        /// </summary>
        private
        Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] 
        GetAllImageViewersInCurrentStudy()
        {
            if (this._activeStudyViewer == null)
                return new Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[0];
            else
                return this._activeStudyViewer.GetAllChildImageViewers();
        }
        
        /// <summary>
        /// Empty array when no series is active; every _ActiveSeries method depends on this to
        /// become a no-op.
        /// </summary>
        private
        Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[] 
        GetAllImageViewersInCurrentSeries()
        {
            if (this._activeSeriesViewer == null)
                return new Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer[0];
            else
                return this._activeSeriesViewer.GetAllChildImageViewers();
        }

        /// <summary>
        /// Creates a tab and viewer for the study and fills it; if no tab can be created (no active
        /// leaf) nothing is loaded.
        /// </summary>
        protected
        void
        AddToCore(ReviewerStudy study)
        {
            TabPage page = this.addStudyTabPage(study);
            if (page == null)
                return;

            this.AddToCore(study, page);
        }

        /// <summary>
        /// Ensures the study has a tab and the series has a viewer in it, selects both, and returns
        /// the viewers through the out parameters. Both stay null when no tab can be created; on a
        /// load error they may be partly set and the study is removed.
        /// </summary>
        protected
        void
        AddToCore(ReviewerStudy parentStudy, ReviewerSeries reviewerSeries, out StudyViewer studyViewer, out SeriesViewer seriesViewer)
        {
            studyViewer = null;
            seriesViewer = null;

            // Reuses the study's tab when one is open in the active leaf, otherwise creates one.
            TabPage page = findStudyTabPage(parentStudy);
            if (page == null)
                page = this.addStudyTabPage(parentStudy);

            if (page == null)
            {
                return;
            }

            // AutoCursor is scoped to the using block, so the cursor change lasts only while the
            // series loads.
            using (new AutoCursor(this))
            {

                try
                {
                    // Every tab made by addStudyTabPage holds a StudyViewer, so this cast relies
                    // on the page coming from there or from findStudyTabPage.
                    studyViewer = (StudyViewer)page.Control;

                    //find series viewer
                    seriesViewer = studyViewer.ChildViewer(reviewerSeries);
                    if (seriesViewer == null)
                        seriesViewer = studyViewer.Add(reviewerSeries, true);
                    // Selecting the series viewer lets it raise the selection that makes it
                    // active.
                    seriesViewer.Select();

                    page.Selected = true;
                }
                catch (IOException e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, LocalizationHelper.GetString("ErrorLoadingStudy"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Any load failure is shown to the user and the whole study is closed, not
                    // only the failing series.
                    this.Remove(parentStudy);
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, LocalizationHelper.GetString("ErrorLoadingStudy"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Remove(parentStudy);
                }
            }
        }

        /// <summary>
        /// Fills a study's tab with its first displayable series: up to the series count set by the
        /// layout preset of the study's modality, or one when no modality configuration exists,
        /// then activates the study. On any error the user sees a message and the study is closed.
        /// </summary>
        protected
        void AddToCore(ReviewerStudy study, TabPage tabPage)
        {
            using (new AutoCursor(this))
            {
                try
                {
                    if (tabPage == null)
                        return;
                    StudyViewer studyViewer = (StudyViewer)tabPage.Control;
                    // The modality string is the lookup key for the per-modality user
                    // configuration.
                    string bodyPart = study.DetermineStudyModality();
                    ModalityConfiguration config =
                        ConfigurationManager.UserConfig.FindModalityConfig(bodyPart);
                    int layoutOpenCount = 1;
                    if (config != null)
                        layoutOpenCount = config.LayoutPreset.NumberOfSeriesToOpen;
                    if (study.Series.Count > 0)
                    {
                        // Sorts the study's own series list in place, so the opened series are the
                        // first ones in sorted order.
                        study.Series.Sort();
                        int seriesOpenCount = 0;
                        for (int i = 0; i < study.Series.Count; i++)
                        {

                            // Stops once enough series are open; non-displayable series are
                            // skipped without counting. With a preset of 2 and series
                            // [displayable, not displayable, displayable, displayable], the first
                            // and third are opened.
                            if (seriesOpenCount >= layoutOpenCount)
                                break;
                            if (study.Series[i].IsDisplayable())
                            {
                                studyViewer.Add(study.Series[i], false);
                                seriesOpenCount++;
                            }
                        }
                        // The study shows a 1x1 grid after loading, whatever number of series were
                        // opened.
                        studyViewer.LayoutDisplay(1, 1);
                        // Activation happens only when the study has series; an empty study just
                        // gets its tab selected.
                        this.ActivateStudy(studyViewer, null, null);
                    }
                    tabPage.Selected = true;

                }
                catch (IOException e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, LocalizationHelper.GetString("ErrorLoadingStudy"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Remove(study);
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, LocalizationHelper.GetString("ErrorLoadingStudy"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Remove(study);
                }
            }
        }

        /// <summary>
        /// Decides whether a drag can be accepted and prepares its preview: requires the DicomView
        /// feature, a file drop of exactly one path, and a readable DICOM Part 10 file. On success
        /// it adds and selects a tab for the file's study and stores the tab, parsed data and path
        /// for doDragLeave and doDragDrop.
        /// </summary>
        private bool doDragEnter(object sender, DragEventArgs e)
        {
            DicomUtility dicomUtility = new DicomUtility();
            // Without the licensed DicomView feature every drag is refused before the file is
            // opened.
            if(!ActivationManager.Activation.HasFeature(Feature.DicomView))
                return false;
            if ( ! e.Data.GetDataPresent(DataFormats.FileDrop) )
                return false;
            String[]  fileOrDirectories = (String[]) e.Data.GetData(DataFormats.FileDrop);
            // Several dropped paths are refused, so only one file is read per drag.
            if ( fileOrDirectories.Length != 1 )
                return false;

            Sequence sequenceStream;

            ReviewerStudy  reviewerStudy = new ReviewerStudy();

            // A null result means the file could not be read as Part 10; the drag is then refused
            // without creating a tab.
            sequenceStream = dicomUtility.GetSequenceFromPart10File(fileOrDirectories[0], DicomReadMode.Normal);
            if (sequenceStream == null)
                return false;

            // The temporary study only supplies header values for the tab text; it is not stored
            // in the study list.
            reviewerStudy.Read(sequenceStream);

            dragPage = this.addStudyTabPage(reviewerStudy);
            dragPage.Selected = true;
            // The parsed data and path stay in fields until the drop or the next drag enter
            // overwrites them.
            dragSequence = sequenceStream;            
            dragFile = fileOrDirectories[0];


            return true;
        }
 
        /// <summary>
        /// Removes the preview tab from the active leaf when the drag leaves; nothing happens
        /// without a preview tab or an active leaf.
        /// </summary>
        private void doDragLeave(object sender, EventArgs e)
        {
            if (dragPage == null)
                return;
            if (this.ActiveLeaf == null)
                return;                    
            this.ActiveLeaf.TabPages.Remove(dragPage);
        }
        /// <summary>
        /// Drag state shared between doDragEnter, doDragLeave and doDragDrop: the preview tab, the
        /// parsed file data and the file path.
        /// </summary>
        private TabPage dragPage;
        private Sequence dragSequence;
        private String dragFile;

        /// <summary>
        /// Builds a one-series, one-instance study from the data read on drag enter and loads it
        /// into the preview tab. Without a stored preview tab and data the drop does nothing.
        /// </summary>
        private void doDragDrop(object sender, DragEventArgs e)
        {
            if (dragPage == null)
                return;
            if (dragSequence == null)
                return;

            // Study, series and instance are each read from the same parsed data, since the file
            // holds a single instance.
            ReviewerStudy   reviewerStudy = new ReviewerStudy();
            ReviewerSeries  reviewerSeries = new ReviewerSeries();
            ReviewerInstance reviewerInstance = new ReviewerInstance();

            reviewerStudy.Read(dragSequence);
            reviewerSeries.Read(dragSequence);
            reviewerInstance.Read(dragSequence);

            // The instance records the dropped file's path as its data location.
            reviewerInstance.SetDataPath(dragFile);

            reviewerSeries.Instances.Add(reviewerInstance);
            reviewerStudy.Series.Add(reviewerSeries);

            // Reuses the preview tab, so the drop does not open a second tab for the same study.
            this.Add(reviewerStudy, dragPage);
        }

        /// <summary>
        /// Finds the active leaf's tab whose StudyViewer shows a study with the same first Study
        /// Instance UID; returns null when there is no active leaf or no match.
        /// </summary>
        private
        TabPage
        findStudyTabPage
        (
            ReviewerStudy   reviewerStudy
        )
        {
            if (this.ActiveLeaf == null)
                return null;
            foreach ( TabPage tp in this.ActiveLeaf.TabPages )
            {
                // This match uses exact string equality, while Remove compares UIDs ignoring case.
                if ( tp.Control is StudyViewer && ((StudyViewer)tp.Control).ReviewerStudy.GetFirst_StudyInstanceUID(string.Empty) == reviewerStudy.GetFirst_StudyInstanceUID(string.Empty) )
                    return tp;
            }
            return null;
        }


        /// <summary>
        /// Returns null when no image is active; otherwise the bitmap comes from the active image
        /// viewer.
        /// </summary>
        public
        Bitmap
        GetCurrentImageBitmap()
        {
            if (_activeImageViewer == null)
                return null;

            return _activeImageViewer.GetImageBitmap();
        }

        /// <summary>
        /// Creates a StudyViewer for the study, applies the user's reference line settings and a
        /// 1x1 layout, subscribes the container to its events and registers it in the child list.
        /// </summary>
        private
        Reviewer.Controls.StudyView.StudyViewer
        getNewStudyViewer
        (
            ReviewerStudy   reviewerStudy
        )
        {
            Reviewer.Controls.StudyView.StudyViewer studyViewer = new Reviewer.Controls.StudyView.StudyViewer(this, reviewerStudy);
            UserConfiguration userConfig = ConfigurationManager.UserConfig;

            // Reference line widths and colors, normal and active, are taken from the user's
            // display configuration at creation time only.
            studyViewer.ReferenceLineWidth       = userConfig.DisplayConfig.ReferenceLineWidth;
            studyViewer.ActiveReferenceLineWidth = userConfig.DisplayConfig.ActiveReferenceLineWidth;
            studyViewer.ReferenceLineColor       = userConfig.DisplayConfig.ReferenceLineColor;
            studyViewer.ActiveReferenceLineColor = userConfig.DisplayConfig.ActiveReferenceLineColor;

            studyViewer.SetStudyLayout(SetFlags.None, 1, 1);

            // These subscriptions feed the activation, layout and reference-line handlers;
            // StudyViewer_SeriesViewerAdded in turn subscribes each new series viewer.
            studyViewer.StudyViewerClose += new StudyViewer.StudyViewerCloseHandler(this.StudyViewer_StudyViewerClose);
            studyViewer.SeriesViewerAdded += new StudyViewer.SeriesViewerAddedHandler(this.StudyViewer_SeriesViewerAdded);
            studyViewer.SeriesAbsolutePositionChanged += new StudyViewer.SeriesAbsolutePositionChangedHandler(this.StudyViewer_SeriesAbsolutePositionChanged);
            studyViewer.SeriesRelativePositionChanged += new StudyViewer.SeriesRelativePositionChangedHandler(this.StudyViewer_SeriesRelativePositionChanged);
            studyViewer.ViewerSelected += new StudyContainer.ViewerSelectedHandler(this.StudyViewer_ViewerSelected);
            studyViewer.ViewerActivated += new StudyContainer.ViewerActivated(this.StudyViewer_ViewerActivated);
            studyViewer.ViewerDeactivated += new StudyContainer.ViewerDeactivated(this.StudyViewer_ViewerDeactivated);
            studyViewer.ReferenceLineModeChanged += new StudyViewer.ReferenceLineModeChangedHandler(this.StudyViewer_ReferenceLineModeChanged);
            studyViewer.StudyLayoutChanged += new StudyViewer.StudyLayoutChangedHandler(this.StudyViewer_StudyLayoutChanged);

            // Locked because the cine thread may be copying the list at the same moment.
            lock (_childViewers)
            {
                _childViewers.Add(studyViewer);
            }
           
            return studyViewer;
        }

        /// <summary>
        /// Closes a study when its viewer asks to close; the viewer is disposed after Remove, and
        /// errors go to the application handler.
        /// </summary>
        private void StudyViewer_StudyViewerClose(StudyViewer studyViewer)
        {
            try
            {
                this.Remove(studyViewer.ReviewerStudy);
                studyViewer.Dispose();
            }
            catch (Exception e)
            {
                MainForm.HandleException("StudyViewer_StudyViewerClose", e);
            }
        }

        /// <summary>
        /// Creates a study viewer, builds the tab caption and adds the tab to the active leaf.
        /// Returns null, and creates no viewer, when there is no active leaf.
        /// </summary>
        private
        TabPage
        addStudyTabPage
        (
            ReviewerStudy  study
        )
        {
            if (this.ActiveLeaf == null)
                return null;

            String tabText;

            //
            //	Build header
            //
            StudyViewer studyViewer = getNewStudyViewer(study);
            studyViewer.Dock = DockStyle.Fill;

            tabText = string.Empty;
            // Caption parts are added only when present, joined by " - ": a study with only
            // modality MR and description Knee gets "MR - Knee".
            if (study.Patient != null && study.Patient.PatientsName != null && study.Patient.PatientsName.Count > 0)
            {
                tabText += DicomFormatter.FormatPersonName(study.Patient.PatientsName[0]);
            }
            if (study.DetermineStudyModality().Length > 0)
            {
                if (tabText.Length > 0)
                    tabText += " - ";

                tabText += study.DetermineStudyModality();
            }
            if ((study.StudyDescription != null) && (study.StudyDescription.Count > 0))
            {
                if (tabText.Length > 0)
                    tabText += " - ";

                tabText += study.GetFirst_StudyDescription(string.Empty);
            }
            if (study.StudyDate != null && (study.StudyDate.Count > 0))
            {
                if (tabText.Length > 0)
                    tabText += " - ";
                // Uses the start of the first study date range, formatted with the localized short
                // date pattern.
                DateTime date = study.StudyDate[0].Start.ToDateTime();
                tabText += date.ToString(LocalizationHelper.dtfi.ShortDatePattern);
            }

            //
            //	Build the page, add to tabbedGroups
            //
            TabPage tabPage = new TabPage(tabText, studyViewer);

            // Tabs are always added to the active leaf, the only leaf the search and removal code
            // looks in.
            this.ActiveLeaf.TabPages.Add(tabPage);
            return tabPage;
        }

        void StudyViewer_ViewerSelected(object sender, StudyContainer.ViewerSelectedEventArgs e)
        {
            // ActivateStudy treats a null study viewer as clearing the selection, so event
            // arguments built without a study viewer clear the active study, series and image when
            // they arrive here.
            this.ActivateStudy(e.StudyViewer, e.SeriesViewer, e.ImageViewer);
        }

        /// <summary>
        /// Subscribes the container to a new series viewer's events, then gives it the layout
        /// preset of its series' modality (1x1 without one), starting at position 1, and a forced
        /// initial scale.
        /// </summary>
        void StudyViewer_SeriesViewerAdded(StudyViewer caller, SeriesViewer seriesViewer)
        {
            seriesViewer.ImageViewerAdded += new SeriesViewer.ImageViewerAddedHandler(this.SeriesViewer_ImageViewerAdded);
            seriesViewer.SeriesLayoutChanged += new SeriesViewer.SeriesLayoutChangedHandler(SeriesViewer_SeriesLayoutChanged);
            seriesViewer.ImageFrameAbsolutePositionChanged += new SeriesViewer.ImageFrameAbsolutePositionChangedHandler(SeriesViewer_ImageFrameAbsolutePositionChanged);
            seriesViewer.ImageFrameRelativePositionChanged += new SeriesViewer.ImageFrameRelativePositionChangedHandler(SeriesViewer_ImageFrameRelativePositionChanged);
            seriesViewer.LutPresetsChanged += new SeriesViewer.LutPresetsChangedHandler(SeriesViewer_LutPresetsChanged);
            seriesViewer.CineLoopModeChanged += new SeriesViewer.CineLoopModeChangedHandler(SeriesViewer_CineLoopModeChanged);
		    seriesViewer.CinePlayModeChanged += new SeriesViewer.CinePlayModeChangedHandler(SeriesViewer_CinePlayModeChanged);

            // The modality configuration comes from the series itself, so series of different
            // modalities in one study can get different grids.
            ModalityConfiguration config = seriesViewer.ReviewerSeries.ModalityConfig;
            int rows = 1;
            int cols = 1;
            if (config != null)
            {
                rows = config.LayoutPreset.Rows;
                cols = config.LayoutPreset.Columns;
            }
            seriesViewer.SetSeriesLayout(rows, cols, 1);

            // With Constrain set each image is fitted to its cell; otherwise it is shown at
            // original size with scale 1. Force is used so the scale is applied even if the viewer
            // already holds that value.
            bool Constrain = false;
            if (config != null)
                Constrain = config.LayoutPreset.Constrain;
            foreach (Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer iv in seriesViewer.GetAllChildImageViewers())
            {
                if (Constrain)
                    iv.SetImageScale(SetFlags.Force, ScaleTypes.Fit, 1);
                else
                    iv.SetImageScale(SetFlags.Force, ScaleTypes.Original, 1);
            }
        }

        /// <summary>
        /// Puts one image viewer back to the container defaults. Order matters: Reset first, then
        /// explicit center/width, then the preset only for an index of 0 or more, so a negative
        /// index keeps the explicit center and width.
        /// </summary>
        private
        void
        ResetImage
        (
            SetFlags setFlags,
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer
        )
        {
            imageViewer.Reset(setFlags);

            imageViewer.SetWindowLevel(setFlags, _defaultWindowLevelCenter, _defaultWindowLevelWidth);
            if (_defaultWindowLevelPresetIndex >= 0)
                imageViewer.SetWindowLevelPreset(setFlags, _defaultWindowLevelPresetIndex);

            imageViewer.SetAnnotationSmoothingMode(_defaultAnnotationSmoothingMode);

            imageViewer.SetImageScale(setFlags, _defaultImageScaleType, _defaultImageScaleValue);

            // Interaction mode always uses SetFlags.None, regardless of the flags the caller
            // passed.
            imageViewer.SetInteractionMode(SetFlags.None, _defaultInteractionMode);
            imageViewer.SetInvertColors(setFlags, _defaultInvertColors);
            imageViewer.SetLateralityDisplayMode(setFlags, _defaultLateralityDisplayMode);
            imageViewer.SetMiddleMouseMode(_defaultMiddleMouseMode);
            imageViewer.SetMouseWheelMode(_defaultMouseWheelMode);
            imageViewer.SetRightMouseMode(_defaultRightMouseMode);
            // Overlay and ruler defaults come from the user configuration at the moment of the
            // reset.
            imageViewer.SetOverlayDisplayMode(setFlags, DefaultOverlayDisplayMode);
            imageViewer.SetRulerDisplayMode(setFlags, DefaultRulerDisplayMode);
            
            imageViewer.SetPresentationState(setFlags, this._defaultPresentationState);

            imageViewer.SetMagnifyingGlassScale(setFlags, _defaultMagnifyingGlassScale);

            // The flip setters take no value, so they are called only for an axis that reports
            // flipped.
            if (imageViewer.ImageFlipX)
                imageViewer.SetImageFlipX(setFlags);
            if (imageViewer.ImageFlipY)
                imageViewer.SetImageFlipY(setFlags);

            // Rotation is undone by applying the negative of the current angle, e.g. -90 for an
            // image at 90.
            imageViewer.SetImageRotation(setFlags, -imageViewer.ImageRotation);
        }

        /// <summary>
        /// Subscribes the container to every state event of a new image viewer, then resets it to
        /// the defaults with NoUpdate.
        /// </summary>
        void SeriesViewer_ImageViewerAdded(SeriesViewer caller, Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer newViewer)
        {
            newViewer.AnnotationSmoothingModeChanged += new ImageViewer.AnnotationSmoothingModeChangedHandler(ImageViewer_AnnotationSmoothingModeChanged);
            newViewer.ImageCenteredChanged += new ImageViewer.ImageCenteredChangedHandler(ImageViewer_ImageCenteredChanged);
            newViewer.ImagePixelUnitsChanged += new ImageViewer.ImagePixelUnitsChangedHandler(ImageViewer_ImagePixelUnitsChanged);
            newViewer.ImageScalabilityChanged += new ImageViewer.ImageScalabilityChangedHandler(ImageViewer_ImageScalabilityChanged);
            newViewer.ImageScaleChanged += new ImageViewer.ImageScaleChangedHandler(ImageViewer_ImageScaleChanged);
            newViewer.InvertColorsChanged += new ImageViewer.InvertColorsChangedHandler(ImageViewer_InvertColorsChanged);
            newViewer.InteractionModeChanged += new ImageViewer.InteractionModeChangedHandler(ImageViewer_InteractionModeChanged);
            newViewer.LateralityDisplayModeChanged += new ImageViewer.LateralityDisplayModeChangedHandler(ImageViewer_LateralityDisplayModeChanged);
            newViewer.MagnifyingGlassScaleChanged += new ImageViewer.MagnifyingGlassScaleChangedHandler(ImageViewer_MagnifyingGlassScaleChanged);
            newViewer.NavigatingDirectionChanged += new ImageViewer.NavigatingDirectionChangedHandler(ImageViewer_NavigatingDirectionChanged);
            newViewer.OverlayDisplayModeChanged += new ImageViewer.OverlayDisplayModeChangedHandler(ImageViewer_OverlayDisplayModeChanged);
            newViewer.RulerDisplayModeChanged += new ImageViewer.RulerDisplayModeChangedHandler(ImageViewer_RulerDisplayModeChanged);
            newViewer.WindowLevelChanged += new ImageViewer.WindowLevelChangedHandler(ImageViewer_WindowLevelChanged);

            ResetImage(SetFlags.NoUpdate, newViewer);
        }

        /// <summary>
        /// Makes the given viewers active, filling gaps from the level above: a missing series
        /// comes from the study's active series or its first, a missing image from the series'
        /// active image or its first. A null study clears series and image, and a null series
        /// clears the image.
        /// </summary>
        private
        void
        ActivateStudy
        (
            StudyViewer              studyViewer,
            SeriesViewer             seriesViewer,
            Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer  imageViewer
        )
        {
            if (studyViewer == null)
                seriesViewer = null;
            if (studyViewer != null && seriesViewer == null)
            {
                seriesViewer = studyViewer.ActiveSeriesViewer;
                if (seriesViewer == null)
                    seriesViewer = studyViewer.FirstSeriesViewer();
            }

            if (seriesViewer == null)
                imageViewer = null;
            if (seriesViewer != null && imageViewer == null)
            {
                imageViewer = seriesViewer.ActiveImageViewer;
                if (imageViewer == null)
                    imageViewer = seriesViewer.FirstImageViewer();
            }

            //
            //	Remember this for the next time serie-select event was occur
            //
            bool selectStudyViewer = false;
            bool selectSeriesViewer = false;
            bool selectImageViewer = false;
            // Only a viewer that actually changes is deactivated and replaced; reselecting the
            // current viewer neither deactivates nor reactivates it.
            if (studyViewer != _activeStudyViewer)
            {
                if (_activeStudyViewer != null)
                    _activeStudyViewer.Deactiveate();
                _activeStudyViewer = studyViewer;
                selectStudyViewer = _activeStudyViewer != null;
            }

            //
            //	Otherwise, disable previous series if exist
            //
            if (seriesViewer != _activeSeriesViewer)
            {
                if (_activeSeriesViewer != null )
                    _activeSeriesViewer.Deactivate();
                _activeSeriesViewer = seriesViewer;
                selectSeriesViewer = _activeSeriesViewer != null;
            }

            //
            //	Otherwise, disable previous image in series if exist
            //
            if (imageViewer != _activeImageViewer)
            {
                // Worked case: clicking another image in the active series changes only the image,
                // so only the old image is deactivated and only the new one activated below.
                if (_activeImageViewer != null)
                    _activeImageViewer.Deactivate();
                selectImageViewer = true;
                _activeImageViewer = imageViewer;
                selectImageViewer = _activeImageViewer != null;
            }

            // Listeners hear about the new selection before the viewers' Activate calls run.
            OnSelectedReviewerInstanceChanged();

            // Activation goes top-down, study then series then image, each receiving the already
            // chosen children.
            if (selectStudyViewer == true)
                _activeStudyViewer.Activate(_activeSeriesViewer, _activeImageViewer);
            if (selectSeriesViewer == true)
                _activeSeriesViewer.Activate(_activeImageViewer);
            if (selectImageViewer == true)
                _activeImageViewer.Activate();
        }

        /// <summary>
        /// Clears the active study only when the viewer deactivating is the active one; series and
        /// image fields are left as they are.
        /// </summary>
        void StudyViewer_ViewerDeactivated(object sender)
        {
            if ( _activeStudyViewer == sender )
                _activeStudyViewer = null;
        }

        /// <summary>
        /// Makes the sender the active study and syncs its context menu with the container's cine
        /// speed, play mode, loop mode and left-mouse mode.
        /// </summary>
        void StudyViewer_ViewerActivated(object sender)
        {
            _activeStudyViewer = (StudyViewer)sender;
            _activeStudyViewer.SetSeriesPanelContextMenuCineSpeedButtons(_cineFramesPerSecond);
            _activeStudyViewer.SetSeriesPanelContextMenuCinePlayModeButton(_cinePlayMode);
            _activeStudyViewer.SetSeriesPanelContextMenuCineLoopModeButton(_cineLoopMode);
            _activeStudyViewer.SetSeriesPanelContextMenuLeftMouseModeChecks();
        }


        /// <summary>
        /// Cine loop on its own thread. Each pass advances every series viewer, measures the time
        /// taken and sleeps for the remainder of the frame period, corrected by a running average
        /// of past overshoot. Every two seconds the measured rate is posted to the UI thread. When
        /// no series advanced it idles 500 ms per pass.
        /// </summary>
        private
        void
        CineTimer_Fcn()
        {
            // Reports 0 fps at start, before any frame has been timed.
            UpdateCineFramesPerSecActualAsync(0.0);
            int i;

            double timeFrameMilliseconds, timeUsedMilliseconds, timeUsedAverageMilliseconds;

			double[]   m_TimeUsedMilliseconds;
			double[]   m_TimeAdjustedMilliseconds;
            int avgTicks;
            i = 0;
            int f = Environment.TickCount;

            double oldCineFrames = 0;
            timeUsedAverageMilliseconds = timeUsedMilliseconds = timeFrameMilliseconds = 0;
            TimeSpan update = new TimeSpan(0, 0, 2);
            DateTime nextUpdate = DateTime.Now+update;

            // The timing windows hold about two seconds of frames; at the initial rate of 0 this
            // gives 0 and is raised to one slot.
            avgTicks = (int)(2.0 * CineFramesPerSec);
            if (avgTicks < 1)
                avgTicks = 1;
            m_TimeUsedMilliseconds = new double[avgTicks];
            m_TimeAdjustedMilliseconds = new double[avgTicks];

            // Runs until Cleanup sets the stop flag or the application reports shutdown.
            while (this.m_CineTimerStop == false && MainForm.Shutdown == false)
            {
                // Stops on its own once the control starts disposing, so it does not tick viewers
                // being torn down.
                if (this.Disposing)
                {
                    m_CineTimerStop = true;
                    break;
                }

                try
                {
                    bool cineChanged = false;
                    double sleepFor = 0;

                    // Start time of this pass; all elapsed times below are measured from here.
                    f = Environment.TickCount;
                    if (_activeStudyViewer != null)
                    {

                        // All series viewers of all open studies are ticked, not only the active
                        // study's, although ticking only happens while some study is active.
                        foreach (Reviewer.Controls.StudyView.SeriesView.SeriesViewer sv in GetAllChildSeriesViewers())
                        {
                            if (sv.CineTick())
                                cineChanged = true;
                        }

                        // A rate change resets the timing state: at 25 fps the frame period is 40
                        // ms, each window gets 50 slots filled with 40 and 0, and the running
                        // total becomes 2000.
                        if (oldCineFrames != _cineFramesPerSecond)
                        {
                            oldCineFrames = _cineFramesPerSecond;
                            timeFrameMilliseconds = 1000.0 / _cineFramesPerSecond;
                            avgTicks = (int)(2.0 * _cineFramesPerSecond);
                            m_TimeUsedMilliseconds = new double[avgTicks];
                            m_TimeAdjustedMilliseconds = new double[avgTicks];
                            for (int di = 0; di < m_TimeUsedMilliseconds.Length; di++)
                            {
                                m_TimeUsedMilliseconds[di] = timeFrameMilliseconds;
                                m_TimeAdjustedMilliseconds[di] = 0;
                            }
                            UpdateCineFramesPerSecActualAsync(_cineFramesPerSecond);
                            timeUsedMilliseconds = timeFrameMilliseconds * m_TimeUsedMilliseconds.Length;
                            timeUsedAverageMilliseconds = 0;
                            i = 0;
                            update = new TimeSpan(0, 0, 2);
                            nextUpdate = DateTime.Now + update;
                        }
                        // Every two seconds the average time per pass is turned into a rate and
                        // posted to the UI thread.
                        if (DateTime.Now >= nextUpdate)
                        {
                            nextUpdate = DateTime.Now + update;
                            double fCineFramesPerSecondActual = timeUsedMilliseconds / m_TimeUsedMilliseconds.Length;
                            // Keeps two decimals by truncating: an average of 41.3 ms gives 1000 /
                            // 41.3 = 24.213, so 24.21 fps.
                            fCineFramesPerSecondActual = (int)(1000.0 / fCineFramesPerSecondActual * 100.0) / 100.0;
                            UpdateCineFramesPerSecActualAsync(fCineFramesPerSecondActual);
                        }
                        int elapsedTicks = Environment.TickCount - f;
                        double timeAdjustedMillisecondsAverage = timeUsedAverageMilliseconds / m_TimeAdjustedMilliseconds.Length;
                        // Sleep time is the rest of the frame period plus the average correction:
                        // 40 ms period, 5 ms spent ticking and a correction of -2 give a 33 ms
                        // sleep.
                        sleepFor = (timeFrameMilliseconds - elapsedTicks) + timeAdjustedMillisecondsAverage;
                    }
                    // When no series advanced there is nothing to time, so the loop waits 500 ms
                    // and skips the window update.
                    if (cineChanged==false)
                            Thread.Sleep(500);
                    else
                    {
                        if (sleepFor > 0)
                            Thread.Sleep((int)sleepFor);
                        int elapsedTicks = Environment.TickCount - f;
                        // The correction is the period minus the full pass time: a pass of 42 ms
                        // at 40 ms records -2, which shortens later sleeps.
                        double actualTimeToSleep = timeFrameMilliseconds - elapsedTicks;
                        // Ring buffer update: the oldest slot's values leave the running sums
                        // before the new ones enter, so the sums always cover the last window of
                        // passes.
                        timeUsedMilliseconds -= m_TimeUsedMilliseconds[i];
                        timeUsedAverageMilliseconds -= m_TimeAdjustedMilliseconds[i];
                        m_TimeUsedMilliseconds[i] = elapsedTicks;
                        m_TimeAdjustedMilliseconds[i] = actualTimeToSleep;
                        timeUsedMilliseconds += elapsedTicks;
                        timeUsedAverageMilliseconds += actualTimeToSleep;
                        // Wraps the slot index: with 50 slots, slot 49 is followed by slot 0.
                        i = (i + 1) % m_TimeUsedMilliseconds.Length;
                    }
                }
                catch ( Exception e )
                {
                    // A failing pass is logged and the loop pauses one second before trying again,
                    // so the thread survives errors.
                    ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Exception in CineTimer_Fcn.  Reason: {0}", e.Message);
                    ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, e);
                    Thread.Sleep(1000);
                }
            }
            // Clearing the reference on exit lets Cleanup skip the join when the loop has already
            // ended.
            m_CineTimerThread = null;
            return;
        }

        #endregion 


        #region Member Variables

        private System.ComponentModel.IContainer components = null;

        private int _defaultCineFramesPerSec;
        private GrayscaleSoftcopyPresentationStateIOD _defaultPresentationState;

        /// <summary>
        /// Set by Cleanup and by the loop itself when disposing is seen; read on every pass of the
        /// cine loop.
        /// </summary>
        private bool m_CineTimerStop;
        private Thread m_CineTimerThread;

        /// <summary>
        /// The active selection; these three are kept in step by ActivateStudy and are the filter
        /// every change handler checks the caller against.
        /// </summary>
        private StudyViewer _activeStudyViewer;
        private SeriesViewer _activeSeriesViewer;
        private Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer _activeImageViewer;

        /// <summary>
        /// Chooses between the _ActiveImage and _ActiveSeries variants of the _Synchronized
        /// commands.
        /// </summary>
        private bool _synchronizeSeries;

        /// <summary>
        /// Requested cine rate, always within the clamp bounds once set; the cine thread compares
        /// it with its own copy to detect changes.
        /// </summary>
        private double _cineFramesPerSecond;
        /// <summary>
        /// Last measured rate, written only on the UI thread through UpdateCineFramesPerSecActual.
        /// </summary>
        private double _cineFramesPerSecondActual;
        private CinePlayModes _cinePlayMode;
        private CinePlayModes _defaultCinePlayMode;

        private int _imageFrameAbsolutePosition;
        private RelativePositions _imageFrameRelativePosition;

        private ScalabilityModes _imageScalabilityMode;

        private InteractionModes _defaultInteractionMode;
        private InteractionModes _interactionMode;

        private bool _defaultInvertColors;
        private bool _invertColors;

        private int _seriesAbsolutePosition;
        private RelativePositions _seriesRelativePosition;

        private int _defaultSeriesLayoutCols;
        private int _defaultSeriesLayoutRows;
        private int _seriesLayoutRows;
        private int _seriesLayoutCols;

        private int _studyLayoutRows;
        private int _studyLayoutCols;
        private int _defaultStudyLayoutCols;
        private int _defaultStudyLayoutRows;

        /// <summary>
        /// Preset index applied by ResetImage and the viewport reset; a negative value means no
        /// preset.
        /// </summary>
        private int _defaultWindowLevelPresetIndex;
        private int _windowLevelPresetIndex;

        private InteractionModes               _defaultMouseWheelMode = InteractionModes.Navigate;
        private InteractionModes _defaultMiddleMouseMode = InteractionModes.Navigate;
        private InteractionModes _defaultRightMouseMode = InteractionModes.Navigate;

        private SmoothingMode _defaultAnnotationSmoothingMode = SmoothingMode.None;
        private SmoothingMode _annotationSmoothingMode = SmoothingMode.None;

        private CineLoopModes      _cineLoopMode = CineLoopModes.ForwardAndBackward;
        private CineLoopModes _defaultCineLoopMode = CineLoopModes.ForwardAndBackward;

        private PixelUnits                      _imagePixelUnits = PixelUnits.Unspecified;

        private ScaleTypes _defaultImageScaleType = ScaleTypes.Fit;
        private ScaleTypes _imageScaleType = ScaleTypes.Fit;
        private double _defaultImageScaleValue = 1.0;
        private double _imageScaleValue = 1.0;

        private bool _defaultImageCentered = true;
        private bool _imageCentered = true;

        private LateralityDisplayModes              _defaultLateralityDisplayMode = LateralityDisplayModes.Off;
        private LateralityDisplayModes              _lateralityDisplayMode = LateralityDisplayModes.Off;

        /// <summary>
        /// Array of LUTModifierVOI's for window/level presets.
        /// </summary>
        private LorbeRio.Display.LUT.LUTModifierVOI[] _voiLutPresets = new LorbeRio.Display.LUT.LUTModifierVOI[0];

        private double _defaultMagnifyingGlassScale = 1.0;
        private double _magnifyingGlassScale = 1.0;

        private NavigatingDirections                _navigatingDirection = NavigatingDirections.Backward;

        /// <summary>
        /// Seeded from the user configuration in the constructor, overriding this initializer.
        /// </summary>
        private OverlayDisplayModes _overlayDisplayMode = OverlayDisplayModes.Off;

        private ReferenceLineModes _defaultReferenceLineMode = ReferenceLineModes.Current;

        private RulerDisplayModes                   _rulerDisplayMode = RulerDisplayModes.Off;

        /// <summary>
        /// Center and width applied by ResetImage before any preset; the two fields below cache the
        /// active image's last reported values.
        /// </summary>
        private double                              _defaultWindowLevelCenter = 1.0;
        private double                              _defaultWindowLevelWidth = 1.0;
        private double                              _windowLevelCenter = 1.0;
        private double                              _windowLevelWidth = 1.0;
        #endregion


        #region Viewer Selection

        public delegate void ViewerActivated(object sender);
        public delegate void ViewerDeactivated(object sender);
        public delegate void ViewerSelectedHandler(object sender, StudyContainer.ViewerSelectedEventArgs e);

        /// <summary>
        /// Identifies the viewers to activate when a viewer is selected. Any viewer not passed
        /// stays null, and ActivateStudy fills or clears it from the level above.
        /// </summary>
        public
        class
        ViewerSelectedEventArgs
        {
            private Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer m_ImageViewer;
            private Reviewer.Controls.StudyView.SeriesView.SeriesViewer m_SeriesViewer;
            private Reviewer.Controls.StudyView.StudyViewer m_StudyViewer;

            public Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer ImageViewer
            {
                get { return m_ImageViewer; }
                set { m_ImageViewer = value; }
            }

            public Reviewer.Controls.StudyView.SeriesView.SeriesViewer SeriesViewer
            {
                get { return m_SeriesViewer; }
                set { m_SeriesViewer = value; }
            }

            public Reviewer.Controls.StudyView.StudyViewer StudyViewer
            {
                get { return m_StudyViewer; }
                set { m_StudyViewer = value; }
            }

            public
            ViewerSelectedEventArgs
            (
                Reviewer.Controls.StudyView.StudyViewer studyViewer,
                Reviewer.Controls.StudyView.SeriesView.SeriesViewer seriesViewer,
                Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer
            )
            {
                m_StudyViewer = studyViewer;
                m_SeriesViewer = seriesViewer;
                m_ImageViewer = imageViewer;
            }

            /// <summary>
            /// Leaves the study viewer null; see the note on StudyViewer_ViewerSelected about what
            /// a null study viewer does there.
            /// </summary>
            public
            ViewerSelectedEventArgs
            (
                Reviewer.Controls.StudyView.SeriesView.SeriesViewer seriesViewer,
                Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer
            )
            {
                m_SeriesViewer = seriesViewer;
                m_ImageViewer = imageViewer;
            }

            public
            ViewerSelectedEventArgs
            (
                Reviewer.Controls.StudyView.SeriesView.ImageView.ImageViewer imageViewer
            )
            {
                m_ImageViewer = imageViewer;
            }

            public
            ViewerSelectedEventArgs
            (
            )
            {
            }
        }

        #endregion
    }
}
