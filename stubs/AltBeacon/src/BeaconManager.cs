// Stand-in for the AltBeacon library (AltBeaconOrg.BoundBeacon): the beacon manager, regions,
// identifiers, beacons and the consumer/notifier interfaces its callers use. The Bluetooth radio
// is a device: the beacons in range are read at every scan cycle from the file named by the
// setting DRABELIX_BEACONS_FILE, one a line: "uuid,major,minor[,distance[,rssi]]".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.OS;

namespace AltBeaconOrg.BoundBeacon
{
    public interface IBeaconConsumer : Android.Runtime.IJavaObject
    {
        Context ApplicationContext { get; }

        bool BindService(Intent intent, IServiceConnection serviceConnection, Bind flags);

        void UnbindService(IServiceConnection serviceConnection);

        void OnBeaconServiceConnect();
    }

    public interface IRangeNotifier : Android.Runtime.IJavaObject
    {
        void DidRangeBeaconsInRegion(ICollection<Beacon> beacons, Region region);
    }

    public interface IMonitorNotifier : Android.Runtime.IJavaObject
    {
        void DidDetermineStateForRegion(int state, Region region);

        void DidEnterRegion(Region region);

        void DidExitRegion(Region region);
    }

    public class Identifier : Java.Lang.Object
    {
        private readonly string value;

        private Identifier(string value)
        {
            this.value = value;
        }

