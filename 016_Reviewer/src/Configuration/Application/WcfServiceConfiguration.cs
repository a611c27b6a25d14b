using System;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// A remote data service reached at an address (the HIS/RIS patient service).
    /// </summary>
    [Serializable]
    public class WcfServiceConfiguration : DeviceConfiguration
    {
        private string _serviceAddress;

        public string ServiceAddress
        {
            get { return _serviceAddress; }
            set { _serviceAddress = value; }
        }

        public WcfServiceConfiguration()
        {
            _serviceAddress = string.Empty;
        }

        public override bool Equals(object obj)
        {
            WcfServiceConfiguration wc = obj as WcfServiceConfiguration;
            return base.Equals(obj) && (object)wc != null && _serviceAddress == wc._serviceAddress;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
