/*
 * Provides the shared Android activity base for the app's MvvmCross views. It links each view
 * model back to its activity, turns a rightward horizontal fling into back navigation, and tracks
 * user inactivity to force a re-login. OnResume registers broadcast receivers for the login action
 * and for Bluetooth adapter state changes, and subscribes to reader connection changes; OnPause
 * and OnStop undo that work. The receiver passes Bluetooth state to the BluetoothStateChanged
 * delegate and finishes the activity when the login broadcast arrives. Instance state is saved,
 * restored and removed through the view model at fixed lifecycle points.
 */
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Interfaces.Views;
using Cirrious.MvvmCross.Binding.Droid.Views;
using System;
using System.Threading.Tasks;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Core.Devices;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Utils;
using DrabeLix.Plugins.Camera.Droid;

namespace DrabeLix.Droid.Views
{
    /// <summary>
    /// Implements the gesture listener itself, so one GestureDetector built with this instance
    /// receives the touches forwarded from OnTouchEvent; only OnFling acts, and the other callbacks
    /// return fixed values.
    /// </summary>
    public abstract class BaseView<TViewModel> : MvxBindingActivityView<TViewModel>, GestureDetector.IOnGestureListener, IGestureDetectorView, IActivity, IBaseView<TViewModel>, ICameraView
        where TViewModel : BaseViewModel
    {
        /// <summary>
        /// Used both to send and to receive the forced return to login; every view that registered
        /// this action finishes itself when it arrives.
        /// </summary>
        private const string LogInActionFilter = "action.NavigateToLogInPage";
        /// <summary>
        /// A fling counts as a back swipe only when it covers more than 300 pixels horizontally at
        /// more than 100 pixels per second, e.g. a 350 px rightward drag at 500 px/s qualifies,
        /// while a 250 px drag does not.
        /// </summary>
        private const int SwipeThreshold = 300;
        private const int SwipeVelocityThreshold = 100;

        private static readonly ILog Log = LogManager.GetLogger(typeof(BaseView<TViewModel>));

        /// <summary>
        /// Created once in OnCreate and reused for every register and unregister cycle in OnResume
        /// and OnStop.
        /// </summary>
        private CustomBroadcastReceiver receiver;
        private GestureDetector gestureDetector;

        /// <summary>
        /// Lets code outside the activity receive activity results; OnActivityResult forwards to it
        /// and does nothing when it is unset.
        /// </summary>
        public Action<int, Result, Intent> OnActivityResultHandler { get; set; }

        /// <summary>
        /// Set in OnCreate to DeviceHelper.ChangeBeaconReaderStatus and cleared in OnDestroy; the
        /// receiver callback awaits it whenever a Bluetooth adapter state broadcast arrives.
        /// </summary>
        public Func<State, Task> BluetoothStateChanged { get; set; }

        public GestureDetector GestureDetector
        {
            get { return gestureDetector; }
        }

        public virtual bool ShouldBackToRootOnBackAction
        {
            get { return false; }
        }

        public virtual bool BackOnSwipe
        {
            get { return true; }
        }

        Type IActivity.ViewModelType
        {
            get { return ViewModelType; }
        }

        /// <summary>
        /// Returns false in every path, so the fling is not reported as consumed even when it
        /// triggers DoBack. It acts only when the motion is mostly horizontal, rightward and past
        /// both thresholds; e.g. diffX 400, diffY 50 and velocityX 800 calls DoBack, while diffX
        /// -400 does nothing.
        /// </summary>
        public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            var result = false;
            // Exceptions from reading the events or from DoBack are swallowed, and the method
            // still returns false.
            try
            {
                float diffY = e2.GetY() - e1.GetY();
                float diffX = e2.GetX() - e1.GetX();
                if (Math.Abs(diffX) > Math.Abs(diffY))
                {
                    if (Math.Abs(diffX) > SwipeThreshold && Math.Abs(velocityX) > SwipeVelocityThreshold && diffX > 0)
                    {
                        // swipes starting at the very left edge are left to the drawer
                        if (e1.GetX() < 100f)
                            return result;

                        DoBack(true);
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Returning true here is what makes the GestureDetector keep delivering the rest of the
        /// gesture, including OnFling.
        /// </summary>
        public bool OnDown(MotionEvent e)
        {
            return true;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return true;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return true;
        }

        /// <summary>
        /// Feeds every touch to the gesture detector for swipe-back detection and then lets the
        /// base activity handle it; the detector's result is ignored and its exceptions are
        /// swallowed.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            try
            {
                gestureDetector.OnTouchEvent(e);
            }
            catch
            {
            }
            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// Replaces the detector with a new one bound to this activity, just as OnCreate does.
        /// </summary>
        public void Init()
        {
            gestureDetector = new GestureDetector(this);
        }

        BaseViewModel IActivity.GetViewModel()
        {
            return ViewModel;
        }

        void IActivity.DoBack(bool animated)
        {
            DoBack(animated);
        }

        void IActivity.RunOnUIThread(Action handler)
        {
            RunOnUiThread(handler);
        }

        /// <summary>
        /// Runs on the UI thread. When the sled is not connected or the level reading is negative,
        /// it reports an error through the view model and shows no dialog. Otherwise a
        /// ProgressDialog gets the battery layout, with the level as a percentage and an icon from
        /// GetBatteryLevelImage; e.g. level 73 shows "73%" with battery_high.
        /// </summary>
        public void ShowSledBatteryStatusDialog()
        {
            RunOnUiThread(() =>
            {
                if (!ViewModel.SledIsConnected)
                {
                    ViewModel.ReportError("Sled does not connected");
                    return;
                }

                int level = ViewModel.GetSledBatteryLevel();
                if (level < 0)
                {
                    ViewModel.ReportError("Unable to get battery level for sled");
                    return;
                }

                // Failures while building or filling the dialog are logged and not rethrown.
                try
                {
                    Dialog dialog = new ProgressDialog(this);
                    dialog.Show();
                    dialog.SetCancelable(true);
                    dialog.SetContentView(Resource.Layout.sled_battery_status_dialog);
                    dialog.FindViewById<TextView>(Resource.Id.txtSledBatteryLevel).Text = string.Format("{0}%", level);
                    dialog.FindViewById<ImageView>(Resource.Id.imgSledBatteryLevel).SetImageResource(GetBatteryLevelImage(level));
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("{0} : {1}", "Unable to show Sled Batery Status dialog", ex.Message), ex);
                }
            });
        }

        /// <summary>
        /// Records the menu click with the analytics tracker before opening device settings on the
        /// UI thread.
        /// </summary>
        public void ShowSettingsForm()
        {
            ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.DeviceSettings);
            RunOnUiThread(() =>
            {
                var intent = new Intent(BaseContext, typeof(DeviceSettingsView));
                StartActivity(intent);
            });
        }

        /// <summary>
        /// Disposes the beacon reader first if reading had started, then performs the normal back
        /// navigation.
        /// </summary>
        public override void OnBackPressed()
        {
            if (ViewModel.BeaconsReadingStarted)
                ViewModel.DisposeBeaconReader();

            base.OnBackPressed();
        }

        /// <summary>
        /// The touch is always dispatched first. If the inactivity timeout has passed,
        /// CheckLoginTimeout starts the re-login and the event is reported as unhandled. Every
        /// touch also refreshes the last-activity time.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            var handled = base.DispatchTouchEvent(ev);
            if (CheckLoginTimeout())
                handled = false;

            return handled;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        /// <summary>
        /// Only the preferences item is handled, yet every selection is reported as consumed.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menu_preferences)
            {
                var intent = new Intent(BaseContext, typeof(PreferencesView));
                StartActivity(intent);
            }
            return true;
        }

        /// <summary>
        /// Only logs the warning; nothing is freed and nothing is shown to the user.
        /// </summary>
        public override void OnLowMemory()
        {
            var message = "VAT 2Go has received 'Low Memory' warning and might be closed. Please close other applications and reopen VAT 2Go.";
            Log.Debug(message);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResultHandler?.Invoke(requestCode, resultCode, data);
        }

        /// <summary>
        /// Called once MvvmCross has attached the view model. Saved state is loaded and applied
        /// first. Then the view model receives a reference to this activity and the callbacks for
        /// the sled battery dialog and the settings screen, and the swipe panel is wired.
        /// </summary>
        protected override void OnViewModelSet()
        {
            if (ViewModel.IsSupportInstanceState && ViewModel.IsRestoreInstanceState)
            {
                ViewModel.LoadInstanceState();
                ViewModel.RestoreInstanceState();
            }

            ViewModel.View = this;
            ViewModel.ShowSledBatteryStatusDialog = ShowSledBatteryStatusDialog;
            ViewModel.ShowSettingsForm = ShowSettingsForm;

            UIHelper.SetSwipePanelButtonBehaviour(this, ViewModel);
        }

        /// <summary>
        /// Closing goes through the view model; subclasses override this to change what back
        /// navigation does.
        /// </summary>
        protected virtual void DoBack(bool animated)
        {
            ViewModel.DoClose(animated);
        }

        /// <summary>
        /// The receiver and Bluetooth handler exist before any lifecycle callback can use them.
        /// RequestWindowFeature has to come before content is set, so it precedes base.OnCreate.
        /// The drawer and navigator registration use ViewModel, so they follow the base call.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            receiver = new CustomBroadcastReceiver(ReceiverCallback);
            BluetoothStateChanged = DeviceHelper.ChangeBeaconReaderStatus;

            RequestWindowFeature(WindowFeatures.NoTitle);
            base.OnCreate(bundle);

            gestureDetector = new GestureDetector(this);
            UIHelper.SetBackground(this);

            LeftDrawerHelper.CreateNavigationItems(ViewModel, this);
            ViewModelNavigator.Instance.ViewModelCreated(ViewModel);
        }

