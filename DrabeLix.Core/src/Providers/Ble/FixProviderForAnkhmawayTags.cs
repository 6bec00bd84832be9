/*
 * Connects to a Bluetooth LE tag and reads a beacon state byte. When that byte is not the expected
 * marker, it rewrites the tag's Eddystone namespace and an identifier built from the tag's major
 * and minor values, then writes the marker. Fix connects and hands off to DiscoveryServices, which
 * finds three services and seven characteristics, writes the password command and does the
 * conditional rewrite. Both methods share one failure counter, so failures in either add up toward
 * a limit of five, after which the tag is disconnected and the failed callback runs. Success also
 * disconnects and then runs the success callback.
 */
namespace DrabeLix.Core.Providers.Ble {
    using System;
    using System.Threading.Tasks;
    using System.Threading;
    using Plugin.BLE.Abstractions.Contracts;
    using Plugin.BLE;
    using Plugin.BLE.Abstractions;
    using Cirrious.CrossCore;
    using System.Linq;
    using DrabeLix.Core.Devices.Ble;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;
    using System.Collections.Generic;

    public class FixProviderForAnkhmawayTags: Cirrious.MvvmCross.Interfaces.ServiceProvider.IMvxServiceConsumer<DrabeLix.Core.Devices.Ble.INativeBleDeviceDataExtractor> {
		#region CONSTANTS

		private static readonly Guid DeviceIdConfigurationServiceUuid = new Guid("0000fff0-0000-1000-8000-00805f9b34fb");
		private static readonly Guid BeaconStateServiceUuid = new Guid("0000ff70-0000-1000-8000-00805f9b34fb");
		private static readonly Guid EddystoneServiceUuid = new Guid("0000ffd0-0000-1000-8000-00805f9b34fb");

		private static readonly Guid MajorCharacterisitcUuid = new Guid("0000fff3-0000-1000-8000-00805f9b34fb");
		private static readonly Guid MinorCharacterisitcUuid = new Guid("0000fff4-0000-1000-8000-00805f9b34fb");

		private static readonly Guid BeaconStateCharacterisitcUuid = new Guid("00002a80-0000-1000-8000-00805f9b34fb");
		private static readonly Guid TapSwitchedModeCharacterisitcUuid = new Guid("00002a82-0000-1000-8000-00805f9b34fb");

		private static readonly Guid EddystoneNamespaceCharacterisitcUuid = new Guid("0000ffd1-0000-1000-8000-00805f9b34fb");
		private static readonly Guid EddystoneIdentifierCharacterisitcUuid = new Guid("0000ffd2-0000-1000-8000-00805f9b34fb");

		private static readonly Guid PasswordCharacterisitcUuid = new Guid("0000fff1-0000-1000-8000-00805f9b34fb");

		private static readonly byte[] PasswordCommand = new byte[] { 0x00, 0x00, 0x00 };
		private static readonly byte[] BaconStateCommand = new byte[] { 0x8B };
		private static readonly byte[] TapSwitchedModeCommand = new byte[] { 0x02 };
		public static readonly byte[] EddystoneNamespaceCommand = new byte[] { 0x03, 0x03, 0xaa, 0xfe, 0x15, 0x16, 0xaa, 0xfe, 0x00, 0x14, 0xad, 0xa3, 0x22, 0x24,
																			   0x23, 0x16, 0x05, 0xef, 0x58, 0x77 };
		#endregion
		
		private readonly CancellationToken cancellationToken;
		/// <summary>
		/// Failure count shared by Fix and DiscoveryServices and never reset, so it counts failures
		/// over the whole life of this instance.
		/// </summary>
		private byte attemtsCount = 0;
		/// <summary>
		/// Set by Fix and read by EnsureDisconnected, which disconnects and disposes whatever
		/// device it holds.
		/// </summary>
		private IDevice foundDevice;
		private readonly Func<IDevice, Task> successHandler;
		private readonly Func<IDevice, Exception, Task> failedHandler;

		public FixProviderForAnkhmawayTags(CancellationToken cancellationToken
				                            , Func<IDevice, Task> success
				                            , Func<IDevice, Exception, Task> failed) {
			this.cancellationToken = cancellationToken;
			this.successHandler = success;
			this.failedHandler = failed;
		}

