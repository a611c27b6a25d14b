#region File Description

//==============================================================================
// MainForm.cs
//
// This is the main form of the Native or Embedded Application.
//
//==============================================================================

#endregion File Description

#region Workspace

using System;
using StudyView = Reviewer.Controls.StudyView;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.IO;


using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;

using Reviewer.Configuration;
using Reviewer.Common;
using Reviewer.Common.IOD;
using Reviewer.Controls.StudyView.SeriesView;
using Reviewer.Controls.StudyView.SeriesView.ImageView;
using Reviewer.Controls.StudyView;
using Reviewer.Controls;
#endregion Workspace

namespace Reviewer
{
    /// <summary>
    /// Handles functions shared between NativeApp and EmbeddedApp
    /// </summary>
    public partial class MainForm : ReviewerForm
    {
        #region Variables

        #region Constants

        /// <summary>
        /// A double, so a scale multiplied by it keeps its fraction: 1.0 * 1.25 = 1.25, and a
        /// second step gives 1.5625. Integer arithmetic would drop the .25.
        /// </summary>
        const double ZoomFactor = 1.25;

        /// <summary>
        /// Used twice at startup: as the initial value of _cineFramesPerSecRequested, converted to
        /// 16.0, and as the rate passed to studyContainer.SetCineFramesPerSec in the constructor.
        /// The two therefore agree before any user change.
        /// </summary>
        private const int DefaultTargetFramesPerSecond = 16;

        // If the splash screen was not visible for at least this long, extend until this time is complete
        private const int MinimumSplashScreenUptime = 2000;
        
        // user manual file names
        const string TwoDicomUserGuideFileName = "Reviewer 2DICOM User Guide.pdf";
        /// <summary>
        /// Bare PDF file names with no directory part. Whatever opens them has to join each one
        /// with a folder first.
        /// </summary>
        const string RScanUserGuideFileName = "Reviewer R-Scan User Guide.pdf";

        const string AdminUserGuideFileName = "Reviewer Admin User Guide.pdf";
        const string CDUserGuideFileName = "Reviewer CD User Guide.pdf";
        const string EmbeddedUserGuideFileName = "Reviewer Embedded User Guide.pdf";
        const string EMRUserGuideFileName = "Reviewer EMR User Guide.pdf";
        const string ImporterUserGuideFileName = "Reviewer Importer User Guide.pdf";
        const string MDUserGuideFileName = "Reviewer MD User Guide.pdf";
        const string OBUserGuideFileName = "Reviewer OB User Guide.pdf";
        const string QuickStepsFileName = "Rev Quik Steps.pdf";    
        #endregion

        

        /// <summary>
        /// Both start at the RelativePositions default, the enum's zero value, until something
        /// assigns them. The constructor subscribes to the container's
        /// ImageFrameRelativePositionChanged and SeriesRelativePositionChanged events, which report
        /// position changes.
        /// </summary>
        RelativePositions _imageFrameRelativePosition;
        RelativePositions _seriesRelativePosition;

        /// <summary>
        /// Holds the rate the user asked for, as opposed to the measured rate below. It is a
        /// double, so fractional rates such as 12.5 can be kept. It is set to the default both here
        /// and again in the constructor.
        /// </summary>
        double              _cineFramesPerSecRequested = DefaultTargetFramesPerSecond;
        /// <summary>
        /// Starts at 0 until the container raises CineFramesPerSecActualChanged. A value of 0 means
        /// no measured rate has been reported yet.
        /// </summary>
        double              _cineFramesPerSecondActual = 0;
        /// <summary>
        /// An int, so any percentage stored here has no fraction. Like every unassigned int field,
        /// it starts at 0.
        /// </summary>
        int                 _cineFramesperSecDeviationPercent;

        /// <summary>
        /// Starts false when the form is constructed.
        /// </summary>
        bool                _formLoadedFlag = false;

        /// <summary>
        /// Filled by LoadButtonBitmaps from embedded resources. The constructor loads them before
        /// wiring the cine events, so the bitmaps already exist when any cine handler runs.
        /// </summary>
        Bitmap              cinePlayImage;
        Bitmap              cinePauseImage;
        Bitmap              cineLoopImage;
        Bitmap              cineBackAndForthImage;

        /// <summary>
        /// Explicitly null at construction. The name is used as written.
        /// </summary>
        ReviewerInstance    _pririrenSCDataInstance = null;

