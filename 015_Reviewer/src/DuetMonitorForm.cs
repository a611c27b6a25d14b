/*
 * Shows the state of a Duet device and lets the user connect to it or start a cartridge clean. The
 * constructor hooks the device's StatusChanged and InkLevelChanged events and fills every field
 * once. Later, the event handlers, which can run off the UI thread, marshal each refresh back
 * through Invoke. The connect button's enabled state follows the device's IsConnected flag after
 * each status change. The Load handler runs that same logic once, so the button starts in the
 * matching state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Reviewer.Common.Utility;

namespace Reviewer
{
	public partial class DuetMonitorForm : ReviewerForm
	{
		private Reviewer.Devices.ElesysDevices.Duet duet;

		public DuetMonitorForm( Reviewer.Devices.ElesysDevices.Duet duet )
		{
			InitializeComponent();

			this.duet = duet;
			// Both handlers skip all work until Created is true, because Invoke needs the form's
			// window to exist.
			this.duet.StatusChanged += Duet_StatusChanged;
			this.duet.InkLevelChanged += duet_InkLevelChanged;

			updateDisplay();
		}

		private void updateDisplay()
		{
			currentStatusValueTextBox.Text = getDuetStatusString( duet.CurrentStatus );
			driverValueLabel.Text = duet.DriverVersion;
			firmwareValueLabel.Text = duet.FirmwareVersion;
			printerSNValueLabel.Text = duet.PrinterSN;
			driveLetterValueLabel.Text = duet.DriveLetter;
			inkLevelValueLabel.Text = getInkLevelString( duet.CurrentInkLevel );
		}

		/// <summary>
		/// Invoke runs the label update on the UI thread and blocks the device's calling thread
		/// until it finishes.
		/// </summary>
		private void duet_InkLevelChanged()
		{
			if ( this.Created )
			{
				MethodInvoker method = new MethodInvoker( setCurrentInkLevelLabeltoCurrentInkLevel );
				Invoke( method );
			}
		}

		private void Duet_StatusChanged()
		{
			if ( this.Created )
			{
				MethodInvoker method = new MethodInvoker( setCurrentStatusValueLabeltoCurrentStatus );
				Invoke( method );

				// IsConnected is read on the calling thread. Connected disables the connect
				// button, and disconnected enables it.
				if ( duet.IsConnected )
				{
					method = new MethodInvoker( disableConnectButton );
					Invoke( method );
				}
				else
				{
					method = new MethodInvoker( enableConnectButton );
					Invoke( method );
				}
			}
		}

		private void setCurrentInkLevelLabeltoCurrentInkLevel()
		{
			inkLevelValueLabel.Text = getInkLevelString( duet.CurrentInkLevel );
		}

		private void setCurrentStatusValueLabeltoCurrentStatus()
		{
			currentStatusValueTextBox.Text = getDuetStatusString( duet.CurrentStatus );
		}

		private void disableConnectButton()
		{
			connectButton.Enabled = false;
		}

		private void enableConnectButton()
		{
			connectButton.Enabled = true;
		}

		private static string getInkLevelString( int inkLevel )
		{
			// A level of 42 becomes "42%". No range check is applied.
			return inkLevel + "%";
		}

		/// <summary>
		/// Builds one line per status in list order, each followed by a line break. For example,
		/// DriveTrayOpen then LowInkWarning gives "Drive tray open" and "Low ink warning" on two
		/// lines. An empty list gives an empty string, and a value that no case matches adds
		/// nothing.
		/// </summary>
		private static string getDuetStatusString(
			List<Reviewer.Devices.ElesysDevices.Duet.DuetStatus> statuses )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach ( Reviewer.Devices.ElesysDevices.Duet.DuetStatus status in statuses )
			{
				switch ( status )
				{
					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.CartridgeBad:
						sb.AppendLine( "Bad cartridge" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.CartridgeCleanInProgress:
						sb.AppendLine( "Cartrigde cleaning in progress" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.CartridgeDoorOpen:
						sb.AppendLine( "Cartridge door open" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.CartridgeMissing:
						sb.AppendLine( "Cartride missing" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.DeviceIntialized:
						sb.AppendLine( "Device initialized" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.DiscDoorOpen:
						sb.AppendLine( "DISC door open" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.DriveError:
						sb.AppendLine( "Drive error" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.DriveIsLocked:
						sb.AppendLine( "Drive locked" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.DriveTrayOpen:
						sb.AppendLine( "Drive tray open" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.IncorrectDiscMedia:
						sb.AppendLine( "Incorrect DISC media" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.LastPrintFinished:
						sb.AppendLine( "Last print finished" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.LowInkError:
						sb.AppendLine( "Low ink error" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.LowInkWarning:
						sb.AppendLine( "Low ink warning" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.MultiplePrintFinished:
						sb.AppendLine( "Multiple print finished" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.NoDiscMedia:
						sb.AppendLine( "No DISC in drive" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.NonRecordableMedia:
						sb.AppendLine( "Non-recordable media in drive" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.PrinterFailure:
						sb.AppendLine( "Printer failure" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.PrintingCancelled:
						sb.AppendLine( "Printing cancelled" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.PrintJobInProgess:
						sb.AppendLine( "Print job in progress" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.PrintJobIsWaiting:
						sb.AppendLine( "Print job is waiting" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.TestPrintFailed:
						sb.AppendLine( "Test print failed" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.TestPrintInProgress:
						sb.AppendLine( "Test print in progress" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.WaitingForResponse:
						sb.AppendLine( "Waiting for response" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.NotReady:
						sb.AppendLine( "Not ready" );
						break;

					case Reviewer.Devices.ElesysDevices.Duet.DuetStatus.Unknown:
						sb.AppendLine( "Unknown" );
						break;
				}
			}

			return sb.ToString();
		}

		private void connectButton_Click( object sender, EventArgs e )
		{
			// The AutoCursor is disposed when the block ends, after StartListening and the display
			// refresh have returned.
			using ( new Reviewer.Common.Utility.AutoCursor( this ) )
			{
				this.duet.StartListening();

				// Refreshes every field, including version, serial number and drive letter, which
				// no event handler updates.
				updateDisplay();
			}
		}

		private void cleanInkButton_Click( object sender, EventArgs e )
		{
			// Always requests the Medium clean level.
			this.duet.CleanCartridge( Reviewer.Devices.ElesysDevices.Duet.InkCleanLevel.Medium );
		}

		private void DuetMonitorForm_Load( object sender, EventArgs e )
		{
			// Called directly on the UI thread, so the connect button reflects IsConnected when
			// the form first appears.
			Duet_StatusChanged();
		}
	}
}
