/*
 * Keeps the main window's menus and tool buttons in step with the study container's state, and
 * runs startup, shutdown, printing and original-file export. Study container events (layout,
 * reference lines, relative positions, pixel units, LUT presets, zoom limits, cine) set checked,
 * enabled, text or image states; some first store a value in a field, so that
 * SetSeriesNavigationButtons, SetCineAndNavigationButtons and updateCineFpsButton can recompute
 * from that shared state. MainForm_Load applies user configuration, builds panels while advancing
 * the splash, and subscribes to configuration changes. It then processes command line arguments
 * under a lock before setting _formLoadedFlag, and SetCurrentArguments checks that flag under the
 * same lock, so arguments that arrive before load finishes wait for it and later ones run at once.
 * The selected instance is recorded in _currentReviewerInstance, from which both original-file
 * commands read the embedded data.
 */
namespace Reviewer
{
    #region usings

    using System;
    using System.Data;
    using System.Deployment.Application;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Security;
    using System.Security.Permissions;
    using System.Text;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    using LorbeRio.Common.Lib;
    using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Common.Lib.DicomStreams;
    using LorbeRio.Display;
    using LorbeRio.Display.Images;
    using LorbeRio.Display.LUT;

    using Reviewer.Common.Activation;
    using Reviewer.Common.Devices;
    using Reviewer.Common.Diagnostics;
    using Reviewer.Common.IOD;
    using Reviewer.Common.Utility;
    using Reviewer.Configuration;
    using Reviewer.Configuration.Application;
    using Reviewer.Configuration.User;
    using Reviewer.Controls;
    using Reviewer.Controls.StudyView;
    using Reviewer.Controls.StudyView.SeriesView;
    using Reviewer.DataStructure;
    using Reviewer.Devices.ElesysDevices;
    using Reviewer.Localization;

    #endregion

    public partial class MainForm : ReviewerForm
    {
        #region Event Handlers
        /// <summary>
        /// Checks the layout menu item that matches the new grid: 1x1, 1x2, 2x1 or 2x2. Any other
        /// pair, for example 3 rows by 3 columns, leaves every flag false, so all four items end up
        /// unchecked.
        /// </summary>
        private void StudyContainer_StudyLayoutChanged(object caller, int rows, int cols)
        {
            bool _1x1 = false;
            bool _1x2 = false;
            bool _2x1 = false;
            bool _2x2 = false;

            switch (rows)
            {
                case 1:
                    switch (cols)
                    {
                        case 1:
                            _1x1 = true;
                            break;
                        case 2:
                            _1x2 = true;
                            break;
                    }
                    break;

                case 2:
                    switch (cols)
                    {
                        case 1:
                            _2x1 = true;
                            break;
                        case 2:
                            _2x2 = true;
                            break;
                    }
                    break;
            }

            // All four items are assigned, not only the new one, so the item checked for the
            // previous layout is cleared in the same step.
            this.studyLayout1x1ReviewerToolStripMenuItem.Checked = _1x1;
            this.studyLayout1x2ReviewerToolStripMenuItem.Checked = _1x2;
            this.studyLayout2x1ReviewerToolStripMenuItem.Checked = _2x1;
            this.studyLayout2x2ReviewerToolStripMenuItem.Checked = _2x2;
        }

        /// <summary>
        /// Checks one reference-line menu item per mode; Displayed maps to the "Selected" item. A
        /// mode outside the four cases leaves all four items unchecked.
        /// </summary>
        private void StudyContainer_ReferenceLinesModeChanged(object caller, ReferenceLineModes mode)
        {
            bool none = false;
            bool range = false;
            bool all = false;
            bool selected = false;

            switch (mode)
            {
                case ReferenceLineModes.Off:
                    none = true;
                    break;
                case ReferenceLineModes.Displayed:
                    selected = true;
                    break;
                case ReferenceLineModes.RangeDisplayed:
                    range = true;
                    break;
                case ReferenceLineModes.AllDisplayed:
                    all = true;
                    break;
            }

            this.studyRefLinesNoneReviewerToolStripMenuItem.Checked = none;
            this.studyRefLinesSelectedReviewerToolStripMenuItem.Checked = selected;
            this.studyRefLinesRangeReviewerToolStripMenuItem.Checked = range;
            this.studyRefLinesAllReviewerToolStripMenuItem.Checked = all;
        }

        /// <summary>
        /// The position is stored in a field because SetCineAndNavigationButtons reads the field,
        /// not a parameter. Exceptions are passed to HandleException so they do not escape the
        /// event.
        /// </summary>
        private void StudyContainer_ImageFrameRelativePositionChanged(StudyContainer caller, RelativePositions relativePosition)
        {
            try
            {
                this._imageFrameRelativePosition = relativePosition;
                this.SetCineAndNavigationButtons();
            }
            catch (Exception e)
            {
                HandleException("ImageFrameRelativePosition_Changed", e);
            }
        }

        /// <summary>
        /// Enables the previous and next series buttons from _seriesRelativePosition: Beginning
        /// enables only next, End only previous, Other both, and Empty or Single neither. Each
        /// cycle button takes the same state as its plain counterpart.
        /// </summary>
        private void SetSeriesNavigationButtons()
        {
            bool prevButtonsEnabled = false;
            bool nextButtonsEnabled = false;

            switch (this._seriesRelativePosition)
            {
                case RelativePositions.Empty:
                case RelativePositions.Single:
                    prevButtonsEnabled = false;
                    nextButtonsEnabled = false;
                    break;

                case RelativePositions.Beginning:
                    prevButtonsEnabled = false;
                    nextButtonsEnabled = true;
                    break;

                case RelativePositions.End:
                    prevButtonsEnabled = true;
                    nextButtonsEnabled = false;
                    break;

                case RelativePositions.Other:
                    prevButtonsEnabled = true;
                    nextButtonsEnabled = true;
                    break;

                // An unlisted position keeps both flags false, so all four series buttons are
                // disabled.
                default:
                    break;
            }

            this.navigationPrevSeriesReviewerToolStripButton.Enabled = prevButtonsEnabled;
            this.navigationPrevSeriesCycleReviewerToolStripButton.Enabled = prevButtonsEnabled;

            this.navigationNextSeriesCycleReviewerToolStripButton.Enabled = nextButtonsEnabled;
            this.navigationNextSeriesReviewerToolStripButton.Enabled = nextButtonsEnabled;
        }

