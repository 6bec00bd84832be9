// Stand-in for Mono.Android's Android.Content (+ .PM, .Res), Android.Net.Uri and Android.Database:
// contexts, intents, broadcasts, shared preferences (kept in files under the device's data folder),
// the package manager (the app's assembly is the package) and resources (ids from the app's
// Resource class, values from its Resources folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.OS;

namespace Android.Content
{
    using Android.App;
    using Android.Content.PM;
    using Android.Content.Res;

    /// <summary>
    /// Imitates Android's content layer within one process: intents name C# types, broadcasts go to
    /// receivers kept in a static list and are posted to the main looper, preferences are XML files
    /// under the data folder, and package queries read the app's assembly. Several calls ignore
    /// arguments or give fixed answers where Android would ask the system.
    /// </summary>
    public enum FileCreationMode
    {
        Private = 0,
        WorldReadable = 1,
        WorldWriteable = 2,
        Append = 32768,
        MultiProcess = 4
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
        ReorderToFront = 0x00020000,
        NoAnimation = 0x00010000,
        ClearTask = 0x00008000,
        ExcludeFromRecents = 0x00800000
    }

    public abstract partial class Context : Java.Lang.Object
    {
        public const string TelephonyService = "phone";
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";
        public const string LocationService = "location";
        public const string VibratorService = "vibrator";
        public const string BluetoothService = "bluetooth";
        public const string WindowService = "window";
        public const string ConnectivityService = "connectivity";
        public const string AudioService = "audio";
        public const string PowerService = "power";
        public const string WifiService = "wifi";
        public const string LayoutInflaterService = "layout_inflater";
        public const string AlarmService = "alarm";
        public const string ActivityService = "activity";
        public const string SensorService = "sensor";

        private static readonly Dictionary<string, Java.Lang.Object> SystemServices = new Dictionary<string, Java.Lang.Object>();

        public virtual Context ApplicationContext => Application.Context;

        public virtual string PackageName => PackageManager.AppPackageName;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual Resources Resources => Resources.Instance;

        public virtual Android.Views.LayoutInflater LayoutInflater => Android.Views.LayoutInflater.From(this);

        public virtual Java.IO.File FilesDir => Dir("files");

        public virtual Java.IO.File CacheDir => Dir("cache");

        public virtual Java.IO.File GetExternalFilesDir(string type)
            => Dir(Path.Combine("external", type ?? string.Empty));

        public virtual Java.IO.File GetDatabasePath(string name) => new Java.IO.File(Dir("databases"), name);

        /// <summary>Every permission the app asks for is granted on this device.</summary>
        public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            if (name == LayoutInflaterService)
            {
                return Android.Views.LayoutInflater.From(this);
            }

            lock (SystemServices)
            {
                if (!SystemServices.TryGetValue(name, out var service))
                {
                    // Names other than these give null here, and that null is cached; this
                    // includes the audio, power, wifi, connectivity, alarm, activity and sensor
                    // constants above. Android instead returns a manager for each of those
                    // services.
                    service = name switch
                    {
                        TelephonyService => new Android.Telephony.TelephonyManager(),
                        InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                        NotificationService => new NotificationManager(),
                        VibratorService => new Vibrator(),
                        WindowService => new Android.Views.WindowManager(),
                        BluetoothService => new Android.Bluetooth.BluetoothManager(),
                        LocationService => new Android.Locations.LocationManager(),
                        _ => null
                    };
                    SystemServices[name] = service;
                }

                return service;
            }
        }

        /// <summary>
        /// The mode is ignored here, so world-readable and world-writeable modes act as private.
        /// Android instead throws a SecurityException for those two modes on current releases.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
            => SharedPreferences.Get(name);

        public virtual void StartActivity(Intent intent) => ActivityThread.Start(intent, null, -1);

        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public virtual void SendBroadcast(Intent intent) => BroadcastReceiver.Send(this, intent);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
            => BroadcastReceiver.Register(receiver, filter);

        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => BroadcastReceiver.Unregister(receiver);

