/*
 * Lets the user pick a Bluetooth tag reader, either from the bonded devices or from ones found by
 * discovery, then connects to it, saves its address, and finishes with an OK result. One broadcast
 * receiver is registered in OnCreate for the found and discovery-finished actions, fills the
 * new-devices list as results arrive, and is unregistered in OnDestroy. Each list row holds the
 * device name and address separated by a newline, and the address is read back from the row's last
 * 17 characters when it is tapped. The result stays Canceled unless a connection succeeds.
 */
using System;

using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using DrabeLix.Common.Entities;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices;
using DrabeLix.Droid.Utils;

namespace DrabeLix.Droid.Views
{
    [Activity(WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
    public class SelectDeviceActivity : Activity
    {
        public const int RequestConnectDeviceSecure = 1;
        public const int RequestConnectDeviceInsecure = 2;
        public const int RequestEnableBt = 3;
        public const string ExtraDeviceAddress = "device_address";

        /// <summary>
        /// Set in OnCreate and used for discovery and bonded devices. ConnectToReader reads the
        /// default adapter again into a local of the same name.
        /// </summary>
        BluetoothAdapter bluetoothAdapter;
        ArrayAdapter<string> pairedDevicesArrayAdapter;
        ArrayAdapter<string> newDevicesArrayAdapter;
        /// <summary>
        /// A single receiver serves both registered intent filters and tells them apart by the
        /// intent action.
        /// </summary>
        CustomBroadcastReceiver receiver;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetTitle(Resource.String.title_select_device);
            receiver = new CustomBroadcastReceiver(this);

            // Android accepts window features only before SetContentView, so this request must
            // stay above it.
            RequestWindowFeature(WindowFeatures.IndeterminateProgress);
            SetContentView(Resource.Layout.DeviceList);
            // This is the default result, so leaving with Back reports cancellation. Only a
            // successful connect changes it to Ok.
            SetResult(Result.Canceled);

            FindViewById<Button>(Resource.Id.scanButton).Click += (s, e) =>
            {
                DoDiscovery();
                ((View)s).Visibility = ViewStates.Gone;
            };

            pairedDevicesArrayAdapter = new ArrayAdapter<string>(this, Resource.Layout.DeviceName);
            newDevicesArrayAdapter = new ArrayAdapter<string>(this, Resource.Layout.DeviceName);

            var pairedListView = FindViewById<ListView>(Resource.Id.pairedDevices);
            pairedListView.Adapter = pairedDevicesArrayAdapter;
            pairedListView.ItemClick += OnItemClick;

            var newDevicesListView = FindViewById<ListView>(Resource.Id.newDevices);
            newDevicesListView.Adapter = newDevicesArrayAdapter;
            newDevicesListView.ItemClick += OnItemClick;

            IntentFilter filter = new IntentFilter(BluetoothDevice.ActionFound);
            RegisterReceiver(receiver, filter);

            filter = new IntentFilter(BluetoothAdapter.ActionDiscoveryFinished);
            RegisterReceiver(receiver, filter);

            bluetoothAdapter = BluetoothAdapter.DefaultAdapter;
            
            // If there are paired devices,  add each one to the ArrayAdapter
            var pairedDevices = bluetoothAdapter.BondedDevices;
            // Bonded devices are listed straight away. When there are none, one placeholder row is
            // added to the list.
            if (pairedDevices.Count > 0)
            {
                FindViewById(Resource.Id.titlePairedDevices).Visibility = ViewStates.Visible;
                foreach (var device in pairedDevices)
                {
                    pairedDevicesArrayAdapter.Add(device.Name + "\n" + device.Address);
                }     
            }
            else
            {
                string noDevices = Resources.GetText(Resource.String.none_paired);
                pairedDevicesArrayAdapter.Add(noDevices);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Stops any discovery still running so it does not continue after the screen is gone,
            // then removes the receiver that OnCreate registered.
            if (bluetoothAdapter != null)
            {
                bluetoothAdapter.CancelDiscovery();
            }
            UnregisterReceiver(receiver);
        }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Get the device MAC address, which is the last 17 chars in the View
            bluetoothAdapter.CancelDiscovery();

            var info = ((TextView)e.View).Text;
            // A Bluetooth address written as six hex pairs with colons is 17 characters long.
            // Shorter rows are ignored. In a 25-character row the address is the substring from
            // index 8.
            if (info == null || info.Length < 17)
                return;
            var address = info.Substring(info.Length - 17);

            ConnectToReader(address);
        }

        private void ConnectToReader(string address)
        {
            var bluetoothAdapter = BluetoothAdapter.DefaultAdapter;

            // There is no default adapter on a device without Bluetooth. In that case, or when
            // Bluetooth is switched off, a toast is shown and nothing connects.
            if (bluetoothAdapter == null)
            { 
                ShowMesssage("Bluetooth is not suppored for this device.");
                return;
            }

            if (!bluetoothAdapter.IsEnabled)
            {
                ShowMesssage("Please turn on bluetooth.");
                return;
            }

			var success = false;
            var drabeLixSettingManager = new DrabeLixSettingManager();

            try
            {
                ShowMesssage("Connecting...");

                // Any reader that is already connected is disconnected first, so only one
                // connection is open.
                if (ReaderFactory.Instance.IsConnected)
                    ReaderFactory.Instance.Disconnect();

                var currentSettings = drabeLixSettingManager.Get();
                var currentAdress = currentSettings?.TagReaderMacAddress;

                var changed = !string.Equals(currentAdress, address);

                // When no address is saved, or the tapped address differs from the saved one, the
                // tapped address is passed to Connect. When they match, Connect receives null.
                // Both branches start the battery watcher.
                if (string.IsNullOrEmpty(currentAdress) || changed)
                {
                    ReaderFactory.Instance.Connect(address);
                    SledBatteryWatcher.Instance.StartWatchingOnBattery();
				}
                else
                {
					ReaderFactory.Instance.Connect(null);
                    SledBatteryWatcher.Instance.StartWatchingOnBattery();
                }

                success = true;

            }
            catch (Exception ex)
            {
                // A failed connect shows the exception message and leaves the screen open with the
                // Canceled result, so the user can pick again.
                ShowMesssage(ex.Message);
                success = false;
            }
            finally
            {
                // Only after a successful connect is the tapped address saved, the result set to
                // Ok and the activity finished.
                if (success)
                {
                    drabeLixSettingManager.Get();

                    drabeLixSettingManager.TagReaderMacAddressSettings(address);

                    SetResult(Result.Ok);
                    Finish();
                }
            }
        }

        private void ShowMesssage(String message)
        {
            Toast.MakeText(ApplicationContext, message, ToastLength.Long).Show();
        }

        private void DoDiscovery()
        {
            SetProgressBarIndeterminateVisibility(true);
            SetTitle(Resource.String.scanning);

            FindViewById(Resource.Id.titleNewDevices).Visibility = ViewStates.Visible;

            // A discovery already in progress is cancelled so that StartDiscovery begins a fresh
            // scan.
            if (bluetoothAdapter.IsDiscovering)
            {
                bluetoothAdapter.CancelDiscovery();
            }

            bluetoothAdapter.StartDiscovery();
        }

        class CustomBroadcastReceiver : BroadcastReceiver
        {
            SelectDeviceActivity activity;
            public CustomBroadcastReceiver(SelectDeviceActivity activity)
            {
                this.activity = activity;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                var action = intent.Action;

                if (BluetoothDevice.ActionFound.Equals(action))
                {
                    var device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
                    // Bonded devices are skipped here because OnCreate has already listed them in
                    // the paired list.
                    if (device.BondState != Bond.Bonded)
                    {
                        activity.newDevicesArrayAdapter.Add(device.Name + "\n" + device.Address);
                    }
                }

                else if (BluetoothAdapter.ActionDiscoveryFinished.Equals(action))
                {
                    // When discovery ends, the progress spinner and scanning title are undone, and
                    // a placeholder row is added if nothing was found.
                    activity.SetProgressBarIndeterminateVisibility(false);
                    activity.SetTitle(Resource.String.select_device);

                    if (activity.newDevicesArrayAdapter.Count == 0)
                    {
                        var noDevices = activity.Resources.GetText(Resource.String.none_found);
                        activity.newDevicesArrayAdapter.Add(noDevices);
                    }
                }
            }
        }
    }
}