        /// <summary>
        /// Stays null until the constructor creates the list right after InitializeComponent. Any
        /// code that runs before that point would see null, not an empty list.
        /// </summary>
        List<string>        filesToDeleteOnExit;

        /// <summary>
        /// Never initialised here, so it is null until assigned.
        /// </summary>
        string[]            currentArgs;

        #region Repository

        // Docking manager
        DockingManager      dockingManager;

        // Output form 
        OutputForm          outputForm;
        /// <summary>
        /// The docking wrapper for the form above. The docking manager reports showing, hiding and
        /// auto-hide through Content objects, so the form keeps each pane's Content in a field next
        /// to its form.
        /// </summary>
        Content             outputFormContent;

        // Properties form
        PropertiesForm      propertiesForm;
        Content             propertiesFormContent;

        // Progress form
        ProgressForm        progressForm;
        /// <summary>
        /// The progress pane also keeps a WindowContent and a zone index on top of its Content.
        /// This extra state lets its placement inside the docking zones be tracked, unlike the
        /// other panes.
        /// </summary>
        Content             progressFormContent;
        WindowContent       progressFormWindowContent;        
        /// <summary>
        /// Starts at 1 rather than 0.
        /// </summary>
        int                 currentProgressFormWindowContentParentZoneIndex = 1;

 
        // DuetMonitor form
        DuetMonitorForm     duetMonitorForm;
        Content             duetMonitorFormContent;

        // SeMonitor form
        SeMonitorForm       seMonitorForm = null;
        /// <summary>
        /// seMonitorForm and sonyMonitorForm are set to null explicitly. The value is the same as
        /// for any unassigned reference field.
        /// </summary>
        Content             seMonitorFormContent;

        // SonyMonitor form
        SonyMonitorForm       sonyMonitorForm = null;
        Content             sonyMonitorFormContent;

        // printing
        Bitmap              printBitmap;

		// Session Trace
		StudyExplorerForm   studyExporerForm;

		#endregion Repository

        #region Variables for Splash

        /// <summary>
        /// Backing field of the SplashForm property. The constructor's first statement assigns it
        /// through that property.
        /// </summary>
        SplashForm _splashForm;

        #endregion Variables for Splash

        // Current selection
        ReviewerStudy       _currentReviewerStudy;
        /// <summary>
        /// The current study, series and instance are all null when the form is built. The
        /// container's SelectedReviewerInstanceChanged event is wired in the constructor to report
        /// selection changes.
        /// </summary>
        ReviewerSeries      _currentReviewerSeries;
        ReviewerInstance    _currentReviewerInstance;

        #endregion Variables

