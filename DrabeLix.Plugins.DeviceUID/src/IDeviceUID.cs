/*
 * Contract for returning a device identifier string and a device information string.
 */
namespace DrabeLix.Plugins.DeviceUID
{
    public interface IDeviceUID
    {
        string GetDeviceUID();
        string GetDeviceInfo();
    }
}