        /// <summary>
        /// Registers both broadcasts and checks the inactivity timeout, which can start a re-login
        /// as soon as the view returns. It then hooks reader connection changes: on connect it
        /// starts battery watching, and in every case it notifies the view model. The hook is a
        /// single property on the ReaderFactory instance, so the resumed view takes it over and
        /// OnPause clears it.
        /// </summary>
        protected override void OnResume()
        {
            BackgroundCollector.OnViewResume(GetType());
            RegisterBroadcastReceiver(LogInActionFilter);
            RegisterBroadcastReceiver("android.bluetooth.adapter.action.STATE_CHANGED");
            CheckLoginTimeout();

            ViewModelNavigator.Instance.ViewOpened(this);

            ReaderFactory.Instance.OnConnectionStatusChanged = () =>
            {
                if (ReaderFactory.Instance.IsConnected)
                    SledBatteryWatcher.Instance.StartWatchingOnBattery();

                ViewModel.OnCyneniaConnectionStatusChanged();
            };

            base.OnResume();
        }

        /// <summary>
        /// State is saved right after resuming, and a child view is restored only when the view
        /// model asks for it.
        /// </summary>
        protected override void OnPostResume()
        {
            base.OnPostResume();

            if (ViewModel.IsSupportInstanceState)
                ViewModel.SaveInstanceState();

            if (ViewModel.IsSupportInstanceState && ViewModel.IsRestoreChildInstanceView)
                ViewModel.RestoreChildView();
        }