        public virtual ComponentName StartService(Intent intent) => Service.StartService(this, intent);

        public virtual ComponentName StartForegroundService(Intent intent) => Service.StartService(this, intent);

        public virtual Android.Content.PM.ApplicationInfo ApplicationInfo => new Android.Content.PM.ApplicationInfo { PackageName = PackageName };

        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => Service.BindService(this, service, conn);

        public virtual void UnbindService(IServiceConnection conn) => Service.UnbindService(conn);

        public virtual bool StopService(Intent intent) => Service.StopService(intent);

        private static Java.IO.File Dir(string name)
        {
            // Every directory sits under a folder named data, not one named for the package as on
            // Android. The external files dir also lies inside it rather than on shared storage.
            var file = new Java.IO.File(Path.Combine(Android.OS.Environment.DataDirectory, "data", name));
            file.Mkdirs();
            return file;
        }
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        public ContextWrapper(Context baseContext)
        {
            BaseContext = baseContext;
        }

        public Context BaseContext { get; private set; }

        protected void AttachBaseContext(Context baseContext) => BaseContext = baseContext;
    }

    [Flags]
    public enum Bind
    {
        None = 0,
        AutoCreate = 1,
        DebugUnbind = 2,
        NotForeground = 4,
        AboveClient = 8,
        AllowOomManagement = 16,
        WaivePriority = 32,
        Important = 64
    }

    public interface IServiceConnection : Android.Runtime.IJavaObject
    {
        void OnServiceConnected(ComponentName name, IBinder service);

        void OnServiceDisconnected(ComponentName name);
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// Only the class name is kept here. Android's ComponentName also stores the package, taken
        /// from the context or passed in, and exposes it as PackageName.
        /// </summary>
        public ComponentName(Context context, Type type)
        {
            ClassName = type.FullName;
        }

        public ComponentName(string packageName, string className)
        {
            ClassName = className;
        }

        public string ClassName { get; }
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraStream = "android.intent.extra.STREAM";

        private Bundle extras;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// The context is ignored and Component holds the Type itself, where Android stores a
        /// ComponentName built from the context's package and the class.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        /// <summary>
        /// Categories are not copied here, unlike Android's Intent(Intent), which copies them along
        /// with action, data, type, component, flags and extras.
        /// </summary>
        public Intent(Intent other)
        {
            Action = other.Action;
            Data = other.Data;
            Type = other.Type;
            Component = other.Component;
            Flags = other.Flags;
            extras = other.extras == null ? null : new Bundle(other.extras);
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; set; }

        /// <summary>The activity, service or receiver class the intent names.</summary>
        public Type Component { get; set; }

        public ActivityFlags Flags { get; set; }

        public Bundle Extras => extras;

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetClass(Context context, Type type)
        {
            Component = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        private readonly List<string> categories = new List<string>();

        public ICollection<string> Categories => categories;

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        public bool HasCategory(string category) => categories.Contains(category);

        private Intent Put(string name, object value)
        {
            (extras ??= new Bundle()).Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, int value) => Put(name, value);

        public Intent PutExtra(string name, long value) => Put(name, value);

        public Intent PutExtra(string name, bool value) => Put(name, value);

        public Intent PutExtra(string name, double value) => Put(name, value);

        public Intent PutExtra(string name, float value) => Put(name, value);

        public Intent PutExtra(string name, string[] value) => Put(name, value);

        public Intent PutExtra(string name, IParcelable value) => Put(name, value);

        public Intent PutExtra(string name, Bundle value) => Put(name, value);

        public Intent PutExtras(Bundle bundle)
        {
            foreach (var key in bundle.KeySet())
            {
                Put(key, bundle.Get(key));
            }

            return this;
        }

        public bool HasExtra(string name) => extras != null && extras.ContainsKey(name);

        public string GetStringExtra(string name) => extras?.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt(name, defaultValue);

        public long GetLongExtra(string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong(name, defaultValue);

        public bool GetBooleanExtra(string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean(name, defaultValue);

        public double GetDoubleExtra(string name, double defaultValue) => extras == null ? defaultValue : extras.GetDouble(name, defaultValue);

        public string[] GetStringArrayExtra(string name) => extras?.GetStringArray(name);

        public Bundle GetBundleExtra(string name) => extras?.GetBundle(name);

        public Java.Lang.Object GetParcelableExtra(string name) => extras?.GetParcelable(name);

        /// <summary>
        /// Returns the target itself, unlike Android, which wraps it in a new ACTION_CHOOSER intent
        /// carrying the target and title as extras.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => target;
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> actions = new List<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            actions.Add(action);
        }

        public void AddAction(string action) => actions.Add(action);

        public bool HasAction(string action) => actions.Contains(action);
    }

    /// <summary>Receivers registered at run time get the broadcasts the app (or the device) sends.</summary>
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        private static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> Registered = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();
        private static readonly Dictionary<string, Intent> Sticky = new Dictionary<string, Intent>();

        public abstract void OnReceive(Context context, Intent intent);

        internal static Intent Register(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Registered)
            {
                if (receiver != null)
                {
                    Registered.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
                }

                if (filter.HasAction(Intent.ActionBatteryChanged) && !Sticky.ContainsKey(Intent.ActionBatteryChanged))
                {
                    Sticky[Intent.ActionBatteryChanged] = DeviceBattery.State();
                }

                var sticky = Sticky.Where(s => filter.HasAction(s.Key)).Select(s => s.Value).FirstOrDefault();
                if (sticky != null && receiver != null)
                {
                    new Handler(Looper.MainLooper).Post(() => receiver.OnReceive(Application.Context, sticky));
                }

                return sticky;
            }
        }

        internal static void Unregister(BroadcastReceiver receiver)
        {
            lock (Registered)
            {
                Registered.RemoveAll(r => r.Key == receiver);
            }
        }

        /// <summary>Delivers on the main thread, as Android does.</summary>
        internal static void Send(Context context, Intent intent, bool sticky = false)
        {
            List<BroadcastReceiver> receivers;
            lock (Registered)
            {
                if (sticky)
                {
                    Sticky[intent.Action] = intent;
                }

                receivers = Registered.Where(r => r.Value.HasAction(intent.Action)).Select(r => r.Key).ToList();
            }

            foreach (var receiver in receivers)
            {
                new Handler(Looper.MainLooper).Post(() => receiver.OnReceive(context, intent));
            }
        }

        /// <summary>The device sends a sticky broadcast (battery state and the like).</summary>
        public static void SendStickyBroadcast(Intent intent) => Send(Application.Context, intent, true);
    }

    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Dismiss();

        void Cancel();
    }

    public interface IDialogInterfaceOnClickListener : Android.Runtime.IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public interface IDialogInterfaceOnDismissListener : Android.Runtime.IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnCancelListener : Android.Runtime.IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        IDictionary<string, object> All { get; }

        bool Contains(string key);

        string GetString(string key, string defValue);

        int GetInt(string key, int defValue);

        long GetLong(string key, long defValue);

        bool GetBoolean(string key, bool defValue);

        float GetFloat(string key, float defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutLong(string key, long value);

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutFloat(string key, float value);

        ISharedPreferencesEditor Remove(string key);

        ISharedPreferencesEditor Clear();

        bool Commit();

        void Apply();
    }

    /// <summary>
    /// A preferences file: values live in memory and are written to
    /// {data}/shared_prefs/{name}.xml on Commit/Apply, and read from it on first use.
    /// </summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> Files = new Dictionary<string, SharedPreferences>();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly string path;

        private SharedPreferences(string path)
        {
            this.path = path;
            if (File.Exists(path))
            {
                foreach (var element in XDocument.Load(path).Root.Elements())
                {
                    var key = (string)element.Attribute("name");
                    var text = (string)element.Attribute("value") ?? element.Value;
                    values[key] = element.Name.LocalName switch
                    {
                        "int" => int.Parse(text),
                        "long" => long.Parse(text),
                        "boolean" => bool.Parse(text),
                        "float" => float.Parse(text, System.Globalization.CultureInfo.InvariantCulture),
                        _ => text
                    };
                }
            }
        }

        internal static SharedPreferences Get(string name)
        {
            lock (Files)
            {
                if (!Files.TryGetValue(name, out var prefs))
                {
                    var dir = Path.Combine(Android.OS.Environment.DataDirectory, "data", "shared_prefs");
                    Directory.CreateDirectory(dir);
                    prefs = new SharedPreferences(Path.Combine(dir, name + ".xml"));
                    Files[name] = prefs;
                }

                return prefs;
            }
        }

        public IDictionary<string, object> All
        {
            get
            {
                lock (values)
                {
                    return new Dictionary<string, object>(values);
                }
            }
        }

        public bool Contains(string key)
        {
            lock (values)
            {
                return values.ContainsKey(key);
            }
        }

        private T Read<T>(string key, T defValue)
        {
            lock (values)
            {
                // A stored value of another type gives the default here, while Android throws
                // ClassCastException for a key holding a different type.
                return values.TryGetValue(key, out var value) && value is T typed ? typed : defValue;
            }
        }

        public string GetString(string key, string defValue) => Read(key, defValue);

        public int GetInt(string key, int defValue) => Read(key, defValue);

        public long GetLong(string key, long defValue) => Read(key, defValue);

        public bool GetBoolean(string key, bool defValue) => Read(key, defValue);

        public float GetFloat(string key, float defValue) => Read(key, defValue);

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private void Write(Dictionary<string, object> changes, bool clear)
        {
            lock (values)
            {
                if (clear)
                {
                    values.Clear();
                }

                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        values.Remove(change.Key);
                    }
                    else
                    {
                        values[change.Key] = change.Value;
                    }
                }

                var root = new XElement("map", values.Select(v => v.Value switch
                {
                    int i => new XElement("int", new XAttribute("name", v.Key), new XAttribute("value", i)),
                    long l => new XElement("long", new XAttribute("name", v.Key), new XAttribute("value", l)),
                    bool b => new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", b)),
                    float f => new XElement("float", new XAttribute("name", v.Key), new XAttribute("value", f.ToString(System.Globalization.CultureInfo.InvariantCulture))),
                    _ => new XElement("string", new XAttribute("name", v.Key), v.Value.ToString())
                }));
                new XDocument(root).Save(path);
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences owner;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            private bool clear;

            public Editor(SharedPreferences owner)
            {
                this.owner = owner;
            }

            private ISharedPreferencesEditor Put(string key, object value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);

            public ISharedPreferencesEditor Remove(string key) => Put(key, null);

            public ISharedPreferencesEditor Clear()
            {
                clear = true;
                return this;
            }

            public bool Commit()
            {
                owner.Write(changes, clear);
                // Always reports true here. Android's commit returns false when the disk write
                // fails, while here a failed save throws from Write.
                return true;
            }

            /// <summary>
            /// Writes to disk before returning here, whereas Android's apply updates memory at once
            /// and writes the file in the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }

    /// <summary>Content queries: a file:// or content:// uri of a file gives one row with its path.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        /// <summary>
        /// Projection, selection, arguments and sort order are ignored, and the cursor carries only
        /// the uri's path. Android instead hands the query to the uri's content provider.
        /// </summary>
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
            => new Android.Database.FileCursor(uri?.Path);

        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(uri.Path);

        public Stream OpenOutputStream(Android.Net.Uri uri) => File.Create(uri.Path);
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        SensorLandscape = 6,
        SensorPortrait = 7,
        FullSensor = 10,
        Locked = 14
    }

    [Flags]
    public enum ConfigChanges
    {
        Mcc = 1,
        Mnc = 2,
        Locale = 4,
        Touchscreen = 8,
        Keyboard = 16,
        KeyboardHidden = 32,
        Navigation = 64,
        Orientation = 128,
        ScreenLayout = 256,
        UiMode = 512,
        ScreenSize = 1024,
        SmallestScreenSize = 2048,
        FontScale = 1073741824
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3
    }

    public enum Permission
    {
        Granted = 0,
        Denied = -1
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        MetaData = 128
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName;
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName;
        public string VersionName;
        public int VersionCode;
    }

    /// <summary>
    /// The app's package is its main assembly. The device's features are those named in the
    /// setting ANDROID_SYSTEM_FEATURES (comma separated); unset, it has Bluetooth LE and a camera.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureBluetoothLe = "android.hardware.bluetooth_le";
        public const string FeatureCamera = "android.hardware.camera";

        internal static readonly PackageManager Instance = new PackageManager();

        internal static Assembly AppAssembly { get; set; }

        internal static string AppPackageName => (AppAssembly ?? Assembly.GetEntryAssembly())?.GetName().Name?.ToLowerInvariant();

        public bool HasSystemFeature(string name)
        {
            var features = System.Environment.GetEnvironmentVariable("ANDROID_SYSTEM_FEATURES")
                ?? "android.hardware.bluetooth,android.hardware.bluetooth_le,android.hardware.camera";
            return features.Split(',').Select(f => f.Trim()).Contains(name);
        }

        /// <summary>
        /// Any package name gets the app's own version here, where Android throws
        /// NameNotFoundException for a package that is not installed. VersionCode is built from the
        /// assembly version, so 2.3.4 gives 2*10000+3*100+4 = 20304.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var name = (AppAssembly ?? Assembly.GetEntryAssembly()).GetName();
            var version = name.Version ?? new Version(1, 0);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = version.ToString(3),
                VersionCode = version.Major * 10000 + version.Minor * 100 + version.Build
            };
        }

        public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);

        /// <summary>
        /// Every permission is reported granted for any package here, unlike Android, which answers
        /// from the permissions the package actually holds.
        /// </summary>
        public Permission CheckPermission(string permission, string packageName) => Permission.Granted;

        /// <summary>The app's label: the Label of its launcher activity, else its package name.</summary>
        public string GetApplicationLabel(ApplicationInfo info)
        {
            var label = (AppAssembly ?? Assembly.GetEntryAssembly())?.GetTypes()
                .SelectMany(t => t.GetCustomAttributes(typeof(Android.App.ActivityAttribute), false).OfType<Android.App.ActivityAttribute>())
                .FirstOrDefault(a => a.MainLauncher)?.Label;
            return label ?? info.PackageName;
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string text) => new Uri(text);

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + System.IO.Path.GetFullPath(file.Path));

        public string Scheme => text.Contains(":") ? text.Substring(0, text.IndexOf(':')) : null;

        /// <summary>The path part: for file:// uris, the file's path.</summary>
        public string Path
        {
            get
            {
                if (text.StartsWith("file://", StringComparison.Ordinal))
                {
                    return text.Substring("file://".Length);
                }

                return System.Uri.TryCreate(text, UriKind.Absolute, out var uri) ? uri.AbsolutePath : text;
            }
        }

        public override string ToString() => text;
    }
}

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        int Count { get; }

        bool MoveToFirst();

        bool MoveToNext();

        int GetColumnIndex(string columnName);

        string GetString(int columnIndex);

        void Close();
    }

    /// <summary>One row: the file behind a uri (column "_data").</summary>
    internal sealed class FileCursor : Java.Lang.Object, ICursor
    {
        private readonly string path;
        private int position = -1;

        public FileCursor(string path)
        {
            this.path = path;
        }

        public int Count => path == null ? 0 : 1;

        public bool MoveToFirst()
        {
            position = 0;
            return Count > 0;
        }

        public bool MoveToNext()
        {
            position++;
            return position < Count;
        }

        public int GetColumnIndex(string columnName) => columnName == "_data" ? 0 : -1;

        public string GetString(int columnIndex) => columnIndex == 0 && position == 0 ? path : null;

        public void Close()
        {
        }
    }
}