		/// <summary>
		/// Connects if needed, then runs discovery. DiscoveryServices catches its own exceptions,
		/// so this catch only sees failures from connecting or from code that runs before
		/// discovery.
		/// </summary>
		public async Task Fix(IDevice device) {
			try {
				this.foundDevice = device;

				var adaper = CrossBluetoothLE.Current.Adapter;
				// When the adapter is null nothing happens: no exception is raised and neither
				// callback is invoked.
				if (adaper != null) {
					// A device that is already connected, or in any state other than Disconnected,
					// goes straight to discovery without a connect call.
					if (device.State == DeviceState.Disconnected) await adaper.ConnectToDeviceAsync(device, cancellationToken: cancellationToken);
					await this.DiscoveryServices(device);
				}
			} catch (Exception exception) {
				// Trace from a fresh instance: failures 1 to 3 wait one second and call Fix again.
				// Failure 4 disconnects, waits three seconds and retries. Failure 5 disconnects,
				// disposes the device and reports the exception to the failed callback.
				this.attemtsCount++;

				// If the token is cancelled during a retry wait, the TaskCanceledException is
				// swallowed and the chain ends without calling either callback.
				try {
					if (this.attemtsCount >= 5) {
						await this.EnsureDisconnected();
						await this.failedHandler(device, exception);
						return;
					} else if (this.attemtsCount >= 4) {
						await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(device);
						await Task.Delay(TimeSpan.FromSeconds(3), this.cancellationToken);
						await this.Fix(device);
						return;
					}

					await Task.Delay(TimeSpan.FromSeconds(1), this.cancellationToken);
					await this.Fix(device);
				} catch (TaskCanceledException) {}
			}
		}


		/// <summary>
		/// Locates the services and characteristics, then rewrites the tag only when its state byte
		/// differs from BaconStateCommand. Failures are handled here and never rethrown to Fix.
		/// </summary>
		private async Task DiscoveryServices(IDevice device) {
			try {				
				var deviceServices = await device.GetServicesAsync(this.cancellationToken);

				IService deviceConfigurationService, beaconStateService, eddystoneService;
				if (!this.HasAllRequiredServices(deviceServices, out deviceConfigurationService
															   , out beaconStateService
															   , out eddystoneService)) {
					// It is sadly, but ibeacons based on TI chip are discovered with not full list of services at the first time.
					// So we need to reconnected to a device in this case and wait for a few seconds
					var adaper = CrossBluetoothLE.Current.Adapter;
					if (adaper != null) {
						if (device.State == DeviceState.Connected) await adaper.DisconnectDeviceAsync(device);
						await Task.Delay(TimeSpan.FromSeconds(2), this.cancellationToken);
						await adaper.ConnectToDeviceAsync(device, cancellationToken: this.cancellationToken);
						await Task.Delay(TimeSpan.FromSeconds(1), this.cancellationToken);
						deviceServices = await device.GetServicesAsync(cancellationToken);

						// Lets ensure one again that services are reached
						if (!this.HasAllRequiredServices(deviceServices, out deviceConfigurationService
																	   , out beaconStateService
																	   , out eddystoneService)) {
							// This exception, like every other throw in this method, lands in the
							// catch below and counts as one failure.
							throw new Exception("Reqired servicess were not found.");
						}
					} else {
						throw new Exception("Adapter is null.");
					}
				}

				// All seven characteristics are looked up before any write, so a missing one fails
				// the attempt before the tag is changed.
				var passwordCharacterisitc = await deviceConfigurationService.GetCharacteristicAsync(PasswordCharacterisitcUuid);
				if (passwordCharacterisitc == null) throw new Exception("Configuration characteristic was not found.");

				var majorCharacterisitc = await deviceConfigurationService.GetCharacteristicAsync(MajorCharacterisitcUuid);
				if (majorCharacterisitc == null) throw new Exception("Major characteristic was not found.");

				var minorCharacterisitc = await deviceConfigurationService.GetCharacteristicAsync(MinorCharacterisitcUuid);
				if (minorCharacterisitc == null) throw new Exception("Minor characteristic was not found.");

				var beaconStateCharacterisitc = await beaconStateService.GetCharacteristicAsync(BeaconStateCharacterisitcUuid);
				if (beaconStateCharacterisitc == null) throw new Exception("Beacon State characteristic was not found.");

				var tapSwitchedModeCharacterisitc = await beaconStateService.GetCharacteristicAsync(TapSwitchedModeCharacterisitcUuid);
				if (tapSwitchedModeCharacterisitc == null) throw new Exception("Tap Switched Mode characteristic was not found.");

				var eddystoneNamespaceCharacterisitc = await eddystoneService.GetCharacteristicAsync(EddystoneNamespaceCharacterisitcUuid);
				if (eddystoneNamespaceCharacterisitc == null) throw new Exception("Tap Eddystone Namespace characteristic was not found.");

				var eddystoneIdentifierCharacterisitc = await eddystoneService.GetCharacteristicAsync(EddystoneIdentifierCharacterisitcUuid);
				if (eddystoneIdentifierCharacterisitc == null) throw new Exception("Tap Eddystone Identifier characteristic was not found.");

				await passwordCharacterisitc.WriteAsync(PasswordCommand, this.cancellationToken);
				await Task.Delay(TimeSpan.FromSeconds(1), this.cancellationToken);
				var baconState = await beaconStateCharacterisitc.ReadAsync(this.cancellationToken);
				// A rewrite happens when the read returns null, returns no bytes, or returns a
				// first byte other than 0x8B.
				if (baconState == null
				    || baconState.Length == 0
					|| (baconState.Length != 0 && baconState[0] != BaconStateCommand[0])) {
					await tapSwitchedModeCharacterisitc.WriteAsync(TapSwitchedModeCommand, this.cancellationToken);
					// Major and minor are read after the tap-switched-mode write and before the
					// Eddystone writes that use them.
					var major = await majorCharacterisitc.ReadAsync(this.cancellationToken);
					var minor = await minorCharacterisitc.ReadAsync(this.cancellationToken);

					await eddystoneNamespaceCharacterisitc.WriteAsync(EddystoneNamespaceCommand, this.cancellationToken);
					// Each of major and minor needs at least two bytes. A shorter read throws
					// IndexOutOfRangeException, which counts as a failure. Example: major {0x00,
					// 0x01} and minor {0xA7, 0x05} give {73, 19, 0x00, 0x01, 0x07, 0x05}, because
					// the mask keeps only the low four bits of minor[0].
					await eddystoneIdentifierCharacterisitc.WriteAsync(new byte[] { 73, 19, major[0], major[1], (byte) (minor[0] & 0x0f), minor[1] }, this.cancellationToken);

					// The marker is written last. If any earlier write fails, a later attempt
					// still reads the old state and repeats the whole rewrite.
					await beaconStateCharacterisitc.WriteAsync(BaconStateCommand, this.cancellationToken);
				}

				// Reached both after a rewrite and when the tag already held the marker. Either
				// way the device is disconnected before the success callback runs.
				await this.EnsureDisconnected();
				await this.successHandler(device);
			} catch (Exception exception) {
				// Trace: failures 1 to 3 wait one second and rerun discovery on the current
				// connection. Failure 4 waits one second and restarts through Fix. Failure 5
				// disconnects and calls the failed callback.
				this.attemtsCount++;

				try {
					if (this.attemtsCount >= 5) {
						await this.EnsureDisconnected();
						await failedHandler(device, exception);
						return;
					} else if (this.attemtsCount >= 4) {
						await Task.Delay(TimeSpan.FromSeconds(1), this.cancellationToken);
						// Fix reconnects only when the device reports Disconnected, so a device
						// that is still connected is rediscovered as it is.
						await this.Fix(device);
						return;
					}

					await Task.Delay(TimeSpan.FromSeconds(1), this.cancellationToken);
					await this.DiscoveryServices(device);
				} catch (TaskCanceledException) {}
			}
		}

