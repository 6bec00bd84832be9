/*
 * Provides the app code and the device type as strings.
 */
namespace DrabeLix.Core.Interfaces.DeviceInfo
{
    public interface IDevcieInfoService
    {
        string GetAppCode();
        string GetDeviceType();
    }
}
