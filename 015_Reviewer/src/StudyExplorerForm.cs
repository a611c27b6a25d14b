/*
 * Builds and keeps up to date a borderless tabbed explorer for finding studies. It has a
 * local-studies tab, one tab for each DICOM device configured as a query SCP, a directory-browse
 * tab, and one tab for each ready CD-ROM or removable drive, and each kind is gated by an
 * activation feature. The constructor subscribes to device configuration changes, which rebuild
 * every tab. It also subscribes to insert and remove events from the global volume watcher, which
 * add or remove a single drive tab after being marshalled onto the UI thread. Selections arrive
 * through SetSelectionResult, called directly or queued with BeginInvoke, which stores the result
 * and hands it to the owning MainForm for loading.
 */
namespace Reviewer
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Reviewer.StudyExplorerContentPages;
    using Reviewer.Configuration.Application;
    using Reviewer.Common;
    using Reviewer.Common.IOD;
    using Reviewer.Common.IO;
    using Reviewer.Common.Utility;
    using Reviewer.Common.Activation;
    using System.Diagnostics;

    #region Usings

    #endregion

    /// <summary>
    /// The local explorer and remote explorer forms for searching/importing
    /// studies
    /// </summary>
    public  class StudyExplorerForm : ReviewerForm
    {
        #region Private Members

        /// <summary>
        /// Last non-null selection. SetSelectionResult writes it and also asks the parent to load
        /// it, while the property setter below only stores it.
        /// </summary>
        private UserSelectionResult _selectionResult;

        /// <summary>
        /// Created only when the LocalStudyExplorer feature is active, and replaced on every
        /// rebuild of the tabs.
        /// </summary>
        private Reviewer.StudyExplorerContentPages.LocalExplorerContentPage localTabContent;
        /// <summary>
        /// Stays null unless the BrowseDirectory feature built the browse tab.
        /// </summary>
        Reviewer.StudyExplorerContentPages.DirectoryExplorerContentPage browseTabContent;
        // tmp page for drives
        Reviewer.StudyExplorerContentPages.DirectoryExplorerContentPage tmpDirectoryExplorerContent;
        // tmp dev page for for devices
        Reviewer.StudyExplorerContentPages.DeviceExplorerContentPage tmpDeviceExplorerContent;

        /// <summary>
        /// These indexes follow the order of the image keys set in InitializeComponent: 0 database,
        /// 1 device, 2 directory, 3 cd, 4 externalDrive. Reordering either side changes the tab
        /// icons.
        /// </summary>
        const int databaseImageIndex = 0;
        const int deviceImageIndex = 1;
        const int folderImageIndex = 2;
        const int cdImageIndex = 3;
        const int removableDiskImageIndex = 4;

		/// <summary>
		/// Owner that looks up studies and loads selection results, and is required non-null by
		/// FindStudyInStudyContainer and SetSelectionResult.
		/// </summary>
		private MainForm parent;

        /// <summary>
        /// Holds the exact delegate instance added to the volume watcher, so Cleanup can detach
        /// that same instance. It is set to null once detached, so a second Cleanup skips it.
        /// </summary>
        WMIVolumeWatcher.WMIVolumnEventHandler m_WMIVolumnEventHandler;

        #endregion

        /// <summary>
        /// Unlike SetSelectionResult, setting this property does not make the parent load anything.
        /// </summary>
        public UserSelectionResult SelectionResult
        {
            set { _selectionResult = value; }
            get { return _selectionResult; }
        }

        #region Constructor

        /// <summary>
        /// Create a StudyExplorerForm
        /// </summary>
        /// <param name="parent">Main form that loads the selected studies</param>
        public StudyExplorerForm(MainForm parent)
        {
            InitializeComponent();
			this.parent = parent;

            // Any device configuration change rebuilds all tabs through
            // ConfigurationManager_DeviceConfigurationChanged.
            Configuration.ConfigurationManager.DeviceConfigurationChanged += new Reviewer.Configuration.ConfigurationManager.DeviceConfigurationChangedEventHandler(this.ConfigurationManager_DeviceConfigurationChanged);

            m_WMIVolumnEventHandler = new WMIVolumeWatcher.WMIVolumnEventHandler(this.VolumeWatcher_WMIVolumnEvent);
            ReviewerGlobal.VolumeWatcher.WMIVolumnEvent += m_WMIVolumnEventHandler;

            // Runs after InitializeComponent, because the tab pages are added to tabControl, which
            // InitializeComponent creates.
            RebuildExplorerTabPages();
        }

        /// <summary>
        /// Detaches both subscriptions made in the constructor. For the static configuration event,
        /// a fresh delegate with the same target and method compares equal, so it removes the
        /// handler added earlier. Exceptions while detaching from the watcher are swallowed so
        /// disposal can continue.
        /// </summary>
        private void Cleanup()
        {
            Configuration.ConfigurationManager.DeviceConfigurationChanged -= new Reviewer.Configuration.ConfigurationManager.DeviceConfigurationChangedEventHandler(this.ConfigurationManager_DeviceConfigurationChanged);

            if (this.m_WMIVolumnEventHandler != null)
            {
                try
                {
                    ReviewerGlobal.VolumeWatcher.WMIVolumnEvent -= m_WMIVolumnEventHandler;
                    this.m_WMIVolumnEventHandler = null;
                }
                catch
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// May be raised on a watcher thread. Both handlers marshal to the UI thread themselves.
        /// Any event type other than Inserted or Removed throws ApplicationException.
        /// </summary>
        private void VolumeWatcher_WMIVolumnEvent(string devicePath, WMIVolumeWatcher.DeviceEventTypes deviceEventType)
        {
            switch (deviceEventType)
            {
                case WMIVolumeWatcher.DeviceEventTypes.Inserted:
                    this.VolumeInserted(devicePath);
                    break;
                case WMIVolumeWatcher.DeviceEventTypes.Removed:
                    this.VolumeRemoved(devicePath);
                    break;
                default:
                    throw new System.ApplicationException("Unknown DeviceEventType");

            }
        }

        /// <summary>
        /// Signature shared by VolumeInserted and VolumeRemoved so each can re-post itself through
        /// BeginInvoke.
        /// </summary>
        delegate void VolumeEventDelegate(string devicepath);

        /// <summary>
        /// Adds a tab for a newly inserted volume, matching on the first two characters of the
        /// path. For example, "E:\" gives "E:", which is compared with each drive root, such as
        /// "E:\". devicePath must have at least two characters.
        /// </summary>
        private void VolumeInserted(string devicePath)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same method on the UI thread and returns at once, so tabs
                // are only touched on the thread that owns them.
                this.BeginInvoke(new VolumeEventDelegate(VolumeInserted), devicePath);
                return;
            }

            System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
            string volumeDevicePath = devicePath.Substring(0, 2);

            foreach (System.IO.DriveInfo drive in drives)
            {
                // Only the first drive whose root matches is considered. If it is not ready yet,
                // no tab is added, and no later event re-checks it here.
                if (drive.RootDirectory.FullName.Substring(0, 2) == volumeDevicePath)
                {
                    if (drive.IsReady)
                    {
                        // addDriveTabPage re-checks readiness, the drive type against the
                        // features, and the A/B exclusion, so a matching drive can still end up
                        // with no tab.
                        this.addDriveTabPage(drive);
                        return;
                    }
                    else
                    {
                        return;// Don't add if not ready
                    }
                }
            }
        }

        private void VolumeRemoved(string devicePath)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VolumeEventDelegate(VolumeRemoved), devicePath);
                return;
            }

            // Tabs are found by the DriveInfo stored in each drive tab's Tag, again comparing the
            // first two characters.
            this.removeDriveTabPage(devicePath);
        }

		/// <summary>
        /// Finds a specific study in the study container
        /// </summary>
        /// <param name="studyInstanceUid">Study to search for</param>
        /// <returns>The specified study</returns>
        public ReviewerStudy FindStudyInStudyContainer(string studyInstanceUid)
        {
            // Delegates entirely to the parent form.
            return parent.FindStudyInStudyContainer(studyInstanceUid);
        }

        #region Selection Methods and Objects

        private delegate void SetSelectionResultDelegate(UserSelectionResult result);

        /// <summary>
        /// Queues SetSelectionResult on the UI thread and returns without waiting, so callers on
        /// worker threads don't block. It needs the form's handle to exist.
        /// </summary>
        public void SetSelectionResultBeginInvoke(UserSelectionResult result)
        {
            SetSelectionResultDelegate d = new SetSelectionResultDelegate(SetSelectionResult);
            this.BeginInvoke(d, result);
        }

		public void SetSelectionResult(UserSelectionResult result)
		{
			// A null result is ignored, leaving the previous selection in place and loading
			// nothing.
			if (result == null) return;

			this._selectionResult = result;
			// The result is stored before loading, so SelectionResult already returns it during
			// the parent's load.
			parent.LoadSelectionResult(result);
		}



        #endregion


        #region Tab Manipulation

        /// <summary>
        /// Rebuilds the explorer tab pages
        /// </summary>
        public void RebuildExplorerTabPages()
        {
            // Removing every tab first means each rebuild recreates all content pages. The calls
            // below set the left-to-right tab order: local, devices, browse, then drives.
            tabControl.TabPages.Clear();

            createLocalStudiesTabPage();
            createDeviceTabPages();
            createDirectoryBrowseTabPage();
            createDriveTabPages();
        }

        /// <summary>
        /// Updates clickonce args. Checks whether or not to start the app with the directory browser, and starts it.
        /// </summary>
        public void UpdateClickOnceArgs()
        {
            // Directory Browser tab isn't created generically so we can pre-load it with the command line directory
            if (ActivationManager.Activation.HasFeature(Feature.VertexLaunched))
            {
                // browseTabContent is only set when the BrowseDirectory feature built the
                // browse tab. Without it, a command-line directory would hit a null page.
                bool cmdLineDir = !String.IsNullOrEmpty(AppInfo.CommandLineVertexDir);
                // Runs only when VertexLaunched is active and a command-line directory was given.
                // Both the browser path and the displayed path are set to that directory before
                // UpdatePage loads it.
                if (cmdLineDir)
                {
                    browseTabContent.SetBrowserPath(AppInfo.CommandLineVertexDir);
                    browseTabContent.SetDisplayTextPath(AppInfo.CommandLineVertexDir);

                    browseTabContent.UpdatePage();
                }
            }
        }

        private void createLocalStudiesTabPage()
        {
            // The local page allows import and delete but not directory browsing.
            if (ActivationManager.Activation.HasFeature(Feature.LocalStudyExplorer))
            {
                Crownwood.DotNetMagic.Controls.TabPage resultsTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
                resultsTabPage.Text = Localization.LocalizationHelper.GetString("LocalStudies");
                resultsTabPage.Title = Localization.LocalizationHelper.GetString("LocalStudies");
                resultsTabPage.ImageIndex = databaseImageIndex;

                localTabContent = new LocalExplorerContentPage(this);
                localTabContent.AllowDirectoryBrowse = false;
                localTabContent.AllowImport = true;
                localTabContent.AllowDelete = true;

                localTabContent.Dock = DockStyle.Fill;
                resultsTabPage.Controls.Add(localTabContent);

                tabControl.TabPages.Add(resultsTabPage);
            }
        }

        private void createDeviceTabPages()
        {
            if (ActivationManager.Activation.HasFeature(Feature.DicomQueryForExplorer))
            {
                // OfType skips devices in the configuration that are not DicomDeviceConfiguration.
                // Among the rest, only those acting as query SCPs get a tab, one each, in
                // configuration order.
                foreach (DicomDeviceConfiguration configDevice in Configuration.ConfigurationManager.AppConfig.Devices.OfType<DicomDeviceConfiguration>())
                {
                    if (configDevice.IsQuerySCP)
                    {
                        addTabPage(configDevice);
                    }
                }
            }
        }

        private void createDirectoryBrowseTabPage()
        {
            if (ActivationManager.Activation.HasFeature(Feature.BrowseDirectory))
            {
                Crownwood.DotNetMagic.Controls.TabPage resultsTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
                resultsTabPage.Text = Localization.LocalizationHelper.GetString("BrowseDirectory");
                resultsTabPage.Title = Localization.LocalizationHelper.GetString("BrowseDirectory");
                resultsTabPage.ImageIndex = folderImageIndex;

                // The "browse" page has no drive. DICOMDIR files are neither read nor written
                // here, so the folder contents are scanned directly.
                browseTabContent = new DirectoryExplorerContentPage(this, 
                    "browse", null);
                browseTabContent.Dock = DockStyle.Fill;

                browseTabContent.AllowDirectoryBrowse = true;
                browseTabContent.AllowImport = true;
                browseTabContent.AllowDelete = false;

                browseTabContent.Browser.DcmDirReadMode = DicomDirReadMode.DoNotRead;
                browseTabContent.Browser.DcmDirWriteMode = DicomDirWriteMode.DoNotWrite;

                resultsTabPage.Controls.Add(browseTabContent);
                tabControl.TabPages.Add(resultsTabPage);

                if (ActivationManager.Activation.HasFeature(Feature.VertexLaunched))
                {
                    // Turn off directory hierarchy controls for click once folder
                    browseTabContent.AllowDirectoryBrowse = false;
                }
            }
        }

        /// <summary>
        /// Runs when either BrowseDisc or BrowseRemovable is active. Each drive is polled on a
        /// worker thread, because reading its state can block on slow or empty media.
        /// </summary>
        private void createDriveTabPages()
        {
            // Make CDROM and Removable tabs?
            if (ActivationManager.Activation.HasFeature(
                    Feature.BrowseDisc) ||
                ActivationManager.Activation.HasFeature(
                    Feature.BrowseRemovable))
            {
                System.IO.DriveInfo[] drives = DriveManager.Instance.GetDrives();

                for (int i = 0; i < drives.Length; i++)
                {
                    System.IO.DriveInfo drive = drives[i];

                    bool shouldAdd = false;

                    // Poll drive on a separate thread with a timeout
                    System.Threading.Thread pollerThread = new System.Threading.Thread(
                        delegate(object arg)
                        {
                            shouldAdd =
                                drive.IsReady
                                && ((drive.DriveType == System.IO.DriveType.CDRom
                                      && ActivationManager.Activation.HasFeature(Feature.BrowseDisc))
                                  || (drive.DriveType == System.IO.DriveType.Removable
                                      && ActivationManager.Activation.HasFeature(Feature.BrowseRemovable)))
                                && drive.RootDirectory.FullName[0] != 'A' && drive.RootDirectory.FullName[0] != 'B';
                        });

                    //Sort out managed/unmanaged thread issue
                    pollerThread.Start(drive);

                    // Waits at most one second per drive. On a timeout the poller is aborted, a
                    // warning is traced and the drive gets no tab. Otherwise addDriveTabPage
                    // applies its own readiness and feature checks.
                    if (!pollerThread.Join(TimeSpan.FromSeconds(1)))
                    {
                        pollerThread.Abort();
                        Common.Diagnostics.ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Unable to poll drive, ignoring.");
                    }
                    else
                    {
                        addDriveTabPage(drive);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one tab for a ready CD-ROM or removable drive, other than A or B, when the
        /// matching feature is active. Any exception while doing so is traced as a warning naming
        /// the drive, and no tab is added.
        /// </summary>
        private void addDriveTabPage(System.IO.DriveInfo drive)
        {
            try
            {
                if (drive.IsReady)
                {
                    bool shouldAdd =
                        (drive.DriveType == System.IO.DriveType.CDRom
                          && ActivationManager.Activation.HasFeature(Feature.BrowseDisc))
                        || (drive.DriveType == System.IO.DriveType.Removable
                             && ActivationManager.Activation.HasFeature(Feature.BrowseRemovable));

                    if (shouldAdd)
                    {
                        if (drive.RootDirectory.FullName[0] != 'A' && drive.RootDirectory.FullName[0] != 'B')
                        {
                            Crownwood.DotNetMagic.Controls.TabPage resultsTabPage = new Crownwood.DotNetMagic.Controls.TabPage();

                            // removeDriveTabPage relies on this Tag holding the DriveInfo to find
                            // the tab again.
                            resultsTabPage.Tag = drive;
                            // Shows the volume label and root, for example a label DATA on E:
                            // gives "DATA (E:\)".
                            resultsTabPage.Text = string.Format("{0} ({1})", drive.VolumeLabel, drive.RootDirectory);
                            resultsTabPage.Title = string.Format("{0} ({1})", drive.VolumeLabel, drive.RootDirectory);

                            resultsTabPage.ImageIndex = (drive.DriveType == System.IO.DriveType.CDRom) ? cdImageIndex : removableDiskImageIndex;

                            // RemovableDrives is keyed by the first character of the drive name. A
                            // letter is registered only when it isn't yet (a rebuild of the tabs
                            // finds it still there); each tab gets a content page of its own.
                            if (!DirectoryBrowser.RemovableDrives.ContainsKey(drive.Name[0]))
                            {
                                RemovableDrive newdrive = new RemovableDrive(drive);

                                DirectoryBrowser.RemovableDrives.Add(newdrive.DriveLetter, newdrive);
                            }

                            // CD pages never write a DICOMDIR. Removable pages keep the content
                            // page's default write mode.
                            if (drive.DriveType == System.IO.DriveType.CDRom)
                            {
                                // tmpDirectoryExplorerContent is overwritten for every drive tab,
                                // so after a rebuild it refers only to the last drive page
                                // created.
                                tmpDirectoryExplorerContent = new DirectoryExplorerContentPage(this, "cdrom", drive);
                                tmpDirectoryExplorerContent.Browser.DcmDirWriteMode = DicomDirWriteMode.DoNotWrite;
                            }
                            else
                            {
                                tmpDirectoryExplorerContent = new DirectoryExplorerContentPage(this, "removable", drive);
                            }

                            tmpDirectoryExplorerContent.AllowDirectoryBrowse = false;
                            tmpDirectoryExplorerContent.AllowImport = true;
                            tmpDirectoryExplorerContent.AllowDelete = false;

                            tmpDirectoryExplorerContent.Browser.Path = drive.RootDirectory.FullName;
                            // On both kinds of drive, an existing DICOMDIR is used when present.
                            tmpDirectoryExplorerContent.Browser.DcmDirReadMode = DicomDirReadMode.UseIfAvailable; // CD-Reviewer compatibility

                            tmpDirectoryExplorerContent.Dock = DockStyle.Fill;
                            resultsTabPage.Controls.Add(tmpDirectoryExplorerContent);

                            tabControl.TabPages.Add(resultsTabPage);

                            // The page loads its contents immediately only when a DICOMDIR sits at
                            // the drive root.
                            if (System.IO.File.Exists(System.IO.Path.Combine(drive.RootDirectory.FullName, "DICOMDIR")))
                            {
                                tmpDirectoryExplorerContent.UpdatePage();
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Common.Diagnostics.ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Unable to create drive tab: {0}.  Reason: {1}", drive.Name, e.Message);
            }
        }

        /// <summary>
        /// Adds one tab for a configured DICOM device. Its Tag is the device name string, so
        /// removeDriveTabPage, which looks for DriveInfo tags, never removes it.
        /// </summary>
        private void addTabPage(DicomDeviceConfiguration device)
        {
            Crownwood.DotNetMagic.Controls.TabPage resultsTabPage = new Crownwood.DotNetMagic.Controls.TabPage();

            resultsTabPage.Tag = device.Name;
            resultsTabPage.Text = device.Name;
            resultsTabPage.Title = device.Name;
            resultsTabPage.ImageIndex = deviceImageIndex;

            // Like the drive field, this keeps only the most recently created device page.
            tmpDeviceExplorerContent = new DeviceExplorerContentPage(this, device);

            tmpDeviceExplorerContent.Dock = DockStyle.Fill;
            resultsTabPage.Controls.Add(tmpDeviceExplorerContent);

            tabControl.TabPages.Add(resultsTabPage);
        }

        /// <summary>
        /// Tabs without a DriveInfo tag, such as the local, browse and device tabs, are skipped.
        /// </summary>
        private void removeDriveTabPage(string removeDrive)
        {
            foreach (Crownwood.DotNetMagic.Controls.TabPage page in tabControl.TabPages)
            {
                System.IO.DriveInfo info = page.Tag as System.IO.DriveInfo;

                if (info != null)
                {
                    // Each drive tab visited before the match has its letter removed from
                    // RemovableDrives, not only the removed drive. A later insert of those letters
                    // then registers them again.
                    DirectoryBrowser.RemovableDrives.Remove((page.Tag as System.IO.DriveInfo).Name[0]);

                    // Compares drive prefixes such as "E:". The method returns right after the
                    // removal, so the enumeration of TabPages never continues over a changed
                    // collection.
                    if (info.RootDirectory.FullName.Substring(0, 2) == removeDrive.Substring(0, 2))
                    {
                        tabControl.TabPages.Remove(page);
                        return;
                    }
                }
            }
        }

        #region EventHandling
        /// <summary>
        /// Rebuilds every tab, so device tabs reflect the new configuration. Drive tabs are
        /// re-polled as part of the rebuild.
        /// </summary>
        private void ConfigurationManager_DeviceConfigurationChanged(ApplicationConfiguration config)
        {
            RebuildExplorerTabPages();
        }
        #endregion

        #endregion


        protected override void Dispose(bool disposing)
        {
            // Runs whether disposing is true or false, so the device configuration and watcher
            // handlers are detached on either path.
            Cleanup();
            // components owns the image list, so disposing it releases the tab icons.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Crownwood.DotNetMagic.Controls.TabControl tabControl;
        private System.Windows.Forms.ImageList imageList;

        /// <summary>
        /// Creates the tab control and its image list. The image key order here is what the image
        /// index constants at the top of the class refer to.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StudyExplorerForm));
            this.tabControl = new Crownwood.DotNetMagic.Controls.TabControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.ImageList = this.imageList;
            this.tabControl.Name = "tabControl";
            this.tabControl.OfficeDockSides = false;
            this.tabControl.OfficePixelBorder = false;
            this.tabControl.OfficeStyle = (Crownwood.DotNetMagic.Controls.OfficeStyle)6;
            this.tabControl.ShowClose = false;
            this.tabControl.ShowDropSelect = false;
            this.tabControl.Style = (Crownwood.DotNetMagic.Common.VisualStyle)5;
            this.tabControl.TextTips = true;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "database.png");
            this.imageList.Images.SetKeyName(1, "configTabs_devicesTab.png");
            this.imageList.Images.SetKeyName(2, "directory.png");
            this.imageList.Images.SetKeyName(3, "cd.png");
            this.imageList.Images.SetKeyName(4, "externalDrive.png");
            // 
            // StudyExplorerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StudyExplorerForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
