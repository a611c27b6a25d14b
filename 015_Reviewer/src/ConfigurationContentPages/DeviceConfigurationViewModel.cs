/*
 * Builds a view model over a shared list of device configurations. It splits the list into
 * AcuoConfigurationViewModel wrappers, one for each WcfServiceConfiguration, and into
 * DicomDeviceConfiguration entries. Adding or removing an Acuo device updates both AcuoDevices and
 * the list. Remove and ping act on ActiveAcuoDevice and throw InvalidOperationException when it is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Reviewer.Configuration.Application;
using System.Net.NetworkInformation;
using Pririren.Client;

namespace Reviewer.ConfigurationContentPages
{
    public class DeviceConfigurationViewModel : ViewModel
    {
        private ObservableCollection<AcuoConfigurationViewModel> _acuoDevices;        

        /// <summary>
        /// Holds the caller's list itself, not a copy, so devices added or removed here also change
        /// the list passed to the constructor.
        /// </summary>
        protected IList<DeviceConfiguration> DeviceConfigurationList { get; private set; }        
        public ObservableCollection<AcuoConfigurationViewModel> AcuoDevices
        {
            get { return _acuoDevices; }
            private set { _acuoDevices = value; OnPropertyChanged("AcuoDevices"); }
        }

        private AcuoConfigurationViewModel _activeAcuoDevice;
        public AcuoConfigurationViewModel ActiveAcuoDevice
        {
            get { return _activeAcuoDevice; }
            set { _activeAcuoDevice = value; OnPropertyChanged("ActiveAcuoDevice"); }
        }

        private ObservableCollection<DicomDeviceConfiguration> _dicomDevices;

        public ObservableCollection<DicomDeviceConfiguration> DicomDevices
        {
            get { return _dicomDevices; }
            private set { _dicomDevices = value; OnPropertyChanged("DicomDevices"); }
        }

        private DicomDeviceConfiguration _activeDicomDevice;

        public DicomDeviceConfiguration ActiveDicomDevice
        {
            get { return _activeDicomDevice; }
            set { _activeDicomDevice = value; OnPropertyChanged("ActiveDicomDevice"); }
        }


        public DeviceConfigurationViewModel(List<DeviceConfiguration> devices)
        {
            DeviceConfigurationList = devices;            

            // Entries of other types are skipped, and both collections are built only here, so
            // later changes made to the list elsewhere are not reflected.
            var acuoDevices = DeviceConfigurationList.OfType<WcfServiceConfiguration>()
                .Select(acuo => new AcuoConfigurationViewModel { AcuoDevice = acuo });

            AcuoDevices = new ObservableCollection<AcuoConfigurationViewModel>(acuoDevices);
            DicomDevices = new ObservableCollection<DicomDeviceConfiguration>(DeviceConfigurationList.OfType<DicomDeviceConfiguration>());            
        }

        public void AddAcuoDevice()
        {        
            var acuoConfig = new WcfServiceConfiguration();
            // The new configuration goes into both the list and the wrapper collection, then
            // becomes active so a following remove or ping targets it.
            DeviceConfigurationList.Add(acuoConfig);

            var viewModel = new AcuoConfigurationViewModel { AcuoDevice = acuoConfig };

            AcuoDevices.Add(viewModel);
            ActiveAcuoDevice = viewModel;
        }

        public void RemoveAcuoDevice()
        {            
            if(ActiveAcuoDevice == null)
            {
                throw new InvalidOperationException("No active device");
            }

            // Removal matches by Name, so the name is captured before the active reference is
            // cleared. With duplicate names the first match in each collection is removed, and
            // First throws if nothing matches.
            var deadDevice = ActiveAcuoDevice.Name;
            ActiveAcuoDevice = null;

            AcuoDevices.Remove(AcuoDevices.First(device => device.Name == deadDevice));
            DeviceConfigurationList.Remove(DeviceConfigurationList.OfType<WcfServiceConfiguration>().First(device => device.Name == deadDevice));
        }

        public PingReply PingAcuoDevice()
        {
            if(ActiveAcuoDevice == null)
            {
                throw new InvalidOperationException("No active device");
            }

            // Only the host part of ServiceAddress is pinged; the Uri constructor throws if the
            // address is null or not an absolute URI.
            var deviceUri = new Uri(ActiveAcuoDevice.ServiceAddress);
            var pinger = new Ping();
            
            return pinger.Send(deviceUri.Host);
        }
    }
}