        /// <summary>
        /// Stores the series position first so that SetSeriesNavigationButtons, which reads the
        /// field, sees the new value.
        /// </summary>
        private void StudyContainer_SeriesRelativePositionChanged(StudyContainer caller, RelativePositions relativePosition)
        {
            try
            {
                this._seriesRelativePosition = relativePosition;
                this.SetSeriesNavigationButtons();
            }
            catch (Exception e)
            {
                HandleException("SeriesRelativePositionChanged", e);
            }
        }

        /// <summary>
        /// The density button is enabled only for HU, Unspecified and OD pixel units; any other
        /// unit disables it.
        /// </summary>
        private void StudyContainer_ImagePixelUnitsChanged(object sender, PixelUnits value)
        {
            bool enabled = false;
            switch (value)
            {
                case PixelUnits.HU:
                case PixelUnits.Unspecified:
                case PixelUnits.OD:
                    enabled = true;
                    break;
                default:
                    break;
            }
            this.functionsDensityReviewerToolStripButton.Enabled = enabled;
        }

        private void StudyContainer_InvertColorsChanged(StudyContainer caller, bool invertColors)
        {
            this.displayInvertColorsReviewerToolStripButton.Checked = invertColors;
        }

        /// <summary>
        /// The button mirrors the new mode, and the container's default overlay mode is set to that
        /// same value.
        /// </summary>
        private void StudyContainer_OverlayDisplayModeChanged(StudyContainer caller, OverlayDisplayModes value)
        {
            this.displayOverlaysReviewerToolStripButton.Checked = value == OverlayDisplayModes.On;
            this.studyContainer.DefaultOverlayDisplayMode = value;
        }

        /// <summary>
        /// Does the same as the overlay handler above, for rulers: the button mirrors the mode and
        /// the container's default follows it.
        /// </summary>
        void StudyContainer_RulerDisplayModeChanged(StudyContainer caller, RulerDisplayModes rulerDisplayMode)
        {
            this.displayRulersReviewerToolStripButton.Checked = (rulerDisplayMode == RulerDisplayModes.On);
            this.studyContainer.DefaultRulerDisplayMode = rulerDisplayMode;
        }

        /// <summary>
        /// Rebuilds both windowing preset lists, the tool strip drop-down and the image menu, from
        /// the image's VOI LUT presets. When the active series has a modality configuration, its
        /// configured presets follow after a separator.
        /// </summary>
        private void StudyContainer_LutPresetsChanged(StudyContainer caller, LUTModifierVOI[] voiLutPresets)
        {
            // A call from another thread is re-posted to the UI thread with BeginInvoke and
            // returns at once; the rebuild then runs on the UI thread.
            if (this.InvokeRequired)
            {
                LutPresetsChangedDelegate d = new LutPresetsChangedDelegate(this.StudyContainer_LutPresetsChanged);
                this.BeginInvoke(d, new object[] { caller, voiLutPresets });
                return;
            }

            // Both lists are cleared first, so repeated events replace the items instead of adding
            // to them.
            this.displayWindowingPresetReviewerToolStripDropDownButton.DropDownItems.Clear();
            this.imageWindowingPresetsReviewerToolStripMenuItem.DropDownItems.Clear();

            // index counts file presets from 0 and goes into each PresetLutDescriptor. The first
            // item therefore refers to preset 0, the second to 1, and so on, in array order.
            int index = 0;
            foreach (LUTModifierVOI voiLut in voiLutPresets)
            {
                string explanation = voiLut.Explanation;
                string name = "";
                // A non-empty explanation is passed to the localized "FilePreset" string.
                // Otherwise the name comes from the VOI type: Linear, Sigmoid, or any other type
                // as an explicit LUT.
                if (explanation != null && explanation.Length != 0)
                {
                    name = LocalizationHelper.GetString("FilePreset", explanation);
                }
                else
                {
                    switch (voiLut.VoiType)
                    {
                        case LUTModifierVOI.VoiTypes.Linear: 
                            name = LocalizationHelper.GetString("FilePreset_WinLevel_Linear"); 
                            break;
                        case LUTModifierVOI.VoiTypes.Sigmoid: 
                            name = LocalizationHelper.GetString("FilePreset_WinLevel_Sigmoid"); 
                            break;
                        default: 
                            name = LocalizationHelper.GetString("FilePreset_ExplicitLUT"); 
                            break;
                    }
                }

                // A separate item is built for each list because a ToolStripItem belongs to only
                // one owner; adding one instance to the second list would take it out of the
                // first.
                ReviewerToolStripMenuItem mi = new ReviewerToolStripMenuItem(name, new PresetLutDescriptor(index));
                displayWindowingPresetReviewerToolStripDropDownButton.DropDownItems.Add(mi);
                mi = new ReviewerToolStripMenuItem(name, new PresetLutDescriptor(index));
                imageWindowingPresetsReviewerToolStripMenuItem.DropDownItems.Add(mi);
                index++;
            }

            // CurrentModalityConfig is null when there is no active series or that viewer has no
            // series; in that case only the file presets are listed.
            ModalityConfiguration modalityConfig = this.CurrentModalityConfig;
            if (modalityConfig != null)
            {
                // The separator is added only when at least one configured preset follows it, so
                // neither list ends with a separator.
                if (modalityConfig.WindowingPresets.Count > 0)
                {
                    this.displayWindowingPresetReviewerToolStripDropDownButton.DropDownItems.Add(new ReviewerToolStripSeperator());
                    this.imageWindowingPresetsReviewerToolStripMenuItem.DropDownItems.Add(new ReviewerToolStripSeperator());
                }

                foreach (WindowPresetConfiguration configPreset in modalityConfig.WindowingPresets)
                {
                    // Configured items are labeled by body part and carry the configuration object
                    // itself, where file preset items carry an index descriptor.
                    ReviewerToolStripMenuItem mi = new ReviewerToolStripMenuItem(configPreset.BodyPart, configPreset);
                    this.displayWindowingPresetReviewerToolStripDropDownButton.DropDownItems.Add(mi);
                    mi = new ReviewerToolStripMenuItem(configPreset.BodyPart, configPreset);
                    this.imageWindowingPresetsReviewerToolStripMenuItem.DropDownItems.Add(mi);
                }
            }
        }

