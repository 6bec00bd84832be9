/*
 * Drives the app's home screen: it wires sync, search, reader and drawer controls to a
 * MainViewModel, and keeps a Bluetooth tag reader connected while the screen is shown.
 * OnViewModelSet runs once after the view model is attached. It sets the layout, requests
 * permissions, builds the drawer items, subscribes to events and may try an automatic reader
 * connection. OnResume and OnPause form a pair: resume re-registers the view model callbacks and
 * starts readers when the search bar is open, and pause clears the callback and disposes those
 * readers. Static state (the connection flag and the search-field lock) is shared by every
 * instance of the activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using DrabeLix.Core;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.ViewModels;
using DrabeLix.Core.Utils;
using DrabeLix.Droid.Controls;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices;
using DrabeLix.Droid.Utils;
using DrabeLix.Droid.Utils.Design;
using Cirrious.MvvmCross.Plugins.Messenger;
using System.Threading.Tasks;
using Android.Widget;
using Android.Support.V4.App;
using Android.Bluetooth;
using Android.Util;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.ExtensionMethods;
using System.Threading;
using DrabeLix.Plugins.Battery;
using DrabeLix.Plugins.Battery.Abstraction;
using android = Android;
using Android.Content;
using DrabeLix.Common.Configuration.DataAccess;

namespace DrabeLix.Droid.Views
{
    /// <summary>
    /// Declaring orientation and screen-layout changes here makes the activity handle them itself
    /// instead of being recreated, so view model wiring is not redone on rotation;
    /// ClearTaskOnLaunch returns the user to this root screen when the app is relaunched from the
    /// launcher.
    /// </summary>
    [Activity(Label = "VAT 2Go", 
        NoHistory = false,
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        ClearTaskOnLaunch = true,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenLayout)]
    public class MainView : BaseView<MainViewModel>, TextView.IOnEditorActionListener, Interfaces.ISerchableView<MainViewModel>
    {
        /// <summary>
        /// Shared by all MainView instances, so writes to the search field from
        /// AssignUpcEpcToSearchField are serialized even if more than one instance exists.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// Static, so it outlives any single activity instance: once the saved reader address has
        /// been used for a connection, later calls in the same process take the reconnect branch
        /// instead.
        /// </summary>
        private static bool wasConnected;

        /// <summary>
        /// Cleared after the system Bluetooth-enable prompt is launched once, so OnResume does not
        /// show that prompt again each time this instance comes back to the foreground.
        /// </summary>
        private bool showDialogToEnableBluetooth = true;
        private ImageButton btnMenu;

        private LinearLayout btnSync;

        private LinearLayout btnAssets;

        private LinearLayout btnFindAssets;

        private android.Widget.ImageButton btnShowSearchBar;

        private AutoCompleteSearchView txtSearch;

        private TextView lblSyncedDateMessage;

        private TextView lblAssetsCount;

        private android.Widget.LinearLayout searchBar;

        private android.Widget.ImageView customerLogo;

        private android.Widget.ImageButton btnTransmitPower;

        /// <summary>
        /// Each accessor caches the first non-null FindViewById result; a null lookup (for example
        /// before SetContentView) is not cached and is retried on the next access.
        /// </summary>
        public ImageButton BtnLeftMenu => btnMenu ?? (btnMenu = FindViewById(Resource.Id.btnMenu) as ImageButton);

        public ImageButton BtnTransmitPower => btnTransmitPower ?? (btnTransmitPower = FindViewById(Resource.Id.btnTransmitPower) as ImageButton);

        public AutoCompleteSearchView TxtSearch => txtSearch ?? (txtSearch = FindViewById<AutoCompleteSearchView>(Resource.Id.txtSearch));

        public TextView LblSyncedDateMessage => lblSyncedDateMessage ?? (lblSyncedDateMessage = FindViewById<TextView>(Resource.Id.lblSyncedDateMessage));

        public TextView LblAssetsCount => lblAssetsCount ?? (lblAssetsCount = FindViewById<TextView>(Resource.Id.lblAssetsCount));

        public android.Widget.ImageButton BtnShowSearchBar => btnShowSearchBar ?? (btnShowSearchBar = FindViewById<android.Widget.ImageButton>(Resource.Id.btnShowSearchBar));

        public android.Widget.LinearLayout SearchBar => searchBar ?? (searchBar = FindViewById<android.Widget.LinearLayout>(Resource.Id.searchBar));

        public android.Widget.LinearLayout BtnSync => btnSync ?? (btnSync = FindViewById(Resource.Id.btnSync) as android.Widget.LinearLayout);

        public android.Widget.LinearLayout BtnAssets => btnAssets ?? (btnAssets = FindViewById(Resource.Id.btnAssets) as android.Widget.LinearLayout);

        public android.Widget.LinearLayout BtnFindAssets => btnFindAssets ?? (btnFindAssets = FindViewById(Resource.Id.btnFindAssets) as android.Widget.LinearLayout);

        public android.Widget.ImageView CustomerLogo => customerLogo ?? (customerLogo = FindViewById(Resource.Id.customerLogo) as android.Widget.ImageView);

        #region Constructor

        public MainView()
        {
        }

        #endregion Constructor

        #region Comon

        /// <summary>
        /// Returns false without connecting when there is no Bluetooth adapter, the adapter is off,
        /// or no device is paired, and true at once if a reader is already connected. On the first
        /// connection it reads the saved reader MAC address from settings, connects, starts battery
        /// watching and marks wasConnected. An empty saved address leads to the final false. Later
        /// calls pass null to Connect instead of the saved address. Any exception thrown while
        /// connecting makes the method return false.
        /// </summary>
        public static bool TryToConnectToLatestDevice()
        {
            var btAdapter = BluetoothAdapter.DefaultAdapter;
            if (btAdapter == null)
            {
                return false;
            }

            if (!btAdapter.IsEnabled)
            {
                return false;
            }

            // Both null and an empty paired-device set count as "nothing to connect to", so a
            // reader must have been paired in system settings beforehand.
            if (btAdapter.BondedDevices == null || btAdapter.BondedDevices.Count == 0)
            {
                return false;
            }

            if (ReaderFactory.Instance.IsConnected)
            {
                return true;
            }

            DrabeLixSettingManager manager = new DrabeLixSettingManager();
            string tagReaderMacAddress = manager.Get().TagReaderMacAddress;

            try
            {
                if (!wasConnected)
                {
                    if (!string.IsNullOrEmpty(tagReaderMacAddress))
                    {
                        ReaderFactory.Instance.Connect(tagReaderMacAddress);
                        // Battery watching starts only after Connect returns without throwing, so
                        // a failed connection does not start the watcher.
                        SledBatteryWatcher.Instance.StartWatchingOnBattery();
                        wasConnected = true;
                        return true;
                    }
                }
                else
                {
                    ReaderFactory.Instance.Connect(null);
                    SledBatteryWatcher.Instance.StartWatchingOnBattery();
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return false;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            // We don't want use 'swap' feature - return false.
            return false;
        }

        /// <summary>
        /// async void, so the base back handling, which finishes the activity, runs only after
        /// App.Release has completed.
        /// </summary>
        public async override void OnBackPressed()
        {
            await App.Release();
            base.OnBackPressed();
        }
        
        #endregion        
        
        #region TextView.IOnEditorActionListener Members

        /// <summary>
        /// Consumes every editor action by returning true. A search starts only for an Enter or Tab
        /// key event with non-blank text, and this path passes null as the search text, unlike the
        /// IME Search action handled in EditorAction. A null KeyEvent, as sent by soft-keyboard
        /// actions, starts no search.
        /// </summary>
        public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            if (e != null)
            {
                if ((e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Tab))
                {
                    if (!String.IsNullOrWhiteSpace(TxtSearch.Text))
                    {
                        this.ViewModel.DoSearchCommand(false, null);
                    }

                    return true;
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// The Bluetooth check runs before the button state is set, so the transmit-power button
        /// reflects any connection made by that call. The view model callbacks are assigned here
        /// rather than once because OnPause clears the connection-status callback.
        /// </summary>
        protected async override void OnResume()
        {
            base.OnResume();     
            if (showDialogToEnableBluetooth)
            {
                await this.TryToEnableBluetoothAndBeaconReader();
            }

            this.ChangeTransmitPowerButtonState(ReaderFactory.Instance.IsConnected);

            if (ViewModel != null)
            {
                ViewModel.UpdateTransmitPowerSettings();
                ViewModel.TryAssignUpcEpcToSearchField = this.TryAssignUpcToSearchField;
                this.ViewModel.RfidReaderConnectionStatuChanged = this.ChangeTransmitPowerButtonState;

                // Readers start only when the search bar is open, the same condition OnPause uses
                // to dispose them, so each resume/pause cycle starts and stops them as a pair.
                if (SearchBar.Visibility == ViewStates.Visible)
                {
                    this.ViewModel.InitializeReaders(true, true, true, false, null, null, null, false, true);
                }

                // Both labels are made transparent before the new values are set and then fade in,
                // the count over one second and the sync message over two.
                LblAssetsCount.Alpha = 0;
                LblSyncedDateMessage.Alpha = 0; //Workaround to fix android sync message issue

                LblAssetsCount.Text = ViewModel.AssetsCount.ToString();
                ViewModel.UpdateLastSyncTime();
                LblAssetsCount.Animate().SetDuration(1000).Alpha(1);
                LblSyncedDateMessage.Animate().SetDuration(2000).Alpha(1);

                MainHelper.SetLogo(CustomerLogo);

                // Awaited last, so the beacon scan starts after the labels and logo have been
                // updated; OnResume returns to Android before this await completes.
                await DrabeLix.Core.Providers.Ble.FixProviderForAnkhmawayTagsScanner.Instance.StartScanningCommand();
            }
        }

        /// <summary>
        /// Only permissions that are not yet granted are requested, in a single batch with request
        /// code 5678. Nothing is requested when all are already granted. CheckSelfPermission and
        /// RequestPermissions are runtime-permission calls available from Android 6.0.
        /// </summary>
        private void RequestRequiredPermissions()
        {
            List<string> requiredPermissions = new List<string>()
            {
                Manifest.Permission.AccessCoarseLocation,
                Manifest.Permission.AccessFineLocation,
                Manifest.Permission.AccessNetworkState,
                Manifest.Permission.WriteExternalStorage,
                Manifest.Permission.Camera,
                Manifest.Permission.Vibrate,
                Manifest.Permission.Internet,
                Manifest.Permission.Bluetooth,
                Manifest.Permission.BluetoothAdmin,
            };

            List<string> permissionsForRequest = new List<string>();
            foreach (string permission in requiredPermissions)
            {
                if (CheckSelfPermission(permission) != Permission.Granted)
                {
                    permissionsForRequest.Add(permission);
                }
            }

            if (permissionsForRequest.Count > 0)
            {
                RequestPermissions(permissionsForRequest.ToArray(), 5678);
            }
        }

        public async override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {            
        }

        protected override void OnPause()
        {
            this.ViewModel.RfidReaderConnectionStatuChanged = null;

            if (SearchBar.Visibility == ViewStates.Visible)
            {
                this.ViewModel?.DisposeReaders(true, true);
            }

            base.OnPause();
        }

        #region protected override void OnViewModelSet()

        /// <summary>
        /// SetContentView must come first: every lazy control property below calls FindViewById,
        /// and before the layout is set they would yield null. Navigation items are created before
        /// DataBind so the drawer is bound with its full item list.
        /// </summary>
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.MainView);
            base.OnViewModelSet();           

            RequestRequiredPermissions();
            CreateNavigationItems();
            
            TxtSearch.SetOnEditorActionListener(this);
            
            TxtSearch.EditorAction += EditorAction;
            // The sync button and the view model's ShowSelectSyncMode hook both open the same
            // popup anchored on BtnSync, so a sync-mode prompt raised by the view model appears in
            // the same place as a user tap.
            BtnTransmitPower.Click += (s, e) => ShowAntennaSettings();
            this.ViewModel.ShowSelectSyncMode = () => ShowSelectSyncMode(this.BtnSync);

            BtnSync.Click += (s, e) => ShowSelectSyncMode(this.BtnSync);
            this.ViewModel.PropertyChanged += ViewModelPropertyChanged;

            // Battery changes from the battery plugin are passed to BatteryNotificationHelper for
            // as long as this subscription exists.
            var batteryService = this.GetService<IBattery>();
            batteryService.BatteryChanged += this.OnBatteryChanged;

            ToolbarHelper.SetupSearchBarBehaviour(BtnShowSearchBar, SearchBar, ViewModel, true);
            MainHelper.ResizeMenuButton(this.WindowManager, BtnSync);
            MainHelper.ResizeMenuButton(this.WindowManager, BtnAssets);
            MainHelper.ResizeMenuButton(this.WindowManager, BtnFindAssets);


            if (ViewModel != null)
            {
                ViewModel.UpdateTransmitPowerSettings();
            }

            // A missing asset configuration counts as no support for either reader type, so no
            // automatic reader connection is tried.
            bool isBeaconReader = AssetContext.Instance.AssetConfiguration?.BeaconDevicesSupport ?? false;
            bool isRfidReader = AssetContext.Instance.AssetConfiguration?.RfidSupport ?? false;

            // Automatic connection is tried only for RFID-only setups. When it returns false and
            // Bluetooth is on, the device picker opens so the user can choose a reader; with
            // Bluetooth off nothing is shown.
            if (isRfidReader && !isBeaconReader && !TryToConnectToLatestDevice())
            {
                var btAdapter = BluetoothAdapter.DefaultAdapter;
                if (btAdapter != null && btAdapter.IsEnabled)
                {
                    ShowDeviceListDialog();
                }
            }

            //track to Google Analytic
            this.ViewModel.GoogleAnalyticsTracker.TrackUserSignIn(
                DrabeLix.Client.AppServiceInfo.Instance.User.Customer, DrabeLix.Client.AppServiceInfo.Instance.User.ID, DrabeLix.Client.AppServiceInfo.Instance.User.Login);

            this.ViewModel.DataBind();
        }

        #endregion protected override void OnViewModelSet()

        #region ViewModelPropertyChanged

        /// <summary>
        /// Gone removes the button from the layout rather than just hiding it, so the toolbar
        /// closes up while no reader is connected.
        /// </summary>
        private void ChangeTransmitPowerButtonState(bool connected)
        {
            this.BtnTransmitPower.Visibility = connected ? ViewStates.Visible : ViewStates.Gone;
        }

        private void OnBatteryChanged(BatteryChangedEventArgs batteryChangedEventArgs)
        {
            BatteryNotificationHelper.ProccessBatteryLevel(batteryChangedEventArgs, this);
        }

        private void ShowAntennaSettings()
        {
            Intent intent = new Intent(BaseContext, typeof(AntennaSettingsView));
            StartActivity(intent);
        }

        /// <summary>
        /// Only TransmitPower changes are handled: the button icon is switched to the image
        /// UIHelper maps for the new power value.
        /// </summary>
        private void ViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.TransmitPower) && BtnTransmitPower != null)
            {
                this.BtnTransmitPower.SetImageResource(UIHelper.GetTransmitPowerImage(this.ViewModel.TransmitPower));
            }
        }

        #endregion ViewModelPropertyChanged       

        #region TryToEnableBluetooth

        /// <summary>
        /// Runs only where DeviceHelper allows the beacon reader. If the adapter is missing or off,
        /// the system enable prompt is started with request code 2 and the flag is cleared so it is
        /// not shown again by OnResume. Otherwise the beacon reader connects with a null argument.
        /// </summary>
        private async Task TryToEnableBluetoothAndBeaconReader()
        {
            if (DeviceHelper.CanUseBeaconReader)
            {
                BluetoothManager manager = (BluetoothManager)this.GetSystemService(Context.BluetoothService);
                BluetoothAdapter adapter = manager.Adapter;

                if (adapter == null || !adapter.IsEnabled)
                {
                    var enableBtIntent = new Android.Content.Intent(BluetoothAdapter.ActionRequestEnable);
                    this.StartActivityForResult(enableBtIntent, 2);
                    this.showDialogToEnableBluetooth = false;
                }
                else
                {
                    await BeaconReaderFactory.Instance.Connect(null);
                }
            }
        }

        #endregion TryToEnableBluetooth

        #region ShowDeviceListDialog

        /// <summary>
        /// Records the analytics event, then opens SelectDeviceActivity for a result with request
        /// code 2, the same code used for the Bluetooth-enable prompt.
        /// </summary>
        private void ShowDeviceListDialog()
        {
            this.ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.ConnectToReader);
            var deviceActivity = new Intent(this, typeof(SelectDeviceActivity));
            StartActivityForResult(deviceActivity, 2);
        }

        #endregion ShowDeviceListDialog

        /// <summary>
        /// Items appear in the drawer in the order they are added. Each item has a title, an action
        /// and a visibility predicate. "My Assets", "Find Assets" and "Asset Replacement" are also
        /// gated on their global flag at creation time, so they are left out entirely when the flag
        /// is false then, even if their predicate would later return true.
        /// </summary>
        private void CreateNavigationItems()
        {
            ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("Home", () =>
            {
                ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.Home);
            },
            () =>
            {
                return true;
            }, false));

            ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("Synchronize", () =>
            {
                ShowSelectSyncMode(BtnSync);
            },
            () =>
            {
                return MainViewModel.SyncVisibleGlobal;
            }, false));

            if (MainViewModel.OfflineLocationsVisibleGlobal)
                ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("My Assets", () =>
                {
                    ViewModel.DoOfflineLocationsCommand(false, true);
                },
                () =>
                {
                    return MainViewModel.OfflineLocationsVisibleGlobal;
                }, false));
            if (MainViewModel.FindAssetsVisibleGlobal)
                ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("Find Assets", () =>
                {
                    ViewModel.DoOfflineFindAssetsCommand(false, true);
                },
                () =>
                {
                    return MainViewModel.FindAssetsVisibleGlobal;
                }, false));

            if (MainViewModel.CanReplaceGlobal)
                ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("Asset Replacement", () =>
                {
                    ViewModel.DoReplaceCommand(false, true);
                },
                () =>
                {
                    return MainViewModel.CanReplaceGlobal;
                }, false));

            ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("Spot Inventory", () =>
            {
                ViewModel.DoInventoryCommand(false, true);
            },
            () =>
            {
                return true;
            }, false));

            //Devider
            this.ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel(string.Empty, () => { }, () => false, false));

            ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("Resume", () =>
            {
                ViewModel.DoResumeCommand();
            },
            () =>
            {
                // Evaluated by the drawer rather than fixed here, so "Resume" follows the view
                // model's current CanResume value.
                return ViewModel.CanResume;
            }, false));

            //Devider
            this.ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel(string.Empty, () => { }, () => false, false));

            ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("Diagnostic Info", () =>
            {
                ViewModel.DoDiagnosticCommand(false, true);
            },
            () =>
            {
                return true;
            }, false));

            ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("Device Settings", ShowSettingsForm, () => true, false));

            // "Connect to Reader" needs a Bluetooth adapter and RFID support; through RfidSupport,
            // a missing configuration still counts as supported.
            ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("Connect to Reader", ShowDeviceListDialog, () => BluetoothAdapter.DefaultAdapter != null && this.RfidSupport, false));

            //Devider
            this.ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel(string.Empty, () => { }, () => false, false));

            ViewModel.LeftDrawerItems.Add(new LeftDrawerViewModel("Log Out", Exit, () => true, false));
        }

        /// <summary>
        /// A null configuration is treated as RFID-capable. This differs from OnViewModelSet, where
        /// a null configuration means no RFID support.
        /// </summary>
        private bool RfidSupport => AssetContext.Instance.AssetConfiguration == null || AssetContext.Instance.AssetConfiguration.RfidSupport;

        /// <summary>
        /// Exit button click
        /// </summary>
        private void Exit()
        {
            ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.LogOut);

            // Both choices log an analytics event. Only "Yes" sets SplashScreenActivity.Exit and
            // navigates to the terms-and-conditions view model, which is then closed immediately
            // through the navigation callback.
            ViewModel.ShowDialog(
                "Are you sure you want to log out?",
                  () =>
                  {
                      ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.No);
                  },
                  "No",
                  () =>
                  {
                      ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.Yes);
                      SplashScreenActivity.Exit = true;
                      ViewModelNavigator.Instance.NavigateToViewModel(this, typeof(TermsAndConditionsViewModel), (vm) => ((MvxViewModel)vm).DoClose((false)));
                  },
                  "Yes");
        }

        /// <summary>
        /// Each of the four menu items is shown only if its sync mode is a key in the dictionary
        /// returned by the view model. When OfflineUploadAndDownload is absent, the on-demand item
        /// is retitled. For example, if only OfflineUploadOnly is available, a single item titled
        /// "Sync now" is shown. The clicked item's displayed title is passed to DoSynchronize
        /// together with its mode.
        /// </summary>
        private void ShowSelectSyncMode(android.Views.View view)
        {
            this.ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.SelectSyncMode);
            var syncModes = this.ViewModel.GetAvaliableSyncModes(out var initialMode);
            android.Widget.PopupMenu popup = new android.Widget.PopupMenu(this, view);
            popup.MenuInflater.Inflate(Resource.Menu.SyncModeList, popup.Menu);
            popup.Menu.FindItem(Resource.Id.syncOnron).SetVisible(syncModes.ContainsKey(DrabeLix.Common.Entities.Synchronization.SyncMode.OnlineDownloadOnly));
            popup.Menu.FindItem(Resource.Id.syncScheduled).SetVisible(syncModes.ContainsKey(DrabeLix.Common.Entities.Synchronization.SyncMode.OfflineUploadAndDownload));
            popup.Menu.FindItem(Resource.Id.syncOnDemand).SetVisible(syncModes.ContainsKey(DrabeLix.Common.Entities.Synchronization.SyncMode.OfflineUploadOnly));
            popup.Menu.FindItem(Resource.Id.syncCancel).SetVisible(syncModes.ContainsKey(DrabeLix.Common.Entities.Synchronization.SyncMode.OfflineUseMode));

            if (!syncModes.ContainsKey(DrabeLix.Common.Entities.Synchronization.SyncMode.OfflineUploadAndDownload))
            {
                popup.Menu.FindItem(Resource.Id.syncOnDemand).SetTitle("Sync now");
            }

            popup.MenuItemClick += (s, e) =>
            {
                // The title is read at click time, so a retitled item passes its new text rather
                // than the menu resource's title.
                var menuItemText = e.Item.TitleFormatted.ToString();
                if (e.Item.ItemId == Resource.Id.syncOnron)
                {
                    this.ViewModel.DoSynchronize(DrabeLix.Common.Entities.Synchronization.SyncMode.OnlineDownloadOnly, menuItemText);
                }
                else if (e.Item.ItemId == Resource.Id.syncScheduled)
                {
                    this.ViewModel.DoSynchronize(DrabeLix.Common.Entities.Synchronization.SyncMode.OfflineUploadAndDownload, menuItemText);
                }
                else if (e.Item.ItemId == Resource.Id.syncOnDemand)
                {
                    this.ViewModel.DoSynchronize(DrabeLix.Common.Entities.Synchronization.SyncMode.OfflineUploadOnly, menuItemText);
                }
                else if (e.Item.ItemId == Resource.Id.syncCancel)
                {
                    this.ViewModel.DoSynchronize(DrabeLix.Common.Entities.Synchronization.SyncMode.OfflineUseMode, menuItemText);
                }
            };

            popup.Show();
        }

        /// <summary>
        /// The IME Search action hides the keyboard and searches with the current text. Any other
        /// action is passed to OnEditorAction, whose true result marks the event handled.
        /// </summary>
        private void EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Search)
            {
                this.HideKeyboard(TxtSearch);
                this.ViewModel.DoSearchCommand(false, TxtSearch.Text);
            }
            else
            {
                e.Handled = this.OnEditorAction(TxtSearch, e.ActionId, e.Event);
            }
        }

        /// <summary>
        /// Blocks the calling thread until the UI thread has written the value, so a reader
        /// callback on a background thread can call it synchronously. Called on the UI thread,
        /// RunOnUiThread runs the action immediately and WaitOne returns at once. The returned
        /// value is whatever AssignUpcEpcToSearchField produces, which is false.
        /// </summary>
        private bool TryAssignUpcToSearchField(string value)
        {
            bool result = false;
            using (ManualResetEvent resetEvent = new ManualResetEvent(false))
            {
                this.RunOnUiThread(() =>
                    {
                        result = AssignUpcEpcToSearchField(value);
                        resetEvent.Set();
                    }
                    );
                resetEvent.WaitOne();
            }

            return result;
        }

        private bool AssignUpcEpcToSearchField(string value)
        {
            // The lock uses the static locker, so concurrent assignments from any MainView
            // instance are applied one at a time.
            lock (locker)
            {
                this.TxtSearch.Text = value;
                return false;
            }
        }
    }
}
