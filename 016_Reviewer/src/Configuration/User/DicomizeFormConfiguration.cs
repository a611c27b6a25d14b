using Reviewer.DataStructure;

namespace Reviewer.Configuration.User
{
    public class DicomizeFormConfiguration
    {
        private ImportOption _importOption;
        public ImportOption ImportOption 
        {
            get { return _importOption; }
            set { _importOption = value; }
        }


        public DicomizeFormConfiguration()
        {
            // Imports default to anonymizing.
            this.ImportOption = ImportOption.Anonymize;
        }
    }
}
