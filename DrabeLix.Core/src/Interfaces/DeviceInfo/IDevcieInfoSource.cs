/*
 * Exposes an event that carries DeviceInfoEventArgs for device information.
 */
using System;

namespace DrabeLix.Core.Interfaces.DeviceInfo
{
    public interface IDevcieInfoSource
    {
        event EventHandler<DeviceInfoEventArgs> GetDeviceInfo;
    }
}
