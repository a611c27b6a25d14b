namespace Reviewer.DataStructure
{
    /// <summary>
    /// What an export writes: the kind of destination chosen in the export form.
    /// </summary>
    public enum DataDestinationType
    {
        None,
        DicomPeer,
        ScheduledImport,
        Eldetec,
        DicomDisc,
        PatientCD,
        MyBabyCD,
        DicomFiles,
        JpegFiles,
        Disc,
        DiscTemplate,
        Media,
        All,
        PatientParserDirect,
        PatientParserDownload
    }
}
