using System;
using System.Collections.Generic;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// Defaults for turning files into DICOM: equipment and institution text, the lists of
    /// recently used study and series descriptions (newest first, at most Max... entries), and
    /// the peer the new objects are sent to.
    /// </summary>
    [Serializable]
    public class DicomizeConfiguration
    {
        private string _defaultModality;
        private string _departmentName;
        private string _institutionName;
        private string _institutionAddress;
        private string _stationName;
        private List<string> _studyDescriptions;
        private List<string> _seriesDescriptions;
        private int _maxStudyDescriptions;
        private int _maxSeriesDescriptions;
        private bool _selectDicomDest;
        private bool _useWorklistModality;
        private bool _userGenericSCIOD;
        private bool _embedOriginalObject;
        private DicomDeviceConfiguration _targetDevice;

        public string DefaultModality
        {
            get { return _defaultModality; }
            set { _defaultModality = value; }
        }

        public string DepartmentName
        {
            get { return _departmentName; }
            set { _departmentName = value; }
        }

        public string InstitutionName
        {
            get { return _institutionName; }
            set { _institutionName = value; }
        }

        public string InstitutionAddress
        {
            get { return _institutionAddress; }
            set { _institutionAddress = value; }
        }

        public string StationName
        {
            get { return _stationName; }
            set { _stationName = value; }
        }

        public List<string> StudyDescriptions
        {
            get { return _studyDescriptions; }
            set { _studyDescriptions = value; }
        }

        public List<string> SeriesDescriptions
        {
            get { return _seriesDescriptions; }
            set { _seriesDescriptions = value; }
        }

        public int MaxStudyDescriptions
        {
            get { return _maxStudyDescriptions; }
            set { _maxStudyDescriptions = value; }
        }

        public int MaxSeriesDescriptions
        {
            get { return _maxSeriesDescriptions; }
            set { _maxSeriesDescriptions = value; }
        }

        /// <summary>
        /// The starting series number the Dicomize page sets.
        /// </summary>
        public int SeriesNumber { get; set; } = 1;

        /// <summary>
        /// Whether the user picks the destination peer each time.
        /// </summary>
        public bool SelectDicomDest
        {
            get { return _selectDicomDest; }
            set { _selectDicomDest = value; }
        }

        public bool UseWorklistModality
        {
            get { return _useWorklistModality; }
            set { _useWorklistModality = value; }
        }

        /// <summary>
        /// Whether images are written as the generic Secondary Capture IOD.
        /// </summary>
        public bool UserGenericSCIOD
        {
            get { return _userGenericSCIOD; }
            set { _userGenericSCIOD = value; }
        }

        public bool EmbedOriginalObject
        {
            get { return _embedOriginalObject; }
            set { _embedOriginalObject = value; }
        }

        public DicomDeviceConfiguration TargetDevice
        {
            get { return _targetDevice; }
            set { _targetDevice = value; }
        }

        /// <summary>
        /// Defaults: modality OT, empty texts, ten remembered descriptions of each kind.
        /// </summary>
        public DicomizeConfiguration()
        {
            _defaultModality = "OT";
            _departmentName = string.Empty;
            _institutionName = string.Empty;
            _institutionAddress = string.Empty;
            _stationName = string.Empty;
            _studyDescriptions = new List<string>();
            _seriesDescriptions = new List<string>();
            _maxStudyDescriptions = 10;
            _maxSeriesDescriptions = 10;
        }
    }
}
