namespace Reviewer.DataStructure
{
    /// <summary>
    /// The source of a set of studies: its kind and the folder or drive it was read from.
    /// </summary>
    public struct DataSource
    {
        public DataSourceType SourceType;
        public string Location;
    }
}
