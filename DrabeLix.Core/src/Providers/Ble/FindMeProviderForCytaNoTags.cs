/*
 * Drives a BLE find-me sequence for beacon tags: it scans for advertisements, matches one against
 * the configured tag IDs, connects, and writes the find-me options to a characteristic of the
 * tag's service. StartScanningCommand resets state, replaces the cancellation token and registers
 * DeviceDiscovered, DeviceAdvertised and ScanTimeoutElapsed as scan-event consumers. A matching
 * advertisement stops the scan and hands the device to StartStopFindMe, which connects and calls
 * DiscoveryServices to perform the write. Connection and discovery failures share one attempt
 * counter, which escalates from delayed automatic retries to a full reconnect and finally to a
 * dialog offering a retry or a fallback through the caller's handler. The shared cancellation
 * token aborts connects, writes and delays when the user stops the progress indicator.
 */
namespace DrabeLix.Core.Providers.Ble
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    using Devices.Ble;

    using global::DrabeLix.Common.Entities.Ble;
    using global::DrabeLix.Common.Entities.Enums;
    using global::DrabeLix.Common.Managers;
    using global::DrabeLix.Core.Devices;
    using global::DrabeLix.Core.ViewModels;

    using Plugin.BLE;
    using Plugin.BLE.Abstractions;
    using Plugin.BLE.Abstractions.Contracts;
    using Plugin.BLE.Abstractions.EventArgs;

    /// <summary>
    /// Defines the <see cref="FindMeProviderForCytaNoTags" />
    /// </summary>
    /// <seealso cref="DrabeLix.Core.Providers.Ble.IFindMeProvider" />
    /// <seealso cref="System.IDisposable" />
    public class FindMeProviderForCytaNoTags: IFindMeProvider, IDisposable, IMvxServiceConsumer<INativeBleDeviceDataExtractor>
    {
        /// <summary>
        /// Defines the Log
        /// </summary>
        private static readonly Common.Log.ILog Log = Common.LogManager.GetLogger(typeof(FindMeProviderForCytaNoTags));

        /// <summary>
        /// Defines the RadiantServiceUuid
        /// </summary>
        public static readonly Guid RadiantServiceUuid = new Guid("0000fff0-0000-1000-8000-00805f9b34fb");

        /// <summary>
        /// Defines the FindMeCharacterisitcUuid
        /// </summary>
        public static readonly Guid FindMeCharacterisitcUuid = new Guid("0000FFFB-0000-1000-8000-00805f9b34fb");

        /// <summary>
        /// Defines the Locker
        /// </summary>
        private static readonly object Locker = new object();

        /// <summary>
        /// Defines the nativeDeviceExtractor
        /// </summary>
        private readonly INativeBleDeviceDataExtractor nativeDeviceExtractor;

        /// <summary>
        /// Defines the viewModel
        /// </summary>
        private readonly BaseViewModel viewModel;

        /// <summary>
        /// Defines the beaconTagIds
        /// </summary>
        private readonly string[] beaconTagIds;

        /// <summary>
        /// Defines the cancellationTokenSource
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Defines the cancellationToken
        /// </summary>
        private CancellationToken cancellationToken;

        /// <summary>
        /// Defines the findMeActivatedHandler
        /// </summary>
        private Func<bool, Task> findMeActivatedHandler;

        /// <summary>
        /// Defines the findMeOptions
        /// </summary>
        private FindMe findMeOptions;

        /// <summary>
        /// Defines the attemtsCount
        /// </summary>
        private byte attemtsCount;

        /// <summary>
        /// Defines the foundTime
        /// </summary>
        private DateTime foundTime;

        /// <summary>
        /// Defines the foundDevice
        /// </summary>
        private IDevice foundDevice;

        /// <summary>
        /// Defines the findMeActivated
        /// </summary>
        private bool findMeActivated;

        /// <summary>
        /// Initializes a new instance of the <see cref="FindMeProviderForCytaNoTags"/> class.
        /// </summary>
        /// <param name="viewModel">The viewModel<see cref="BaseViewModel"/></param>
        public FindMeProviderForCytaNoTags(BaseViewModel viewModel, string[] beaconTagIds)
        {
            this.viewModel = viewModel;
            // Keeps only the tag IDs that BeaconsCache can resolve to a device under the undefined
            // or the radiant beacon protocol, and a null input stays null. TagSupportFindMe reads
            // this filtered array, so a list whose entries are all unknown to the cache skips
            // scanning and goes straight to the handler.
            this.beaconTagIds = beaconTagIds?.Where(item => BeaconsCache.Instance.GetBeaconDevice(item, new[] { BleAdvertisingProtocols.Undefined, BleAdvertisingProtocols.RadaintBeaconService }) != null).ToArray();
            // Locker is static, so every instance of this provider takes the same lock for its
            // token-source swaps. The token is copied into a field so that later awaits use the
            // token of the current run.
            lock (Locker)
            {
                this.cancellationTokenSource = new CancellationTokenSource();
                this.cancellationToken = this.cancellationTokenSource.Token;
            }

            // Resolved through MvvmCross service location. CheckIfDeviceFoundAndSetupFindMeMode
            // uses it to turn a Plugin.BLE device into a native device before parsing the tag.
            this.nativeDeviceExtractor = this.GetService<INativeBleDeviceDataExtractor>();
        }

        /// <summary>
        /// Presses the start/stop find me command.
        /// </summary>
        /// <param name="findMeOptionsParam">The findMeOptionsParam<see cref="FindMe"/></param>
        /// <param name="findMeActivatedHandlerParam">The findMeActivatedHandlerParam<see cref="Func{bool, Task}"/></param>
        /// <returns>The <see cref="Task"/></returns>
        public async Task StartScanningCommand(FindMe findMeOptionsParam, Func<bool, Task> findMeActivatedHandlerParam)
        {
            // Everything below, including the disconnect of a previously found tag, is queued
            // through the view model's main-thread invoker.
            await this.viewModel.InvokeOnMainThreadAsync(async () =>
                {
                    // Releases any tag kept from an earlier run before the options change. This
                    // still uses the old token, so if the user cancelled it, the 2-second pause
                    // inside ends at once.
                    await this.EnsureDisconnected();
                    // Stays false until DiscoveryServices writes an activating mode, so
                    // StopScanningCommand sends no stop write for a run that never reached the
                    // tag.
                    this.findMeActivated = false;
                    this.findMeOptions = findMeOptionsParam;
                    this.findMeActivatedHandler = findMeActivatedHandlerParam;

                    lock (Locker)
                    {
                        // Cancelling the previous source aborts any connect, write or delay still
                        // pending from the last run before a fresh token is issued for this one.
                        this.cancellationTokenSource?.Cancel();
                        this.cancellationTokenSource = new CancellationTokenSource();
                        this.cancellationToken = this.cancellationTokenSource.Token;
                    }

                    if(TagSupportFindMe)
                    {
                        // Registered before StartScanning so that events from the new scan reach
                        // this instance's discovery, advertisement and timeout handlers.
                        BleEventReceiver.Instance.SetEventConsumers(
                            this.DeviceDiscovered,
                            this.DeviceAdvertised,
                            this.ScanTimeoutElapsed);

                        // Resets the retry counter shared by connect and discovery failures.
                        // StartScanning resets it again, but only after its tag-ID check passes.
                        this.attemtsCount = 0;
                        await this.StartScanning();
                    }
                    else
                    {
                        // The returned task is not awaited. This is the same true value that is
                        // passed when the user picks the default-options button in the dialogs
                        // below.
                        this.findMeActivatedHandler?.Invoke(true);
                    }
                }
            );
        }

        /// <summary>
        /// Cancels the start/stop find me command.
        /// </summary>
        /// <returns>The <see cref="Task"/></returns>
        public async Task StopScanningCommand()
        {
            await this.viewModel.InvokeOnMainThreadAsync(async () =>
                {
                    // findMeActivated is true only after a successful write of an activating mode,
                    // so only then does the tag need an explicit stop.
                    if(this.findMeActivated)
                    {
                        // Reuses the whole start path with stop options: the tag is released,
                        // scanned for, reconnected, and DiscoveryServices writes the stop data.
                        // The handler given here only closes the progress indicator when it is
                        // called.
                        await this.StartScanningCommand(FindMe.StopFindMe(), async (t) =>
                            {
                                this.viewModel?.StopProgress();
                            }
                        );
                    }
                    else
                    {
                        // Nothing was written to the tag, so only the progress indicator needs
                        // closing.
                        this.viewModel?.StopProgress();
                    }
                }
            );
        }

        /// <summary>
        /// False for both a null and an empty filtered list, because the lifted comparison of a
        /// null length with zero is false.
        /// </summary>
        public bool TagSupportFindMe => this.beaconTagIds?.Length > 0;

        /// <summary>
        /// The StartScanning
        /// </summary>
        /// <returns>The <see cref="Task"/></returns>
        private async Task StartScanning()
        {
            // The progress indicator's stop action cancels the run's token, which halts the scan
            // and any pending connect, write or retry delay. It then ends beacon reading and
            // releases the found tag.
            this.viewModel.StartCancelableProgress(async (b) =>
                    {
                        lock (Locker)
                        {
                            this.cancellationTokenSource.Cancel();
                        }

                        this.viewModel.StopBeaconsReading(false);
                        await this.EnsureDisconnected();
                    }, "Stop",
                "Stoping...", false, 0, Resources.TryingToFindDevice);

            // Backdates the last-match time by an hour so the 10-second gate in
            // CheckIfDeviceFoundAndSetupFindMeMode accepts the first match of this scan. For
            // example, a match right after the start sees a gap of about 3600 s, well over 10 s.
            this.foundTime = DateTime.Now.AddHours(-1);
            // Rejects a null or empty list, or one containing a blank or whitespace-only ID,
            // before anything is scanned.
            if(this.beaconTagIds == null || this.beaconTagIds.Length == 0 || this.beaconTagIds.Any(string.IsNullOrWhiteSpace))
            {
                this.viewModel.ReportError(Resources.BeaconIdShouldNotBeEmpty);
                return;
            }

            // The counter starts at zero for each scan, including restarts from the not-found
            // dialog, which call this method directly.
            this.attemtsCount = 0;
            // The timeout is given in seconds and the adapter takes milliseconds. A match later
            // switches it to the gap timeout.
            CrossBluetoothLE.Current.Adapter.ScanTimeout = FindMe.FindMeScanTimeoutSec * 1000;
            CrossBluetoothLE.Current.Adapter.ScanMode = ScanMode.LowLatency;

            this.viewModel.BeaconsReadingStarted = true;

            try
            {
                await CrossBluetoothLE.Current.Adapter.StopScanningForDevicesAsync();
                // No service or device filter is set, so every advertiser is reported and matching
                // is done on tag IDs. Setting allowDuplicatesKey to true keeps repeated
                // advertisements from the same device coming, and the 10-second gate throttles
                // them.
                await CrossBluetoothLE.Current.Adapter.StartScanningForDevicesAsync(null, null, true, this.cancellationToken);
            }
            catch(Exception ex)
            {
                // Undoes the flag set just before the attempt. The failure is only logged.
                this.viewModel.BeaconsReadingStarted = false;
                Log.Error(Diagnostic.ErrorWhileScanningDevices, ex, nameof(this.StartScanning));
            }
        }

        /// <summary>
        /// The StopScanning
        /// </summary>
        /// <returns>The <see cref="Task"/></returns>
        private async Task StopScanning()
        {
            try
            {
                await CrossBluetoothLE.Current.Adapter.StopScanningForDevicesAsync();
            }
            catch(Exception e)
            {
                // Failures while stopping are logged and swallowed, so the match handler goes on
                // to connect anyway.
                Log.Error(Diagnostic.ErrorWhileScanningDevices, e, nameof(this.StopScanning));
            }
        }

        /// <summary>
        /// Presses the start stop find me.
        /// </summary>
        /// <param name="device">The device<see cref="IDevice"/></param>
        /// <returns>The <see cref="Task"/></returns>
        private async Task StartStopFindMe(IDevice device)
        {
            try
            {
                this.viewModel.StartCancelableProgress(null, "Stop", "Stoping...", false, 0, Resources.ConnectingToFoundDevice);

                var adapter = CrossBluetoothLE.Current.Adapter;
                // Without an adapter nothing happens and no attempt is counted.
                if(adapter != null)
                {
                    // Only a Disconnected device is connected. A device that is connecting or
                    // already connected goes straight to discovery.
                    if(device.State == DeviceState.Disconnected)
                    {
                        await adapter.ConnectToDeviceAsync(device, cancellationToken: this.cancellationToken);
                    }

                    // DiscoveryServices catches its own failures, so this catch mainly sees
                    // connect errors.
                    await this.DiscoveryServices(device);
                }
            }
            catch(Exception ex)
            {
                Log.Error(Diagnostic.ErrorWhileConnectingToDevice, ex, nameof(this.StartStopFindMe));
                // attemtsCount is shared with DiscoveryServices, so failures in both feed one
                // escalation. From a fresh scan, connect failures 1 to 3 wait 1 s and retry; the
                // 4th disconnects, waits 3 s and retries; the 5th stops retrying.
                this.attemtsCount++;
                if(this.attemtsCount >= 5)
                {
                    // Without a handler there is no fallback to offer, so only an error is shown.
                    if(this.findMeActivatedHandler == null)
                    {
                        this.viewModel.ReportError(Resources.FindMeOperationDoesNotSupported);
                    }
                    else
                    {
                        // Retry reconnects without resetting the counter, so a further failure
                        // lands back in this branch. The second button passes true to the handler.
                        this.viewModel.ShowDialog(
                            Resources.FindMeOperationDoesNotSupported,
                            async () =>
                                {
                                    await this.viewModel.InvokeOnMainThreadAsync(async () =>
                                        {
                                            await this.StartStopFindMe(device);
                                        }
                                    );
                                },
                            Resources.Retry,
                            async () =>
                                {
                                    await this.findMeActivatedHandler(true);
                                },
                            Resources.FindTagWithDefaultOptions);
                    }
                }
                else if(this.attemtsCount >= 4)
                {
                    // Last chance
                    try
                    {
                        // The 3-second pause separates the disconnect from the final automatic
                        // reconnect. Any exception here, including cancellation of the delay, is
                        // swallowed.
                        await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
                        await Task.Delay(TimeSpan.FromSeconds(3), this.cancellationToken);
                        await this.StartStopFindMe(device);
                    }
                    catch
                    { }
                }
                else
                {
                    // If the token is cancelled, this delay throws and the retry is not made.
                    await Task.Delay(TimeSpan.FromSeconds(1), this.cancellationToken);
                    await this.StartStopFindMe(device);
                }
            }
        }

        /// <summary>
        /// The DiscoveryServices
        /// </summary>
        /// <param name="device">The device<see cref="IDevice"/></param>
        /// <returns>The <see cref="Task"/></returns>
        private async Task DiscoveryServices(IDevice device)
        {
            try
            {
                // The progress text says deactivating only for NoFindMe. Every other mode counts
                // as activation, which matches how findMeActivated is set below.
                this.viewModel.StartCancelableProgress(null, "Stop", "Stoping...", false, 0, this.findMeOptions.Mode == FindMeMode.NoFindMe ? Resources.DeactivatingFindMe : Resources.ActivatingFindMe);
                var radiantService = await device.GetServiceAsync(RadiantServiceUuid, this.cancellationToken);
                // A missing service is treated as a stale connection only while the device reports
                // Connected: one disconnect, a 2 s pause, a reconnect, a 1 s pause and a second
                // lookup. If it is still missing, or the device was not connected, the exception
                // goes to the retry logic below.
                if(radiantService == null)
                {
                    if(device.State == DeviceState.Connected)
                    {
                        var adapter = CrossBluetoothLE.Current.Adapter;
                        if(adapter != null)
                        {
                            await adapter.DisconnectDeviceAsync(device);
                            await Task.Delay(TimeSpan.FromSeconds(2), this.cancellationToken);
                            await adapter.ConnectToDeviceAsync(device, cancellationToken: this.cancellationToken);
                            await Task.Delay(TimeSpan.FromSeconds(1), this.cancellationToken);
                            radiantService = await device.GetServiceAsync(RadiantServiceUuid, this.cancellationToken);
                            if(radiantService == null)
                            {
                                throw new Exception("Radiant Service was not found.");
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

                var characteristic = await radiantService.GetCharacteristicAsync(FindMeCharacterisitcUuid);
                if(characteristic == null)
                {
                    throw new Exception("Find Me characteristic was not found.");
                }

                // BitConverter writes the value in the platform's byte order, with a length set by
                // the declared type of FindMeData. This payload is the only data sent to the tag.
                await characteristic.WriteAsync(BitConverter.GetBytes(this.findMeOptions.FindMeData), this.cancellationToken);

                // Set only after the write returns, so a later StopScanningCommand sends a stop
                // write only to a tag that accepted an activating mode.
                this.findMeActivated = this.findMeOptions.Mode != FindMeMode.NoFindMe;
                if(this.findMeOptions.Mode == FindMeMode.NoFindMe)
                {
                    // After the notice, the handler receives false, unlike the true sent for the
                    // default-options fallback. Without a handler the progress simply closes.
                    this.viewModel.ReportInfo(Resources.FindMeDeactivated, async () =>
                        {
                            if(this.findMeActivatedHandler != null)
                            {
                                await this.findMeActivatedHandler(false);
                            }
                            else
                            {
                                this.viewModel.StopProgress();
                            }
                        });
                }
                else
                {
                    {
                        this.viewModel.ReportInfo(Resources.FindMeActivated, async () =>
                            {
                                if(this.findMeActivatedHandler != null)
                                {
                                    await this.findMeActivatedHandler(false);
                                }
                                else
                                {
                                    this.viewModel.StopProgress();
                                }
                            });

                        // Leaves a progress indicator showing the activated message after the
                        // notice.
                        this.viewModel.StartProgress(Resources.FindMeActivated, false);
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Error(Diagnostic.ErrorWhileDiscoveringCharacteristics, ex, nameof(this.DiscoveryServices));
                // Uses the same counter as StartStopFindMe. From a fresh scan, discovery failures
                // 1 to 3 wait 1 s and rediscover, the 4th goes back through StartStopFindMe, the
                // 5th asks the user, and the 6th gives up. Earlier connect failures reach these
                // thresholds sooner.
                this.attemtsCount++;
                if(this.attemtsCount >= 6)
                {
                    if(this.findMeActivatedHandler == null)
                    {
                        this.viewModel.ReportError(Resources.FindMeOperationDoesNotSupported);
                    }
                    else
                    {
                        this.viewModel.ShowDialog(
                            Resources.FindMeOperationDoesNotSupported,
                            async () =>
                                {
                                    await this.viewModel.InvokeOnMainThreadAsync(async () =>
                                        {
                                            await this.StartStopFindMe(device);
                                        }
                                    );
                                },
                            Resources.Retry,
                            async () =>
                                {
                                    await this.findMeActivatedHandler(true);
                                },
                            Resources.FindTagWithDefaultOptions);
                    }
                }
                else if(this.attemtsCount >= 5)
                {
                    // Retry reruns only discovery, and Cancel does nothing, so the connection and
                    // the progress stay as they are.
                    this.viewModel.ShowDialog("Discovery services error. " + ex.Message,
                        async () =>
                            {
                                await this.viewModel.InvokeOnMainThreadAsync(async () =>
                                    {
                                        await this.DiscoveryServices(device);
                                    }
                                );
                            },
                        Resources.Retry,
                        () =>
                            {
                            },
                        Resources.Cancel);
                }
                else if(this.attemtsCount >= 4)
                {
                    // Goes back to the connect path, which reconnects only if the device has
                    // dropped to Disconnected and then rediscovers.
                    await Task.Delay(TimeSpan.FromSeconds(1), this.cancellationToken);
                    await this.StartStopFindMe(device);
                }
                else
                {
                    await Task.Delay(TimeSpan.FromSeconds(1), this.cancellationToken);
                    await this.DiscoveryServices(device);
                }
            }
        }

        /// <summary>
        /// The DisconnectFromAlldevices
        /// </summary>
        /// <returns>The <see cref="Task"/></returns>
        private async Task DisconnectFromAlldevices()
        {
            try
            {
                // Connected devices are disconnected and disposed first and that list is emptied,
                // then discovered devices get the same treatment. Any exception ends the sweep at
                // that point and is only logged.
                var devices = CrossBluetoothLE.Current.Adapter.ConnectedDevices;
                if(devices != null)
                {
                    foreach(var device in devices)
                    {
                        await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
                        device.Dispose();
                    }
                }

                CrossBluetoothLE.Current.Adapter.ConnectedDevices.Clear();

                devices = CrossBluetoothLE.Current.Adapter.DiscoveredDevices;
                if(devices != null)
                {
                    foreach(var device in devices)
                    {
                        await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
                        device.Dispose();
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Error(@"Error occured during BLE Disconnect process", ex, nameof(this.DisconnectFromAlldevices));
            }
        }

        /// <summary>
        /// The 2-second pause comes between disconnecting and disposing. If the token is cancelled
        /// during it, the pause ends early and the device is still disposed and cleared.
        /// </summary>
        private async Task EnsureDisconnected()
        {
            try
            {
                var device = this.foundDevice;
                if(device != null)
                {
                    // If this disconnect throws, the outer catch swallows it and the device is
                    // neither disposed nor cleared.
                    await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
                    try
                    {
                        await Task.Delay(TimeSpan.FromSeconds(2), this.cancellationToken);
                    }
                    catch(OperationCanceledException)
                    { }

                    device.Dispose();
                    this.foundDevice = null;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// The DeviceDiscoveredEventHandler
        /// </summary>
        /// <param name="e">The e<see cref="DeviceEventArgs"/></param>
        private async Task DeviceDiscovered(DeviceEventArgs e)
        {
            // Discovery and advertisement events go through the same match check.
            var device = e.Device;
            await this.CheckIfDeviceFoundAndSetupFindMeMode(device);
        }

        /// <summary>
        /// The DeviceAdvertisedEventHandler
        /// </summary>
        /// <param name="e">The e<see cref="DeviceEventArgs"/></param>
        private async Task DeviceAdvertised(DeviceEventArgs e)
        {
            var device = e.Device;
            // With duplicates allowed, a tag that was already discovered keeps arriving here, and
            // the match check's 10-second gate throttles it.
            await this.CheckIfDeviceFoundAndSetupFindMeMode(device);
        }

        /// <summary>
        /// The ScanTimeoutElapsedEventHandler
        /// </summary>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private async Task ScanTimeoutElapsed(EventArgs e)
        {
            // Once a tag has been matched, timeouts are ignored. foundDevice is cleared only by
            // EnsureDisconnected and Dispose.
            if(this.foundDevice != null)
            {
                return;
            }

            // Drops every connected or discovered device before asking whether to search again.
            await this.DisconnectFromAlldevices();
            // With a handler the dialog has three answers: Yes rescans, the default-options button
            // passes true to the handler, and No stops any scan still running.
            if(this.findMeActivatedHandler != null)
            {
                this.viewModel.ShowDialog(Resources.BleTagNotFound,
                    async () =>
                        {
                            await this.StartScanning();
                        },
                    Resources.Yes,
                    async () =>
                        {
                            await this.findMeActivatedHandler(true);
                        },
                    Resources.FindTagWithDefaultOptions,
                    async () =>
                        {
                            if(CrossBluetoothLE.Current.Adapter.IsScanning)
                            {
                                this.viewModel.StartProgress(null, false);
                                await this.StopScanning();
                                this.viewModel.StopProgress();
                            }
                        },
                    Resources.No);
            }
            else
            {
                // Without a handler only Yes and No are offered, and both run on the main thread.
                this.viewModel.ShowDialog(Resources.BleTagNotFound,
                    async () =>
                        {
                            await this.viewModel.InvokeOnMainThreadAsync(async () =>
                                {
                                    await this.StartScanning();
                                }
                            );
                        },
                    Resources.Yes,
                    async () =>
                        {
                            await this.viewModel.InvokeOnMainThreadAsync(async () =>
                                {
                                    if(CrossBluetoothLE.Current.Adapter.IsScanning)
                                    {
                                        this.viewModel.StartProgress(null, false);
                                        await this.StopScanning();
                                        this.viewModel.StopProgress();
                                    }
                                }
                            );
                        },
                    Resources.No);
            }
        }

        /// <summary>
        /// The CheckIfDeviceFoundAndSetupFindMeMode
        /// </summary>
        /// <param name="device">The device<see cref="IDevice"/></param>
        /// <returns>The <see cref="Task"/></returns>
        private async Task CheckIfDeviceFoundAndSetupFindMeMode(IDevice device)
        {
            if(device == null)
            {
                return;
            }

            var nativeDevice = this.nativeDeviceExtractor.GetNativeDevice(device, true);
            // Devices for which the extractor returns null are ignored.
            if(nativeDevice != null)
            {
                var tag = BeaconReaderFactory.ToTag(nativeDevice, null, null);
                // A match needs a parsed tag whose ID equals a configured ID ignoring case, plus
                // more than 10 s since the last match. For example, a match at t=0 sets foundTime,
                // so advertisements at t=3 s and t=9 s are ignored and one at t=11 s would pass.
                if(beaconTagIds?.Any(beaconTagId=> tag != null && string.Equals(beaconTagId, tag.ID, StringComparison.OrdinalIgnoreCase)) == true
                    && DateTime.Now - this.foundTime > TimeSpan.FromSeconds(10))
                {
                    // After a match, the adapter timeout becomes the gap value in milliseconds.
                    CrossBluetoothLE.Current.Adapter.ScanTimeout = FindMe.FindMeGapTimeoutSec * 1000;
                    this.foundTime = DateTime.Now;
                    // Recording the device makes ScanTimeoutElapsed ignore later timeouts and lets
                    // EnsureDisconnected release it on the next command.
                    this.foundDevice = device;
                    // Scanning is stopped before connecting, and both steps run through the
                    // main-thread invoker.
                    await this.viewModel.InvokeOnMainThreadAsync(async () =>
                        {
                            await this.StopScanning();
                            await this.StartStopFindMe(device);
                        }
                    );
                }
            }
        }

        /// <summary>
        /// The Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The Dispose
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/></param>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                // The stop call is not awaited, so Dispose returns before scanning has stopped.
                // The found tag is not disconnected here; only the reference is dropped.
                CrossBluetoothLE.Current.Adapter?.StopScanningForDevicesAsync();
                this.foundDevice = null;
                // Once the handler is dropped, notices from pending work take their no-handler
                // paths.
                this.findMeActivatedHandler = null;
            }
        }
    }
}
