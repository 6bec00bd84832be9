// Stand-in for Mono.Android's Android.OS: bundles, the main looper and handlers (a real thread with a
// message queue), build and environment facts of the host, StrictMode.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }

    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle other)
        {
            if (other != null)
            {
                foreach (var pair in other.values)
                {
                    values[pair.Key] = pair.Value;
                }
            }
        }

        public ICollection<string> KeySet() => values.Keys;

        public bool ContainsKey(string key) => values.ContainsKey(key);

        public object Get(string key) => values.TryGetValue(key, out var value) ? value : null;

        public void Put(string key, object value) => values[key] = value;

        public void PutString(string key, string value) => values[key] = value;

        public void PutInt(string key, int value) => values[key] = value;

        public void PutLong(string key, long value) => values[key] = value;

        public void PutBoolean(string key, bool value) => values[key] = value;

        public void PutDouble(string key, double value) => values[key] = value;

        public void PutFloat(string key, float value) => values[key] = value;

        public void PutStringArray(string key, string[] value) => values[key] = value;

        public void PutParcelable(string key, IParcelable value) => values[key] = value;

        public void PutBundle(string key, Bundle value) => values[key] = value;

        public string GetString(string key) => Get(key) as string;

        public string GetString(string key, string defaultValue) => Get(key) as string ?? defaultValue;

        public int GetInt(string key, int defaultValue = 0) => Get(key) is int v ? v : defaultValue;

        public long GetLong(string key, long defaultValue = 0) => Get(key) is long v ? v : defaultValue;

        public bool GetBoolean(string key, bool defaultValue = false) => Get(key) is bool v ? v : defaultValue;

        public double GetDouble(string key, double defaultValue = 0) => Get(key) is double v ? v : defaultValue;

        public float GetFloat(string key, float defaultValue = 0) => Get(key) is float v ? v : defaultValue;

        public string[] GetStringArray(string key) => Get(key) as string[];

        public Java.Lang.Object GetParcelable(string key) => Get(key) as Java.Lang.Object;

        public Bundle GetBundle(string key) => Get(key) as Bundle;

        public void Remove(string key) => values.Remove(key);

        public bool IsEmpty => values.Count == 0;

        public int Size() => values.Count;
    }

    /// <summary>
    /// A thread with a message queue. The main looper is started on first use on its own thread, so
    /// the app's UI work runs in order on one thread as on a device.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        private static readonly object Sync = new object();
        private static Looper mainLooper;

        [ThreadStatic]
        private static Looper current;

        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        private Looper(System.Threading.Thread thread)
        {
            Thread = thread;
        }

        internal System.Threading.Thread Thread { get; private set; }

        public static Looper MainLooper
        {
            get
            {
                lock (Sync)
                {
                    if (mainLooper == null)
                    {
                        var started = new ManualResetEventSlim();
                        var thread = new System.Threading.Thread(() =>
                        {
                            Prepare();
                            mainLooper = current;
                            started.Set();
                            Loop();
                        });
                        thread.IsBackground = true;
                        thread.Name = "main";
                        thread.Start();
                        started.Wait();
                    }

                    return mainLooper;
                }
            }
        }

        public static Looper MyLooper() => current;

        public static void Prepare()
        {
            // Calling Prepare again on a prepared thread keeps its looper, unlike Android, which
            // throws because a thread may have only one.
            current ??= new Looper(System.Threading.Thread.CurrentThread);
        }

        public static void Loop()
        {
            var looper = current;
            foreach (var action in looper.queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // On a device the app would stop here; the stand-in reports it and goes on.
                    Android.Util.Log.Error("AndroidRuntime", "FATAL EXCEPTION: " + looper.Thread.Name + ": " + ex);
                }
            }
        }

        /// <summary>
        /// CompleteAdding lets actions already queued still run before Loop returns, unlike
        /// Android's quit, which drops pending messages. A later Enqueue throws
        /// InvalidOperationException instead of Post returning false.
        /// </summary>
        public void Quit() => queue.CompleteAdding();

        internal bool IsCurrentThread => System.Threading.Thread.CurrentThread == Thread;

        internal void Enqueue(Action action) => queue.Add(action);

        /// <summary>Runs the action on this looper's thread and waits for it.</summary>
        public void Invoke(Action action)
        {
            if (IsCurrentThread)
            {
                action();
                return;
            }

            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }

            if (error != null)
            {
                throw new InvalidOperationException(error.Message, error);
            }
        }
    }

    public class Message : Java.Lang.Object
    {
        public int What;
        public int Arg1;
        public int Arg2;
        public Java.Lang.Object Obj;
        internal Handler Target;

        public static Message Obtain() => new Message();

        public static Message Obtain(Handler handler, int what) => new Message { Target = handler, What = what };

        public void SendToTarget() => Target.SendMessage(this);
    }

    public class Handler : Java.Lang.Object
    {
        private readonly HashSet<Action> removed = new HashSet<Action>();
        private readonly Action<Message> callback;

        public Handler()
            : this(Looper.MyLooper() ?? Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            Looper = looper;
        }

        public Handler(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            Looper = Looper.MainLooper;
        }

        public Handler(Action<Message> handler)
            : this()
        {
            callback = handler;
        }

        public Handler(Looper looper, Action<Message> handler)
            : this(looper)
        {
            callback = handler;
        }

        public Looper Looper { get; }

        public bool Post(Action action) => PostDelayed(action, 0);

        public bool Post(Java.Lang.IRunnable runnable) => PostDelayed(runnable.Run, 0);

        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis) => PostDelayed(runnable.Run, delayMillis);

        /// <summary>
        /// A delegate cancelled with RemoveCallbacks is skipped when its turn comes. Posting the
        /// same delegate again clears that mark, so its earlier pending runs go ahead too, unlike
        /// Android, where removed posts stay removed.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis)
        {
            lock (removed)
            {
                removed.Remove(action);
            }

            Action run = () =>
            {
                lock (removed)
                {
                    if (removed.Contains(action))
                    {
                        return;
                    }
                }

                action();
            };

            if (delayMillis <= 0)
            {
                Looper.Enqueue(run);
            }
            else
            {
                Timer timer = null;
                timer = new Timer(_ =>
                {
                    timer.Dispose();
                    Looper.Enqueue(run);
                }, null, delayMillis, Timeout.Infinite);
            }

            return true;
        }

        public void RemoveCallbacks(Action action)
        {
            lock (removed)
            {
                removed.Add(action);
            }
        }

        /// <summary>
        /// This and RemoveCallbacksAndMessages do nothing, so runnables and messages already posted
        /// still run, unlike Android, which takes them off the queue.
        /// </summary>
        public void RemoveCallbacks(Java.Lang.IRunnable runnable)
        {
        }

        public void RemoveCallbacksAndMessages(Java.Lang.Object token)
        {
        }

        public bool SendMessage(Message message)
        {
            message.Target = this;
            return Post(() => HandleMessage(message));
        }

        public bool SendEmptyMessage(int what) => SendMessage(new Message { What = what });

        public Message ObtainMessage(int what) => Message.Obtain(this, what);

        public virtual void HandleMessage(Message msg)
        {
            callback?.Invoke(msg);
        }
    }

    public enum BuildVersionCodes
    {
        Base = 1,
        Honeycomb = 11,
        IceCreamSandwich = 14,
        JellyBean = 16,
        JellyBeanMr1 = 17,
        JellyBeanMr2 = 18,
        Kitkat = 19,
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29
    }

    /// <summary>Facts about the device: here the host machine.</summary>
    public static class Build
    {
        /// <summary>
        /// These are fixed values: the device always reports version 9 (API 28) whatever the host
        /// runs, and Serial is the host's machine name.
        /// </summary>
        public static string Manufacturer => "DrabeLix";

        public static string Model => "AndroidStandIn";

        public static string Serial => System.Environment.MachineName;

        public static string Brand => Manufacturer;

        public static string Device => Model;

        public static class VERSION
        {
            public static string Release => "9";

            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;

            public static int Sdk => (int)SdkInt;
        }
    }

    /// <summary>The device's storage: folders under the host's data directory (setting ANDROID_DATA_DIR).</summary>
    public static class Environment
    {
        public static string DirectoryPictures => "Pictures";

        public static string DirectoryDownloads => "Download";

        public static string DirectoryDocuments => "Documents";

        public static string MediaMounted => "mounted";

        /// <summary>
        /// Storage is always reported as mounted.
        /// </summary>
        public static string ExternalStorageState => MediaMounted;

        internal static string DataDirectory
        {
            get
            {
                var dir = System.Environment.GetEnvironmentVariable("ANDROID_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-standin");
                }

                System.IO.Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(System.IO.Path.Combine(DataDirectory, "sdcard"));

        public static Java.IO.File DataDirectoryFile => new Java.IO.File(System.IO.Path.Combine(DataDirectory, "data"));

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
            => new Java.IO.File(System.IO.Path.Combine(ExternalStorageDirectory.Path, type));
    }

    public sealed class StrictMode
    {
        public static void SetVmPolicy(VmPolicy policy)
        {
        }

        public static void SetThreadPolicy(ThreadPolicy policy)
        {
        }

        public sealed class VmPolicy : Java.Lang.Object
        {
            public sealed class Builder : Java.Lang.Object
            {
                public VmPolicy Build() => new VmPolicy();
            }
        }

        public sealed class ThreadPolicy : Java.Lang.Object
        {
            public sealed class Builder : Java.Lang.Object
            {
                public Builder PermitAll() => this;

                public ThreadPolicy Build() => new ThreadPolicy();
            }
        }
    }

    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    public class Vibrator : Java.Lang.Object
    {
        public virtual bool HasVibrator => false;

        public virtual void Vibrate(long milliseconds)
        {
        }

        public virtual void Cancel()
        {
        }
    }
}

namespace Android.OS
{
    public enum BatteryStatus
    {
        Unknown = 1,
        Charging = 2,
        Discharging = 3,
        NotCharging = 4,
        Full = 5
    }

    public class BatteryManager : Java.Lang.Object
    {
        public const string ExtraLevel = "level";
        public const string ExtraScale = "scale";
        public const string ExtraStatus = "status";
    }
}
