using System;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Settings shared by every export page: which studies to export and how identity is handled.
    /// </summary>
    [Serializable]
    public class ExportContentPageConfigurationBase
    {
        private StudiesToExport _studiesToExport;
        private Reidentification _reidentification;

        public StudiesToExport StudiesToExport
        {
            get { return _studiesToExport; }
            set { _studiesToExport = value; }
        }

        public Reidentification Reidentification
        {
            get { return _reidentification; }
            set { _reidentification = value; }
        }

        /// <summary>
        /// Defaults: export only the selected studies, with no reidentification.
        /// </summary>
        public ExportContentPageConfigurationBase()
        {
            this.StudiesToExport = StudiesToExport.SelectedStudies;
            this.Reidentification = Reidentification.None;
        }
    }
}
