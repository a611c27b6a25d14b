/*
 * Runs a product activation wizard on a Crownwood DotNetMagic WizardDialog, where the user
 * activates either over the network or by phone. A key that passes the format check on the key
 * page is stored in ProductKey, and Next then jumps to the network or phone page according to the
 * radio choice. The network path runs GetActivationCode on a worker thread, and its callback
 * decides the outcome. The phone path parses a typed activation code and checks its installation
 * id against the one made in the constructor. Both paths add the product code to the stored
 * InstallationInfo and, if it validates, save it and show the complete page; otherwise they fill
 * ErrorMessage and show the fail page.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;

using Crownwood.DotNetMagic.Controls;

using Reviewer.Common.Activation;
using Reviewer.Configuration;
using Reviewer.Localization;

namespace Reviewer
{
    public class ActivationWizard : Crownwood.DotNetMagic.Forms.WizardDialog
    {
        #region Fields, Consts and Structs

        /// <summary>
        /// Text for the fail page. It is written on the UI thread or on the activation callback's
        /// worker thread, and ShowActivationFailed reads it once back on the UI thread.
        /// </summary>
        protected string ErrorMessage;
        /// <summary>
        /// Set only after the key page's text passes the 25-character check, and read when the
        /// network or phone page is entered.
        /// </summary>
        protected string ProductKey;
        /// <summary>
        /// Shown on the phone page and compared with the installation id parsed from a typed
        /// activation code, so both must come from this same instance.
        /// </summary>
        protected ActivatorClientClassLibrary.InstallationId installationId;
        private System.ComponentModel.IContainer components;
        private WizardPage choosePage;
        private Label phoneLabel;
        private Label internetLabel;
        private RadioButton phoneRadioButton;
        private RadioButton netRadioButton;
        private WizardPage productKeyPage;
        private Label descriptionLabel;
        private Label productKeyLabel;
        private WizardPage netActivationPage;
        private WizardPage phoneActivationPage;
        private WizardPage completePage;
        private ProgressBar activationProgressBar;
        private WizardPage failPage;
        private Label statusLabel;
        private Label instuctionLabel;
        private Label phoneInstallationIdLabel;
        private Label phoneProductKeyLabel;
        private Label phoneInfoLabel;
        private Label phoneActivationCodeLabel;
        private Label completeStatusLabel;
        private Label completeTitleLabel;
        private Label failedStatusLabel;
        private Label failedTitleLabel;
        private Label badProductKeyFormatLabel;
        private Label badActivationCodeFormatLabel;
        private Label currentFeaturesLabel;
        private ListView activationCodeListView;
        private ColumnHeader featureColumnHeader;
        private ColumnHeader descriptionColumnHeader;
        private System.Windows.Forms.MaskedTextBox productKeyTextBox;
        private System.Windows.Forms.MaskedTextBox phoneProductKeyTextBox;
        private System.Windows.Forms.MaskedTextBox installationIdTextBox;
        private System.Windows.Forms.MaskedTextBox activationCodeTextBox;

        /// <summary>
        /// Matches GetActivationCode, so the call can be started with BeginInvoke and finished with
        /// EndInvoke in ActivationCallback.
        /// </summary>
        protected delegate ActivatorClientClassLibrary.ActivationCode ActivationDelegate(string productKey,
            ActivatorClientClassLibrary.InstallationId installationId);

        /// <summary>
        /// Parameterless delegate used to re-post the Show methods onto the UI thread.
        /// </summary>
        protected delegate void RecursionDelegate();

        #endregion

        #region Constructor

        public ActivationWizard()
        {
            InitializeComponent();

            // Made once per dialog and kept for its lifetime, so a new dialog gets a new id and a
            // phone code only matches the dialog that showed it.
            installationId = ActivatorClientClassLibrary.InstallationId.CreateNew();

        }

        #endregion

        #region Event Handlers
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Fills the phone page instructions with the configured OemLine4 value.
            instuctionLabel.Text = String.Format("Please call {0} and provide the following information",
                ConfigurationManager.AppConfig.OemConfig.OemLine4);


        }
        #endregion

        /// <summary>
        /// Returns true only when both arrays have the same length and equal bytes at every index.
        /// For example, {1,2} against {1,2,3} fails on length before any byte is read. A null
        /// argument throws at the Length check.
        /// </summary>
        protected static bool CompareByteArrays(Byte[] firstArray, Byte[] secondArray)
        {
            int i = 0;
            if (firstArray.Length != secondArray.Length)
            {
                return false;
            }
            else
            {
                i = firstArray.Length;
            }

            for (int x = 0; x < i; x++)
            {
                if (firstArray[x] != secondArray[x])
                {
                    return false;
                }
            }

            return true;
        }

        protected void ShowActivationCompleted()
        {
            // ActivationCallback calls this from a worker thread. BeginInvoke queues the same
            // method on the UI thread, where InvokeRequired is false and the else branch switches
            // the page.
            if (this.InvokeRequired)
            {
                BeginInvoke(new RecursionDelegate(ShowActivationCompleted));

            }
            else
            {
                // The complete page's buttons and feature list are filled in OnWizardPageEnter,
                // not here.
                WizardControlField.SelectedIndex = WizardControlField.WizardPages.IndexOf(completePage);
            }


        }

        protected void ShowActivationFailed()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new RecursionDelegate(ShowActivationFailed));
            }
            else
            {
                // ErrorMessage must be set before this is called, and the label takes whatever
                // value it holds when the queued call runs.
                failedStatusLabel.Text = ErrorMessage;
                WizardControlField.SelectedIndex = WizardControlField.WizardPages.IndexOf(failPage);
            }
        }

        /// <summary>
        /// Runs on a thread pool thread when the asynchronous GetActivationCode finishes. It
        /// touches no controls directly and reports only through ShowActivationCompleted or
        /// ShowActivationFailed.
        /// </summary>
        protected void ActivationCallback(IAsyncResult ar)
        {
            ActivatorClientClassLibrary.ActivationCode activationCode;
            UInt32 activationProductCode;
            // The AsyncDelegate of the AsyncResult is the delegate BeginInvoke was called on, and
            // it is needed here to call EndInvoke.
            ActivationDelegate del = (ActivationDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate;

            try
            {
                // EndInvoke returns the result or rethrows any exception from GetActivationCode,
                // which is why the whole exchange sits inside the try.
                activationCode = del.EndInvoke(ar);

                if (activationCode.RecievedActivation)
                {
                    activationProductCode = activationCode.GetProductCode();
                }
                else
                {
                    // Only two failure causes set a message; any other cause leaves ErrorMessage
                    // as it last was.
                    switch (activationCode.FailureCause)
                    {
                        case ActivatorClientClassLibrary.ActivationFailureCause.InvalidProductKey:
                            ErrorMessage = "The product key entered was invalid.";
                            break;
                        case
                            ActivatorClientClassLibrary.ActivationFailureCause.NoActivationsRemaining:
                            ErrorMessage = "There are no activations remaining for the";
                            ErrorMessage += " given product key.";
                            break;


                    }


                    ShowActivationFailed();
                    return;
                }
            }
            catch (ActivatorClientClassLibrary.ActivationException ace)
            {
                // Each listed exception type maps to a localized string; a type not listed keeps
                // the previous ErrorMessage.
                switch (ace.Type)
                {
                    case ActivatorClientClassLibrary.ActivationExceptionType.ConnectionError:
                        ErrorMessage = LocalizationHelper.GetString("ConnectionError");
                        break;
                    case ActivatorClientClassLibrary.ActivationExceptionType.DatabaseError:
                        ErrorMessage = LocalizationHelper.GetString("DataBaseError");
                        break;
                    case ActivatorClientClassLibrary.ActivationExceptionType.DecryptionError:
                        ErrorMessage = LocalizationHelper.GetString("DecryptionError");
                        break;
                    case ActivatorClientClassLibrary.ActivationExceptionType.InstallationIdError:
                        ErrorMessage = LocalizationHelper.GetString("InstallationIdError");
                        break;
                }

                ShowActivationFailed();
                return;
            }

            // Reached only when an activation was received, so activationProductCode is set. The
            // code is added to the stored product info, and the result is accepted only if the
            // info then validates.
            Reviewer.Common.Activation.InstallationInfo installationInfo = Reviewer.Common.Activation.ActivationManager.GetProductInfo();

            installationInfo.AddProductCode(activationProductCode);

            if (installationInfo.IsValid())
            {
                ActivationManager.SetProductInfo(installationInfo);
                ShowActivationCompleted();
                return;
            }
            else
            {
                // When the updated info is not valid, nothing is saved and the fail page explains
                // why.
                ErrorMessage = "The product key enterered is not for this software.";
                ShowActivationFailed();
                return;
            }
        }

        /// <summary>
        /// Every entry first resets the buttons to Back, Cancel and Next, and then each named page
        /// adjusts them. Pages are told apart by the UniqueName values set in InitializeComponent.
        /// </summary>
        protected override void OnWizardPageEnter(Crownwood.DotNetMagic.Controls.WizardPage wp,
            Crownwood.DotNetMagic.Controls.WizardControl wc)
        {
            base.OnWizardPageEnter(wp, wc);

            // Hides both format warnings so an earlier failed check does not reappear when a page
            // is re-entered.
            badProductKeyFormatLabel.Visible = false;
            badActivationCodeFormatLabel.Visible = false;

            wc.ShowBackButton = Status.Show;
            wc.ShowCancelButton = Status.Show;
            wc.ShowNextButton = Status.Show;
            wc.ShowCloseButton = Status.Hide;
            wc.ShowFinishButton = Status.Hide;

            // Connect runs on the UI thread, then GetActivationCode runs on a worker thread
            // through BeginInvoke, and ActivationCallback moves the wizard on when it ends. The id
            // passed here is made fresh, unlike the installationId field used on the phone path.
            if (wp.UniqueName == "netActivationPage")
            {
                ActivatorClientClassLibrary.ActivatorClient activationClient = new ActivatorClientClassLibrary.ActivatorClient();
                ActivatorClientClassLibrary.InstallationId newId = ActivatorClientClassLibrary.InstallationId.CreateNew();

                activationClient.Connect(
                    ConfigurationManager.AppConfig.AdvancedConfig.ActivationServerHost,
                    ConfigurationManager.AppConfig.AdvancedConfig.ActivationServerPort.ToString(CultureInfo.CurrentCulture));

                ActivationDelegate activationDelegate =
                    new ActivationDelegate(activationClient.GetActivationCode);

                AsyncCallback AsyncActvationCallback =
                    new AsyncCallback(ActivationCallback);

                activationDelegate.BeginInvoke(ProductKey, newId, AsyncActvationCallback, null);
            }

            if (wp.UniqueName == "productKeyPage")
            {
                productKeyTextBox.Focus();

                // The Contains check keeps OemLine4 from being appended again each time the page
                // is entered.
                if (!this.descriptionLabel.Text.Contains(ConfigurationManager.AppConfig.OemConfig.OemLine4))
                {
                    this.descriptionLabel.Text += ConfigurationManager.AppConfig.OemConfig.OemLine4;
                }
            }

            if (wp.UniqueName == "phoneActivationPage")
            {
                // Hyphens from ToString are removed before the id is placed in the masked box.
                String InstallationId = installationId.ToString().Replace("-", "");
                phoneProductKeyTextBox.Text = ProductKey;
                installationIdTextBox.Text = InstallationId;
                activationCodeTextBox.Focus();
            }

            // The end page offers only Finish. The list is cleared first so re-entry adds no
            // duplicate rows, then it gets one row per activation entry, showing type then
            // description.
            if (wp.UniqueName == "completePage")
            {
                wc.ShowNextButton = Status.Hide;
                wc.ShowBackButton = Status.Hide;
                wc.ShowCancelButton = Status.Hide;
                wc.ShowFinishButton = Status.Show;

                activationCodeListView.Items.Clear();

                foreach (ActivationEntry entry in Reviewer.Common.Activation.ActivationManager.Activation.ActivationEntries)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = entry.EntryType.ToString();
                    lvi.SubItems.Add(entry.Description);
                    activationCodeListView.Items.Add(lvi);
                }
            }

            // Close replaces Next, while Back and Cancel stay visible from the reset above;
            // OnBackClick decides where Back leads.
            if (wp.UniqueName == "failPage")
            {
                wc.ShowCloseButton = Status.Show;
                wc.ShowNextButton = Status.Hide;
            }
        }

        protected override void OnWizardPageLeave(Crownwood.DotNetMagic.Controls.WizardPage wp,
            Crownwood.DotNetMagic.Controls.WizardControl wc)
        {
            base.OnWizardPageLeave(wp, wc);
        }

        protected override void OnCancelClick(object sender, EventArgs e)
        {
            base.OnCancelClick(sender, e);
        }

        /// <summary>
        /// Handles Next only for the key and phone pages, choosing the target page itself; other
        /// pages get no special handling here.
        /// </summary>
        protected override void OnNextClick(object sender, CancelEventArgs e)
        {
            // Guards against no page being selected before WizardPages is indexed.
            if (WizardControlField.SelectedIndex < 0)
            {
                return;
            }

            WizardPage wp = this.WizardControlField.WizardPages[WizardControlField.SelectedIndex];

            if (wp == null)
            {
                return;
            }

            if (wp.UniqueName == "productKeyPage")
            {
                String mText = productKeyTextBox.Text;
                // With ExcludePromptAndLiterals, Text holds only the typed characters. IsMatch has
                // no anchors, so it passes when the text contains a run of 25 digits or upper-case
                // letters. For example, ABCDE12345ABCDE12345ABCDE passes, but the same text with
                // one lowercase letter fails.
                Regex regex = new Regex("[0-9A-Z]{25}");

                if (regex.IsMatch(mText))
                {
                    ProductKey = mText;

                    // The radio choice from choosePage decides the path; phone activation skips
                    // netActivationPage.
                    if (netRadioButton.Checked)
                    {
                        WizardControlField.SelectedIndex = WizardControlField.WizardPages.IndexOf(netActivationPage);
                    }
                    else
                    {
                        WizardControlField.SelectedIndex = WizardControlField.WizardPages.IndexOf(phoneActivationPage);
                    }
                }
                else
                {
                    badProductKeyFormatLabel.Visible = true;
                }

                // Set whether the check passed or failed, once a page has been chosen here or the
                // warning shown.
                e.Cancel = true;
            }

            if (wp.UniqueName == "phoneActivationPage")
            {
                String mText = activationCodeTextBox.Text;
                // Needs a run of 32 upper-case hex digits, unanchored like the key check.
                Regex regex = new Regex("[0-9A-F]{32}");

                if (regex.IsMatch(mText))
                {
                    UInt32 productCode;

                    try
                    {
                        ActivatorClientClassLibrary.ActivationCode activation =
                            ActivatorClientClassLibrary.ActivationCode.Parse(mText);

                        // A code made for another installation id is turned into an exception so
                        // it takes the same path as a Parse failure.
                        if (!CompareByteArrays(activation.GetInstallationId(), installationId.Bytes))
                        {
                            throw new Exception();
                        }

                        productCode = activation.GetProductCode();
                    }
                    catch
                    {
                        // Any exception from parsing, the id check or GetProductCode ends up here
                        // and shows the fail page.
                        ErrorMessage = "The activation code entered was not valid.";
                        ShowActivationFailed();
                        e.Cancel = true;
                        return;
                    }

                    Reviewer.Common.Activation.InstallationInfo installationInfo =
                        Reviewer.Common.Activation.ActivationManager.GetProductInfo();

                    installationInfo.AddProductCode(productCode);

                    // Uses the same rule as the network path: save and finish only when the
                    // updated info is valid.
                    if (installationInfo.IsValid())
                    {
                        ActivationManager.SetProductInfo(installationInfo);
                        ShowActivationCompleted();
                    }
                    else
                    {
                        ErrorMessage = "The product key used to obtain an activation code is not for this product.";
                        ShowActivationFailed();
                    }
                }
                else
                {
                    badActivationCodeFormatLabel.Visible = true;
                }

                // Cancelled in every case, including the complete and fail outcomes that already
                // chose a page.
                e.Cancel = true;
            }
        }

        protected override void OnBackClick(object sender, CancelEventArgs e)
        {
            if (WizardControlField.SelectedIndex < 0)
            {
                return;
            }

            WizardPage wp = WizardControlField.WizardPages[WizardControlField.SelectedIndex];

            if (wp == null)
            {
                return;
            }

            // Back from the phone page returns to the key page, skipping netActivationPage, which
            // sits between them in WizardPages.
            if (wp.UniqueName == "phoneActivationPage")
            {
                WizardControlField.SelectedIndex = WizardControlField.WizardPages.IndexOf(productKeyPage);
                e.Cancel = true;
            }

            // After a network attempt, Back from the fail page goes to the key page so a new
            // request can start. After a phone attempt, it goes to the phone page so another code
            // can be typed.
            if (wp.UniqueName == "failPage")
            {
                if (netRadioButton.Checked)
                {
                    WizardControlField.SelectedIndex = WizardControlField.WizardPages.IndexOf(productKeyPage);
                }
                else
                {
                    WizardControlField.SelectedIndex = WizardControlField.WizardPages.IndexOf(phoneActivationPage);
                }

                e.Cancel = true;
            }

            base.OnBackClick(sender, e);
        }

        private void netRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            updateRadioButtons();
        }

        private void phoneRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            updateRadioButtons();
        }

        /// <summary>
        /// Both radio handlers call this to keep at most one option checked. Clearing one raises
        /// its own CheckedChanged, which calls this again with nothing left to clear.
        /// </summary>
        private void updateRadioButtons()
        {
            if (netRadioButton.Checked)
            {
                phoneRadioButton.Checked = false;
            }

            if (phoneRadioButton.Checked)
            {
                netRadioButton.Checked = false;
            }
        }

        private void choosePage_PropertyChanged(Crownwood.DotNetMagic.Controls.TabPage page, Crownwood.DotNetMagic.Controls.TabPage.Property prop, object oldValue)
        {
        }

        #region Disposal

        /// <summary>
        /// Releases the designer components on explicit disposal, then disposes the base dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        #region Windows Forms Designer generated code

        /// <summary>
        /// Builds the six pages in WizardPages order (choose, key, network, phone, complete, fail)
        /// and sets the UniqueName values the handlers compare. The masked boxes keep only typed
        /// characters in Text, and the network radio starts checked, which makes network the
        /// default path.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationWizard));
            this.choosePage = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.phoneLabel = new System.Windows.Forms.Label();
            this.internetLabel = new System.Windows.Forms.Label();
            this.phoneRadioButton = new System.Windows.Forms.RadioButton();
            this.netRadioButton = new System.Windows.Forms.RadioButton();
            this.productKeyPage = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.productKeyTextBox = new System.Windows.Forms.MaskedTextBox();
            this.badProductKeyFormatLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.productKeyLabel = new System.Windows.Forms.Label();
            this.netActivationPage = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.statusLabel = new System.Windows.Forms.Label();
            this.activationProgressBar = new System.Windows.Forms.ProgressBar();
            this.phoneActivationPage = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.activationCodeTextBox = new System.Windows.Forms.MaskedTextBox();
            this.installationIdTextBox = new System.Windows.Forms.MaskedTextBox();
            this.phoneProductKeyTextBox = new System.Windows.Forms.MaskedTextBox();
            this.badActivationCodeFormatLabel = new System.Windows.Forms.Label();
            this.phoneInfoLabel = new System.Windows.Forms.Label();
            this.phoneActivationCodeLabel = new System.Windows.Forms.Label();
            this.phoneInstallationIdLabel = new System.Windows.Forms.Label();
            this.phoneProductKeyLabel = new System.Windows.Forms.Label();
            this.instuctionLabel = new System.Windows.Forms.Label();
            this.completePage = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.currentFeaturesLabel = new System.Windows.Forms.Label();
            this.activationCodeListView = new System.Windows.Forms.ListView();
            this.featureColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.completeStatusLabel = new System.Windows.Forms.Label();
            this.completeTitleLabel = new System.Windows.Forms.Label();
            this.failPage = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.failedStatusLabel = new System.Windows.Forms.Label();
            this.failedTitleLabel = new System.Windows.Forms.Label();
            this.choosePage.SuspendLayout();
            this.productKeyPage.SuspendLayout();
            this.netActivationPage.SuspendLayout();
            this.phoneActivationPage.SuspendLayout();
            this.completePage.SuspendLayout();
            this.failPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // WizardControlField
            // 
            resources.ApplyResources(this.WizardControlField, "WizardControlField");
            this.WizardControlField.HeaderPanel.BackColor = System.Drawing.SystemColors.Window;
            this.WizardControlField.HeaderPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("WizardControlField.HeaderPanel.Dock")));
            this.WizardControlField.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("WizardControlField.HeaderPanel.Font")));
            this.WizardControlField.HeaderPanel.Location = ((System.Drawing.Point)(resources.GetObject("WizardControlField.HeaderPanel.Location")));
            this.WizardControlField.HeaderPanel.Name = "_panelTop";
            this.WizardControlField.HeaderPanel.Size = ((System.Drawing.Size)(resources.GetObject("WizardControlField.HeaderPanel.Size")));
            this.WizardControlField.HeaderPanel.TabIndex = ((int)(resources.GetObject("WizardControlField.HeaderPanel.TabIndex")));
            this.WizardControlField.SelectedIndex = 0;
            this.WizardControlField.ShowBackButton = Crownwood.DotNetMagic.Controls.Status.Show;
            this.WizardControlField.ShowCancelButton = Crownwood.DotNetMagic.Controls.Status.Show;
            this.WizardControlField.ShowCloseButton = Crownwood.DotNetMagic.Controls.Status.Hide;
            this.WizardControlField.ShowFinishButton = Crownwood.DotNetMagic.Controls.Status.Hide;
            this.WizardControlField.ShowHelpButton = Crownwood.DotNetMagic.Controls.Status.Hide;
            this.WizardControlField.ShowNextButton = Crownwood.DotNetMagic.Controls.Status.Show;
            this.WizardControlField.ShowUpdateButton = Crownwood.DotNetMagic.Controls.Status.Hide;
            this.WizardControlField.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.WizardControlField.TrailerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(146)))), ((int)(((byte)(156)))));
            this.WizardControlField.TrailerPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("WizardControlField.TrailerPanel.Dock")));
            this.WizardControlField.TrailerPanel.Location = ((System.Drawing.Point)(resources.GetObject("WizardControlField.TrailerPanel.Location")));
            this.WizardControlField.TrailerPanel.Name = "_panelBottom";
            this.WizardControlField.TrailerPanel.Size = ((System.Drawing.Size)(resources.GetObject("WizardControlField.TrailerPanel.Size")));
            this.WizardControlField.TrailerPanel.TabIndex = ((int)(resources.GetObject("WizardControlField.TrailerPanel.TabIndex")));
            this.WizardControlField.WizardPages.AddRange(new Crownwood.DotNetMagic.Controls.WizardPage[] {
            this.choosePage,
            this.productKeyPage,
            this.netActivationPage,
            this.phoneActivationPage,
            this.completePage,
            this.failPage});
            // 
            // choosePage
            // 

            resources.ApplyResources(this.choosePage, "choosePage");
            this.choosePage.Controls.Add(this.phoneLabel);
            this.choosePage.Controls.Add(this.internetLabel);
            this.choosePage.Controls.Add(this.phoneRadioButton);
            this.choosePage.Controls.Add(this.netRadioButton);
            this.choosePage.FullPage = false;
            this.choosePage.InactiveBackColor = System.Drawing.Color.Empty;
            this.choosePage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.choosePage.InactiveTextColor = System.Drawing.Color.Empty;
            this.choosePage.Name = "choosePage";
            this.choosePage.SelectBackColor = System.Drawing.Color.Empty;
            this.choosePage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.choosePage.SelectTextColor = System.Drawing.Color.Empty;
            this.choosePage.PropertyChanged += new Crownwood.DotNetMagic.Controls.TabPage.PropChangeHandler(this.choosePage_PropertyChanged);
            // 
            // phoneLabel
            // 
            resources.ApplyResources(this.phoneLabel, "phoneLabel");
            this.phoneLabel.Name = "phoneLabel";
            // 
            // internetLabel
            // 
            resources.ApplyResources(this.internetLabel, "internetLabel");
            this.internetLabel.Name = "internetLabel";
            // 
            // phoneRadioButton
            // 
            resources.ApplyResources(this.phoneRadioButton, "phoneRadioButton");
            this.phoneRadioButton.Name = "phoneRadioButton";
            this.phoneRadioButton.UseVisualStyleBackColor = true;
            this.phoneRadioButton.CheckedChanged += new System.EventHandler(this.phoneRadioButton_CheckedChanged);
            // 
            // netRadioButton
            // 
            resources.ApplyResources(this.netRadioButton, "netRadioButton");
            this.netRadioButton.Checked = true;
            this.netRadioButton.Name = "netRadioButton";
            this.netRadioButton.TabStop = true;
            this.netRadioButton.UseVisualStyleBackColor = true;
            this.netRadioButton.CheckedChanged += new System.EventHandler(this.netRadioButton_CheckedChanged);
            // 
            // productKeyPage
            // 
            resources.ApplyResources(this.productKeyPage, "productKeyPage");
            this.productKeyPage.Controls.Add(this.productKeyTextBox);
            this.productKeyPage.Controls.Add(this.badProductKeyFormatLabel);
            this.productKeyPage.Controls.Add(this.descriptionLabel);
            this.productKeyPage.Controls.Add(this.productKeyLabel);
            this.productKeyPage.FullPage = false;
            this.productKeyPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.productKeyPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.productKeyPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.productKeyPage.Name = "productKeyPage";
            this.productKeyPage.SelectBackColor = System.Drawing.Color.Empty;
            this.productKeyPage.Selected = false;
            this.productKeyPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.productKeyPage.SelectTextColor = System.Drawing.Color.Empty;
            this.productKeyPage.UniqueName = "productKeyPage";
            // 
            // productKeyTextBox
            // 
            this.productKeyTextBox.AllowDrop = true;
            this.productKeyTextBox.BeepOnError = true;
            resources.ApplyResources(this.productKeyTextBox, "productKeyTextBox");
            this.productKeyTextBox.Name = "productKeyTextBox";
            this.productKeyTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // badProductKeyFormatLabel
            // 
            resources.ApplyResources(this.badProductKeyFormatLabel, "badProductKeyFormatLabel");
            this.badProductKeyFormatLabel.ForeColor = System.Drawing.Color.Red;
            this.badProductKeyFormatLabel.Name = "badProductKeyFormatLabel";
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // productKeyLabel
            // 
            resources.ApplyResources(this.productKeyLabel, "productKeyLabel");
            this.productKeyLabel.Name = "productKeyLabel";
            // 
            // netActivationPage
            // 
            resources.ApplyResources(this.netActivationPage, "netActivationPage");
            this.netActivationPage.Controls.Add(this.statusLabel);
            this.netActivationPage.Controls.Add(this.activationProgressBar);
            this.netActivationPage.FullPage = false;
            this.netActivationPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.netActivationPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.netActivationPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.netActivationPage.Name = "netActivationPage";
            this.netActivationPage.SelectBackColor = System.Drawing.Color.Empty;
            this.netActivationPage.Selected = false;
            this.netActivationPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.netActivationPage.SelectTextColor = System.Drawing.Color.Empty;
            this.netActivationPage.UniqueName = "netActivationPage";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // activationProgressBar
            // 
            resources.ApplyResources(this.activationProgressBar, "activationProgressBar");
            this.activationProgressBar.Name = "activationProgressBar";
            this.activationProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // phoneActivationPage
            // 
            resources.ApplyResources(this.phoneActivationPage, "phoneActivationPage");
            this.phoneActivationPage.Controls.Add(this.activationCodeTextBox);
            this.phoneActivationPage.Controls.Add(this.installationIdTextBox);
            this.phoneActivationPage.Controls.Add(this.phoneProductKeyTextBox);
            this.phoneActivationPage.Controls.Add(this.badActivationCodeFormatLabel);
            this.phoneActivationPage.Controls.Add(this.phoneInfoLabel);
            this.phoneActivationPage.Controls.Add(this.phoneActivationCodeLabel);
            this.phoneActivationPage.Controls.Add(this.phoneInstallationIdLabel);
            this.phoneActivationPage.Controls.Add(this.phoneProductKeyLabel);
            this.phoneActivationPage.Controls.Add(this.instuctionLabel);
            this.phoneActivationPage.FullPage = false;
            this.phoneActivationPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.phoneActivationPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.phoneActivationPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.phoneActivationPage.Name = "phoneActivationPage";
            this.phoneActivationPage.SelectBackColor = System.Drawing.Color.Empty;
            this.phoneActivationPage.Selected = false;
            this.phoneActivationPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.phoneActivationPage.SelectTextColor = System.Drawing.Color.Empty;
            this.phoneActivationPage.UniqueName = "phoneActivationPage";
            // 
            // activationCodeTextBox
            // 
            this.activationCodeTextBox.AllowDrop = true;
            resources.ApplyResources(this.activationCodeTextBox, "activationCodeTextBox");
            this.activationCodeTextBox.Name = "activationCodeTextBox";
            this.activationCodeTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // installationIdTextBox
            // 
            this.installationIdTextBox.AllowDrop = true;
            resources.ApplyResources(this.installationIdTextBox, "installationIdTextBox");
            this.installationIdTextBox.Name = "installationIdTextBox";
            this.installationIdTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // phoneProductKeyTextBox
            // 
            this.phoneProductKeyTextBox.AllowDrop = true;
            resources.ApplyResources(this.phoneProductKeyTextBox, "phoneProductKeyTextBox");
            this.phoneProductKeyTextBox.Name = "phoneProductKeyTextBox";
            this.phoneProductKeyTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // badActivationCodeFormatLabel
            // 
            resources.ApplyResources(this.badActivationCodeFormatLabel, "badActivationCodeFormatLabel");
            this.badActivationCodeFormatLabel.ForeColor = System.Drawing.Color.Red;
            this.badActivationCodeFormatLabel.Name = "badActivationCodeFormatLabel";
            // 
            // phoneInfoLabel
            // 
            resources.ApplyResources(this.phoneInfoLabel, "phoneInfoLabel");
            this.phoneInfoLabel.Name = "phoneInfoLabel";
            // 
            // phoneActivationCodeLabel
            // 
            resources.ApplyResources(this.phoneActivationCodeLabel, "phoneActivationCodeLabel");
            this.phoneActivationCodeLabel.Name = "phoneActivationCodeLabel";
            // 
            // phoneInstallationIdLabel
            // 
            resources.ApplyResources(this.phoneInstallationIdLabel, "phoneInstallationIdLabel");
            this.phoneInstallationIdLabel.Name = "phoneInstallationIdLabel";
            // 
            // phoneProductKeyLabel
            // 
            resources.ApplyResources(this.phoneProductKeyLabel, "phoneProductKeyLabel");
            this.phoneProductKeyLabel.Name = "phoneProductKeyLabel";
            // 
            // instuctionLabel
            // 
            resources.ApplyResources(this.instuctionLabel, "instuctionLabel");
            this.instuctionLabel.Name = "instuctionLabel";
            // 
            // completePage
            // 
            resources.ApplyResources(this.completePage, "completePage");
            this.completePage.Controls.Add(this.currentFeaturesLabel);
            this.completePage.Controls.Add(this.activationCodeListView);
            this.completePage.Controls.Add(this.completeStatusLabel);
            this.completePage.Controls.Add(this.completeTitleLabel);
            this.completePage.FullPage = false;
            this.completePage.InactiveBackColor = System.Drawing.Color.Empty;
            this.completePage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.completePage.InactiveTextColor = System.Drawing.Color.Empty;
            this.completePage.Name = "completePage";
            this.completePage.SelectBackColor = System.Drawing.Color.Empty;
            this.completePage.Selected = false;
            this.completePage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.completePage.SelectTextColor = System.Drawing.Color.Empty;
            this.completePage.UniqueName = "completePage";
            // 
            // currentFeaturesLabel
            // 
            resources.ApplyResources(this.currentFeaturesLabel, "currentFeaturesLabel");
            this.currentFeaturesLabel.Name = "currentFeaturesLabel";
            // 
            // activationCodeListView
            // 
            this.activationCodeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.featureColumnHeader,
            this.descriptionColumnHeader});
            this.activationCodeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.activationCodeListView, "activationCodeListView");
            this.activationCodeListView.Name = "activationCodeListView";
            this.activationCodeListView.UseCompatibleStateImageBehavior = false;
            this.activationCodeListView.View = System.Windows.Forms.View.Details;
            // 
            // featureColumnHeader
            // 
            resources.ApplyResources(this.featureColumnHeader, "featureColumnHeader");
            // 
            // descriptionColumnHeader
            // 
            resources.ApplyResources(this.descriptionColumnHeader, "descriptionColumnHeader");
            // 
            // completeStatusLabel
            // 
            resources.ApplyResources(this.completeStatusLabel, "completeStatusLabel");
            this.completeStatusLabel.Name = "completeStatusLabel";
            // 
            // completeTitleLabel
            // 
            resources.ApplyResources(this.completeTitleLabel, "completeTitleLabel");
            this.completeTitleLabel.Name = "completeTitleLabel";
            // 
            // failPage
            // 
            resources.ApplyResources(this.failPage, "failPage");
            this.failPage.Controls.Add(this.failedStatusLabel);
            this.failPage.Controls.Add(this.failedTitleLabel);
            this.failPage.FullPage = false;
            this.failPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.failPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.failPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.failPage.Name = "failPage";
            this.failPage.SelectBackColor = System.Drawing.Color.Empty;
            this.failPage.Selected = false;
            this.failPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.failPage.SelectTextColor = System.Drawing.Color.Empty;
            this.failPage.UniqueName = "failPage";
            // 
            // failedStatusLabel
            // 
            resources.ApplyResources(this.failedStatusLabel, "failedStatusLabel");
            this.failedStatusLabel.Name = "failedStatusLabel";
            // 
            // failedTitleLabel
            // 
            resources.ApplyResources(this.failedTitleLabel, "failedTitleLabel");
            this.failedTitleLabel.Name = "failedTitleLabel";
            // 
            // ActivationWizard
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Name = "ActivationWizard";
            this.ShowInTaskbar = false;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.choosePage.ResumeLayout(false);
            this.choosePage.PerformLayout();
            this.productKeyPage.ResumeLayout(false);
            this.productKeyPage.PerformLayout();
            this.netActivationPage.ResumeLayout(false);
            this.netActivationPage.PerformLayout();
            this.phoneActivationPage.ResumeLayout(false);
            this.phoneActivationPage.PerformLayout();
            this.completePage.ResumeLayout(false);
            this.completePage.PerformLayout();
            this.failPage.ResumeLayout(false);
            this.failPage.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}                    /* namespace Reviewer */