        #region Constructor/Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm()
        {
            // The splash form is created and shown before InitializeComponent. It is therefore
            // visible while the rest of the form and its controls are being built.
            SplashForm = new SplashForm();
            showSplash();

            // Reports progress 0 together with a status message, the first step shown on the
            // splash screen.
            updateSplash(0, "Loading configuration");

            // The event wiring below dereferences studyContainer and toolStripContainer. Those
            // fields must be non-null by then, so this call has to come before any of it.
            InitializeComponent();

            // Created after InitializeComponent and before any event is wired. Handlers that add
            // files therefore always find a list.
            filesToDeleteOnExit = new List<string>();

            // Loads the four cine bitmaps before the study container events are subscribed. A cine
            // event raised during wiring or defaults setup then finds them already loaded.
            LoadButtonBitmaps();

            
            
            #region DisplayPane object instance event handlers            

            // Each study container event below is routed to a handler on this form. Of these,
            // StudyContainer_InteractionModeChanged and StudyContainer_SeriesLayoutChanged set the
            // Checked state of the matching menu and toolbar items. The container's state then
            // shows in the UI without the form polling it.
            studyContainer.ReferenceLinesModeChanged += new StudyContainer.ReferenceLinesModeChangedHandler(StudyContainer_ReferenceLinesModeChanged);

            studyContainer.StudyLayoutChanged += new StudyContainer.StudyLayoutChangedHandler(StudyContainer_StudyLayoutChanged);

            studyContainer.SeriesLayoutChanged += new StudyContainer.SeriesLayoutChangedHandler(StudyContainer_SeriesLayoutChanged);

            studyContainer.ImageFrameRelativePositionChanged += new StudyContainer.ImageFrameRelativePositionHandler(StudyContainer_ImageFrameRelativePositionChanged);

            studyContainer.SeriesRelativePositionChanged += new StudyContainer.SeriesRelativePositionHandler(StudyContainer_SeriesRelativePositionChanged);

            studyContainer.OverlayDisplayModeChanged += new StudyContainer.OverlayDisplayModeChangedHandler(StudyContainer_OverlayDisplayModeChanged);

            studyContainer.RulerDisplayModeChanged += new StudyContainer.RulerDisplayModeChangedHandler(StudyContainer_RulerDisplayModeChanged);

            studyContainer.LutPresetsChanged += new StudyContainer.LutPresetsChangedHandler(StudyContainer_LutPresetsChanged);

            // Routes selection changes in the container to this form. This is how the current
            // study, series and instance fields can follow what the user picks.
            studyContainer.SelectedReviewerInstanceChanged += new StudyContainer.SelectedInstanceChangedHandler(StudyContainer_SelectedReviewerInstanceChanged);

            studyContainer.CineLoopModeChanged += new StudyContainer.CineLoopModeChangedHandler(StudyContainer_CineLoopModeChanged);

            studyContainer.CinePlayModeChanged += new StudyContainer.CinePlayModeChangedHandler(StudyContainer_CinePlayModeChanged);

            studyContainer.CineFramesPerSecondChanged += new StudyContainer.CineFramesPerSecondChangedHandler(StudyContainer_CineFramesPerSecondChanged);

            // The measured playback rate has its own event, separate from the requested rate on
            // the line above. The two values are tracked independently.
            studyContainer.CineFramesPerSecActualChanged += new StudyContainer.CineFramesPerSecActualChangedHandler(StudyContainer_CineFramesPerSecActualChanged);

            studyContainer.ImageScalabilityChanged += new StudyContainer.ImageScalabilityChangedHandler(StudyContainer_ImageScalabilityMode_Changed);

            // Drives StudyContainer_InteractionModeChanged. That handler checks exactly one
            // function button or annotation item for the new mode.
            studyContainer.InteractionModeChanged += new StudyContainer.InteractionModeChangedHandler(StudyContainer_InteractionModeChanged);

            studyContainer.ImagePixelUnitsChanged += new StudyContainer.ImagePixelUnitsChangedHandler(StudyContainer_ImagePixelUnitsChanged);

            studyContainer.InvertColorsChanged += new StudyContainer.InvertColorsChangedHandler(StudyContainer_InvertColorsChanged);
            #endregion


            #region DockingManager1 object instance event handlers            

            // The docking manager works inside the tool strip container's content panel. Docked
            // panes are therefore laid out within the area the toolbars surround, not over the
            // toolbars.
            dockingManager = new DockingManager(toolStripContainer.ContentPanel, VisualStyle.Plain);
            // Sets the diamond indicators as the drag feedback style used while a pane is dragged
            // to a new dock position.
            dockingManager.FeedbackStyle = DragFeedbackStyle.DiamondIndicators;

            // Shown, hidden, hiding and auto-hide events all report the affected Content. The form
            // can match it against outputFormContent, propertiesFormContent and the other Content
            // fields.
            dockingManager.ContentShown += new DockingManager.ContentHandler(dockingManager_ContentShown);
            dockingManager.ContentHidden += new DockingManager.ContentHandler(dockingManager_ContentHidden);
            dockingManager.ContentHiding += new DockingManager.ContentHidingHandler(dockingManager_ContentHiding);
            dockingManager.ContentAutoHideOpening += new DockingManager.ContentHandler(dockingManager_ContentAutoHideOpening);
            dockingManager.ContentAutoHideClosed += new DockingManager.ContentHandler(dockingManager_ContentAutoHideClosed);
            // Makes the study container the inner control. Docked windows are arranged around it,
            // and it keeps the remaining central space.
            dockingManager.InnerControl = studyContainer;

            // These two handlers let the form add its own data when the docking layout is saved
            // and read it back when the layout is loaded.
            dockingManager.SaveCustomConfig += new DockingManager.SaveCustomConfigHandler(dockingManager_SaveCustomConfig);
            dockingManager.LoadCustomConfig += new DockingManager.LoadCustomConfigHandler(dockingManager_LoadCustomConfig);
            #endregion

            // A window of another size rows the toolbars anew in their panel.
            this.SizeChanged += (sender, e) => updateToolBarMenuCheckboxes();

            
            
           
            // Set the defaults
            _cineFramesPerSecRequested = DefaultTargetFramesPerSecond;
            
            // Pushes the same default rate to the container that was just stored in
            // _cineFramesPerSecRequested. The requested value and the container agree from the
            // start.
            studyContainer.SetCineFramesPerSec(DefaultTargetFramesPerSecond);

            // The Default* values below are set on the container after all its events are wired.
            // They describe how a newly displayed study starts out.
            studyContainer.DefaultCineLoopMode = CineLoopModes.ForwardAndBackward;
            studyContainer.DefaultCinePlayMode = CinePlayModes.Stopped;

            studyContainer.DefaultImageScaleType = ScaleTypes.Fit;  
            studyContainer.DefaultImageScaleValue = 1.0;
            studyContainer.DefaultImageCentered = true;

            // None is the mode that StudyContainer_InteractionModeChanged maps to the selector
            // button. A fresh view therefore starts with the selector checked once that event
            // reports it.
            studyContainer.DefaultInteractionMode = InteractionModes.None;

            studyContainer.DefaultInvertColors = false;
            // The mouse wheel has its own default mode, Navigate. The wheel keeps a navigation
            // role while the interaction mode is None.
            studyContainer.DefaultMouseWheelMode = InteractionModes.Navigate;

            // Overlay and ruler defaults come from the user configuration's display settings. Each
            // boolean becomes the On or Off value of its enum.
            studyContainer.DefaultOverlayDisplayMode = ConfigurationManager.UserConfig.DisplayConfig.OverlayDisplayOn ? OverlayDisplayModes.On : OverlayDisplayModes.Off;

            studyContainer.DefaultRulerDisplayMode = ConfigurationManager.UserConfig.DisplayConfig.RulerDisplayOn ? RulerDisplayModes.On : RulerDisplayModes.Off;

            studyContainer.DefaultReferenceLineMode = ReferenceLineModes.Current;

            // A 1 x 1 series layout is one of the four layouts that
            // StudyContainer_SeriesLayoutChanged recognises. When reported, it checks
            // displayLayout1x1ReviewerToolStripMenuItem.
            studyContainer.DefaultSeriesLayoutRows = 1;
            studyContainer.DefaultSeriesLayoutCols = 1;

            studyContainer.DefaultStudyLayoutRows = 1;
            studyContainer.DefaultStudyLayoutCols = 1;

            // Registers a process-wide handler for exceptions no code caught, on any thread. The
            // handler only writes a trace line; it does not stop the process from ending.
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // Double-clicking a series title bar runs the same handler as the study 1 x 1 layout
            // menu item. Opening a single image from an image viewer runs the display 1 x 1 layout
            // handler.
            SeriesViewer.SeriesTitleBar_DoubleClick +=  new EventHandler<EventArgs>(studyLayout1x1ReviewerToolStripMenuItem_Click);
            ImageViewer.OpenSingleImageEvent += new EventHandler(displayLayout1x1ReviewerToolStripMenuItem_Click);
        }

       


