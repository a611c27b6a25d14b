/*
 * Hosts the device configuration pages and switches between them from a list. The constructor
 * builds one DeviceConfigurationViewModel from the application's device settings. It creates each
 * page only when the activation feature that gates it is present. The selection handler then
 * places the chosen page in the ConfigView area. Windows Forms pages are shown through one shared
 * WindowsFormsHost, while the WPF page is assigned directly.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using Pririren.Client;
using Pririren.PHI;
using Microsoft.Win32;
using System.Security.Cryptography;

using Reviewer.Configuration.Application;
using Reviewer.Common.Activation;

namespace Reviewer.ConfigurationContentPages
{
    /// <summary>
    /// Interaction logic for DeviceConfigurationView.xaml
    /// </summary>
    public partial class DeviceConfigurationView : UserControl
    {
        protected DeviceConfigurationViewModel ViewModel { get; set; }
        /// <summary>
        /// One host serves both Windows Forms pages; switching between them replaces its Child
        /// rather than creating a new host.
        /// </summary>
        protected System.Windows.Forms.Integration.WindowsFormsHost WinFormHost { get; set; }
        /// <summary>
        /// Each page property stays null when the feature that gates it is not activated.
        /// </summary>
        public AcuoDeviceConfigurationView AcuoConfigView { get; protected set; }
        public LegacyDicomDeviceConfigurationView DicomConfigView { get; protected set; }
        public LifeImageConfigurationContentPage LifeImageConfigView { get; protected set; }
        

        public DeviceConfigurationView()
        {
            this.ViewModel = new DeviceConfigurationViewModel(Configuration.ConfigurationManager.AppConfig.Devices);
            // The same view model instance is later given to the WPF device page, so both work on
            // one set of device data.
            this.DataContext = this.ViewModel;
            this.WinFormHost = new System.Windows.Forms.Integration.WindowsFormsHost();
            if(ActivationManager.Activation.HasFeature(Feature.AcuoHisRis))
            {
                AcuoConfigView = new AcuoDeviceConfigurationView(this.ViewModel);
            }
            if (ActivationManager.Activation.HasFeature(Feature.Unavailable)
            || ActivationManager.Activation.HasFeature(Feature.DicomSend)
            || ActivationManager.Activation.HasFeature(Feature.Unavailable)
            || ActivationManager.Activation.HasFeature(Feature.DicomWorklist)
            || ActivationManager.Activation.HasFeature(Feature.DicomSend)
            || ActivationManager.Activation.HasFeature(Feature.WadoPart10Retrieve))
            {
                this.DicomConfigView = new LegacyDicomDeviceConfigurationView(Reviewer.Configuration.ConfigurationManager.AppConfig);
            }
            if (ActivationManager.Activation.HasFeature(Feature.ExportEldetec))
            {
                this.LifeImageConfigView = new LifeImageConfigurationContentPage(Reviewer.Configuration.ConfigurationManager.AppConfig);
            }
            InitializeComponent();
        }

        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection raises this event with no selected item; it is ignored so the
            // current page stays shown.
            if ((sender as ListView).SelectedItem == null) return;
            // List entries are expected to be ListViewItem elements, and their Name, not their
            // displayed text, picks the page.
            switch(((sender as ListView).SelectedItem as ListViewItem).Name)
            {
                case "Dicom":
                    this.WinFormHost.Child = (System.Windows.Forms.Control)this.DicomConfigView;
                    this.ConfigView.Content = this.WinFormHost;
                    break;
                case "Acuo":
                    this.ConfigView.Content = this.AcuoConfigView;
                    break;
                case "LifeImage":
                    this.WinFormHost.Child = (System.Windows.Forms.Control)this.LifeImageConfigView;
                    this.ConfigView.Content = this.WinFormHost;
                    break;
                default:
                    // Any other item name is treated as an error instead of being ignored.
                    throw new InvalidOperationException("Invalid item selection");
            }
        }
    }

}
