/*
 * Edits the WCF service devices on the configuration screen. AcuoConfigurationViewModel wraps one
 * WcfServiceConfiguration and passes Name and ServiceAddress through to it with change
 * notifications. AcuoDeviceConfigurationView routes its Add, Remove and Ping commands to a
 * DeviceConfigurationViewModel handed in by its creator. It enables Remove and Ping only while a
 * device is active and reports errors and ping results in message boxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pririren.Client;
using Microsoft.Win32;

using Reviewer.Configuration.Application;
using Reviewer.Common.Activation;
using System.Net.NetworkInformation;

namespace Reviewer.ConfigurationContentPages
{
    public class AcuoConfigurationViewModel : ViewModel
    {
        /// <summary>
        /// Must be set before Name or ServiceAddress is used, because both read it without a null
        /// check.
        /// </summary>
        public WcfServiceConfiguration AcuoDevice { get; set; }

        public string Name
        {
            get { return this.AcuoDevice.Name; }
            // Writes through to the wrapped configuration, then raises PropertyChanged so bound
            // controls refresh.
            set
            {
                this.AcuoDevice.Name = value;
                this.OnPropertyChanged("Name");
            }
        }
        public string ServiceAddress
        {
            get { return this.AcuoDevice.ServiceAddress; }
            set
            {
                this.AcuoDevice.ServiceAddress = value;
                this.OnPropertyChanged("ServiceAddress");
            }
        }
    }


    /// <summary>
    /// Interaction logic for AcuoDeviceConfigurationView.xaml
    /// </summary>
    public partial class AcuoDeviceConfigurationView : UserControl
    {
        //
        // Commands
        //
        public static RoutedCommand AddDevice = new RoutedCommand();
        /// <summary>
        /// Like AddDevice, these commands are static, so every instance of this view shares the
        /// same command objects.
        /// </summary>
        public static RoutedCommand RemoveDevice = new RoutedCommand();
        public static RoutedCommand PingDevice = new RoutedCommand();

        protected DeviceConfigurationViewModel ViewModel { get; set; }

        public AcuoDeviceConfigurationView(DeviceConfigurationViewModel viewModel)
        {
            // The caller's model instance is stored as is, so changes made through this view act
            // on that same object.
            this.ViewModel = viewModel;
            this.DataContext = viewModel;
            InitializeComponent();
        }

        private void AddDevice_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void AddDevice_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                this.ViewModel.AddAcuoDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void RemoveDevice_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Remove and Ping both need a selected device, so each is disabled while
            // ActiveAcuoDevice is null.
            e.CanExecute = (this.ViewModel.ActiveAcuoDevice != null);
        }

        private void RemoveDevice_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                this.ViewModel.RemoveAcuoDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void PingDevice_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.ViewModel.ActiveAcuoDevice != null);
        }

        private void PingDevice_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            PingReply reply = null;
            // An empty error string means success; a non-Success status or a caught exception
            // fills it.
            string error = string.Empty;
            try
            {
                reply = this.ViewModel.PingAcuoDevice();
                if (reply.Status != IPStatus.Success)
                {
                    error = reply.Status.ToString();
                }
            }
            catch (Exception ex)
            {
                // When the exception wraps another one, the inner message is reported instead of
                // the outer one.
                error = (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
            }

            if (String.IsNullOrEmpty(error))
            {
                // Reached only when no exception occurred and the status was Success, so reply is
                // set; RoundtripTime is in milliseconds.
                MessageBox.Show(String.Format("Ping completed successfully.  Time: {0}ms", reply.RoundtripTime), "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(String.Format("Ping failed. Reason: {0}", error), "Failure", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
