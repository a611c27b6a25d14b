/*
 * Gives read and write access to a device configuration object.
 */
using Reviewer.Configuration.Application;

namespace Reviewer.Query
{
    public interface IDeviceConfiguration
    {
        DeviceConfiguration DeviceConfiguration { get; set; }
    }
}
