/*
 * Sounds the find-me alert on an Ankhmaway tag over BLE. Find connects if needed, then
 * DiscoveryServices locates the configuration and immediate-alert services, writes the password,
 * and keeps rewriting the alert level until the configured timeout. Both methods share one failure
 * counter and call each other to retry, so a failure in either counts toward the same limit. When
 * the alert period ends or the fifth failure arrives, the device is disconnected and disposed
 * before the success or failure callback runs. A cancellation raised by a retry delay is
 * swallowed, which ends the attempt without a callback.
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
    public class MultiTagFindMeProviderForAnkhmawayTags : IMultiTagFindMeProvider, IMvxServiceConsumer<INativeBleDeviceDataExtractor>
    {
        private readonly BaseViewModel viewModel;
        private readonly FindMe findMeOptions;
        private readonly CancellationToken cancellationToken;
        private readonly Func<IDevice, Task> successHandler;
        private readonly Func<IDevice, Exception, Task> failedHandler;
        /// <summary>
        /// Counts failures from both Find and DiscoveryServices for the provider's whole life. The
        /// shown code only increments it, so the limits of four and five apply to the total number
        /// of failures, not to consecutive ones.
        /// </summary>
        private byte attemtsCount = 0;
        /// <summary>
        /// Set on every Find call. EnsureDisconnected disconnects and disposes whatever device this
        /// holds.
        /// </summary>
        private IDevice foundDevice = null;

        public MultiTagFindMeProviderForAnkhmawayTags(BaseViewModel viewModel, FindMe findMeOptions, CancellationToken cancellationToken, Func<IDevice, Task> success, Func<IDevice, Exception, Task> failed)
        {
            this.viewModel = viewModel;
            this.findMeOptions = findMeOptions;
            this.cancellationToken = cancellationToken;
            this.successHandler = success;
            this.failedHandler = failed;
        }

        /// <summary>
        /// Connects and hands off to DiscoveryServices. If the adapter is null, nothing runs and
        /// neither callback is called.
        /// </summary>
        public async Task Find(IDevice device)
        {
            try
            {
                foundDevice = device;
                // With the mode off, only the caption is cleared: no connection is made and
                // neither callback runs, though foundDevice is already set.
                if (findMeOptions.Mode == FindMeMode.off)
                {
                    viewModel.UpdateCancelableCaption(string.Empty);
                    return;
                }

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
                // Failures 1 to 3 wait one second and call Find again, failure 4 disconnects and
                // waits three seconds first, and failure 5 disconnects, disposes and reports the
                // exception. A tag that keeps failing therefore gets three quick retries and one
                // full reconnect.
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

                    // Task.Delay throws TaskCanceledException once the token is cancelled, and the
                    // catch below swallows it, so cancellation stops the retries without either
                    // callback.
                    await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
                    await this.Find(device);
                }
                catch (TaskCanceledException) { }
            }
        }

        /// <summary>
        /// Any failure here, including a missing service or characteristic, is caught at the bottom
        /// and advances the counter that Find also uses.
        /// </summary>
        private async Task DiscoveryServices(IDevice device)
        {
            try
            {
                var services = await device.GetServicesAsync(cancellationToken);
                IService deviceIdConfigurationService;
                IService radiantService;
                // If either service is missing, the device is disconnected, given two seconds,
                // reconnected and given one more second before the services are read again. A
                // second miss throws into the catch below.
                if (!this.HasAllRequiredServices(services, out deviceIdConfigurationService, out radiantService))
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
                        if (!this.HasAllRequiredServices(services, out deviceIdConfigurationService, out radiantService))
                            throw new Exception("Reqired servicess were not found.");
                    }
                    else throw new Exception("Adapter is null.");
                }

                var passwordCharacterisitc = await deviceIdConfigurationService.GetCharacteristicAsync(FindMeProviderForAnkhmawayTags.PasswordCharacterisitcUuid);
                if (passwordCharacterisitc == null) throw new Exception("Configuration characteristic was not found.");

                var alertLevelCharacterisitc = await radiantService.GetCharacteristicAsync(FindMeProviderForAnkhmawayTags.AlertLevelCharacterisitcUuid);
                if (alertLevelCharacterisitc == null) throw new Exception("Find Me characteristic was not found.");
                // The password is written to the configuration service before the first alert
                // write, with a one-second pause between them.
                await passwordCharacterisitc.WriteAsync(FindMeProviderForAnkhmawayTags.PasswordCommand, cancellationToken);
                await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);

                await alertLevelCharacterisitc.WriteAsync(FindMeProviderForAnkhmawayTags.ImmediateAlertCommand, cancellationToken);

                // The alert period starts after the first alert write. For example, with
                // TimeoutSec 10 the loop rewrites the alert about every two seconds, roughly five
                // more writes, until ten seconds have passed.
                var mockNowDate = DateTime.Now;
                var endTime = mockNowDate.AddSeconds(findMeOptions.TimeoutSec);
                // Counts consecutive failed writes in the loop. A single failure is tolerated and
                // reset by the next success, while a second failure in a row is rethrown to the
                // outer catch.
                int attemptsCount = 0;
                while (DateTime.Now < endTime)
                {
                    // A cancellation seen here ends the loop and still leads to disconnect and the
                    // success callback. A cancellation raised by the delay instead goes to the
                    // outer catch.
                    if (cancellationToken.IsCancellationRequested)
                        break;

                    try
                    {
                        await alertLevelCharacterisitc.WriteAsync(FindMeProviderForAnkhmawayTags.ImmediateAlertCommand, cancellationToken);
                        attemptsCount = 0;
                    }
                    catch
                    {
                        attemptsCount++;
                        if (attemptsCount > 1)
                            throw;
                    }

                    await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);
                }

                // The disconnect happens before the success callback, so the callback gets a
                // device this provider has already released.
                await this.EnsureDisconnected();
                await successHandler(device);
            }
            catch (Exception exc)
            {
                // Failures 1 to 3 retry only discovery after one second. Failure 4 restarts from
                // Find, which connects only if the device reports Disconnected. Failure 5
                // disconnects and reports failure.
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
                // The device is disposed after the disconnect, even when the wait is cancelled, so
                // this provider cannot reuse it afterwards.
                device.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(true) runs the same disconnect-and-dispose step used at the end of a find.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                this.EnsureDisconnected();
        }

        /// <summary>
        /// Matches both services by Id against the FindMeProviderForAnkhmawayTags constants. A null
        /// list leaves both outputs null, and a missing service of either kind returns false.
        /// </summary>
        private bool HasAllRequiredServices(IList<IService> services, out IService deviceIdConfigurationService, out IService radiantService)
        {
            deviceIdConfigurationService = services?.FirstOrDefault(service => service.Id == FindMeProviderForAnkhmawayTags.DeviceConfigurationServiceUuid);
            radiantService = services?.FirstOrDefault(service => service.Id == FindMeProviderForAnkhmawayTags.ImmediateAlertServiceUuid);
            return deviceIdConfigurationService != null && radiantService != null;
        }
    }
}
