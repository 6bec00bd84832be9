/*
 * Turns a scanned Plugin.BLE device into a beacon device, with a flag to include the Eddystone
 * protocol.
 */
using Plugin.BLE.Abstractions.Contracts;
using CytaNo.Components.Beacon;

namespace DrabeLix.Core.Devices.Ble
{
    public interface INativeBleDeviceDataExtractor
    {
        IBeaconDevice GetNativeDevice(IDevice device, bool includeEddystoneProtocol);
    }
}