		/// <summary>
		/// The device is disposed after disconnecting, even when the wait is cancelled. The
		/// two-second wait gives the disconnect time to settle first. The reference is kept, so a later call disconnects and disposes it
		/// again.
		/// </summary>
		private async Task EnsureDisconnected() {
			// Reads the device stored by Fix. When Fix never ran, the field is null and nothing
			// happens.
			var device = this.foundDevice;
			if (device != null) {
				var adaper = CrossBluetoothLE.Current.Adapter;
				await adaper.DisconnectDeviceAsync(device);
				try { await Task.Delay(TimeSpan.FromSeconds(2), this.cancellationToken); } catch (TaskCanceledException) {}
				device.Dispose();
			}
		}

		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#region Protected members

		/// <summary>
		/// When disposing is true, disconnects and disposes the device held in foundDevice, if any.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				this.EnsureDisconnected();
			}
		}

		#endregion
		
		/// <summary>
		/// Picks the first service matching each UUID. A null list sets all three outputs to null
		/// and returns false, and the method returns true only when all three are found.
		/// </summary>
		private bool HasAllRequiredServices(IList<IService> services
			                               , out IService deviceIdConfigurationService
			                               , out IService beaconStateService
                                           , out IService eddystoneService) {
			deviceIdConfigurationService = services != null ? services.FirstOrDefault(service => service.Id == DeviceIdConfigurationServiceUuid) : null;
			beaconStateService = services != null ? services.FirstOrDefault(service => service.Id == BeaconStateServiceUuid) : null;
			eddystoneService = services != null ? services.FirstOrDefault(service => service.Id == EddystoneServiceUuid) : null;

			return deviceIdConfigurationService != null && beaconStateService != null && eddystoneService != null;
		}
    }
}
