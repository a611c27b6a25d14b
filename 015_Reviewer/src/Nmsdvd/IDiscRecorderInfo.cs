/*
 * Describes one writing device by its vendor, product, revision, volume name and volume paths.
 */
namespace Reviewer.Nmsdvd
{
    public interface IDiscRecorderInfo
    {
        string VendorId { get; }
        string ProductId { get;}
        string ProductRevision { get;}
        string VolumeName { get;}
        string[] VolumePathNames { get; }
    }
}
