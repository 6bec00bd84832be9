// Stand-in for Plugin.BLE's CrossBluetoothLE and its adapter. There is no Bluetooth radio here:
// what the adapter "sees" is read from the file named by the environment variable
// DRABELIX_BLE_FILE, one device a line: id;name;rssi;advertisement-hex (also ',' or tab;
// '#' starts a comment). The id is a Guid or a MAC address; the hex is the raw advertisement
// (length-type-data structures). The file is read again every second while a scan runs, so a
// run can change what is seen. Devices have no GATT services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        public const string FileVariable = "DRABELIX_BLE_FILE";

        private static readonly Lazy<IBluetoothLE> current = new Lazy<IBluetoothLE>(() => new BluetoothLE());

        public static IBluetoothLE Current => current.Value;

        private class BluetoothLE : IBluetoothLE
        {
            public IAdapter Adapter { get; } = new FileAdapter();
        }
    }

    internal class FileAdapter : IAdapter
    {
        private readonly object locker = new object();
        private CancellationTokenSource scanCancellation;

        public event EventHandler<DeviceEventArgs> DeviceAdvertised;
        public event EventHandler<DeviceEventArgs> DeviceDiscovered;
        public event EventHandler<DeviceEventArgs> DeviceConnected;
        public event EventHandler<DeviceEventArgs> DeviceDisconnected;
        /// <summary>
        /// This stub never raises DeviceConnectionLost; Plugin.BLE raises it when an established
        /// connection drops without a disconnect request.
        /// </summary>
        public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;
        public event EventHandler ScanTimeoutElapsed;

        public bool IsScanning { get; private set; }

        public int ScanTimeout { get; set; } = 10000;

        public ScanMode ScanMode { get; set; } = ScanMode.LowPower;

        public IList<IDevice> DiscoveredDevices { get; } = new List<IDevice>();

        public IList<IDevice> ConnectedDevices { get; } = new List<IDevice>();

        public async Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            CancellationTokenSource cts;
            lock (locker)
            {
                if (IsScanning)
                {
                    return;
                }
                IsScanning = true;
                DiscoveredDevices.Clear();
                cts = scanCancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            }
            var end = DateTime.UtcNow.AddMilliseconds(ScanTimeout);
            var timedOut = false;
            try
            {
                while (!cts.IsCancellationRequested)
                {
                    foreach (var seen in ReadFile())
                    {
                        if (deviceFilter != null && !deviceFilter(seen))
                        {
                            continue;
                        }
                        FileDevice known;
                        lock (locker)
                        {
                            known = DiscoveredDevices.Cast<FileDevice>().FirstOrDefault(d => d.Id == seen.Id);
                            if (known == null)
                            {
                                DiscoveredDevices.Add(known = seen);
                            }
                        }
                        var isNew = known == seen;
                        known.Update(seen);
                        if (isNew || allowDuplicatesKey)
                        {
                            DeviceAdvertised?.Invoke(this, new DeviceEventArgs { Device = known });
                        }
                        if (isNew)
                        {
                            DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = known });
                        }
                    }
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        timedOut = true;
                        break;
                    }
                    await Task.Delay(left < TimeSpan.FromSeconds(1) ? left : TimeSpan.FromSeconds(1), cts.Token);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                lock (locker)
                {
                    IsScanning = false;
                    if (scanCancellation == cts)
                    {
                        scanCancellation = null;
                    }
                }
            }
            if (timedOut)
            {
                ScanTimeoutElapsed?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public Task StopScanningForDevicesAsync()
        {
            lock (locker)
            {
                scanCancellation?.Cancel();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Connecting here only marks the device Connected and raises DeviceConnected on the
        /// calling thread before returning, so it never fails; Plugin.BLE's adapter connects over
        /// the radio and throws DeviceConnectionException when the connection cannot be made.
        /// </summary>
        public Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            ((FileDevice)device).State = DeviceState.Connected;
            lock (locker)
            {
                if (!ConnectedDevices.Contains(device))
                {
                    ConnectedDevices.Add(device);
                }
            }
            DeviceConnected?.Invoke(this, new DeviceEventArgs { Device = device });
            return Task.CompletedTask;
        }

        public Task DisconnectDeviceAsync(IDevice device)
        {
            ((FileDevice)device).State = DeviceState.Disconnected;
            lock (locker)
            {
                ConnectedDevices.Remove(device);
            }
            DeviceDisconnected?.Invoke(this, new DeviceEventArgs { Device = device });
            return Task.CompletedTask;
        }

        private static List<FileDevice> ReadFile()
        {
            var result = new List<FileDevice>();
            var path = Environment.GetEnvironmentVariable(CrossBluetoothLE.FileVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return result;
            }
            foreach (var line in File.ReadAllLines(path))
            {
                var fields = line.Split(new[] { ';', ',', '\t' });
                if (line.TrimStart().StartsWith("#") || fields.Length < 4)
                {
                    continue;
                }
                result.Add(new FileDevice(ToId(fields[0].Trim()), fields[1].Trim(),
                    int.Parse(fields[2].Trim(), CultureInfo.InvariantCulture), ToRecords(fields[3].Trim())));
            }
            return result;
        }

        /// <summary>A MAC address becomes the Guid 00000000-0000-0000-0000-{mac}.</summary>
        private static Guid ToId(string id)
        {
            Guid guid;
            if (Guid.TryParse(id, out guid))
            {
                return guid;
            }
            var mac = new string(id.Where(Uri.IsHexDigit).ToArray()).PadLeft(12, '0');
            return Guid.Parse("00000000-0000-0000-0000-" + mac.Substring(mac.Length - 12));
        }

        private static List<AdvertisementRecord> ToRecords(string hex)
        {
            var bytes = new byte[hex.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            var records = new List<AdvertisementRecord>();
            for (var i = 0; i < bytes.Length && bytes[i] > 0 && i + bytes[i] < bytes.Length; i += bytes[i] + 1)
            {
                var data = new byte[bytes[i] - 1];
                Array.Copy(bytes, i + 2, data, 0, data.Length);
                records.Add(new AdvertisementRecord((AdvertisementRecordType)bytes[i + 1], data));
            }
            return records;
        }
    }

    internal class FileDevice : IDevice
    {
        public FileDevice(Guid id, string name, int rssi, IList<AdvertisementRecord> records)
        {
            Id = id;
            Name = name;
            Rssi = rssi;
            AdvertisementRecords = records;
        }

        public Guid Id { get; }

        public string Name { get; private set; }

        public int Rssi { get; private set; }

        /// <summary>
        /// Always null in this stub; in Plugin.BLE it is the platform's own device object, such as
        /// an Android BluetoothDevice.
        /// </summary>
        public object NativeDevice => null;

        public DeviceState State { get; set; }

        public IList<AdvertisementRecord> AdvertisementRecords { get; private set; }

        public void Update(FileDevice seen)
        {
            Name = seen.Name;
            Rssi = seen.Rssi;
            AdvertisementRecords = seen.AdvertisementRecords;
        }

        public Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult<IService>(null);
        }

        public Task<IList<IService>> GetServicesAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult<IList<IService>>(new List<IService>());
        }

        public void Dispose()
        {
        }
    }
}
