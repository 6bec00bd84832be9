/*
 * Scans BLE for a fixed list of tag IDs and, for each matching device, runs a find-me provider
 * from MultiTagFindMeProviderFactory, showing cancelable progress in the given view model.
 * StartScanningCommand first stops any earlier session, stores the FindMe options, opens progress
 * whose cancel action restarts with stop options, registers handlers with BleEventReceiver and
 * starts a low-latency scan. Each device is claimed once in foundDevices under the static Locker;
 * a failed find releases the claim for retry. In Deactivate mode, once every requested ID has a
 * claimed device, the scan and progress are stopped. StopScanningCommand cancels the session token
 * and disconnects every claimed device, ignoring errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Interfaces.Views;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Devices.Ble;
using DrabeLix.Core.ViewModels;
using DrabeLix.Common;
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Log;
using DrabeLix.Core.Interfaces.DeviceInfo;
using Cirrious.MvvmCross.ExtensionMethods;

namespace DrabeLix.Core.Providers.Ble
{
    public class MultiTagFindMeProvider : IFindMeProvider, IDisposable, IMvxServiceConsumer<INativeBleDeviceDataExtractor>, IMvxServiceConsumer<IMvxViewDispatcherProvider>, IMvxServiceConsumer<IDevcieInfoService>
    {
        #region Constructors

        /// <summary>
        /// Blank and whitespace IDs are dropped, e.g. {"A1", "", " ", "b2"} becomes {"A1", "b2"}; a
        /// null array stays null, and a token source is created so the first stop has something to
        /// cancel.
        /// </summary>
        public MultiTagFindMeProvider(BaseViewModel viewModel, string[] beaconTagIds)
        {
            this.viewModel = viewModel;
            this.beaconTagIds = beaconTagIds?.Where(beaconTagId => !string.IsNullOrWhiteSpace(beaconTagId)).ToArray();
            lock (Locker)
            {
                this.cancellationTokenSource = new CancellationTokenSource();
                this.cancellationToken = this.cancellationTokenSource.Token;
            }

            this.nativeDeviceExtractor = this.GetService<INativeBleDeviceDataExtractor>();
        }

        #endregion // Constructors

        #region Properties

        public bool TagSupportFindMe
        {
            // Reports find-me support without checking any tag.
            get { return true; }
        }

        protected IMvxViewDispatcher ViewDispatcher
        {
            get { return this.GetService<IMvxViewDispatcherProvider>().Dispatcher; }
        }

        #endregion // Properties

        #region Methods

        public async Task StartScanningCommand(FindMe findMeOptionsParam, Func<bool, Task> findMeActivatedHandlerParam)
        {
            await this.StopScanningCommand();

            // Deactivating when already deactivated changes nothing on the tags, so only the
            // progress is closed and no scan starts.
            if (this.findMeOptions.Mode == FindMeMode.Deactivate && findMeOptionsParam.Mode == FindMeMode.Deactivate)
            {
                this.viewModel?.StopProgress();
                return;
            }

            // The options are stored before the ID check, so they stay in place even when no scan
            // follows.
            this.findMeOptions = findMeOptionsParam;

            // With no tag IDs there is nothing to match, so no progress is shown and no scan
            // starts.
            if (this.beaconTagIds == null
                || this.beaconTagIds.Length == 0
                || this.beaconTagIds.Any(string.IsNullOrWhiteSpace))
            {
                return;
            }

            // Cancelling the progress re-enters this method with FindMe.StopFindMe(), which stops
            // the current scan first; the progress timeout comes from the active reader's
            // FindMeTimeout.
            this.viewModel.StartCancelableProgress(async b => await this.StartScanningCommand(DrabeLix.Common.Entities.Ble.FindMe.StopFindMe(), async t => this.viewModel?.StopProgress()), Resources.StopReadingBeacons, Resources.StopReadingBeacons, true, BeaconReaderFactory.Instance.ActiveReader.FindMeTimeout, Resources.TryingToFindAnyDevice);

            lock (Locker)
            {
                // The old source was cancelled by the stop above and cannot be reused, so the new
                // session's scan and providers get a fresh token.
                this.cancellationTokenSource = new CancellationTokenSource();
                this.cancellationToken = this.cancellationTokenSource.Token;
            }

            BleEventReceiver.Instance.SetEventConsumers(this.DeviceDiscovered, this.DeviceAdvertised, this.ScanTimeoutElapsed);
            this.viewModel.BeaconsReadingStarted = true;
            await this.StartScanning();
        }

        public async Task StopScanningCommand()
        {
            // The reading flag is cleared first, before the awaits below complete.
            this.viewModel.BeaconsReadingStarted = false;

            await this.StopScanning();
            lock (Locker)
            {
                this.cancellationTokenSource.Cancel();
            }

            var device = this.Unlock();
            while (device != null)
            {
                // Disconnect errors are swallowed so one failing device does not stop the loop
                // from draining the rest.
                try
                {
                    await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
                }
                catch
                {
                }

                device = this.Unlock();
            }
        }

        private async Task StartScanning()
        {
            // ScanTimeout is in milliseconds, so a MultiFindMeScanTimeoutSec of 30 would give
            // 30000.
            CrossBluetoothLE.Current.Adapter.ScanTimeout = FindMe.MultiFindMeScanTimeoutSec * 1000;
            CrossBluetoothLE.Current.Adapter.ScanMode = ScanMode.LowLatency;
            try
            {
                await CrossBluetoothLE.Current.Adapter.StopScanningForDevicesAsync();
                // allowDuplicatesKey keeps repeated advertisements raising events; scan errors are
                // only logged.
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
            // Unlike FixProviderForAnkhmawayTagsScanner, a timeout does not restart the scan here;
            // in Deactivate mode it only closes the progress.
            if (this.findMeOptions.Mode == FindMeMode.Deactivate)
            {
                this.viewModel.StopProgress();
            }
        }

        private async Task CheckIfDeviceFoundAndSetupFindMeMode(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            var beaconDevice = this.nativeDeviceExtractor.GetNativeDevice(device, true);
            if (beaconDevice == null)
            {
                return;
            }

            // This is checked before the current device is claimed, so the device that completes
            // the set is still handed to a provider, and the stop happens on a later event.
            if (this.findMeOptions.Mode == FindMeMode.Deactivate && this.AllIsLocked())
            {
                this.viewModel.UpdateCancelableCaption(Resources.DeactivatingFindMe);
                await this.StopScanning();
                this.viewModel.StopProgress();
                return;
            }

            // Lock returns false only the first time a device is seen; devices whose tag matches
            // no requested ID remain claimed and are skipped afterwards.
            if (!this.Lock(device))
            {
                var tag = BeaconReaderFactory.ToTag(beaconDevice);
                // IDs match case-insensitively, e.g. requested "ab12" matches a tag read as
                // "AB12"; a null tag never matches.
                if (!(this.beaconTagIds?.Any(beaconTagId => tag != null && string.Equals(beaconTagId, tag.ID, System.StringComparison.OrdinalIgnoreCase)) ?? false))
                {
                    return;
                }

                // Success only logs and keeps the device claimed; failure logs and releases the
                // device passed to the callback so it can be tried again.
                var provider = MultiTagFindMeProviderFactory.GetProvider(this.viewModel, tag, this.findMeOptions, async d => { var x = BeaconReaderFactory.ToTag(this.nativeDeviceExtractor.GetNativeDevice(d, true)); Log.Debug("Ankmaway tag is found. " + x.ID); }, async (d, e) => { var x = BeaconReaderFactory.ToTag(this.nativeDeviceExtractor.GetNativeDevice(d, true)); Log.Error("Ankmaway tag is not found. " + x.ID, e); this.Unlock(d); }, this.cancellationToken);
                // With no provider for this tag and options, the device stays claimed and nothing
                // is started.
                if (provider == null)
                {
                    return;
                }

                this.viewModel.UpdateCancelableCaption(Resources.ConnectingToFoundDevice);
                // Find runs through the main-thread dispatcher; if there is none, the find is
                // dropped.
                this.InvokeOnMainThread(async () => await provider.Find(device));
            }
        }

        private bool Lock(IDevice device)
        {
            lock (Locker)
            {
                var boolResult = this.foundDevices.Contains(device);
                if (!boolResult)
                {
                    this.foundDevices.Add(device);
                }

                return boolResult;
            }
        }

        /// <summary>
        /// True when every requested ID is matched by the tag of at least one claimed device, e.g.
        /// IDs {A, B} with claimed tags A and C gives false because B is missing; an empty ID list
        /// gives true.
        /// </summary>
        private bool AllIsLocked()
        {
            lock (Locker)
            {
                foreach (var beaconId in this.beaconTagIds)
                {
                    if (!(this.foundDevices?.Any(device =>
                    {
                        // The extractor is called for each claimed device while Locker is held, so
                        // other lock users wait for the whole check.
                        var nativeDevice = this.nativeDeviceExtractor.GetNativeDevice(device, true);
                        if (nativeDevice == null)
                        {
                            return false;
                        }

                        var tag = BeaconReaderFactory.ToTag(nativeDevice);
                        return tag != null && string.Equals(beaconId, tag.ID, System.StringComparison.OrdinalIgnoreCase);
                    }) ?? false))
                    {
                        return false;
                    }
                }
            }

            return true;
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
                // Removes an arbitrary claimed device, since HashSet order is unspecified, or
                // returns null when none are left.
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
            this.ViewDispatcher?.RequestMainThreadAction(action);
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
                // Only stops the adapter scan, and only when an adapter is present.
                CrossBluetoothLE.Current.Adapter?.StopScanningForDevicesAsync();
            }
        }

        #endregion // Methods

        #region Fields

        private static readonly ILog Log = LogManager.GetLogger(typeof(MultiTagFindMeProvider));

        /// <summary>
        /// Static, so all instances share one lock even though each has its own foundDevices.
        /// </summary>
        private static readonly object Locker = new object();

        private readonly BaseViewModel viewModel;
        private readonly string[] beaconTagIds;
        private readonly INativeBleDeviceDataExtractor nativeDeviceExtractor;
        private readonly HashSet<IDevice> foundDevices = new HashSet<IDevice>();
        private CancellationTokenSource cancellationTokenSource;
        private CancellationToken cancellationToken;
        /// <summary>
        /// Read by the handlers to choose between normal finding and the Deactivate stop check;
        /// replaced on every start that does not return early.
        /// </summary>
        private FindMe findMeOptions;

        #endregion // Fields
    }
}
