using System;
using Reviewer.DataStructure;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Stores the settings of the burn-and-print export page; all text fields start empty rather
    /// than null.
    /// </summary>
    [Serializable]
    public class BurnAndPrintExportContentPageConfiguration : ExportContentPageConfigurationBase
    {
        private string _labelFilePath;
        public string LabelFilePath
        {
            get { return _labelFilePath; }
            set { _labelFilePath = value; }
        }

        private DiscType _discType;
        public DiscType DiscType
        {
            get { return _discType; }
            set { _discType = value; }
        }

        private string _displayApplicationName;
        public string DisplayApplicationName
        {
            get { return _displayApplicationName; }
            set { _displayApplicationName = value; }
        }

        private bool _includeXdsDocs;
        public bool IncludeXdsDocs
        {
            get { return _includeXdsDocs; }
            set { _includeXdsDocs = value; }
        }

        public BurnAndPrintExportContentPageConfiguration()
        {
            this.LabelFilePath = string.Empty;
            // A new configuration defaults to a CD-R disc without XDS documents.
            this.DiscType = DiscType.CD_R;
            this.DisplayApplicationName = string.Empty;
            this.IncludeXdsDocs = false;
        }
    }
}
