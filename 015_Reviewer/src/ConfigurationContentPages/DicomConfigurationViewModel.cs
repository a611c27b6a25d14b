/*
 * Exposes one DicomDeviceConfiguration for binding by passing each property straight through to
 * it. Reads and writes therefore act on the wrapped object, and no other state is kept beyond that
 * reference. Every setter stores the value first and then calls OnPropertyChanged with that
 * property's name.
 */
using System;
using Reviewer.Configuration.Application;
using Pririren.Client;

namespace Reviewer.ConfigurationContentPages
{
    public class DicomConfigurationViewModel : ViewModel
    {
        private DicomDeviceConfiguration _dicomDevice;

        /// <summary>
        /// Every other property dereferences this, so it must be set before any of them is read or
        /// written, or a NullReferenceException is thrown. Replacing it notifies only DicomDevice,
        /// not the pass-through properties.
        /// </summary>
        public DicomDeviceConfiguration DicomDevice
        {
            get { return _dicomDevice; }
            set { _dicomDevice = value; OnPropertyChanged("DicomDevice"); }
        }

        public string Name
        {
            get { return DicomDevice.Name; }
            set { DicomDevice.Name = value; OnPropertyChanged("Name"); }
        }

        public string AeTitle
        {
            get { return DicomDevice.AeTitle; }
            set { DicomDevice.AeTitle = value; OnPropertyChanged("AeTitle"); }
        }

        public string Host
        {
            get { return DicomDevice.Host; }
            set { DicomDevice.Host = value; OnPropertyChanged("Host"); }
        }

        /// <summary>
        /// No range check is made here; any Int32, including zero or negative values, is stored as
        /// given.
        /// </summary>
        public Int32 Port
        {
            get { return DicomDevice.Port; }
            set { DicomDevice.Port = value; OnPropertyChanged("Port"); }
        }

        /// <summary>
        /// These flags are independent; setting one does not change any other.
        /// </summary>
        public Boolean IsModalityWorklist
        {
            get { return DicomDevice.IsModalityWorklist; }
            set { DicomDevice.IsModalityWorklist = value; OnPropertyChanged("IsModalityWorklist"); }
        }

        public Boolean IsStorageSCP
        {
            get { return DicomDevice.IsStorageSCP; }
            set { DicomDevice.IsStorageSCP = value; OnPropertyChanged("IsStorageSCP"); }
        }

        public Boolean IsQuerySCP
        {
            get { return DicomDevice.IsQuerySCP; }
            set { DicomDevice.IsQuerySCP = value; OnPropertyChanged("IsQuerySCP"); }
        }

        public Boolean IsRetrieveSCP
        {
            get { return DicomDevice.IsRetrieveSCP; }
            set { DicomDevice.IsRetrieveSCP = value; OnPropertyChanged("IsRetrieveSCP"); }
        }
        public Boolean IsStorageCommitSCP
        {
            get { return DicomDevice.IsStorageCommitSCP; }
            set { DicomDevice.IsStorageCommitSCP = value; OnPropertyChanged("IsStorageCommitSCP"); }
        }

        public Boolean IsMppsSCP
        {
            get { return DicomDevice.IsMppsSCP; }
            set { DicomDevice.IsMppsSCP = value; OnPropertyChanged("IsMppsSCP"); }
        }

        public Boolean IsWadoSCP
        {
            get { return DicomDevice.IsWadoSCP; }
            set { DicomDevice.IsWadoSCP = value; OnPropertyChanged("IsWadoSCP"); }
        }
        
        /// <summary>
        /// Stored as given, with no URL validation.
        /// </summary>
        public string WadoGetUrl
        {
            get { return DicomDevice.WadoGetUrl; }
            set { DicomDevice.WadoGetUrl = value; OnPropertyChanged("WadoGetUrl"); }
        }
        
    }
}
