using System;
using System.Xml.Serialization;

namespace Reviewer.Configuration.User
{
    [Serializable]
    public class DirectoryBrowseStudyExplorerContentPageConfiguration
    {
        public string LastSearchPath { get; set; }
        
        /// <summary>
        /// Starts as empty text, not null, so it can be used as a path without a null check.
        /// </summary>
        public DirectoryBrowseStudyExplorerContentPageConfiguration()
        {
            this.LastSearchPath = string.Empty;
        }
    }
}
