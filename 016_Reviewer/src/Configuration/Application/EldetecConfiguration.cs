using System;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// The cloud upload service: its base URL (empty hides the destination) and the request
    /// timeout in milliseconds.
    /// </summary>
    [Serializable]
    public class EldetecConfiguration
    {
        private string _baseUrl;
        private int _requestTimeout;

        public string BaseUrl
        {
            get { return _baseUrl; }
            set { _baseUrl = value; }
        }

        public int RequestTimeout
        {
            get { return _requestTimeout; }
            set { _requestTimeout = value; }
        }

        public EldetecConfiguration()
        {
            _baseUrl = string.Empty;
            _requestTimeout = 100000;
        }
    }
}
