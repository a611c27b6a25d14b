namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Export to workflow devices: a destination device, plus separate devices named for MPPS and
    /// worklist.
    /// </summary>
    public class IrwfExportContentPageConfiguration : ExportContentPageConfigurationBase
    {
        /// <summary>
        /// The device names start as null because the constructor sets none of them, and the flags
        /// start false.
        /// </summary>
        private string _destinationDeviceName;
        private string _mppsDeviceName;
        private string _worklistDeviceName;
        private bool _sendOnlyImageObjects;
        private bool _sendOnlyKeyImageSelections;
        private bool _requireStorageCommit;

        // Properties

        public string DestinationDeviceName
        {
            get { return _destinationDeviceName; }
            set { _destinationDeviceName = value; }
        }

        public string MppsDeviceName
        {
            get { return _mppsDeviceName; }
            set { _mppsDeviceName = value; }
        }

        public string WorklistDeviceName
        {
            get { return _worklistDeviceName; }
            set { _worklistDeviceName = value; }
        }

        public bool SendOnlyImageObjects
        {
            get { return _sendOnlyImageObjects; }
            set { _sendOnlyImageObjects = value; }
        }

        public bool SendOnlyKeyImageSelections
        {
            get { return _sendOnlyKeyImageSelections; }
            set { _sendOnlyKeyImageSelections = value; }
        }

        /// <summary>
        /// The property name is part of the XML element name, so renaming it breaks existing files.
        /// </summary>
        public bool RequireStorageCommmit
        {
            get { return _requireStorageCommit; }
            set { _requireStorageCommit = value; }
        }

        // Constructors

        public IrwfExportContentPageConfiguration()
        {
        }
    }
}
