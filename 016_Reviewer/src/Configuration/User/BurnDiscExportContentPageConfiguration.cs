using System;
using Reviewer.DataStructure;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Stores the settings of the burn-disc export page.
    /// </summary>
    [Serializable]
    public class BurnDiscExportContentPageConfiguration : ExportContentPageConfigurationBase
    {
        private string _recordingDriverLetter;
        public string RecordingDriveLetter
        {
            get { return _recordingDriverLetter; }
            set { _recordingDriverLetter = value; }
        }

        private bool _ejectOnCompletion;
        public bool EjectOnCompletion
        {
            get { return _ejectOnCompletion; }
            set { _ejectOnCompletion = value; }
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

        /// <summary>
        /// The recording drive letter is not set here, so it stays null until assigned.
        /// </summary>
        public BurnDiscExportContentPageConfiguration()
        {
            this.DiscType = DiscType.CD_R;
            this.DisplayApplicationName = string.Empty;
            this.IncludeXdsDocs = false;
        }
    }
}
