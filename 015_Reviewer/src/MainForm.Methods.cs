/*
 * Part of the main window: it turns toolbar clicks into calls on studyContainer, gates
 * configuration behind an optional password, and feeds studies into the container from
 * command-line retrieval criteria, dropped files or the study explorer. Retrieval requests go to
 * QueueManager, and their results come back on a worker callback that is marshalled to the UI
 * thread before reaching LoadSelectionResult. The layout of the docking windows and the seven
 * toolbars is saved to the user configuration directory and to UserConfig. loadToolStripLocations
 * only recognises the names that saveToolStripLocations writes. Docked tool windows are created
 * lazily on first request and cached in fields, so later requests reuse the same Content.
 */
namespace Reviewer
{
    using System;
    using StudyView = Reviewer.Controls.StudyView;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Globalization;
	using System.IO;
	using System.Resources;
	using System.Timers;
	using System.Windows.Forms;
    using System.Xml;
    using Crownwood.DotNetMagic.Collections;
    using Crownwood.DotNetMagic.Common;
    using Crownwood.DotNetMagic.Controls;
    using Crownwood.DotNetMagic.Docking;
	using LorbeRio.Common;
    using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.DicomStreams;
	using LorbeRio.Common.Media;
	using LorbeRio.Display;
    using Reviewer.Common;
    using Reviewer.Common.Activation;
    using Reviewer.Common.Diagnostics;
    using Reviewer.Common.IOD;
    using Reviewer.Common.Utility;
    using Reviewer.Configuration;
    using Reviewer.Configuration.Application;
    using Reviewer.Configuration.User;
    using Reviewer.Controls;
    using Reviewer.Formatting;
    using Reviewer.Localization;
    using Reviewer.Properties;
    using Reviewer.Queue;
    using Pririren.Client;
	using TabPage=Crownwood.DotNetMagic.Controls.TabPage;