        #endregion Constructor/Initialization

        #region Members: Public

        #region Properties: Public

        /// <summary>
        /// Shutdown
        /// </summary>
        /// <remarks>If set true,trigger event that resides outside of thread to perform proper shutdown.
        /// Set to true if shutting down from within a thread.  If set to false, form calls Form.Close()</remarks>
        public static bool Shutdown
        {
            get { return _shutdown; }

            set { _shutdown = value; }
        }
        /// <summary>
        /// Static, so one flag is shared by every MainForm instance and by any thread that sets it.
        /// It starts false.
        /// </summary>
        static bool _shutdown;

        /// <summary>
        /// Splash form accessor
        /// </summary>
        public SplashForm SplashForm
        {
            // The constructor sets this before calling showSplash and updateSplash, which rely on
            // a splash form being present.
            get { return _splashForm; }
            set { _splashForm = value; }
        }
       
        #endregion Properties: Public

        #endregion Members: Public

        #region Members: Private 

 
        #region Methods: Private

        /// <summary>
        /// Receives the CLR's unhandled-exception notification. The exception object is formatted
        /// by TraceFormatter and written to the trace listeners, which gives a record of the
        /// failure.
        /// </summary>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so it is cast to Exception before formatting.
            Trace.WriteLine(Common.Diagnostics.TraceFormatter.TraceFormat((Exception)e.ExceptionObject));
        }

