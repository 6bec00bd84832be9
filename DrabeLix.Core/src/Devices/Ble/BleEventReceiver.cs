/*
 * Routes Bluetooth LE adapter events to whichever consumer has registered. The single instance is
 * created with the class and subscribes once to six events of the shared adapter. Consumers plug
 * in delegates with SetEventConsumers and detach with ReleaseEventConsumers; events that arrive
 * while a slot is empty are dropped. Each event handler is async void and awaits the consumer's
 * task.
 */
using System;
using System.Threading.Tasks;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;

namespace DrabeLix.Core.Devices.Ble
{
    public sealed class BleEventReceiver
    {
        /// <summary>
        /// Created eagerly by the static initializer, so the adapter subscriptions exist as soon as
        /// the class is first used.
        /// </summary>
        public static readonly BleEventReceiver Instance = new BleEventReceiver();

        private BleEventReceiver()
        {
            Initialize();
        }

        private IAdapter reader;

        /// <summary>
        /// Consumer slots, one per adapter event; a null slot means that event is ignored.
        /// </summary>
        private Func<Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs, Task> deviceDiscoveredHandler;
        private Func<Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs, Task> deviceAdvertisedHandler;
        private Func<EventArgs, Task> scanTimeoutElapsedHandler;
        private Func<Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs, Task> deviceConnectedHandler;
        private Func<Plugin.BLE.Abstractions.EventArgs.DeviceErrorEventArgs, Task> deviceConnectionLostHandler;
        private Func<Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs, Task> deviceDisconnectedHandler;

        /// <summary>
        /// Replaces all six slots at once, so only one consumer is served at a time; omitting the
        /// optional arguments clears any connection, connection-lost or disconnection handlers set
        /// earlier.
        /// </summary>
        public void SetEventConsumers(
            Func<Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs, Task> deviceDiscoveredHandlerParam,
            Func<Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs, Task> deviceAdvertisedHandlerParam,
            Func<EventArgs, Task> scanTimeoutElapsedHandlerParam,
            Func<Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs, Task> deviceConnectedHandlerParam = null,
            Func<Plugin.BLE.Abstractions.EventArgs.DeviceErrorEventArgs, Task> deviceConnectionLostHandlerParam = null,
            Func<Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs, Task> deviceDisconnectedHandlerParam = null
        ) {
            deviceDiscoveredHandler = deviceDiscoveredHandlerParam;
            deviceAdvertisedHandler = deviceAdvertisedHandlerParam;
            scanTimeoutElapsedHandler = scanTimeoutElapsedHandlerParam;
            deviceConnectedHandler = deviceConnectedHandlerParam;
            deviceConnectionLostHandler = deviceConnectionLostHandlerParam;
            deviceDisconnectedHandler = deviceDisconnectedHandlerParam;
        }

        /// <summary>
        /// Clears every slot, while the adapter subscriptions stay in place and later events are
        /// simply dropped.
        /// </summary>
        public void ReleaseEventConsumers()
        {
            deviceDiscoveredHandler = null;
            deviceAdvertisedHandler = null;
            scanTimeoutElapsedHandler = null;
            deviceConnectedHandler = null;
            deviceConnectionLostHandler = null;
            deviceDisconnectedHandler = null;
        }

        private void Initialize()
        {
            // Subscribes once for the instance's lifetime; no code here unsubscribes these
            // handlers.
            reader = CrossBluetoothLE.Current.Adapter;

            reader.DeviceDiscovered += DeviceDiscovered;
            reader.DeviceAdvertised += DeviceAdvertised;
            reader.ScanTimeoutElapsed += ScanTimeoutElapsed;
            reader.DeviceConnected += DeviceConnected;
            reader.DeviceConnectionLost += DeviceConnectionLost;
            reader.DeviceDisconnected += DeviceDisconnected;
        }

        private async void DeviceDiscovered(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            // Copying the slot first means a ReleaseEventConsumers call between the check and the
            // call cannot make the code invoke null.
            var handler = deviceDiscoveredHandler;
            if (handler != null)
            {
                // The event handler is async void, so an exception from the consumer's task does
                // not reach the adapter; it is raised on the synchronization context of the event.
                await handler(e);
            }
        }

        private async void DeviceAdvertised(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            var handler = deviceAdvertisedHandler;
            if (handler != null)
            {
                await handler(e);
            }
        }

        private async void ScanTimeoutElapsed(object sender, EventArgs e)
        {
            var handler = scanTimeoutElapsedHandler;
            if (handler != null)
            {
                await handler(e);
            }
        }

        private async void DeviceConnected(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            var handler = deviceConnectedHandler;
            if (handler != null)
            {
                await handler(e);
            }
        }

        private async void DeviceConnectionLost(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceErrorEventArgs e)
        {
            var handler = deviceConnectionLostHandler;
            if (handler != null)
            {
                await handler(e);
            }
        }

        private async void DeviceDisconnected(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            var handler = deviceDisconnectedHandler;
            if (handler != null)
            {
                await handler(e);
            }
        }
    }
}
