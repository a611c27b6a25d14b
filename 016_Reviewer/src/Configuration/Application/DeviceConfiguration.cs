using System;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// A remote device the application talks to. The list in ApplicationConfiguration.Devices
    /// holds the derived kinds; two devices are equal when their type and settings are.
    /// </summary>
    [Serializable]
    public abstract class DeviceConfiguration
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        protected DeviceConfiguration()
        {
            _name = string.Empty;
        }

        public override bool Equals(object obj)
        {
            DeviceConfiguration dc = obj as DeviceConfiguration;
            if ((object)dc == null || dc.GetType() != GetType())
            {
                return false;
            }

            return _name == dc._name;
        }

        public override int GetHashCode()
        {
            return (_name ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
