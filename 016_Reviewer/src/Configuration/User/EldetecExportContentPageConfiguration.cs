namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Export to an inbox. Inbox starts as null because the constructor does not set it.
    /// </summary>
    public class EldetecExportContentPageConfiguration : ExportContentPageConfigurationBase
    {
        private string _inbox;

        public string Inbox
        {
            get { return _inbox; }
            set { _inbox = value; }
        }

        public EldetecExportContentPageConfiguration()
        {
        }
    }
}
