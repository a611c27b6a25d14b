namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Without a constructor, the device name starts as null and both send-only flags start as
    /// false.
    /// </summary>
    public class DicomPeerExportContentPageConfiguration : ExportContentPageConfigurationBase
    {
        public string _destinationDeviceName ;
        public string DestinationDeviceName 
        {
            get { return _destinationDeviceName; }
            set { _destinationDeviceName = value; }
        }

        public bool _sendOnlyImageObjects;
        public bool SendOnlyImageObjects
        {
            get { return _sendOnlyImageObjects; }
            set { _sendOnlyImageObjects = value; }
        }

        public bool _sendOnlyKeyImageSelections;
        public bool SendOnlyKeyImageSelections
        {
            get { return _sendOnlyKeyImageSelections; }
            set { _sendOnlyKeyImageSelections = value; }
        }
    }
}