        protected override void OnStart()
        {
            base.OnStart();
            ViewModel.GoogleAnalyticsTracker.ViewStart(this, null);
        }

        /// <summary>
        /// Clears the reader connection hook, so a paused view no longer reacts to connection
        /// changes.
        /// </summary>
        protected override void OnPause()
        {
            ReaderFactory.Instance.OnConnectionStatusChanged = null;
            BackgroundCollector.OnViewPause(GetType());
            base.OnPause();
        }

        /// <summary>
        /// Unregistering pairs with the registration in OnResume; state is saved after the base
        /// stop, and the analytics view is closed last.
        /// </summary>
        protected override void OnStop()
        {
            BackgroundCollector.OnViewStop(GetType());
            UnregisterBroadcastReceiver();
            base.OnStop();

            if (ViewModel.IsSupportInstanceState)
                ViewModel.SaveInstanceState();

            ViewModel.GoogleAnalyticsTracker.ViewStop(this);
        }

        /// <summary>
        /// Drops the Bluetooth handler, deletes saved instance state and releases view model
        /// resources before the base teardown.
        /// </summary>
        protected override void OnDestroy()
        {
            BluetoothStateChanged = null;

            if (ViewModel.IsSupportInstanceState)
                ViewModel.RemoveInstanceState();

            ViewModel?.ReleaseResources();
            base.OnDestroy();
        }

        /// <summary>
        /// Both overloads ask the input method manager to hide the keyboard for a window token,
        /// using the NotAlways flag.
        /// </summary>
        protected void HideKeyboard(EditText editText)
        {
            var inputManager = (InputMethodManager)GetSystemService(InputMethodService);
            inputManager.HideSoftInputFromWindow(editText.WindowToken, HideSoftInputFlags.NotAlways);
        }

        protected void HideKeyboard(IBinder binder)
        {
            var inputManager = (InputMethodManager)GetSystemService(InputMethodService);
            inputManager.HideSoftInputFromWindow(binder, HideSoftInputFlags.NotAlways);
        }

