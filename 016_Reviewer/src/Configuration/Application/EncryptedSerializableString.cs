using System;
using System.Text;
using System.Xml.Serialization;
using Reviewer.Common.Activation;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// A string kept in plain text in memory and written to XML encrypted (Base64 of the
    /// RegistryEncryptor output), such as the restricted-access password.
    /// </summary>
    [Serializable]
    public class EncryptedSerializableString
    {
        private string _value;

        [XmlIgnore]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// The encrypted form that the XML serializer reads and writes. An empty value is
        /// written as an empty string.
        /// </summary>
        [XmlText]
        public string EncryptedValue
        {
            get
            {
                if (string.IsNullOrEmpty(_value))
                {
                    return string.Empty;
                }
                return Convert.ToBase64String(new RegistryEncryptor().Encrypt(Encoding.UTF8.GetBytes(_value)));
            }
            set
            {
                _value = string.IsNullOrEmpty(value) ? string.Empty :
                    Encoding.UTF8.GetString(new RegistryEncryptor().Decrypt(Convert.FromBase64String(value)));
            }
        }

        public EncryptedSerializableString()
        {
            _value = string.Empty;
        }
    }
}
