/*
 * Runs one disc job that burns the selected studies to a blank disc through an IDiscRecorder and
 * then prints a rendered label through MainForm.Duet. Run drives the steps. prepareExport makes
 * temp folders, label copies and the merge text. renderLabelImage and export then run at the same
 * time, and export fills a temp folder through one of the processors before starting the burn. Run
 * then blocks on an AutoResetEvent until the recorder's completion or error handler signals it,
 * and finally runs print and clean. Status, StatusDescription, PercentComplete, isBurning and
 * isPrinting are shared across these threads and event handlers, and Run and export check Status
 * after each step to decide whether to go on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Reviewer.Common;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Configuration;
using Reviewer.DataStructure;
using Reviewer.Devices.ElesysDevices;
using Reviewer.Labeling;
using Reviewer.Localization;
using Reviewer.Nmsdvd;
using Reviewer.Processors;
using Reviewer.Queue;

namespace Reviewer.Exporters
{
    /// <summary>
    /// Progress is split into three bands: file gathering fills 0 to 25 percent, burning fills 25
    /// to 75, and printing fills 75 to 100. Every terminal status reaches
    /// DuetExporter_StatusChanged, which ejects and releases the recorder.
    /// </summary>
    internal class DuetExporter : ExporterBase
    {
        /// <summary>
        /// Width and height passed to PatientFileProcessor, which receives the 512 by 512 target
        /// together with the studies and the output folder.
        /// </summary>
        private const int TARGET_PATIENT_IMAGE_WIDTH = 512;
        private const int TARGET_PATIENT_IMAGE_HEIGHT = 512;
        /// <summary>
        /// The two values are joined with Path.Combine into the relative path js\patientInfo.js
        /// that is handed to PatientFileProcessor.
        /// </summary>
        private const string DEFAULT_JS_FOLDER = "js";
        private const string DEFAULT_JS_FILENAME = "patientInfo.js";
        private const string LABEL_FILE_DIR = "Label";
        /// <summary>
        /// Path of the device print file that renderLabelImage produces and print later sends. The
        /// same field carries it between the two methods, so print must not run before
        /// renderLabelImage has finished.
        /// </summary>
        private string renderedPrintFile;

        /// <summary>
        /// These names are fixed, so each temp Label folder holds at most one print.std copy and
        /// one merge.txt. prepareExport deletes an existing file of either name before it writes a
        /// new one.
        /// </summary>
        private const string TempMergeFileName = "merge.txt";
        private const string TempPrintFileName = "print.std";
        private const string VarCode = "Elesys";

        /// <summary>
        /// The recorder is supplied by the caller, but this class takes over its end of life: it
        /// subscribes to its events and ejects and disposes it when the job reaches a terminal
        /// status.
        /// </summary>
        private IDiscRecorder discRecorder;
        private DataDestinationType type;
        private string displayApplicationPath;
        private string labelFilePath;
        private string password;
        private bool includeXdsDocs;
        /// <summary>
        /// Paths collected by prepareExport and removed by clean. Duplicate entries do no harm,
        /// because clean checks that each path exists before it deletes it.
        /// </summary>
        private ArrayList filesToDeleteOnCleanUp;
        private ArrayList directoriesToDeleteOnCleanUp;
        /// <summary>
        /// Copy of the configuration serial number after prepareExport increments it. It is used in
        /// the merge text and in the BurnDisc call.
        /// </summary>
        private int serialNumber;
        /// <summary>
        /// Written by print, Duet_StatusChanged, renderLabelImage and the exception handlers. Its
        /// value decides whether the print loop keeps polling, whether Cancel returns early, and
        /// which Running icon is shown.
        /// </summary>
        private bool isPrinting;
        /// <summary>
        /// Job index returned by PrintToRenderedFile. print and Duet_StatusChanged use it to start
        /// the job and to query its progress.
        /// </summary>
        private int printJobIndex;

        private DicomFileProcessor dicomFileProcessor;
        private PatientFileProcessor patientFileProcessor;
        private XdmProcessor xdmProcessor;

        /// <summary>
        /// Starts unsignaled. The recorder's Completed status and every write error call Set on it,
        /// and Run waits on it after export. Because it stays signaled until it is consumed, a burn
        /// that ends before Run reaches WaitOne does not leave Run blocked.
        /// </summary>
        private AutoResetEvent exportAutoResetEvent;

        private DateTime lastBlockBurnTime;
        /// <summary>
        /// True only while the recorder reports an active write phase. Cancel and print's error
        /// paths use it to call CancelWrite only when a write is actually running.
        /// </summary>
        private bool isBurning;
        private bool forceLEE;
        /// <summary>
        /// Passed unchanged to DicomFileProcessor together with forceLEE and password.
        /// </summary>
        private List<LorbeRio.Common.Lib.DataElement.SQ> savedOriginalAttrs;

        private string tempDirectory;
        /// <summary>
        /// Used only when a password is set. It holds a second copy of the label and the merge file
        /// outside tempDirectory, which is the folder that export adds to the disc image.
        /// </summary>
        private string tempDirectory2;
        private string mergeFilePath;
        private string copiedLabelFilePath;
        private string copiedLabelFilePath2;

        /// <summary>
        /// studies, device and labelFilePath must be non-null, otherwise an ArgumentNullException
        /// is thrown. A null or empty password turns off the second temp folder in prepareExport
        /// and selects the first label copy in renderLabelImage.
        /// </summary>
        public DuetExporter(List<ReviewerStudy> studies, IDiscRecorder device, DataDestinationType type, string displayApplicationPath, string labelFilePath, string password, bool includeXdsDocs, bool forceLEE, List<LorbeRio.Common.Lib.DataElement.SQ> savedAttrs)
        {
            if (studies == null)
            {
                throw new ArgumentNullException("studies");
            }

            if (device == null)
            {
                throw new ArgumentNullException("nmdDvdDevice");
            }

            if (labelFilePath == null)
            {
                throw new ArgumentNullException("labelFilePath");
            }

            this.timeCreated = DateTime.Now;
            this.Status = QueueItemStatus.Idle;
            this.StatusDescription = string.Empty;
            this.studies = studies;
            this.discRecorder = device;
            this.type = type;
            this.displayApplicationPath = displayApplicationPath;
            this.labelFilePath = labelFilePath;
            this.password = password;
            this.includeXdsDocs = includeXdsDocs;
            this.filesToDeleteOnCleanUp = new ArrayList();
            this.directoriesToDeleteOnCleanUp = new ArrayList();
            this.mergeFilePath = string.Empty;
            this.copiedLabelFilePath = string.Empty;
            this.forceLEE = forceLEE;
            this.savedOriginalAttrs = savedAttrs;

            this.exportAutoResetEvent = new AutoResetEvent(false);

            // These handlers receive burn progress and errors and signal exportAutoResetEvent.
            // They stay attached for the lifetime of the object.
            this.discRecorder.WriteStatus += new EventHandler<WriteStatusEventArgs>(discRecorder_OnWriteStatusEvent);
            this.discRecorder.WriteError += new EventHandler<WriteErrorEventArgs>(discRecorder_OnWriteErrorEvent);

            // The exporter listens to its own StatusChanged event, so every OnStatusChanged call
            // that carries a terminal status also ejects and releases the recorder.
            this.StatusChanged += new QueueItemStatusChangedHandler(DuetExporter_StatusChanged);
        }

        /// <summary>
        /// Must finish before export and renderLabelImage start, because it sets tempDirectory, the
        /// label copies and mergeFilePath, which both of them read. The steps are: create the temp
        /// folder with a Label subfolder, copy the label file into it, create a second folder and
        /// copy when a password is set, increment the serial number, and write the merge text.
        /// </summary>
        private void prepareExport()
        {
            StreamWriter mergeStream = null;

            // Add the temp directory a list of directories to delete during clean up.
            //
            this.tempDirectory = allocateTempDirectory();

            // create the label path
            Directory.CreateDirectory(Path.Combine(this.tempDirectory, LABEL_FILE_DIR));
            this.directoriesToDeleteOnCleanUp.Add(this.tempDirectory);
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Got temp path {0}", this.tempDirectory));

            // Copy label file to temp folder.
            //
            this.copiedLabelFilePath = Path.Combine(this.tempDirectory, LABEL_FILE_DIR);
            this.copiedLabelFilePath = Path.Combine(this.copiedLabelFilePath, TempPrintFileName);
            this.filesToDeleteOnCleanUp.Add(this.copiedLabelFilePath);

            // The folder comes from allocateTempDirectory and normally starts empty. This check
            // only clears a leftover print.std so that File.Copy, which does not overwrite here,
            // does not throw.
            if (File.Exists(this.copiedLabelFilePath))
            {
                ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Found pre-existing print file {0}", this.copiedLabelFilePath));

                // Attempt to delete the file
                //
                try
                {
                    File.Delete(this.copiedLabelFilePath);
                }
                catch (Exception e1)
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Error, string.Format("Error creating label file. {0}", e1.Message));
                }

                ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Deleted pre-existing print file {0}", this.copiedLabelFilePath));
            }

            File.Copy(this.labelFilePath, this.copiedLabelFilePath);
            this.filesToDeleteOnCleanUp.Add(this.copiedLabelFilePath);

            // With a password, a second folder gets its own label copy. renderLabelImage then
            // renders from that copy, and the merge file is written beside it.
            if (!string.IsNullOrEmpty(this.password))
            {
                this.tempDirectory2 = allocateTempDirectory();
                Directory.CreateDirectory(Path.Combine(this.tempDirectory2, LABEL_FILE_DIR));
                directoriesToDeleteOnCleanUp.Add(this.tempDirectory2);

                this.copiedLabelFilePath2 = Path.Combine(this.tempDirectory2, LABEL_FILE_DIR);
                this.copiedLabelFilePath2 = Path.Combine(this.copiedLabelFilePath2, TempPrintFileName);
                this.filesToDeleteOnCleanUp.Add(this.copiedLabelFilePath2);

                if (File.Exists(this.copiedLabelFilePath2))
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Found pre-existing print file {0}", this.copiedLabelFilePath2));

                    // Attempt to delete the file
                    //
                    try
                    {
                        File.Delete(this.copiedLabelFilePath2);
                    }
                    catch (Exception e1)
                    {
                        ExporterTracer.WriteFormatted(TraceLevel.Error, string.Format("Error creating label file. {0}", e1.Message));
                    }

                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Deleted pre-existing print file {0}", this.copiedLabelFilePath2));
                }

                File.Copy(this.labelFilePath, this.copiedLabelFilePath2);
                this.filesToDeleteOnCleanUp.Add(this.copiedLabelFilePath2);
            }

            ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Copied STD File to {0}", this.copiedLabelFilePath));

            // Create the merge file for the temp directory.
            //
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Creating Merge document");

            // Increment the serial number by one
            ConfigurationManager.AppConfig.AdvancedConfig.SerialNumber++;
            // The incremented value is handed to SetConfig and then read back. Every prepareExport
            // call therefore advances the serial by one, whether or not the burn or print later
            // succeeds.
            ConfigurationManager.SetConfig(ConfigurationManager.AppConfig, null);
            this.serialNumber = ConfigurationManager.AppConfig.AdvancedConfig.SerialNumber;

            // The merge text is built from the studies, the media type reported by the recorder,
            // the new serial number, and a flag that says whether a password is set.
            string text = MergeText.CreateMergeText(this.studies, ReviewerGlobal.DiscTypeToString(this.discRecorder.GetMediaType()), this.serialNumber.ToString(CultureInfo.CurrentCulture), !string.IsNullOrEmpty(this.password));

            // Without a password, merge.txt is written to tempDirectory\Label, which export burns
            // to the disc. With a password it goes to tempDirectory2\Label, which export never
            // adds to the disc image.
            if (string.IsNullOrEmpty(this.password))
            {
                this.mergeFilePath = Path.Combine(this.tempDirectory, LABEL_FILE_DIR);
            }
            else
            {
                this.mergeFilePath = Path.Combine(this.tempDirectory2, LABEL_FILE_DIR);
            }

            this.mergeFilePath = Path.Combine(this.mergeFilePath, TempMergeFileName);
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Merge File: " + this.mergeFilePath);
            
            // Unlike the label copy, this delete is not wrapped in try/catch. A failure here
            // leaves prepareExport with an exception, and Run's EndInvoke rethrows it.
            if (File.Exists(this.mergeFilePath))
            {
                ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Found pre-existing merge file {0}", this.mergeFilePath));
                File.Delete(this.mergeFilePath);
                ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Deleted pre-existing merge file {0}", this.mergeFilePath));
            }

            // A write failure is only logged. mergeFilePath stays set, and the path is added for
            // cleanup only after the text has been written.
            try
            {
                ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Creating merger stream");
                mergeStream = File.CreateText(this.mergeFilePath);

                ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Writing merge text: " + text);
                mergeStream.Write(text);

                this.filesToDeleteOnCleanUp.Add(this.mergeFilePath);
            }
            catch (Exception e1)
            {
                ExporterTracer.WriteFormatted(TraceLevel.Error, string.Format("Error creating merge file. {0}", e1.Message));
            }
            finally
            {
                if (mergeStream != null)
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Closing mergeStream");
                    mergeStream.Close();
                }
            }

            ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Wrote merge file {0}", this.mergeFilePath));
        }

        /// <summary>
        /// Runs on its own thread while export burns the disc. It renders the label and merge text
        /// to a bitmap, converts that bitmap into a device print file, and stores the job index for
        /// print. Every failure sets Status to Failed and raises the event, which Run checks before
        /// it prints.
        /// </summary>
        private void renderLabelImage()
        {
            ApplicationTracer.WriteFormatted(TraceLevel.Info, "Rendering disc label image");

            string labelImageFileName = string.Empty;

            try
            {
                // A cancel requested while prepareExport was running takes effect here, before any
                // labeling work starts.
                if (this.Status == QueueItemStatus.PendingCancel)
                {
                    this.Status = QueueItemStatus.Cancelled;
                    this.StatusDescription = LocalizationHelper.GetString("Cancelled");
                    this.OnStatusChanged(this);
                    return;
                }

                // Rendering needs the merge file and at least one label copy. Either path being
                // empty means prepareExport did not get that far.
                if (string.IsNullOrEmpty(this.mergeFilePath) || (string.IsNullOrEmpty(this.copiedLabelFilePath) && string.IsNullOrEmpty(this.copiedLabelFilePath2)))
                {
                    this.isPrinting = false;
                    this.Status = QueueItemStatus.Failed;
                    this.StatusDescription = LocalizationHelper.GetString(LErrorCodes.LabelDesignNotFound);
                    this.OnStatusChanged(this);
                    return;
                }

                // The labeling component is created with VarCode, and the job stops with a
                // localized error if it reports that it is not installed or that its trial has
                // expired.
                Stcd stcdLabeling = new Stcd(VarCode);
                string exePath = stcdLabeling.ApplicationEXE;

                if (!stcdLabeling.Installed)
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Error, LocalizationHelper.GetString(LErrorCodes.STCDNotInstalled));
                    this.Status = QueueItemStatus.Failed;
                    this.StatusDescription = LocalizationHelper.GetString(LErrorCodes.STCDNotInstalled);
                    this.OnStatusChanged(this);
                    return;
                }

                // check to see if the version is Free Trial and the trial has expired
                if (stcdLabeling.TrialVersion == 1 && stcdLabeling.TrialExpired == 1)
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Error, LocalizationHelper.GetString(LErrorCodes.STCDExpired));
                    this.Status = QueueItemStatus.Failed;
                    this.StatusDescription = LocalizationHelper.GetString(LErrorCodes.STCDExpired);
                    this.OnStatusChanged(this);
                    return;
                }

                ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Labeling application found at {0}", exePath));

                // create the label file name
                labelImageFileName = Path.GetTempFileName();
                // GetTempFileName returns a name ending in .tmp, and the last three characters are
                // swapped, so tmp1A2B.tmp becomes tmp1A2B.bmp.
                labelImageFileName = labelImageFileName.Substring(0, labelImageFileName.Length - 3) + "bmp";

                // Same pattern as the bitmap name, with the extension replaced by prt. The result
                // is the target for PrintToRenderedFile.
                this.renderedPrintFile = Path.GetTempFileName();
                this.renderedPrintFile = this.renderedPrintFile.Substring(0, this.renderedPrintFile.Length - 3) + "prt";
                
                // The password case renders from the second label copy, which sits in the same
                // folder as the merge file.
                if (string.IsNullOrEmpty(this.password))
                {
                    stcdLabeling.PrintFileToBMP(this.copiedLabelFilePath, this.mergeFilePath, MainForm.Duet.PrinterName, labelImageFileName);
                }
                else
                {
                    stcdLabeling.PrintFileToBMP(this.copiedLabelFilePath2, this.mergeFilePath, MainForm.Duet.PrinterName, labelImageFileName);
                }

                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Rendered label to BMP");

                // The bitmap is turned into the device's print file here. The returned index
                // identifies the job in PrintFromRenderedFile and GetPrintJobProgress.
                this.printJobIndex = MainForm.Duet.PrintToRenderedFile(labelImageFileName, this.renderedPrintFile);

                ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Rendered BMP to DUET label");
            }
            catch (Exception ex)
            {
                // Any exception fails the whole job. Run sees Failed and skips print.
                ApplicationTracer.WriteFormatted(TraceLevel.Error, ex);
                Status = QueueItemStatus.Failed;
                StatusDescription = ex.Message;
                OnStatusChanged(this);
            }
        }

        /// <summary>
        /// Sends the rendered file to the device and then polls until isPrinting goes false.
        /// Duet_StatusChanged clears it when the device reports a finished or cancelled print, and
        /// the exception handlers also clear it.
        /// </summary>
        private void print()
        {
            try
            {
                // A configurable pause runs before the print starts. The same wait also runs
                // before the failure status is set in both catch blocks.
                Thread.Sleep(ConfigurationManager.AppConfig.AdvancedConfig.DuetPrintWaitTime);

                this.isPrinting = true;
                MainForm.Duet.PrintFromRenderedFile(this.printJobIndex, this.renderedPrintFile);

                this.StatusDescription = LocalizationHelper.GetString("Printing");
                OnStatusChanged(this);

                Duet.StatusChangedEventHandler statusHandler = new Duet.StatusChangedEventHandler(Duet_StatusChanged);
                // The device status handler is attached only after the print has been started, and
                // is detached after the loop.
                MainForm.Duet.StatusChanged += statusHandler;

                // Each pass waits three seconds and then reads the job progress. The status event
                // fires on every pass, so the queue view refreshes even when progress is
                // unchanged.
                while (this.isPrinting)
                {
                    Thread.Sleep(3000);

                    int progress = MainForm.Duet.GetPrintJobProgress(this.printJobIndex);
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Elesys device {0}: Printing in progess: {1}", MainForm.Duet.PrinterName, progress);

                    if (progress >= 0)
                    {
                        // Printing fills the band from 75 to 100 percent: a progress of 40 gives
                        // 75 + 10 = 85. A negative reading leaves the percentage unchanged.
                        this.PercentComplete = 75 + (int)((double)progress * 0.25);
                    }

                    OnStatusChanged(this);
                }

                // A device fault or cancel that Duet_StatusChanged recorded as Failed or
                // Cancelled must not be overwritten by Complete.
                if (this.Status != QueueItemStatus.Failed && this.Status != QueueItemStatus.Cancelled)
                {
                    this.Status = QueueItemStatus.Complete;
                    this.PercentComplete = 100;
                    this.StatusDescription = LocalizationHelper.GetString("DuetExportComplete");
                    OnStatusChanged(this);
                }

                // Reached only on the normal path. The handler is removed after the final status
                // has been raised.
                MainForm.Duet.StatusChanged -= statusHandler;
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                // A COM failure from the device ends printing. An active burn is cancelled, and
                // the job is marked Failed with a could-not-connect message.
                ExporterTracer.WriteFormatted(TraceLevel.Error, comEx);
                this.isPrinting = false;

                // isBurning is true only during an active write phase, so CancelWrite is not
                // called on an idle recorder.
                if (isBurning) this.discRecorder.CancelWrite();

                Thread.Sleep(ConfigurationManager.AppConfig.AdvancedConfig.DuetPrintWaitTime);
                this.Status = QueueItemStatus.Failed;
                this.StatusDescription = LocalizationHelper.GetString("ErrorCouldNotConnectToDevice");
                this.OnStatusChanged(this);
                return;
            }
            catch (Exception ex)
            {
                ExporterTracer.WriteFormatted(TraceLevel.Error, ex);
                this.isPrinting = false;

                if (isBurning) this.discRecorder.CancelWrite();

                Thread.Sleep(ConfigurationManager.AppConfig.AdvancedConfig.DuetPrintWaitTime);
                this.Status = QueueItemStatus.Failed;
                this.StatusDescription = LocalizationHelper.GetString("Error0", ex.Message);
                this.OnStatusChanged(this);
                return;
            }

            ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format("Finished printing {0}", Path.GetFileName(this.labelFilePath)));
        }

        /// <summary>
        /// Handles device status reports while print is waiting. Several states can be active at
        /// once, and each adds its localized text to one description. Fault states set Failed, and
        /// finished or cancelled states clear isPrinting to end print's loop.
        /// </summary>
        private void Duet_StatusChanged()
        {
            StringBuilder sb = new StringBuilder();
            // prevStatus keeps the status on entry. Fault states fail the job, and the final
            // comparison decides whether to raise one more status event.
            QueueItemStatus prevStatus  = this.Status;

            // The states are handled in the order given. Their texts are joined with no separator,
            // so a low-ink warning together with a job in progress gives the low-ink text followed
            // directly by the printing text.
            foreach (Duet.DuetStatus status in MainForm.Duet.CurrentStatus)
            {
                int progress;
                switch (status)
                {
                    case Duet.DuetStatus.LowInkWarning:
                        ExporterTracer.WriteFormatted(TraceLevel.Error, "Elesys device {0} is low on ink", MainForm.Duet.PrinterName);
                        sb.Append(LocalizationHelper.GetString(LErrorCodes.ElesysLowInk));
                        break;
                    case Duet.DuetStatus.LowInkError:
                        ExporterTracer.WriteFormatted(TraceLevel.Error, "Elesys device {0} is out of ink", MainForm.Duet.PrinterName);
                        this.Status = QueueItemStatus.Failed;
                        sb.Append(LocalizationHelper.GetString(LErrorCodes.ElesysNoInk));
                        break;
                    case Duet.DuetStatus.CartridgeMissing:
                        ExporterTracer.WriteFormatted(TraceLevel.Error, "Elesys device {0} is missing its cartridge", MainForm.Duet.PrinterName);
                        this.Status = QueueItemStatus.Failed;
                        sb.Append(LocalizationHelper.GetString(LErrorCodes.ElesysCartridgeMissing));
                        break;
                    case Duet.DuetStatus.CartridgeBad:
                        ExporterTracer.WriteFormatted(TraceLevel.Error, "Elesys device {0} has a bad cartridge", MainForm.Duet.PrinterName);
                        this.Status = QueueItemStatus.Failed;
                        sb.Append(LocalizationHelper.GetString(LErrorCodes.ElesysCartridgeBad));
                        break;
                    case Duet.DuetStatus.CartridgeDoorOpen:
                        ExporterTracer.WriteFormatted(TraceLevel.Error, "Elesys device {0} cartridge door is open", MainForm.Duet.PrinterName);
                        this.Status = QueueItemStatus.Failed;
                        sb.Append(LocalizationHelper.GetString(LErrorCodes.ElesysCartridgeDoorOpen));
                        break;
                    case Duet.DuetStatus.DiscDoorOpen:
                        ExporterTracer.WriteFormatted(TraceLevel.Error, "Elesys device {0}: Disc door is open", MainForm.Duet.PrinterName);
                        this.Status = QueueItemStatus.Failed;
                        sb.Append(LocalizationHelper.GetString(LErrorCodes.ElesysDiscDoorOpen));
                        break;
                    case Duet.DuetStatus.NoDiscMedia:
                        ExporterTracer.WriteFormatted(TraceLevel.Error, "Elesys device {0}: No media", MainForm.Duet.PrinterName);
                        ExporterTracer.WriteFormatted(TraceLevel.Info, "Elesys device {0}: Aborting", MainForm.Duet.PrinterName);
                        // A missing or wrong disc makes the device receive an abort before the job
                        // is marked Failed.
                        MainForm.Duet.SendResponseAbort();
                        this.Status = QueueItemStatus.Failed;
                        sb.Append(LocalizationHelper.GetString(LErrorCodes.ElesysNoDisc));
                        break;
                    case Duet.DuetStatus.IncorrectDiscMedia:
                        ExporterTracer.WriteFormatted(TraceLevel.Error, "Elesys device {0}: Incorrect disc media", MainForm.Duet.PrinterName);
                        ExporterTracer.WriteFormatted(TraceLevel.Info, "Elesys device {0}: Aborting", MainForm.Duet.PrinterName);
                        MainForm.Duet.SendResponseAbort();
                        this.Status = QueueItemStatus.Failed;
                        sb.Append(LocalizationHelper.GetString(LErrorCodes.ElesysInvalidDisc));
                        break;
                    case Duet.DuetStatus.PrintingCancelled:
                        ExporterTracer.WriteFormatted(TraceLevel.Info, "Elesys device {0}: Printing was cancelled", MainForm.Duet.PrinterName);
                        // Ending the loop here makes print skip its Complete step, because Status
                        // is already Cancelled or Failed.
                        isPrinting = false;
                        // A print aborted after a fault stays Failed.
                        if (this.Status != QueueItemStatus.Failed)
                        {
                            this.Status = QueueItemStatus.Cancelled;
                            sb.Append(LocalizationHelper.GetString("Cancelled"));
                        }
                        break;
                    case Duet.DuetStatus.MultiplePrintFinished:
                        ExporterTracer.WriteFormatted(TraceLevel.Info, "Elesys device {0}: Multiple print complete", MainForm.Duet.PrinterName);
                        // Both finished states answer the device with an ignore response and end
                        // print's polling loop, so print then sets Complete.
                        MainForm.Duet.SendResponseIgnore();
                        isPrinting = false;
                        break;
                    case Duet.DuetStatus.LastPrintFinished:
                        ExporterTracer.WriteFormatted(TraceLevel.Info, "Elesys device {0}: Last print finished", MainForm.Duet.PrinterName);
                        MainForm.Duet.SendResponseIgnore();
                        isPrinting = false;
                        break;
                    case Duet.DuetStatus.PrintJobInProgess:
                        progress = MainForm.Duet.GetPrintJobProgress(printJobIndex);
                        ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Elesys device {0}: Printing in progess: {1}", MainForm.Duet.PrinterName, progress);
                        // Setting prevStatus to Running means that an in-progress report while the
                        // job is Running does not trigger the second event at the end. This case
                        // has already raised its own event.
                        prevStatus = QueueItemStatus.Running;
                        isPrinting = true;

                        // The device progress maps into the 75 to 100 band: 60 gives 75 + 15 = 90.
                        // Zero or a negative value shows 75.
                        if (progress > 0)
                        {
                            this.PercentComplete = 75 + (int)((double)progress * 0.25);
                        }
                        else
                        {
                            this.PercentComplete = 75;
                        }

                        sb.Append(LocalizationHelper.GetString("Printing"));
                        OnStatusChanged(this);
                        break;
                }
            }

            // The description is replaced on every report, so it becomes empty when none of the
            // handled states is present.
            this.StatusDescription = sb.ToString();

            // An extra event is raised only when this report changed Status. For example, a
            // LowInkError seen while Running moves to Failed and raises one, which in turn ejects
            // the recorder.
            if (prevStatus != Status)
            {
                OnStatusChanged(this);
            }
        }

        /// <summary>
        /// Runs on every status event of this exporter. For Complete, Cancelled and Failed it sets
        /// 100 percent and releases the drive. It can run more than once for the same job.
        /// </summary>
        private void DuetExporter_StatusChanged(IQueueItem sender)
        {
            switch (this.Status)
            {
                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                case QueueItemStatus.Failed:
                    this.PercentComplete = 100;
                    try
                    {
                        // Eject and Dispose errors are logged and swallowed, so releasing the
                        // drive cannot throw back into whichever thread raised the status event.
                        discRecorder.Eject();
                        discRecorder.Dispose();
                    }
                    catch (Exception e1)
                    {
                        ApplicationTracer.WriteFormatted(TraceLevel.Warning, "Error releasing drive.  Reason: {0}", e1.Message);
                        ApplicationTracer.WriteFormatted(TraceLevel.Verbose, e1);
                    }

                    break;
            }
        }

        /// <summary>
        /// Maps recorder phases onto the status and description. It keeps isBurning true only for
        /// the active phases and signals Run when the burn completes.
        /// </summary>
        private void discRecorder_OnWriteStatusEvent(object sender, WriteStatusEventArgs e)
        {
            // Cleared first, so Completed and any phase not listed here leave isBurning false.
            isBurning = false;

            switch (e.WriteStatus)
            {
                case WriteStatus.InitializingHardware:
                case WriteStatus.CalibratingPower:
                    isBurning = true;
                    this.StatusDescription = LocalizationHelper.GetString("PreparingCD");
                    this.StatusDescription += ".";
                    this.Status = QueueItemStatus.Running;
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
                    OnStatusChanged(this);
                    break;

                case WriteStatus.FormattingMedia:
                    isBurning = true;
                    this.StatusDescription = LocalizationHelper.GetString("WrittingLeadIn");
                    this.StatusDescription += ".";
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
                    OnStatusChanged(this);
                    break;

                case WriteStatus.WritingData:
                    isBurning = true;
                    this.StatusDescription = LocalizationHelper.GetString("BurnCD");
                    this.StatusDescription += ". ";
                    this.StatusDescription = LocalizationHelper.GetString("RecordingBlock0Of1", e.BlocksWritten, e.TotalBlocks);
                    this.Status = QueueItemStatus.Running;
                    // Burning fills the band from 25 to 75 percent: a write progress of 50 gives
                    // 25 + 25 = 50.
                    this.PercentComplete = 25 + (int)(e.WriteProgress * 0.5);
                    lastBlockBurnTime = DateTime.Now;
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
                    OnStatusChanged(this);
                    break;

                case WriteStatus.Finalization:
                    isBurning = true;
                    this.StatusDescription = LocalizationHelper.GetString("WrittingLeadOut");
                    this.StatusDescription += ".";
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
                    OnStatusChanged(this);
                    break;

                case WriteStatus.Completed:
                    this.StatusDescription = LocalizationHelper.GetString("BurnComplete");
                    this.PercentComplete = 75;
                    ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
                    OnStatusChanged(this);

                    // Completion does not set Status to Complete. It sets 75 percent and releases
                    // Run's WaitOne, so that the print step can follow.
                    this.exportAutoResetEvent.Set();
                    break;
            }
        }

        /// <summary>
        /// Each listed error sets a localized description and the Failed status, or Cancelled for a
        /// cancelled write. Then the event is raised and Run's wait is released.
        /// </summary>
        private void discRecorder_OnWriteErrorEvent(object sender, WriteErrorEventArgs e)
        {
            switch (e.Error)
            {
                case WriteError.DamagedMedia:
                    this.StatusDescription = LocalizationHelper.GetString("ErrorDiscDamaged0", e.ErrorCode);
                    this.Status = QueueItemStatus.Failed;
                    break;

                case WriteError.MediaTooSmall:
                    this.StatusDescription = LocalizationHelper.GetString("ErrorDiscTooSmall");
                    this.Status = QueueItemStatus.Failed;
                    break;

                case WriteError.Cancelled:
                    this.StatusDescription = LocalizationHelper.GetString("Cancelled");
                    this.Status = QueueItemStatus.Cancelled;
                    break;

                case WriteError.Unknown:
                    this.StatusDescription = string.Format("Write Error: ({0}) - {1}", e.ErrorCode.ToString(), e.ErrorMessage);
                    this.Status = QueueItemStatus.Failed;
                    break;
            }

            ExporterTracer.WriteFormatted(TraceLevel.Warning, string.Format(this.StatusDescription));
            this.isBurning = false;

            OnStatusChanged(this);

            // Without this Set, Run would stay blocked on the event after a failed burn, because
            // the Completed status never arrives.
            this.exportAutoResetEvent.Set();
        }

        /// <summary>
        /// Copies the DICOM processor's state onto the job. export checks Status after each step,
        /// so a Failed, Idle or Paused state set here before that check stops the later steps.
        /// </summary>
        private void dicomFileProcessor_StatusChanged(IProcessor sender)
        {
            this.StatusDescription = dicomFileProcessor.GetStatusDescription();
            // File gathering fills 0 to 25 percent: a processor at 60 percent shows 15.
            this.PercentComplete = (int)(dicomFileProcessor.GetPercentComplete() * 0.25);

            if (dicomFileProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                this.Status = QueueItemStatus.Failed;
            }
            else if ((dicomFileProcessor.GetStatus() == ProcessorStatus.Cancelled || dicomFileProcessor.GetStatus() == ProcessorStatus.PendingCancel) && this.Status == QueueItemStatus.Running)
            {
                // Cancel is started only while the job is Running. Once Cancel has set
                // PendingCancel, further cancel reports from the processor do not call it again.
                this.Cancel();
            }
            else if (dicomFileProcessor.GetStatus() == ProcessorStatus.Idle)
            {
                this.Status = QueueItemStatus.Idle;
            }
            else if (dicomFileProcessor.GetStatus() == ProcessorStatus.Paused)
            {
                this.Status = QueueItemStatus.Paused;
            }

            ExporterTracer.WriteFormatted(TraceLevel.Verbose, string.Format(this.StatusDescription + " Percent: {0}", this.PercentComplete));
            OnStatusChanged(this);
        }

        /// <summary>
        /// Same mapping as the DICOM handler. Here the checks are separate ifs, so a Failed status
        /// can still be followed by the cancel or Idle and Paused checks.
        /// </summary>
        private void patientFileProcessor_StatusChanged(IProcessor sender)
        {
            this.StatusDescription = patientFileProcessor.GetStatusDescription();
            this.PercentComplete = (int)(patientFileProcessor.GetPercentComplete() * 0.25);

            if (patientFileProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                this.Status = QueueItemStatus.Failed;
            }

            // Calling Cancel again while the job is PendingCancel does nothing, because Cancel has
            // no case for that state.
            if (patientFileProcessor.GetStatus() == ProcessorStatus.Cancelled || patientFileProcessor.GetStatus() == ProcessorStatus.PendingCancel)
            {
                this.Cancel();
            }

            if (patientFileProcessor.GetStatus() == ProcessorStatus.Idle)
            {
                this.Status = QueueItemStatus.Idle;
            }
            else if (patientFileProcessor.GetStatus() == ProcessorStatus.Paused)
            {
                this.Status = QueueItemStatus.Paused;
            }

            ExporterTracer.WriteFormatted(TraceLevel.Verbose, this.StatusDescription + " " + LocalizationHelper.GetString("Percent0", this.PercentComplete));
            this.OnStatusChanged(this);
        }

        /// <summary>
        /// Same mapping for the document processor used by retrieveXdsDocuments, with the same 0 to
        /// 25 percent scale.
        /// </summary>
        private void xdmProcessor_StatusChanged(IProcessor sender)
        {
            this.StatusDescription = xdmProcessor.GetStatusDescription();
            this.PercentComplete = (int)(xdmProcessor.GetPercentComplete() * 0.25);

            if (xdmProcessor.GetStatus() == ProcessorStatus.Failed)
            {
                this.Status = QueueItemStatus.Failed;
            }

            if (xdmProcessor.GetStatus() == ProcessorStatus.Cancelled || xdmProcessor.GetStatus() == ProcessorStatus.PendingCancel)
            {
                this.Cancel();
            }

            if (xdmProcessor.GetStatus() == ProcessorStatus.Idle)
            {
                this.Status = QueueItemStatus.Idle;
            }
            else if (xdmProcessor.GetStatus() == ProcessorStatus.Paused)
            {
                this.Status = QueueItemStatus.Paused;
            }

            ExporterTracer.WriteFormatted(TraceLevel.Verbose, this.StatusDescription + " " + LocalizationHelper.GetString("Percent0", this.PercentComplete));
            this.OnStatusChanged(this);
        }

        /// <summary>
        /// Runs alongside renderLabelImage after prepareExport. The steps are: check for blank
        /// media, fill tempDirectory with patient or DICOM files, optionally add documents, then
        /// add the folders to the disc image and start the burn. Each step runs only while Status
        /// is still Running.
        /// </summary>
        protected override void export()
        {
            try
            {
                // A disc that is not blank fails the job at once, and the following steps are
                // skipped because Status is not Running.
                if (discRecorder.ContainsBlankMedia() == true)
                {
                    this.Status = QueueItemStatus.Running;
                    this.StatusDescription = LocalizationHelper.GetString("ReadingFiles");
                }
                else
                {
                    this.Status = QueueItemStatus.Failed;
                    this.StatusDescription = LocalizationHelper.GetString("InsertBlank0", "Disc");
                }

                OnStatusChanged(this);

                if (this.Status == QueueItemStatus.Running)
                {
                    // A display application path together with a Media or All destination selects
                    // patient files. Every other combination writes DICOM files only.
                    if (this.displayApplicationPath.Length > 0)
                    {
                        if (this.type == DataDestinationType.Media || this.type == DataDestinationType.All)
                        {
                            retrievePatientFiles(this.tempDirectory);
                        }
                        else
                        {
                            retrieveDicomFiles(this.tempDirectory);
                        }
                    }
                    else
                    {
                        retrieveDicomFiles(this.tempDirectory);
                    }
                }

                // Documents are added only when requested, and only if gathering the files left
                // the job Running.
                if (this.Status == QueueItemStatus.Running)
                {
                    if (this.includeXdsDocs == true)
                    {
                        retrieveXdsDocuments(this.tempDirectory);
                    }
                }

                if (this.Status == QueueItemStatus.Running)
                {
                    // The temp folder and the display application folder, if one is given, are
                    // both merged into the disc root.
                    this.discRecorder.AddDirectoryToDiscImage(this.tempDirectory, "\\");
                    if (!string.IsNullOrEmpty(this.displayApplicationPath)) this.discRecorder.AddDirectoryToDiscImage(this.displayApplicationPath, "\\");
                    // BurnDisc starts the write. Progress and the end of the burn then arrive
                    // through the recorder events, and Run waits for those.
                    this.discRecorder.BurnDisc(0, this.serialNumber.ToString(CultureInfo.CurrentCulture));
                }
                else if (this.Status == QueueItemStatus.PendingCancel)
                {
                    // A cancel requested during file gathering ends here as Cancelled, and no burn
                    // is started.
                    this.Status = QueueItemStatus.Cancelled;
                    this.StatusDescription = LocalizationHelper.GetString("Cancelled");
                    OnStatusChanged(this);
                }
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Error, comEx);
                this.Status = QueueItemStatus.Failed;

                // The HRESULT is compared as unsigned. One specific code gets the disc-too-small
                // message, and every other code shows the COM message.
                uint hresult = (uint)comEx.ErrorCode;

                if (hresult == 0xC0AA0260)
                {
                    this.StatusDescription = LocalizationHelper.GetString("ErrorDiscTooSmall");
                }
                else
                {
                    this.StatusDescription = LocalizationHelper.GetString("Error0", comEx.Message);
                }

                this.OnStatusChanged(this);
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(TraceLevel.Error, ex);
                this.Status = QueueItemStatus.Failed;
                this.StatusDescription = LocalizationHelper.GetString("Error0", ex.Message);
                this.OnStatusChanged(this);
            }
        }

        /// <summary>
        /// Builds a random name under the system temp folder, removes any folder already at that
        /// path, and creates it empty. The path is registered for recursive deletion in clean.
        /// </summary>
        private string allocateTempDirectory()
        {
            string path = Path.GetTempPath();
            path = Path.Combine(path, Path.GetRandomFileName());

            if (Directory.Exists(path) == true)
            {
                Directory.Delete(path, true);
            }

            Directory.CreateDirectory(path);
            this.directoriesToDeleteOnCleanUp.Add(path);

            return path;
        }

        /// <summary>
        /// Builds the patient file set in tempDirectory and attaches the status handler before
        /// calling Process, so that every status change reaches this exporter.
        /// </summary>
        private void retrievePatientFiles(string tempDirectory)
        {
            this.patientFileProcessor = new PatientFileProcessor(this.studies, tempDirectory, Path.Combine(DEFAULT_JS_FOLDER, DEFAULT_JS_FILENAME), TARGET_PATIENT_IMAGE_WIDTH, TARGET_PATIENT_IMAGE_HEIGHT);
            this.patientFileProcessor.StatusChanged += new ProcessorStatusChangedEventHandler(this.patientFileProcessor_StatusChanged);
            this.patientFileProcessor.Process();
        }

        /// <summary>
        /// The DICOM processor receives tempDirectory as both of its folder arguments, along with
        /// forceLEE, password and the saved attributes.
        /// </summary>
        private void retrieveDicomFiles(string tempDirectory)
        {
            this.dicomFileProcessor = new DicomFileProcessor(this.studies, tempDirectory, tempDirectory, false, true, forceLEE, password, savedOriginalAttrs);
            this.dicomFileProcessor.StatusChanged += new ProcessorStatusChangedEventHandler(this.dicomFileProcessor_StatusChanged);
            this.dicomFileProcessor.Process();
        }

        /// <summary>
        /// Collects each patient ID once and hands the list to XdmProcessor, which reads from the
        /// configured document folder and writes to tempDirectory.
        /// </summary>
        private void retrieveXdsDocuments(string tempDirectory)
        {
            StringCollection patientIds = new StringCollection();

            foreach (ReviewerStudy study in this.studies)
            {
                // Duplicates are skipped by StringCollection.Contains: studies for patients A, A
                // and B give the list {A, B}.
                if (patientIds.Contains(study.Patient.GetPatientID()) == false)
                {
                    patientIds.Add(study.Patient.GetPatientID());
                }
            }

            this.xdmProcessor = new XdmProcessor(patientIds, ConfigurationManager.AppConfig.DirectoryConfig.XdsDocumentPath, tempDirectory);
            this.xdmProcessor.StatusChanged += new ProcessorStatusChangedEventHandler(this.xdmProcessor_StatusChanged);
            this.xdmProcessor.Process();
        }

        /// <summary>
        /// Files are deleted first, then folders recursively. Each failure is logged and skipped,
        /// so one locked path does not stop the rest of the cleanup.
        /// </summary>
        protected override void clean()
        {
            ExporterTracer.WriteFormatted(TraceLevel.Error, "Duet Exporter: Cleaning up files");
            foreach (string file in this.filesToDeleteOnCleanUp)
            {
                try
                {
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
                catch
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Error, string.Format("Error Deleting file {0}", file));
                }
            }

            foreach (string dir in this.directoriesToDeleteOnCleanUp)
            {
                try
                {
                    if (Directory.Exists(dir))
                    {
                        Directory.Delete(dir, true);
                    }
                }
                catch
                {
                    ExporterTracer.WriteFormatted(TraceLevel.Error, string.Format("Error Deleting directory {0}", dir));
                }
            }
        }

        /// <summary>
        /// Prepare for export, export to a temp directory, render the label image, and print.
        /// </summary>
        public override void Run()
        {
            // BeginInvoke followed at once by EndInvoke runs prepareExport on a pool thread and
            // blocks until it returns. An exception it raised is rethrown here and leaves Run.
            ExporterMethod prepareMethod = new ExporterMethod(this.prepareExport);
            IAsyncResult prepareAsyncHandle = prepareMethod.BeginInvoke(null, null);
            prepareMethod.EndInvoke(prepareAsyncHandle);

            // wait until prepare export finishes 
            if (this.Status != QueueItemStatus.Cancelled && this.Status != QueueItemStatus.Failed)
            {
                // Label rendering and export run concurrently. The render delegate is stored as
                // the AsyncState so that it can be ended after the burn.
                ExporterMethod labelMethod = new ExporterMethod(this.renderLabelImage);
                IAsyncResult renderAsyncHandle = labelMethod.BeginInvoke(null, labelMethod);

                ExporterMethod exportMethod = new ExporterMethod(this.export);
                IAsyncResult exportAsyncHandle = exportMethod.BeginInvoke(null, null);

                // This blocks until export returns, which is after BurnDisc has started the write,
                // not after the burn has finished.
                exportMethod.EndInvoke(exportAsyncHandle);

                if (this.Status != QueueItemStatus.Cancelled && this.Status != QueueItemStatus.Failed)
                {
                    // This wait is skipped when export already failed or was cancelled. Otherwise
                    // it lasts until the recorder reports completion or an error.
                    this.exportAutoResetEvent.WaitOne();
                }

                ((ExporterMethod)(renderAsyncHandle.AsyncState)).EndInvoke(renderAsyncHandle);
            }

            // Printing runs only if neither the burn nor the label rendering ended the job as
            // Failed or Cancelled.
            if (this.Status != QueueItemStatus.Cancelled && this.Status != QueueItemStatus.Failed)
            {
                ExporterMethod printMethod = new ExporterMethod(this.print);
                IAsyncResult printAsyncHandle = printMethod.BeginInvoke(null, null);
                printMethod.EndInvoke(printAsyncHandle);
            }

            // Cleanup runs after both the success and the failure paths, but only when Run gets
            // this far without an exception.
            clean();
        }

        /// <summary>
        /// Cancel the label and the print process
        /// </summary>
        public override void Cancel()
        {
            // A job that has not started is cancelled at once. A Running job first aborts the
            // device and then either waits for the device to report a cancelled print or stops the
            // processors and the burn. Failed, Paused and PendingCancel jobs are left unchanged.
            switch (this.Status)
            {
                case QueueItemStatus.Idle:
                case QueueItemStatus.Queued:
                    this.Status = QueueItemStatus.Cancelled;
                    this.StatusDescription = LocalizationHelper.GetString("Cancelled");
                    OnStatusChanged(this);
                    break;

                case QueueItemStatus.Running:
                    // Abort and ignore are sent to the device whichever phase is running.
                    MainForm.Duet.SendResponseAbort();
                    MainForm.Duet.SendResponseIgnore();

                    // While printing, Status is left as Running. A later PrintingCancelled report
                    // handled in Duet_StatusChanged then sets Cancelled and ends print's loop.
                    if (isPrinting) return;

                    this.Status = QueueItemStatus.PendingCancel;

                    // Only processors that export has already created are cancelled. Their own
                    // status handlers then see the PendingCancel state.
                    if (this.dicomFileProcessor != null)
                    {
                        this.dicomFileProcessor.Cancel();
                    }

                    if (this.patientFileProcessor != null)
                    {
                        this.patientFileProcessor.Cancel();
                    }

                    if (this.xdmProcessor != null)
                    {
                        this.xdmProcessor.Cancel();
                    }

                    // The write is cancelled only during an active phase. The recorder's Cancelled
                    // error then sets Status and releases Run's wait.
                    if (isBurning) this.discRecorder.CancelWrite();

                    this.StatusDescription = LocalizationHelper.GetString("CancelPending");
                    OnStatusChanged(this);
                    break;

                case QueueItemStatus.Complete:
                case QueueItemStatus.Cancelled:
                    break;
            }
        }

        /// <summary>
        /// Gets a status bitmap for the status of the exporter
        /// </summary>
        /// <returns>
        /// A bitmap (32 x 32) indicating the status of the exporter
        /// </returns>
        public override Bitmap GetStatusBitmap()
        {
            Bitmap bitmap = null;

            // Terminal states each have their own icon, and Idle, Queued, Paused and PendingCancel
            // fall to the default disc icon.
            switch (this.Status)
            {
                case QueueItemStatus.Cancelled:
                    bitmap = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.cancel.png");
                    break;

                case QueueItemStatus.Complete:
                    bitmap = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.configTabs_generalTab.png");
                    break;

                case QueueItemStatus.Failed:
                    bitmap = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.clear.png");
                    break;

                case QueueItemStatus.Running:
                    // A Running job shows the print icon while isPrinting is true, and the burn
                    // icon otherwise.
                    if (isPrinting)
                    {
                        bitmap = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.file_print.png");
                    }
                    else
                    {
                        bitmap = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.cdBurn.png");
                    }

                    break;

                default:
                    bitmap = ResourceHelper.GetBitmap(typeof(DuetExporter), "Reviewer.Resources.ThirtyTwo.cd.png");
                    break;
            }
            
            return bitmap;
        }

        public enum DuetExporterStatus
        {
            Nothing = 0,
            Burning = 1,
            BurnComplete = 2,
            BurnFailed = 3,
            Printing = 4,
            PrintComplete = 5,
            PrintFailed = 6
        }

        /// <summary>
        /// A parameterless signature shared by the steps that Run invokes through BeginInvoke and
        /// EndInvoke.
        /// </summary>
        private delegate void ExporterMethod();
    }
}