        /// <summary>
        /// Loads the cine button images from the embedded resources
        /// </summary>
        private void LoadButtonBitmaps()
        {
            // Each name is a manifest resource name: the default namespace, the folder path and
            // the file name joined by dots. Renaming or moving a png changes that name, and it
            // would then no longer match these strings.
            cinePlayImage = ResourceHelper.GetBitmap(typeof(MainForm), "Reviewer.Resources.ThirtyTwo.cine_play.png");
            cinePauseImage = ResourceHelper.GetBitmap(typeof(MainForm), "Reviewer.Resources.ThirtyTwo.cine_pause.png");
            cineLoopImage = ResourceHelper.GetBitmap(typeof(MainForm), "Reviewer.Resources.ThirtyTwo.cine_loop.png");
            cineBackAndForthImage = ResourceHelper.GetBitmap(typeof(MainForm), "Reviewer.Resources.ThirtyTwo.cine_backandforth.png");
        }

        /// <summary>
        /// Checks the function buttons and annotation items that match the new interaction mode
        /// </summary>
        /// <param name="caller">study container</param>
        /// <param name="mode">new interaction mode</param>
        private void StudyContainer_InteractionModeChanged(StudyContainer caller, InteractionModes mode)
        {
            // Every flag starts false, and the switch sets at most one. A listed mode checks
            // exactly one item. A mode the switch does not list falls through with all flags
            // false, and every item is unchecked.
            bool selector = false;
            bool magnify = false;
            bool move = false;
            bool density = false;
            bool windowing = false;
            bool line = false;
            bool circle = false;
            bool ellipse = false;
            bool rectangle = false;
            bool cobbsAngle = false;
            bool roi = false;

            // Example: DrawEllipse sets ellipse to true. Only
            // functionsAnnotationElipseReviewerToolStripMenuItem ends up checked, and the selector
            // and the other buttons are cleared.
            switch (mode)
            {
                case InteractionModes.None:
                    selector = true;
                    break;
                case InteractionModes.Density:
                    density = true;
                    break;
                case InteractionModes.MagnifyingGlass:
                    magnify = true;
                    break;
                case InteractionModes.Move:
                    move = true;
                    break;
                case InteractionModes.WindowLevel:
                    windowing = true;
                    break;
                case InteractionModes.DrawLine:
                    line = true;
                    break;
                case InteractionModes.DrawCircle:
                    circle = true;
                    break;
                case InteractionModes.DrawEllipse:
                    ellipse = true;
                    break;
                case InteractionModes.DrawRectangle:
                    rectangle = true;
                    break;
                case InteractionModes.DrawCobbsAngle:
                    cobbsAngle = true;
                    break;
                case InteractionModes.DrawRegionOfInterest:
                    roi = true;
                    break;
            }

            // Every item is assigned on each call, not just the new one. The previously checked
            // item is unchecked without the form having to remember which one it was.
            functionsSelectorReviewerToolStripButton.Checked = selector;
            functionsMagnifyReviewerToolStripButton.Checked = magnify;
            functionsMoveReviewerToolStripButton.Checked = move;
            functionsDensityReviewerToolStripButton.Checked = density;
            functionsWindowingReviewerToolStripButton.Checked = windowing;
            // The annotation shapes are menu items inside the annotations drop-down, not toolbar
            // buttons. They are still set the same way as the buttons.
            functionsAnnotationsLineReviewerToolStripMenuItem.Checked = line;
            functionsAnnotationsCircleReviewerToolStripMenuItem.Checked = circle;
            functionsAnnotationElipseReviewerToolStripMenuItem.Checked = ellipse;
            functionsAnnotationsRectangleReviewerToolStripMenuItem.Checked = rectangle;
            functionsAnnotationsCobbsAngleReviewerToolStripMenuItem.Checked = cobbsAngle;
            functionsAnnotationsRoiReviewerToolStripMenuItem.Checked = roi;
        }

