/*
 * Runs a BLE "find me" flow for beacon tags. The user picks either RSSI reading, which is handed
 * to the view model, or buzzer mode. Buzzer mode scans with Plugin.BLE and matches discovered or
 * advertised devices against the configured tag ids. On a match it connects, finds the alert and
 * configuration services, writes the password and then writes the alert level every 2 seconds
 * until a timeout. The methods share a cancellation source that is swapped under a lock, the
 * matched device that disconnects read, and one failure counter used by both the connect and
 * discovery retries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.ViewModels;

using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

using DrabeLix.Common;
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;

using DrabeLix.Core.Devices;
using DrabeLix.Core.Devices.Ble;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Providers.Ble
{
    /// <summary>
    /// Implements IMvxServiceConsumer so that the MvvmCross GetService extension can resolve the
    /// native device extractor in the constructor.
    /// </summary>
    public class FindMeProviderForAnkhmawayTags : IFindMeProvider, IDisposable, IMvxServiceConsumer<INativeBleDeviceDataExtractor>
    {
        #region Constants

        /// <summary>
        /// The service and characteristic ids are 16-bit values placed on the Bluetooth base UUID.
        /// DiscoveryServices looks them up on the connected device.
        /// </summary>
        public static readonly Guid ImmediateAlertServiceUuid = Guid.Parse("00001802-0000-1000-8000-00805f9b34fb");

        public static readonly Guid DeviceConfigurationServiceUuid = Guid.Parse("0000fff0-0000-1000-8000-00805f9b34fb");

        public static readonly Guid AlertLevelCharacterisitcUuid = Guid.Parse("00002a06-0000-1000-8000-00805f9b34fb");

        public static readonly Guid PasswordCharacterisitcUuid = Guid.Parse("0000fff1-0000-1000-8000-00805f9b34fb");

        public static readonly byte[] PasswordCommand2 = { 0x66, 0x66, 0x66 };

        /// <summary>
        /// Written to the password characteristic before any alert write, in both activate and
        /// deactivate modes.
        /// </summary>
        public static readonly byte[] PasswordCommand = { 0x12, 0x91, 0x29 };

        /// <summary>
        /// Written to the alert level characteristic once right after the password, then once per
        /// round of the alert loop.
        /// </summary>
        public static readonly byte[] ImmediateAlertCommand = { 0x01 };
        
        #endregion

        private static readonly ILog Log = LogManager.GetLogger(typeof(FindMeProviderForAnkhmawayTags));

        private readonly INativeBleDeviceDataExtractor nativeDeviceExtractor;

        private readonly BaseViewModel viewModel;

        /// <summary>
        /// Holds only the constructor ids that the beacon cache knows under RadiantDataStreaming,
        /// and is null when the constructor got null. It drives TagSupportFindMe and the matching
        /// of scanned devices.
        /// </summary>
        private readonly string[] beaconTagIds;

        /// <summary>
        /// Replaced at the start of each find round and on each reconnect from the alert loop. The
        /// cached token lets a pending await keep the source that was current when it started.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private CancellationToken cancellationToken;
        /// <summary>
        /// Static, so every instance of this provider shares it when swapping the cancellation
        /// source.
        /// </summary>
        private readonly static object Locker = new object();

        private Func<bool, Task> findMeActivatedHandler;
        private FindMe findMeOptions;

        /// <summary>
        /// Failure counter shared by StartStopFindMe and DiscoveryServices, so connect failures
        /// bring the discovery thresholds closer. StartScanningCommandLocal and StartScanning reset
        /// it to zero.
        /// </summary>
        private byte attemtsCount;
        /// <summary>
        /// Time of the last connect started from a match. It acts as a 10-second gate against
        /// repeated advertisements.
        /// </summary>
        private DateTime foundTime;
        /// <summary>
        /// Last matched device. EnsureDisconnected disconnects only this device, so it must be set
        /// before a disconnect can take effect.
        /// </summary>
        private IDevice foundDevice;
        /// <summary>
        /// Set by the discovery continuation, true for any mode other than Deactivate.
        /// StopScanningCommand uses it to decide whether a connected tag must be disconnected.
        /// </summary>
        private bool findMeActivated;

        #region Constructors

        public FindMeProviderForAnkhmawayTags(BaseViewModel viewModel, string[] beaconTagIds)
        {
            this.viewModel = viewModel;
            // Ids missing from the cache are dropped here, so a provider built only from unknown
            // ids reports TagSupportFindMe as false.
            this.beaconTagIds = beaconTagIds?
                .Where(item => BeaconsCache.Instance.GetBeaconDevice(item, new[] { BleAdvertisingProtocols.RadiantDataStreaming }) != null)
                .ToArray();

            lock (Locker)
            {
                this.cancellationTokenSource = new CancellationTokenSource();
                this.cancellationToken = cancellationTokenSource.Token;
            }

            // The extractor turns a Plugin.BLE device into a beacon record, which
            // CheckIfDeviceFoundAndSetupFindMeMode matches against tag ids.
            this.nativeDeviceExtractor = this.GetService<INativeBleDeviceDataExtractor>();
        }

        #endregion

        #region IFindMeProvider implementation

        /// <summary>
        /// Only shows the mode choice and returns at once; no scan starts here. The buzzer entry
        /// starts a full round through StartScanningCommandLocal with the given options and
        /// handler.
        /// </summary>
        public async Task StartScanningCommand(FindMe findMeOptionsParam, Func<bool, Task> findMeActivatedHandlerParam)
        {
            viewModel.ShowActionSheet(Resources.SelectFindMode,
                    new Dictionary<string, Action>()
                {
                    {Resources.GeigerView, FindByRssi },
                    {Resources.FindByBeaconBuzzer, async() => await StartScanningCommandLocal(findMeOptionsParam, findMeActivatedHandlerParam) }
                });
        }

        public async Task StopScanningCommand()
        {
            if (findMeActivated)
            {
                // Cancelling first makes any pending connect, delay or alert loop stop before the
                // device is disconnected.
                cancellationTokenSource.Cancel();

                // The progress stop callback repeats the disconnect and also stops beacon reading.
                // The direct await below disconnects without waiting for the user.
                viewModel.StartCancelableProgress(
                                async b => { viewModel.StopBeaconsReading(false); await EnsureDisconnected(); },
                                "Stop", "Stoping...", 
                                false, 0, 
                                Resources.TryingToFindDevice);
                
                await EnsureDisconnected();
                viewModel?.StopProgress();
            }
            else
            {
                // Cancelling also ends a scan or connect that has not activated the tag yet.
                cancellationTokenSource.Cancel();
                viewModel?.StopProgress();
            }
        }

        /// <summary>
        /// True only when at least one id survived the constructor filter. A null array makes the
        /// comparison false.
        /// </summary>
        public bool TagSupportFindMe => beaconTagIds?.Length > 0;

        #endregion

        /// <summary>
        /// The RSSI ("Geiger") mode uses no connection. It defers to the view model's beacon
        /// reading and does nothing when that cannot start.
        /// </summary>
        private void FindByRssi()
        {
            if (viewModel.CanStartBeaconsReading)
            {
                viewModel.StartBeaconsReading();
            }
        }

        private async Task StartScanningCommandLocal(FindMe findMeOptionsParam, Func<bool, Task> findMeActivatedHandlerParam)
        {
            // Runs before foundDevice is cleared, because EnsureDisconnected reads that field to
            // know which device to drop.
            await EnsureDisconnected();

            this.foundDevice = null;
            this.findMeActivated = false;
            this.findMeOptions = findMeOptionsParam;
            this.findMeActivatedHandler = findMeActivatedHandlerParam;

            lock (Locker)
            {
                // Cancels the previous round so that its delays, connects and alert loop stop
                // before the new token is issued.
                cancellationTokenSource?.Cancel();

                this.cancellationTokenSource = new CancellationTokenSource();
                this.cancellationToken = cancellationTokenSource.Token;
            }

            if (TagSupportFindMe)
            {
                Log.Debug(String.Format(Diagnostic.DebugFindMeActivating, String.Join(",", beaconTagIds), findMeOptions.Mode));

                // Routes discovery, advertisement and scan-timeout events to this instance's
                // handlers.
                BleEventReceiver.Instance.SetEventConsumers(DeviceDiscovered, DeviceAdvertised, ScanTimeoutElapsed);

                this.attemtsCount = default(byte);

                await StartScanning();
            }
            else
            {
                // With no supported tag, the caller's handler is told to go on without any BLE
                // work.
                findMeActivatedHandler?.Invoke(true);
            }
        }

        private async Task StartScanning()
        {
            viewModel.StartCancelableProgress(
                            async b =>
                            {
                                cancellationTokenSource.Cancel();
                                viewModel.StopBeaconsReading(false);
                                await EnsureDisconnected();
                            },
                            "Stop", "Stoping...",
                            false, 0,
                            Resources.TryingToFindDevice);

            // One hour back, so the first match always passes the 10-second gate in
            // CheckIfDeviceFoundAndSetupFindMeMode.
            this.foundTime = DateTime.Now.AddHours(-1);


            // Reached only after TagSupportFindMe passed, so through that path only blank ids can
            // trigger this error.
            if (beaconTagIds == null || beaconTagIds.Length == 0 || beaconTagIds.Any(string.IsNullOrWhiteSpace))
            {
                viewModel.ReportError(Resources.BeaconIdShouldNotBeEmpty);
                return;
            }

            this.attemtsCount = default(byte);

            // Seconds to milliseconds: a value of 30 would give 30000. When the timeout passes,
            // ScanTimeoutElapsed is the registered consumer.
            CrossBluetoothLE.Current.Adapter.ScanTimeout = FindMe.FindMeScanTimeoutSec * 1000;
            CrossBluetoothLE.Current.Adapter.ScanMode = ScanMode.LowLatency;
            try
            {
                // Any running scan is stopped first. The new scan has no service or device filter
                // and allows duplicates, so each advertisement of a tag can reach
                // DeviceAdvertised.
                await CrossBluetoothLE.Current.Adapter.StopScanningForDevicesAsync();
                await CrossBluetoothLE.Current.Adapter.StartScanningForDevicesAsync(null, null, true, cancellationToken);
            }
            catch (Exception ex)
            {
                // Scan errors are only logged; the cancelable progress shown above stays up.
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
        
        /// <summary>
        /// Connects to the matched device, then hands over to DiscoveryServices. On failure it
        /// retries: failures 1 to 3 wait 1 s and retry, the 4th disconnects, waits 3 s and retries,
        /// and the 5th gives up with an error or the fallback handler. Because the counter is
        /// shared, earlier discovery failures count here too.
        /// </summary>
        private async Task StartStopFindMe(IDevice device)
        {
            try
            {
                viewModel.StartCancelableProgress(null, "Stop", "Stoping...", false, 0, Resources.ConnectingToFoundDevice);

                var adapter = CrossBluetoothLE.Current.Adapter;
                if (adapter != null)
                {
                    // An already connected device skips the connect and goes straight to service
                    // discovery.
                    if (device.State == DeviceState.Disconnected)
                    {
                        viewModel.BeaconsReadingStarted = true;
                        await adapter.ConnectToDeviceAsync(device, default(ConnectParameters), cancellationToken);
                    }

                    await DiscoveryServices(device);
                }
            }
            catch (Exception ex)
            {
                Log.Error(Diagnostic.ErrorWhileConnectingToDevice, ex);

                // If the token was cancelled, the Task.Delay calls below throw out of this catch,
                // which ends the retry chain.
                this.attemtsCount++;

                if (attemtsCount >= 5)
                {
                    if (findMeActivatedHandler == null)
                    {
                        viewModel.ReportError(Resources.FindMeOperationDoesNotSupported);
                    }
                    else
                    {
                        await findMeActivatedHandler(true);
                    }
                }
                else if (attemtsCount >= 4)
                {
                    try
                    {
                        // Errors from this disconnect are ignored so the retry still runs.
                        await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
                    }
                    catch { }

                    await Task.Delay(TimeSpan.FromSeconds(3), cancellationToken);

                    await StartStopFindMe(device);
                }
                else
                {
                    await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);

                    await StartStopFindMe(device);
                }
            }
        }

        /// <summary>
        /// Finds both services and their characteristics, writes the password, then either
        /// disconnects (Deactivate) or writes the alert and starts the repeating alert loop. On
        /// failure it climbs a ladder: failures 1 to 3 wait 1 s and rediscover, the 4th reconnects
        /// through StartStopFindMe, the 5th offers a retry dialog, and the 6th or later gives up.
        /// </summary>
        private async Task DiscoveryServices(IDevice device)
        {
            try
            {
                viewModel.StartCancelableProgress(null, "Stop", "Stoping...", false, 0, findMeOptions.Mode == FindMeMode.Deactivate ? Resources.DeactivatingFindMe : Resources.ActivatingFindMe);

                var radiantService = await device.GetServiceAsync(ImmediateAlertServiceUuid, cancellationToken);
                var deviceConfigurationService = await device.GetServiceAsync(DeviceConfigurationServiceUuid, cancellationToken);

                // A connected device that is missing a service is reconnected once, with 2 s and 1
                // s pauses, and only the missing services are looked up again. A disconnected
                // device goes straight to the retry ladder.
                if (radiantService == null || deviceConfigurationService == null)
                {
                    if (device.State == DeviceState.Connected)
                    {
                        var adapter = CrossBluetoothLE.Current.Adapter;
                        if (adapter != null)
                        {
                            await adapter.DisconnectDeviceAsync(device);
                            await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);
                            await adapter.ConnectToDeviceAsync(device, default(ConnectParameters), cancellationToken);
                            await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);

                            if (radiantService == null)
                            {
                                radiantService = await device.GetServiceAsync(ImmediateAlertServiceUuid, cancellationToken);
                                if (radiantService == null)
                                {
                                    throw new Exception("Radiant Service was not found.");
                                }
                            }

                            if (deviceConfigurationService == null)
                            {
                                deviceConfigurationService = await device.GetServiceAsync(DeviceConfigurationServiceUuid, cancellationToken);
                                if (deviceConfigurationService == null)
                                {
                                    throw new Exception("Radiant Service was not found.");
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("Adapter is null.");
                        }
                    }
                    else
                    {
                        throw new Exception("Radiant Service was not found.");
                    }
                }

                // The characteristic lookups take no token, so a cancel does not interrupt them.
                var passwordCharacterisitc = await deviceConfigurationService.GetCharacteristicAsync(PasswordCharacterisitcUuid);
                if (passwordCharacterisitc == null)
                {
                    throw new Exception("Configuration characteristic was not found.");
                }

                var alertLevelCharacterisitc = await radiantService.GetCharacteristicAsync(AlertLevelCharacterisitcUuid);
                if (alertLevelCharacterisitc == null)
                {
                    throw new Exception("Find Me characteristic was not found.");
                }
                
                // Set when the alert loop starts a reconnect. It suppresses the loop's cleanup and
                // the continuation, so the new round owns the progress and the device.
                bool newRoundOfFind = false;
                
                await viewModel.InvokeOnMainThreadAsync(async () =>
                    {
                        await passwordCharacterisitc.WriteAsync(PasswordCommand, cancellationToken);
                        // Deactivate mode writes no alert and starts no alert loop; it disconnects,
                        // and the continuation reports it.
                        if (findMeOptions.Mode == FindMeMode.Deactivate)
                        {
                            await EnsureDisconnected();
                            return;
                        }

                        await alertLevelCharacterisitc.WriteAsync(ImmediateAlertCommand, cancellationToken);

                        // StartNew with an async lambda gives a Task of Task. Awaiting it waits
                        // only until the lambda's first await, so the alert loop keeps running
                        // after the main-thread callback and the continuation below have finished.
                        await Task.Factory.StartNew(async () =>
                        {
                            try
                            {
                                Log.Debug(String.Format(Diagnostic.DebugFindMeActivated, String.Join(",", beaconTagIds)));

                                // Shows a progress whose stop action stops beacon reading; a
                                // timeout flag is passed through to that call.
                                viewModel.StartCancelableProgress(timeoutElapsed => viewModel.StopBeaconsReading(timeoutElapsed), Resources.StopReadingBeacons, Resources.StopReadingBeacons);

                                var startTime = DateTime.Now;
                                // With TimeoutSec of 60, the loop stops 60 s after start, giving
                                // about 30 alert writes at 2-second spacing plus write time.
                                var stopTime = startTime.AddSeconds(findMeOptions.TimeoutSec);

                                var attemptsCount = 0;
                                // This loop keeps the token of its own round; a reconnect swaps
                                // the field for the next round's token.
                                var loopCancellationToken = cancellationToken;
                                viewModel.BeaconsReadingStarted = true;
                                while (DateTime.Now < stopTime)
                                {
                                    loopCancellationToken.ThrowIfCancellationRequested();

                                    await viewModel.InvokeOnMainThreadAsync(async() =>
                                        {
                                            try
                                            {
                                                // Uses the field token, so a reconnect's new token
                                                // also governs this write.
                                                await alertLevelCharacterisitc.WriteAsync(ImmediateAlertCommand, cancellationToken);
                                                // A success resets the count, so only two failures
                                                // in a row trigger a reconnect.
                                                attemptsCount = 0;
                                            }
                                            catch (OperationCanceledException)
                                            {
                                            }
                                            catch (Exception)
                                            {
                                                attemptsCount++;
                                                // Example: the writes fail, then fail again, and the
                                                // count reaches 2. This starts a new round instead
                                                // of giving up.
                                                if (attemptsCount > 1)
                                                {
                                                    newRoundOfFind = true;

                                                    lock (Locker)
                                                    {
                                                        // Cancelling the old source cancels
                                                        // loopCancellationToken too, so this loop exits at
                                                        // its next check or delay.
                                                        cancellationTokenSource.Cancel();
                                                    }

                                                    await Task.Delay(TimeSpan.FromSeconds(2));

                                                    lock (Locker)
                                                    {
                                                        // New source for the reconnect round;
                                                        // StartStopFindMe and the next alert loop use its
                                                        // token.
                                                        this.cancellationTokenSource = new CancellationTokenSource();
                                                        this.cancellationToken = cancellationTokenSource.Token;
                                                    }

                                                    // Disconnects, then reconnects through
                                                    // StartStopFindMe, which rediscovers the services
                                                    // and starts a fresh alert loop.
                                                    await EnsureDisconnected();
                                                    await StartStopFindMe(device);
                                                }
                                            }
                                        });

                                    // Waits on the loop's own token, so a reconnect or stop ends
                                    // the wait at once.
                                    await Task.Delay(TimeSpan.FromSeconds(2), loopCancellationToken);
                                }
                            }
                            catch (OperationCanceledException)
                            {
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                // After a normal timeout or a cancel this round stops the progress
                                // and disconnects. After a reconnect it leaves both to the new
                                // round.
                                if (!newRoundOfFind)
                                {
                                    viewModel.StopProgress();
                                    await EnsureDisconnected();
                                }
                            }
                        }, cancellationToken);
                    })
                    .ContinueWith(async t =>
                        {
                            // Runs after the main-thread callback finishes, including the
                            // Deactivate disconnect, unless this round's token was already
                            // cancelled.
                            if (newRoundOfFind)
                            {
                                return;
                            }

                            findMeActivated = findMeOptions.Mode != FindMeMode.Deactivate;
                            if (findMeOptions.Mode == FindMeMode.Deactivate)
                            {
                                viewModel.ReportInfo(Resources.FindMeDeactivated, ()=>
                                {
                                    viewModel.StopProgress();
                                });
                                Log.Debug(String.Format(Diagnostic.DebugFindMeDeactivated, String.Join(",", beaconTagIds)));
                            }
                        }, 
                        cancellationToken);
            }
            catch (Exception ex)
            {
                // The counter continues from any connect failures of this round, so the ladder
                // below may start part-way up.
                Log.Error(Diagnostic.ErrorWhileDiscoveringCharacteristics, ex);

                this.attemtsCount++;
                if (attemtsCount >= 6)
                {
                    if (findMeActivatedHandler == null)
                    {
                        viewModel.ReportError(Resources.FindMeOperationDoesNotSupported);
                    }
                    else
                    {
                        // The dialog offers a full reconnect or the caller's fallback handler.
                        viewModel.ShowDialog(Resources.FindMeOperationDoesNotSupported, 
                                async () => await StartStopFindMe(device), Resources.Retry, 
                                async () => await findMeActivatedHandler(true), Resources.FindTagWithDefaultOptions);
                    }
                }
                else if (attemtsCount >= 5)
                {
                    // Retry rediscovers on the main thread; Cancel does nothing and leaves the
                    // device connected.
                    viewModel.ShowDialog($"Discovery services error. " + ex.Message, async () => await viewModel.InvokeOnMainThreadAsync(async () => await DiscoveryServices(device)), Resources.Retry, () => {}, Resources.Cancel);
                }
                else if (attemtsCount >= 4)
                {
                    await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);

                    await StartStopFindMe(device);
                }
                else
                {
                    await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);

                    await DiscoveryServices(device);
                }
            }
        }

        /// <summary>
        /// Disconnects only foundDevice and then pauses 2 s. All errors are swallowed. On a
        /// cancelled token the pause throws at once and is swallowed, so no wait happens.
        /// </summary>
        private async Task EnsureDisconnected()
        {
            try
            {
                var device = foundDevice;
                if (device != null)
                {
                    viewModel.BeaconsReadingStarted = false;
                    await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
                    await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);
                }
            }
            catch { }
        }

        /// <summary>
        /// Discovery and advertisement events are handled the same way, so a tag seen by either
        /// path leads to a match.
        /// </summary>
        private async Task DeviceDiscovered(DeviceEventArgs e)
        {
            var device = e.Device;
            await CheckIfDeviceFoundAndSetupFindMeMode(device);
        }

        private async Task DeviceAdvertised(DeviceEventArgs e)
        {
            var device = e.Device;
            await CheckIfDeviceFoundAndSetupFindMeMode(device);
        }

        /// <summary>
        /// Acts only when no tag matched during the scan. The dialog offers to rescan, to switch to
        /// RSSI reading, or to stop a scan that is still running.
        /// </summary>
        private async Task ScanTimeoutElapsed(EventArgs e)
        {
            if (foundDevice == null)
            {
                viewModel.ShowDialog(Resources.BleTagNotFound, 
                        async () => await viewModel.InvokeOnMainThreadAsync(async () => await this.StartScanningCommandLocal(findMeOptions, findMeActivatedHandler)),
                        Resources.Yes, FindByRssi,
                        Resources.FindTagWithDefaultOptions, 
                        async () => await viewModel.InvokeOnMainThreadAsync(async () =>
                                {
                                    if (CrossBluetoothLE.Current.Adapter.IsScanning)
                                    {
                                        viewModel.StartProgress();
                                        await StopScanning();
                                        viewModel.StopProgress();
                                    }
                                }),
                        Resources.No);
            }
        }
        
        /// <summary>
        /// Matches a scanned device against the tag ids and, when the gate allows it, stops
        /// scanning and connects.
        /// </summary>
        private async Task CheckIfDeviceFoundAndSetupFindMeMode(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            var beaconDevice = nativeDeviceExtractor.GetNativeDevice(device, true);
            if (beaconDevice != null)
            {
                var tag = BeaconReaderFactory.ToTag(beaconDevice);
                // Ids are compared case-insensitively. The == true also turns a null id array into
                // no match.
                if (beaconTagIds?.Any(beaconTagId => tag != null && String.Equals(beaconTagId, tag.ID, StringComparison.OrdinalIgnoreCase)) == true)
                {
                    // Set on every match, even inside the gate, so a disconnect always targets the
                    // latest matched device.
                    this.foundDevice = device;

                    // Example: a match at t=0 connects; matches at t=5 s only stop the scan; a
                    // match at t=11 s connects again.
                    if (DateTime.Now - foundTime > TimeSpan.FromSeconds(10))
                    {
                        this.foundTime = DateTime.Now;

                        await viewModel.InvokeOnMainThreadAsync(async () =>
                            {
                                await StopScanning();
                                await StartStopFindMe(device);
                            });
                    }
                    else
                    {
                        await viewModel.InvokeOnMainThreadAsync(async () =>
                        {
                            await StopScanning();
                        });
                    }
                }
            }
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Stops scanning without awaiting and clears the device and the handler. After this,
        /// EnsureDisconnected has no device to drop.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); 
        }

        /// <summary>
        /// Only the disposing path releases anything, since the class holds no unmanaged state.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CrossBluetoothLE.Current.Adapter?.StopScanningForDevicesAsync();
                foundDevice = null;
                findMeActivatedHandler = null;
            }
        }

        #endregion
    }
}
