using System.Collections.Generic;
using Reviewer.Common.IOD;

namespace Reviewer.Common.Storage
{
    /// <summary>
    /// Result of a study query: the studies found, or Success false with the reason.
    /// </summary>
    public class ReviewerQueryResult
    {
        private List<ReviewerStudy> _studies = new List<ReviewerStudy>();
        private bool _success = true;
        private string _errorMessage = string.Empty;

        public List<ReviewerStudy> Studies
        {
            get { return _studies; }
        }

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
    }
}
