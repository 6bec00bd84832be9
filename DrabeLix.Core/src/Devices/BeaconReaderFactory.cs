/*
 * Wraps two BLE reader backends behind one process-wide object and turns beacon advertisements
 * into tags and scan regions. The singleton's constructor fills a list with the old backend at
 * index 0 and the new one at index 1, makes index 0 active and loads the saved range filter.
 * Command methods copy that list under the shared lock and then call each backend outside it.
 * Event handlers are moved between the backends so that reading start and completion callbacks
 * stay on the active one. Static helpers filter devices by signal strength, pick an ID layout from
 * the protocol the beacon cache records, and rebuild scan regions from those IDs.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using CytaNo.Components.Beacon;
using CytaNo.Components.TagReader;
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Managers;
using DrabeLix.Plugins.Beacon;
using ILog = DrabeLix.Common.Log.ILog;
using BeaconDevice = DrabeLix.Common.Entities.BeaconDevice;

namespace DrabeLix.Core.Devices
{
    public sealed class BeaconReaderFactory : Cirrious.MvvmCross.Interfaces.ServiceProvider.IMvxServiceConsumer<IBeaconFactory>
    {
        private static readonly ILog Log = DrabeLix.Common.LogManager.GetLogger(typeof(BeaconReaderFactory));

        /// <summary>
        /// Guards both singleton creation and the factories list; Initialize takes it again while
        /// Instance already holds it, which works because a C# lock is re-entrant on the same
        /// thread.
        /// </summary>
        private static readonly object Locker = new object();

        /// <summary>
        /// Set once in Initialize through the MvvmCross service lookup; Supported reads it without
        /// a null check.
        /// </summary>
        private IBeaconFactory service;

        private BeaconReaderFactory()
        {
            Initialize();
        }

        public const int MaxBleRangingRadiusInMeeters = 30;

        private static BeaconReaderFactory instance;

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from building two instances, so
        /// Initialize runs once.
        /// </summary>
        public static BeaconReaderFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (Locker)
                    {
                        if (instance == null)
                        {
                            instance = new BeaconReaderFactory();
                        }
                    }
                }
                return instance;
            }
        }

        public bool Supported => service.Supported;

        /// <summary>
        /// Order matters: index 0 serves the iBeacon-support path and index 1 the other, and
        /// SetActiveReader, SetEventConsumers and CleanEventConsumers index both slots directly, so
        /// both must be filled.
        /// </summary>
        private readonly List<IBleReaderFactory> factories = new List<IBleReaderFactory>();

        public bool IsConnected
        {
            get
            {
                lock (Locker)
                {
                    // True only when every backend reports connected; on an empty list All would
                    // also return true.
                    return factories.All(f => f.IsConnected);
                }
            }
        }

        /// <summary>
        /// Null only until Initialize calls SetActiveReader; the delegating properties below
        /// dereference it without checks.
        /// </summary>
        private IBleReaderFactory activeReader = null;

        /// <summary>
        /// These delegate to the active reader alone, so after SetActiveReader(false) they report
        /// the second backend.
        /// </summary>
        public bool ReadingIsStarted => ActiveReader.ReadingIsStarted;

        public IBleReaderFactory ActiveReader => activeReader;

        public bool CanStartBeaconsReading => ActiveReader.CanStartBeaconsReading;

        public float LeftBeaconRangeFilter { get; set; }

        public float RightBeaconRangeFilter { get; set; }

        /// <summary>
        /// Tries every backend even after one fails and returns false if any attempt returned
        /// false; an exception from a backend stops the loop and propagates.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> Connect(string address)
        {
            List<IBleReaderFactory> _factories;
            lock (Locker)
            {
                // Snapshot under the lock so the awaits below run without holding it (a lock body
                // cannot contain await) and the list cannot change mid-loop; the other broadcast
                // methods use the same pattern.
                _factories = factories.ToList();
            }
            var result = true;
            foreach (var f in _factories)
            {
                if (!await f.Connect(address))
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Backends are disconnected one after another, each awaited before the next.
        /// </summary>
        public async System.Threading.Tasks.Task Disconnect()
        {
            List<IBleReaderFactory> _factories;
            lock (Locker)
            {
                _factories = factories.ToList();
            }
            foreach (var f in _factories)
            {
                await f.Disconnect();
            }
        }

        /// <summary>
        /// Forwards to every backend, active or not, synchronously in list order; BeginReading and
        /// EndCommand do the same.
        /// </summary>
        public void BeginFinding(string[] beaconIDs)
        {
            List<IBleReaderFactory> _factories;
            lock (Locker)
            {
                _factories = factories.ToList();
            }
            foreach (var f in _factories)
            {
                f.BeginFinding(beaconIDs);
            }
        }

        public void BeginReading()
        {
            List<IBleReaderFactory> _factories;
            lock (Locker)
            {
                _factories = factories.ToList();
            }
            foreach (var f in _factories)
            {
                f.BeginReading();
            }
        }

        public void EndCommand()
        {
            List<IBleReaderFactory> _factories;
            lock (Locker)
            {
                _factories = factories.ToList();
            }
            foreach (var f in _factories)
            {
                f.EndCommand();
            }
        }

        /// <summary>
        /// True selects index 0, false index 1. When the selection changes, the four handlers are
        /// copied from the old reader to the new one and then cleared on the old, so consumers keep
        /// receiving events from one reader only. On the first call from Initialize the old reader
        /// is null, so nothing is copied.
        /// </summary>
        public void SetActiveReader(bool iBeaconSupport)
        {
            lock (Locker)
            {
                var oldActiveReader = activeReader;
                activeReader = factories[iBeaconSupport ? 0 : 1];
                if (oldActiveReader != null && oldActiveReader != activeReader)
                {
                    activeReader.OnBeaconReaderTagsRead = oldActiveReader.OnBeaconReaderTagsRead;
                    activeReader.OnBeaconReaderError = oldActiveReader.OnBeaconReaderError;
                    activeReader.OnBeaconReaderTagsReadStarted = oldActiveReader.OnBeaconReaderTagsReadStarted;
                    activeReader.OnBeaconReaderTagsReadCompleted = oldActiveReader.OnBeaconReaderTagsReadCompleted;
                    oldActiveReader.OnBeaconReaderTagsRead = null;
                    oldActiveReader.OnBeaconReaderError = null;
                    oldActiveReader.OnBeaconReaderTagsReadStarted = null;
                    oldActiveReader.OnBeaconReaderTagsReadCompleted = null;
                }
            }
        }

        /// <summary>
        /// With iBeaconSupport true every backend starts reading; with false only the active one
        /// does. The flag does not change which reader is active.
        /// </summary>
        public void StartBeaconsReading(bool iBeaconSupport)
        {
            if (iBeaconSupport)
            {
                List<IBleReaderFactory> _factories;
                lock (Locker)
                {
                    _factories = factories.ToList();
                }
                foreach (var f in _factories)
                {
                    f.StartBeaconsReading();
                }
            }
            else
            {
                ActiveReader.StartBeaconsReading();
            }
        }

        /// <summary>
        /// Mirrors StartBeaconsReading; with the flag set, backends are stopped sequentially in
        /// list order.
        /// </summary>
        public async System.Threading.Tasks.Task StopBeaconsReading(bool iBeaconSupport)
        {
            if (iBeaconSupport)
            {
                List<IBleReaderFactory> _factories;
                lock (Locker)
                {
                    _factories = factories.ToList();
                }
                foreach (var f in _factories)
                {
                    await f.StopBeaconsReading();
                }
            }
            else
            {
                await ActiveReader.StopBeaconsReading();
            }
        }

        /// <summary>
        /// Both backends receive the tags-read and error handlers, but the started and completed
        /// handlers are then removed from the non-selected one, so only the selected backend
        /// signals the start and end of a read. The selected one becomes active directly, without
        /// SetActiveReader's handler transfer.
        /// </summary>
        public void SetEventConsumers(
            bool iBeaconSupport,
            Action<object, BeaconReadEventArgs> onBeaconReaderTagsRead,
            Action<object, BeaconReadErrorEventArgs> onBeaconReaderError,
            Action<object, EventArgs> onBeaconReaderTagsReadStarted,
            Action<object, EventArgs> onBeaconReaderTagsReadCompleted)
        {
            lock (Locker)
            {
                var active = factories[iBeaconSupport ? 0 : 1];
                var second = factories[iBeaconSupport ? 1 : 0];

                factories[0].OnBeaconReaderTagsRead = onBeaconReaderTagsRead;
                factories[0].OnBeaconReaderError = onBeaconReaderError;
                factories[0].OnBeaconReaderTagsReadStarted = onBeaconReaderTagsReadStarted;
                factories[0].OnBeaconReaderTagsReadCompleted = onBeaconReaderTagsReadCompleted;

                factories[1].OnBeaconReaderTagsRead = onBeaconReaderTagsRead;
                factories[1].OnBeaconReaderError = onBeaconReaderError;
                factories[1].OnBeaconReaderTagsReadStarted = onBeaconReaderTagsReadStarted;
                factories[1].OnBeaconReaderTagsReadCompleted = onBeaconReaderTagsReadCompleted;

                second.OnBeaconReaderTagsReadStarted = null;
                second.OnBeaconReaderTagsReadCompleted = null;

                activeReader = active;
            }
        }

        /// <summary>
        /// Clears all four handlers on both backends; the active reader stays as it is.
        /// </summary>
        public void CleanEventConsumers()
        {
            lock (Locker)
            {
                factories[0].OnBeaconReaderTagsRead = null;
                factories[0].OnBeaconReaderError = null;
                factories[0].OnBeaconReaderTagsReadStarted = null;
                factories[0].OnBeaconReaderTagsReadCompleted = null;

                factories[1].OnBeaconReaderTagsRead = null;
                factories[1].OnBeaconReaderError = null;
                factories[1].OnBeaconReaderTagsReadStarted = null;
                factories[1].OnBeaconReaderTagsReadCompleted = null;
            }
        }

        /// <summary>
        /// The service lookup and both adds must come before SetActiveReader(true), which indexes
        /// the list; index 0 receives the old backend and index 1 the new one.
        /// </summary>
        private void Initialize()
        {
            service = this.GetService<IBeaconFactory>();
            lock (Locker)
            {
                factories.Add(BeaconReaderFactoryOld.Instance); //should be ordered by level of support
            }
            lock (Locker)
            {
                factories.Add(BeaconReaderFactoryNew.Instance); //should be ordered by level of support
            }
            SetActiveReader(true);
            UpdateBeaconRangeFilter();
        }

        /// <summary>
        /// With no saved setting the left bound falls back to 0 and the right to 1, and the result
        /// is written back through SetFilterValue. A failure while reading the settings is logged,
        /// not thrown, and leaves the earlier bounds in place.
        /// </summary>
        public void UpdateBeaconRangeFilter()
        {
            try
            {
                var settings = new DrabeLixSettingManager();
                var drabeLixSetting = settings.Get();
                LeftBeaconRangeFilter = drabeLixSetting?.LeftBeaconRangeFilter ?? 0;
                RightBeaconRangeFilter = drabeLixSetting?.RightBeaconRangeFilter ?? 1;
                SetFilterValue();
            }
            catch (Exception ex)
            {
                Log.Error("Cannot update beacon range filter.", ex);
            }
        }

        /// <summary>
        /// Null input gives an empty list; devices that ToTag rejects (null or outside the range
        /// filter) are skipped rather than added as null.
        /// </summary>
        public static List<ITag> ToTags(List<IBeaconDevice> beaconDevices, float? leftBeaconRangeFilterParam, float? rightBeaconRangeFilterParam)
        {
            var result = new List<ITag>();
            if (beaconDevices != null)
            {
                foreach (var beaconDevice in beaconDevices)
                {
                    var tag = ToTag(beaconDevice, leftBeaconRangeFilterParam, rightBeaconRangeFilterParam);
                    if (tag != null)
                    {
                        result.Add(tag);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null for a null device or one outside the range filter. Otherwise the ID layout
        /// follows the protocol the beacon cache holds for this ID, and falls back to the iBeacon
        /// layout when the cache has no entry or the protocol is not listed.
        /// </summary>
        public static BeaconTag ToTag(IBeaconDevice beaconDevice, float? leftBeaconRangeFilterParam = null, float? rightBeaconRangeFilterParam = null)
        {
            BeaconTag result = null;
            if (beaconDevice != null)
            {
                var uuid = beaconDevice.ProximityUUID;
                // Identifier takes precedence; the proximity UUID becomes the ID only when
                // Identifier is null.
                var beaconId = beaconDevice.Identifier ?? uuid;
                var rssi = beaconDevice.Rssi;
                // The filter applies only when both bounds are given and non-zero. Example: bounds
                // 0.2 and 0.8 become -80 and -20 dB, so RSSI -90 is dropped and -50 kept; RSSI 0
                // is always dropped while the filter applies.
                if (leftBeaconRangeFilterParam.HasValue && rightBeaconRangeFilterParam.HasValue
                    && Math.Abs(leftBeaconRangeFilterParam.Value) > 0 && Math.Abs(rightBeaconRangeFilterParam.Value) > 0)
                {
                    var leftBeaconRangeFilter = FloatToDb(leftBeaconRangeFilterParam.Value);
                    var rightBeaconRangeFilter = FloatToDb(rightBeaconRangeFilterParam.Value);
                    if (rssi == 0 || rssi < leftBeaconRangeFilter || rssi > rightBeaconRangeFilter)
                    {
                        return result;
                    }
                }
                var bleDevice = BeaconsCache.Instance.GetBeaconDevice(beaconId);
                var advertisingType = bleDevice?.BleAdvertisingProtocol ?? BleAdvertisingProtocols.iBeaconProtocol;
                // Three protocols share the CytaNo layout, Ankhmaway has its own, and every other
                // value uses the iBeacon layout.
                switch (advertisingType)
                {
                    case BleAdvertisingProtocols.iBeaconProtocol:
                        result = BeaconTag.GetiBeaconTag(beaconId, beaconDevice.Major, beaconDevice.Minor, beaconDevice);
                        break;
                    case BleAdvertisingProtocols.RadiantBeaconProtocol:
                        result = BeaconTag.GetCytaNoTag(beaconId, beaconDevice.Major, beaconDevice.Minor, beaconDevice);
                        break;
                    case BleAdvertisingProtocols.CytaNoProtocol:
                        result = BeaconTag.GetCytaNoTag(beaconId, beaconDevice.Major, beaconDevice.Minor, beaconDevice);
                        break;
                    case BleAdvertisingProtocols.RadiantiBeaconRFID:
                        result = BeaconTag.GetCytaNoTag(beaconId, beaconDevice.Major, beaconDevice.Minor, beaconDevice);
                        break;
                    case BleAdvertisingProtocols.AnkhmawayProtocol:
                        result = BeaconTag.GetAnkhmawayTag(beaconId, beaconDevice.Major, beaconDevice.Minor, beaconDevice);
                        break;
                    default:
                        result = BeaconTag.GetiBeaconTag(beaconId, beaconDevice.Major, beaconDevice.Minor, beaconDevice);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// IDs of eight characters or fewer yield null because the region builders split off the
        /// last eight characters as hex digits. Longer IDs choose a builder by the device's
        /// protocol, and the builder also returns null when the ID's prefix does not match the
        /// device in the cache.
        /// </summary>
        public static IBeaconRegion ToBeaconRegion(BeaconDevice beaconDevice, string beaconID)
        {
            if (string.IsNullOrEmpty(beaconID))
            {
                var uuid = DisplayTextProvider.GeUUIDDisplayText(beaconDevice.UUID);
                return new BeaconRegion { Identifier = uuid, UUID = uuid }; // for searching iBeacon tags (no DeviceType, no Major, no Minor)
            }
            if (beaconID.Length <= 8)
            {
                return null;
            }
            IBeaconRegion result;
            switch (beaconDevice.BleAdvertisingProtocol)
            {
                case BleAdvertisingProtocols.iBeaconProtocol:
                    result = BeaconTag.GetiBeaconRegion(beaconDevice, beaconID);
                    break;
                case BleAdvertisingProtocols.RadiantBeaconProtocol:
                    result = BeaconTag.GetCytaNoRegion(beaconDevice, beaconID);
                    break;
                case BleAdvertisingProtocols.CytaNoProtocol:
                    result = BeaconTag.GetCytaNoRegion(beaconDevice, beaconID);
                    break;
                case BleAdvertisingProtocols.RadiantiBeaconRFID:
                    result = BeaconTag.GetCytaNoRegion(beaconDevice, beaconID);
                    break;
                case BleAdvertisingProtocols.AnkhmawayProtocol:
                    result = BeaconTag.GetAnkhmawayRegion(beaconDevice, beaconID);
                    break;
                default:
                    result = BeaconTag.GetiBeaconRegion(beaconDevice, beaconID);
                    break;
            }
            return result;
        }

        /// <summary>
        /// When right - left is 0.08 or less, right is raised by 0.08 unless that would reach 1, in
        /// which case left is lowered by 0.08 instead. Example: 0.5 and 0.55 become 0.5 and 0.63,
        /// while 0.9 and 0.95 become 0.82 and 0.95.
        /// </summary>
        public static void FixFalues(ref float left, ref float right)
        {
            var accuracy = 0.08f; //8%
            if (right - left <= accuracy)
            {
                if (right + accuracy >= 1)
                {
                    //too bottom, we don't have enough space to keep accuracy
                    left -= accuracy;
                }
                else
                {
                    //it is enough space, we can increase right value
                    right += accuracy;
                }
            }
        }

        /// <param name="accuracy">in meters, lower than 0 means invalid</param>
        public float AccuracyToPercentage(double accuracy)
        {
            if (accuracy < 0) //for testing 0-valid value
            {
                return 0;
            }
            const double minAccuracy = 20;
            // Falls linearly from 1 at 0 m toward 0 at 20 m; for example 5 m gives 1 - 5/20 =
            // 0.75. At 20 m or more the fixed 0.04 is returned.
            if (accuracy < minAccuracy)
            {
                return 1.0f - (float)(accuracy / minAccuracy);
            }
            return 0.04f; //more than minAccuracy, 20/500=0.04
        }

        /// <param name="rssi">0 or null means invalid</param>
        public float RssiToPercentage(double? rssi)
        {
            if (!rssi.HasValue || rssi.Value == 0)
            {
                return 0;
            }
            const double minRssi = -85;
            const double maxRssi = -35;
            // Values at or below -85 are moved to -83 and values above -35 are cut to -35, then
            // mapped linearly onto 0 to 100 and divided by 100. Example: -60 gives (-60 + 85) *
            // 100 / 50 = 50, so 0.5; -90 becomes -83 and gives 0.04; -20 gives 1.0.
            rssi = rssi.Value <= minRssi ? (minRssi + 2) : rssi.Value;
            rssi = rssi.Value > maxRssi ? maxRssi : rssi.Value;
            if (rssi.Value >= minRssi && rssi.Value <= maxRssi)
            {
                rssi = (rssi.Value - minRssi) * 100 / (maxRssi - minRssi);
            }

            return (float)rssi.Value / 100f;
        }

        public double CalculateDistance(double? rssi, bool iOS)
        {
            var txPower = 0;
            if (iOS)
            {
                txPower = -60;
            }
            else
            {
                txPower = -65;
            }
            if (rssi == null || rssi == 0)
            {
                return -1.0; // if we cannot determine accuracy, return -1.
            }
            // The ratio of RSSI to txPower (-60 on iOS, -65 elsewhere) picks the branch: below 1
            // it is raised to the 10th power, otherwise the formula below is used. Example on iOS:
            // RSSI -30 gives ratio 0.5 and about 0.001; RSSI -60 gives ratio 1 and 0.42093 +
            // 0.54992 = 0.97085.
            var ratio = rssi.Value * 1.0 / txPower;
            if (ratio < 1.0)
            {
                return Math.Pow(ratio, 10);
            }
            else
            {
                var accuracy = (0.42093) * Math.Pow(ratio, 6.9476) + 0.54992;
                return accuracy;
            }
        }

        /// <param name="percent">0.42f means 42%</param>
        public string FloatValueToDbFormated(float percent)
        {
            return $"{FloatToDb(percent)}dB";
        }

        /// <summary>
        /// Maps a fraction to an int dB value: 1 gives 0, 0.42 gives -58 and 0 gives -100; the int
        /// cast truncates toward zero.
        /// </summary>
        private static int FloatToDb(float percent)
        {
            return (int)((100 * percent) - 100);
        }

        /// <summary>
        /// Persists the current bounds through a new setting manager on each call; errors are
        /// logged and not rethrown, so callers cannot tell whether the save happened.
        /// </summary>
        public void SetFilterValue()
        {
            try
            {
                var settingManager = new DrabeLixSettingManager();
                settingManager.SaveBeaconFilterValue(this.LeftBeaconRangeFilter, this.RightBeaconRangeFilter);
            }
            catch (Exception ex)
            {
                Log.Error("Cannot set filter value.", ex);
            }
        }

        /// <summary>
        /// The bounds are spread apart by FixFalues before they are stored and saved.
        /// </summary>
        public void UpdateFilterValue(float left, float right)
        {
            try
            {
                FixFalues(ref left, ref right);
                LeftBeaconRangeFilter = left;
                RightBeaconRangeFilter = right;
                SetFilterValue();
            }
            catch (Exception ex)
            {
                Log.Error("Cannot update filter value.", ex);
            }
        }

        /// <summary>
        /// A tag whose ID is the beacon UUID without dashes followed by eight hex digits whose
        /// meaning depends on the protocol, plus optional sensor readings decoded from the
        /// advertisement.
        /// </summary>
        public class BeaconTag : RfidTag
        {
            private BeaconTag(string beaconID, double? rssi, IBeaconDevice device)
                : base(beaconID, rssi)
            {
                Device = device;
            }

            /// <summary>
            /// Copies the sensor values as given and builds a device with zero values and
            /// Proximity.Unknown, so Major and Minor read as 0 and no RSSI is passed to the base.
            /// </summary>
            public BeaconTag(TagFound tagFound) :
                base(tagFound.BeaconID, null)
            {
                Sensor1 = tagFound.Sensor1;
                Sensor2 = tagFound.Sensor2;
                Device = new CytaNo.Components.Beacon.BeaconDevice(0, 0, 0, 0, Proximity.Unknown, tagFound.BeaconID);
            }

            public ushort Major => Device?.Major ?? 0;

            public ushort Minor => Device?.Minor ?? 0;

            public int? Sensor1 { get; private set; }

            public int? Sensor2 { get; private set; }

            public IBeaconDevice Device { get; private set; }

            /// <summary>
            /// Returns the last eight characters, the part after the UUID in IDs built by the
            /// Get...Tag methods; IDs of eight characters or fewer give an empty string.
            /// </summary>
            public string TagIDWithoutUUID
            {
                get
                {
                    var tagLength = ID.Length;
                    if (tagLength <= 8)
                    {
                        return string.Empty;
                    }
                    var startIndex = ID.Length - 8;
                    var textLength = tagLength - startIndex;
                    return ID.Substring(startIndex, textLength);
                }
            }

            public static BeaconTag GetBeaconTag(TagFound tagFound)
            {
                return new BeaconTag(tagFound);
            }

            /// <summary>
            /// The ID is the UUID without dashes, then Major and Minor each as four uppercase hex
            /// digits, read from the device rather than from the major and minor parameters.
            /// Example: Major 1 and Minor 255 append 000100FF.
            /// </summary>
            public static BeaconTag GetiBeaconTag(string uuid, ushort major, ushort minor, IBeaconDevice beaconDevice)
            {
                var rssi = beaconDevice.Rssi;
                return new BeaconTag($"{uuid.Replace("-", string.Empty)}{string.Format("{0:X}", beaconDevice.Major).PadLeft(4, '0')}{string.Format("{0:X}", beaconDevice.Minor).PadLeft(4, '0')}", rssi, beaconDevice);
            }

            /// <summary>
            /// Splits minor into a high byte r2 and a low byte r1. The top two bits of r2 (low
            /// places) and of r1 (next two places) form a 4-bit value written before Major in the
            /// ID. The low six bits of r2 give Sensor1 as a percentage of 64, set to 100 from 98
            /// up; the low six bits of r1 give Sensor2 as value * 2 - 40, or null when those bits
            /// are zero.
            /// </summary>
            public static BeaconTag GetCytaNoTag(string uuid, ushort major, ushort minor, IBeaconDevice beaconDevice)
            {
                var rssi = beaconDevice.Rssi;
                var r1 = (byte)((minor >> 0) & 0xFF); //sensor 2
                var r2 = (byte)((minor >> 8) & 0xFF); //sensor 1
                var fromBaseR2 = (byte)(r2 & 0x3f);
                var fromBaseR1 = (byte)(r1 & 0x3f);
                var minorUpperSix = (byte)((r2 & 0xc0) >> 6);
                minorUpperSix = (byte)((minorUpperSix | ((r1 & 0xc0) >> 4)) & 15);
                var result = new BeaconTag($"{uuid.Replace("-", string.Empty)}{string.Format("{0:X}", minorUpperSix).PadLeft(4, '0')}{string.Format("{0:X}", beaconDevice.Major).PadLeft(4, '0')}", rssi, beaconDevice);
                // Example: minor 0x8A14 gives r2 0x8A and r1 0x14, a 4-bit value of 2 (ID digits
                // 0002 then Major), Sensor1 10/64 * 100 = 15.6 stored as 15, and Sensor2 20 * 2 -
                // 40 = 0.
                var calculated = 64;
                var sensorValue1 = fromBaseR2 / (float)calculated;
                sensorValue1 = sensorValue1 * 100;

                if (sensorValue1 >= 98f)
                    sensorValue1 = 100;

                result.Sensor1 = (int)sensorValue1;
                var calculated2 = fromBaseR1 * 2 - 40;
                result.Sensor2 = calculated2 != -40 ? (int?)calculated2 : null;
                return result;
            }

            /// <summary>
            /// The top four bits of minor become Sensor1 as a share of 15 in percent, and the low
            /// twelve bits go into the ID before Major; Sensor2 is set to null. Example: minor
            /// 0x7123 gives Sensor1 7/15 * 100 = 46.7 stored as 46 and ID digits 0123 followed by
            /// Major.
            /// </summary>
            public static BeaconTag GetAnkhmawayTag(string uuid, ushort major, ushort minor, IBeaconDevice beaconDevice)
            {
                var rssi = beaconDevice.Rssi;
                byte batteryPercentage = (byte)(((minor >> 12) & 0xf));
                var readerId = (ushort)((minor >> 0) & 0xfff);
                var result = new BeaconTag($"{uuid.Replace("-", string.Empty)}{string.Format("{0:X}", readerId).PadLeft(4, '0')}{string.Format("{0:X}", beaconDevice.Major).PadLeft(4, '0')}", rssi, beaconDevice);
                float value = (batteryPercentage / 15f) * 100f;
                result.Sensor1 = (int)value;
                result.Sensor2 = null;
                return result;
            }

            /// <summary>
            /// Expects the GetiBeaconTag layout: the part before the last eight characters is
            /// checked against the device through the beacon cache, and on a match the last eight
            /// are parsed as hex Major then Minor. No match gives null; non-hex digits make
            /// ushort.Parse throw a FormatException.
            /// </summary>
            public static BeaconRegion GetiBeaconRegion(BeaconDevice beaconDevice, string beaconID)
            {
                beaconID = beaconID.Replace("-", string.Empty);
                var startIndex = beaconID.Length - 8;
                var uuidFromBeaconId = beaconID.Substring(0, startIndex);
                if (BeaconsCache.Instance.Equal(beaconDevice, uuidFromBeaconId))
                {
                    var uuid = DisplayTextProvider.GeUUIDDisplayText(beaconDevice.UUID);
                    var region = new BeaconRegion();
                    var majorText = beaconID.Substring(startIndex, 4);
                    var minorText = beaconID.Substring(startIndex + 4, 4);
                    region.Identifier = uuid;
                    region.UUID = uuid;
                    region.Major = ushort.Parse(majorText, System.Globalization.NumberStyles.HexNumber);
                    region.Minor = ushort.Parse(minorText, System.Globalization.NumberStyles.HexNumber);
                    return region;
                }
                return null;
            }

            public static BeaconRegion GetCytaNoRegion(BeaconDevice beaconDevice, string beaconID)
            {
                beaconID = beaconID.Replace("-", string.Empty);
                var startIndex = beaconID.Length - 8;
                var uuidFromBeaconId = beaconID.Substring(0, startIndex);
                if (BeaconsCache.Instance.Equal(beaconDevice, uuidFromBeaconId))
                {
                    var uuid = DisplayTextProvider.GeUUIDDisplayText(beaconDevice.UUID);
                    var region = new BeaconRegion();
                    // Major is taken from the last four hex digits to match the layout built in
                    // GetCytaNoTag. Minor is left null because it also carries sensor data
                    // and changes from one reading to the next.
                    var majorTextFromBeaconId = beaconID.Substring(startIndex + 4, 4);
                    region.Identifier = uuid;
                    region.UUID = uuid;
                    region.Major = ushort.Parse(majorTextFromBeaconId, System.Globalization.NumberStyles.HexNumber);
                    region.Minor = null;
                    return region;
                }
                return null;
            }

            /// <summary>
            /// Only Major, taken from the final four digits where GetAnkhmawayTag places it,
            /// narrows the region; Minor stays null as in GetCytaNoRegion.
            /// </summary>
            public static IBeaconRegion GetAnkhmawayRegion(BeaconDevice beaconDevice, string beaconId)
            {
                beaconId = beaconId.Replace("-", string.Empty);
                var startIndex = beaconId.Length - 8;
                var uuidFromBeaconId = beaconId.Substring(0, startIndex);
                if (BeaconsCache.Instance.Equal(beaconDevice, uuidFromBeaconId))
                {
                    var uuid = DisplayTextProvider.GeUUIDDisplayText(beaconDevice.UUID);
                    var region = new BeaconRegion();
                    var majorTextFromAnkhmawayBeaconId = beaconId.Substring(startIndex + 4, 4);
                    region.Identifier = uuid;
                    region.UUID = uuid;
                    region.Major = ushort.Parse(majorTextFromAnkhmawayBeaconId, System.Globalization.NumberStyles.HexNumber);
                    region.Minor = null;
                    return region;
                }
                return null;
            }

            /// <summary>
            /// Only BeaconTag instances count, and only when their ID starts with B in either case.
            /// </summary>
            public static bool IsLocationTag(ITag tag)
            {
                return tag is BeaconTag && tag.ID != null && IsLocationTag(tag.ID);
            }

            public static bool IsLocationTag(String tag)
            {
                return tag != null && tag.StartsWith("B", StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