        /// <summary>A UUID (with or without dashes) or a decimal number.</summary>
        public static Identifier Parse(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text), "Identifiers cannot be constructed from null pointers");
            }

            if (Guid.TryParse(text, out var guid))
            {
                return new Identifier(guid.ToString());
            }

            // Only a UUID or a decimal is accepted here. AltBeacon's Identifier.parse also reads
            // hex written with a 0x prefix, which this stub rejects with ArgumentException.
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number) && number >= 0 && number <= 65535)
            {
                return FromInt(number);
            }

            throw new ArgumentException("Unable to parse Identifier: " + text);
        }

        public static Identifier FromInt(int value)
        {
            if (value < 0 || value > 65535)
            {
                throw new ArgumentException("Identifiers can only be constructed from integers between 0 and 65535");
            }

            return new Identifier(value.ToString(CultureInfo.InvariantCulture));
        }

        public int ToInt() => int.Parse(value, CultureInfo.InvariantCulture);

        public string ToUuidString() => Guid.TryParse(value, out var guid) ? guid.ToString() : throw new InvalidOperationException("Only Identifiers backed by a 16 byte array can be converted to a UUID");

        public override bool Equals(object obj) => obj is Identifier other && other.value == value;

        public override int GetHashCode() => value.GetHashCode();

        public override string ToString() => value;
    }

    public class Region : Java.Lang.Object
    {
        public Region(string uniqueId, Identifier id1, Identifier id2, Identifier id3)
        {
            UniqueId = uniqueId;
            Id1 = id1;
            Id2 = id2;
            Id3 = id3;
        }

        public string UniqueId { get; }

        public Identifier Id1 { get; }

        public Identifier Id2 { get; }

        public Identifier Id3 { get; }

        /// <summary>A null identifier matches any value.</summary>
        public bool MatchesBeacon(Beacon beacon)
            => (Id1 == null || Id1.Equals(beacon.Id1)) && (Id2 == null || Id2.Equals(beacon.Id2)) && (Id3 == null || Id3.Equals(beacon.Id3));
    }

    public class Beacon : Java.Lang.Object
    {
        public Beacon(Identifier id1, Identifier id2, Identifier id3, double distance, int rssi)
        {
            Id1 = id1;
            Id2 = id2;
            Id3 = id3;
            Distance = distance;
            Rssi = rssi;
        }

        public Identifier Id1 { get; }

        public Identifier Id2 { get; }

        public Identifier Id3 { get; }

        public double Distance { get; }

        public int Rssi { get; }
    }

    public class BeaconParser : Java.Lang.Object
    {
        public string Layout { get; private set; }

        /// <summary>
        /// Only stores the layout text. AltBeacon parses it and throws on a malformed layout, while
        /// this stub never uses its parsers to read beacons.
        /// </summary>
        public BeaconParser SetBeaconLayout(string beaconLayout)
        {
            Layout = beaconLayout;
            return this;
        }
    }

    /// <summary>
    /// Binds consumers, and while regions are ranged or monitored runs scan cycles (scan period
    /// plus between-scan period, foreground or background), reporting each cycle's beacons to the
    /// range notifier and region entries/exits to the monitor notifier, on the main thread.
    /// </summary>
    public class BeaconManager : Java.Lang.Object
    {
        public const int Inside = 1;
        public const int Outside = 0;

        private static BeaconManager instance;

        private readonly List<IBeaconConsumer> consumers = new List<IBeaconConsumer>();
        private readonly List<Region> ranged = new List<Region>();
        private readonly Dictionary<Region, bool> monitored = new Dictionary<Region, bool>();
        private IRangeNotifier rangeNotifier;
        private IMonitorNotifier monitorNotifier;
        private long foregroundScan = 1100, foregroundBetween, backgroundScan = 10000, backgroundBetween = 300000;
        private bool backgroundMode;
        private Timer timer;

        private BeaconManager()
        {
        }

        public IList<BeaconParser> BeaconParsers { get; } = new List<BeaconParser>();

        /// <summary>
        /// The context is ignored here, whereas AltBeacon builds its single instance around the
        /// application context of the one passed first.
        /// </summary>
        public static BeaconManager GetInstanceForApplication(Context context) => instance ??= new BeaconManager();

        public void Bind(IBeaconConsumer consumer)
        {
            lock (consumers)
            {
                if (consumers.Contains(consumer))
                {
                    return;
                }

                consumers.Add(consumer);
            }

            // No service is bound: consumer.BindService is never called and OnBeaconServiceConnect
            // is posted at once. AltBeacon instead binds its BeaconService through the consumer
            // and calls back when it connects.
            new Handler(Looper.MainLooper).Post(consumer.OnBeaconServiceConnect);
        }

        public void Unbind(IBeaconConsumer consumer)
        {
            lock (consumers)
            {
                consumers.Remove(consumer);
                if (consumers.Count == 0)
                {
                    lock (ranged)
                    {
                        ranged.Clear();
                        monitored.Clear();
                    }

                    UpdateScanPeriods();
                }
            }
        }

        public bool IsBound(IBeaconConsumer consumer)
        {
            lock (consumers)
            {
                return consumers.Contains(consumer);
            }
        }

        public void SetRangeNotifier(IRangeNotifier notifier) => rangeNotifier = notifier;

        public void SetMonitorNotifier(IMonitorNotifier notifier) => monitorNotifier = notifier;

        public void SetForegroundScanPeriod(long p) => foregroundScan = p;

        public void SetForegroundBetweenScanPeriod(long p) => foregroundBetween = p;

        public void SetBackgroundScanPeriod(long p) => backgroundScan = p;

        public void SetBackgroundBetweenScanPeriod(long p) => backgroundBetween = p;

        public void SetBackgroundMode(bool backgroundMode)
        {
            this.backgroundMode = backgroundMode;
            UpdateScanPeriods();
        }

        public void StartRangingBeaconsInRegion(Region region)
        {
            lock (ranged)
            {
                // There is no check that a consumer is bound, whereas AltBeacon throws
                // RemoteException when ranging starts before its service is connected.
                ranged.Add(region);
            }

            UpdateScanPeriods();
        }

        public void StopRangingBeaconsInRegion(Region region)
        {
            lock (ranged)
            {
                ranged.RemoveAll(r => r.UniqueId == region.UniqueId);
            }

            UpdateScanPeriods();
        }

        public void StartMonitoringBeaconsInRegion(Region region)
        {
            lock (ranged)
            {
                monitored[region] = false;
            }

            UpdateScanPeriods();
        }

        public void StopMonitoringBeaconsInRegion(Region region)
        {
            lock (ranged)
            {
                monitored.Remove(region);
            }

            UpdateScanPeriods();
        }

        /// <summary>Applies the scan periods: the cycle runs while any region is ranged or monitored.</summary>
        public void UpdateScanPeriods()
        {
            bool active;
            lock (ranged)
            {
                active = ranged.Count > 0 || monitored.Count > 0;
            }

            var cycle = Math.Max(100, backgroundMode ? backgroundScan + backgroundBetween : foregroundScan + foregroundBetween);
            timer?.Dispose();
            timer = active ? new Timer(_ => new Handler(Looper.MainLooper).Post(ScanCycle), null, cycle, cycle) : null;
        }

        private static List<Beacon> BeaconsInRange()
        {
            var file = System.Environment.GetEnvironmentVariable("DRABELIX_BEACONS_FILE");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return new List<Beacon>();
            }

            // A line without a distance gets 1.0 and one without an rssi gets -60, whereas
            // AltBeacon measures the signal and estimates distance from it.
            return File.ReadAllLines(file)
                .Select(l => l.Split(',').Select(p => p.Trim()).ToArray())
                .Where(p => p.Length >= 3 && p[0].Length > 0)
                .Select(p => new Beacon(
                    Identifier.Parse(p[0]),
                    Identifier.Parse(p[1]),
                    Identifier.Parse(p[2]),
                    p.Length > 3 ? double.Parse(p[3], CultureInfo.InvariantCulture) : 1.0,
                    p.Length > 4 ? int.Parse(p[4], CultureInfo.InvariantCulture) : -60))
                .ToList();
        }

        private void ScanCycle()
        {
            var beacons = BeaconsInRange();
            List<Region> rangedNow;
            List<KeyValuePair<Region, bool>> changes = new List<KeyValuePair<Region, bool>>();
            lock (ranged)
            {
                rangedNow = ranged.ToList();
                foreach (var region in monitored.Keys.ToList())
                {
                    var inside = beacons.Any(region.MatchesBeacon);
                    if (inside != monitored[region])
                    {
                        monitored[region] = inside;
                        changes.Add(new KeyValuePair<Region, bool>(region, inside));
                    }
                }
            }

            foreach (var change in changes)
            {
                var notifier = monitorNotifier;
                if (notifier == null)
                {
                    continue;
                }

                if (change.Value)
                {
                    notifier.DidEnterRegion(change.Key);
                }
                else
                {
                    notifier.DidExitRegion(change.Key);
                }

                notifier.DidDetermineStateForRegion(change.Value ? Inside : Outside, change.Key);
            }

            foreach (var region in rangedNow)
            {
                rangeNotifier?.DidRangeBeaconsInRegion(beacons.Where(region.MatchesBeacon).ToList(), region);
            }
        }
    }
}