        /// <summary>
        /// Checks the display layout item that matches the new series layout
        /// </summary>
        /// <param name="caller">study container</param>
        /// <param name="rows">rows</param>
        /// <param name="cols">columns</param>
        private void StudyContainer_SeriesLayoutChanged(StudyContainer caller, int rows, int cols)
        {
            // Only four shapes are recognised. For rows 2 and cols 1, layout2x1 alone is true. For
            // rows 3 and cols 3, all four are false and no layout item stays checked.
            bool layout1x1 = rows == 1 && cols == 1;
            bool layout1x2 = rows == 1 && cols == 2;
            bool layout2x1 = rows == 2 && cols == 1;
            bool layout2x2 = rows == 2 && cols == 2;

            // Only the display-layout drop-down items are set here. The Series and Image menu
            // layout items are not changed by this handler.
            displayLayout1x1ReviewerToolStripMenuItem.Checked = layout1x1;
            displayLayout1x2ReviewerToolStripMenuItem.Checked = layout1x2;
            displayLayout2x1ReviewerToolStripMenuItem.Checked = layout2x1;
            displayLayout2x2ReviewerToolStripMenuItem.Checked = layout2x2;
        }

	  #endregion Methods: Private

        #endregion Members: Private

        #region Members

		#region Members: Public


        #region ControlVariables

        /// <summary>
        /// Object of Duet device
        /// </summary>
        public static Reviewer.Devices.ElesysDevices.Duet Duet;
        
        /// <summary>
        /// Static fields, so they are shared by every MainForm and live as long as the type, not
        /// one form. Each is null until assigned.
        /// </summary>
        public static Reviewer.Common.Devices.Se Se;
        public static Reviewer.Common.Devices.SonyUPB SonyUPB;

        /// <summary>
        /// Starts as Stopped, the same value the constructor gives the container as
        /// DefaultCinePlayMode.
        /// </summary>
        CinePlayModes _cinePlayMode = CinePlayModes.Stopped;

		#endregion Control variables


		#endregion Members: Public 

       
        #endregion Members
       
        



