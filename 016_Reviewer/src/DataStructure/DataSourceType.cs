namespace Reviewer.DataStructure
{
    /// <summary>
    /// Where the studies being worked on came from.
    /// </summary>
    public enum DataSourceType
    {
        DatabaseDataSource,
        Dicomize,
        Disc,
        Directory,
        CDRom,
        RemovableDrive
    }
}
