/*
 * Provides a Windows Forms page that searches a directory or drive for DICOM studies and lets the
 * user view, delete, import or export them. A search runs through a DICOMDirectoryBrowser without
 * blocking the UI. doSearch checks the path, clears the result panel and calls BeginGetStudies.
 * getStudiesCallback filters the results and uses BeginInvoke to post loadStudies, updateDisplay
 * and updateButtons to the UI thread. The search path writes the fields error, errorMessage,
 * searching and totalSizeOfStudiesFound, and the display and button methods read them. Delete,
 * import and export hand work to queue items, while view builds a UserSelectionResult on a
 * background task and passes it to the parent form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Reviewer.Common;
using LorbeRio.Common.Lib.IOD.Module;
using Reviewer.Common.IO;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Reviewer.Common.Storage;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Configuration.User;
using Reviewer.DataStructure;
using Reviewer.Formatting;
using Reviewer.Importers;
using Reviewer.Queue;
using Reviewer.Controls;
using Reviewer.Localization;
using Pririren.PHI.Dicom;
using Reviewer.Common.IOD;
using Reviewer.Common.Activation;
using System.Linq;
using System.IO;
using System.Globalization;

namespace Reviewer.StudyExplorerContentPages
{
   /// <summary>
   /// Owns one DICOMDirectoryBrowser for its whole lifetime. A non-null driveInfo ties the page to
   /// one drive, which changes how exports are labelled and whether the last search path is
   /// remembered.
   /// </summary>
   public class DirectoryExplorerContentPage : UserControl
   {
       #region Private Fields
       /// <summary>
       /// Appended to the caller's key prefix to form the configuration key for the result panel's
       /// settings; for example, prefix "C" gives "C-dsrp".
       /// </summary>
       private const string         DicomSearchResultPanelKeySuffix       = "-dsrp";

       /// <summary>
       /// Set from the Success flag of the last query result. While true, updateDisplay shows
       /// errorMessage in place of any counts.
       /// </summary>
       private bool                 error;    
       private bool                 _allowDelete;
       private bool                 _allowDirectoryBrowse;
       private bool                 _allowImport;
       /// <summary>
       /// True from the moment doSearch starts a query until getStudiesCallback runs. While it is
       /// true, updateDisplay leaves the status text alone and updateButtons labels the search
       /// button Cancel.
       /// </summary>
       private bool                 searching;
       private string               errorMessage;
       private DICOMDirectoryBrowser _browser;
       private StudyExplorerForm    _parent;
       /// <summary>
       /// Null for a plain folder page. When set, a CD or removable drive keeps the last search
       /// path from being saved, and the drive type and letter also decide the export data source.
       /// </summary>
       private DriveInfo            driveInfo;
       private string               DicomSearchResultPanelKey;
       /// <summary>
       /// Reset to zero by each new search and increased by loadStudies for every study added, so
       /// it totals the size of the current result set.
       /// </summary>
       private long                 totalSizeOfStudiesFound;
       #endregion

       /// <summary>
       /// Setting this also shows or hides the directory controls. doSearch copies the text box
       /// into the browser path only while this is true; when it is false, the path must come from
       /// SetBrowserPath.
       /// </summary>
       public bool AllowDirectoryBrowse
       {
          get { return _allowDirectoryBrowse; }
          set
          {
             _allowDirectoryBrowse = value;
             setShowDirectoryBrowse( value );
          }
       }

       /// <summary>
       /// Controls visibility only; updateButtons manages whether the button is enabled.
       /// </summary>
       public bool AllowImport
       {
          get { return _allowImport; }
          set
          {
             _allowImport = value;
             setAllowImport( value );
          }
       }

       /// <summary>
       /// Hiding delete also hides the first separator, but only when the view button is hidden
       /// too.
       /// </summary>
       public bool AllowDelete
       {
          get { return _allowDelete; }
          set
          {
             _allowDelete = value;
             setAllowDelete( value );
          }
       }

       public DICOMDirectoryBrowser Browser
       {
          get { return _browser; }
       }

       /// <summary>
       /// The browser starts on the Desktop folder, and Load later replaces the text box with the
       /// saved path. DicomSearchResultPanelKey must be set here because both Load and
       /// OnHandleDestroyed use it.
       /// </summary>
       public DirectoryExplorerContentPage(StudyExplorerForm parent, string keyPrefix, DriveInfo driveInfo)
      {
         _parent = parent;
         this.driveInfo = driveInfo;

         string iniDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

         _browser = new DICOMDirectoryBrowser(iniDirectory);
         _browser.DcmDirReadMode = DicomDirReadMode.DoNotRead; // Don't use IMAGEDIR file, it can be outdated with Send/MR External App (ImagePanel) Deletes, etc.)
         _browser.DcmDirWriteMode = DicomDirWriteMode.DoNotWrite; // Don't write changed items back to IMAGEDIR file.
         _browser.SearchItemChanged += new DICOMDirectoryBrowseSearchItemChanged( _browser_SearchItemChanged );

         errorMessage = string.Empty;

         DicomSearchResultPanelKey = keyPrefix + DicomSearchResultPanelKeySuffix;

         InitializeComponent();
      }

      /// <summary>
      /// Calls doSearch, which starts a search when the browser is idle and cancels the search when
      /// one is already running.
      /// </summary>
      public void UpdatePage()
      {
         this.doSearch();
      }

      /// <summary>
      /// Sets the browser path directly. While AllowDirectoryBrowse is true, the next doSearch
      /// overwrites it with the text box contents.
      /// </summary>
      public void SetBrowserPath(string path)
      {
         _browser.Path = path;
      }

      public void SetDisplayTextPath( string path )
      {
         directoryTextBox.Text = path;
      }

      /// <summary>
      /// checkForXDM needs both this folder and the index file under the browser path before the
      /// XDM button is enabled or the index is opened.
      /// </summary>
      private const string XdmDirectory = "IHE_XDM";
      private const string XdmIndex = "INDEX.HTM";

      /// <summary>
      /// Saves the panel layout under this page's key before the handle is released, so a later
      /// page built with the same key prefix restores it in Load.
      /// </summary>
      protected override void OnHandleDestroyed(EventArgs e)
      {
         DicomSearchResultPanelSettings search_settings = mainDicomSearchResultPanel.GetSettings();
         ConfigurationManager.SaveObject(DicomSearchResultPanelKey, search_settings);

         base.OnHandleDestroyed( e );
      }

      /// <summary>
      /// Completion callback for the delete started in doDelete, which passes the deleter as
      /// AsyncState. It acts only when the deleter reports Complete and the control has been
      /// created. It posts three calls to the UI thread in this order: remove each deleted study,
      /// refresh the status text, then refresh the buttons. The counts therefore reflect the panel
      /// after the removals.
      /// </summary>
      private void deleteCallback( IAsyncResult ar )
      {
         if(ar.AsyncState is StudyDeleter)
         {
            StudyDeleter deleteOp = ar.AsyncState as StudyDeleter;
            if(deleteOp.GetStatus() == QueueItemStatus.Complete)
            {
               if( this.Created )
               {
                  this.BeginInvoke( new MethodInvoker( () =>
                  {
                     foreach(ReviewerStudy study in deleteOp.Studies)
                     {
                        mainDicomSearchResultPanel.RemoveStudy( study );
                     }
                  } ) );
                  MethodInvoker updateDelegate = new MethodInvoker( this.updateDisplay );
                  this.BeginInvoke( updateDelegate );

                  MethodInvoker buttonsDelegate = new MethodInvoker( this.updateButtons );
                  this.BeginInvoke( buttonsDelegate );
               }
            }
         }         
      }

      private delegate void loadStudiesDelegate(List<ReviewerStudy> studies);

      /// <summary>
      /// Completion callback for BeginGetStudies. It clears searching first, so the posted
      /// updateDisplay reports a finished search. On success, loadStudies is posted before
      /// updateDisplay, so the count and the size total already include the new studies. On
      /// failure, only the error fields change and the display shows errorMessage.
      /// </summary>
      private void getStudiesCallback( IAsyncResult ar )
      {
         List<ReviewerStudy> studies = new List<ReviewerStudy>();

         searching = false;

         ReviewerQueryResult result = Browser.EndGetStudies( ar );

         error = !result.Success;
         errorMessage = result.ErrorMessage;
         if(result.Success)
         {
            foreach(ReviewerStudy study in result.Studies)
            {
               // Show only the studies that are specified in the command line
               if( ActivationManager.Activation.HasFeature( Feature.VertexLaunched ) )
               {
                  // A study is kept only when its first StudyInstanceUID value equals one of the
                  // command-line UIDs; if that list is empty, no study is kept.
                  if( AppInfo.CommandLineVertexStudyUIDs.Any( uid => uid == study.StudyInstanceUID[0] ) )
                  {
                     studies.Add( study );
                  }
               }
               else
               {
                  studies.Add( study );
               }
            }

            loadStudiesDelegate d = new loadStudiesDelegate( this.loadStudies );
            this.BeginInvoke( d, new object[] {studies} );

            MethodInvoker updateDelegate = new MethodInvoker( this.updateDisplay );
            this.BeginInvoke( updateDelegate );

            MethodInvoker buttonsDelegate = new MethodInvoker( this.updateButtons );
            this.BeginInvoke( buttonsDelegate );
         }
         else
         {
            MethodInvoker updateDelegate = new MethodInvoker( this.updateDisplay );
            this.BeginInvoke( updateDelegate );

            MethodInvoker buttonsDelegate = new MethodInvoker( this.updateButtons );
            this.BeginInvoke( buttonsDelegate );
         }
      }

      private delegate void UpdateSearchItemDelegate(string item);
      
      /// <summary>
      /// Raised by the browser while it scans. It posts the item text to updateSearchItem with
      /// BeginInvoke, so the scan does not wait for the label to repaint.
      /// </summary>
      private void _browser_SearchItemChanged(string searchItem)
      {
         object[] args = new object[1];
         args[0] = searchItem;
         UpdateSearchItemDelegate del = new UpdateSearchItemDelegate( this.updateSearchItem );
         BeginInvoke( del, args );
      }

      private void importButton_Click(object sender, EventArgs e)
      {
         doImport();
      }

      /// <summary>
      /// The dialog starts at the typed path only if that directory exists. The chosen folder is
      /// only written to the text box; no search starts until the user asks for one.
      /// </summary>
      private void browseButton_Click(object sender, EventArgs e)
      {
         if( Directory.Exists( directoryTextBox.Text ) )
         {
            folderBrowserDialog.SelectedPath = directoryTextBox.Text;
         }

         if(folderBrowserDialog.ShowDialog() == DialogResult.OK)
         {
            directoryTextBox.Text = folderBrowserDialog.SelectedPath;
         }
      }

      /// <summary>
      /// The export button is hidden only when every one of these activation checks returns false;
      /// any single feature shows it. The method then restores the panel settings saved under this
      /// page's key. It fills the text box with the last search path if that path is non-empty and
      /// still exists, and otherwise with the Desktop.
      /// </summary>
      private void DirectoryExplorerContentPage_Load(object sender, EventArgs e)
      {
         if( !ActivationManager.Activation.HasFeature( Feature.Unavailable)    &&
             !ActivationManager.Activation.HasFeature( Feature.Unavailable     )     &&
             !ActivationManager.Activation.HasFeature( Feature.Unavailable )     &&
             !ActivationManager.Activation.HasFeature( Feature.Unavailable  )     &&
             !ActivationManager.Activation.HasFeature( Feature.Unavailable     )     &&
             !ActivationManager.Activation.HasFeature( Feature.Unavailable  ) &&
             !ActivationManager.Activation.HasFeature( Feature.Unavailable     )     &&
             !ActivationManager.Activation.HasFeature( Feature.Unavailable     )     &&
             !ActivationManager.Activation.HasFeature( Feature.Unavailable )  &&
             
             !ActivationManager.Activation.HasFeature( Feature.Unavailable )  &&
             !ActivationManager.Activation.HasFeature( Feature.Unavailable ) &&
             !ActivationManager.Activation.HasFeature( Feature.Unavailable ) )
             
         {
            exportReviewerToolStripButton.Visible = false;
         }
         else
         {
            exportReviewerToolStripButton.Visible = true;
         }

         DicomSearchResultPanelSettings s = ConfigurationManager.GetObject( DicomSearchResultPanelKey, typeof( DicomSearchResultPanelSettings ) ) as DicomSearchResultPanelSettings;
         if(s != null)
         {
            mainDicomSearchResultPanel.ApplySettings( s );
         }
         string iniDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Desktop);

         if((ConfigurationManager.UserConfig.StudyExplorerConfig.DirectoryBrowser.LastSearchPath.Length > 0) &&
            Directory.Exists(ConfigurationManager.UserConfig.StudyExplorerConfig.DirectoryBrowser.LastSearchPath))
         {
            iniDirectory = ConfigurationManager.UserConfig.StudyExplorerConfig.DirectoryBrowser.LastSearchPath;
         }

         directoryTextBox.Text = iniDirectory;
         updateButtons();
      }

      /// <summary>
      /// Opens the viewer only when the DicomView feature is active and the clicked row is a
      /// displayable series. The view itself is built from the current selection.
      /// </summary>
      private void mainDicomSearchResultPanel_SeriesListView_MouseDoubleClick(object sender, MouseEventArgs e)
      {
         if( ActivationManager.Activation.HasFeature( Feature.DicomView ) )
         {
            ReviewerSeries series = mainDicomSearchResultPanel.GetSeriesAt( e.X, e.Y );

            if(series == null) return;

            if(series.IsDisplayable() == true)
            {
               doView( false );
            }
         }
      }

      private void mainDicomSearchResultPanel_SeriesListView_SelectedIndexChanged(object sender, EventArgs e)
      {
         updateSeriesSelections();
      }

      /// <summary>
      /// Passes forceStudyView so the selected studies are shown whole, even when series are also
      /// selected.
      /// </summary>
      private void mainDicomSearchResultPanel_StudyListView_MouseDoubleClick(object sender, MouseEventArgs e)
      {
         if( ActivationManager.Activation.HasFeature( Feature.DicomView ) )
         {
            if (mainDicomSearchResultPanel.GetStudyAt(e.X, e.Y) == null)
            {
               return;
            }

            doView( true );
         }
      }

      private void mainDicomSearchResultPanel_StudyListView_SelectedIndexChanged(object sender, EventArgs e)
      {
         updateStudySelections();
      }

      private void searchReviewerToolStripButton_Click(object sender, EventArgs e)
      {
         doSearch();
      }

      private void viewReviewerToolStripButton_Click(object sender, EventArgs e)
      {
         doView( false );
      }

      private void deleteReviewerToolStripButton_Click(object sender, EventArgs e)
      {
         doDelete();
      }

      private void importReviewerToolStripButton_Click(object sender, EventArgs e)
      {
         doImport();
      }

      private void exportReviewerToolStripButton_Click(object sender, EventArgs e)
      {
         doExport();
      }

      private void studyListView_StudyAdded()
      {
         exportReviewerToolStripButton.Enabled = true;
      }

      /// <summary>
      /// Opens the XDM index page from the browser path with the shell's default handler, but only
      /// when both the index file and the IHE_XDM folder are present.
      /// </summary>
      private void xdmReviewerToolStripButton_Click( object sender, EventArgs e )
      {
         if (checkForXDM())
         {
            Process.Start(System.IO.Path.Combine(_browser.Path, XdmIndex));
         }
      }

      /// <summary>
      /// Pressing Enter in the directory box acts like the search button, which starts or cancels a
      /// search.
      /// </summary>
      private void queryKeyPressEvent(object sender, KeyPressEventArgs e)
      {
         if(e.KeyChar == '\r')
         {
            this.searchReviewerToolStripButton_Click(sender, e);
         }
      }

      #region Helper Methods
      /// <summary>
      /// Does nothing when no study is selected. If the user config asks for confirmation, one or
      /// several studies get different prompt strings, and Cancel aborts. The deleter runs
      /// asynchronously with itself as AsyncState, which deleteCallback uses to recover it. A modal
      /// progress form for the same deleter is then shown.
      /// </summary>
      private void doDelete()
      {            
         DialogResult dr;
         AsyncCallback cb;
         List<ReviewerStudy> selected = mainDicomSearchResultPanel.GetSelectedStudies();

         if (selected.Count < 1)
         {
            return;
         }

         if(ConfigurationManager.UserConfig.DisplayConfig.ShowDeleteConfirmation)
         {
            if(selected.Count == 1)
            {
               dr = System.Windows.Forms.MessageBox.Show(this, LocalizationHelper.GetString("ReallyDeleteSelectedStudy", new object[] {selected.Count}), LocalizationHelper.GetString("ConfirmDelete"), System.Windows.Forms.MessageBoxButtons.OKCancel);
            }
            else
            {
               dr = System.Windows.Forms.MessageBox.Show(this, LocalizationHelper.GetString("ReallyDelete0Studies", new object[] {selected.Count}), LocalizationHelper.GetString("ConfirmDelete"), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
            }

            if(dr == DialogResult.Cancel) return;
         }

         // Copies the selection into a new list so the deleter does not hold the list the panel
         // returned.
         List<ReviewerStudy> studies = new List<ReviewerStudy>();

         foreach(ReviewerStudy study in selected)
         {
            studies.Add( study );
         }

         StudyDeleter op = new StudyDeleter( studies );

         cb = new AsyncCallback( this.deleteCallback );
         new QueueItemRunDelegate( op.Run ).BeginInvoke( cb, op );

         using( QueueItemForm f = new QueueItemForm( op, QueueItemFormType.Generic, true ) )
         {
            f.ShowDialog(this);
         }
      }

      /// <summary>
      /// Export needs at least one study in the panel, not a selection. All studies, the selected
      /// studies and the selected series are all passed to the export form.
      /// </summary>
      private void doExport()
      {
         List<ReviewerStudy> studies = new List<ReviewerStudy>();

         foreach (ReviewerStudy study in mainDicomSearchResultPanel.GetStudies())
         {
            studies.Add(study);
         }

         if (studies.Count < 1)
         {
            return;
         }

         List<ReviewerStudy> sm = new List<ReviewerStudy>();

         foreach(ReviewerStudy study in mainDicomSearchResultPanel.GetSelectedStudies())
         {
            sm.Add( study );
         }

         List<ReviewerSeries> se = new List<ReviewerSeries>();

         foreach(ReviewerSeries series in mainDicomSearchResultPanel.GetSelectedSeries())
         {
            se.Add( series );
         }

         DataSource ds = new DataSource();
         ds.SourceType = DataSourceType.Directory;
         ds.Location = string.Empty;
         // Builds the data source label. A plain folder page gives Directory with an empty
         // location. A drive page gives its type and the root with colon and backslash removed;
         // for example, root "E:\" gives location "E".
         if(driveInfo != null)
         {
            // Fixed and other drive types keep the Directory type but still get a drive-letter
            // location.
            if(driveInfo.DriveType == DriveType.CDRom) ds.SourceType = DataSourceType.CDRom;
            else if(driveInfo.DriveType == DriveType.Removable) ds.SourceType = DataSourceType.RemovableDrive;

            ds.Location = driveInfo.RootDirectory.ToString().Replace(":", "").Replace("\\", "");
         }

         // The exporter is queued only when the dialog returns OK and has produced an exporter.
         // Its progress form is shown only when the user config enables export confirmation.
         using (ExportForm f = new ExportForm(studies, sm, se, new List<ReviewerInstance>(), ds))
         {
            f.ShowDialog(this);

            if (f.DialogResult != DialogResult.OK)
            {
               return;
            }

            if ( f.Exporter == null)
            {
               return;
            }

            if ( f.Exporter == null)
            {
               return;
            }
            QueueManager.Instance.Items.Add(f.Exporter);

            if(ConfigurationManager.UserConfig.DisplayConfig.ShowExportConfirmation)
            {
               using( QueueItemForm q = new QueueItemForm( f.Exporter, QueueItemFormType.Export ) )
               {
                  q.ShowDialog(this);
               }
            }
         }
      }

      /// <summary>
      /// Queues a StudyImporter that targets the local data store for the selected studies; with no
      /// selection nothing happens. The progress form appears only when import confirmation is
      /// enabled.
      /// </summary>
      private void doImport()
      {
         StudyImporter imp;
         List<ReviewerStudy> studies = new List<ReviewerStudy>();

         foreach(ReviewerStudy study in mainDicomSearchResultPanel.GetSelectedStudies())
         {
            studies.Add( study );
         }

         if(studies.Count < 1) return;

         imp = new StudyImporter(studies, StorageManager.LocalDataStore);
         QueueManager.Instance.Items.Add(imp);

         if(ConfigurationManager.UserConfig.DisplayConfig.ShowImportConfirmation)
         {
            using( QueueItemForm f = new QueueItemForm( imp, QueueItemFormType.Import ) )
            {
               f.ShowDialog(this);
            }
         }
      }		

      /// <summary>
      /// Acts as both start and cancel. In the Idle state it validates the path and starts a query.
      /// In the GettingStudies state it cancels the running query. Any other state does nothing.
      /// </summary>
      private void doSearch()
      {
         try
         {
            if( AllowDirectoryBrowse )
            {
               _browser.Path = directoryTextBox.Text;
            }

            switch(_browser.State)
            {
               case DICOMDirectoryBrowser.DicomDirectoryBrowserState.Idle:
                  {
                     // An empty path is reported before the existence check, so each case gets its
                     // own message.
                     if(_browser.Path.Length < 1)
                     {
                        System.Windows.Forms.MessageBox.Show(this, LocalizationHelper.GetString("PleaseEnterDirectory"), LocalizationHelper.GetString("EnterDirectory"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                        return;
                     }

                     if(!Directory.Exists(_browser.Path))
                     {
                        System.Windows.Forms.MessageBox.Show(this, LocalizationHelper.GetString("DirectoryDoesNotExist"), LocalizationHelper.GetString("EnterDirectory"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                        return;
                     }

                     // The path is saved as the last search path only for plain folders and fixed
                     // drives; CD and removable drives never overwrite it, so Load will not later
                     // restore a path on such media.
                     if( ( driveInfo == null                                        )  || 
                         ( driveInfo != null && ( driveInfo.DriveType != DriveType.CDRom          ) && 
                                                ( driveInfo.DriveType != DriveType.Removable      )) )                        
                     {
                        UserConfiguration config = ConfigurationManager.UserConfig;
                        config.StudyExplorerConfig.DirectoryBrowser.LastSearchPath = _browser.Path;
                        config.Save();
                     }

                     // Resets the shared search state and shows "Searching" before the query
                     // starts. updateDisplay and updateButtons run once here, so the button reads
                     // Cancel while the query is in flight.
                     mainDicomSearchResultPanel.Clear();
                     totalSizeOfStudiesFound = 0;
                     error = false;
                     errorMessage = string.Empty;
                     searching = true;
                     mainDicomSearchResultPanel.StudyEmptyMessage = LocalizationHelper.GetString("Searching");
                     countToolStripStatusLabel.Text = string.Empty;
                     updateDisplay();
                     updateButtons();

                     _browser.BeginGetStudies( new AsyncCallback( getStudiesCallback ), null );
                  }
                  break;

               case DICOMDirectoryBrowser.DicomDirectoryBrowserState.GettingStudies:
                  {
                     _browser.Cancel();
                  }
                  break;
            }
         }
         catch(Exception error)
         {
            // Exceptions from setting the path, the checks or starting the query are traced and
            // shown in a message box.
            ApplicationTracer.WriteFormatted( TraceLevel.Error, error );
            System.Windows.Forms.MessageBox.Show( error.Message, LocalizationHelper.GetString( "ErrorLoadingStudy" ), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
         }
      }

      /// <summary>
      /// Builds the selection to hand to the parent form. It uses series mode when any series is
      /// selected and forceStudyView is false, and study mode otherwise. A confirmation appears
      /// only for more than one selected study when the user config enables it. The result is
      /// filled on a pool task, and a continuation on the UI thread delivers it.
      /// </summary>
      private void doView( bool forceStudyView )
      {
         var result = new UserSelectionResult();
         var selectedStudies = mainDicomSearchResultPanel.GetSelectedStudies();
         var selectedSeries = mainDicomSearchResultPanel.GetSelectedSeries();

         if( selectedStudies.Count > 1 &&  ConfigurationManager.UserConfig.DisplayConfig.ShowViewConfirmation)
         {
            if( MessageBox.Show( this, LocalizationHelper.GetString( "View0Studies", new object[] { selectedStudies.Count }), LocalizationHelper.GetString( "MultipleStudies"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question ) == DialogResult.Cancel )
            {
               return;
            }
         }

         // Shared between the progress thread and the continuation: isDone stops a late window
         // from opening, and window lets the continuation close one that did open.
         ProgressWindow window = null;
         bool isDone = false;

         // Waits three seconds and then shows the progress window only if the work is still
         // running. Dispatcher.Run keeps that window's message loop alive on this thread until the
         // thread is aborted.
         var thread = new Thread( new ThreadStart( () =>
            {
               Thread.Sleep( TimeSpan.FromSeconds( 3.0 ) );
               if( !isDone )
               {
                  window = new ProgressWindow() { };
                  window.Show();
                  System.Windows.Threading.Dispatcher.Run();
               }
            } ) );
         thread.Name = "Progress Thread";
         // WPF windows need a single-threaded apartment, so the apartment state is set before
         // Start.
         thread.SetApartmentState( ApartmentState.STA );

         Task.Factory.StartNew( () =>
            {
               if(
                   ( selectedSeries.Count > 0 )  && 
                   ( !forceStudyView         )
                 )
               {
                  // The provider is chosen from the first selected study. With a provider, each
                  // selected series is fetched by its first SeriesInstanceUID and added to a
                  // temporary study. That study is converted once, and its series fill the series
                  // collection.
                  IDicomPhiProvider provider = ProviderRegistry.Instance.GetProvider( selectedStudies[ 0 ] );
                  if( provider != null )
                  {
                        var seriesList = selectedSeries.Select( ( ReviewerSeries series ) => { return provider.RetrieveSeries(
                                 series.SeriesInstanceUID[0] ); } );
                     var tempQueryStudy = new Pririren.PHI.Dicom.Study();
                     foreach( var tempSeries in seriesList )
                     {
                        tempQueryStudy.Series.Add( tempSeries );
                     }

                     result.SelectedStudy = DicomPhiConverter.Convert( tempQueryStudy );
                     result.SeriesCollection.AddRange( result.SelectedStudy.Series );
                  }
                  else
                  {
                     // Without a provider, each series must be displayable. At the first one that
                     // is not, the method shows a message on the UI thread, clears the selection
                     // and returns. The task still completes normally, so the continuation passes
                     // the result to the parent with any series added so far.
                     foreach( ReviewerSeries series in selectedSeries )
                     {
                        if( series.IsDisplayable() == true )
                        {
                           result.SeriesCollection.Add( series );
                        }
                        else
                        {
                           this.Invoke( new MethodInvoker( () =>
                           {
                              System.Windows.Forms.MessageBox.Show( this, LocalizationHelper.GetString( "UnviewableSeriesMsg" ), LocalizationHelper.GetString( "UnviewableSeriesCaption" ), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information );
                           } ) );
                           selectedSeries.Clear();
                           return;
                        }
                     }

                     // Builds a copy of the first selected study whose series list holds only the
                     // selected series.
                     ReviewerStudy tempStudy = selectedStudies[ 0 ].Copy() as ReviewerStudy;
                     tempStudy.Series.Clear();
                     tempStudy.Series.AddRange( selectedSeries );
                     if(selectedStudies.Count > 0)
                     {
                        result.SelectedStudy = tempStudy;
                     }
                  }
               }
               else
               {
            
                  // Study mode: one study becomes SelectedStudy, and several go into
                  // StudyCollection, each converted through the provider when one exists. With no
                  // selected study, the result stays empty.
                  if( selectedStudies.Count == 1 )
                  {
                     IDicomPhiProvider provider = null;

                     if( ( provider = ProviderRegistry.Instance.GetProvider( selectedStudies[ 0 ] ) ) != null )
                     {
                        var dicomStudy = provider.RetrieveStudy( selectedStudies[ 0 ].StudyInstanceUID[ 0 ] );
                        result.SelectedStudy = DicomPhiConverter.Convert( dicomStudy );
                     }
                     else
                     {

                        result.SelectedStudy = selectedStudies[0];
                     }
                  }
                  else if ( selectedStudies.Count > 1 )
                  {
                     IDicomPhiProvider provider = null;

                     if( ( provider = ProviderRegistry.Instance.GetProvider( selectedStudies[ 0 ] ) ) != null )
                     {
                        foreach( var study in selectedStudies )
                        {
                           var dicomStudy = provider.RetrieveStudy( study.StudyInstanceUID[ 0 ] );

                           result.StudyCollection.Add( DicomPhiConverter.Convert( dicomStudy ) );
                        }
                     }
                     else
                     {
                        foreach( var study in selectedStudies )
                        {
                           result.StudyCollection.Add( study );
                        }
                     }
                  }
               }
            } ).ContinueWith( ( taskResult ) =>
               {
                  // Runs on the UI thread because of the scheduler argument. It marks the work
                  // done, closes any progress window through that window's own dispatcher, and
                  // stops the progress thread. It then delivers the result, or traces the
                  // exception if the task faulted.
                  isDone = true;
                  if( window != null )
                  {
                     window.Dispatcher.Invoke( System.Windows.Threading.DispatcherPriority.Normal, new Action( () =>
                     {
                        window.Close();
                     } ) );
                  }

                  if( thread != null && thread.IsAlive )
                  {
                     thread.Abort();
                  }

                  if( !taskResult.IsFaulted )
                  {
                     _parent.SetSelectionResult( result );
                  }
                  else
                  {
                     ApplicationTracer.WriteFormatted( TraceLevel.Error, taskResult.Exception );
                  }
               }, TaskScheduler.FromCurrentSynchronizationContext() );

         // Started after the task is scheduled. If the task finishes within the three-second
         // sleep, isDone is already true and no window is created.
         thread.Start();
      }
      
      /// <summary>
      /// Posted to the UI thread by getStudiesCallback. It adds each study to the panel and adds
      /// its size to totalSizeOfStudiesFound.
      /// </summary>
      private void loadStudies(List<ReviewerStudy> studies)
      {
         foreach(ReviewerStudy study in studies)
         {
            mainDicomSearchResultPanel.AddStudy( study );

            totalSizeOfStudiesFound += study.GetSize();
         }
      }

      /// <summary>
      /// An error takes priority and shows errorMessage in both the status bar and the empty study
      /// list. While searching, nothing changes. After a search, zero studies shows the no-results
      /// message. Otherwise the count label reads, for example, "3 Studies (…)" with the total size
      /// formatted by FormatBytes, and "1 Study" for a single result.
      /// </summary>
      private void updateDisplay()
      {
         if(error)
         {
            statusToolStripStatusLabel.Text = errorMessage;
            mainDicomSearchResultPanel.StudyEmptyMessage = errorMessage;

            return;
         }

         List<ReviewerStudy> studies = mainDicomSearchResultPanel.GetStudies();

         if(!searching)
         {
            if(studies.Count == 0)
            {
               statusToolStripStatusLabel.Text = LocalizationHelper.GetString("SearchCompletNoResults");
               mainDicomSearchResultPanel.StudyEmptyMessage = LocalizationHelper.GetString("SearchCompletNoResults");
               countToolStripStatusLabel.Text = string.Empty;
            }
            else
            {
               statusToolStripStatusLabel.Text = LocalizationHelper.GetString("SearchComplete");
               mainDicomSearchResultPanel.StudyEmptyMessage = string.Empty;

               if(studies.Count == 1)
               {
                  countToolStripStatusLabel.Text = string.Format("{0} {1}", studies.Count, LocalizationHelper.GetString("Study"));
               }
               else
               {
                  countToolStripStatusLabel.Text = string.Format("{0} {1}", studies.Count, LocalizationHelper.GetString("Studies"));
               }

               countToolStripStatusLabel.Text += " (";
               countToolStripStatusLabel.Text += StringHelper.FormatBytes(totalSizeOfStudiesFound);
               countToolStripStatusLabel.Text += ")";
            }
         }
      }

      /// <summary>
      /// Summarises the selected studies, or every study when none is selected, as a count and a
      /// summed size; an empty panel clears the label. It also sets each study's Reports to its
      /// displayable structured reports before refreshing the buttons.
      /// </summary>
      private void updateStudySelections()
      {
         long size = 0;
         List<ReviewerStudy> studies = mainDicomSearchResultPanel.GetSelectedStudies();
         if(studies.Count == 0)
         {
            studies = mainDicomSearchResultPanel.GetStudies();
         }
         if(studies.Count > 0)
         {
            foreach(ReviewerStudy study in studies)
            {
               size += study.GetSize();
               study.Reports = study.GetDisplayableStructuredReports();
            }

            countToolStripStatusLabel.Text = studies.Count.ToString(CultureInfo.CurrentCulture);
            countToolStripStatusLabel.Text += " ";
            if(studies.Count == 1)
            {
               countToolStripStatusLabel.Text += LocalizationHelper.GetString("Study");
            }
            else
            {
               countToolStripStatusLabel.Text += LocalizationHelper.GetString("Studies");
            }

            countToolStripStatusLabel.Text += " (";
            countToolStripStatusLabel.Text += StringHelper.FormatBytes(size);
            countToolStripStatusLabel.Text += ")";
         }
         else
         {
            countToolStripStatusLabel.Text = string.Empty;
         }

         updateButtons();
      }

      /// <summary>
      /// Summarises the selected series, or every series when none is selected, for example "4
      /// Series (…)". When the panel lists no series at all, it falls back to the study summary.
      /// </summary>
      private void updateSeriesSelections()
      {
         long size = 0;
         List<ReviewerSeries> series = mainDicomSearchResultPanel.GetSelectedSeries();
         if(series.Count == 0)
         {
            series = mainDicomSearchResultPanel.GetSeries();
         }
         if(series.Count > 0)
         {
            foreach(ReviewerSeries s in series)
            {
               size += s.GetSize();
            }

            countToolStripStatusLabel.Text = series.Count.ToString(CultureInfo.CurrentCulture);
            countToolStripStatusLabel.Text += " ";
            countToolStripStatusLabel.Text += LocalizationHelper.GetString("Series");

            countToolStripStatusLabel.Text += " (";
            countToolStripStatusLabel.Text += StringHelper.FormatBytes(size);
            countToolStripStatusLabel.Text += ")";
         }
         else
         {
            updateStudySelections();
         }

         updateButtons();
      }

      /// <summary>
      /// Estimates how many characters fit by dividing the label width by the font size rounded up,
      /// then subtracting the prefix length, with a minimum of 1. A longer item keeps half that
      /// many characters from each end around "...". For example, width 300 and font 9 give 33, and
      /// a 10-character prefix leaves 23. A 40-character path then becomes its first 11 characters,
      /// "...", and its last 11.
      /// </summary>
      private void updateSearchItem(string item)
      {
         string newText = LocalizationHelper.GetString("Searching");
         string itemText;
         int usableWidth;

         newText += " ";
         usableWidth = (int)statusToolStripStatusLabel.Width / (int)Math.Ceiling( (double)statusToolStripStatusLabel.Font.Size );
         usableWidth -= newText.Length;
         if(usableWidth <= 1)
         {
            usableWidth = 1;
         }

         if(item.Length > usableWidth)
         {
            itemText = item.Substring(0, usableWidth/2);
            itemText += "...";
            itemText += item.Substring(item.Length - (usableWidth/2), usableWidth/2);
         }
         else
         {
            itemText = item;
         }


         newText += itemText;

         statusToolStripStatusLabel.Text = newText;
      }
      #endregion
      #region Helper Methods
      private void setAllowImport(bool value)
      {
         importReviewerToolStripButton.Visible = value;
      }

      /// <summary>
      /// When delete is hidden, the first separator stays visible as long as the view button is
      /// visible.
      /// </summary>
      private void setAllowDelete(bool value)
      {
         if (value == true)
         {
            deleteReviewerToolStripButton.Visible = true;
            studyReviewerToolStripSeperator1.Visible = true;
         }
         else
         {
            deleteReviewerToolStripButton.Visible = false;
            if (viewReviewerToolStripButton.Visible == false)
               studyReviewerToolStripSeperator1.Visible = false;
         }
      }

      /// <summary>
      /// Shows or hides the directory label, text box and browse button together with the search
      /// options panel.
      /// </summary>
      private void setShowDirectoryBrowse(bool value)
      {
         directoryLabel.Visible = value;
         directoryTextBox.Visible = value;
         browseButton.Visible = value;

         searchOptionsCollapsiblePanel.Visible = value;
      }

      /// <summary>
      /// Export is enabled whenever the panel holds studies. Delete, import and view are enabled
      /// once a study is selected, and they are disabled only when the panel has no studies. The
      /// XDM button follows checkForXDM, and the search button's text follows searching.
      /// </summary>
      private void updateButtons()
      {
         // set import, export, and delete buttons based on selected studies
         if (mainDicomSearchResultPanel.GetStudies().Count > 0)
         {
            exportReviewerToolStripButton.Enabled = true;
            if (mainDicomSearchResultPanel.GetSelectedStudies().Count > 0)
            {
               deleteReviewerToolStripButton.Enabled = true;
               importReviewerToolStripButton.Enabled = true;
               viewReviewerToolStripButton.Enabled = true;
            }
         }
         else
         {
            viewReviewerToolStripButton.Enabled = false;
            exportReviewerToolStripButton.Enabled = false;
            importReviewerToolStripButton.Enabled = false;
            deleteReviewerToolStripButton.Enabled = false;            
         }

         // check for xdm
         xdmReviewerToolStripButton.Enabled = checkForXDM();

         // set the text of the searching button
         if (searching)
         {
            searchReviewerToolStripButton.Text = LocalizationHelper.GetString("Cancel");
         }
         else
         {
            searchReviewerToolStripButton.Text = LocalizationHelper.GetString("Search");
         }
      }

      /// <summary>
      /// True only when both the index file and the IHE_XDM folder exist directly under the browser
      /// path.
      /// </summary>
      private bool checkForXDM()
      {
         return (File.Exists(Path.Combine(_browser.Path, XdmIndex)) && Directory.Exists(Path.Combine(_browser.Path, XdmDirectory)));
      }
      #endregion

      #region Component Designer generated code
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
      private System.Windows.Forms.StatusStrip statusStrip1;
      private System.Windows.Forms.ToolStripStatusLabel statusToolStripStatusLabel;
      private System.Windows.Forms.ToolStripStatusLabel countToolStripStatusLabel;
      private System.Windows.Forms.Button browseButton;
      private System.Windows.Forms.Label directoryLabel;
      private System.Windows.Forms.TextBox directoryTextBox;
      private Reviewer.Controls.ReviewerToolStrip studyReviewerToolStrip;
      private Reviewer.Controls.ReviewerToolStripButton searchReviewerToolStripButton;
      private Reviewer.Controls.ReviewerToolStripSeperator studyReviewerToolStripSeperator1;
      private Reviewer.Controls.ReviewerToolStripButton viewReviewerToolStripButton;
      private Reviewer.Controls.ReviewerToolStripButton deleteReviewerToolStripButton;
      private Reviewer.Controls.ReviewerToolStripSeperator studyReviewerToolStripSeperator2;
      private Reviewer.Controls.ReviewerToolStripButton importReviewerToolStripButton;
      private Reviewer.Controls.ReviewerToolStripButton exportReviewerToolStripButton;
      private Reviewer.Controls.CollapsiblePanel searchOptionsCollapsiblePanel;
      private System.Windows.Forms.Panel searchOptionsPanel;
      private Reviewer.Controls.DicomSearchResultPanel mainDicomSearchResultPanel;
      private Reviewer.Controls.ReviewerToolStripSeperator studyReviewerToolStripSeperator3;
      private Reviewer.Controls.ReviewerToolStripButton xdmReviewerToolStripButton;

      /// <summary>
      /// Disposes the designer component container along with the control.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Designer setup: layout and text come from resources. The result panel's double-click and
      /// selection events, Enter in the directory box, and every toolbar button are wired to their
      /// handlers. The view, XDM and import buttons declare the activation feature they need.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DirectoryExplorerContentPage ) );
         this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
         this.statusStrip1 = new System.Windows.Forms.StatusStrip();
         this.statusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
         this.countToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
         this.mainDicomSearchResultPanel = new Reviewer.Controls.DicomSearchResultPanel();
         this.searchOptionsCollapsiblePanel = new Reviewer.Controls.CollapsiblePanel();
         this.searchOptionsPanel = new System.Windows.Forms.Panel();
         this.directoryLabel = new System.Windows.Forms.Label();
         this.browseButton = new System.Windows.Forms.Button();
         this.directoryTextBox = new System.Windows.Forms.TextBox();
         this.studyReviewerToolStrip = new Reviewer.Controls.ReviewerToolStrip();
         this.searchReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
         this.studyReviewerToolStripSeperator3 = new Reviewer.Controls.ReviewerToolStripSeperator();
         this.xdmReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
         this.studyReviewerToolStripSeperator1 = new Reviewer.Controls.ReviewerToolStripSeperator();
         this.viewReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
         this.deleteReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
         this.studyReviewerToolStripSeperator2 = new Reviewer.Controls.ReviewerToolStripSeperator();
         this.importReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
         this.exportReviewerToolStripButton = new Reviewer.Controls.ReviewerToolStripButton();
         this.statusStrip1.SuspendLayout();
         this.searchOptionsCollapsiblePanel.ContentPanel.SuspendLayout();
         this.searchOptionsCollapsiblePanel.SuspendLayout();
         this.searchOptionsPanel.SuspendLayout();
         this.studyReviewerToolStrip.SuspendLayout();
         this.SuspendLayout();
         // 
         // folderBrowserDialog
         // 
         this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.Desktop;
         this.folderBrowserDialog.ShowNewFolderButton = false;
         // 
         // statusStrip1
         // 
         this.statusStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStripStatusLabel,
            this.countToolStripStatusLabel} );
         resources.ApplyResources( this.statusStrip1, "statusStrip1" );
         this.statusStrip1.Name = "statusStrip1";
         this.statusStrip1.SizingGrip = false;
         // 
         // statusToolStripStatusLabel
         // 
         resources.ApplyResources( this.statusToolStripStatusLabel, "statusToolStripStatusLabel" );
         this.statusToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.statusToolStripStatusLabel.Name = "statusToolStripStatusLabel";
         this.statusToolStripStatusLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
         this.statusToolStripStatusLabel.Spring = true;
         // 
         // countToolStripStatusLabel
         // 
         this.countToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.countToolStripStatusLabel.Name = "countToolStripStatusLabel";
         resources.ApplyResources( this.countToolStripStatusLabel, "countToolStripStatusLabel" );
         // 
         // mainDicomSearchResultPanel
         // 
         this.mainDicomSearchResultPanel.AnimationRate = 5;
         this.mainDicomSearchResultPanel.BackColor = System.Drawing.SystemColors.Control;
         resources.ApplyResources( this.mainDicomSearchResultPanel, "mainDicomSearchResultPanel" );
         this.mainDicomSearchResultPanel.Name = "mainDicomSearchResultPanel";
         this.mainDicomSearchResultPanel.SeriesEmptyMessage = null;
         this.mainDicomSearchResultPanel.StudyEmptyMessage = null;
         this.mainDicomSearchResultPanel.TabStop = false;
         this.mainDicomSearchResultPanel.SeriesListView_MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.mainDicomSearchResultPanel_SeriesListView_MouseDoubleClick );
         this.mainDicomSearchResultPanel.StudyListView_MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.mainDicomSearchResultPanel_StudyListView_MouseDoubleClick );
         this.mainDicomSearchResultPanel.SeriesListView_SelectedIndexChanged += new System.EventHandler( this.mainDicomSearchResultPanel_SeriesListView_SelectedIndexChanged );
         this.mainDicomSearchResultPanel.StudyListView_SelectedIndexChanged += new System.EventHandler( this.mainDicomSearchResultPanel_StudyListView_SelectedIndexChanged );
         // 
         // searchOptionsCollapsiblePanel
         // 
         this.searchOptionsCollapsiblePanel.AnimationRate = 2;
         // 
         // searchOptionsCollapsiblePanel.ContentPanel
         // 
         this.searchOptionsCollapsiblePanel.ContentPanel.Controls.Add( this.searchOptionsPanel );
         resources.ApplyResources( this.searchOptionsCollapsiblePanel.ContentPanel, "searchOptionsCollapsiblePanel.ContentPanel" );
         this.searchOptionsCollapsiblePanel.ContentPanel.Name = "ContentPanel";
         resources.ApplyResources( this.searchOptionsCollapsiblePanel, "searchOptionsCollapsiblePanel" );
         this.searchOptionsCollapsiblePanel.Name = "searchOptionsCollapsiblePanel";
         this.searchOptionsCollapsiblePanel.TitleBarStyle = (VisualStyle)5;
         this.searchOptionsCollapsiblePanel.TitleBarText = "Search Options";
         // 
         // searchOptionsPanel
         // 
         this.searchOptionsPanel.Controls.Add( this.directoryLabel );
         this.searchOptionsPanel.Controls.Add( this.browseButton );
         this.searchOptionsPanel.Controls.Add( this.directoryTextBox );
         resources.ApplyResources( this.searchOptionsPanel, "searchOptionsPanel" );
         this.searchOptionsPanel.Name = "searchOptionsPanel";
         // 
         // directoryLabel
         // 
         resources.ApplyResources( this.directoryLabel, "directoryLabel" );
         this.directoryLabel.Name = "directoryLabel";
         // 
         // browseButton
         // 
         resources.ApplyResources( this.browseButton, "browseButton" );
         this.browseButton.Name = "browseButton";
         this.browseButton.UseVisualStyleBackColor = true;
         this.browseButton.Click += new System.EventHandler( this.browseButton_Click );
         // 
         // directoryTextBox
         // 
         resources.ApplyResources( this.directoryTextBox, "directoryTextBox" );
         this.directoryTextBox.Name = "directoryTextBox";
         this.directoryTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.queryKeyPressEvent );
         // 
         // studyReviewerToolStrip
         // 
         this.studyReviewerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.studyReviewerToolStrip.ImageScalingSize = new System.Drawing.Size( 24, 24 );
         this.studyReviewerToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.searchReviewerToolStripButton,
            this.studyReviewerToolStripSeperator3,
            this.xdmReviewerToolStripButton,
            this.studyReviewerToolStripSeperator1,
            this.viewReviewerToolStripButton,
            this.deleteReviewerToolStripButton,
            this.studyReviewerToolStripSeperator2,
            this.importReviewerToolStripButton,
            this.exportReviewerToolStripButton} );
         resources.ApplyResources( this.studyReviewerToolStrip, "studyReviewerToolStrip" );
         this.studyReviewerToolStrip.Name = "studyReviewerToolStrip";
         this.studyReviewerToolStrip.TabStop = true;
         // 
         // searchReviewerToolStripButton
         // 
         resources.ApplyResources( this.searchReviewerToolStripButton, "searchReviewerToolStripButton" );
         this.searchReviewerToolStripButton.Name = "searchReviewerToolStripButton";
         this.searchReviewerToolStripButton.Click += new System.EventHandler( this.searchReviewerToolStripButton_Click );
         // 
         // studyReviewerToolStripSeperator3
         // 
         this.studyReviewerToolStripSeperator3.Name = "studyReviewerToolStripSeperator3";
         resources.ApplyResources( this.studyReviewerToolStripSeperator3, "studyReviewerToolStripSeperator3" );
         // 
         // xdmReviewerToolStripButton
         // 
         resources.ApplyResources( this.xdmReviewerToolStripButton, "xdmReviewerToolStripButton" );
         this.xdmReviewerToolStripButton.Name = "xdmReviewerToolStripButton";
         this.xdmReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.ViewXdm;
         this.xdmReviewerToolStripButton.Click += new System.EventHandler( this.xdmReviewerToolStripButton_Click );
         // 
         // studyReviewerToolStripSeperator1
         // 
         this.studyReviewerToolStripSeperator1.Name = "studyReviewerToolStripSeperator1";
         resources.ApplyResources( this.studyReviewerToolStripSeperator1, "studyReviewerToolStripSeperator1" );
         // 
         // viewReviewerToolStripButton
         // 
         resources.ApplyResources( this.viewReviewerToolStripButton, "viewReviewerToolStripButton" );
         this.viewReviewerToolStripButton.Name = "viewReviewerToolStripButton";
         this.viewReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.DicomView;
         this.viewReviewerToolStripButton.Click += new System.EventHandler( this.viewReviewerToolStripButton_Click );
         // 
         // deleteReviewerToolStripButton
         // 
         resources.ApplyResources( this.deleteReviewerToolStripButton, "deleteReviewerToolStripButton" );
         this.deleteReviewerToolStripButton.Name = "deleteReviewerToolStripButton";
         this.deleteReviewerToolStripButton.Click += new System.EventHandler( this.deleteReviewerToolStripButton_Click );
         // 
         // studyReviewerToolStripSeperator2
         // 
         this.studyReviewerToolStripSeperator2.Name = "studyReviewerToolStripSeperator2";
         resources.ApplyResources( this.studyReviewerToolStripSeperator2, "studyReviewerToolStripSeperator2" );
         // 
         // importReviewerToolStripButton
         // 
         resources.ApplyResources( this.importReviewerToolStripButton, "importReviewerToolStripButton" );
         this.importReviewerToolStripButton.Name = "importReviewerToolStripButton";
         this.importReviewerToolStripButton.RequiredFeature = Reviewer.Common.Activation.Feature.ImportLocalDicomFileSystem;
         this.importReviewerToolStripButton.Click += new System.EventHandler( this.importReviewerToolStripButton_Click );
         // 
         // exportReviewerToolStripButton
         // 
         resources.ApplyResources( this.exportReviewerToolStripButton, "exportReviewerToolStripButton" );
         this.exportReviewerToolStripButton.Name = "exportReviewerToolStripButton";
         this.exportReviewerToolStripButton.Click += new System.EventHandler( this.exportReviewerToolStripButton_Click );
         // 
         // DirectoryExplorerContentPage
         // 
         resources.ApplyResources( this, "$this" );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add( this.mainDicomSearchResultPanel );
         this.Controls.Add( this.searchOptionsCollapsiblePanel );
         this.Controls.Add( this.studyReviewerToolStrip );
         this.Controls.Add( this.statusStrip1 );
         this.Name = "DirectoryExplorerContentPage";
         this.Load += new System.EventHandler( this.DirectoryExplorerContentPage_Load );
         this.statusStrip1.ResumeLayout( false );
         this.statusStrip1.PerformLayout();
         this.searchOptionsCollapsiblePanel.ContentPanel.ResumeLayout( false );
         this.searchOptionsCollapsiblePanel.ResumeLayout( false );
         this.searchOptionsPanel.ResumeLayout( false );
         this.searchOptionsPanel.PerformLayout();
         this.studyReviewerToolStrip.ResumeLayout( false );
         this.studyReviewerToolStrip.PerformLayout();
         this.ResumeLayout( false );
         this.PerformLayout();
      }
      #endregion
   }
}