         #region UserControl variables
        /// <summary>
        /// The control fields below are read by the constructor's wiring and by the handlers above.
        /// Each one used there must already be set when that code runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStripContainer toolStripContainer;
		/// <summary>
		/// The print document, preview dialog and print dialog are separate fields. A preview and a
		/// real print can both use the one document.
		/// </summary>
		private System.Drawing.Printing.PrintDocument imagePrintDocument;
		private System.Windows.Forms.PrintPreviewDialog imagePrintPreviewDialog;
		private System.Windows.Forms.PrintDialog imagePrintDialog;
        private StudyContainer studyContainer;
        private ReviewerToolStrip standardReviewerToolStrip;
        private ReviewerToolStripButton standardStudyExplorerReviewerToolStripButton;
        private ReviewerToolStripButton standardConfigurationReviewerToolStripButton;
        private ReviewerToolStripSeperator standardReviewerToolStripSeperator1;
        private ReviewerToolStripButton standardExportReviewerToolStripButton;
        private ReviewerMenuStrip mainReviewerMenuStrip;
        private ReviewerToolStripMenuItem fileReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem openReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator mainFileReviewerToolStripSeperator1;
        private ReviewerToolStripMenuItem printReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem printWithAnnotationsReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem printPreviewReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator mainFileReviewerToolStripSeperator2;
        private ReviewerToolStripMenuItem editReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem viewReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem helpReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem exitReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem copyReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator mainEditReviewerToolStripSeperator1;
        private ReviewerToolStripMenuItem configurationReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem progressQueueReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem propertiesWindowReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem outputWindowReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem histogramReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem toolbarsReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator mainViewReviewerToolStripSeperator1;
        private ReviewerToolStripMenuItem hideAllWindowsReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem toolbarsStandardReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem activationReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem contentsReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem aboutReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem duetMonitorReviewerToolStripMenuItem;
        private ReviewerToolStrip cineReviewerToolStrip;
        /// <summary>
        /// One button serves both play and pause. The form keeps both cinePlayImage and
        /// cinePauseImage so the button can show either state.
        /// </summary>
        private ReviewerToolStripButton cinePlayPauseReviewerToolStripButton;
        private ReviewerToolStripButton cineDecreaseSpeedReviewerToolStripButton;
        private ReviewerToolStripButton cineIncreaseSpeedReviewerToolStripButton;
        private ReviewerToolStripButton cineLoopBackAndForthReviewerToolStripButton;
        private ReviewerToolStripMenuItem toolbarsSeriesReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem toolbarsSeriesCineReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem toolbarsSeriesFunctionsReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem toolbarsSeriesScaleReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem toolbarsSeriesDisplayReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem toolbarsStudyReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem toolbarsNavigationReviewerToolStripMenuItem;
        private ReviewerToolStripButton cineFpsReviewerToolStripButton;
        private ReviewerToolStrip seriesFunctionsReviewerToolStrip;
        private ReviewerToolStripDropDownButton functionsAnnotationsReviewerToolStripDropDownButton;
        private ReviewerToolStripMenuItem functionsAnnotationsCircleReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem functionsAnnotationElipseReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem functionsAnnotationsRectangleReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator annotationReviewerToolStripSeperator;
        private ReviewerToolStripMenuItem functionsAnnotationsClearAllReviewerToolStripMenuItem;
        private ReviewerToolStripButton functionsDensityReviewerToolStripButton;
        private ReviewerToolStripButton functionsWindowingReviewerToolStripButton;
        private ReviewerToolStripButton functionsMoveReviewerToolStripButton;
        private ReviewerToolStripButton functionsSelectorReviewerToolStripButton;
        private ReviewerToolStrip navigationReviewerToolStrip;
        private ReviewerToolStripButton navigationPrevSeriesReviewerToolStripButton;
        private ReviewerToolStripButton navigationFirstImageReviewerToolStripButton;
        private ReviewerToolStripButton navigationPrevImageReviewerToolStripButton;
        private ReviewerToolStripButton navigationNextImageReviewerToolStripButton;
        private ReviewerToolStripButton navigationLastImageReviewerToolStripButton;
        private ReviewerToolStripButton navigationNextSeriesReviewerToolStripButton;
        private ReviewerToolStrip studyReviewerToolStrip;
        private ReviewerToolStripDropDownButton studyLayoutReviewerToolStripDropDownButton;
        /// <summary>
        /// The study layout items are separate from the display layout items further down.
        /// StudyContainer_SeriesLayoutChanged only touches the display ones.
        /// </summary>
        private ReviewerToolStripMenuItem studyLayout1x1ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem studyLayout1x2ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem studyLayout2x1ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem studyLayout2x2ReviewerToolStripMenuItem;
        private ReviewerToolStripDropDownButton studyRefLinesReviewerToolStripDropDownButton;
        private ReviewerToolStripMenuItem studyRefLinesNoneReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator refLinesReviewerToolStripSeperator;
        private ReviewerToolStripMenuItem studyRefLinesSelectedReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem studyRefLinesRangeReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem studyRefLinesAllReviewerToolStripMenuItem;
        private ReviewerToolStripButton studyReportsReviewerToolStripButton;
        private ReviewerToolStrip seriesScaleReviewerToolStrip;
        private ReviewerToolStripButton scaleZoomInReviewerToolStripButton;
        private ReviewerToolStripButton scaleZoomOutReviewerToolStripButton;
        private ReviewerToolStripButton scaleFitToWindowReviewerToolStripButton;
        private ReviewerToolStripButton scaleOriginalSizeReviewerToolStripButton;
        private ReviewerToolStrip seriesDisplayReviewerToolStrip;
        private ReviewerToolStripDropDownButton displayLayoutReviewerToolStripDropDownButton;
        /// <summary>
        /// These four items are the ones StudyContainer_SeriesLayoutChanged checks or unchecks.
        /// Each matches one rows x cols pair.
        /// </summary>
        private ReviewerToolStripMenuItem displayLayout1x1ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem displayLayout1x2ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem displayLayout2x1ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem displayLayout2x2ReviewerToolStripMenuItem;
        private ReviewerToolStripButton displayOverlaysReviewerToolStripButton;
        private ReviewerToolStripDropDownButton displayWindowingPresetReviewerToolStripDropDownButton;
        private ReviewerToolStripButton displayInvertColorsReviewerToolStripButton;
        private ReviewerToolStripButton displayRotateLeftReviewerToolStripButton;
        private ReviewerToolStripButton displayRotateRightReviewerToolStripButton;
        private ReviewerToolStripButton displayFlipHorizontalReviewerToolStripButton;
        private ReviewerToolStripButton displayFlipVerticalReviewerToolStripButton;
        private ReviewerToolStripButton displayResetImageReviewerToolStripButton;
        private ReviewerToolStripMenuItem seMonitorReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem sonyMonitorReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem functionsAnnotationsLineReviewerToolStripMenuItem;
        private ReviewerToolStripButton functionsMagnifyReviewerToolStripButton;
        private ReviewerToolStripMenuItem studyReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesSeriesLayoutReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem studyViewReportsReviewerToolStripMenuItem;
        /// <summary>
        /// Series menu copies of the layout choices. The series layout handler leaves their Checked
        /// state unchanged.
        /// </summary>
        private ReviewerToolStripMenuItem seriesSeriesLayout1x1ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesSeriesLayout1x2ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesSeriesLayout2x1ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesSeriesLayout2x2ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem studyReferenceLinesReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem studyReferenceLinesNoneReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator studyReferenceLinesReviewerToolStripSeperator;
        private ReviewerToolStripMenuItem studyReferenceLinesSelectedReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem studyReferenceLinesRangeReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem studyReferenceLinesAllReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesPreviousSeriesReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesNextSeriesReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesOverlaysReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageWindowingPresetsReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageFlipRotateReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageFlipRotateRotateLeftReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageFlipRotateRotateRightReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageFlipRotateFlipHorizontalReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageFlipRotateFlipVerticalReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageInvertReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageZoomReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageZoomFitToWindowReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageZoomOriginalSizeReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator imageZoomReviewerToolStripSeperator1;
        private ReviewerToolStripMenuItem imageZoomInReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageZoomOutReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator imageZoomReviewerToolStripSeperator2;
        private ReviewerToolStripMenuItem imageZoom100ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageZoom200ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageZoom400ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageZoom800ReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator seriesReviewerToolStripSeperator2;
        private ReviewerToolStripMenuItem imageFirstImageReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imagePreviousImageReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageNextImageReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageLastImageReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator imageReviewerToolStripSeperator2;
        private ReviewerToolStripMenuItem imageResetReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator seriesReviewerToolStripSeperator1;
        private ReviewerToolStripSeperator imageReviewerToolStripSeperator1;
        private ReviewerToolStripMenuItem imageSeriesLayoutReviewerToolStripMenuItem;
        /// <summary>
        /// Image menu copies of the same four layouts. Like the Series menu ones, the layout
        /// handler does not update them.
        /// </summary>
        private ReviewerToolStripMenuItem imageSeriesLayout1x1ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageSeriesLayout1x2ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageSeriesLayout2x1ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem imageSeriesLayout2x2ReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem usersGuideReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator helpReviewerToolStripSeperator1;
        private ReviewerToolStripMenuItem functionsAnnotationsCobbsAngleReviewerToolStripMenuItem;
        private ReviewerToolStripButton cineStopReviewerToolStripButton;
        private ReviewerToolStripSeperator mainViewToolbarsReviewerToolStripSeperator1;
        private ReviewerToolStripMenuItem toolbarsShowAllReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem toolbarsHideAllReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem functionsAnnotationsRoiReviewerToolStripMenuItem;
        private ReviewerToolStripButton displayRulersReviewerToolStripButton;
        private ReviewerToolStripButton navigationNextSeriesCycleReviewerToolStripButton;
        private ReviewerToolStripButton navigationPrevSeriesCycleReviewerToolStripButton;
        private ReviewerToolStripMenuItem seriesAddPreviousSeriesReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem seriesAddNextSeriesReviewerToolStripMenuItem;
        private ReviewerToolStripButton standardLoginReviewerToolStripButton;
        private ReviewerToolStripMenuItem studyExplorerReviewerToolStripMenuItem;
        private ReviewerToolStripMenuItem viewOriginalFileReviewerToolStripMenuItem;
        /// <summary>
        /// Capitalised unlike the other fields. The name is kept exactly as written, because other
        /// code refers to it.
        /// </summary>
        private ReviewerToolStripMenuItem SaveOriginalFileAsReviewerToolStripMenuItem;
        private ReviewerToolStripSeperator originalFileReviewerToolStripSeperator;

        #endregion        
    }
}
