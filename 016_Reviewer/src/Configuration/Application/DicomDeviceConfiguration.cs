using System;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// A remote DICOM application entity (AE title, host and port) and the services it offers;
    /// the flags choose in which lists (store, query, retrieve, worklist, MPPS, storage
    /// commitment, WADO) the peer appears.
    /// </summary>
    [Serializable]
    public class DicomDeviceConfiguration : DeviceConfiguration
    {
        private string _aeTitle;
        private string _host;
        private int _port;
        private bool _isStorageSCP;
        private bool _isQuerySCP;
        private bool _isRetrieveSCP;
        private bool _isModalityWorklist;
        private bool _isMppsSCP;
        private bool _isStorageCommitSCP;
        private bool _isWadoSCP;
        private string _wadoGetUrl;

        public string AeTitle
        {
            get { return _aeTitle; }
            set { _aeTitle = value; }
        }

        public string Host
        {
            get { return _host; }
            set { _host = value; }
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public bool IsStorageSCP
        {
            get { return _isStorageSCP; }
            set { _isStorageSCP = value; }
        }

        public bool IsQuerySCP
        {
            get { return _isQuerySCP; }
            set { _isQuerySCP = value; }
        }

        public bool IsRetrieveSCP
        {
            get { return _isRetrieveSCP; }
            set { _isRetrieveSCP = value; }
        }

        public bool IsModalityWorklist
        {
            get { return _isModalityWorklist; }
            set { _isModalityWorklist = value; }
        }

        public bool IsMppsSCP
        {
            get { return _isMppsSCP; }
            set { _isMppsSCP = value; }
        }

        public bool IsStorageCommitSCP
        {
            get { return _isStorageCommitSCP; }
            set { _isStorageCommitSCP = value; }
        }

        public bool IsWadoSCP
        {
            get { return _isWadoSCP; }
            set { _isWadoSCP = value; }
        }

        /// <summary>
        /// Base URL of the peer's WADO service, used when IsWadoSCP is set.
        /// </summary>
        public string WadoGetUrl
        {
            get { return _wadoGetUrl; }
            set { _wadoGetUrl = value; }
        }

        /// <summary>
        /// A new peer has empty names, the DICOM port 104 and no services.
        /// </summary>
        public DicomDeviceConfiguration()
        {
            _aeTitle = string.Empty;
            _host = string.Empty;
            _port = 104;
            _wadoGetUrl = string.Empty;
        }

        public override bool Equals(object obj)
        {
            DicomDeviceConfiguration dc = obj as DicomDeviceConfiguration;
            if (!base.Equals(obj) || (object)dc == null)
            {
                return false;
            }

            return _aeTitle == dc._aeTitle &&
                _host == dc._host &&
                _port == dc._port &&
                _isStorageSCP == dc._isStorageSCP &&
                _isQuerySCP == dc._isQuerySCP &&
                _isRetrieveSCP == dc._isRetrieveSCP &&
                _isModalityWorklist == dc._isModalityWorklist &&
                _isMppsSCP == dc._isMppsSCP &&
                _isStorageCommitSCP == dc._isStorageCommitSCP &&
                _isWadoSCP == dc._isWadoSCP &&
                _wadoGetUrl == dc._wadoGetUrl;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
