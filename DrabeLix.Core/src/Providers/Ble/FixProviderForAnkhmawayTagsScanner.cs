/*
 * Runs a continuous Android BLE scan and hands Ankhmaway tags that still need fixing to
 * FixProviderForAnkhmawayTags, one device at a time. The scan runs only when the saved ScanWithFix
 * setting parses to true. The single shared Instance registers its handlers with BleEventReceiver,
 * and each scan timeout restarts the scan, so scanning goes on until StopScanningCommand.
 * Discovered and advertised devices go through one check that claims each device in foundDevices,
 * under the static Locker, before starting a fix on the main thread. A successful fix records the
 * tag ID so it is skipped later, and a failed fix releases the claim so a later advertisement can
 * retry. Stopping cancels the shared token and then drains the claimed set, disconnecting each
 * device.
 */
using System;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Interfaces.Views;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DrabeLix.Common;
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Devices.Ble;
using DrabeLix.Common.Log;
using DrabeLix.Core.Interfaces.DeviceInfo;
using CytaNo.Components.Beacon;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Entities.Enums.AnkmawayFix;
using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Core.Providers.Ble
{
    public class FixProviderForAnkhmawayTagsScanner : IFixAnkmawayTagProvider, IDisposable, IMvxServiceConsumer<INativeBleDeviceDataExtractor>, IMvxServiceConsumer<IMvxViewDispatcherProvider>, IMvxServiceConsumer<IDevcieInfoService>
    {
        private readonly INativeBleDeviceDataExtractor nativeDeviceExtractor;
        /// <summary>
        /// Claim set: a device in here has already been examined or is being fixed, and it stays
        /// here until a fix fails or StopScanningCommand drains it.
        /// </summary>
        private readonly HashSet<IDevice> foundDevices = new HashSet<IDevice>();

        private CancellationTokenSource cancellationTokenSource;
        private CancellationToken cancellationToken;

        private static readonly ILog Log = LogManager.GetLogger(typeof(FixProviderForAnkhmawayTags));
        private static readonly object Locker = new object();
        private readonly BleFixedTagsManager fixedTagsManager = new BleFixedTagsManager();
        /// <summary>
        /// Cached result of the device-type lookup, filled on first read of Android.
        /// </summary>
        private bool? android;

        /// <summary>
        /// Private, so the class is reached only through Instance; a token source is created up
        /// front so StopScanningCommand can cancel even if no scan was ever started.
        /// </summary>
        FixProviderForAnkhmawayTagsScanner()
        {
            lock (Locker)
            {
                this.cancellationTokenSource = new CancellationTokenSource();
                this.cancellationToken = this.cancellationTokenSource.Token;
            }
            
            this.nativeDeviceExtractor = this.GetService<INativeBleDeviceDataExtractor>();
        }

        public bool Android
        {
            get
            {
                if (!this.android.HasValue)
                {
                    // The comparison is exact and case-sensitive: any other string, including
                    // null, makes the device count as iOS.
                    this.android = this.GetDeviceType() == "Android";
                }
                return this.android.Value;
            }
        }

        /// <summary>
        /// Static initializers run in textual order, so Log and Locker above already exist when
        /// this constructor locks on Locker.
        /// </summary>
        public static readonly FixProviderForAnkhmawayTagsScanner Instance = new FixProviderForAnkhmawayTagsScanner();

        public bool iOS
        {
            get
            {
                return !this.Android;
            }
        }

        private bool FixActivatedForCustomer
        {
            get
            {
                try
                {
                    bool result;
                    // TryParse leaves result false for a missing or unparsable value, e.g. "True"
                    // gives true but "yes" or "1" gives false; the catch also turns a throwing
                    // SettingsManager into false.
                    bool.TryParse(new DrabeLix.Common.Managers.SettingsManager().GetValue(AnkMawayFixSettingsItems.ScanWithFix), out result);
                    return result;
                }
                catch
                {
                    return false;
                }
            }
        }

        protected IMvxViewDispatcher ViewDispatcher
        {
            get { return this.GetService<IMvxViewDispatcherProvider>().Dispatcher; }
        }

        public async Task StartScanningCommand()
        {
            if (this.iOS)
            {
                return;
            }

            if (!this.FixActivatedForCustomer)
            {
                return;
            }

            // Stopping first cancels the previous token and disconnects and forgets every claimed
            // device, so each session starts with an empty claim set.
            await this.StopScanningCommand();

            lock (Locker)
            {
                // A cancelled CancellationTokenSource cannot be reset, so a fresh one is made for
                // the new session's scan and fix providers.
                this.cancellationTokenSource = new CancellationTokenSource();
                this.cancellationToken = this.cancellationTokenSource.Token;
            }

            // If the beacon cache does not support this protocol, no handlers are registered and
            // the adapter is left stopped.
            if(BeaconsCache.Instance.SupportProtocol(BleAdvertisingProtocols.VATAnkhmaway))
            {
                BleEventReceiver.Instance.SetEventConsumers(this.DeviceDiscovered, this.DeviceAdvertised, this.ScanTimeoutElapsed);
                await this.StartScanning();
            }
        }

        public async Task StopScanningCommand()
        {
            // Same guards as StartScanningCommand: on iOS or with the setting off, this returns
            // without touching the adapter or the claim set.
            if (this.iOS)
            {
                return;
            }

            if (!this.FixActivatedForCustomer)
            {
                return;
            }

            await this.StopScanning();
            lock (Locker)
            {
                // Cancelling signals every fix provider created with this token during the
                // session.
                this.cancellationTokenSource.Cancel();
            }

            // Devices are removed one at a time under the lock, while the disconnect itself is
            // awaited outside it.
            var device = this.Unlock();
            while (device != null)
            {
                await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
                device = this.Unlock();
            }
        }

        private async Task StartScanning()
        {
            // ScanTimeout is in milliseconds, so a FindMeScanTimeoutSec of 10 would give 10000.
            CrossBluetoothLE.Current.Adapter.ScanTimeout = FindMe.FindMeScanTimeoutSec * 1000;
            CrossBluetoothLE.Current.Adapter.ScanMode = ScanMode.LowLatency;
            try
            {
                // Any running scan is stopped first; allowDuplicatesKey lets repeated
                // advertisements from one device keep raising events, and errors are only logged.
                await CrossBluetoothLE.Current.Adapter.StopScanningForDevicesAsync();
                    await CrossBluetoothLE.Current.Adapter.StartScanningForDevicesAsync(allowDuplicatesKey: true, cancellationToken: this.cancellationToken);
            }
            catch (Exception ex)
            {
                Log.Error(Diagnostic.ErrorWhileScanningDevices, ex);
            }
        }

        private async Task StopScanning()
        {
            try
            {
                await CrossBluetoothLE.Current.Adapter.StopScanningForDevicesAsync();
            }
            catch (Exception ex)
            {
                Log.Error(Diagnostic.ErrorWhileScanningDevices, ex);
            }
        }

        private async Task DeviceDiscovered(DeviceEventArgs e)
        {
            IDevice device = e.Device;
            await this.CheckIfDeviceFoundAndSetupFindMeMode(device);
        }

        private async Task DeviceAdvertised(DeviceEventArgs e)
        {
            IDevice device = e.Device;
            await this.CheckIfDeviceFoundAndSetupFindMeMode(device);
        }

        private async Task ScanTimeoutElapsed(EventArgs e)
        {
            // Restarting on every timeout is what keeps the scan running without gaps in user
            // control.
            await this.StartScanning();
        }

        private async Task CheckIfDeviceFoundAndSetupFindMeMode(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            // Devices the extractor cannot turn into a beacon device are ignored and are not
            // claimed.
            var beaconDevice = this.nativeDeviceExtractor.GetNativeDevice(device, true);
            if (beaconDevice == null)
            {
                return;
            }

            // Lock returns false only for a device not yet claimed, so the rest runs once per
            // device; a device that fails the tag checks below stays claimed and is not checked
            // again this session.
            if (!this.Lock(device))
            {
                var tag = BeaconReaderFactory.ToTag(beaconDevice);
                // A fix is started only for a readable tag that the cache knows under the
                // VATAnkhmaway protocol and whose ID the fixed-tags manager has not stored yet.
                if (tag != null
                    && BeaconsCache.Instance.GetBeaconDevice(tag.ID, new[] { BleAdvertisingProtocols.VATAnkhmaway }) != null
                    && this.fixedTagsManager.NotExists(tag.ID))
                {
                    this.InvokeOnMainThread(async () =>
                    {
                        // On success the tag ID is stored and the device stays claimed; on failure
                        // the outer device is released so its next advertisement starts a new
                        // attempt.
                        var provider = new FixProviderForAnkhmawayTags(this.cancellationToken, async d => { var x = BeaconReaderFactory.ToTag(this.nativeDeviceExtractor.GetNativeDevice(d, true)); this.fixedTagsManager.StoreTag(x.ID); Log.Debug("Ankmaway tag is fixed. " + x.ID); }, async (d, e) => { var x = BeaconReaderFactory.ToTag(this.nativeDeviceExtractor.GetNativeDevice(d, true)); Log.Error("Ankmaway tag is not fixed. " + x.ID, e); this.Unlock(device); });
                        await provider.Fix(device);
                    });
                }
            }
        }

        private bool Lock(IDevice device)
        {
            lock (Locker)
            {
                // Check and add happen under one lock, so two events for the same device cannot
                // both see it as new.
                var boolResult = this.foundDevices.Contains(device);
                if (!boolResult)
                {
                    this.foundDevices.Add(device);
                }

                return boolResult;
            }
        }

        private void Unlock(IDevice device)
        {
            lock (Locker)
            {
                if (this.foundDevices.Contains(device))
                {
                    this.foundDevices.Remove(device);
                }
            }
        }

        private IDevice Unlock()
        {
            lock (Locker)
            {
                // HashSet order is unspecified, so this removes an arbitrary claimed device, or
                // returns null when the set is empty.
                var device = this.foundDevices.FirstOrDefault();
                if (device != null)
                {
                    this.foundDevices.Remove(device);
                }

                return device;
            }
        }

        void InvokeOnMainThread(System.Action action)
        {
            // With no dispatcher the action is dropped, and the device stays claimed.
            this.ViewDispatcher?.RequestMainThreadAction(action);
        }

        private string GetDeviceType()
        {
            return this.GetService<IDevcieInfoService>().GetDeviceType();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only stops the adapter scan; the adapter may be null, in which case nothing is
                // called.
                CrossBluetoothLE.Current.Adapter?.StopScanningForDevicesAsync();
            }
        }
    }
}
