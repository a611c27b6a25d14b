/*
 * Builds the export dialog: the user picks a destination device in one list, then an export type
 * in a second list, and the matching content page is docked into the panel below. When the form
 * loads it shows a progress page and starts a background thread running loadForm. That thread
 * checks activation features, the disc recorder, connected devices and removable drives, and
 * marshals each list-building step onto the UI thread. Each destination keeps its own cached list
 * of type items, which is swapped into the type list when that destination is selected. A volume
 * watcher keeps the removable-disk entry current, and closing the form releases the recorder and
 * saves the selection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using Reviewer.ExportContentPages;
using Reviewer.Controls;
using Reviewer.DataStructure;
using Reviewer.Exporters;
using Reviewer.Nmsdvd;

using Reviewer.Common;
using Reviewer.Common.IO;
using Reviewer.Common.IOD;
using Reviewer.Common.Activation;

using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;

using Reviewer.Queue;

namespace Reviewer
{
    public partial class ExportForm : ReviewerForm
    {
        #region Constructors
        /// <summary>
        /// Stores the study, series and instance selections so they can be passed unchanged to
        /// whichever content page is built later. Creates one empty type-item list per destination
        /// device. The lists must exist before the load thread starts, because the create methods
        /// append to them.
        /// </summary>
        public ExportForm(List<ReviewerStudy> studies, List<ReviewerStudy> selectedStudies, List<ReviewerSeries> selectedSeries,
                                List<ReviewerInstance> selectedInstances, DataSource dataSource)
        {
            // Must run first so the list views and the content panel exist before any later method
            // touches them.
            InitializeComponent();

            this.studies = studies;
            this.selectedStudies = selectedStudies;

            this.selectedSeries = selectedSeries;
            this.selectedInstances = selectedInstances;

            this.dataSource = dataSource;

            // Each list holds the export-type items offered for one destination device.
            // destinationListView_SelectedIndexChanged copies one of them into typeListView.
            this.dicomListViewItems = new List<ListViewItem>();
            this.discListViewItems = new List<ListViewItem>();
            this.folderListViewItems = new List<ListViewItem>();
            this.duetListViewItems = new List<ListViewItem>();
            this.seListViewItems = new List<ListViewItem>();
            this.removableDiskListViewItems = new List<ListViewItem>();
            this.lifeImageListViewItems = new List<ListViewItem>();
            this.sonyListViewItems = new List<ListViewItem>();
        }
        #endregion Constructors
        /// <summary>
        /// Called from Dispose in the designer partial. It unsubscribes the stored handler from the
        /// shared global volume watcher, so that the watcher no longer calls into a disposed form.
        /// The field is nulled so that a second call does nothing.
        /// </summary>
        private void  Cleanup()
        {
	        if ( m_WMIVolumnEventHandler != null )
	        {
	            ReviewerGlobal.VolumeWatcher.WMIVolumnEvent -= m_WMIVolumnEventHandler;
		        m_WMIVolumnEventHandler = null;
	        }
        }
        #region Public Properties
        /// <summary>
        /// When set, isDiscBurningActive judges only this exporter and ignores the export queue.
        /// </summary>
        public ExporterBase Exporter { get; set; }
        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Runs on the "ExportFormLoad" worker thread, not the UI thread. Every UI-touching step
        /// marshals itself with BeginInvoke, so the steps run on the UI thread in the order they
        /// are posted here. Clearing runs first, then each destination is added, and
        /// initializeDisplay runs last so that it sees the full list. updateProgressForm uses a
        /// blocking Invoke, so each progress step waits until the UI has applied it.
        /// </summary>
        private void loadForm()
        {
            bool discRecorderInitialized = false;
            // Computed before any recorder is created, so a running burn export in the queue keeps
            // this form from initializing a second recorder.
            bool discBurningInactive = !this.isDiscBurningActive();

            // initialize the disc recorder if needed
            setWaitCursor();
            updateProgressForm(0, "Creating volume monitor");
            // The recorder is created only when a disc or Duet feature is licensed and no burn is
            // running. Otherwise discRecorder stays null and discRecorderInitialized stays false,
            // which later hides the Disc and Duet destinations.
            if ((ActivationManager.Activation.HasFeature(Feature.ExportDisc) || ActivationManager.Activation.HasFeature(Feature.ExportDuet))
                    && discBurningInactive)
            {
                updateProgressForm(15, "Preparing disc burner");
                discRecorder = new ImapiDiscRecorder();
                // Initialize reports success as a bool. Only a true result allows the Disc and
                // Duet entries below.
                discRecorderInitialized = discRecorder.Initialize();
            }

            // populate the listview with export devices
            updateProgressForm(70, "Populating exporters");
            // Clearing is posted before any create call, so items from an earlier load cannot
            // remain alongside the new ones.
            clearDestinationListView();
            if (ActivationManager.Activation.HasFeature(Feature.ExportDicomDevice))
            { 
                createDicomDestinationListItem();
            }
            updateProgressForm(75, "Populating exporters");
            // A Disc entry needs at least one disc feature and a recorder that initialized.
            // createDiscDestinationListItem then also requires a writable drive.
            if ((ActivationManager.Activation.HasFeature(Feature.ExportDisc) ||
                ActivationManager.Activation.HasFeature(Feature.ExportPatientCD) ||
                ActivationManager.Activation.HasFeature(Feature.ExportMyBabyCD)) && discRecorderInitialized)
            {
                createDiscDestinationListItem();
            }
            updateProgressForm(80, "Populating exporters");
            if (ActivationManager.Activation.HasFeature(Feature.ExportDicomFileSystem) || ActivationManager.Activation.HasFeature(Feature.ExportJpegFileSystem))
            {
                createFileSystemDestinationListItem();
            }
            updateProgressForm(85, "Populating exporters");
            // Duet needs a disc feature, the Duet feature and an initialized recorder. The
            // recorder is needed because createDuetDestinationListItem matches the Duet drive
            // against discRecorder's writing devices.
            if ((ActivationManager.Activation.HasFeature(Feature.ExportDisc) ||
                ActivationManager.Activation.HasFeature(Feature.ExportPatientCD) ||
                ActivationManager.Activation.HasFeature(Feature.ExportMyBabyCD))
                && ActivationManager.Activation.HasFeature(Feature.ExportDuet) && discRecorderInitialized)
            {
                createDuetDestinationListItem();
            }
            updateProgressForm(90, "Populating exporters");
            // SE and Sony are gated only by features and, inside their create methods, by device
            // connection. They do not depend on discRecorderInitialized.
            if (ActivationManager.Activation.HasFeature(Feature.ExportDisc) ||
                ActivationManager.Activation.HasFeature(Feature.ExportPatientCD) ||
               ActivationManager.Activation.HasFeature(Feature.ExportMyBabyCD))
            {
                if (ActivationManager.Activation.HasFeature(Feature.ExportSe))
                {
                    createSeDestinationListItem();
                }                
            }
            updateProgressForm(92, "Poplulating exporteters");
            if (ActivationManager.Activation.HasFeature(Feature.ExportDisc) ||
                ActivationManager.Activation.HasFeature(Feature.ExportPatientCD) ||
               ActivationManager.Activation.HasFeature(Feature.ExportMyBabyCD))
            {
                if (ActivationManager.Activation.HasFeature(Feature.ExportSonyUPB))
                {
                    createSonyDestinationListItem();
                }
            }
            updateProgressForm(95, "Populating exporters");
            // This step is not feature-gated here because the method checks the file-system
            // features itself. It is also reused by the volume events.
            setRemovableDiskListViewItem();

            // The LifeImage destination appears only when the ELDETEC feature is licensed and a
            // base URL is configured. A null or empty URL hides it.
            if (ActivationManager.Activation.HasFeature(Feature.ExportEldetec) && 
                !string.IsNullOrEmpty(ConfigurationManager.AppConfig.EldetecConfig.BaseUrl))
            {
                createLifeImageDestinationListItem();
            }

            // initialize the display
            updateProgressForm(100, "Complete");
            // Posted after every create call, so on the UI thread it runs once all destination
            // items exist and can be matched against the saved configuration.
            initializeDisplay();
            setDefaultCursor();

            // add volume watcher to monitor new volumes
            m_WMIVolumnEventHandler = new WMIVolumeWatcher.WMIVolumnEventHandler(VolumeWatcher_WMIVolumnEvent);
            // Subscribed only after the lists are built, so volume events cannot rebuild the
            // removable entry during the initial load. The handler is kept in a field so that
            // Cleanup can remove the same delegate.
            ReviewerGlobal.VolumeWatcher.WMIVolumnEvent += m_WMIVolumnEventHandler;
        }

        /// <summary>
        /// Returns true when the recorder must not be created or disposed here. Without an
        /// Exporter, it scans the queue for a running DuetExporter, DiscExporter or SeExporter.
        /// With an Exporter, only a DiscExporter or DuetExporter counts. Queued items that are not
        /// running, and other exporter types, give false.
        /// </summary>
        private bool isDiscBurningActive()
        {
            // Don't allow re-decarecorder initialization if an export process is also doing the same
            // since it will cause us to crash
            // Doing a check of the export queue for any running exports
            // Don't just check the burn discs but for the exports that goes thru the ImapiDiscRecorder object.
            bool discBurningActive = false;
            if (Exporter == null)
            {
                foreach (IQueueItem item in QueueManager.Instance.Items)
                {
                    if (item.GetStatus() == QueueItemStatus.Running)
                    {
                        // This is an exact type comparison, so a subclass of these exporters would
                        // not be counted as burning.
                        if (item.GetType() == typeof(DuetExporter) ||
                            item.GetType() == typeof(DiscExporter) ||
                            item.GetType() == typeof(SeExporter))
                        {
                            discBurningActive = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (Exporter is DiscExporter || Exporter is DuetExporter)
                    discBurningActive = true;
            }

            return discBurningActive;
        }

        private void loadFormCallback(IAsyncResult ar)
        {
            // re-enable the cursor
            Cursor = Cursors.Default;

            // update the display
            updateDisplay();
        }

        /// <summary>
        /// This parameterless delegate is shared by every UI method that re-posts itself to the UI
        /// thread.
        /// </summary>
        delegate void ExportFormLoadDelegate();
        private void clearDestinationListView()
        {
            // When called from the load thread, the call is re-posted to the UI thread and this
            // call returns at once. The same pattern appears in each create method below.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.clearDestinationListView));
                return;
            }

            destinationListView.Items.Clear();
        }

        private void setDefaultCursor()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.setDefaultCursor));
                return;
            }

            Cursor = Cursors.Default;

        }

        private void setWaitCursor()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.setWaitCursor));
                return;
            }

            Cursor = Cursors.WaitCursor;
        }
        
        /// <summary>
        /// Adds the DICOM destination only when at least one configured DICOM device is a storage
        /// SCP. It builds its type items: DICOM Peer always, and Scheduled Import when that feature
        /// is licensed. Both type items use the peer icon.
        /// </summary>
        private void createDicomDestinationListItem()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.createDicomDestinationListItem));
                return;
            }
            
            bool scpNode = false;
            // OfType skips devices that are not DICOM devices. The loop stops at the first storage
            // SCP, because one is enough.
            foreach (DicomDeviceConfiguration dicomDeviceConfig in ConfigurationManager.AppConfig.Devices.OfType<DicomDeviceConfiguration>())
            {
                if (dicomDeviceConfig.IsStorageSCP)
                {
                    scpNode = true;
                    break;
                }
            }

            if (scpNode)
            {
                ListViewItem item = new ListViewItem();
                
                item.Text = "DICOM";
                item.ImageIndex = destinationDicomImageIndex;
                item.Tag = DataDestinationDevice.Dicom;
                destinationListView.Items.Add(item);

                item = new ListViewItem();
                item.Text = "DICOM Peer";
                item.ImageIndex = typeDicomPeerImageIndex;
                item.Tag = DataDestinationType.DicomPeer;
                dicomListViewItems.Add(item);

                //export contents to schduled import
                if (ActivationManager.Activation.HasFeature(Feature.ExportIrwf))
                {
                    item = new ListViewItem();
                    item.Text = "Scheduled Import";
                    item.ImageIndex = typeDicomPeerImageIndex;
                    item.Tag = DataDestinationType.ScheduledImport;
                    dicomListViewItems.Add(item);
                }                
            }
        }

        /// <summary>
        /// Adds the LifeImage destination and its single ELDETEC type item. loadForm has already
        /// checked the feature and the base URL.
        /// </summary>
        private void createLifeImageDestinationListItem()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.createLifeImageDestinationListItem));
                return;
            }

            ListViewItem item = new ListViewItem();

            item.Text = "LifeImage";
            item.ImageIndex = destinationLifeImageImageIndex;
            item.Tag = DataDestinationDevice.LifeImage;
            destinationListView.Items.Add(item);

            item = new ListViewItem();
            item.Text = "ELDETEC";
            item.ImageIndex = typeEldetecImageIndex;
            item.Tag = DataDestinationType.Eldetec;
            lifeImageListViewItems.Add(item);
        }

        /// <summary>
        /// Offers disc burning only if a writable drive exists that is not the drive being read
        /// from. Type items are then added for each licensed disc kind: DICOM DISC, Patient CD and
        /// MyBabyCD.
        /// </summary>
        private void createDiscDestinationListItem()
        {   
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.createDiscDestinationListItem));
                return;
            }

            bool burnableDrive = false;
            // discRecorder is non-null here because loadForm calls this only after Initialize
            // succeeded.
            if (discRecorder.GetNumberOfAvailableWritableDevices() > 0)
            {
                // When the source is not a disc, any writable drive will do.
                if (dataSource.SourceType != DataSourceType.Disc)
                {
                    burnableDrive = true;
                }
                else
                {
                    foreach (IDiscRecorderInfo recorderInfo in discRecorder.GetAvailableWritingDevices())
                    {
                        // The source location is treated as a drive letter. For example, Location
                        // "D" rejects a recorder whose first volume path is "D:\" and accepts one
                        // at "E:\". A single other drive is enough.
                        if (!recorderInfo.VolumePathNames[0].StartsWith(dataSource.Location + ":"))
                        {
                            burnableDrive = true;
                            break;
                        }
                    }
                }
            }

            if (burnableDrive)
            {
                ListViewItem item = new ListViewItem();

                item.Text = "DISC";
                item.ImageIndex = destinationDiscImageIndex;
                item.Tag = DataDestinationDevice.Disc;
                destinationListView.Items.Add(item);

                //add dicom cd
                if (ActivationManager.Activation.HasFeature(Feature.ExportDisc))
                {
                    item = new ListViewItem();
                    item.Text = "DICOM DISC";
                    item.ImageIndex = typeDicomDiscImageIndex;
                    item.Tag = DataDestinationType.DicomDisc;
                    discListViewItems.Add(item);
                }

                //add patient cd
                if (ActivationManager.Activation.HasFeature(Feature.ExportPatientCD))
                {
                    item = new ListViewItem();
                    item.Text = "Patient CD";
                    item.ImageIndex = typePatientCDImageIndex;
                    item.Tag = DataDestinationType.PatientCD;
                    discListViewItems.Add(item);
                }

                //add my baby CD
                if (ActivationManager.Activation.HasFeature(Feature.ExportMyBabyCD))
                {
                    item = new ListViewItem();
                    item.Text = "MyBabyCD";
                    item.ImageIndex = typeMyBabyCDImageIndex;
                    item.Tag = DataDestinationType.MyBabyCD;
                    discListViewItems.Add(item);
                }
            }
        }

        private void createFileSystemDestinationListItem()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.createFileSystemDestinationListItem));
                return;
            }

            ListViewItem item = new ListViewItem();           

            item.Text = "Folder";
            item.ImageIndex = destinationFolderImageIndex;
            item.Tag = DataDestinationDevice.Folder;
            destinationListView.Items.Add(item);

            if (ActivationManager.Activation.HasFeature(Feature.ExportDicomFileSystem))
            {
                item = new ListViewItem();
                item.Text = "DICOM Files";
                item.ImageIndex = typeDicomFilesImageIndex;
                item.Tag = DataDestinationType.DicomFiles;
                folderListViewItems.Add(item);
            }

            if (ActivationManager.Activation.HasFeature(Feature.ExportJpegFileSystem))
            {
                item = new ListViewItem();
                item.Text = "JPEG Files";
                item.ImageIndex = typeJpegFilesImageIndex;
                item.Tag = DataDestinationType.JpegFiles;
                folderListViewItems.Add(item);
            }
        }

        /// <summary>
        /// Offers the Duet destination only when the Duet device is connected, is not the source
        /// disc drive, and has a drive letter that matches one of the recorder's writing devices.
        /// Its type items follow the same disc features as the Disc destination.
        /// </summary>
        private void createDuetDestinationListItem()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.createDuetDestinationListItem));
                return;
            }
            bool burnableDrive = false;

            if (MainForm.Duet.IsConnected)
            {
                //check for burnable drive

                if (dataSource.SourceType != DataSourceType.Disc)
                {

                    burnableDrive = true;
                }
                else
                {
                    // A source disc in the Duet drive itself rules the Duet out, in the same way
                    // the source drive is excluded for plain disc burning.
                    if (dataSource.Location != MainForm.Duet.DriveLetter)
                    {
                        burnableDrive = true;
                    }
                }

                if (burnableDrive)
                {
                    // The loop leaves burnableDrive true only if some writing device's first
                    // volume path starts with the Duet drive letter plus ":". For example, "F"
                    // matches "F:\". An empty device list skips the loop and leaves the earlier
                    // true value.
                    foreach (IDiscRecorderInfo recorderInfo in discRecorder.GetAvailableWritingDevices())
                    {
                        if (recorderInfo.VolumePathNames[0].StartsWith(MainForm.Duet.DriveLetter + ":"))
                        {
                            burnableDrive = true;
                            break;
                        }
                        else
                        {
                            burnableDrive = false;
                        }
                    }
                }
                

                if (burnableDrive)
                {
                    ListViewItem item = new ListViewItem();

                    item.Text = "DUET";
                    item.ImageIndex = destinationDuetImageIndex;                    
                    item.Tag = DataDestinationDevice.Duet;
                    destinationListView.Items.Add(item);

                    if (ActivationManager.Activation.HasFeature(Feature.ExportDisc))
                    {
                        item = new ListViewItem();
                        item.Text = "DICOM DISC";
                        item.ImageIndex = typeDicomDiscImageIndex;
                        item.Tag = DataDestinationType.DicomDisc;
                        duetListViewItems.Add(item);
                    }

                    if (ActivationManager.Activation.HasFeature(Feature.ExportPatientCD))
                    {
                        item = new ListViewItem();
                        item.Text = "Patient CD";
                        item.ImageIndex = typePatientCDImageIndex;
                        item.Tag = DataDestinationType.PatientCD;
                        duetListViewItems.Add(item);
                    }

                    if (ActivationManager.Activation.HasFeature(Feature.ExportMyBabyCD))
                    {
                        item = new ListViewItem();
                        item.Text = "MyBabyCD";
                        item.ImageIndex = typeMyBabyCDImageIndex;
                        item.Tag = DataDestinationType.MyBabyCD;
                        duetListViewItems.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the SE destination only while the SE device reports that it is connected. Its DICOM
        /// DISC, Patient CD and MyBabyCD type items depend on the same disc features.
        /// </summary>
        private void createSeDestinationListItem()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.createSeDestinationListItem));
                return;
            }

            if (MainForm.Se.IsConnected)
            {
                ListViewItem item = new ListViewItem();

                item.Text = "SE";
                item.ImageIndex = destinationSeImageIndex;
                item.Tag = DataDestinationDevice.Se;
                destinationListView.Items.Add(item);

                if (ActivationManager.Activation.HasFeature(Feature.ExportDisc))
                {
                    item = new ListViewItem();
                    item.Text = "DICOM DISC";
                    item.ImageIndex = typeDicomDiscImageIndex;
                    item.Tag = DataDestinationType.DicomDisc;
                    seListViewItems.Add(item);
                }

                if (ActivationManager.Activation.HasFeature(Feature.ExportPatientCD))
                {
                    item = new ListViewItem();
                    item.Text = "Patient CD";
                    item.ImageIndex = typePatientCDImageIndex;
                    item.Tag = DataDestinationType.PatientCD;
                    seListViewItems.Add(item);
                }

                if (ActivationManager.Activation.HasFeature(Feature.ExportMyBabyCD))
                {
                    item = new ListViewItem();
                    item.Text = "MyBabyCD";
                    item.ImageIndex = typeMyBabyCDImageIndex;
                    item.Tag = DataDestinationType.MyBabyCD;
                    seListViewItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Adds the Sony UPB-C10 destination only while that device reports that it is connected.
        /// Its type items mirror those of SE and Duet.
        /// </summary>
        private void createSonyDestinationListItem()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.createSonyDestinationListItem));
                return;
            }

            if (MainForm.SonyUPB.IsConnected())
            {
                ListViewItem item = new ListViewItem();

                item.Text = "Sony UPB-C10"; //$NON-NLS$
                item.ImageIndex = destinationSonyUPBIndex;
                item.Tag = DataDestinationDevice.SonyUPB;
                destinationListView.Items.Add(item);

                if (ActivationManager.Activation.HasFeature(Feature.ExportDisc))
                {
                    item = new ListViewItem();
                    item.Text = "DICOM DISC";
                    item.ImageIndex = typeDicomDiscImageIndex;
                    item.Tag = DataDestinationType.DicomDisc;
                    sonyListViewItems.Add(item);
                }

                if (ActivationManager.Activation.HasFeature(Feature.ExportPatientCD))
                {
                    item = new ListViewItem();
                    item.Text = "Patient CD";
                    item.ImageIndex = typePatientCDImageIndex;
                    item.Tag = DataDestinationType.PatientCD;
                    sonyListViewItems.Add(item);
                }

                if (ActivationManager.Activation.HasFeature(Feature.ExportMyBabyCD))
                {
                    item = new ListViewItem();
                    item.Text = "MyBabyCD";
                    item.ImageIndex = typeMyBabyCDImageIndex;
                    item.Tag = DataDestinationType.MyBabyCD;
                    sonyListViewItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Rebuilds the Removable Disk entry from the drives present right now. It runs at load
        /// time and again on each volume insert or removal, so it first removes any existing entry
        /// to avoid duplicates.
        /// </summary>
        private void setRemovableDiskListViewItem()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.setRemovableDiskListViewItem));
                return;
            }

            // remove existing items
            removeRemovableDiskListViewItems();
            
            // Removable export writes DICOM or JPEG files, so without either file-system feature
            // the entry is left removed.
            if (ActivationManager.Activation.HasFeature(Feature.ExportDicomFileSystem) ||
                ActivationManager.Activation.HasFeature(Feature.ExportJpegFileSystem))
            {
                // check to see if there are any removable disks attached
                bool removableDiskAttached = false;
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    // Takes the drive letter from the root path. For example, "E:\" gives "E".
                    string path = drive.RootDirectory.FullName.Substring(0, 1);

                    // Letters A and B are skipped case-insensitively. The drive must be Removable
                    // and the removable-export feature must be licensed. The first drive that
                    // qualifies is enough.
                    if (String.Compare(path, "a", true, System.Threading.Thread.CurrentThread.CurrentCulture) != 0 &&
                        String.Compare(path, "b", true, System.Threading.Thread.CurrentThread.CurrentCulture) != 0 &&
                        drive.DriveType == DriveType.Removable &&
                        ActivationManager.Activation.HasFeature(Feature.ExportRemovableDicomFileSystem))
                    {
                        removableDiskAttached = true;
                        break;
                    }
                    
                }

                // if so add the destinations options to the Destination and Type ListBoxes
                if (removableDiskAttached)
                {
                    // This entry is added at the end of the destination list, after any entries
                    // created at load time.
                    ListViewItem destinationItem = new ListViewItem();
                    destinationItem.Text = "Removable Disk";
                    destinationItem.ImageIndex = destinationRemovableDriveImageIndex;
                    destinationItem.Tag = DataDestinationDevice.RemovableDisk;
                    destinationListView.Items.Add(destinationItem);

                    // The type list is rebuilt only when a disk is present. When none is present
                    // the destination entry is gone, so its type items cannot be reached.
                    removableDiskListViewItems.Clear();
                    if (ActivationManager.Activation.HasFeature(Feature.ExportDicomFileSystem))
                    {
                        ListViewItem typeItem = new ListViewItem();
                        typeItem.Text = "DICOM Files";
                        typeItem.ImageIndex = typeDicomFilesImageIndex;
                        typeItem.Tag = DataDestinationType.DicomFiles;
                        removableDiskListViewItems.Add(typeItem);
                    }

                    if (ActivationManager.Activation.HasFeature(Feature.ExportJpegFileSystem))
                    {
                        ListViewItem typeItem = new ListViewItem();
                        typeItem.Text = "JPEG Files";
                        typeItem.ImageIndex = typeJpegFilesImageIndex;
                        typeItem.Tag = DataDestinationType.JpegFiles;
                        removableDiskListViewItems.Add(typeItem);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every destination item tagged RemovableDisk. Every destination item carries a
        /// DataDestinationDevice tag, so the cast holds.
        /// </summary>
        private void removeRemovableDiskListViewItems()
        {
            // Items are collected first and removed afterwards, because removing from
            // ListView.Items inside its own foreach would invalidate the enumerator.
            ArrayList itemsToRemove = new ArrayList();
            
            foreach (ListViewItem destinationItem in destinationListView.Items)
            {
                if ((DataDestinationDevice)destinationItem.Tag == DataDestinationDevice.RemovableDisk)
                {
                    itemsToRemove.Add(destinationItem);
                }
            }
            
            foreach (ListViewItem itemToRemove in itemsToRemove)
            {
                destinationListView.Items.Remove(itemToRemove);
            }
        }

        delegate void ProgressFormUpdateDelegate(int progress, string description);
        /// <summary>
        /// Updates the load progress page that ExportForm_Load placed in the panel. The progress
        /// values run from 0 to 100 in the steps used by loadForm.
        /// </summary>
        private void updateProgressForm(int progress, string description)
        {
            if (this.InvokeRequired)
            {
                // Unlike the other marshaled methods, this call uses a blocking Invoke, so the
                // worker waits until the progress step is shown.
                this.Invoke(new ProgressFormUpdateDelegate(this.updateProgressForm), new object[] { progress, description });
                return;
            }

            formLoadProgressExportContentPage.SetProgress(progress);
            formLoadProgressExportContentPage.SetDescription(description);
            // DoEvents pumps pending messages, so the progress bar repaints and the previously
            // posted list-building calls run before the worker continues.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Restores the last saved destination and type. Setting an item's Selected fires
        /// destinationListView_SelectedIndexChanged, which fills typeListView and selects its first
        /// item. The saved type is then looked up in that freshly filled list. With MultiSelect
        /// off, selecting the saved type replaces the first one.
        /// </summary>
        private void initializeDisplay()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExportFormLoadDelegate(this.initializeDisplay));
                return;
            }

            // The saved device and type come from the user configuration that
            // ExportForm_FormClosing writes on OK.
            ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;

            // Select destination/type from config
            bool destinationSelectedFromConfig = false;
            foreach (ListViewItem item in destinationListView.Items)
            {
                if ((DataDestinationDevice)item.Tag == exportConfig.DestinationDevice)
                {
                    item.Selected = true;
                    destinationSelectedFromConfig = true;
                    break;
                }
            }

            // If the saved destination is no longer offered, for example a disconnected device,
            // the first destination is chosen instead and keeps its default first type.
            if (destinationSelectedFromConfig)
            {
                // Remember the type we saved, if applications are the same
                foreach (ListViewItem item in typeListView.Items)
                {
                    if ((DataDestinationType)item.Tag == exportConfig.DestinationType)
                    {
                        item.Selected = true;
                        break;
                    }
                }
            }
            else if (destinationListView.Items.Count > 0)
            {
                // Select the first destination
                destinationListView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Replaces the content panel with the page for the selected device and type. Runs each
        /// time the type selection changes.
        /// </summary>
        private void updateDisplay()
        {
            // The panel is cleared before the guards, so that a missing selection leaves it empty
            // rather than showing a page for an earlier choice.
            contentReviewerPanel.Controls.Clear();

            Control contentPage = null;

            // Either list can be briefly empty or unselected while a selection changes, so every
            // guard must pass before the tags are cast.
            if (destinationListView.SelectedItems.Count < 1)
                return;

            if (destinationListView.SelectedItems[0].Tag == null)
                return;

            if (typeListView.SelectedItems.Count < 1)
                return;

            if (typeListView.SelectedItems[0].Tag == null)
                return;

            DataDestinationDevice destinationDevice = (DataDestinationDevice)destinationListView.SelectedItems[0].Tag;
            DataDestinationType type = (DataDestinationType)typeListView.SelectedItems[0].Tag;

            // A device or type pair with no case here, such as an unknown type for Folder, leaves
            // contentPage null and the panel empty.
            switch (destinationDevice)
            {
                case DataDestinationDevice.Dicom:
                    if ((DataDestinationType)typeListView.SelectedItems[0].Tag == DataDestinationType.DicomPeer)
                    {
                        contentPage = new DicomPeerExportContentPage(this, studies, selectedStudies, selectedSeries, selectedInstances);
                    }
                    else if ((DataDestinationType)typeListView.SelectedItems[0].Tag == DataDestinationType.ScheduledImport)
                    {
                        contentPage = new ScheduledContainerExportContentPage(this, studies, selectedStudies, selectedSeries, selectedInstances);
                    }
                    break;

                case DataDestinationDevice.Disc:
                    // Disc pages receive dataSource and the shared discRecorder, because the burn
                    // path depends on the recorder this form initialized.
                    contentPage = new BurnDiscExportContentPage(this, studies, selectedStudies, selectedSeries, selectedInstances, type, dataSource, discRecorder);
                    break;

                case DataDestinationDevice.Duet:
                case DataDestinationDevice.Se:
                case DataDestinationDevice.SonyUPB:
                    // Duet, SE and Sony share one burn-and-print page, told apart by
                    // destinationDevice.
                    contentPage = new BurnAndPrintExportContentPage(this, studies, selectedStudies, selectedSeries, selectedInstances, destinationDevice, type, discRecorder);
                    break;

                case DataDestinationDevice.Folder:
                    if ((DataDestinationType)typeListView.SelectedItems[0].Tag == DataDestinationType.DicomFiles)
                    {
                        contentPage = new DicomFileSystemExportContentPage(this, studies, selectedStudies, selectedSeries, selectedInstances);
                    }
                    else if ((DataDestinationType)typeListView.SelectedItems[0].Tag == DataDestinationType.JpegFiles)
                    {
                        contentPage = new JpegFileSystemExportContentPage(this, studies, selectedStudies, selectedSeries, selectedInstances);
                    }
                    break;

                case DataDestinationDevice.RemovableDisk:
                    if ((DataDestinationType)typeListView.SelectedItems[0].Tag == DataDestinationType.DicomFiles)
                    {
                        contentPage = new RemovableDiskDicomExportContentPage(this, studies, selectedStudies, selectedSeries, selectedInstances);
                    }
                    else if ((DataDestinationType)typeListView.SelectedItems[0].Tag == DataDestinationType.JpegFiles)
                    {
                        contentPage = new RemovableDiskJpegExportContentPage(this, studies, selectedStudies, selectedSeries, selectedInstances);
                    }
                    break;

                case DataDestinationDevice.LifeImage:
                    if ((DataDestinationType)typeListView.SelectedItems[0].Tag == DataDestinationType.Eldetec)
                    {
                        contentPage = new EldetecExportContentPage(this, studies, selectedStudies, selectedSeries, selectedInstances);
                    }
                    break;                
            }

            if (contentPage != null)
            {
                contentPage.Dock = DockStyle.Fill;
                contentReviewerPanel.Controls.Add(contentPage);
            }
        }

        /// <summary>
        /// Shows a progress page while the destination lists are built off the UI thread. The form
        /// stays responsive while the recorder initializes and the devices are queried.
        /// </summary>
        private void ExportForm_Load(object sender, EventArgs e)
        {
            // initialize the content pane to show a progress bar while the form is loading
            formLoadProgressExportContentPage = new FormLoadProgressExportContentPage();
            formLoadProgressExportContentPage.Dock = DockStyle.Fill;
            contentReviewerPanel.Controls.Clear();
            contentReviewerPanel.Controls.Add(formLoadProgressExportContentPage);
            // Called on the UI thread, so the progress page is reset directly before the worker
            // starts.
            updateProgressForm(0, "");

            // call on a thread to asynchronously and gather the information for the form
            new Thread(loadForm) { Name = "ExportFormLoad" }.Start();
        }        

        /// <summary>
        /// Handles events from the global volume watcher. The watcher may raise them on another
        /// thread, so each branch marshals through its own method. Any event type other than
        /// Inserted or Removed throws.
        /// </summary>
        void VolumeWatcher_WMIVolumnEvent(string devicePath, WMIVolumeWatcher.DeviceEventTypes deviceEventType)
        {
            switch (deviceEventType)
            {
                case WMIVolumeWatcher.DeviceEventTypes.Inserted:
                    VolumeInserted(devicePath);
                    break;
                case WMIVolumeWatcher.DeviceEventTypes.Removed:
                    VolumeRemoved(devicePath);
                    break;
                default:
                    throw new ApplicationException("Unknown DeviceEventType");
            }
        }


        delegate void VolumeInsertedDelegate(string devicepath);
        /// <summary>
        /// Rebuilds the removable-disk entry on the UI thread when a volume appears.
        /// </summary>
        private void VolumeInserted(string devicePath)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call, so the watcher's thread is not held while the form
                // updates.
                this.BeginInvoke(new VolumeInsertedDelegate(this.VolumeInserted), new object[] { devicePath });
                return;
            }

            setRemovableDiskListViewItem();
        }

        
        delegate void VolumeRemovedDelegate(string devicepath);
        /// <summary>
        /// Rebuilds the removable-disk entry when a volume is removed. If the selected destination
        /// was the removed disk, this also selects another destination.
        /// </summary>
        private void VolumeRemoved(string devicePath)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VolumeRemovedDelegate(this.VolumeRemoved), new object[] { devicePath });
                return;
            }

            setRemovableDiskListViewItem();

            // Removing the selected Removable Disk item leaves no selection. Selecting the first
            // remaining destination refills typeListView and the content page.
            if (destinationListView.Items.Count > 0 && destinationListView.SelectedItems.Count == 0)
            {
                destinationListView.Items[0].Selected = true;
            }
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Keeps a destination selected when the user clicks empty space. The hit test uses the
        /// first item's X and the click's Y, so any click within a row selects that row. A click
        /// below the last item finds nothing and selects the last item instead.
        /// </summary>
        private void destinationListView_MouseUp(object sender, MouseEventArgs e)
        {
            if (destinationListView.Items.Count > 0)
            {
                if (destinationListView.GetItemAt(destinationListView.Items[0].Position.X, e.Y) == null)
                    destinationListView.Items[destinationListView.Items.Count - 1].Selected = true;
                else
                    destinationListView.GetItemAt(destinationListView.Items[0].Position.X, e.Y).Selected = true;
            }
        }

        /// <summary>
        /// Swaps the type list to the cached items of the selected destination and selects the
        /// first, which in turn builds the content page. A device with no case, or an empty
        /// selection, leaves the type list empty.
        /// </summary>
        private void destinationListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing detaches the cached ListViewItem objects, so they can be added back when
            // their destination is chosen again.
            typeListView.Items.Clear();

            List<ListViewItem> items = new List<ListViewItem>();
            if (destinationListView.SelectedItems.Count > 0)
            {
                DataDestinationDevice destinationDevice = (DataDestinationDevice)destinationListView.SelectedItems[0].Tag;
                switch (destinationDevice)
                {
                    case DataDestinationDevice.Dicom:
                        items = dicomListViewItems;
                        break;
                    case DataDestinationDevice.Disc:
                        items = discListViewItems;
                        break;
                    case DataDestinationDevice.Duet:
                        items = duetListViewItems;
                        break;
                    case DataDestinationDevice.Folder:
                        items = folderListViewItems;
                        break;
                    case DataDestinationDevice.RemovableDisk:
                        items = removableDiskListViewItems;
                        break;
                    case DataDestinationDevice.Se:
                        items = seListViewItems;
                        break;
                    case DataDestinationDevice.LifeImage:
                        items = lifeImageListViewItems;
                        break;
                    case DataDestinationDevice.SonyUPB:
                        items = sonyListViewItems;
                        break;
                }

                foreach (ListViewItem item in items)
                {
                    typeListView.Items.Add(item);
                }
            }

            // Selecting the first type fires typeListView_SelectedIndexChanged, which calls
            // updateDisplay.
            if (typeListView.Items.Count > 0)
            {
                typeListView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Works the same way as the destination handler, but it reacts only to the left button.
        /// </summary>
        private void typeListView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && typeListView.Items.Count > 0)
            {
                if (typeListView.GetItemAt(typeListView.Items[0].Position.X, e.Y) == null)
                    typeListView.Items[typeListView.Items.Count - 1].Selected = true;
                else
                    typeListView.GetItemAt(typeListView.Items[0].Position.X, e.Y).Selected = true;
            }
        }

        private void typeListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateDisplay();
        }

        /// <summary>
        /// Disposes the recorder unless a burn in the queue, or a burning Exporter, may still be
        /// using it. The selection is saved only when the dialog closed with OK.
        /// </summary>
        private void ExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isDiscBurningActive())
            {
                if (discRecorder != null)
                {
                    discRecorder.Dispose();
                }
            }

            // Saving errors are swallowed, so a failed configuration write does not stop the form
            // from closing.
            if (DialogResult == DialogResult.OK)
            {
                try
                {
                    ExportConfiguration exportConfig = ConfigurationManager.UserConfig.ExportConfig;
                    if (destinationListView.SelectedItems.Count > 0)
                    {
                        exportConfig.DestinationDevice = (DataDestinationDevice)destinationListView.SelectedItems[0].Tag;
                    }

                    if (typeListView.SelectedItems.Count > 0)
                    {
                        exportConfig.DestinationType = (DataDestinationType)typeListView.SelectedItems[0].Tag;
                    }

                    exportConfig.Save();
                }
                catch (Exception) { }
            }
        }        

        #endregion Event Handlers

        #region View/Location Index Constants

        /// <summary>
        /// These values are positions in destinationImageList. They must match the order of images
        /// set in the designer. For example, 3 is the Duet image and 7 is the Sony image.
        /// </summary>
        private const int destinationDicomImageIndex = 0;
        private const int destinationDiscImageIndex = 1;
        private const int destinationFolderImageIndex = 2;
        private const int destinationDuetImageIndex = 3;
        private const int destinationSeImageIndex = 4;
        private const int destinationRemovableDriveImageIndex = 5;
        private const int destinationLifeImageImageIndex = 6;
        private const int destinationSonyUPBIndex = 7;

        /// <summary>
        /// These values are positions in typeImageList, in the same order as set in the designer.
        /// The DICOM Peer index is also used for Scheduled Import.
        /// </summary>
        private const int typeDicomPeerImageIndex = 0;
        private const int typeDicomDiscImageIndex = 1;
        private const int typePatientCDImageIndex = 2;
        private const int typeMyBabyCDImageIndex = 3;
        private const int typeDicomFilesImageIndex = 4;
        private const int typeJpegFilesImageIndex = 5;
        private const int typeEldetecImageIndex = 6;

        #endregion View/Location Index Constants

        #region Private Variables

        /// <summary>
        /// The full study list and the user's selections are handed unchanged to each content page
        /// the form builds.
        /// </summary>
        List<ReviewerStudy> studies;
        List<ReviewerStudy> selectedStudies;
        List<ReviewerSeries> selectedSeries;
        List<ReviewerInstance> selectedInstances;

        /// <summary>
        /// The source of the data being exported. It is used to exclude the source disc drive from
        /// burning and is passed to disc pages.
        /// </summary>
        DataSource dataSource;

        /// <summary>
        /// This is the progress page shown during loading. updateProgressForm reaches it through
        /// this field, and updateDisplay later removes it by clearing the panel.
        /// </summary>
        FormLoadProgressExportContentPage formLoadProgressExportContentPage;

        /// <summary>
        /// These lists are filled once during load, except the removable-disk list, which the
        /// volume events rebuild.
        /// </summary>
        List<ListViewItem> dicomListViewItems;
        List<ListViewItem> discListViewItems;
        List<ListViewItem> folderListViewItems;
        List<ListViewItem> duetListViewItems;
        List<ListViewItem> seListViewItems;
        List<ListViewItem> removableDiskListViewItems;
        List<ListViewItem> lifeImageListViewItems;
        List<ListViewItem> sonyListViewItems;

        /// <summary>
        /// Holds the delegate subscribed to the global volume watcher, so Cleanup can unsubscribe
        /// exactly that instance.
        /// </summary>
        WMIVolumeWatcher.WMIVolumnEventHandler m_WMIVolumnEventHandler = null;

        /// <summary>
        /// This field is null unless loadForm created it. It is shared with the burn content pages
        /// and disposed on closing only when no burn is active.
        /// </summary>
        private IDiscRecorder discRecorder;

        #endregion Private Variables
    }

}
