// Stand-in for Mono.Android's Android.App: the application, activities and their life cycle (an
// activity stack run on the main looper), services, dialogs (shown on the console) and
// notifications (printed).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public bool FinishOnTaskLaunch { get; set; }
        public bool ExcludeFromRecents { get; set; }
        public string TaskAffinity { get; set; }
        public string ParentActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool Debuggable { get; set; }
        public bool LargeHeap { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public class Application : ContextWrapper
    {
        private static Context context;

        public Application()
        {
        }

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        /// <summary>The app's global context; the host sets it at start.</summary>
        public static Context Context
        {
            get => context ??= new Application();
            set => context = value;
        }

        public static System.Threading.SynchronizationContext SynchronizationContext { get; } = new MainThreadSynchronizationContext();

        public virtual void OnCreate()
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public virtual void OnTerminate()
        {
        }

        private sealed class MainThreadSynchronizationContext : System.Threading.SynchronizationContext
        {
            public override void Post(System.Threading.SendOrPostCallback d, object state)
                => new Handler(Looper.MainLooper).Post(() => d(state));

            public override void Send(System.Threading.SendOrPostCallback d, object state)
                => Looper.MainLooper.Invoke(() => d(state));
        }
    }

    /// <summary>
    /// Does the system's part for activities: the stack, starts and finishes, results, in
    /// Android's order, on the main looper.
    /// </summary>
    public static class ActivityThread
    {
        private static readonly List<Activity> Stack = new List<Activity>();

        /// <summary>Raised on the main thread after an activity is resumed (is on top).</summary>
        public static event Action<Activity> ActivityResumed;

        /// <summary>Raised when the last activity has finished.</summary>
        public static event Action AllFinished;

        public static Activity TopActivity
        {
            get
            {
                lock (Stack)
                {
                    return Stack.LastOrDefault();
                }
            }
        }

        public static List<Activity> Activities
        {
            get
            {
                lock (Stack)
                {
                    return Stack.ToList();
                }
            }
        }

        private static void OnMain(Action action) => new Handler(Looper.MainLooper).Post(action);

        internal static void Start(Intent intent, Activity caller, int requestCode)
        {
            OnMain(() => Launch(intent, caller, requestCode));
        }

        private static void Launch(Intent intent, Activity caller, int requestCode)
        {
            if (intent.Component == null)
            {
                if (!DeviceApps.Handle(intent, caller, requestCode))
                {
                    Android.Util.Log.Warn("ActivityManager", "No activity found to handle intent " + intent.Action);
                }

                return;
            }

            if (typeof(Service).IsAssignableFrom(intent.Component))
            {
                throw new InvalidOperationException("Not an activity: " + intent.Component);
            }

            // CLEAR_TASK finishes the whole stack; CLEAR_TOP finishes the named activity's last
            // instance and everything above it (the new one takes its place).
            var stack = Activities;
            var clearFrom = (intent.Flags & ActivityFlags.ClearTask) != 0
                ? 0
                : (intent.Flags & ActivityFlags.ClearTop) != 0 ? stack.FindLastIndex(a => a.GetType() == intent.Component) : -1;
            if (clearFrom >= 0)
            {
                foreach (var old in stack.Skip(clearFrom))
                {
                    old.Finish();
                }
            }

            var top = TopActivity;
            var activity = (Activity)Activator.CreateInstance(intent.Component, true);
            activity.Attach(intent, caller, requestCode);
            top?.PerformPause();
            lock (Stack)
            {
                Stack.Add(activity);
            }

            Android.Util.Log.Info("ActivityManager", "Displayed " + intent.Component.FullName);
            activity.PerformCreate();
            if (!activity.IsFinishing)
            {
                activity.PerformStart();
                activity.PerformResume();
                ActivityResumed?.Invoke(activity);
            }

            if (top != null && !top.IsFinishing)
            {
                top.PerformStop();
                if (top.NoHistory || (top.Intent?.Flags & ActivityFlags.NoHistory) != 0)
                {
                    top.Finish();
                }
            }
        }

        internal static void Finish(Activity activity)
        {
            OnMain(() =>
            {
                bool wasTop;
                lock (Stack)
                {
                    if (!Stack.Contains(activity))
                    {
                        return;
                    }

                    wasTop = Stack.Last() == activity;
                    Stack.Remove(activity);
                }

                if (wasTop && activity.IsResumed)
                {
                    activity.PerformPause();
                }

                if (activity.ResultTo != null && activity.RequestCode >= 0)
                {
                    activity.ResultTo.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                }

                var next = TopActivity;
                if (wasTop && next != null && !next.IsFinishing)
                {
                    next.PerformRestart();
                    ActivityResumed?.Invoke(next);
                }

                activity.PerformStop();
                activity.PerformDestroy();
                if (next == null)
                {
                    AllFinished?.Invoke();
                }
            });
        }

        /// <summary>Delivers a result to an activity (as a device app that was started for result).</summary>
        public static void DeliverResult(Activity caller, int requestCode, Result resultCode, Intent data)
        {
            OnMain(() => caller.PerformActivityResult(requestCode, resultCode, data));
        }
    }

    /// <summary>
    /// The device's own apps answering implicit intents started for a result (camera, scanner, ...).
    /// A handler returns true when it takes the intent.
    /// </summary>
    public static class DeviceApps
    {
        private static readonly List<Func<Intent, Activity, int, bool>> Handlers = new List<Func<Intent, Activity, int, bool>>();

        public static void Register(Func<Intent, Activity, int, bool> handler)
        {
            lock (Handlers)
            {
                Handlers.Add(handler);
            }
        }

        internal static bool Handle(Intent intent, Activity caller, int requestCode)
        {
            List<Func<Intent, Activity, int, bool>> handlers;
            lock (Handlers)
            {
                handlers = Handlers.ToList();
            }

            handlers.Add(DeviceCamera.Handle);
            return handlers.Any(h => h(intent, caller, requestCode));
        }
    }

    public partial class Activity : ContextThemeWrapper
    {
        private Window window;
        private bool finishing;

        public Activity()
        {
        }

        public Activity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Intent Intent { get; set; }

        public string Title { get; set; }

        public bool IsFinishing => finishing;

        public bool IsTaskRoot => ActivityThread.Activities.FirstOrDefault() == this;

        /// <summary>The name of the layout last set with SetContentView(id).</summary>
        public string ContentLayoutName { get; private set; }

        public bool IsDestroyed { get; private set; }

        internal bool IsResumed { get; private set; }

        internal Activity ResultTo { get; private set; }

        internal int RequestCode { get; private set; } = -1;

        internal Result ResultCode { get; private set; } = Result.Canceled;

        internal Intent ResultData { get; private set; }

        public Application Application => Application.Context as Application;

        public Window Window => window ??= new Window(this);

        public IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);

        public View CurrentFocus => null;

        public MenuInflater MenuInflater => new MenuInflater();

        public override LayoutInflater LayoutInflater => LayoutInflater.From(this);

        internal void Attach(Intent intent, Activity caller, int requestCode)
        {
            AttachBaseContext(Application.Context);
            Intent = intent;
            ResultTo = caller;
            RequestCode = requestCode;
            Android.Content.Res.ResourceTable.AppAssembly ??= GetType().Assembly;
            Title = GetType().GetCustomAttributes(typeof(ActivityAttribute), true).OfType<ActivityAttribute>().FirstOrDefault()?.Label;
        }

        internal void PerformCreate() => OnCreate(null);

        internal void PerformStart() => OnStart();

        internal void PerformResume()
        {
            IsResumed = true;
            OnResume();
            OnPostResume();
        }

        internal void PerformRestart()
        {
            stopped = false;
            OnRestart();
            PerformStart();
            PerformResume();
        }

        internal void PerformPause()
        {
            IsResumed = false;
            OnPause();
        }

        internal bool NoHistory => GetType().GetCustomAttributes(typeof(ActivityAttribute), true).OfType<ActivityAttribute>().Any(a => a.NoHistory);

        private bool stopped;

        internal void PerformStop()
        {
            if (!stopped)
            {
                stopped = true;
                OnStop();
            }
        }

        internal void PerformDestroy()
        {
            IsDestroyed = true;
            OnDestroy();
        }

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data)
            => OnActivityResult(requestCode, resultCode, data);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => false;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {
        }

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public virtual bool DispatchTouchEvent(MotionEvent ev) => OnTouchEvent(ev);

        public virtual bool OnKeyDown([Android.Runtime.GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                OnBackPressed();
                return true;
            }

            return false;
        }

        public virtual void OnLowMemory()
        {
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        public virtual void SetContentView(int layoutResId)
        {
            ContentLayoutName = Android.Content.Res.ResourceTable.Name("layout", layoutResId);
            SetContentView(LayoutInflater.Inflate(layoutResId, null));
        }

        public virtual void SetContentView(View view)
        {
            Window.SetContentView(view);
        }

        public View FindViewById(int id) => Window.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public override void StartActivity(Intent intent) => ActivityThread.Start(intent, this, -1);

        public void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.Start(intent, this, requestCode);

        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            if (finishing)
            {
                return;
            }

            finishing = true;
            ActivityThread.Finish(this);
        }

        public void FinishAffinity()
        {
            foreach (var activity in ActivityThread.Activities)
            {
                activity.Finish();
            }
        }

        public bool MoveTaskToBack(bool nonRoot) => true;

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(action);
            }
        }

        public void RunOnUiThread(Java.Lang.IRunnable runnable) => RunOnUiThread(runnable.Run);

        public void SetProgressBarIndeterminateVisibility(bool visible)
        {
        }

        public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);

        public void SetTitle(int titleId) => Title = GetString(titleId);

        public void InvalidateOptionsMenu()
        {
        }

        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var granted = permissions.Select(p => Permission.Granted).ToArray();
            new Handler(Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, granted));
        }

        public bool ShouldShowRequestPermissionRationale(string permission) => false;
    }

    public class Service : ContextWrapper
    {
        private static readonly Dictionary<Type, Service> Running = new Dictionary<Type, Service>();

        public virtual void OnCreate()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, [Android.Runtime.GeneratedEnum] StartCommandFlags flags, int startId)
            => StartCommandResult.Sticky;

        public virtual IBinder OnBind(Intent intent) => null;

        public virtual void OnDestroy()
        {
        }

        public void StopSelf() => StopService(new Intent(this, GetType()));

        public void StartForeground(int id, Notification notification)
        {
        }

        public void StopForeground(bool removeNotification)
        {
        }

        /// <summary>Creates the service if needed and starts it; an intent naming no service starts nothing.</summary>
        internal static ComponentName StartService(Context context, Intent intent)
        {
            if (intent.Component == null)
            {
                return null;
            }

            new Handler(Looper.MainLooper).Post(() =>
            {
                Service service;
                lock (Running)
                {
                    if (!Running.TryGetValue(intent.Component, out service))
                    {
                        service = (Service)Activator.CreateInstance(intent.Component, true);
                        Running[intent.Component] = service;
                        service.OnCreate();
                    }
                }

                service.OnStartCommand(intent, 0, 1);
            });
            return new ComponentName(context, intent.Component);
        }

        /// <summary>Creates the service if needed and hands its binder to the connection.</summary>
        internal static bool BindService(Context context, Intent intent, IServiceConnection connection)
        {
            if (intent.Component == null)
            {
                return false;
            }

            new Handler(Looper.MainLooper).Post(() =>
            {
                Service service;
                lock (Running)
                {
                    if (!Running.TryGetValue(intent.Component, out service))
                    {
                        service = (Service)Activator.CreateInstance(intent.Component, true);
                        Running[intent.Component] = service;
                        service.OnCreate();
                    }
                }

                connection.OnServiceConnected(new ComponentName(context, intent.Component), service.OnBind(intent));
            });
            return true;
        }

        internal static void UnbindService(IServiceConnection connection)
        {
        }

        internal static bool StopService(Intent intent)
        {
            Service service;
            lock (Running)
            {
                if (intent.Component == null || !Running.TryGetValue(intent.Component, out service))
                {
                    return false;
                }

                Running.Remove(intent.Component);
            }

            new Handler(Looper.MainLooper).Post(service.OnDestroy);
            return true;
        }
    }

    public enum StartCommandResult
    {
        NotSticky = 2,
        Sticky = 1,
        RedeliverIntent = 3
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2
    }

    /// <summary>A dialog: shown on the console; its buttons are views that can be clicked.</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private View content;

        public Dialog(Context context)
        {
            Context = context;
        }

        public Dialog(Context context, int theme)
            : this(context)
        {
        }

        /// <summary>The dialogs shown and not yet dismissed, newest last.</summary>
        public static IList<Dialog> Showing { get; } = new List<Dialog>();

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        public Window Window => window ??= new Window(Context);

        private Window window;

        public string Title { get; protected set; }

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        public event EventHandler ShowEvent;

        public void SetTitle(string title) => Title = title;

        public void SetTitle(int titleId) => Title = Context.GetString(titleId);

        public void SetCancelable(bool flag)
        {
        }

        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public void RequestWindowFeature(int featureId)
        {
        }

        public void SetContentView(int layoutResId) => SetContentView(LayoutInflater.From(Context).Inflate(layoutResId, null));

        public virtual void SetContentView(View view) => content = view;

        public virtual View FindViewById(int id) => content?.FindViewById(id) ?? Window.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public virtual bool DispatchTouchEvent(MotionEvent ev) => OnTouchEvent(ev);

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => DismissEvent += (s, e) => listener.OnDismiss(this);

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => CancelEvent += (s, e) => listener.OnCancel(this);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual string Describe() => Title;

        public virtual void Show()
        {
            if (IsShowing)
            {
                return;
            }

            if (!created)
            {
                created = true;
                OnCreate(null);
            }

            IsShowing = true;
            lock (Showing)
            {
                Showing.Add(this);
            }

            var description = Describe();
            Console.WriteLine("[dialog] " + (string.IsNullOrWhiteSpace(description) ? "(" + GetType().Name + ")" : description));
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        private bool created;

        public void Hide() => IsShowing = false;

        public virtual void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }

            IsShowing = false;
            lock (Showing)
            {
                Showing.Remove(this);
            }

            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        private readonly Dictionary<int, Android.Widget.Button> buttons = new Dictionary<int, Android.Widget.Button>();
        private View view;

        protected AlertDialog(Context context)
            : base(context)
        {
        }

        protected AlertDialog(Context context, bool cancelable, EventHandler cancelHandler)
            : base(context)
        {
            SetCancelable(cancelable);
            if (cancelHandler != null)
            {
                CancelEvent += cancelHandler;
            }
        }

        private Android.Widget.ListView listView;

        /// <summary>The list of its items (single choice: the checked item is the one picked).</summary>
        public Android.Widget.ListView ListView => listView ??= new Android.Widget.ListView(Context) { ChoiceMode = Android.Widget.ChoiceMode.Single };

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => AddButton((int)DialogButtonType.Positive, text, handler);

        public string Message { get; private set; }

        public string[] Items { get; private set; }

        public void SetMessage(string message) => Message = message;

        public void SetView(View view) => this.view = view;

        public override void SetContentView(View view)
        {
            this.view = view;
            base.SetContentView(view);
        }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => AddButton(whichButton, text, handler);

        public void SetIcon(int iconId)
        {
        }

        /// <summary>The button (Positive -1, Negative -2, Neutral -3); a click runs its handler and dismisses,
        /// unless a click listener set on it replaces that.</summary>
        public Android.Widget.Button GetButton(int whichButton) => buttons.TryGetValue(whichButton, out var button) ? button : null;

        /// <summary>Picks a list item, as a tap on it would.</summary>
        public void ClickItem(int which)
        {
            ListView.SetItemChecked(which, true);
            itemHandler?.Invoke(this, new DialogClickEventArgs(which));
            if (!singleChoice)
            {
                Dismiss();
            }
        }

        private EventHandler<DialogClickEventArgs> itemHandler;
        private bool singleChoice;

        /// <summary>Adds the button; one without a text is not shown.</summary>
        internal void AddButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            if (text == null)
            {
                buttons.Remove(which);
                return;
            }

            buttons[which] = new DialogButton(this, which, handler) { Text = text };
        }

        /// <summary>A dialog button: a tap runs its handler and dismisses, unless a click listener set on
        /// it since replaces that (then the dialog stays open unless the listener dismisses it).</summary>
        private class DialogButton : Android.Widget.Button
        {
            private readonly AlertDialog dialog;
            private readonly int which;
            private readonly EventHandler<DialogClickEventArgs> handler;

            public DialogButton(AlertDialog dialog, int which, EventHandler<DialogClickEventArgs> handler)
                : base(dialog.Context)
            {
                this.dialog = dialog;
                this.which = which;
                this.handler = handler;
            }

            public override bool PerformClick()
            {
                if (HasOnClickListeners)
                {
                    return base.PerformClick();
                }

                handler?.Invoke(dialog, new DialogClickEventArgs(which));
                dialog.Dismiss();
                return true;
            }
        }

        public override View FindViewById(int id) => view?.FindViewById(id) ?? base.FindViewById(id);

        public override string Describe()
        {
            var text = (Title == null ? string.Empty : Title + ": ") + Message;
            if (Items != null)
            {
                text += " {" + string.Join(" | ", Items) + "}";
            }

            return text + string.Concat(buttons.OrderBy(b => b.Key).Reverse().Select(b => " [" + b.Value.Text + "]"));
        }

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog dialog;
            private bool cancelable = true;

            public Builder(Context context)
            {
                dialog = new AlertDialog(context);
            }

            public Builder(Context context, int theme)
                : this(context)
            {
            }

            public Context Context => dialog.Context;

            public Builder SetTitle(string title)
            {
                dialog.SetTitle(title);
                return this;
            }

            public Builder SetTitle(int titleId)
            {
                dialog.SetTitle(titleId);
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetMessage(int messageId) => SetMessage(dialog.Context.GetString(messageId));

            public Builder SetIcon(int iconId) => this;

            public Builder SetIcon(Android.Graphics.Drawables.Drawable icon) => this;

            public Builder SetView(View view)
            {
                dialog.view = view;
                return this;
            }

            public Builder SetView(int layoutResId) => SetView(LayoutInflater.From(dialog.Context).Inflate(layoutResId, null));

            public Builder SetCancelable(bool cancelable)
            {
                this.cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.AddButton((int)DialogButtonType.Positive, text, handler);
                return this;
            }

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
                => SetPositiveButton(dialog.Context.GetString(textId), handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.AddButton((int)DialogButtonType.Negative, text, handler);
                return this;
            }

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
                => SetNegativeButton(dialog.Context.GetString(textId), handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.AddButton((int)DialogButtonType.Neutral, text, handler);
                return this;
            }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Items = items;
                dialog.itemHandler = handler;
                return this;
            }

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            {
                SetItems(items, handler);
                dialog.singleChoice = true;
                return this;
            }

            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener)
            {
                dialog.SetOnDismissListener(listener);
                return this;
            }

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
            {
                dialog.SetOnCancelListener(listener);
                return this;
            }

            public AlertDialog Create()
            {
                dialog.SetCancelable(cancelable);
                return dialog;
            }

            public AlertDialog Show()
            {
                var created = Create();
                created.Show();
                return created;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context)
            : base(context)
        {
        }

        public bool Indeterminate { get; set; }

        public int Max { get; set; }

        public int Progress { get; set; }

        public void SetProgressStyle(ProgressDialogStyle style)
        {
        }

        public static ProgressDialog Show(Context context, string title, string message)
            => Show(context, title, message, true);

        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var dialog = new ProgressDialog(context) { Indeterminate = indeterminate };
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            dialog.Show();
            return dialog;
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1
    }

    public class Notification : Java.Lang.Object
    {
        public string ContentTitle;
        public string ContentText;
        public Android.Net.Uri Sound;
        public NotificationDefaults Defaults;
        public NotificationFlags Flags;
        public long[] Vibrate;
    }

    [Flags]
    public enum NotificationDefaults
    {
        Sound = 1,
        Vibrate = 2,
        Lights = 4,
        All = -1
    }

    [Flags]
    public enum NotificationFlags
    {
        AutoCancel = 16,
        OngoingEvent = 2,
        NoClear = 32
    }

    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5
    }

    public enum NotificationVisibility
    {
        Secret = -1,
        Private = 0,
        Public = 1
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }

        public string Name { get; }

        public NotificationVisibility LockscreenVisibility { get; set; }

        public string Description { get; set; }
    }

    /// <summary>Notifications are printed on the console.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        public void CreateNotificationChannel(NotificationChannel channel)
        {
        }

        public void Notify(int id, Notification notification)
            => Console.WriteLine("[notification] " + notification.ContentTitle + ": " + notification.ContentText);

        public void Cancel(int id)
        {
        }

        public void CancelAll()
        {
        }
    }

    public class PendingIntent : Java.Lang.Object
    {
        public Intent Intent { get; private set; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent { Intent = intent };

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent { Intent = intent };

        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent { Intent = intent };
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        NoCreate = 0x20000000,
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x08000000,
        Immutable = 0x04000000
    }

    public class ActionBar : Java.Lang.Object
    {
        public string Title { get; set; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
        }

        public void Hide()
        {
        }

        public void Show()
        {
        }
    }
}

namespace Android.Content
{
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }
}

namespace Android.Views
{
    public class ContextThemeWrapper : Android.Content.ContextWrapper
    {
        public ContextThemeWrapper()
        {
        }

        public ContextThemeWrapper(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        public ContextThemeWrapper(Android.Content.Context baseContext, int themeResId)
            : base(baseContext)
        {
        }

        public virtual void SetTheme(int resid)
        {
        }
    }
}
