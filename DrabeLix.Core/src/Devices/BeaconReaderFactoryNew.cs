/*
 * Wraps the Plugin.BLE adapter in a lazily created singleton that scans for BLE advertisements and
 * reports only the devices that match a prepared list of beacon regions. BeginReading or
 * BeginFinding first stops any scan, then rebuilds the region list from the cached beacon devices
 * and sets the mode flag. StartBeaconsReading then picks the scan timeout from that flag, routes
 * adapter events through BleEventReceiver, raises the started callback and begins scanning. A
 * discovered device is converted to a beacon and handed to OnBeaconReaderTagsRead only if
 * IsMatchRegion accepts it. The region list and the callback reads share the static Locker, and
 * readingIsStarted gates delivery.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

using DrabeLix.Common;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices.Ble;
using DrabeLix.Plugins.Beacon;

using CytaNo.Components.Beacon;
using BeaconDevice = DrabeLix.Common.Entities.BeaconDevice;

namespace DrabeLix.Core.Devices
{
    public sealed class BeaconReaderFactoryNew : IBleReaderFactory, IMvxServiceConsumer<IBeaconFactory>, IMvxServiceConsumer<INativeBleDeviceDataExtractor>
    {
        #region Constants
        public const int MaxBleRangingRadiusInMeeters = 30;
        #endregion

        #region Fields

        private static readonly ILog Log = LogManager.GetLogger(typeof (BeaconReaderFactoryNew));
        /// <summary>
        /// Shared by singleton creation, by every change to and walk over beaconRegions, and by the
        /// callback snapshots.
        /// </summary>
        private static readonly object Locker          = new object();
        private static          BeaconReaderFactoryNew instance;

        /// <summary>
        /// Cleared and refilled by the Begin methods and enumerated by IsMatchRegion from scan
        /// event handlers, so every access goes through Locker.
        /// </summary>
        private readonly List<IBeaconRegion> beaconRegions = new List<IBeaconRegion>();

        private IBeaconFactory  service;
        private IAdapter        reader;
        private bool            readingIsStarted;
        /// <summary>
        /// Set by BeginFinding and cleared by BeginReading; StartBeaconsReading reads it to choose
        /// between the short find timeout and the 24-hour timeout.
        /// </summary>
        private bool            initializedForFind;

        #endregion

        #region Ctor

        /// <summary>
        /// Initialize runs here, so Reader and Supported can be used as soon as Instance returns.
        /// </summary>
        private BeaconReaderFactoryNew()
        {
            Initialize();
        }

        #endregion

        #region Properties

        public static BeaconReaderFactoryNew Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both passed the outer test from
                // creating two instances.
                if (instance == null)
                {
                    lock (Locker)
                    {
                        if (instance == null)
                        {
                            instance = new BeaconReaderFactoryNew();
                        }
                    }
                }

                return instance;
            }
        }

#pragma warning disable 108,114
        public int    FindMeTimeout { get { return FindMe.FindMeGapTimeoutSec; } }
#pragma warning restore 108,114

        public Action<object, BeaconReadEventArgs> OnBeaconReaderTagsRead { get; set; }

        public Action<object, BeaconReadErrorEventArgs> OnBeaconReaderError { get; set; }

        public Action<object, EventArgs> OnBeaconReaderTagsReadStarted { get; set; }

        public Action<object, EventArgs> OnBeaconReaderTagsReadCompleted { get; set; }

        public IAdapter Reader { get { return reader; } }

        public bool Supported { get { return service.Supported; } }

        public bool IsConnected { get { return true; } }

        /// <summary>
        /// While the adapter is already scanning this is false, and StartBeaconsReading then does
        /// nothing.
        /// </summary>
        public bool CanStartBeaconsReading { get { return !Reader.IsScanning; } }

        public bool ReadingIsStarted { get { return readingIsStarted; } }
        #endregion

        #region Methods

        #region IBleReaderFactory Impl

        /// <summary>
        /// Stops any running scan before swapping the regions. With a null id, a cached device
        /// yields at most one region. When the cache holds no devices the previous regions are
        /// kept. Errors are logged, not rethrown.
        /// </summary>
        public async Task BeginReading()
        {
            try
            {
                await EndCommand();
                initializedForFind = false;

                BeaconDevice[] devices = BeaconsCache.Instance.Devices;
                if (devices != null)
                {
                    lock (Locker)
                    {
                        beaconRegions.Clear();
                    }

                    foreach (BeaconDevice device in devices)
                    {
                        IBeaconRegion region = BeaconReaderFactory.ToBeaconRegion(device, null);
                        if (region != null)
                        {
                            lock (Locker)
                            {
                                beaconRegions.Add(region);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to start reading data from Beacon devices.: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds one region per pair of cached device and non-empty id; for example, 2 devices and
        /// ids {"a", "", "b"} give up to 4 regions, and the empty id is skipped.
        /// </summary>
        public async Task BeginFinding(string[] beaconIDs)
        {
            try
            {
                await EndCommand();
                initializedForFind = true;


                BeaconDevice[] devices = BeaconsCache.Instance.Devices;
                if (devices != null)
                {
                    lock (Locker)
                    {
                        beaconRegions.Clear();
                    }

                    foreach (BeaconDevice device in devices)
                    {
                        foreach (string beaconId in beaconIDs)
                        {
                            if (!string.IsNullOrEmpty(beaconId))
                            {
                                IBeaconRegion region = BeaconReaderFactory.ToBeaconRegion(device, beaconId);
                                if (region != null)
                                {
                                    lock (Locker)
                                    {
                                        beaconRegions.Add(region);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to start reading data from Beacon devices.: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Stop failures are logged here and not rethrown, so the catch blocks of callers never see
        /// them; Connect therefore returns true even when the stop fails.
        /// </summary>
        public async Task EndCommand()
        {
            try
            {
                await Reader.StopScanningForDevicesAsync();
            }
            catch (Exception ex)
            {
                Log.Error("Unable to stop reading data from Beacon devices.: " + ex.Message, ex);
            }
        }

        public async Task StartBeaconsReading()
        {
            try
            {
                // The range filter is refreshed before every start attempt, even when the adapter
                // is busy and no scan is started.
                BeaconReaderFactory.Instance.UpdateBeaconRangeFilter();
                if (CanStartBeaconsReading)
                {
                    if (initializedForFind)
                    {
                        Reader.ScanMode    = ScanMode.LowLatency;
                        // FindMeGapTimeoutSec is in seconds and ScanTimeout in milliseconds; for
                        // example, 10 s becomes 10000 ms.
                        Reader.ScanTimeout = FindMe.FindMeGapTimeoutSec*1000;
                    }
                    else
                    {
                        Reader.ScanMode    = ScanMode.LowLatency;
                        // 24 hours is 86,400,000 ms, which fits in an int.
                        Reader.ScanTimeout = (int)TimeSpan.FromHours(24).TotalMilliseconds;
                    }

                    // Set before the consumers are registered and the scan is started, so the gate
                    // in BeaconReaderTagsRead does not drop the first events.
                    readingIsStarted = true;
                    // BeaconReaderTagsRead fills the first two consumer slots and the completion
                    // handler the third; the last three slots are left null.
                    BleEventReceiver.Instance.SetEventConsumers(BeaconReaderTagsRead, BeaconReaderTagsRead, BeaconReaderTagsReadCompleted, null, null, null);
                    await BeaconReaderTagsReadStarted(EventArgs.Empty);
                    // No service or device filter is passed here; filtering by region happens in
                    // IsMatchRegion.
                    await Reader.StartScanningForDevicesAsync(null, null, true, default(CancellationToken));
                }
            }
            catch (Exception ex)
            {
                // Reset so that ReadingIsStarted does not report a scan that never began.
                readingIsStarted = false;
                Log.Error("Unable to start tag reading.: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// The completed callback runs in finally, so listeners are told of the stop even when
        /// stopping fails; that handler also clears readingIsStarted again.
        /// </summary>
        public async Task StopBeaconsReading()
        {
            try
            {
                readingIsStarted = false;
                await EndCommand();
            }
            catch (Exception ex)
            {
                Log.Error("Unable to stop tag reading.: " + ex.Message, ex);
            }
            finally
            {
                await BeaconReaderTagsReadCompleted(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The address is ignored; a connection succeeds by stopping the scan, and IsConnected
        /// reports true regardless.
        /// </summary>
        public async Task<bool> Connect(string address)
        {
            bool result;
            try
            {
                await EndCommand();
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        public async Task Disconnect()
        {
            try
            {
                await EndCommand();
            }
            catch (Exception ex)
            {
                Log.Error("Beacon. Error occured during disconnect process.: " + ex.Message, ex);
            }
        }

        #endregion

        /// <summary>
        /// The beacon service comes from the MvvmCross service provider, and the adapter is the
        /// shared Plugin.BLE adapter.
        /// </summary>
        private void Initialize()
        {
            service = this.GetService<IBeaconFactory>();
            reader  = Plugin.BLE.CrossBluetoothLE.Current.Adapter;
        }

        /// <summary>
        /// Drops events once reading has stopped. The callback is read under Locker into a local,
        /// so a setter running at the same time cannot change it between the null test and the
        /// call. The matched device is delivered as a one-item list.
        /// </summary>
        private async Task BeaconReaderTagsRead(DeviceEventArgs e)
        {
            if (!readingIsStarted)
            {
                return;
            }

            Action<object, BeaconReadEventArgs> action;
            lock (Locker)
            {
                action = OnBeaconReaderTagsRead;
            }

            // The extractor is resolved again on every event.
            IBeaconDevice device = this.GetService<INativeBleDeviceDataExtractor>().GetNativeDevice(e.Device, false);
            if (IsMatchRegion(device) && action != null)
            {
                action(this, new BeaconReadEventArgs(new List<IBeaconDevice> {device}));
            }
        }

        private async Task BeaconReaderTagsReadStarted(EventArgs e)
        {
            Action<object, EventArgs> action;
            lock (Locker)
            {
                action = OnBeaconReaderTagsReadStarted;
            }

            if (action != null)
            {
                action(this, e);
            }
        }

        private async Task BeaconReaderTagsReadCompleted(EventArgs e)
        {
            // Cleared before the callback runs, so listeners already see ReadingIsStarted as
            // false.
            readingIsStarted = false;
            Action<object, EventArgs> action;
            lock (Locker)
            {
                action = OnBeaconReaderTagsReadCompleted;
            }

            if (action != null)
            {
                action(this, e);
            }
        }

        /// <summary>
        /// A region matches when its Major is 0 (any major) or equals the device's, its Minor is
        /// null (any minor) or equals the device's, and its UUID equals the device's ProximityUUID,
        /// ignoring case. For example, a region with Major 5 and Minor 2 rejects a device with
        /// Major 5 and Minor 3, while a region with Major 0, a null Minor and UUID "abc" accepts a
        /// device whose UUID is "ABC" whatever its major. A null device returns false.
        /// </summary>
        private bool IsMatchRegion(IBeaconDevice device)
        {
            bool result = false;

            if (device != null)
            {
                lock (Locker)
                {
                    foreach (IBeaconRegion beaconRegion in beaconRegions)
                    {
                        if (beaconRegion.Major == 0 ||
                            (beaconRegion.Major > 0 && beaconRegion.Major == device.Major))
                        {
                            if (beaconRegion.Minor != null && beaconRegion.Minor != device.Minor)
                            {
                                continue;
                            }

                            if (string.Equals(beaconRegion.UUID, device.ProximityUUID, StringComparison.OrdinalIgnoreCase))
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
