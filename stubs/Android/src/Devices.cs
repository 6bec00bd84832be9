// Stand-in for the device's hardware as the app reaches it through Android: the camera apps
// (photo capture, gallery pick, barcode scan), and Bluetooth (an adapter that is switched off and
// knows no devices). What the camera "sees" comes from files named by settings:
//   DRABELIX_CAMERA_PHOTO_FILE   the picture a capture takes (copied to the requested output)
//   DRABELIX_GALLERY_FILE        the picture a gallery pick returns
//   DRABELIX_CAMERA_BARCODE_FILE barcodes, one a line ("code" or "code;FORMAT"); each scan takes
//                                the next line; none left, the scan is cancelled.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;

namespace Android.App
{
    /// <summary>
    /// Handle answers a camera, gallery or scan intent in process and passes the result to the
    /// calling activity through ActivityThread.DeliverResult, with Canceled when there is no data.
    /// Bluetooth and the battery answer from settings and host files rather than a radio or battery
    /// service.
    /// </summary>
    internal static class DeviceCamera
    {
        public const string ScanAction = "com.google.zxing.client.android.SCAN";

        private static readonly Dictionary<string, int> NextLine = new Dictionary<string, int>();

        public static bool Handle(Intent intent, Activity caller, int requestCode)
        {
            switch (intent.Action)
            {
                case Android.Provider.MediaStore.ActionImageCapture:
                    Reply(caller, requestCode, Capture(intent));
                    return true;
                case Intent.ActionPick:
                case Intent.ActionGetContent:
                    var picked = Setting("DRABELIX_GALLERY_FILE");
                    Reply(caller, requestCode, picked == null ? null : new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(picked))));
                    return true;
                case ScanAction:
                    Reply(caller, requestCode, Scan(intent));
                    return true;
                default:
                    return false;
            }
        }

        private static string Setting(string name)
        {
            var path = System.Environment.GetEnvironmentVariable(name);
            return !string.IsNullOrEmpty(path) && File.Exists(path) ? path : null;
        }

        private static void Reply(Activity caller, int requestCode, Intent data)
        {
            if (caller != null && requestCode >= 0)
            {
                ActivityThread.DeliverResult(caller, requestCode, data == null ? Result.Canceled : Result.Ok, data);
            }
        }

        private static Intent Capture(Intent intent)
        {
            var photo = Setting("DRABELIX_CAMERA_PHOTO_FILE");
            var output = intent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
            if (photo == null || output == null)
            {
                return null;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(output.Path));
            File.Copy(photo, output.Path, true);
            return new Intent();
        }

        private static Intent Scan(Intent intent)
        {
            var file = Setting("DRABELIX_CAMERA_BARCODE_FILE");
            if (file == null)
            {
                return null;
            }

            var lines = File.ReadAllLines(file).Where(l => l.Trim().Length > 0).ToList();
            int index;
            lock (NextLine)
            {
                NextLine.TryGetValue(file, out index);
                NextLine[file] = index + 1;
            }

            if (index >= lines.Count)
            {
                return null;
            }

            var parts = lines[index].Trim().Split(';');
            var result = new Intent(ScanAction);
            result.PutExtra("SCAN_RESULT", parts[0]);
            result.PutExtra("SCAN_RESULT_FORMAT", parts.Length > 1 ? parts[1] : string.Empty);
            result.PutExtra("SCAN_MODE", intent.GetStringExtra("SCAN_MODE"));
            return result;
        }
    }
}

namespace Android.Bluetooth
{
    public enum State
    {
        Off = 10,
        TurningOn = 11,
        On = 12,
        TurningOff = 13
    }

    public enum Bond
    {
        None = 10,
        Bonding = 11,
        Bonded = 12
    }

    public class BluetoothDevice : Java.Lang.Object
    {
        public const string ActionFound = "android.bluetooth.device.action.FOUND";
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";

        public BluetoothDevice(string address, string name)
        {
            Address = address;
            Name = name;
        }

