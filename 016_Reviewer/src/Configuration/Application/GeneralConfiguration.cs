using System;
using Reviewer.Common.Diagnostics;

namespace Reviewer.Configuration.Application
{
    /// <summary>
    /// General settings: the application's own AE title, its trace level and how many WADO
    /// retrieves run at once.
    /// </summary>
    [Serializable]
    public class GeneralConfiguration
    {
        private string _aeTitle;
        private ReviewerTraceLevel _traceLevel;
        private int _concurrentWadoRetrives;

        public string AeTitle
        {
            get { return _aeTitle; }
            set { _aeTitle = value; }
        }

        public ReviewerTraceLevel TraceLevel
        {
            get { return _traceLevel; }
            set { _traceLevel = value; }
        }

        public int ConcurrentWadoRetrives
        {
            get { return _concurrentWadoRetrives; }
            set { _concurrentWadoRetrives = value; }
        }

        /// <summary>
        /// Defaults: AE title REVIEWER, low tracing, four WADO retrieves at once.
        /// </summary>
        public GeneralConfiguration()
        {
            _aeTitle = "REVIEWER";
            _traceLevel = ReviewerTraceLevel.Low;
            _concurrentWadoRetrives = 4;
        }
    }
}
