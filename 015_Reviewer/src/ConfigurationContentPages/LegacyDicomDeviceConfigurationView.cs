/*
 * Lets the user list, add, remove and edit the DICOM device entries of an
 * ApplicationConfiguration, and test a device with a ping or a DICOM verification. The constructor
 * keeps the configuration's device list and fills deviceListView with one item per
 * DicomDeviceConfiguration, with each item's Tag holding its device. Selecting an item wraps that
 * device in a DicomConfigurationViewModel and binds the editors to it, so edits reach the model as
 * they are made. updateDisplay enables or clears the editors depending on whether any DICOM device
 * exists. Each text box has Validating and Validated handlers that hold focus while its value is
 * rejected and show the reason through errorProvider.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using Reviewer.Common.Activation;
using Reviewer.Common.Utility;
using Reviewer.Configuration.Application;
using Reviewer.Helpers;
using Reviewer.Localization;
using Reviewer.Configuration;


namespace Reviewer.ConfigurationContentPages
{
  public class LegacyDicomDeviceConfigurationView : UserControl, IConfigurationContentPage
  {
    #region Properties

    /// <summary>
    /// The configuration's device list, which this page adds to and removes from; it may hold other
    /// DeviceConfiguration kinds, so every read here filters with
    /// OfType&lt;DicomDeviceConfiguration&gt;.
    /// </summary>
    private List<DeviceConfiguration> Devices { get; set; }

    #endregion

    #region Construction and Destruction

    public LegacyDicomDeviceConfigurationView(ApplicationConfiguration appConfig)
    {
      // Must run first: it creates the controls and attaches the event handlers, so the selection
      // made in initializeDisplay already raises SelectedIndexChanged and binds the first device.
      InitializeComponent();
      Devices = appConfig.Devices;
      initializeDisplay();
    }

    #endregion

    #region Event Response

    private void deviceListView_SelectedIndexChanged(object sender, EventArgs e)
    {
      DicomDeviceConfiguration device = getSelectedDevice();

      // While the selection changes, the list briefly has no selected item, or an item whose Tag
      // is not a DICOM device; then the controls keep their current bindings.
      if (device != null)
      {
        var viewModel = new DicomConfigurationViewModel { DicomDevice = device };         
        databindDevice(viewModel);
      }     
    }

    private void retrieveReviewerCheckbox_CheckedChanged(object sender, EventArgs e)
    {
      // Runs both when the user clicks and when a binding sets Checked on rebinding, so the WADO
      // checkbox state always follows the retrieve flag of the device just bound.
      updateWadoRetriveCheckbox();
    }

    private void pingButton_Click(object sender, EventArgs e)
    {
      using( new AutoCursor(this) )// EXEMPT DisposeObjectProperly
      {
        try
        {
          Ping pingSender = new Ping();
          // Pings whatever is in the host box, even if that text is not yet validated; an empty or
          // unresolvable host throws and is reported by the catch below.
          PingReply reply = pingSender.Send(hostTextBox.Text);

          if (reply.Status == IPStatus.Success)
          {
            MessageBox.Show("Ping completed successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            // A non-success status is shown by its enum name, for example "Ping failed.  Reason:
            // TimedOut".
            MessageBox.Show("Ping failed.  Reason: " + reply.Status, "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show("Ping failed.  Reason: " + ex.Message, "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }  
      }
    }

    private void verifyButton_Click(object sender, EventArgs e)
    {
      using (new AutoCursor(this))// EXEMPT DisposeObjectProperly
      {
        try
        {
          // The local AE title comes from the general configuration and the remote one from
          // aeTextbox; the port is parsed as a ushort in the current culture, so text outside 0 to
          // 65535 throws here and is reported by the catch.
          SCUVerify scuVerify = new SCUVerify(hostTextBox.Text, ushort.Parse(portTextBox.Text, CultureInfo.CurrentCulture),
            ConfigurationManager.AppConfig.GeneralConfig.AeTitle, aeTextbox.Text);
          // Open, Verify and Close must be called in this order; Close is reached only when Open
          // and Verify return without throwing.
          scuVerify.Open();
          bool result = scuVerify.Verify();
          scuVerify.Close();

          if (result)
          {
            MessageBox.Show("Peer reached successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            MessageBox.Show("Verification error", "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
        catch (Exception ex)
        {
          // Any failure, from parsing the port to the association itself, lands here; this box is
          // owned by the control, unlike the others in this file.
          MessageBox.Show(this, "Verification Error: " + Environment.NewLine + ex.Message, "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private void newButton_Click(object sender, EventArgs e)
    {
      // getNextDeviceName returns null once all 99 candidate names are taken, and then nothing is
      // added.
      var dev = new DicomDeviceConfiguration {Name = getNextDeviceName()};

    if (dev.Name == null) return;
	   this.Devices.Add(dev);

      // Called after the add so the device count is at least one and the editors are enabled
      // before the new device is bound.
      updateDisplay();

      // The item's Tag holds the device; getSelectedDevice, removeButton_Click and
      // nameTextBox_Leave all find the device through it.
      var item = new ListViewItem(dev.Name) {Name = dev.Name, Tag = dev};
      deviceListView.Items.Add(item);
      
      foreach (ListViewItem i in deviceListView.Items)
      {
        i.Selected = false;
      }
      
      // With MultiSelect off, clearing every item and then selecting this one raises
      // SelectedIndexChanged, which binds the editors to the new device.
      item.Selected = true;
     
      this.nameTextBox.Focus();
    }

    private void removeButton_Click(object sender, EventArgs e)
    {
      // With MultiSelect off, SelectedItems holds at most one item, so the first entry is the
      // whole selection.
      if (deviceListView.SelectedItems.Count < 1)
      {
        return;
      }

      ListViewItem listViewItem = deviceListView.SelectedItems[0];
      var dev = (DicomDeviceConfiguration)listViewItem.Tag;     

      if (dev == null)
      {
        return;
      }

      this.Devices.Remove(dev);
      deviceListView.Items.Remove(listViewItem);
      // When the last DICOM device is gone, this clears and disables the editors.
      updateDisplay();

      foreach (ListViewItem item in deviceListView.Items)
      {
        item.Selected = false;
      }

      // Selects the last remaining item, which rebinds the editors; for example, removing the
      // second of three devices leaves two, and index 1 is selected.
      if (deviceListView.Items.Count > 0)
      {
        int index = deviceListView.Items.Count - 1;
        deviceListView.Items[index].Selected = true;
      }
    }

    private void nameTextBox_Leave(object sender, EventArgs e)
    {
        DicomDeviceConfiguration dev = null;
        if (deviceListView.SelectedItems.Count > 0)
        {
            dev = (DicomDeviceConfiguration)(deviceListView.SelectedItems[0].Tag);
        }
        if (dev == null)
        {
            return;
        }
        // WinForms raises Leave before Validating, so this writes the trimmed name and renames the
        // list item before validateDeviceName checks the text.
        dev.Name = nameTextBox.Text.Trim();

        foreach (ListViewItem i in deviceListView.Items)
        {
            // Compares by reference, so only the item whose Tag is this device object is renamed.
            if ((DicomDeviceConfiguration)i.Tag == dev)
            {
                i.Text = dev.Name;
            }
        }
    }

    private void deviceListView_MouseUp(object sender, MouseEventArgs e)
    {
      // if no item was clicked then reselect the current selected row

      if (deviceListView.Items.Count > 0)
      {
          // Clicking the empty area below the items clears the ListView selection; the item whose
          // text matches the name box is selected again so the editors stay bound to it.
          if (deviceListView.GetItemAt(e.X, e.Y) == null)
          {
              for (int i = 0; i < deviceListView.Items.Count; i++)
              {
                  if (deviceListView.Items[i].Text == nameTextBox.Text)
                  {
                      deviceListView.Items[i].Selected = true;
                  }
              }
          }
      }
    }

    private void nameTextBox_Validating(object sender, CancelEventArgs e)
    {
      string errorMessage;
      if (!validateDeviceName(this.nameTextBox.Text, out errorMessage))
      {
        // Cancelling keeps focus in the box; the whole text is selected so it can be retyped, and
        // the message stays until nameTextBox_Validated clears it.
        e.Cancel = true;
        this.nameTextBox.Select(0, this.nameTextBox.Text.Length);
        this.errorProvider.SetError(this.nameTextBox, errorMessage);   	
      }
    }

    private void nameTextBox_Validated(object sender, EventArgs e)
    {
      // Validated fires only after Validating passed, so clearing the error here removes a message
      // set by an earlier failed attempt.
      this.errorProvider.SetError(this.nameTextBox, "");
    }

    private void hostTextBox_Validated(object sender, EventArgs e)
    {
      this.errorProvider.SetError(this.hostTextBox, "");
    }

    private void hostTextBox_Validating(object sender, CancelEventArgs e)
    {
      string errorMessage;
      if (!validateHostName(this.hostTextBox.Text, out errorMessage))
      {
        // Same pattern as the name box: focus stays, the text is selected and the reason is shown
        // next to the box.
        e.Cancel = true;
        this.hostTextBox.Select(0, this.hostTextBox.Text.Length);
        this.errorProvider.SetError(this.hostTextBox, errorMessage);   	
      }
    }

    private void portTextBox_Validated(object sender, EventArgs e)
    {
      this.errorProvider.SetError(this.portTextBox, "");
    }

    private void portTextBox_Validating(object sender, CancelEventArgs e)
    {
      string errorMessage;
      if (!validatePortNumber(this.portTextBox.Text, out errorMessage))
      {
        // Same pattern as the name box, using the result of validatePortNumber.
        e.Cancel = true;
        this.portTextBox.Select(0, this.portTextBox.Text.Length);
        this.errorProvider.SetError(this.portTextBox, errorMessage);          
      }
    }

    private void aeTextbox_Validated(object sender, EventArgs e)
    {
      this.errorProvider.SetError(this.aeTextbox, "");
    }

    private void aeTextbox_Validating(object sender, CancelEventArgs e)
    {
      string errorMessage;
      if (!validateAeTitle(this.aeTextbox.Text, out errorMessage))
      {
        // Same pattern as the name box, using the result of validateAeTitle.
        e.Cancel = true;
        this.aeTextbox.Select(0, this.aeTextbox.Text.Length);
        this.errorProvider.SetError(this.aeTextbox, errorMessage);
      }
    }

    private void wadoUrlTextbox_Validated(object sender, EventArgs e)
    {
      this.errorProvider.SetError(this.wadoUrlTextbox, "");
    }

    private void wadoUrlTextbox_Validating(object sender, CancelEventArgs e)
    {
      string errorMessage;
      if (!validateWadoUrl(this.wadoUrlTextbox.Text, out errorMessage))
      {
        // Same pattern as the name box; the URL is required only while the WADO checkbox is
        // checked.
        e.Cancel = true;
        this.wadoUrlTextbox.Select(0, this.wadoUrlTextbox.Text.Length);
        this.errorProvider.SetError(this.wadoUrlTextbox, errorMessage);
      }
    }

    #endregion

    #region Helper Functions

    /// <summary>
    /// Tries the localized prefix followed by a space and a number from 1 to 99 and returns the
    /// first candidate not used as text by any list item; for example, with "&lt;prefix&gt; 1" and
    /// "&lt;prefix&gt; 3" listed, it returns "&lt;prefix&gt; 2".
    /// </summary>
    private string getNextDeviceName()
    {
      bool conflict;
      string postfix;

      string prefix = LocalizationHelper.GetString("NewDevicePrefix");

      // When every number from 1 to 99 is taken, the loop ends and null is returned, which
      // newButton_Click treats as nothing to add.
      for (int i = 1; i < 100; i++)
      {
        postfix = " " + i.ToString(CultureInfo.CurrentCulture);

        string candidate = prefix + postfix;

        conflict = false;
        for (int j = 0; j < deviceListView.Items.Count; j++)
        {
          if (deviceListView.Items[j].Text == candidate)
          {
            conflict = true;
          }
        }

        if (!conflict)
        {
          return candidate;
        }
      }

      return null;
    }

    private void initializeDisplay()
    {
      // Only DicomDeviceConfiguration entries are listed; any other device kinds in Devices stay
      // in the list but are not shown.
      this.deviceListView.Items.Clear();

      foreach (DicomDeviceConfiguration i in this.Devices.OfType<DicomDeviceConfiguration>())
      {
          var item = new ListViewItem(i.Name) { Tag = i };
          this.deviceListView.Items.Add(item);
      }

      // Selecting the first item raises SelectedIndexChanged, which binds the editors to that
      // device; with no items the editors stay unbound and updateDisplay disables them.
      if (this.deviceListView.Items.Count > 0)
      {
        this.deviceListView.Items[0].Selected = true;
      }

      updateDisplay();
    }
    
    private void databindDevice(DicomConfigurationViewModel device)
    {
      // A control allows only one binding per property, and adding a second "Text" or "Checked"
      // binding throws ArgumentException. The old bindings must be cleared before rebinding to
      // another device. Mono's Clear leaves a cleared binding writing the control's values to its
      // old device, so the old bindings are first told to write no more.
      foreach (Control control in new Control[] { nameTextBox, hostTextBox, portTextBox, aeTextbox, wadoUrlTextbox, storageProviderReviewerCheckbox, queryReviewerCheckbox,
        retrieveReviewerCheckbox, wadoReviewerCheckbox, worklistReviewerCheckbox, storageCommitProviderReviewerCheckbox, mppsProviderReviewerCheckbox })
        foreach (Binding binding in control.DataBindings)
          binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
      this.nameTextBox.DataBindings.Clear();
      this.hostTextBox.DataBindings.Clear();
      this.portTextBox.DataBindings.Clear();
      this.aeTextbox.DataBindings.Clear();
      this.wadoUrlTextbox.DataBindings.Clear();
      this.storageProviderReviewerCheckbox.DataBindings.Clear();
      this.queryReviewerCheckbox.DataBindings.Clear();
      this.retrieveReviewerCheckbox.DataBindings.Clear();
      this.wadoReviewerCheckbox.DataBindings.Clear();
      this.worklistReviewerCheckbox.DataBindings.Clear();
      this.storageCommitProviderReviewerCheckbox.DataBindings.Clear();
      this.mppsProviderReviewerCheckbox.DataBindings.Clear();

      // formattingEnabled is false and the update mode is OnPropertyChanged, so each keystroke or
      // click is pushed to the view model at once rather than on validation.
      this.nameTextBox.DataBindings.Add("Text", device, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
      this.hostTextBox.DataBindings.Add("Text", device, "Host", false, DataSourceUpdateMode.OnPropertyChanged);
      this.portTextBox.DataBindings.Add("Text", device, "Port", false, DataSourceUpdateMode.OnPropertyChanged);
      this.aeTextbox.DataBindings.Add("Text", device, "AeTitle", false, DataSourceUpdateMode.OnPropertyChanged);
      this.wadoUrlTextbox.DataBindings.Add("Text", device, "WadoGetUrl", false, DataSourceUpdateMode.OnPropertyChanged);
      this.storageProviderReviewerCheckbox.DataBindings.Add("Checked", device, "IsStorageSCP", false, DataSourceUpdateMode.OnPropertyChanged);
      this.queryReviewerCheckbox.DataBindings.Add("Checked", device, "IsQuerySCP", false, DataSourceUpdateMode.OnPropertyChanged);
      this.retrieveReviewerCheckbox.DataBindings.Add("Checked", device, "IsRetrieveSCP", false, DataSourceUpdateMode.OnPropertyChanged);
      this.wadoReviewerCheckbox.DataBindings.Add("Checked", device, "IsWadoSCP", false, DataSourceUpdateMode.OnPropertyChanged);
      this.worklistReviewerCheckbox.DataBindings.Add("Checked", device, "IsModalityWorklist", false, DataSourceUpdateMode.OnPropertyChanged);
      this.storageCommitProviderReviewerCheckbox.DataBindings.Add("Checked", device, "IsStorageCommitSCP", false, DataSourceUpdateMode.OnPropertyChanged);
      this.mppsProviderReviewerCheckbox.DataBindings.Add("Checked", device, "IsMppsSCP", false, DataSourceUpdateMode.OnPropertyChanged);

      // Hide checkboxes that are not activated.
      if (!ActivationManager.Activation.HasFeature(Feature.DicomSend) && !ActivationManager.Activation.HasFeature(Feature.DicomRetrieve))
      {
        // Setting Checked after binding pushes false through the binding to the view model, so a
        // hidden feature is also switched off for the bound device.
        storageProviderReviewerCheckbox.Checked = false;
        storageProviderReviewerCheckbox.Visible = false;
      }

      if (!ActivationManager.Activation.HasFeature(Feature.DicomQueryForExplorer) && !ActivationManager.Activation.HasFeature(Feature.DicomQueryForExplorer))
      {
        queryReviewerCheckbox.Checked = false;
        queryReviewerCheckbox.Visible = false;
      }

      if (!ActivationManager.Activation.HasFeature(Feature.DicomWorklist))
      {
        worklistReviewerCheckbox.Checked = false;
        worklistReviewerCheckbox.Visible = false;
      }

      if (!ActivationManager.Activation.HasFeature(Feature.ExportIrwf))
      {
        // The storage commitment and MPPS checkboxes both depend on the ExportIrwf feature, the
        // same feature the designer sets as RequiredFeature for the WADO checkbox and panel.
        storageCommitProviderReviewerCheckbox.Checked = false;
        storageCommitProviderReviewerCheckbox.Visible = false;

        mppsProviderReviewerCheckbox.Checked = false;
        mppsProviderReviewerCheckbox.Visible = false;
      }
      
    }

    private void updateDisplay()
    {
        // The editors are enabled whenever at least one DICOM device exists, even if none is
        // selected.
        if (this.Devices.OfType<DicomDeviceConfiguration>().Count() > 0)
        {
            this.nameTextBox.Enabled = true;
            this.hostTextBox.Enabled = true;
            this.portTextBox.Enabled = true;
            this.aeTextbox.Enabled = true;
            this.storageCommitProviderReviewerCheckbox.Enabled = true;
            this.storageProviderReviewerCheckbox.Enabled = true;
            this.worklistReviewerCheckbox.Enabled = true;
            this.queryReviewerCheckbox.Enabled = true;
            this.retrieveReviewerCheckbox.Enabled = true;
            this.mppsProviderReviewerCheckbox.Enabled = true;
        }
        else
        {
            // With no device left, each editor is cleared and disabled so no stale values from the
            // removed device stay visible.
            this.nameTextBox.Text = String.Empty;
            this.nameTextBox.Enabled = false;
            this.hostTextBox.Text = String.Empty;
            this.hostTextBox.Enabled = false;
            this.portTextBox.Text = String.Empty;
            this.portTextBox.Enabled = false;
            this.aeTextbox.Text = String.Empty;
            this.aeTextbox.Enabled = false;
            this.storageCommitProviderReviewerCheckbox.Checked = false;
            this.storageCommitProviderReviewerCheckbox.Enabled = false;
            this.storageProviderReviewerCheckbox.Checked = false;
            this.storageProviderReviewerCheckbox.Enabled = false;
            this.worklistReviewerCheckbox.Checked = false;
            this.worklistReviewerCheckbox.Enabled = false;
            this.queryReviewerCheckbox.Checked = false;
            this.queryReviewerCheckbox.Enabled = false;
            this.retrieveReviewerCheckbox.Checked = false;
            this.retrieveReviewerCheckbox.Enabled = false;
            this.mppsProviderReviewerCheckbox.Enabled = false;
        }

        // Runs in both branches so the WADO checkbox follows the retrieve checkbox, which the else
        // branch has just unchecked.
        updateWadoRetriveCheckbox();
    }

    private void updateWadoRetriveCheckbox()
    {
      // WADO can be chosen only for a device that also retrieves; unchecking retrieve clears WADO
      // both in the checkbox and, directly, on the selected device.
      if (this.retrieveReviewerCheckbox.Checked)
      {
        this.wadoReviewerCheckbox.Enabled = true;
      }
      else
      {
        this.wadoReviewerCheckbox.Enabled = false;
        this.wadoReviewerCheckbox.Checked = false;

        var device = getSelectedDevice();
        if (device != null)
        {
          device.IsWadoSCP = false;
        }
      }
    }

    private DicomDeviceConfiguration getSelectedDevice()
    {
        if (deviceListView.SelectedIndices.Count > 0)
        {
            ListViewItem item = deviceListView.SelectedItems[0];

            // Returns the device only when the Tag is a DicomDeviceConfiguration; with no
            // selection or another Tag type it returns null.
            if( item.Tag != null && item.Tag is DicomDeviceConfiguration )
            {
                return item.Tag as DicomDeviceConfiguration;
            }
        }

        return null;
    }

    private bool validateDeviceName(string deviceName, out string errorMessage)
    {
        DicomDeviceConfiguration selectedDevice = null;
        errorMessage = string.Empty;

        // Reads nameTextBox.Text directly, which is the text the Validating handler passes in; an
        // empty name fails first.
        if (this.nameTextBox.Text.Length < 1)
        {
            errorMessage = LocalizationHelper.GetString("ErrorNoName");
            return false;
        }

        if (this.deviceListView.SelectedItems.Count > 0)
        {
            selectedDevice = (DicomDeviceConfiguration)this.deviceListView.SelectedItems[0].Tag;
        }

        // The selected device is skipped so a device does not clash with its own name; the
        // comparison is case-sensitive and uses the untrimmed text.
        foreach (DicomDeviceConfiguration device in this.Devices.OfType<DicomDeviceConfiguration>())
        {
            if( device != selectedDevice && this.nameTextBox.Text == device.Name)
            {
                errorMessage = LocalizationHelper.GetString("ErrorDeviceNameNotUnique");
                return false;
            }
        }                   

      return true;
    }

    private static bool validatePortNumber(string port, out string errorMessage)
    {
      bool success = true;
      errorMessage = string.Empty;

      // An empty box gets its own message; otherwise the text must parse as an int in the current
      // culture, so "104" passes and "abc" fails.
      if (port.Length < 1)
      {
        errorMessage = LocalizationHelper.GetString("ErrorNoTcpPort");
        return false;
      }

      try
      {
        int.Parse(port, CultureInfo.CurrentCulture);
      }
      catch (Exception)
      {
        success = false;
        errorMessage = LocalizationHelper.GetString("ErrorTcpPortInvalid");
      }

      return success;
    }

    private static bool validateHostName(string hostName, out string errorMessage)
    {
      errorMessage = string.Empty;

      // Only emptiness is checked here; whether the host resolves is learned only through ping or
      // verify.
      if (hostName.Length < 1)
      {
        errorMessage = LocalizationHelper.GetString("ErrorNoHost");
        return false;
      }

      return true;
    }

    private static bool validateAeTitle(string aeTitle, out string errorMessage)
    {
      errorMessage = string.Empty;

      // Only emptiness is checked here; the title is not checked for length or characters.
      if (aeTitle.Length < 1)
      {
        errorMessage = LocalizationHelper.GetString("ErrorNoAETitle");
        return false;
      }

      return true;
    }

    private bool validateWadoUrl(string wadoUrl, out string errorMessage)
    {
      errorMessage = string.Empty;

      // An empty URL is accepted while the WADO checkbox is unchecked, for example for a device
      // that does not offer WADO.
      if( wadoUrl.Length < 1 && this.wadoReviewerCheckbox.Checked)
      {
          errorMessage = LocalizationHelper.GetString("ErrorNoWadoUrl");
          return false;
      }

      return true;
    }
    #endregion

    #region Component Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components holds the non-control parts made in InitializeComponent, such as errorProvider;
      // the controls themselves are disposed by the base class.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegacyDicomDeviceConfigurationView));
            this.deviceInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.deviceSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.deviceListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.retrieveReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.wadoReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.mppsProviderReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.storageCommitProviderReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.storageProviderReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.worklistReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.queryReviewerCheckbox = new Reviewer.Controls.ReviewerCheckbox();
            this.deviceInfoButtonsReviewerPanel3 = new Reviewer.Controls.ReviewerPanel();
            this.pingButton = new System.Windows.Forms.Button();
            this.newButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.verifyButton = new System.Windows.Forms.Button();
            this.deviceInfoWadoReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.wadoUrlTextbox = new System.Windows.Forms.TextBox();
            this.wadoUrlLabel = new System.Windows.Forms.Label();
            this.deviceInfoBasicReviewerPanel = new Reviewer.Controls.ReviewerPanel();
            this.hostTextBox = new System.Windows.Forms.TextBox();
            this.deviceNameLabel = new System.Windows.Forms.Label();
            this.hostLabel = new System.Windows.Forms.Label();
            this.aeDescLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.aeTitleLabel = new System.Windows.Forms.Label();
            this.portDescLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.hostDescLabel = new System.Windows.Forms.Label();
            this.aeTextbox = new System.Windows.Forms.TextBox();
            this.nameDescLabel = new System.Windows.Forms.Label();
            this.deviceInformationGroupBox.SuspendLayout();
            this.deviceSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.deviceInfoButtonsReviewerPanel3.SuspendLayout();
            this.deviceInfoWadoReviewerPanel.SuspendLayout();
            this.deviceInfoBasicReviewerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // deviceInformationGroupBox
            // 
            resources.ApplyResources(this.deviceInformationGroupBox, "deviceInformationGroupBox");
            this.deviceInformationGroupBox.Controls.Add(this.deviceInfoButtonsReviewerPanel3);
            this.deviceInformationGroupBox.Controls.Add(this.deviceInfoWadoReviewerPanel);
            this.deviceInformationGroupBox.Controls.Add(this.deviceInfoBasicReviewerPanel);
            this.deviceInformationGroupBox.Name = "deviceInformationGroupBox";
            this.deviceInformationGroupBox.TabStop = false;
            // 
            // deviceSettingsGroupBox
            // 
            resources.ApplyResources(this.deviceSettingsGroupBox, "deviceSettingsGroupBox");
            this.deviceSettingsGroupBox.Controls.Add(this.retrieveReviewerCheckbox);
            this.deviceSettingsGroupBox.Controls.Add(this.wadoReviewerCheckbox);
            this.deviceSettingsGroupBox.Controls.Add(this.mppsProviderReviewerCheckbox);
            this.deviceSettingsGroupBox.Controls.Add(this.storageCommitProviderReviewerCheckbox);
            this.deviceSettingsGroupBox.Controls.Add(this.storageProviderReviewerCheckbox);
            this.deviceSettingsGroupBox.Controls.Add(this.worklistReviewerCheckbox);
            this.deviceSettingsGroupBox.Controls.Add(this.queryReviewerCheckbox);
            this.deviceSettingsGroupBox.Name = "deviceSettingsGroupBox";
            this.deviceSettingsGroupBox.TabStop = false;
            // 
            // deviceListView
            // 
            resources.ApplyResources(this.deviceListView, "deviceListView");
            this.deviceListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.deviceListView.FullRowSelect = true;
            this.deviceListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.deviceListView.HideSelection = false;
            this.deviceListView.MultiSelect = false;
            this.deviceListView.Name = "deviceListView";
            this.deviceListView.UseCompatibleStateImageBehavior = false;
            this.deviceListView.View = System.Windows.Forms.View.Details;
            this.deviceListView.SelectedIndexChanged += new System.EventHandler(this.deviceListView_SelectedIndexChanged);
            this.deviceListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.deviceListView_MouseUp);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // retrieveReviewerCheckbox
            // 
            resources.ApplyResources(this.retrieveReviewerCheckbox, "retrieveReviewerCheckbox");
            this.retrieveReviewerCheckbox.Name = "retrieveReviewerCheckbox";
            this.retrieveReviewerCheckbox.RequiredFeature = Reviewer.Common.Activation.Feature.DicomRetrieve;
            this.retrieveReviewerCheckbox.UseVisualStyleBackColor = true;
            this.retrieveReviewerCheckbox.CheckedChanged += new System.EventHandler(this.retrieveReviewerCheckbox_CheckedChanged);
            // 
            // wadoReviewerCheckbox
            // 
            resources.ApplyResources(this.wadoReviewerCheckbox, "wadoReviewerCheckbox");
            this.wadoReviewerCheckbox.Name = "wadoReviewerCheckbox";
            this.wadoReviewerCheckbox.RequiredFeature = Reviewer.Common.Activation.Feature.ExportIrwf;
            this.wadoReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // mppsProviderReviewerCheckbox
            // 
            resources.ApplyResources(this.mppsProviderReviewerCheckbox, "mppsProviderReviewerCheckbox");
            this.mppsProviderReviewerCheckbox.Name = "mppsProviderReviewerCheckbox";
            this.mppsProviderReviewerCheckbox.RequiredFeature = Reviewer.Common.Activation.Feature.ExportIrwf;
            this.mppsProviderReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // storageCommitProviderReviewerCheckbox
            // 
            resources.ApplyResources(this.storageCommitProviderReviewerCheckbox, "storageCommitProviderReviewerCheckbox");
            this.storageCommitProviderReviewerCheckbox.Name = "storageCommitProviderReviewerCheckbox";
            this.storageCommitProviderReviewerCheckbox.RequiredFeature = Reviewer.Common.Activation.Feature.ExportIrwf;
            this.storageCommitProviderReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // storageProviderReviewerCheckbox
            // 
            resources.ApplyResources(this.storageProviderReviewerCheckbox, "storageProviderReviewerCheckbox");
            this.storageProviderReviewerCheckbox.Name = "storageProviderReviewerCheckbox";
            this.storageProviderReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // worklistReviewerCheckbox
            // 
            resources.ApplyResources(this.worklistReviewerCheckbox, "worklistReviewerCheckbox");
            this.worklistReviewerCheckbox.Name = "worklistReviewerCheckbox";
            this.worklistReviewerCheckbox.RequiredFeature = Reviewer.Common.Activation.Feature.DicomWorklist;
            this.worklistReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // queryReviewerCheckbox
            // 
            resources.ApplyResources(this.queryReviewerCheckbox, "queryReviewerCheckbox");
            this.queryReviewerCheckbox.Name = "queryReviewerCheckbox";
            this.queryReviewerCheckbox.UseVisualStyleBackColor = true;
            // 
            // deviceInfoButtonsReviewerPanel3
            // 
            this.deviceInfoButtonsReviewerPanel3.Controls.Add(this.pingButton);
            this.deviceInfoButtonsReviewerPanel3.Controls.Add(this.newButton);
            this.deviceInfoButtonsReviewerPanel3.Controls.Add(this.removeButton);
            this.deviceInfoButtonsReviewerPanel3.Controls.Add(this.verifyButton);
            resources.ApplyResources(this.deviceInfoButtonsReviewerPanel3, "deviceInfoButtonsReviewerPanel3");
            this.deviceInfoButtonsReviewerPanel3.GradientColor = System.Drawing.Color.Empty;
            this.deviceInfoButtonsReviewerPanel3.Name = "deviceInfoButtonsReviewerPanel3";
            this.deviceInfoButtonsReviewerPanel3.Rotation = 0F;
            // 
            // pingButton
            // 
            resources.ApplyResources(this.pingButton, "pingButton");
            this.pingButton.Name = "pingButton";
            this.pingButton.UseVisualStyleBackColor = true;
            this.pingButton.Click += new System.EventHandler(this.pingButton_Click);
            // 
            // newButton
            // 
            resources.ApplyResources(this.newButton, "newButton");
            this.newButton.Name = "newButton";
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // verifyButton
            // 
            resources.ApplyResources(this.verifyButton, "verifyButton");
            this.verifyButton.Name = "verifyButton";
            this.verifyButton.UseVisualStyleBackColor = true;
            this.verifyButton.Click += new System.EventHandler(this.verifyButton_Click);
            // 
            // deviceInfoWadoReviewerPanel
            // 
            this.deviceInfoWadoReviewerPanel.Controls.Add(this.wadoUrlTextbox);
            this.deviceInfoWadoReviewerPanel.Controls.Add(this.wadoUrlLabel);
            resources.ApplyResources(this.deviceInfoWadoReviewerPanel, "deviceInfoWadoReviewerPanel");
            this.deviceInfoWadoReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.deviceInfoWadoReviewerPanel.Name = "deviceInfoWadoReviewerPanel";
            this.deviceInfoWadoReviewerPanel.RequiredFeature = Reviewer.Common.Activation.Feature.ExportIrwf;
            this.deviceInfoWadoReviewerPanel.Rotation = 0F;
            // 
            // wadoUrlTextbox
            // 
            resources.ApplyResources(this.wadoUrlTextbox, "wadoUrlTextbox");
            this.wadoUrlTextbox.Name = "wadoUrlTextbox";
            this.wadoUrlTextbox.Validating += new System.ComponentModel.CancelEventHandler(this.wadoUrlTextbox_Validating);
            this.wadoUrlTextbox.Validated += new System.EventHandler(this.wadoUrlTextbox_Validated);
            // 
            // wadoUrlLabel
            // 
            resources.ApplyResources(this.wadoUrlLabel, "wadoUrlLabel");
            this.wadoUrlLabel.Name = "wadoUrlLabel";
            // 
            // deviceInfoBasicReviewerPanel
            // 
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.hostTextBox);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.deviceNameLabel);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.hostLabel);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.aeDescLabel);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.portLabel);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.aeTitleLabel);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.portDescLabel);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.nameTextBox);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.portTextBox);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.hostDescLabel);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.aeTextbox);
            this.deviceInfoBasicReviewerPanel.Controls.Add(this.nameDescLabel);
            resources.ApplyResources(this.deviceInfoBasicReviewerPanel, "deviceInfoBasicReviewerPanel");
            this.deviceInfoBasicReviewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.deviceInfoBasicReviewerPanel.Name = "deviceInfoBasicReviewerPanel";
            this.deviceInfoBasicReviewerPanel.Rotation = 0F;
            // 
            // hostTextBox
            // 
            resources.ApplyResources(this.hostTextBox, "hostTextBox");
            this.hostTextBox.Name = "hostTextBox";
            this.hostTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.hostTextBox_Validating);
            this.hostTextBox.Validated += new System.EventHandler(this.hostTextBox_Validated);
            // 
            // deviceNameLabel
            // 
            resources.ApplyResources(this.deviceNameLabel, "deviceNameLabel");
            this.deviceNameLabel.Name = "deviceNameLabel";
            // 
            // hostLabel
            // 
            resources.ApplyResources(this.hostLabel, "hostLabel");
            this.hostLabel.Name = "hostLabel";
            // 
            // aeDescLabel
            // 
            resources.ApplyResources(this.aeDescLabel, "aeDescLabel");
            this.aeDescLabel.Name = "aeDescLabel";
            // 
            // portLabel
            // 
            resources.ApplyResources(this.portLabel, "portLabel");
            this.portLabel.Name = "portLabel";
            // 
            // aeTitleLabel
            // 
            resources.ApplyResources(this.aeTitleLabel, "aeTitleLabel");
            this.aeTitleLabel.Name = "aeTitleLabel";
            // 
            // portDescLabel
            // 
            resources.ApplyResources(this.portDescLabel, "portDescLabel");
            this.portDescLabel.Name = "portDescLabel";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Leave += new System.EventHandler(this.nameTextBox_Leave);
            this.nameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nameTextBox_Validating);
            this.nameTextBox.Validated += new System.EventHandler(this.nameTextBox_Validated);
            // 
            // portTextBox
            // 
            resources.ApplyResources(this.portTextBox, "portTextBox");
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.portTextBox_Validating);
            this.portTextBox.Validated += new System.EventHandler(this.portTextBox_Validated);
            // 
            // hostDescLabel
            // 
            resources.ApplyResources(this.hostDescLabel, "hostDescLabel");
            this.hostDescLabel.Name = "hostDescLabel";
            // 
            // aeTextbox
            // 
            resources.ApplyResources(this.aeTextbox, "aeTextbox");
            this.aeTextbox.Name = "aeTextbox";
            this.aeTextbox.Validating += new System.ComponentModel.CancelEventHandler(this.aeTextbox_Validating);
            this.aeTextbox.Validated += new System.EventHandler(this.aeTextbox_Validated);
            // 
            // nameDescLabel
            // 
            resources.ApplyResources(this.nameDescLabel, "nameDescLabel");
            this.nameDescLabel.Name = "nameDescLabel";
            // 
            // LegacyDicomDeviceConfigurationView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.deviceListView);
            this.Controls.Add(this.deviceSettingsGroupBox);
            this.Controls.Add(this.deviceInformationGroupBox);
            this.Name = "LegacyDicomDeviceConfigurationView";
            this.deviceInformationGroupBox.ResumeLayout(false);
            this.deviceSettingsGroupBox.ResumeLayout(false);
            this.deviceSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.deviceInfoButtonsReviewerPanel3.ResumeLayout(false);
            this.deviceInfoWadoReviewerPanel.ResumeLayout(false);
            this.deviceInfoWadoReviewerPanel.PerformLayout();
            this.deviceInfoBasicReviewerPanel.ResumeLayout(false);
            this.deviceInfoBasicReviewerPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion

    #endregion

    #region Windows Form Designer generated code

    private GroupBox deviceInformationGroupBox;
    private Button pingButton;
    private GroupBox deviceSettingsGroupBox;
    private Button verifyButton;
    private Label aeTitleLabel;
    private Label portLabel;
    private Label hostLabel;
    private Label deviceNameLabel;
    private Button newButton;
    private Button removeButton;
    private Label aeDescLabel;
    private Label portDescLabel;
    private Label hostDescLabel;
    private Label nameDescLabel;
    private TextBox aeTextbox;
    private TextBox portTextBox;
    private TextBox hostTextBox;
    private TextBox nameTextBox;
    /// <summary>
    /// Shows one row per DICOM device with MultiSelect off, so at most one item is selected; each
    /// item's Tag is the device it stands for.
    /// </summary>
    private ListView deviceListView;
    private ColumnHeader columnHeader1;
    /// <summary>
    /// Shows the reason a text box failed validation; each Validated handler clears its own box's
    /// message.
    /// </summary>
    private ErrorProvider errorProvider;
    private Controls.ReviewerCheckbox queryReviewerCheckbox;
    private Controls.ReviewerCheckbox worklistReviewerCheckbox;
    private Controls.ReviewerCheckbox storageProviderReviewerCheckbox;
    private Controls.ReviewerCheckbox mppsProviderReviewerCheckbox;
    private Controls.ReviewerCheckbox storageCommitProviderReviewerCheckbox;
    /// <summary>
    /// Enabled only while the retrieve checkbox is checked; see updateWadoRetriveCheckbox.
    /// </summary>
    private Controls.ReviewerCheckbox wadoReviewerCheckbox;
    /// <summary>
    /// Bound to the device's WadoGetUrl and required only while the WADO checkbox is checked.
    /// </summary>
    private TextBox wadoUrlTextbox;
    private Label wadoUrlLabel;
    private Controls.ReviewerPanel deviceInfoBasicReviewerPanel;
    private Controls.ReviewerPanel deviceInfoButtonsReviewerPanel3;
    private Controls.ReviewerPanel deviceInfoWadoReviewerPanel;
    /// <summary>
    /// Changing its Checked state raises CheckedChanged, which enables or clears the WADO checkbox.
    /// </summary>
    private Controls.ReviewerCheckbox retrieveReviewerCheckbox;
    #endregion
  }
}
