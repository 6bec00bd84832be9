/*
 * Triggers find-me on a CytaNo tag over BLE by writing the configured find-me value once to a
 * characteristic of one required service. Find connects if needed and hands off to
 * DiscoveryServices, which checks for the service and reconnects once if it is absent. It then
 * writes the value and disconnects before the success callback. Both methods share one failure
 * counter and call each other to retry, and the fifth failure disconnects and invokes the failure
 * callback. Unlike the Ankhmaway provider, there is no mode check and no repeated alert loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Core.Devices.Ble;
using DrabeLix.Core.ViewModels;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

namespace DrabeLix.Core.Providers.Ble
{
    public class MultiTagFindMeProviderForCytaNoTags : IMultiTagFindMeProvider, IMvxServiceConsumer<INativeBleDeviceDataExtractor>
    {
        private readonly BaseViewModel viewModel;
        private readonly FindMe findMeOptions;
        private readonly CancellationToken cancellationToken;
        private readonly Func<IDevice, Task> successHandler;
        private readonly Func<IDevice, Exception, Task> failedHandler;
        /// <summary>
        /// Counts failures from both Find and DiscoveryServices over the provider's lifetime.
        /// Nothing shown resets it, so five failures in total, not in a row, end the search.
        /// </summary>
        private byte attemtsCount = 0;
        /// <summary>
        /// Held so EnsureDisconnected can disconnect and dispose the last device passed to Find.
        /// </summary>
        private IDevice foundDevice = null;

        public MultiTagFindMeProviderForCytaNoTags(BaseViewModel viewModel, FindMe findMeOptions, CancellationToken cancellationToken, Func<IDevice, Task> success, Func<IDevice, Exception, Task> failed)
        {
            this.viewModel = viewModel;
            this.findMeOptions = findMeOptions;
            this.cancellationToken = cancellationToken;
            this.successHandler = success;
            this.failedHandler = failed;
        }

        /// <summary>
        /// Connects whenever the device reports Disconnected, whatever the find-me mode. If the
        /// adapter is null, nothing runs and no callback fires.
        /// </summary>
        public async Task Find(IDevice device)
        {
            try
            {
                foundDevice = device;
                var adapter = CrossBluetoothLE.Current.Adapter;
                if (adapter != null)
                {
                    if (device.State == DeviceState.Disconnected)
                        await adapter.ConnectToDeviceAsync(device, cancellationToken: cancellationToken);
                    viewModel.UpdateCancelableCaption(string.Empty);
                    await this.DiscoveryServices(device);
                }
            }
            catch (Exception exc)
            {
                // Failures 1 to 3 wait one second and retry Find, failure 4 disconnects and waits
                // three seconds first, and failure 5 disconnects, disposes and reports the
                // exception. A cancelled delay is swallowed, so cancellation stops retrying
                // without a callback.
                attemtsCount++;
                try
                {
                    if (attemtsCount >= 5)
                    {
                        await this.EnsureDisconnected();
                        await failedHandler(device, exc);
                        return;
                    }

                    // Connect again and discovery services
                    if (attemtsCount >= 4)
                    {
                        await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
                        await Task.Delay(TimeSpan.FromSeconds(3), cancellationToken);
                        await this.Find(device);
                        return;
                    }

                    await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
                    await this.Find(device);
                }
                catch (TaskCanceledException) { }
            }
        }

        /// <summary>
        /// Any exception here, including a missing service or characteristic, lands in the catch
        /// below and advances the shared counter.
        /// </summary>
        private async Task DiscoveryServices(IDevice device)
        {
            try
            {
                var services = await device.GetServicesAsync(cancellationToken);
                IService radiantService;
                // A missing service triggers one disconnect, a two-second pause, a reconnect and a
                // one-second pause before the services are read again. A second miss throws.
                if (!this.HasAllRequiredServices(services, out radiantService))
                {
                    var adapter = CrossBluetoothLE.Current.Adapter;
                    if (adapter != null)
                    {
                        if (device.State == DeviceState.Connected)
                            await adapter.DisconnectDeviceAsync(device);
                        await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);
                        await adapter.ConnectToDeviceAsync(device, cancellationToken: cancellationToken);
                        await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
                        services = await device.GetServicesAsync(cancellationToken);
                        if (!this.HasAllRequiredServices(services, out radiantService))
                            throw new Exception("Reqired servicess were not found.");
                    }
                    else throw new Exception("Adapter is null.");
                }

                var deviceIdCharacteristic = await radiantService.GetCharacteristicAsync(FindMeProviderForCytaNoTags.FindMeCharacterisitcUuid);
                if (deviceIdCharacteristic == null) throw new Exception("Find Me characteristic was not found.");

                // The value is serialized with BitConverter, so its width follows the FindMeData
                // type and its byte order is the machine's.
                await deviceIdCharacteristic.WriteAsync(BitConverter.GetBytes(findMeOptions.FindMeData), cancellationToken);

                // Only one write is made. The device is then disconnected and disposed before the
                // success callback runs.
                await this.EnsureDisconnected();
                await successHandler(device);
            }
            catch (Exception exc)
            {
                // Failures 1 to 3 retry discovery after one second, failure 4 goes back through
                // Find after one second, and failure 5 gives up with the failure callback.
                attemtsCount++;
                try
                {
                    if (attemtsCount >= 5)
                    {
                        await this.EnsureDisconnected();
                        await failedHandler(device, exc);
                        return;
                    }

                    if (attemtsCount >= 4)
                    {
                        await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
                        await this.Find(device);
                        return;
                    }

                    await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
                    await this.DiscoveryServices(device);
                }
                catch (TaskCanceledException) { }
            }
        }

        private async Task EnsureDisconnected()
        {
            var device = foundDevice;
            if (device != null)
            {
                await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
                try { await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken); }
                catch (TaskCanceledException) { }
                device.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                this.EnsureDisconnected();
        }

        /// <summary>
        /// Looks up the service by Id. A null list or no match returns false and leaves
        /// radiantService null.
        /// </summary>
        private bool HasAllRequiredServices(IList<IService> services, out IService radiantService)
        {
            radiantService = services?.FirstOrDefault(service => service.Id == FindMeProviderForCytaNoTags.RadiantServiceUuid);
            return radiantService != null;
        }
    }
}