    public partial class MainForm : ReviewerForm
    {
        #region Private Event Handlers
        #region User Interface Events
        /// <summary>
        /// Each toolbar handler in this region wraps a single studyContainer call and sends any
        /// exception to HandleException, which only logs it. A failing action therefore leaves the
        /// window running and the user sees nothing.
        /// </summary>
        private void navigationPrevSeriesReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.studyContainer.AddPreviousSeries();
            }
            catch (Exception err)
            {
                HandleException("navigationPrevSeriesReviewerToolStripButton_Click", err);
            }
        }

        private void navigationNextSeriesReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.studyContainer.AddNextSeries();
            }
            catch (Exception err)
            {
                HandleException("navigationNextSeriesReviewerToolStripButton_Click", err);
            }
        }
        private void navigationNextSeriesCycleReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.studyContainer.LoadNextSeries();
            }
            catch (Exception err)
            {
                HandleException("navigationPrevSeriesReviewerToolStripButton_Click", err);
            }
        }

        private void navigationPrevSeriesCycleReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
               	this.studyContainer.LoadPreviousSeries();
            }
            catch (Exception err)
            {
                HandleException("navigationNextSeriesReviewerToolStripButton_Click", err);
            }
        }

        private void navigationFirstImageReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.studyContainer.StepFirstImageFrame_ActiveSeries();
            }
            catch (Exception err)
            {
                HandleException("navigationFirstImageReviewerToolStripButton_Click", err);
            }
        }

        private void navigationPrevImageReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.studyContainer.StepPreviousImageFrame_ActiveSeries();
            }
            catch (Exception err)
            {
                HandleException("navigationPrevImageReviewerToolStripButton_Click", err);
            }
        }

        private void navigationNextImageReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.studyContainer.StepNextImageFrame_ActiveSeries();
            }
            catch (Exception err)
            {
                HandleException("navigationNextImageReviewerToolStripButton_Click", err);
            }
        }

        private void navigationLastImageReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.studyContainer.StepLastImageFrame_ActiveSeries();
            }
            catch (Exception err)
            {
                HandleException("navigationLastImageReviewerToolStripButton_Click", err);
            }
        }

        private void scaleOriginalSizeReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Force together with UpdateImmediately applies the 1:1 scale even when the view
                // already reports the Original scale type, and redraws at once.
                this.studyContainer.SetImageScale_Synchronized(StudyView.SetFlags.Force | StudyView.SetFlags.UpdateImmediately, StudyView.ScaleTypes.Original, 1.0);
            }
            catch(Exception err)
            {
                HandleException("scaleOriginalSizeReviewerToolStripButton_Click", err);
            }
        }

        private void scaleFitToWindowReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the second call carries Force and UpdateImmediately. The update is
                // therefore requested after both the fit scale and the centering are in place.
                this.studyContainer.SetImageScale_Synchronized(StudyView.SetFlags.None, StudyView.ScaleTypes.Fit, 1.0);
                this.studyContainer.SetImageCentered_Synchronized(StudyView.SetFlags.Force | StudyView.SetFlags.UpdateImmediately, true);
            }
            catch(Exception err)
            {
                HandleException("scaleFitToWindowReviewerToolStripButton_Click", err);
            }
        }

        private void scaleZoomInReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // ScaleBy takes a relative factor. Zoom-out below passes the reciprocal.
                this.studyContainer.SetImageScale_Synchronized(StudyView.SetFlags.UpdateImmediately, StudyView.ScaleTypes.ScaleBy, ZoomFactor);
            }
            catch(Exception err)
            {
                HandleException("scaleZoomInReviewerToolStripButton_Click", err);
            }
        }

        private void scaleZoomOutReviewerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Using the reciprocal makes one zoom-out undo one zoom-in when ScaleBy multiplies
                // the current scale. For example, a ZoomFactor of 2 gives 0.5 here.
                this.studyContainer.SetImageScale_Synchronized(StudyView.SetFlags.UpdateImmediately, StudyView.ScaleTypes.ScaleBy, (1.0 / ZoomFactor));
            }
            catch(Exception err)
            {
                HandleException("scaleZoomOutReviewerToolStripButton_Click", err);
            }
        }
        #endregion
        #region DynamicConfiguration Events
        private void dockingManager_LoadCustomConfig(System.Xml.XmlTextReader xmlIn)
        {
        }

        private void dockingManager_SaveCustomConfig(System.Xml.XmlTextWriter xmlOut)
        {
        }

        /// <summary>
        /// The docking callbacks below write the content title to ReviewerTrace and have no other
        /// effect.
        /// </summary>
        private void dockingManager_ContentAutoHideClosed(Content c, EventArgs cea)
        {
            ReviewerTrace.WriteLine(String.Format(CultureInfo.CurrentCulture, "OnContentAutoHideClosed {0}", c.Title));
        }

        private void dockingManager_ContentAutoHideOpening(Content c, EventArgs cea)
        {
            ReviewerTrace.WriteLine(String.Format(CultureInfo.CurrentCulture, "OnContentAutoHideOpening {0}", c.Title));
        }

        private void dockingManager_ContentHiding(Content c, CancelEventArgs cea)
        {
            ReviewerTrace.WriteLine(String.Format(CultureInfo.CurrentCulture, "OnContentAutoHiding {0}", c.Title));
        }

        private void dockingManager_ContentHidden(Content c, EventArgs cea)
        {
            ReviewerTrace.WriteLine(String.Format(CultureInfo.CurrentCulture, "OnContentHidden {0}", c.Title));
        }

        private void dockingManager_ContentShown(Content c, EventArgs cea)
        {
            ReviewerTrace.WriteLine(String.Format(CultureInfo.CurrentCulture, "OnContentShown{0}", c.Title));
        }

        #endregion DynamicConfiguration Events
        #region Print Events

        /// <summary>
        /// printBitmap must already be assigned before printing starts. Here it is only read, drawn
        /// at its own pixel size and centred on the page.
        /// </summary>
        private void imagePrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {

                // Integer division centres the bitmap and drops any odd pixel. For example, a page
                // width of 850 and a bitmap width of 600 give (850 - 600) / 2 = 125. A bitmap
                // wider than the page gives a negative offset, so it overhangs both edges equally.
                int imageX = (e.PageBounds.Width - printBitmap.Width) / 2;
                int imageY = (e.PageBounds.Height - printBitmap.Height) / 2;
                Rectangle r1 = new Rectangle(imageX, imageY, printBitmap.Width, printBitmap.Height);

                // The source rectangle is the whole bitmap in pixels, and the destination has the
                // same size. The image is therefore placed, not scaled.
                e.Graphics.DrawImage(printBitmap, r1, 0, 0, printBitmap.Width, printBitmap.Height, GraphicsUnit.Pixel);
            }
            catch(Exception err)
            {
                HandleException("imagePrintDocument_PrintPage", err);

            }
        }

        #endregion Print Events
        #endregion Private Event Handlers

        /// <summary>
        /// The configuration button and menu item follow AdminAuthenticated only while restricted
        /// access is on. Otherwise both are always enabled.
        /// </summary>
        private void updateButtonsBasedOnAuthentication()
        {
            if (ConfigurationManager.AppConfig.AdvancedConfig.EnableRestrictedAccess)
            {
                standardConfigurationReviewerToolStripButton.Enabled = AppInfo.AdminAuthenticated;
                configurationReviewerToolStripMenuItem.Enabled = AppInfo.AdminAuthenticated;
            }
            else
            {
                standardConfigurationReviewerToolStripButton.Enabled = true;
                configurationReviewerToolStripMenuItem.Enabled = true;
            }

            // The login button exists only under restricted access. Its caption offers the
            // opposite of the current state: "Logout" while authenticated and "Login" otherwise.
            standardLoginReviewerToolStripButton.Visible = ConfigurationManager.AppConfig.AdvancedConfig.EnableRestrictedAccess;

            if (standardLoginReviewerToolStripButton.Visible)
            {
                if (AppInfo.AdminAuthenticated)
                {
                    standardLoginReviewerToolStripButton.Text = LocalizationHelper.GetString("Logout");
                }
                else
                {
                    standardLoginReviewerToolStripButton.Text = LocalizationHelper.GetString("Login");
                }
            }
            // The Standard strip is laid out again for its changed buttons.
            updateToolBarMenuCheckboxes();
        }

        #region Private Methods

        /// <summary>
        /// The exception is logged at Error level and not rethrown, so callers carry on after a
        /// failure. The function name is logged on its own line before the exception details.
        /// </summary>
        public static void HandleException(string fcn, Exception err)
        {
			ApplicationTracer.WriteFormatted(TraceLevel.Error, "Unexpected exception caught in {0}", fcn);
		    ApplicationTracer.WriteFormatted(TraceLevel.Error, err);
        }


        /// <summary>
        /// A null array and a zero-length array count alike as "no values". This lets the
        /// command-line lists be tested without a separate null check.
        /// </summary>
        private static bool Empty(string[] s)
        {
            if (s == null) return true;
            if (s.Length == 0) return true;
            return false;
        }

        /// <summary>
        /// Retrieval goes ahead only when the WADO URL, the PACS host, a positive port and both AE
        /// titles are all set. Each missing setting is logged at Info level and stops the method
        /// without raising an error.
        /// </summary>
        private void ProcessWadoFiles()
        {
            if (String.IsNullOrEmpty(AppInfo.WadoUrl))
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "ProcessWadoFiles. WadoUrl not set");
                return;
            }

            if (String.IsNullOrEmpty(AppInfo.PacsHost))
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "ProcessWadoFiles. PacsHost not set");
                return;
            }

            if (AppInfo.PacsPort <= 0)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "ProcessWadoFiles. PacsPort not set");
                return;
            }

            if (String.IsNullOrEmpty(AppInfo.ScuAeTitle))
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "ProcessWadoFiles. ScuAeTitle not set");
                return;
            }

            if (String.IsNullOrEmpty(AppInfo.PacsAeTitle))
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "ProcessWadoFiles. PacsAeTitle not set");
                return;
            }

            //check to see if user specified file search criteria
            if ( Empty(AppInfo.CommandLineStudyUids) && Empty(AppInfo.CommandLineAccessionNums) && Empty(AppInfo.CommandLinePatientIds))
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "ProcessWadoFiles. No request fields");
                return;
            }

            // Each non-empty criteria list is added to one retriever. A request with both study
            // UIDs and patient IDs therefore goes out as a single queued item.
            WadoRetriever retriever = new WadoRetriever(false, AppInfo.ScuAeTitle, AppInfo.PacsAeTitle, AppInfo.PacsHost, AppInfo.PacsPort, AppInfo.WadoUrl);

            if (!Empty(AppInfo.CommandLineStudyUids))
            {
                retriever.AddStudies(AppInfo.CommandLineStudyUids);
            }
            if (!Empty(AppInfo.CommandLineAccessionNums))
            {
                retriever.AddAccessionNums(AppInfo.CommandLineAccessionNums);
            }
            if (!Empty(AppInfo.CommandLinePatientIds))
            {
                retriever.AddPatientIds(AppInfo.CommandLinePatientIds);
            }

            // The handler is attached before the retriever is queued, so a result that arrives
            // early is not missed.
            retriever.FindComplete += WadoFindComplete;
            
            QueueManager.Instance.Items.Add(retriever);
        }

        /// <summary>
        /// FindComplete may be raised off the UI thread. In that case the call is re-sent through
        /// Invoke with the same arguments and the original call returns, so the study is loaded
        /// exactly once, on the UI thread.
        /// </summary>
        private void WadoFindComplete(WadoRetriever retriever, ReviewerStudy study)
        {
            if(InvokeRequired)
            {
                WadoFindCompleteDelegate d = new WadoFindCompleteDelegate(WadoFindComplete);
                Invoke(d, new object[] { retriever, study } );
                return;
            }

            // Each found study is wrapped in a fresh selection result holding only that study. If
            // that result's SeriesCollection starts empty, LoadSelectionResult takes its
            // StudyCollection branch.
            UserSelectionResult selectionResult = new UserSelectionResult();
            selectionResult.StudyCollection.Add(study);
            LoadSelectionResult(selectionResult);
        }




        /// <summary>
        /// files must not be null, because Length is read first. An empty array returns at once.
        /// </summary>
        private void processListOfFiles(string[] files)
        {
			if (files.Length < 1) return;

            DicomUtility d = new DicomUtility();
            Sequence sequence=null;
            for (int i = 0; i < files.Length; i++)
            {
                // sequence is reset on every pass. A file that fails to read is then skipped
                // instead of reusing the previous file's data.
                sequence = null;
                try
                {
                    // Any read failure is swallowed, so unreadable or non-DICOM files are silently
                    // ignored.
                    sequence = d.GetSequenceFromPart10File(
                        files[i], DicomReadMode.LinkData);
                }
                catch
                {
                    // not a DICOM file

                }

                if (sequence != null)
                {


                    // Each readable file yields its own study, series and instance, all filled
                    // from the same dataset. Any merging of files from one study is left to
                    // studyContainer.Add.
                    ReviewerStudy study = new ReviewerStudy();
                    ReviewerSeries series = new ReviewerSeries();
                    ReviewerInstance instance = new ReviewerInstance();

                    study.Read(sequence);
                    series.Read(sequence);
                    instance.Read(sequence);
                    // The instance records the file path, which the dump methods below use to read
                    // the file again.
                    instance.SetDataPath(files[i]);

                    series.Instances.Add(instance);
                    study.Series.Add(series);

                    studyContainer.Add(study);
                }
            }                
        }


		private void showConfigurationForm()
		{
			try
			{
				// The form is given the live AppConfig and UserConfig objects.
				using (ConfigurationForm configForm = new ConfigurationForm(ConfigurationManager.AppConfig, ConfigurationManager.UserConfig))
				{
                    configForm.ShowDialog(this);
					if (configForm.DialogResult == DialogResult.OK)
					{
						// On OK, the same objects are handed to SetConfig.
						ConfigurationManager.SetConfig(ConfigurationManager.AppConfig, ConfigurationManager.UserConfig);
					}
					else
					{
						// On any other result, both configurations are reloaded from storage. This
						// drops whatever the form changed on the in-memory objects.
						ConfigurationManager.AppConfig = ApplicationConfiguration.Load();
						ConfigurationManager.UserConfig = UserConfiguration.Load();
					}
				}
			}
			catch (Exception err)
			{
				// Failures are written only to Trace and the dialog is not reported to the user.
				Trace.WriteLine("Show Config form exception start");
				Trace.WriteLine(err.Message + Environment.NewLine + err.StackTrace);
				Trace.WriteLine("Show Config form exception end");
			}
		}

        private void showOutputWindow()
        {
            // Asking for the content creates and docks the window on first use. The show methods
            // only bring it forward.
            getOutputFormContent().BringToFront();
        }

		private void showDuetMonitorWindow()
		{
			getDuetMonitorWindowContent().BringToFront();
		}

		private void showSeMonitorWindow()
		{
			getSeMonitorWindowContent().BringToFront();
		}

    	private void showSonyMonitorWindow()
    	{
    		getSonyMonitorWindowContent().BringToFront();
    	}

    	/// <summary>
    	/// The explorer form is created once and kept in studyExporerForm. It is created even when
    	/// there is no active leaf, and LoadSelectionResult reads this field.
    	/// </summary>
    	private void showStudyExplorer()
        {
			try
			{
				if (studyExporerForm == null)
				{
					studyExporerForm = new StudyExplorerForm(this);
				}
                if (studyContainer.ActiveLeaf == null)
                    return;
				TabPage studyTabPage = null;
                // Only the active leaf's tabs are searched for a tab hosting the explorer. If none
                // is found, a tab is added there.
                foreach (TabPage tp in studyContainer.ActiveLeaf.TabPages)
				{
					if (tp.Control is StudyExplorerForm)
					{
						studyTabPage = tp;
						break;
					}
				}
				if (studyTabPage == null)
				{
					// create new tab;
					studyTabPage = new TabPage(studyExporerForm.Text, studyExporerForm);
					studyContainer.ActiveLeaf.TabPages.Add(studyTabPage);
				}
				// Selecting the tab brings the explorer forward whether it was just added or
				// found.
				studyTabPage.Selected = true;
			}
			catch (Exception err)
			{
                // The splash screen is closed before the message box is shown.
                closeSplash();
                MessageBox.Show("Error loading the study explorer." + Environment.NewLine + "Reason: " + err.Message);
			}
        }



        private void showLoginForm()
        {
#pragma warning disable 168
            // The configuration is loaded fresh from storage here rather than taken from
            // ConfigurationManager.
            UserConfiguration userConfiguration = UserConfiguration.Load();
            ApplicationConfiguration appConfig = ApplicationConfiguration.Load();
#pragma warning restore 168
            if (appConfig.AdvancedConfig.EnableRestrictedAccess)
            {
                // Each wrong password decrements count, and authentication fails once count drops
                // below zero. Starting from 5, the sixth wrong entry takes it to -1. The user
                // therefore gets six attempts in all.
                int count = 5;
                using (LogonPasswordForm password = new LogonPasswordForm())
                {
                    do
                    {
                        DialogResult result = password.ShowDialog(this);
                        // Cancelling or closing the dialog clears AdminAuthenticated at once, with
                        // no further attempts.
                        if (result != DialogResult.OK)
                        {
                            AppInfo.AdminAuthenticated = false;
                            return;
                        }
                        
                        // A match leaves the loop and falls through to the success assignment
                        // below.
                        if (password.Password == appConfig.AdvancedConfig.RestrictedAccessPassword.Value)
                            break;

                        count--;
                        if (count<0)
                        {
                            AppInfo.AdminAuthenticated = false;
                            return;
                        }
                    }
                    while (1 > 0);
                }
            }
            // This line is also reached when restricted access is off, so the user is treated as
            // admin whenever no password is required.
            AppInfo.AdminAuthenticated = true;
            return;
        }

        /// <summary>
        /// Loads the corresponding studies in the selectionResult parameter into the StudyContainer.
        /// </summary>
        /// <param name="result">UserSelectionResult to loads.</param>
        public void LoadSelectionResult(UserSelectionResult result)
        {
            // The branches are tried in order: specific series first, then whole studies, then the
            // single selected study.
            try
            {
                // The series branch first has the container drop unselected series of
                // result.SelectedStudy. It then adds series taken from
                // studyExporerForm.SelectionResult rather than from result. This branch and the
                // SelectedStudy branch need the study explorer to have been created.
                if (result.SeriesCollection.Count > 0)
                {
                    studyContainer.RemoveUnselectedSeries(result.SelectedStudy);
                    foreach (ReviewerSeries series in studyExporerForm.SelectionResult.SeriesCollection)
                    {
                        studyContainer.Add(studyExporerForm.SelectionResult.SelectedStudy, series);
                    }
                }
                else if (result.StudyCollection.Count > 0)
                {
                    foreach (ReviewerStudy study in result.StudyCollection)
                    {
                        studyContainer.Add(study);
                    }

                }
                else if (result.SelectedStudy != null)
                {
                    studyContainer.Add(studyExporerForm.SelectionResult.SelectedStudy);
                }
            }
            catch (Exception err)
            {
                // A load failure is shown to the user in a message box, titled "Unable to load
                // study", rather than logged.
                MessageBox.Show(err.Message, "Unable to load study");
            }
        }

        #endregion // Private Methods

        #region Private Static Methods

        private static void doGarbageCollection()
        {
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Forcing garbage collection");
            // Passing true makes GetTotalMemory force a collection and wait for it before
            // reporting bytes in use. The figure logged is therefore the memory left after
            // collecting.
            long before = GC.GetTotalMemory(true);
            ReviewerTrace.WriteLine(LocalizationHelper.GetString("CurrentMemoryUsage0", StringHelper.FormatBytes(before)));
        }

        #endregion // Private Static Methods
        #region Dynamically Save & Load Layout
        /// <summary>
        /// Saving happens only when the activation allows dynamic configuration. Dock layout goes
        /// to Dock.config in the user configuration directory, and toolbar positions go into
        /// UserConfig.
        /// </summary>
        private void doSaveSettings()
        {
            if (!ActivationManager.Activation.DynamicConfiguration()) return;

            string dockfile = Path.Combine(UserConfiguration.UserConfigurationDirectory, "Dock.config");
            dockingManager.SaveConfigToFile(dockfile);

            saveToolStripLocations();
        }

        /// <summary>
        /// A missing Dock.config leaves the default layout in place. A failure while loading is
        /// logged and rethrown to the caller.
        /// </summary>
        private void loadDockSettings()
        {
            try
            {
                if (!ActivationManager.Activation.DynamicConfiguration())
                    return;

                string dockfile = Path.Combine(UserConfiguration.UserConfigurationDirectory, "Dock.config");

                if (File.Exists(dockfile))
                {
                    dockingManager.LoadConfigFromFile(dockfile);
                }
            }
            catch (Exception e)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Error, e);
                throw;
            }
        }

        /// <summary>
        /// The list is cleared and rebuilt with exactly seven entries. The names written here must
        /// match the case labels in loadToolStripLocations, or a strip is left hidden on the next
        /// load.
        /// </summary>
        private void saveToolStripLocations()
        {
            ConfigurationManager.UserConfig.Toolstrips.Clear();


            ReviewerToolstripConfiguration item = new ReviewerToolstripConfiguration();
            item.Name = "Standard";
            item.Location = standardReviewerToolStrip.Location;
            item.Visible = standardReviewerToolStrip.Visible;
            ConfigurationManager.UserConfig.Toolstrips.Add(item);

            item = new ReviewerToolstripConfiguration();
            item.Name = "Cine";
            item.Location = cineReviewerToolStrip.Location;
            item.Visible = cineReviewerToolStrip.Visible;
            ConfigurationManager.UserConfig.Toolstrips.Add(item);

            item = new ReviewerToolstripConfiguration();
            item.Name = "Functions";
            item.Location = seriesFunctionsReviewerToolStrip.Location;
            item.Visible = seriesFunctionsReviewerToolStrip.Visible;
            ConfigurationManager.UserConfig.Toolstrips.Add(item);

            item = new ReviewerToolstripConfiguration();
            item.Name = "SeriesDisplay";
            item.Location = seriesDisplayReviewerToolStrip.Location;
            item.Visible = seriesDisplayReviewerToolStrip.Visible;
            ConfigurationManager.UserConfig.Toolstrips.Add(item);

            item = new ReviewerToolstripConfiguration();
            item.Name = "Study";
            item.Location = studyReviewerToolStrip.Location;
            item.Visible = studyReviewerToolStrip.Visible;
            ConfigurationManager.UserConfig.Toolstrips.Add(item);

            item = new ReviewerToolstripConfiguration();
            item.Name = "Scale";
            item.Location = seriesScaleReviewerToolStrip.Location;
            item.Visible = seriesScaleReviewerToolStrip.Visible;
            ConfigurationManager.UserConfig.Toolstrips.Add(item);

            item = new ReviewerToolstripConfiguration();
            item.Name = "Navigation";
            item.Location = navigationReviewerToolStrip.Location;
            item.Visible = navigationReviewerToolStrip.Visible;
            ConfigurationManager.UserConfig.Toolstrips.Add(item);

            // Saving here persists the whole user configuration, not only the toolbar list.
            ConfigurationManager.UserConfig.Save();
        }
 
        /// <summary>
        /// All seven strips start hidden, so a strip without a saved entry stays hidden. A strip
        /// becomes visible only through its saved Visible flag.
        /// </summary>
        private void loadToolStripLocations()
        {
            int yLoc = 0;
            int offset = 3;

            standardReviewerToolStrip.Visible = false;
            seriesFunctionsReviewerToolStrip.Visible = false;
            studyReviewerToolStrip.Visible = false;
            navigationReviewerToolStrip.Visible = false;
            seriesScaleReviewerToolStrip.Visible = false;
            seriesDisplayReviewerToolStrip.Visible = false;
            cineReviewerToolStrip.Visible = false;

            // The saved entries are sorted with ToolstripLocationComparer before the loops below
            // walk them in that order.
            ConfigurationManager.UserConfig.Toolstrips.Sort(new ToolstripLocationComparer());  
            // Dock toolbars in proper order- that is "adding" them to TopToolStripPanel in correct order
            // If not then the last ones will be first (newest will be first)
            toolStripContainer.TopToolStripPanel.Controls.Add(seriesScaleReviewerToolStrip);
            toolStripContainer.TopToolStripPanel.Controls.Add(standardReviewerToolStrip);
            toolStripContainer.TopToolStripPanel.Controls.Add(cineReviewerToolStrip);
            toolStripContainer.TopToolStripPanel.Controls.Add(studyReviewerToolStrip);
            toolStripContainer.TopToolStripPanel.Controls.Add(seriesFunctionsReviewerToolStrip);
            toolStripContainer.TopToolStripPanel.Controls.Add(navigationReviewerToolStrip);
            toolStripContainer.TopToolStripPanel.Controls.Add(seriesDisplayReviewerToolStrip);
            foreach (ReviewerToolstripConfiguration item in ConfigurationManager.UserConfig.Toolstrips)
            {
                // This first pass stacks the strips in sorted order, 31 pixels apart and each one
                // pixel further right. Tracing it: the first entry goes to (3,0), the second to
                // (4,31) and the third to (5,62). These are provisional positions.
                switch (item.Name)
                {
                    case "Standard":
                        // When this condition holds, the Standard entry is skipped. Its strip
                        // keeps the hidden state set above, and its stacked slot is not used.
                        if (!ConfigurationManager.AppConfig.AdvancedConfig.EnableRestrictedAccess && !ActivationManager.Activation.HasFeature(Feature.Unavailable) && !ActivationManager.Activation.HasFeature(Feature.Unavailable))    // No point in Standard ToolStrip without Restricted Access when not standalone
                            continue;
                        standardReviewerToolStrip.Visible = item.Visible;
                        standardReviewerToolStrip.Location = new Point(offset, yLoc);
                        yLoc += 31;
                        ++offset;
                        break;

                    case "Cine":
                        cineReviewerToolStrip.Visible = item.Visible;
                        cineReviewerToolStrip.Location = new Point(offset, yLoc);
                        yLoc += 31;
                        ++offset;
                        break;

                    case "Functions":
                        seriesFunctionsReviewerToolStrip.Visible = item.Visible;
                        seriesFunctionsReviewerToolStrip.Location = new Point(offset, yLoc);
                        yLoc += 31;
                        ++offset;
                        break;

                    case "SeriesDisplay":
                        seriesDisplayReviewerToolStrip.Visible = item.Visible;
                        seriesDisplayReviewerToolStrip.Location = new Point(offset, yLoc);
                        yLoc += 31;
                        ++offset;
                        break;

                    case "Study":
                        studyReviewerToolStrip.Visible = item.Visible;
                        studyReviewerToolStrip.Location = new Point(offset, yLoc);
                        yLoc += 31;
                        ++offset;
                        break;

                    case "Scale":
                        seriesScaleReviewerToolStrip.Visible = item.Visible;
                        seriesScaleReviewerToolStrip.Location = new Point(offset, yLoc);
                        yLoc += 31;
                        ++offset;
                        break;

                    case "Navigation":
                        navigationReviewerToolStrip.Visible = item.Visible;
                        navigationReviewerToolStrip.Location = new Point(offset, yLoc);
                        yLoc += 31;
                        ++offset;
                        break;
                }
            }

            // The second pass overwrites each provisional position with the saved Location. The
            // Standard strip also gets its saved location even when the first pass skipped it.
            foreach (ReviewerToolstripConfiguration item in ConfigurationManager.UserConfig.Toolstrips)
            {
                switch (item.Name)
                {
                    case "Standard":
                        standardReviewerToolStrip.Location = item.Location;
                        break;
                    case "Cine":
                        cineReviewerToolStrip.Location = item.Location;
                        break;
                    case "Functions":
                        seriesFunctionsReviewerToolStrip.Location = item.Location;
                        break;
                    case "SeriesDisplay":
                        seriesDisplayReviewerToolStrip.Location = item.Location;
                        break;
                    case "Study":
                        studyReviewerToolStrip.Location = item.Location;
                        break;
                    case "Scale":
                        seriesScaleReviewerToolStrip.Location = item.Location;
                        break;
                    case "Navigation":
                        navigationReviewerToolStrip.Location = item.Location;
                        break;
                }
            }

            // The strips' TabIndex follows their saved locations: the order in which
            // updateToolBarMenuCheckboxes adds them to the panel.
            Control[] strips = new Control[toolStripContainer.TopToolStripPanel.Controls.Count];
            toolStripContainer.TopToolStripPanel.Controls.CopyTo(strips, 0);
            // Strips are ordered by Top, with ties broken by Left. For example, strips at (3,0),
            // (200,0) and (3,31) get TabIndex 0, 1 and 2.
            Array.Sort(strips, (a, b) => a.Top != b.Top ? a.Top - b.Top : a.Left - b.Left);
            for (int i = 0; i < strips.Length; i++)
                strips[i].TabIndex = i;
        }

		#endregion Dynamically Save & Load Layout
		#region Debug

		/// <summary>
		/// Nothing is dumped when no instance is current. The file is read again through
		/// DicomUtility, and its contents go to Trace between BEGIN and END markers.
		/// </summary>
		private void dumpCurrentInstance()
		{
			DicomUtility dicom = new DicomUtility();
            ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "User requested dump of current image");
            ReviewerInstance ri = _currentReviewerInstance;
			if (ri == null) return;
            {

                Sequence fileMeta = dicom.GetSequenceFromPart10File(ri, DicomReadMode.LinkData);

                // A null read result ends the dump quietly.
                if (fileMeta == null) return;

                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Dumping contents of {0}", ri.DataPath);
            
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "BEGIN DUMP");
			    Trace.Write(fileMeta.Dump(String.Empty));
                ApplicationTracer.WriteFormatted(TraceLevel.Info, "END DUMP");
            }
		}

        /// <summary>
        /// The overload with out parameters returns false when the file cannot be split into file
        /// meta and dataset, and nothing is written in that case. Either part can still be null, so
        /// each is checked before writing.
        /// </summary>
        private void dumpCurrentInstanceInNotePad()
        {
            DicomUtility dicom = new DicomUtility();
            ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "User requested dump of current image");
            ReviewerInstance reviewerInstance = _currentReviewerInstance;
            if (reviewerInstance == null)
                return;
            Sequence fileMeta;
            Sequence dataset;
            if (!dicom.GetSequenceFromPart10File(reviewerInstance, out dataset,out fileMeta,DicomReadMode.LinkData)) return;

            // GetTempFileName creates an empty file with a unique name, which the writer then
            // overwrites with the meta dump followed by the dataset dump.
            string tempFilePath = Path.GetTempFileName();

            using (var writer = new StreamWriter(tempFilePath))
            {
                if (fileMeta != null)
                {
                    writer.Write(fileMeta.Dump(String.Empty));
                }

                if (dataset != null)
                {
                    writer.Write(dataset.Dump(String.Empty));
                }
            }

            // The temp file is recorded for deletion at exit whether or not Notepad started.
            filesToDeleteOnExit.Add(tempFilePath);
            Process process = Process.Start("notepad.exe", tempFilePath);
            // Process.Start may return null when no new process is created, so the exit handler is
            // attached only when a process object is returned.
            // This code assumes the process you are starting will terminate itself.
            if (process != null)
            {
                // EnableRaisingEvents must be set for Exited to be raised at all.
                process.EnableRaisingEvents = true;
                process.Exited += OriginalFileProcess_Exited;
            }
            
        }
		#endregion Debug

    

        #region Docked windows

        /// <summary>
        /// The output window, docked at the bottom on first use.
        /// </summary>
        private Content getOutputFormContent()
        {
            // The output window is created once and docked at the bottom at 400×150. Later calls
            // return the cached content.
            if (outputFormContent == null)
            {
                outputForm = new OutputForm();
                outputFormContent = dockingManager.Contents.Add(outputForm, "Output");
                outputFormContent.DisplaySize = new Size(400, 150);
                dockingManager.AddContentWithState(outputFormContent, State.DockBottom);
            }
            return outputFormContent;
        }

        /// <summary>
        /// The progress queue, a tab of the output window's docked window on first use.
        /// </summary>
        private Content getProgressWindowContent()
        {
            if (progressFormContent == null)
            {
                progressForm = new ProgressForm();
                progressFormContent = dockingManager.Contents.Add(progressForm, "Progress Queue");
                progressFormContent.DisplaySize = new Size(400, 150);
                // If the output window was never created, or is not currently in a docked window,
                // the progress queue gets its own bottom dock instead of a tab.
                WindowContent bottom = outputFormContent != null ? outputFormContent.ParentWindowContent : null;
                if (bottom != null)
                {
                    // progressFormWindowContent records the hosting window in both branches.
                    progressFormWindowContent = dockingManager.AddContentToWindowContent(progressFormContent, bottom);
                }
                else
                {
                    progressFormWindowContent = dockingManager.AddContentWithState(progressFormContent, State.DockBottom);
                }
            }
            return progressFormContent;
        }

        /// <summary>
        /// The properties window, docked on the right on first use.
        /// </summary>
        private Content getPropertiesWindowContent()
        {
            if (propertiesFormContent == null)
            {
                propertiesForm = new PropertiesForm();
                // The current study is passed in only when the window is first created.
                propertiesForm.SetStudy(_currentReviewerStudy);
                propertiesFormContent = dockingManager.Contents.Add(propertiesForm, "Properties");
                propertiesFormContent.DisplaySize = new Size(250, 300);
                dockingManager.AddContentWithState(propertiesFormContent, State.DockRight);
            }
            return propertiesFormContent;
        }

        /// <summary>
        /// Each monitor getter creates its form once, passing its device object, and the shared
        /// helper places it. The content is cached in its own field.
        /// </summary>
        private Content getDuetMonitorWindowContent()
        {
            if (duetMonitorFormContent == null)
            {
                duetMonitorForm = new DuetMonitorForm(Duet);
                duetMonitorFormContent = addMonitorContent(duetMonitorForm, "Duet Monitor");
            }
            return duetMonitorFormContent;
        }

        private Content getSeMonitorWindowContent()
        {
            if (seMonitorFormContent == null)
            {
                seMonitorForm = new SeMonitorForm(Se);
                seMonitorFormContent = addMonitorContent(seMonitorForm, "SE Monitor");
            }
            return seMonitorFormContent;
        }

        private Content getSonyMonitorWindowContent()
        {
            if (sonyMonitorFormContent == null)
            {
                sonyMonitorForm = new SonyMonitorForm(SonyUPB);
                sonyMonitorFormContent = addMonitorContent(sonyMonitorForm, "Sony Monitor");
            }
            return sonyMonitorFormContent;
        }

        /// <summary>
        /// Device monitors share one docked window on the right, one tab each.
        /// </summary>
        private Content addMonitorContent(Control monitor, string title)
        {
            // The new content is not yet stored in its field when this runs, and the other !=
            // content test also excludes it. As a result, only monitors opened earlier are checked
            // as hosts.
            Content content = dockingManager.Contents.Add(monitor, title);
            content.DisplaySize = new Size(300, 300);
            Content[] others = new Content[] { duetMonitorFormContent, seMonitorFormContent, sonyMonitorFormContent };
            foreach (Content other in others)
            {
                // The first earlier monitor still hosted in a docked window receives the new one
                // as a tab. For example, opening Duet then SE puts SE in Duet's window. A monitor
                // whose window has gone has a null ParentWindowContent and is passed over.
                if (other != null && other != content && other.ParentWindowContent != null)
                {
                    dockingManager.AddContentToWindowContent(content, other.ParentWindowContent);
                    return content;
                }
            }
            // When no earlier monitor is docked, the new one opens its own window on the right at
            // 300×300.
            dockingManager.AddContentWithState(content, State.DockRight);
            return content;
        }

        #endregion
    }
}
