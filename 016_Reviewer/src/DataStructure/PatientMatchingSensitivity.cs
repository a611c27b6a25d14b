namespace Reviewer.DataStructure
{
    /// <summary>
    /// How strictly an imported patient must match one already in the database to be taken as
    /// the same patient.
    /// </summary>
    public enum PatientMatchingSensitivity
    {
        Somewhat,
        ID,
        Name,
        IDAndName
    }
}