        /// <summary>
        /// Toggles the soft keyboard with the Forced flag, so if the keyboard is already showing
        /// this hides it.
        /// </summary>
        protected void ShowKeyboard()
        {
            var inputManager = (InputMethodManager)GetSystemService(InputMethodService);
            inputManager.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Views excluded by CanUseLogout never register, and UnregisterBroadcastReceiver skips
        /// them the same way.
        /// </summary>
        private void RegisterBroadcastReceiver(string filter)
        {
            if (CanUseLogout())
            {
                var intentFilter = new IntentFilter();
                intentFilter.AddAction(filter);
                RegisterReceiver(receiver, intentFilter);
            }
        }

        /// <summary>
        /// Unregistering a receiver that is not registered throws; that exception is logged and
        /// ignored.
        /// </summary>
        private void UnregisterBroadcastReceiver()
        {
            if (CanUseLogout())
            {
                try
                {
                    if (receiver != null)
                        UnregisterReceiver(receiver);
                }
                catch (Exception ex)
                {
                    Log.Error("Unable to unregister receiver.", ex);
                }
            }
        }

        private void SendBroadcastMessage(string filter)
        {
            var intent = new Intent();
            intent.SetAction(filter);
            SendBroadcast(intent);
        }

        /// <summary>
        /// A Bluetooth adapter broadcast is decoded to a State, with -1 when the extra is missing,
        /// and passed to the handler. The handler is copied to a local first, so clearing it in
        /// OnDestroy cannot null it between the check and the call. The login action finishes this
        /// activity.
        /// </summary>
        private async Task ReceiverCallback(Context context, Intent intent)
        {
            if (intent.Action.Equals("android.bluetooth.adapter.action.STATE_CHANGED"))
            {
                var state = (State)intent.GetIntExtra("android.bluetooth.adapter.extra.STATE", -1);
                var handler = BluetoothStateChanged;
                if (handler != null)
                    await handler(state);
            }

            if (intent.Action == LogInActionFilter)
                Finish();
        }

        /// <summary>
        /// The first call ever counts as activity at that moment, so a fresh start cannot time out.
        /// For views that allow logout, the gap since the last activity is compared to the
        /// configured timeout in minutes; e.g. a timeout of 15 with the last touch 20 minutes ago
        /// calls Relogin. The timestamp is refreshed on every call, even for excluded views.
        /// </summary>
        private bool CheckLoginTimeout()
        {
            var timedOut = false;

            if (UIHelper.LastActivityTime == default(DateTime))
                UIHelper.LastActivityTime = DateTime.Now;

            if (CanUseLogout())
            {
                if ((DateTime.Now - UIHelper.LastActivityTime).TotalMinutes > AppServiceInfo.Instance.GetLoginTimeout())
                {
                    Relogin();
                    timedOut = true;
                }
            }

            UIHelper.LastActivityTime = DateTime.Now;
            return timedOut;
        }

        /// <summary>
        /// Does nothing while beacon reading runs. Otherwise it broadcasts the login action, so
        /// registered views finish, and then logs out.
        /// </summary>
        private void Relogin()
        {
            if (!ViewModel.BeaconsReadingStarted)
            {
                SendBroadcastMessage(LogInActionFilter);
                ViewModel.Logout();
            }
        }

        /// <summary>
        /// The authentication, offline inventory, edit, association and terms screens are exempt
        /// from the timeout re-login and from registering either broadcast receiver.
        /// </summary>
        private bool CanUseLogout()
        {
            var type = GetType();
            return type != typeof(Authentication)
                && type != typeof(OfflineInventoryView)
                && type != typeof(AssetEditView)
                && type != typeof(AssociationEditView)
                && type != typeof(AssociationSimpleView)
                && type != typeof(TermsAndConditions);
        }

        /// <summary>
        /// Maps a percentage to one of five icons by lower bound: above 80 full, above 60 high,
        /// above 40 medium, above 20 low, otherwise empty; e.g. exactly 80 gives battery_high and 0
        /// gives battery_empty.
        /// </summary>
        private int GetBatteryLevelImage(int level)
        {
            if (level > 80)
                return Resource.Drawable.battery_full;
            if (level > 60)
                return Resource.Drawable.battery_high;
            if (level > 40)
                return Resource.Drawable.battery_medium;
            if (level > 20)
                return Resource.Drawable.battery_low;

            return Resource.Drawable.battery_empty;
        }
    }
}
