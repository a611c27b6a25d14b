/*
 * Hosts the device configuration view, whose static routed commands get CanExecute handlers and,
 * for add, remove and ping, Executed handlers that forward to the DeviceConfigurationViewModel in
 * ViewModel. Remove, ping and verify are enabled only while ActiveAcuoDevice is set. Failures are
 * shown in message boxes instead of being rethrown.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Net.NetworkInformation;

namespace Reviewer.ConfigurationContentPages
{
    /// <summary>
    /// Interaction logic for DicomDeviceConfigurationView.xaml
    /// </summary>
    public partial class DicomDeviceConfigurationView : UserControl
    {
        public static RoutedCommand AddDevice = new RoutedCommand();
        public static RoutedCommand RemoveDevice = new RoutedCommand();
        public static RoutedCommand PingDevice = new RoutedCommand();
        public static RoutedCommand VerifyDevice = new RoutedCommand();
        
        protected DeviceConfigurationViewModel ViewModel { get; set; }

        public DicomDeviceConfigurationView(DeviceConfigurationViewModel viewModel)
        {            
            ViewModel = viewModel;

            // DataContext is set before InitializeComponent so that bindings created while loading
            // the markup resolve against the view model at once.
            DataContext = viewModel;
            InitializeComponent();
        }

        #region Add Device Command

        private void AddDevice_CanExecute(Object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void AddDevice_Executed(Object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ViewModel.AddAcuoDevice();
            }
            catch (Exception ex)
            {
                // Any exception is shown in an error box and not rethrown.
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Remove Device Command

        private void RemoveDevice_CanExecute(Object sender, CanExecuteRoutedEventArgs e)
        {
            // Disabling without an active device keeps RemoveAcuoDevice from reaching its
            // InvalidOperationException in normal use.
            e.CanExecute = ViewModel.ActiveAcuoDevice != null;
        }

        private void RemoveDevice_Executed(Object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ViewModel.RemoveAcuoDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Ping Device Command

        private void PingDevice_CanExecute(Object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ViewModel.ActiveAcuoDevice != null;
        }


        private void PingDevice_Executed(Object sender, ExecutedRoutedEventArgs e)
        {
            PingReply reply = null;
            // An empty failureMessage means success. It is filled either with the reply status
            // name, such as TimedOut, or with an exception message, and reply is non-null whenever
            // it stays empty.
            var failureMessage = string.Empty;

            try
            {
                reply = ViewModel.PingAcuoDevice();                
                if(reply.Status != IPStatus.Success)
                {
                    failureMessage = reply.Status.ToString();
                }
            }
            catch (Exception ex)
            {                
                // Ping.Send wraps underlying network errors in a PingException, so the inner
                // message is preferred when present. A bad address from the Uri constructor has no
                // inner exception, so its own message is shown.
                failureMessage = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
            }

            if(string.IsNullOrEmpty(failureMessage))
            {                
                // RoundtripTime is in milliseconds; for example, a reply of 12 shows "Time: 12ms".
                MessageBox.Show(string.Format("Ping completed successfully.  Time: {0}ms", reply.RoundtripTime), "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {                
                MessageBox.Show(string.Format("Ping failed. Reason: {0}", failureMessage), "Failure", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Verify Device Command

        private void VerifyDevice_CanExecute(Object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled only while an active device exists, like remove and ping.
            e.CanExecute = ViewModel.ActiveAcuoDevice != null;
        }

        #endregion
    }
}
