/*
 * Exports the given studies by grouping them per patient, logging in to a LifeImage HTTP service
 * once, and then handling one patient group at a time. For each group, a DicomFileProcessor writes
 * DICOM files into a fresh temporary directory on another flow of control. export() blocks on an
 * AutoResetEvent until dicomFileProcessor_StatusChanged signals that the processor completed,
 * failed or was cancelled. The output is then uploaded in a fixed order: manifest, DICOMDIR, each
 * file, then EndImport. Each patient gets an equal slice of PercentComplete, and Cancel(), the
 * processor callback and export() coordinate through the shared Status field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LorbeRio.Common.Lib.DataElement;
using LifeImage.Client;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Configuration;
using Reviewer.Localization;
using Reviewer.Processors;
using Reviewer.Queue;
using Reviewer.Common;

namespace Reviewer.Exporters
{
	/// <summary>
	/// Handle LifeImage Exports
	/// </summary>
	public class EldetecExporter : ExporterBase
	{
		#region Constructors

		/// <summary>
		/// Studies, username and password are validated, but inbox and savedAttrs may be null and
		/// are stored as given.
		/// </summary>
		public EldetecExporter(List<ReviewerStudy> studies, string username, string password, LifeImageBox inbox, List<SQ> savedAttrs)
		{
			if (studies == null)
			{
				throw new ArgumentNullException("studies");
			}
			if (username == null)
			{
				throw new ArgumentNullException("username");
			}
			else if (username.Length == 0)
			{
				throw new ArgumentOutOfRangeException("username");
			}
			if (password == null)
			{
				throw new ArgumentNullException("password");
			}
			else if (password.Length == 0)
			{
				throw new ArgumentOutOfRangeException("password");
			}

			this.timeCreated = DateTime.Now;

			this.studies = studies;
			this.username = username;
			this.password = password;
			this.inbox = inbox;
			this.Status = QueueItemStatus.Idle;
			this.StatusDescription = string.Empty;
			// Starts unsignalled, so the first WaitOne in export() blocks until the processor
			// callback calls Set.
			this.exportAutoResetEvent = new AutoResetEvent(false);
			this.savedAttrs = savedAttrs;
		}
		#endregion

		#region Public Methods
		#endregion

		#region Private Methods
		protected override void export()
		{
			DirectoryInfo outputDir;

			//Group by patient
			Hashtable patients = new Hashtable();

			try
			{
				Status = QueueItemStatus.Running;
				StatusDescription = LocalizationHelper.GetString("ReadingFiles");
				OnStatusChanged(this);

				// Hashtable's indexer returns null for a missing key, so the first study of a
				// patient creates that patient's list and later studies append to it.
				foreach (ReviewerStudy study in studies)
				{
					if (patients[study.Patient.GetPatientID()] != null)
					{
						((List<ReviewerStudy>)(patients[study.Patient.GetPatientID()])).Add(study);
					}
					else
					{
						patients.Add(study.Patient.GetPatientID(), new List<ReviewerStudy>());
						((List<ReviewerStudy>)(patients[study.Patient.GetPatientID()])).Add(study);
					}
				}


				LifeImageHttpClient client = null;
				SecurityContext context = null;
				try
				{
					string url = ConfigurationManager.AppConfig.EldetecConfig.BaseUrl;
					if (!url.EndsWith("/"))
					    url += "/";

					client = new LifeImageHttpClient(url, ConfigurationManager.AppConfig.EldetecConfig.RequestTimeout);
					// A null context and a LifeImageClientException are both reported as a login
					// failure and end the export before any temp directory is created.
					context = client.Login(username, password);
					if (context == null)
					{
						Status = QueueItemStatus.Failed;
						StatusDescription = "LifeImage Login Failed for " + username;
						OnStatusChanged(this);
						return;
					}
				}
				catch (LifeImageClientException)
				{
					Status = QueueItemStatus.Failed;
					StatusDescription = "LifeImage Login Failed for " + username;
					OnStatusChanged(this);
					return;
				}

				double i = 0;
				// Each patient gets an equal share of the total; with 4 patients each share is
				// 0.25.
				double patPercentMultiplier = 1.0 / patients.Keys.Count;
				foreach (string key in patients.Keys)
				{
					i++;

					// Cancellation is checked before each patient, after processing, and before
					// each file upload; each exit logs out and deletes the temp directories.
					if (Status == QueueItemStatus.PendingCancel)
					{
						client.Logout(context);
						StatusDescription = LocalizationHelper.GetString("Cancelled");
						Status = QueueItemStatus.Cancelled;
						OnStatusChanged(this);
						clean();
						return;
					}

					// Within a patient's share, processing covers the first 33%, manifest and
					// DICOMDIR bring progress up to 40%, and file uploads fill the remaining 60%.
					this.currentSubProcessPercentBase = (patPercentMultiplier) * (i - 1);
					this.currentSubProcessPercentMultiplier = (patPercentMultiplier) * (0.33);

					//Get Export directory
					outputDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
					// Recorded for clean(), which deletes every directory created so far, not only
					// the current one.
					directoriesToDelete.Add(outputDir.FullName);

					//create and start processor
					dicomFileProcessor = new DicomFileProcessor(
						(List<ReviewerStudy>)(patients[key]),
						outputDir.FullName,
						outputDir.FullName, false, true, false, null, this.savedAttrs);
					// Subscribing before Process() ensures no status change is missed; the WaitOne
					// after this relies on the handler setting the event for every terminal
					// processor state.
					dicomFileProcessor.StatusChanged += dicomFileProcessor_StatusChanged;
					dicomFileProcessor.Process();

					//wait till it's done
					exportAutoResetEvent.WaitOne();

					// The handler sets Failed when the processor fails; its status description
					// stays as the processor reported it.
					if (Status == QueueItemStatus.Failed)
					{
						client.Logout(context);
						clean();
						return;
					}

					if (Status == QueueItemStatus.PendingCancel)
					{
						client.Logout(context);
						StatusDescription = LocalizationHelper.GetString("Cancelled");
						Status = QueueItemStatus.Cancelled;
						OnStatusChanged(this);
						clean();
						return;
					}

					//Upload Files
					this.StatusDescription = string.Format("Preparing LifeImage upload");
					// With 2 patients, the second starts at base 0.5, so this reports ceil((0.5 +
					// 0.165) * 100) = 67.
					this.PercentComplete = (int)Math.Ceiling((currentSubProcessPercentBase + (patPercentMultiplier) * (0.33)) * 100);
					OnStatusChanged(this);

					LifeImageManifest manifest = new LifeImageManifest();
					ImportFileInfo manifestFileInfo = new ImportFileInfo();
					ImportFileInfo currentFile = new ImportFileInfo();

					ImportContext importContext = client.BeginImport(context, this.inbox, string.Empty, outputDir.FullName);
					// The file list is built from the processor's output directory after it
					// finishes and is also used to drive the per-file loop.
					manifest.FileInfoList = LifeImageImportHelper.BuildImportFileList(outputDir.FullName);

					//upload manifest
					client.UploadManifest(context, importContext, manifest);

					//upload dicomdir
					manifestFileInfo = LifeImageImportHelper.FindDICOMDIRFromLocation(outputDir.FullName);
					// The DICOMDIR is uploaded separately, after the manifest and before any
					// files.
					client.UploadDICOMDIR(context, importContext, manifestFileInfo);

					// Advances the base by 40% of the share, so in the 2-patient example the file
					// uploads for the second patient start from 70%.
					currentSubProcessPercentBase += (patPercentMultiplier) * (0.4);

					this.StatusDescription = string.Format("Beginning LifeImage upload");
					this.PercentComplete = (int)Math.Ceiling((currentSubProcessPercentBase) * 100);
					OnStatusChanged(this);

					// Upload each File

					for (int j = 0; j < manifest.FileInfoList.Count; ++j)
					{
						if (Status == QueueItemStatus.PendingCancel)
						{
							// Abort the upload
							client.EndImport(context, importContext);
							client.Logout(context);
							StatusDescription = LocalizationHelper.GetString("Cancelled");
							Status = QueueItemStatus.Cancelled;
							OnStatusChanged(this);
							clean();
							return;
						}

						this.StatusDescription = string.Format("Uploading file {0}",
							((ImportFileInfo)manifest.FileInfoList[j]).FileName);
						// The last file gives base + 0.6 * share, which ends exactly at this
						// patient's full share, e.g. 0.7 + 0.3 = 1.0.
						this.PercentComplete = (int)Math.Ceiling((double)(currentSubProcessPercentBase + 
							(0.60) * (patPercentMultiplier) * ((j + 1d) / manifest.FileInfoList.Count)) * 100);
						OnStatusChanged(this);

						currentFile = (ImportFileInfo)manifest.FileInfoList[j];
						client.UploadFile(context, importContext, j, currentFile);
					}

					// Close the Transaction
					client.EndImport(context, importContext);
				}
				client.Logout(context);

				// Reports the number of studies given, not the number of patients or files.
				if (studies.Count == 1)
				{
					StatusDescription = LocalizationHelper.GetString("CompletedSending1StudyToEldetec");
				}
				else
				{
					StatusDescription = LocalizationHelper.GetString("CompletedSending0StudiesToEldetec", studies.Count);
				}
				PercentComplete = 100;
				Status = QueueItemStatus.Complete;
				OnStatusChanged(this);
				clean();
			}
			catch (Exception e)
			{
				// Any exception, including one from an upload call, ends the export as Failed and
				// shows its message.
				Status = QueueItemStatus.Failed;
				StatusDescription = LocalizationHelper.GetString("Error0", e.Message);
				OnStatusChanged(this);
			}
		}

		/// <summary>
		/// Runs when the processor raises StatusChanged and maps its 0–100 progress into the
		/// current patient's 33% window, e.g. 50% with base 0.5 and multiplier 0.165 gives
		/// ceil(58.25) = 59.
		/// </summary>
		private void dicomFileProcessor_StatusChanged(IProcessor sender)
		{
			StatusDescription = dicomFileProcessor.GetStatusDescription();
			double subPercentComplete = (((double)dicomFileProcessor.GetPercentComplete()) / 100.0);
			PercentComplete = (int)Math.Ceiling((currentSubProcessPercentBase + (subPercentComplete * currentSubProcessPercentMultiplier)) * 100);

			// Every terminal processor state sets the event, which releases export(); other states
			// only update progress.
			if (dicomFileProcessor.GetStatus() == ProcessorStatus.Failed)
			{
				Status = QueueItemStatus.Failed;
				exportAutoResetEvent.Set();
			}
			else if ((dicomFileProcessor.GetStatus() == ProcessorStatus.Cancelled ||
				dicomFileProcessor.GetStatus() == ProcessorStatus.PendingCancel) &&
				Status == QueueItemStatus.Running)
			{
				// A cancel that starts in the processor is carried over to this exporter; Cancel()
				// moves Status to PendingCancel, so export() takes its cancel path after waking.
				Cancel();
				exportAutoResetEvent.Set();
			}
			else if ((dicomFileProcessor.GetStatus() == ProcessorStatus.Cancelled ||
				dicomFileProcessor.GetStatus() == ProcessorStatus.PendingCancel) &&
				Status == QueueItemStatus.PendingCancel)
			{
				exportAutoResetEvent.Set();
			}
			else if (dicomFileProcessor.GetStatus() == ProcessorStatus.Complete)
			{
				exportAutoResetEvent.Set();
			}
			ExporterTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, string.Format(StatusDescription + " Percent: {0}", PercentComplete));
			OnStatusChanged(this);
		}

		/// <summary>
		/// Deletes the temp directories recursively; entries that are already gone are skipped.
		/// </summary>
		protected override void clean()
		{
			foreach (string directory in directoriesToDelete)
				{
					if (Directory.Exists(directory))
					{
						Directory.Delete(directory, true);
					}
				}
		}

		public override void Cancel()
		{
			switch (Status)
			{
				// While running, only a request is recorded; export() notices PendingCancel at its
				// next check, and the processor is asked to stop so the wait ends.
				case QueueItemStatus.Running:
					Status = QueueItemStatus.PendingCancel;
					if (dicomFileProcessor != null)
						dicomFileProcessor.Cancel();

					StatusDescription = LocalizationHelper.GetString("CancelPending");
					OnStatusChanged(this);

					break;

				case QueueItemStatus.Idle:
				case QueueItemStatus.Queued:
					Status = QueueItemStatus.Cancelled;
					StatusDescription = LocalizationHelper.GetString("Cancelled");
					OnStatusChanged(this);
					break;

				// Any other state, including Complete and Failed, is forced to Cancelled without
				// raising a status event.
				case QueueItemStatus.Cancelled:
				default:
					Status = QueueItemStatus.Cancelled;
					break;
			}
		}
		#endregion

		#region Properties
		#endregion

		#region Member Variables
		private string username;
		private string password;
		private LifeImageBox inbox;
		private DicomFileProcessor dicomFileProcessor;
		private List<string> directoriesToDelete = new List<string>();
		/// <summary>
		/// Hands off the processor's completion from the processor callback to export().
		/// </summary>
		private AutoResetEvent exportAutoResetEvent;
		/// <summary>
		/// Starting progress of the current sub-step, as a fraction of the whole export from 0 to
		/// 1.
		/// </summary>
		private double currentSubProcessPercentBase;
		/// <summary>
		/// Fraction of the whole export covered by the processor's 0–100 progress for the current
		/// patient.
		/// </summary>
		private double currentSubProcessPercentMultiplier = 1;
		private List<SQ> savedAttrs;
		#endregion
	}
}
