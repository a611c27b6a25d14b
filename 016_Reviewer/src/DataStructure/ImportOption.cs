namespace Reviewer.DataStructure
{
    /// <summary>
    /// How dicomized files are filed: as a new study, as a new series of an existing study, or
    /// anonymized.
    /// </summary>
    public enum ImportOption
    {
        NEW_STUDY,
        NEW_SERIES_EXISTING_STUDY,
        Anonymize
    }
}
