/*
 * Displays the status of a SonyUPB unit: whether its service is installed and running, the unit
 * name, the active job id and a history of job status strings. The constructor subscribes to
 * status events, starts polling and reports a missing status file. Each event refreshes the labels
 * on the UI thread, and closing the form detaches the handler and stops polling.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ServiceProcess;

using Reviewer.Common.Diagnostics;
using Reviewer.Common.Devices;

namespace Reviewer
{
	public partial class SonyMonitorForm : ReviewerForm
	{
		SonyUPB sonyUPB;

		private const String ServiceRunning = "UPB Service Running";
		private const String ServiceStopped = "UPB Service is Stopped";
		private const string ServiceNotInstalled = "UPB Service not installed!";
		/// <summary>
		/// Last job status string added to the list. A repeat of it is not added again.
		/// </summary>
		private string lastStatusString;

		public SonyMonitorForm( SonyUPB sonyUPB )
		{
			this.sonyUPB = sonyUPB;
			this.sonyUPB.SonyStatusChangedEvent += sonyUPB_StatusChangedEvent;
			InitializeComponent();
			jobStatusListBox.Items.Clear();

			// The window handle must exist before polling so status events are marshalled.
			IntPtr handle = this.Handle;
			sonyUPB.StartPolling();

			if( sonyUPB.IsServiceInstalled() )
			{
				if( sonyUPB.GetServiceStatus() != ServiceControllerStatus.Running )
				{
					upbDriverStatus.Text = ServiceStopped;
				}
				else
				{
					upbDriverStatus.Text = ServiceRunning;
				}

			}
			else
			{
				upbDriverStatus.Text = ServiceNotInstalled;
			}

			if( !StatusFileExists() )
			{
				MessageBox.Show( string.Format( "Status file {0} not found", SonyUPB.PathToIniFile ) );
			}
		}

		public void sonyUPB_StatusChangedEvent()
		{
			// When raised off the UI thread, the method re-invokes itself there and returns, so
			// the label code below runs only on the UI thread.
			if( this.InvokeRequired )
			{
				this.Invoke( new MethodInvoker( sonyUPB_StatusChangedEvent ) );
				return;
			}

			unitNameLabel.Text = sonyUPB.SonyStatus.UnitName;
			jobIdValLabel.Text = SonyUPB.SonyUPBStatus.ActiveJobId;
			if( sonyUPB.SonyStatus.CurrentJobStatus != JobStatusEnums.Invalid )
			{
				if( sonyUPB.SonyStatus.CurrentJobStatusStr != lastStatusString )
				{
					// Newest entries go on top, and consecutive duplicates are skipped: statuses
					// A, A, B give the list B, A. Invalid statuses are ignored.
					jobStatusListBox.Items.Insert( 0, sonyUPB.SonyStatus.CurrentJobStatusStr );
					lastStatusString = sonyUPB.SonyStatus.CurrentJobStatusStr;
				}
			}
		}

		public bool StatusFileExists()
		{
			bool exists = false;

			try
			{
				FileInfo fileInfo = new FileInfo( SonyUPB.SonyUPBStatus.PathToIniFile );
				if( fileInfo != null )
				{
					exists = fileInfo.Exists;
				}
			}
			catch( Exception ex )
			{
				// Any failure while building the FileInfo, such as a malformed path, is logged,
				// and the method reports false.
				ApplicationTracer.WriteFormatted( System.Diagnostics.TraceLevel.Error, "Exception thrown in StatusFileExist(): " + ex );
			}
			return exists;
		}

		/// <summary>
		/// Polling stops when the form closes and the event handler is detached.
		/// </summary>
		private void SonyMonitorForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			sonyUPB.SonyStatusChangedEvent -= sonyUPB_StatusChangedEvent;
			sonyUPB.StopPolling();
		}

		private void clearAllButton_Click( object sender, EventArgs e )
		{
			jobStatusListBox.Items.Clear();
		}
	}
}
