/*
 * A borderless panel that shows the status of one Se device and lets the user connect to it or
 * send an align-cartridge command. The constructor subscribes to StatusUpdated and then fills the
 * labels once from SeStatus. Later status events queue display refreshes onto the form's thread,
 * along with a connect-button state that follows IsConnected.
 */
namespace Reviewer
{
    using System;
    using System.Windows.Forms;
    using Reviewer.Common.Devices;
    using Reviewer.Localization;

    /// <summary>
    /// Summary description for SeMonitorForm.
    /// </summary>
    public partial class SeMonitorForm : ReviewerForm
    {
        private Se se;

        public SeMonitorForm(Se se)
        {
            InitializeComponent();
                       
            this.se = se;
            this.se.StatusUpdated += se_StatusUpdated;

            this.updateDisplay();
        }

        #region Private Methods
        /// <summary>
        /// Only the first drive state and the first cartridge fill are shown. An empty drive list
        /// shows the localized "Unknown". An empty fill list leaves the ink label unchanged, so it
        /// keeps its previous text.
        /// </summary>
        private void updateDisplay()
        {
            this.descriptionValueLabel.Text = this.se.SeStatus.Description;
            this.statusValueTextBox.Text = this.se.SeStatus.Status;
            this.firmwareVersionValueLabel.Text = this.se.SeStatus.FirmwareVersion;
            this.serialNumValueLabel.Text = this.se.SeStatus.SerialNumber.ToString();
            if (this.se.SeStatus.DriveStates.Count > 0)
            {
                this.driveSateValueLabel.Text = this.se.GetDriveStateString(this.se.SeStatus.DriveStates[0]);
            }
            else
            {
                this.driveSateValueLabel.Text = LocalizationHelper.GetString("Unknown");
            }

            this.discsInBinValueLabel.Text = this.se.SeStatus.DiscsInLeftBin.ToString();
            if (this.se.SeStatus.CartridgeFills.Count > 0)
            {
                this.inkLevelValueLabel.Text = this.se.SeStatus.CartridgeFills[0].ToString() + "%";
            }
        }
        
        private void disableConnectButton()
        {
            this.connectButton.Enabled = false; 
        }

        private void enableConnectButton()
        {
            this.connectButton.Enabled = true;
        }

        private void se_StatusUpdated()
        {
            // BeginInvoke needs a window handle, so events that arrive before the form is created
            // are dropped. The constructor's direct updateDisplay call covers the initial state.
            if (this.Created)
            {
                MethodInvoker invoke = updateDisplay;
                BeginInvoke(invoke);

                // IsConnected is read when the event fires, not when the queued calls run.
                if (this.se.IsConnected)
                {
                    invoke = disableConnectButton;
                    BeginInvoke(invoke);
                }

                else
                {
                    invoke = enableConnectButton;
                    BeginInvoke(invoke);                    
                }
            }
        }
        #endregion //Private Methods

        private void connectButton_Click(object sender, EventArgs e)
        {
            // The button is not disabled here. It becomes disabled only when a later status event
            // reports IsConnected.
            this.se.StartListening();
        }

        #region Private Methods
        private void alignCartridgeButton_Click(object sender, EventArgs e)
        {
            this.se.SendAlignCartridgeCommand();
        }
        #endregion //Private Methods  
    }
}
