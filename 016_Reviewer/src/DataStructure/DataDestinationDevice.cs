namespace Reviewer.DataStructure
{
    /// <summary>
    /// Where an export goes: the device or place chosen in the export form.
    /// </summary>
    public enum DataDestinationDevice
    {
        None,
        Dicom,
        LifeImage,
        Disc,
        Folder,
        Duet,
        Se,
        SonyUPB,
        RemovableDisk
    }
}