        /// <summary>
        /// ScalabilityModes is tested as bit flags, and each zoom button is enabled only when its
        /// bit is set. For example, a value with only CanZoomIn enables zoom in and disables zoom
        /// out.
        /// </summary>
        private void StudyContainer_ImageScalabilityMode_Changed(object sender, ScalabilityModes value)
        {
            if ((value & ScalabilityModes.CanZoomIn) == 0)
            {
                this.scaleZoomInReviewerToolStripButton.Enabled = false;
            }
            else
            {
                this.scaleZoomInReviewerToolStripButton.Enabled = true;
            }
            if ((value & ScalabilityModes.CanZoomOut) == 0)
            {
                this.scaleZoomOutReviewerToolStripButton.Enabled = false;
            }
            else
            {
                this.scaleZoomOutReviewerToolStripButton.Enabled = true;
            }
        }

        /// <summary>
        /// Traces unhandled UI-thread exceptions at Error level; MainForm_Load subscribes this
        /// handler. If tracing itself fails, that failure goes to HandleException.
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Error, e.Exception);
            }
            catch (Exception ex)
            {
                HandleException("Application_ThreadException", ex);
            }
        }
        #endregion

        /// <summary>
        /// Maps each mouse configuration value to the interaction mode of the same name. An
        /// unlisted value throws ApplicationException to the caller; during MainForm_Load that ends
        /// in its catch, which exits the application.
        /// </summary>
        private static InteractionModes Convert(MouseButtonFunction mouseButtonFunction)
        {
            switch (mouseButtonFunction)
            {
                case MouseButtonFunction.None:
                    return InteractionModes.None;
                case MouseButtonFunction.Navigate:
                    return InteractionModes.Navigate;
                case MouseButtonFunction.WindowLevel:
                    return InteractionModes.WindowLevel;
                case MouseButtonFunction.Move:
                    return InteractionModes.Move;
                case MouseButtonFunction.Zoom:
                    return InteractionModes.Zoom;
                default:
                    throw new ApplicationException("Internal Error. Unhandled MouseButtonFunction");
            }
        }

        /// <summary>
        /// Sets both the container default and every current image viewer for the middle and right
        /// buttons. It runs at load and again on each mouse configuration change.
        /// </summary>
        private void SetStudyContainerMouseConfigurationValues(MouseConfiguration config)
        {
            this.studyContainer.SynchronizeSeries = true;
            this.studyContainer.DefaultMiddleMouseMode = Convert(config.MiddleMouse);
            this.studyContainer.SetMiddleMouseMode_AllImageViewers(Convert(config.MiddleMouse));
            this.studyContainer.DefaultRightMouseMode = Convert(config.RightMouse);
            this.studyContainer.SetRightMouseMode_AllImageViewers(Convert(config.RightMouse));
        }

        private void SetStudyContainerDisplayConfigurationValues(DisplayConfiguration config)
        {
            this.studyContainer.SynchronizeSeries = true;
            this.studyContainer.DefaultAnnotationSmoothingMode = config.AnnotationSmoothingMode;
            this.studyContainer.SetAnnotationSmoothingMode_AllImageViewers(config.AnnotationSmoothingMode);
            // Converts the bool through int casts: ShowLaterality true gives On, false gives Off.
            LateralityDisplayModes lateralityMode = (LateralityDisplayModes)(config.ShowLaterality? (int)LateralityDisplayModes.On : (int)LateralityDisplayModes.Off);
            this.studyContainer.DefaultLateralityDisplayMode = lateralityMode;
            // Applies the laterality mode to every current viewer with SetFlags.None, after the
            // default has been set.
            this.studyContainer.SetLateralityDisplayMode_AllImageViewers(SetFlags.None, lateralityMode);
        }

        #region Command Line Support
        /// <summary>
        /// Shows the supported switches in a message box rather than on a console.
        /// </summary>
        private static void Usage()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Command line arguments");
            builder.AppendLine("-help show help message box.");
            builder.AppendLine("-cd {drive} Run program like it is on a cd. For debugging purposes only.");
            MessageBox.Show(builder.ToString());
        }

        #endregion

        /// <summary>
        /// Delegates directly to the study container's lookup by study instance UID.
        /// </summary>
        public ReviewerStudy FindStudyInStudyContainer(string studyInstanceUid)
        {
            return this.studyContainer.FindStudy(studyInstanceUid);
        }

        /// <summary>
        /// Processes the stored arguments once. It returns at once when currentArgs is null, and it
        /// clears currentArgs at the end so a second call does nothing. A WADO URL takes precedence
        /// over the ClickOnce branch, and the command line files are opened in either case.
        /// </summary>
        public void ProcessCurrentArguments()
        {
            if (currentArgs == null)
            {
                return;
            }

            if (AppInfo.WadoUrl.Length > 0)
            {
                ProcessWadoFiles();
            }
            else if (AppDomain.CurrentDomain.ActivationContext != null && Program.IsNetworkDeployed())
            {
                studyExporerForm.UpdateClickOnceArgs();
            }

            this.processListOfFiles(AppInfo.CommandLineFiles);

            // Setting the field to null marks these arguments as handled.
            currentArgs = null;
        }

        /// <summary>
        /// Copies and parses the arguments, then runs ProcessCurrentArguments immediately only if
        /// the form has finished loading; before that, MainForm_Load processes them. A null array
        /// throws ArgumentNullException before anything is stored.
        /// </summary>
        public void SetCurrentArguments(string[] args)
        {
            bool suppressWarning = false;
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            // Cloning keeps later changes to the caller's array out of the stored arguments.
            currentArgs = (string[])args.Clone();

            // When the application is network deployed and has the VertexLaunched feature, the
            // ClickOnce arguments are handed to AppInfo, and the command line warning is
            // suppressed.
            if (AppDomain.CurrentDomain.ActivationContext != null && Program.IsNetworkDeployed()
                && ActivationManager.Activation.HasFeature(Feature.VertexLaunched))
            {
                AppInfo.SetClickOnceArgs(args);
                suppressWarning = true;
            }

            AppInfo.ProcessCommandLine(currentArgs, suppressWarning);

            // Pairs with the lock in MainForm_Load. Either load takes the lock after these
            // arguments are stored and processes them itself, or this code sees _formLoadedFlag
            // already set and processes them here, so neither path can miss them.
            lock (this)
            {
                if (_formLoadedFlag)
                {
                    // Invoking the MethodInvoker delegate runs ProcessCurrentArguments
                    // synchronously on the calling thread; it is not marshaled to the UI thread.
                    MethodInvoker invoker = new System.Windows.Forms.MethodInvoker(this.ProcessCurrentArguments);
                    invoker.Invoke();
                }
            }
        }
        #region Image Viewer

        public void ShowImage(ReviewerStudy study, ReviewerInstance instance)
        {
            this.studyContainer.ShowImage(study, instance);
        }

        #endregion

        #region Form events
        /// <summary>
        /// The form stays disabled for the whole load and is re-enabled at the end, whether load
        /// succeeded or not. The steps advance the splash from 10 to 100 percent.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            this.Enabled = false;
            try
            {
				// The start time is taken here so that the splash can be held for a minimum
				// duration further down.
				long timeStarted = DateTime.Now.Ticks;

                Application.ThreadException += new ThreadExceptionEventHandler(this.Application_ThreadException);

                // Density stays off until a pixel units event enables it.
                this.functionsDensityReviewerToolStripButton.Enabled = false;

                this.SetStudyContainerMouseConfigurationValues(ConfigurationManager.UserConfig.MouseConfig);
                this.SetStudyContainerDisplayConfigurationValues(ConfigurationManager.UserConfig.DisplayConfig);

                this.updateSplash(10, "Updating button states");
                // With the RestrictedAccess feature, the login button's visibility follows the
                // setting. Without the feature, a setting that is on is turned off and saved.
                if (ActivationManager.Activation.HasFeature(Feature.RestrictedAccess))
                {
                    this.standardLoginReviewerToolStripButton.Visible = ConfigurationManager.AppConfig.AdvancedConfig.EnableRestrictedAccess;
                }
                else
                {
                    if (ConfigurationManager.AppConfig.AdvancedConfig.EnableRestrictedAccess)
                    {
                        // this may have been turned on erroneously
                        ConfigurationManager.AppConfig.AdvancedConfig.EnableRestrictedAccess = false;
                        ConfigurationManager.AppConfig.Save();
                    }
                }
                // Runs after the restricted-access setting may have been corrected, so the buttons
                // reflect the saved value.
                this.updateButtonsBasedOnAuthentication();

                this.updateSplash(20, "Loading toolstrips");

                this.contentsReviewerToolStripMenuItem.Visible = false;
                this.setToolbarTextVisible(ConfigurationManager.UserConfig.DisplayConfig.DisplayToolbarText);
                this.loadToolStripLocations();

                this.updateSplash(30, "Loading output panel");
                this.getOutputFormContent();

                this.updateSplash(35, "Loading progress panel");
				
				// The progress panel is loaded for every edition except the two values excluded
				// here.
				uint edtion = ActivationManager.GetProductInfo().GetEdition();
                if (edtion != 1 && edtion != 8)
				{
					this.getProgressWindowContent();
				}

                // For each licensed export feature, a device is created and its monitor panel is
                // built; only DUET and SE also start listening.
                if (ActivationManager.Activation.HasFeature(Feature.ExportDuet))
                {
                    this.updateSplash(40, "Loading DUET monitor panel");
                    Duet = new Duet();
                    Duet.StartListening();
                    this.getDuetMonitorWindowContent();
                }

                if (ActivationManager.Activation.HasFeature(Feature.ExportSe))
                {
                    this.updateSplash(50, "Loading SE monitor panel");
                    Se = new Se();
                    Se.StartListening();
                    this.getSeMonitorWindowContent();
                }

                if (ActivationManager.Activation.HasFeature(Feature.ExportSonyUPB))
                {
                    this.updateSplash(55, "Loading Sony UPB monitor panel");
                    SonyUPB = new SonyUPB();
                    this.getSonyMonitorWindowContent();
                }

                this.updateSplash(60, "Loading docking setting");
                // Runs after the optional monitor panels above have been created.
                this.loadDockSettings();

                this.updateSplash(70, "Updating checkboxes");
                // Update Menu checkboxes
                this.updateToolBarMenuCheckboxes();

                this.updateSplash(90, "Opening the Study Explorer");
                // Opens the Study Explorer by calling the button's click handler directly, passing
                // on the load event's sender and arguments.
                this.standardStudyExplorerReviewerToolStripButton_Click(sender, e);

                this.toolStripContainer.ResumeLayout();
                // The tool strip container is shown only after the strip locations and docking
                // settings have been applied.
                this.toolStripContainer.Visible = true;

                this.updateSplash(100, "Complete");
                this.studyContainer.SetCineLoopMode(CineLoopModes.Forwards);

				#region delay to wait for other tabs to show up
				// Holds the splash for at least MinimumSplashScreenUptime milliseconds. Each pass
				// adds 100 ms to elapsed without measuring again, sleeps 100 ms and pumps
				// messages. For example, with a 3000 ms minimum and a load that took 1200 ms, the
				// loop runs 18 passes, about 1800 ms.
				long currentTime = DateTime.Now.Ticks;

				TimeSpan elapsed = new TimeSpan(currentTime - timeStarted);
				TimeSpan minimumUpTime = new TimeSpan(0, 0, 0, 0, MinimumSplashScreenUptime);

				for (; elapsed < minimumUpTime; elapsed = elapsed.Add(new System.TimeSpan(0, 0, 0, 0, 100)))
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(100);
				}
				#endregion

                // The configuration change handlers are subscribed only after the initial values
                // have been applied from the same configuration.
                ConfigurationManager.AdvancedConfigurationChanged += new ConfigurationManager.AdvancedConfigurationChangedEventHandler(ConfigurationManager_AdvancedConfigurationChanged);
                ConfigurationManager.DisplayConfigurationChanged += new ConfigurationManager.DisplayConfigurationChangedEventHandler(ConfigurationManager_DisplayConfigurationChanged);
                ConfigurationManager.ModalityConfigurationChanged += new ConfigurationManager.ModalityConfigurationChangedEventHandler(ConfigurationManager_ModalityConfigurationChanged);
                ConfigurationManager.MouseConfigurationChanged += new ConfigurationManager.MouseConfigurationChangedEventHandler(ConfigurationManager_MouseConfigurationChanged);

                // Overlay and ruler defaults come from the display configuration: true maps to On
                // and false to Off.
                this.studyContainer.DefaultOverlayDisplayMode = (OverlayDisplayModes)(ConfigurationManager.UserConfig.DisplayConfig.OverlayDisplayOn ? (int)OverlayDisplayModes.On : (int)OverlayDisplayModes.Off);
                this.studyContainer.DefaultRulerDisplayMode = (RulerDisplayModes)(ConfigurationManager.UserConfig.DisplayConfig.RulerDisplayOn ? (int)RulerDisplayModes.On : (int)RulerDisplayModes.Off);

                this.closeSplash();
                // The flag is set inside the lock and after processing, so a SetCurrentArguments
                // call that follows finds it set and processes its own arguments at once.
                lock (this)
                {
                    this.ProcessCurrentArguments();

                    this._formLoadedFlag = true;
                }
            }
            catch (Exception ex)
            {
                // On any load failure, the error is traced, the splash closed and a message shown,
                // and then the application exits.
                ApplicationTracer.WriteFormatted(TraceLevel.Error, ex);
                this.closeSplash();
                MessageBox.Show("Unable to load the application." + Environment.NewLine + "Reason: " + ex.Message, "Error Loading Reviewer");
                Application.Exit();
            }

            // This line is reached after either path, so the form is always re-enabled.
            this.Enabled = true;
        }

        /// <summary>
        /// Reapplies the mouse button modes to the container defaults and to all open viewers.
        /// </summary>
        void ConfigurationManager_MouseConfigurationChanged(MouseConfiguration config)
        {
            this.SetStudyContainerMouseConfigurationValues(config);
        }

        void ConfigurationManager_ModalityConfigurationChanged(UserConfiguration config)
        {
        }

        /// <summary>
        /// Reapplies annotation smoothing and laterality to the container and its viewers, and
        /// applies the toolbar text setting.
        /// </summary>
        void ConfigurationManager_DisplayConfigurationChanged(DisplayConfiguration config)
        {
            this.SetStudyContainerDisplayConfigurationValues(config);
            this.setToolbarTextVisible(config.DisplayToolbarText);
        }

        /// <summary>
        /// Login-related buttons are updated, since the advanced configuration holds the
        /// restricted-access setting.
        /// </summary>
        void ConfigurationManager_AdvancedConfigurationChanged(AdvancedConfiguration config)
        {
            this.updateButtonsBasedOnAuthentication();
        }

        /// <summary>
        /// Does nothing when no splash exists; showSplash, by contrast, requires a splash.
        /// </summary>
        private void closeSplash()
        {
            if (this.SplashForm != null)
            {
                this.SplashForm.Close();
            }
        }

        private void showSplash()
        {
            this.SplashForm.Show();
            this.SplashForm.Focus();
            this.SplashForm.BringToFront();
            Application.DoEvents();
        }

        /// <summary>
        /// A call from another thread is marshaled with Invoke, which waits for completion, unlike
        /// the BeginInvoke used by the event handlers. DoEvents after each update lets the splash
        /// repaint while load occupies the UI thread.
        /// </summary>
        private void updateSplash(int progress, String description)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SplashFormUpdateDelegate(this.updateSplash), new object[] { progress, description });
            }
            else
            {
                this.SplashForm.SetProgress(progress);
                Application.DoEvents();
                this.SplashForm.SetDescription(description);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Sets _shutdown, saves settings, then deletes the temporary files. A failed delete is
        /// ignored so the remaining files are still tried; any other failure goes to
        /// HandleException, and e.Cancel is left unchanged.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                _shutdown = true;
                doSaveSettings();

                foreach (string path in filesToDeleteOnExit)
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch
                    {
                        // oh well
                    }
                }

            }
            catch (Exception ex)
            {
                HandleException("MainForm_FormClosing", ex);
            }
        }

        /// <summary>
        /// Keyboard shortcuts: Ctrl+Shift+D calls dumpCurrentInstanceInNotePad, Delete clears the
        /// selected annotations in the active viewer, R with any modifiers repaints, and
        /// Ctrl+Shift+M runs doGarbageCollection. Any exception, including one with no active
        /// viewer, goes to HandleException.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.D:
                        if (e.Shift && e.Control)
                        {
                            this.dumpCurrentInstanceInNotePad();
                        }
                        break;

                    case Keys.Delete:
                        this.studyContainer.ActiveImageViewer.ClearSelectedAnnotations();
                        break;

                    case Keys.R:
                        // Invalidate(true) also repaints the child controls.
                        this.Invalidate(true);
                        break;

                    case Keys.M:
                        if (e.Shift && e.Control)
                        {
                            doGarbageCollection();
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                HandleException("MainForm_KeyDown", ex);
            }
        }

        #endregion

        #region Menu Items
        #region 'File' Menu 
        /// <summary>
        /// printBitmap is set before the dialog opens, so it holds this request's image when
        /// imagePrintDocument prints. With no current image, nothing is shown.
        /// </summary>
        private void printReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.printBitmap = this.studyContainer.GetCurrentImageBitmap();
                if (this.printBitmap == null)
                {
                    // nothing to print
                    return;
                }

                if (this.imagePrintDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.imagePrintDocument.Print();
                }
            }
            catch (Exception ex)
            {
                HandleException("printReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Uses the same bitmap, dialog and document as plain Print.
        /// </summary>
        private void printWithAnnotationsReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.printBitmap = this.studyContainer.GetCurrentImageBitmap();
                if (this.printBitmap == null)
                {
                    // nothing to print
                    return;
                }

                if (this.imagePrintDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.imagePrintDocument.Print();
                }

            }
            catch (Exception ex)
            {
                HandleException("printWithAnnotationsReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Uses the same printBitmap field and print document as printing, but shows them in the
        /// preview dialog.
        /// </summary>
        private void printPreviewReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.printBitmap = this.studyContainer.GetCurrentImageBitmap();
                if (this.printBitmap == null)
                {
                    // nothing to print
                    return;
                }

                // Mono's preview puts its own controller on the shared document only where a print left none, and leaves it there: the print's is set aside meanwhile
                System.Drawing.Printing.PrintController printController = this.imagePrintDocument.PrintController;
                this.imagePrintDocument.PrintController = null;
                this.imagePrintPreviewDialog.ShowDialog(this);
                // ShowDialog blocks until the preview closes, so the print controller is put back
                // only after the preview is done with the document.
                this.imagePrintDocument.PrintController = printController;
            }
            catch (Exception ex)
            {
                HandleException("printPreviewReviewerToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Writes the instance's embedded original to a temporary path and opens it with the shell.
        /// When the viewer process exits, that file is deleted. Any failure only shows a generic
        /// message.
        /// </summary>
        private void viewOriginalFileReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // SaveOriginalFile appends the original extension to the temp name, so for example
                // "tmpA1.tmp" with ".pdf" is written as "tmpA1.tmp.pdf".
                string path = this.SaveOriginalFile(Path.GetTempFileName());
                // Recorded so that FormClosing deletes the file if it still exists at exit.
                filesToDeleteOnExit.Add(path);
                if (path == null)
                {
                    return;
                }

                // Process.Start returns null when it starts no new process; no exit handler is
                // attached then, and the file waits for FormClosing.
                Process process = Process.Start(path);
                if (process != null)
                {
                    // Exited is raised only when EnableRaisingEvents is true.
                    process.EnableRaisingEvents = true;
                    process.Exited += new EventHandler(this.OriginalFileProcess_Exited);
                }
            }
            catch
            {
                MessageBox.Show("Could not open original file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the opened file once its viewer exits, using the path that was passed to
        /// Process.Start. If the delete throws, Remove is skipped, so the path stays listed for
        /// FormClosing.
        /// </summary>
        void OriginalFileProcess_Exited(object sender, EventArgs e)
        {
            try
            {
                string path = ((Process)sender).StartInfo.FileName;
                File.Delete(path);
                filesToDeleteOnExit.Remove(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the current instance's embedded original data to the given name plus the
        /// extension of its first original filename. It returns that path, or null when the
        /// instance has no name or no data.
        /// </summary>
        private string SaveOriginalFile(string outputNameWithoutExtension)
        {
            if (
                this._currentReviewerInstance == null || this._currentReviewerInstance.PririrenSecondaryCaptureOriginalFilename == null
                || this._currentReviewerInstance.PririrenSecondaryCaptureOriginalFilename.Count <= 0
                || this._currentReviewerInstance.PririrenSecondaryCaptureOriginalFilename[0] == null
                || this._currentReviewerInstance.PririrenSecondaryCaptureOriginalFilename[0].Length <= 0
                || this._currentReviewerInstance.PririrenSecondaryCaptureOriginalData == null)
            {
                // nothing to save
                return null;
            }

            string ext = Path.GetExtension(this._currentReviewerInstance.PririrenSecondaryCaptureOriginalFilename[0]);
            string outputName = outputNameWithoutExtension + ext;
            OB obOriginalData = this._currentReviewerInstance.PririrenSecondaryCaptureOriginalData;

            // When the data's transfer syntax differs from this fixed one, the element is wrapped
            // in a Sequence of that syntax and decoded through its own reader first. The copy
            // below then opens a fresh reader.
            if (obOriginalData.TransferSyntax != "1.2.840.10008.1.2.1")
            {
                Sequence sequence = new Sequence(obOriginalData.TransferSyntax);
                sequence.Add(this._currentReviewerInstance.PririrenSecondaryCaptureOriginalData);

                using (IDicomStreamReader dicomStreamReader = obOriginalData.DataReader())
                {
                    dicomStreamReader.Decode(sequence, DecodeFlags.None);
                }
            }

            // Copies DataStreamLength bytes to the file in chunks through one reused buffer.
            using (IDicomStreamReader dicomStreamReader = obOriginalData.DataReader())
            {
                // The buffer is capped at the data length. For 50,000 bytes it is 50,000 and one
                // pass copies everything; for 300,000 bytes it is 131,072, and the passes copy
                // 131,072, 131,072 and 37,856.
                int i = 128 * 1024; // 128K

                if (i > obOriginalData.DataStreamLength)
                {
                    i = (int)(obOriginalData.DataStreamLength);
                }

                // Zero-length data gives an empty buffer and skips the loop, producing an empty
                // file.
                byte[] bytRead = new byte[i];
                long lngBytesToRead = obOriginalData.DataStreamLength;

                // File.Create overwrites an existing file at outputName.
                using (Stream stream = File.Create(outputName))
                {
                    while (lngBytesToRead > 0)
                    {
                        int bytesToCopy = i;
                        if (bytesToCopy > lngBytesToRead)
                        {
                            bytesToCopy = (int)lngBytesToRead;
                        }

                        dicomStreamReader.GetByteArray(bytRead, 0, (uint)bytesToCopy);
                        stream.Write(bytRead, 0, bytesToCopy);
                        lngBytesToRead -= bytesToCopy;
                    }
                }
            }
            return outputName;
        }

        /// <summary>
        /// Offers the original filename in a save dialog, with a filter built from its extension,
        /// and writes the data to the chosen path.
        /// </summary>
        private void SaveOriginalFileAsReviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (
                this._currentReviewerInstance == null || this._currentReviewerInstance.PririrenSecondaryCaptureOriginalFilename == null
                || this._currentReviewerInstance.PririrenSecondaryCaptureOriginalFilename.Count <= 0
                || this._currentReviewerInstance.PririrenSecondaryCaptureOriginalFilename[0] == null
                || this._currentReviewerInstance.PririrenSecondaryCaptureOriginalFilename[0].Length <= 0
                || this._currentReviewerInstance.PririrenSecondaryCaptureOriginalData == null)
                {
                    // nothing to save
                    return;
                }

                string outputName = this._currentReviewerInstance.PririrenSecondaryCaptureOriginalFilename[0];
                string ext = Path.GetExtension(outputName);
                // The dot is removed for the filter: ".pdf" becomes "pdf", giving "pdf files
                // (*.pdf)|*.pdf".
                ext = ext.Replace(".", "");

                SaveFileDialog sfDialog = new SaveFileDialog();
                sfDialog.FileName = outputName;
                sfDialog.Filter = string.Format("{0} files (*.{0})|*.{0}", ext);

                if (sfDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    outputName = sfDialog.FileName;

                    if (String.IsNullOrEmpty(outputName))
                        return;
                    // "." plus ext is removed because SaveOriginalFile appends the extension
                    // again: "C:\out\report.pdf" becomes "C:\out\report" and is written as
                    // "C:\out\report.pdf".
                    this.SaveOriginalFile(outputName.Replace("." + ext, ""));
                }
            }
            catch (Exception ex)
            {
                HandleException("SaveOriginalFileAsReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void exitReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Close raises FormClosing, where settings are saved and temporary files deleted.
                this.Close();
            }
            catch (Exception ex)
            {
                HandleException("exitReviewerToolStripMenuItem_Click", ex);
            }
        }
        #endregion
        #region 'Edit' Menu
        /// <summary>
        /// Copies the current image bitmap to the clipboard; with no current image it does nothing.
        /// </summary>
        private void copyReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                Bitmap bitmap = this.studyContainer.GetCurrentImageBitmap();
                if (bitmap == null)
                {
                    // just bail
                    return;
                }

                Clipboard.SetImage(bitmap);
            }
            catch (Exception ex)
            {
                HandleException("copyReviewerToolStripMenuItem_Click", ex);
            }
        }
        #endregion
        #region 'Tools' Menu
        private void configurationReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.showConfigurationForm();
            }
            catch (Exception ex)
            {
                HandleException("configurationReviewerToolStripMenuItem_Click", ex);
            }
        }
        #endregion
        #region 'Window' Menu
        /// <summary>
        /// Brings the progress panel to the front through getProgressWindowContent, which
        /// MainForm_Load also calls for most editions.
        /// </summary>
        private void progressQueueReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.getProgressWindowContent().BringToFront();
            }
            catch (Exception ex)
            {
                HandleException("progressQueueReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void propertiesWindowReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.getPropertiesWindowContent().BringToFront();
            }
            catch (Exception ex)
            {
                HandleException("propertiesWindowReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void outputWindowReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.showOutputWindow();
            }
            catch (Exception ex)
            {
                HandleException("outputWindowReviewerToolStripMenuItem_Click", ex);
            }
        }

        private void histogramReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }
        #endregion
        #region 'Monitor' Menu

        private void duetMonitorReviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.showDuetMonitorWindow();
            }
            catch (Exception ex)
            {
                HandleException("duetMonitorReviewerToolStripMenuItem_Click", ex);
            }
        }

        #endregion

        #endregion
        #region ToolStripButtons
        #region 'Standard' Buttons

        #region 'Security'
        #endregion
        #region 'Studies'
        #endregion
        #region 'Images'
        #endregion
        #region 'Printing'
        #endregion
        #endregion
        #region 'Edit' buttons
        #endregion
        #region 'Tools' Buttons
        #endregion
        #region 'Functions' Buttons
        #endregion
        #region 'Display' Buttons
        #endregion
        #region 'Window' Buttons
        #endregion
        #endregion

        #region Study container selection and cine events

        /// <summary>
        /// Modality configuration of the active series, or null with no active series.
        /// </summary>
        private ModalityConfiguration CurrentModalityConfig
        {
            get
            {
                // Returns null both when there is no active viewer and when the active viewer has
                // no series, so callers must check for null.
                SeriesViewer seriesViewer = this.studyContainer.ActiveSeriesViewer;
                if (seriesViewer == null || seriesViewer.ReviewerSeries == null)
                {
                    return null;
                }
                return seriesViewer.ReviewerSeries.ModalityConfig;
            }
        }

        /// <summary>
        /// Re-posts calls from other threads to the UI thread, then records the selected study,
        /// series and instance. The original-file commands read _currentReviewerInstance, and the
        /// properties form, when open, is given the study.
        /// </summary>
        private void StudyContainer_SelectedReviewerInstanceChanged(object sender, ReviewerStudy reviewerStudy, ReviewerSeries reviewerSeries, ReviewerInstance reviewerInstance)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new StudyContainer.SelectedInstanceChangedHandler(this.StudyContainer_SelectedReviewerInstanceChanged), new object[] { sender, reviewerStudy, reviewerSeries, reviewerInstance });
                return;
            }

            this._currentReviewerStudy = reviewerStudy;
            this._currentReviewerSeries = reviewerSeries;
            this._currentReviewerInstance = reviewerInstance;

            if (this.propertiesForm != null)
            {
                this.propertiesForm.SetStudy(reviewerStudy);
            }
        }

        /// <summary>
        /// Image navigation follows the frame's place in the series; cine needs more than one frame.
        /// </summary>
        private void SetCineAndNavigationButtons()
        {
            bool prevButtonsEnabled = false;
            bool nextButtonsEnabled = false;

            // Beginning enables only next and last, End only first and previous, and Other all
            // four; Empty, Single or any unlisted position disables them all.
            switch (this._imageFrameRelativePosition)
            {
                case RelativePositions.Beginning:
                    nextButtonsEnabled = true;
                    break;

                case RelativePositions.End:
                    prevButtonsEnabled = true;
                    break;

                case RelativePositions.Other:
                    prevButtonsEnabled = true;
                    nextButtonsEnabled = true;
                    break;

                default:
                    break;
            }

            this.navigationFirstImageReviewerToolStripButton.Enabled = prevButtonsEnabled;
            this.navigationPrevImageReviewerToolStripButton.Enabled = prevButtonsEnabled;
            this.navigationNextImageReviewerToolStripButton.Enabled = nextButtonsEnabled;
            this.navigationLastImageReviewerToolStripButton.Enabled = nextButtonsEnabled;

            // Cine is enabled whenever either direction is. The speed buttons also need the
            // requested rate strictly inside the limits: at the minimum rate, decrease is
            // disabled.
            bool cineEnabled = prevButtonsEnabled || nextButtonsEnabled;
            this.cinePlayPauseReviewerToolStripButton.Enabled = cineEnabled;
            this.cineStopReviewerToolStripButton.Enabled = cineEnabled;
            this.cineLoopBackAndForthReviewerToolStripButton.Enabled = cineEnabled;
            this.cineFpsReviewerToolStripButton.Enabled = cineEnabled;
            this.cineDecreaseSpeedReviewerToolStripButton.Enabled = cineEnabled && this._cineFramesPerSecRequested > StudyContainer.CineFramesperSecondMin;
            this.cineIncreaseSpeedReviewerToolStripButton.Enabled = cineEnabled && this._cineFramesPerSecRequested < StudyContainer.CineFramesperSecondMax;
        }

        /// <summary>
        /// Stores the play mode for updateCineFpsButton. While cine runs, the play/pause button
        /// shows the pause image.
        /// </summary>
        private void StudyContainer_CinePlayModeChanged(StudyContainer caller, CinePlayModes cinePlayMode)
        {
            this._cinePlayMode = cinePlayMode;
            this.cinePlayPauseReviewerToolStripButton.Image = cinePlayMode == CinePlayModes.Running ? this.cinePauseImage : this.cinePlayImage;
            this.updateCineFpsButton();
        }

        private void StudyContainer_CineLoopModeChanged(StudyContainer caller, CineLoopModes cineLoopMode)
        {
            // Either bidirectional mode shows the back-and-forth image; every other loop mode
            // shows the plain loop image.
            bool backAndForth = cineLoopMode == CineLoopModes.ForwardAndBackward || cineLoopMode == CineLoopModes.BackwardAndForward;
            this.cineLoopBackAndForthReviewerToolStripButton.Image = backAndForth ? this.cineBackAndForthImage : this.cineLoopImage;
            // The button's picture widens it: the strips are laid out again.
            this.updateToolBarMenuCheckboxes();
        }

        /// <summary>
        /// The requested rate affects both the speed buttons' limits and the label, so both are
        /// refreshed.
        /// </summary>
        private void StudyContainer_CineFramesPerSecondChanged(StudyContainer caller, double framesPerSec)
        {
            this._cineFramesPerSecRequested = framesPerSec;
            this.SetCineAndNavigationButtons();
            this.updateCineFpsButton();
        }

        /// <summary>
        /// The measured rate only changes the label, so the buttons are not recomputed.
        /// </summary>
        private void StudyContainer_CineFramesPerSecActualChanged(StudyContainer caller, double framesPerSec)
        {
            this._cineFramesPerSecondActual = framesPerSec;
            this.updateCineFpsButton();
        }

        /// <summary>
        /// The rate button shows the requested rate, and while cine runs the measured one before it.
        /// </summary>
        private void updateCineFpsButton()
        {
            // The "0.#" format keeps at most one decimal. While running, an actual 23.97 and a
            // requested 25 show "24/25 fps"; when stopped, "25 fps".
            if (this._cinePlayMode == CinePlayModes.Running)
            {
                this.cineFpsReviewerToolStripButton.Text = String.Format("{0:0.#}/{1:0.#} fps", this._cineFramesPerSecondActual, this._cineFramesPerSecRequested);
            }
            else
            {
                this.cineFpsReviewerToolStripButton.Text = String.Format("{0:0.#} fps", this._cineFramesPerSecRequested);
            }
            // A rate text or picture of another width lays the strips out again.
            if (this.cineReviewerToolStrip.Visible && this.cineReviewerToolStrip.Width != this.cineReviewerToolStrip.PreferredSize.Width)
                this.updateToolBarMenuCheckboxes();
        }

        #endregion
    }
}