        public string Address { get; }

        public string Name { get; }

        /// <summary>
        /// Always None here, even for the sled listed in BondedDevices, whereas Android reports
        /// Bonded for a paired device.
        /// </summary>
        public Bond BondState => Bond.None;
    }

    /// <summary>The host's Bluetooth: switched off, no bonded devices, discovery finds nothing.</summary>
    public class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionDiscoveryFinished = "android.bluetooth.adapter.action.DISCOVERY_FINISHED";
        public const string ActionDiscoveryStarted = "android.bluetooth.adapter.action.DISCOVERY_STARTED";
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";
        public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";
        public const string ExtraState = "android.bluetooth.adapter.extra.STATE";

        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

        // The radio is on where a sled is fed from a file (DRABELIX_SLED_FILE); the sled is then paired.
        private static bool SledFed => !string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("DRABELIX_SLED_FILE"));

        public bool IsEnabled => SledFed;

        public State State => SledFed ? State.On : State.Off;

        public bool IsDiscovering { get; private set; }

        public string Address => "00:00:00:00:00:00";

        public string Name => "AndroidStandIn";

        public ICollection<BluetoothDevice> BondedDevices => SledFed
            ? new List<BluetoothDevice> { new BluetoothDevice("00:11:22:33:44:55", "1128 Sled") }
            : new List<BluetoothDevice>();

        /// <summary>
        /// Always false here and the radio stays as it is, where Android starts turning the adapter
        /// on and returns true.
        /// </summary>
        public bool Enable() => false;

        public bool Disable() => true;

        public bool StartDiscovery()
        {
            // Finished is sent at once as a sticky broadcast, with no started or found broadcasts,
            // and IsDiscovering never turns true. Android's discovery broadcasts are not sticky.
            Android.Content.BroadcastReceiver.SendStickyBroadcast(new Intent(ActionDiscoveryFinished));
            return true;
        }

        public bool CancelDiscovery() => true;

        public BluetoothDevice GetRemoteDevice(string address) => new BluetoothDevice(address, null);

        public static bool CheckBluetoothAddress(string address)
            => System.Text.RegularExpressions.Regex.IsMatch(address ?? string.Empty, "^([0-9A-F]{2}:){5}[0-9A-F]{2}$");
    }

    public class BluetoothManager : Java.Lang.Object
    {
        public BluetoothAdapter Adapter => BluetoothAdapter.DefaultAdapter;
    }
}

namespace Android.OS
{
    /// <summary>
    /// The battery: the host's (Linux /sys/class/power_supply/BAT*), or, where the host has none,
    /// a full battery on mains. Its state is the sticky ACTION_BATTERY_CHANGED broadcast.
    /// </summary>
    internal static class DeviceBattery
    {
        public static Intent State()
        {
            var level = 100;
            var status = BatteryStatus.Full;
            var battery = Directory.Exists("/sys/class/power_supply")
                ? Directory.GetDirectories("/sys/class/power_supply", "BAT*").FirstOrDefault()
                : null;
            if (battery != null && File.Exists(Path.Combine(battery, "capacity")))
            {
                int.TryParse(File.ReadAllText(Path.Combine(battery, "capacity")).Trim(), out level);
                var text = File.Exists(Path.Combine(battery, "status")) ? File.ReadAllText(Path.Combine(battery, "status")).Trim() : string.Empty;
                status = text switch
                {
                    "Charging" => BatteryStatus.Charging,
                    "Discharging" => BatteryStatus.Discharging,
                    "Not charging" => BatteryStatus.NotCharging,
                    "Full" => BatteryStatus.Full,
                    _ => BatteryStatus.Unknown
                };
            }

            return new Intent(Intent.ActionBatteryChanged)
                .PutExtra(BatteryManager.ExtraLevel, level)
                .PutExtra(BatteryManager.ExtraScale, 100)
                .PutExtra(BatteryManager.ExtraStatus, (int)status);
        }
    }
}
