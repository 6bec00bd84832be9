// Stand-in for Plugin.BLE (Bluetooth LE plug-in, 1.x-2.0 shapes): the contracts and event
// arguments DrabeLix calls. Written from DrabeLix's callers only.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.BLE.Abstractions
{
    public enum DeviceState { Disconnected, Connecting, Connected, Limited }

    /// <summary>
    /// Only four record types have names here; Plugin.BLE's enum names many more, with the same
    /// byte values for these four. A record of any other type is still cast from its byte, but it
    /// has no named member.
    /// </summary>
    public enum AdvertisementRecordType { Flags = 0x01, CompleteLocalName = 0x09, ServiceData = 0x16, ManufacturerSpecificData = 0xFF }

    public struct ConnectParameters
    {
        public ConnectParameters(bool autoConnect = false, bool forceBleTransport = false)
        {
            AutoConnect = autoConnect;
            ForceBleTransport = forceBleTransport;
        }

        public bool AutoConnect { get; }

        public bool ForceBleTransport { get; }
    }

    public class AdvertisementRecord
    {
        public AdvertisementRecord(AdvertisementRecordType type, byte[] data)
        {
            Type = type;
            Data = data;
        }

        public AdvertisementRecordType Type { get; private set; }

        public byte[] Data { get; private set; }
    }
}

namespace Plugin.BLE.Abstractions.Contracts
{
    public enum ScanMode { Passive, LowPower, Balanced, LowLatency }

    public interface IBluetoothLE
    {
        IAdapter Adapter { get; }
    }

    public interface IAdapter
    {
        event EventHandler<EventArgs.DeviceEventArgs> DeviceAdvertised;
        event EventHandler<EventArgs.DeviceEventArgs> DeviceDiscovered;
        event EventHandler<EventArgs.DeviceEventArgs> DeviceConnected;
        event EventHandler<EventArgs.DeviceEventArgs> DeviceDisconnected;
        event EventHandler<EventArgs.DeviceErrorEventArgs> DeviceConnectionLost;
        event EventHandler ScanTimeoutElapsed;

        bool IsScanning { get; }

        /// <summary>Milliseconds a scan runs before it times out.</summary>
        int ScanTimeout { get; set; }

        ScanMode ScanMode { get; set; }

        IList<IDevice> DiscoveredDevices { get; }

        IList<IDevice> ConnectedDevices { get; }

        Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false, CancellationToken cancellationToken = default(CancellationToken));

        Task StopScanningForDevicesAsync();

        Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken));

        Task DisconnectDeviceAsync(IDevice device);
    }

    public interface IDevice : IDisposable
    {
        Guid Id { get; }

        string Name { get; }

        int Rssi { get; }

        object NativeDevice { get; }

        DeviceState State { get; }

        IList<AdvertisementRecord> AdvertisementRecords { get; }

        Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken));

        Task<IList<IService>> GetServicesAsync(CancellationToken cancellationToken = default(CancellationToken));
    }

    public interface IService : IDisposable
    {
        Guid Id { get; }

        IDevice Device { get; }

        Task<ICharacteristic> GetCharacteristicAsync(Guid id);
    }

    public interface ICharacteristic
    {
        Guid Id { get; }

        string Uuid { get; }

        Task<byte[]> ReadAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default(CancellationToken));
    }
}

namespace Plugin.BLE.Abstractions.EventArgs
{
    using Plugin.BLE.Abstractions.Contracts;

    public class DeviceEventArgs : System.EventArgs
    {
        public IDevice Device { get; set; }
    }

    public class DeviceErrorEventArgs : DeviceEventArgs
    {
        public string ErrorMessage { get; set; }
    }
}

namespace Plugin.BLE.Abstractions.Extensions
{
    /// <summary>The callers import this namespace and call nothing in it.</summary>
    public static class GuidExtension
    {
    }
}
