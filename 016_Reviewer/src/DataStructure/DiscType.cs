namespace Reviewer.DataStructure
{
    /// <summary>
    /// Disc media. The first values are the physical media a recorder reports; the Cdr/Dvd
    /// values are the job types of the Se disc publisher.
    /// </summary>
    public enum DiscType
    {
        CD_R,
        CD_RW,
        DVD_Plus_R,
        DVD_Plus_R_DL,
        DVD_Plus_RW,
        DVD_R,
        DVD_R_DL,
        DVD_RW,
        CdrImage,
        CdrData,
        DvdRw,
        DvdrAnnotation,
        DvdrNoAnnotation,
        DvdSa
    }
}
