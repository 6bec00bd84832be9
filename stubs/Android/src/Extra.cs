// Stand-in for further parts of Mono.Android the app calls: fragments (added to their container
// view when a transaction commits), date/time picker dialogs, preference screens (backed by the
// default shared preferences), sound (silent), web views (pages over HTTP), location (the fix in
// DRABELIX_GPS), matrices and shaders, surface views, and Java security/json names.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Runs only OnCreate, OnCreateView and OnViewCreated, each with a null saved state, when the
    /// fragment is added; unlike Android, OnResume, OnPause and OnDestroy are not driven by the
    /// activity's own lifecycle.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        public Fragment()
        {
        }

        public Fragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Activity Activity { get; internal set; }

        public Context Context => Activity;

        public View View { get; internal set; }

        public int Id { get; internal set; }

        public Bundle Arguments { get; set; }

        public bool IsAdded => Activity != null;

        /// <summary>
        /// True only when the view's visibility is Gone, unlike Android, where IsHidden reflects
        /// Hide and Show on a transaction whatever the view's visibility.
        /// </summary>
        public bool IsHidden => View != null && View.Visibility == ViewStates.Gone;

        public FragmentManager FragmentManager => Activity?.FragmentManager;

        public Android.Content.Res.Resources Resources => Activity?.Resources;

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public string GetString(int resId) => Activity.GetString(resId);

        internal void Create(Activity activity, ViewGroup container)
        {
            Activity = activity;
            OnCreate(null);
            View = OnCreateView(LayoutInflater.From(activity), container, null);
            if (View != null)
            {
                OnViewCreated(View, null);
            }
        }
    }

    public class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        /// <summary>
        /// Only shows the dialog made by OnCreateDialog, ignoring the tag. Unlike Android, it
        /// commits no transaction, so OnCreate and OnCreateView are not run and the fragment is not
        /// found by the manager.
        /// </summary>
        public void Show(FragmentManager manager, string tag)
        {
            Activity = manager.Activity;
            Dialog = OnCreateDialog(null);
            Dialog.Show();
        }

        public void Dismiss() => Dialog?.Dismiss();
    }

    /// <summary>The fragments of an activity: added into their container views, found by id.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        private readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(Activity activity)
        {
            Activity = activity;
        }

        internal Activity Activity { get; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id) => fragments.LastOrDefault(f => f.Id == id);

        public T FindFragmentById<T>(int id) where T : Fragment => FindFragmentById(id) as T;

        /// <summary>
        /// Always returns true and runs nothing. A transaction committed off the main thread stays
        /// queued until the main looper runs it, unlike Android, which executes pending
        /// transactions here.
        /// </summary>
        public bool ExecutePendingTransactions() => true;

        /// <summary>Makes a fragment declared in a layout (&lt;fragment class="..."&gt;).</summary>
        internal View AddDeclared(Fragment fragment, int id, ViewGroup container)
        {
            fragment.Id = id;
            fragment.Create(Activity, container);
            fragments.Add(fragment);
            return fragment.View;
        }

        internal void Add(int containerViewId, Fragment fragment)
        {
            var container = Activity.FindViewById(containerViewId) as ViewGroup;
            fragment.Id = containerViewId;
            fragment.Create(Activity, container);
            fragments.Add(fragment);
            if (fragment.View != null)
            {
                container?.AddView(fragment.View);
            }
        }

        internal void Remove(Fragment fragment)
        {
            fragments.Remove(fragment);
            if (fragment.View?.Parent is ViewGroup parent)
            {
                parent.RemoveView(fragment.View);
            }

            fragment.OnDestroy();
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            operations.Add(() => manager.Add(containerViewId, fragment));
            return this;
        }

        /// <summary>
        /// The tag is dropped in this stub, unlike Android, which keeps it for the fragment.
        /// </summary>
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Add(containerViewId, fragment);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            operations.Add(() =>
            {
                if (manager.FindFragmentById(containerViewId) is Fragment old)
                {
                    manager.Remove(old);
                }

                manager.Add(containerViewId, fragment);
            });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            operations.Add(() => manager.Remove(fragment));
            return this;
        }

        public FragmentTransaction Hide(Fragment fragment)
        {
            operations.Add(() =>
            {
                if (fragment.View != null)
                {
                    fragment.View.Visibility = ViewStates.Gone;
                }
            });
            return this;
        }

        public FragmentTransaction Show(Fragment fragment)
        {
            operations.Add(() =>
            {
                if (fragment.View != null)
                {
                    fragment.View.Visibility = ViewStates.Visible;
                }
            });
            return this;
        }

        /// <summary>
        /// Ignored: nothing is put on a back stack, so Back does not undo the transaction, unlike
        /// Android.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name) => this;

        /// <summary>Runs the operations (at once on the main thread, else posted to it).</summary>
        public int Commit()
        {
            Action run = () => operations.ForEach(o => o());
            if (Looper.MainLooper.IsCurrentThread)
            {
                run();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(run);
            }

            return 0;
        }

        public int CommitAllowingStateLoss() => Commit();
    }

    public partial class Activity
    {
        private FragmentManager fragmentManager;

        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);

        /// <summary>
        /// Always an object in this stub, unlike Android, where an activity without an action bar
        /// gives null.
        /// </summary>
        public ActionBar ActionBar { get; } = new ActionBar();

        public virtual void OnAttachedToWindow()
        {
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        private readonly EventHandler<DateSetEventArgs> callBack;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            this.callBack = callBack;
            DatePicker = new DatePicker(context);
            DatePicker.Init(year, monthOfYear, dayOfMonth, null);
            AddButton((int)DialogButtonType.Positive, "OK", (s, e) => callBack?.Invoke(this, new DateSetEventArgs(DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth)));
            AddButton((int)DialogButtonType.Negative, "Cancel", null);
        }

        public DatePicker DatePicker { get; }

        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; }

            public int MonthOfYear { get; }

            public int DayOfMonth { get; }

            public DateTime Date => new DateTime(Year, MonthOfYear + 1, DayOfMonth);
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        private int hour;
        private int minute;

        /// <summary>
        /// is24HourView is ignored and no time picker view is shown. OK reports the hour and minute
        /// last set here.
        /// </summary>
        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView)
            : base(context)
        {
            hour = hourOfDay;
            this.minute = minute;
            AddButton((int)DialogButtonType.Positive, "OK", (s, e) => callBack?.Invoke(this, new TimeSetEventArgs(hour, this.minute)));
            AddButton((int)DialogButtonType.Negative, "Cancel", null);
        }

        public void UpdateTime(int hourOfDay, int minuteOfHour)
        {
            hour = hourOfDay;
            minute = minuteOfHour;
        }

        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public int HourOfDay { get; }

            public int Minute { get; }
        }
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        public Android.Content.Res.TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new Android.Content.Res.TypedArray(set, attrs);

        /// <summary>
        /// defStyleAttr and defStyleRes are ignored, so style and theme defaults never fill in
        /// attributes, unlike Android.
        /// </summary>
        public Android.Content.Res.TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new Android.Content.Res.TypedArray(set, attrs);

        public Android.Content.Res.AssetManager Assets { get; } = new Android.Content.Res.AssetManager();

        /// <summary>
        /// Always null in this stub, unlike Android, which gives the context's theme.
        /// </summary>
        public virtual Android.Content.Res.Resources.Theme Theme => null;
    }
}

namespace Android.Runtime
{
    public static class CharSequence
    {
        public static Java.Lang.ICharSequence[] ArrayFromStringArray(string[] values)
            => values?.Select(v => (Java.Lang.ICharSequence)new Java.Lang.String(v)).ToArray();

        /// <summary>A local reference to the text as a Java string.</summary>
        public static IntPtr ToLocalJniHandle(Java.Lang.ICharSequence value) => JNIEnv.NewString(value?.ToString());

        public static IntPtr ToLocalJniHandle(string value) => JNIEnv.NewString(value);
    }
}

namespace Android.Preferences
{
    /// <summary>A setting on a preference screen, kept in the default shared preferences under its key.</summary>
    public class Preference : Java.Lang.Object
    {
        public Preference(Context context)
        {
            Context = context;
        }

        public Preference(Context context, IAttributeSet attrs)
            : this(context)
        {
            Key = attrs?.GetAttributeValue(Android.Views.LayoutInflater.AndroidNamespace, "key");
            Title = Android.Content.Res.ResourceTable.Resolve(attrs?.GetAttributeValue(Android.Views.LayoutInflater.AndroidNamespace, "title"));
            Summary = Android.Content.Res.ResourceTable.Resolve(attrs?.GetAttributeValue(Android.Views.LayoutInflater.AndroidNamespace, "summary"));
        }

        public Preference(Context context, IAttributeSet attrs, int defStyle)
            : this(context, attrs)
        {
        }

        protected Preference(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Context Context { get; private set; }

        public string Key { get; set; }

        public string Title { get; set; }

        public virtual Java.Lang.ICharSequence SummaryFormatted { get; set; }

        public string Summary
        {
            get => SummaryFormatted?.ToString();
            set => SummaryFormatted = value == null ? null : new Java.Lang.String(value);
        }

        public bool Enabled { get; set; } = true;

        public IOnPreferenceChangeListener OnPreferenceChangeListener { get; set; }

        public IOnPreferenceClickListener OnPreferenceClickListener { get; set; }

        public event EventHandler<PreferenceChangeEventArgs> PreferenceChange;

        public event EventHandler<PreferenceClickEventArgs> PreferenceClick;

        public ISharedPreferences SharedPreferences => PreferenceManager.GetDefaultSharedPreferences(Context);

        public virtual void SetSummary(int summaryResId) => Summary = Context.GetString(summaryResId);

        protected virtual void OnBindView(View view)
        {
        }

        protected virtual Java.Lang.Object OnGetDefaultValue(Android.Content.Res.TypedArray a, int index) => null;

        protected virtual void OnSetInitialValue(bool restorePersistedValue, Java.Lang.Object defaultValue)
        {
        }

        protected bool ShouldPersist() => Key != null;

        /// <summary>
        /// Writes even when Key is null and always returns true, unlike Android, which returns
        /// false and stores nothing when the preference is not persistent. The same holds for
        /// PersistInt, PersistFloat and PersistBoolean.
        /// </summary>
        protected bool PersistString(string value)
        {
            SharedPreferences.Edit().PutString(Key, value).Commit();
            return true;
        }

        protected string GetPersistedString(string defaultReturnValue) => SharedPreferences.GetString(Key, defaultReturnValue);

        protected bool PersistInt(int value)
        {
            SharedPreferences.Edit().PutInt(Key, value).Commit();
            return true;
        }

        protected int GetPersistedInt(int defaultReturnValue) => SharedPreferences.GetInt(Key, defaultReturnValue);

        protected bool PersistFloat(float value)
        {
            SharedPreferences.Edit().PutFloat(Key, value).Commit();
            return true;
        }

        protected float GetPersistedFloat(float defaultReturnValue) => SharedPreferences.GetFloat(Key, defaultReturnValue);

        protected bool PersistBoolean(bool value)
        {
            SharedPreferences.Edit().PutBoolean(Key, value).Commit();
            return true;
        }

        protected bool GetPersistedBoolean(bool defaultReturnValue) => SharedPreferences.GetBoolean(Key, defaultReturnValue);

        protected bool CallChangeListener(Java.Lang.Object newValue)
        {
            PreferenceChange?.Invoke(this, new PreferenceChangeEventArgs(true, this, newValue));
            return OnPreferenceChangeListener?.OnPreferenceChange(this, newValue) ?? true;
        }

        /// <summary>
        /// Does nothing, unlike Android, which refreshes the preference's displayed view.
        /// </summary>
        protected void NotifyChanged()
        {
        }

        /// <summary>A tap on the preference.</summary>
        public virtual void PerformClick()
        {
            PreferenceClick?.Invoke(this, new PreferenceClickEventArgs(true, this));
            OnPreferenceClickListener?.OnPreferenceClick(this);
            OnClick();
        }

        protected virtual void OnClick()
        {
        }

        public interface IOnPreferenceChangeListener : Android.Runtime.IJavaObject
        {
            bool OnPreferenceChange(Preference preference, Java.Lang.Object newValue);
        }

        public interface IOnPreferenceClickListener : Android.Runtime.IJavaObject
        {
            bool OnPreferenceClick(Preference preference);
        }

        public class PreferenceChangeEventArgs : EventArgs
        {
            public PreferenceChangeEventArgs(bool handled, Preference preference, Java.Lang.Object newValue)
            {
                Handled = handled;
                Preference = preference;
                NewValue = newValue;
            }

            public bool Handled { get; set; }

            public Preference Preference { get; }

            public Java.Lang.Object NewValue { get; }
        }

        public class PreferenceClickEventArgs : EventArgs
        {
            public PreferenceClickEventArgs(bool handled, Preference preference)
            {
                Handled = handled;
                Preference = preference;
            }

            public bool Handled { get; set; }

            public Preference Preference { get; }
        }
    }

    public class TwoStatePreference : Preference
    {
        public TwoStatePreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public bool Checked
        {
            get => GetPersistedBoolean(false);
            set => PersistBoolean(value);
        }

        protected override void OnClick()
        {
            var newValue = !Checked;
            if (CallChangeListener(new Java.Lang.Boolean(newValue)))
            {
                Checked = newValue;
            }
        }
    }

    public class CheckBoxPreference : TwoStatePreference
    {
        public CheckBoxPreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class SwitchPreference : TwoStatePreference
    {
        public SwitchPreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class DialogPreference : Preference
    {
        public DialogPreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public DialogPreference(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs)
        {
        }

        protected DialogPreference(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public string DialogTitle { get; set; }

        public int DialogLayoutResource { get; set; }

        public Android.App.Dialog Dialog { get; private set; }

        /// <summary>
        /// Ignored: the dialog's buttons always read OK and Cancel.
        /// </summary>
        public void SetPositiveButtonText(int resId)
        {
        }

        public void SetNegativeButtonText(int resId)
        {
        }

        /// <summary>The dialog's content: its DialogLayoutResource inflated, or none.</summary>
        protected virtual View OnCreateDialogView() => DialogLayoutResource == 0 ? null : LayoutInflater.From(Context).Inflate(DialogLayoutResource, null);

        protected virtual void OnBindDialogView(View view)
        {
        }

        protected virtual void OnPrepareDialogBuilder(Android.App.AlertDialog.Builder builder)
        {
        }

        protected virtual void OnDialogClosed(bool positiveResult)
        {
        }

        /// <summary>Opens the dialog; its buttons close it with a positive or negative result.</summary>
        protected override void OnClick()
        {
            var view = OnCreateDialogView();
            if (view != null)
            {
                OnBindDialogView(view);
            }

            var builder = new Android.App.AlertDialog.Builder(Context).SetTitle(DialogTitle ?? Title);
            if (view != null)
            {
                builder.SetView(view);
            }

            builder.SetPositiveButton("OK", (s, e) => OnDialogClosed(true))
                .SetNegativeButton("Cancel", (s, e) => OnDialogClosed(false));
            OnPrepareDialogBuilder(builder);
            Dialog = builder.Show();
        }
    }

    /// <summary>A text setting: its dialog holds an edit text (id edit); OK saves what it holds.</summary>
    public class EditTextPreference : DialogPreference
    {
        public EditTextPreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            EditText = new Android.Widget.EditText(context) { Id = Android.Resource.Id.Edit };
        }

        public Android.Widget.EditText EditText { get; }

        public string Text
        {
            get => GetPersistedString(null);
            set => PersistString(value);
        }

        protected override View OnCreateDialogView()
        {
            (EditText.Parent as ViewGroup)?.RemoveView(EditText);
            return EditText;
        }

        protected override void OnBindDialogView(View view) => EditText.Text = Text;

        protected override void OnDialogClosed(bool positiveResult)
        {
            var value = EditText.Text;
            if (positiveResult && CallChangeListener(value))
            {
                Text = value;
            }
        }
    }

    public class ListPreference : DialogPreference
    {
        public ListPreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Entries = Android.Content.Res.ResourceTable.Array(attrs.GetAttributeResourceValue(LayoutInflater.AndroidNamespace, "entries", 0));
            EntryValues = Android.Content.Res.ResourceTable.Array(attrs.GetAttributeResourceValue(LayoutInflater.AndroidNamespace, "entryValues", 0));
        }

        public string[] GetEntries() => Entries;

        public string[] GetEntryValues() => EntryValues;

        public string[] Entries { get; set; }

        public string[] EntryValues { get; set; }

        public string Value
        {
            get => GetPersistedString(null);
            set => PersistString(value);
        }

        public void SetEntries(string[] entries) => Entries = entries;

        public void SetEntryValues(string[] entryValues) => EntryValues = entryValues;

        public void SetValueIndex(int index) => Value = EntryValues[index];

        /// <summary>The dialog lists the entries, the current value checked; picking one saves its entry value and closes it.</summary>
        protected override void OnPrepareDialogBuilder(Android.App.AlertDialog.Builder builder)
        {
            builder.SetSingleChoiceItems(Entries, Array.IndexOf(EntryValues, Value), (s, e) =>
            {
                ((Android.App.Dialog)s).Dismiss();
                var value = EntryValues[e.Which];
                if (CallChangeListener(value))
                {
                    Value = value;
                }
            });
            builder.SetPositiveButton(null, null);
        }
    }

    public class PreferenceScreen : Preference
    {
        public PreferenceScreen(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    /// <summary>
    /// A screen of preferences read from the app's Resources/xml file: each element with an
    /// android:key becomes a preference of its element's class.
    /// </summary>
    public class PreferenceActivity : Android.App.Activity
    {
        private readonly List<Preference> preferences = new List<Preference>();

        public IList<Preference> Preferences => preferences;

        /// <summary>
        /// Builds a flat list with only the elements that have android:key. Unlike Android,
        /// elements without a key, such as categories and nested screens, become no preference, and
        /// nesting is lost.
        /// </summary>
        public void AddPreferencesFromResource(int preferencesResId)
        {
            var name = Android.Content.Res.ResourceTable.Name("xml", preferencesResId);
            var path = System.IO.Path.Combine(Android.Content.Res.ResourceTable.Directory ?? string.Empty, "xml", name + ".xml");
            if (!System.IO.File.Exists(path))
            {
                Log.Warn("PreferenceActivity", "No preferences file " + path);
                return;
            }

            foreach (var element in System.Xml.Linq.XDocument.Load(path).Root.DescendantsAndSelf())
            {
                var attrs = new Android.Views.XmlAttributeSet(element);
                if (attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "key") == null)
                {
                    continue;
                }

                var type = FindPreferenceType(element.Name.LocalName);
                var constructor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) })
                    ?? typeof(Preference).GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
                preferences.Add((Preference)constructor.Invoke(new object[] { this, attrs }));
            }
        }

        private static Type FindPreferenceType(string name)
        {
            var own = typeof(Preference).Assembly.GetType("Android.Preferences." + name);
            if (own != null)
            {
                return own;
            }

            return Android.Views.LayoutInflater.FindType(name, typeof(Preference)) ?? typeof(Preference);
        }

        public Preference FindPreference(string key) => preferences.FirstOrDefault(p => p.Key == key);
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        public sealed class Theme : Java.Lang.Object
        {
        }
    }

    public partial class TypedArray
    {
        private readonly IAttributeSet set;
        private readonly int[] attrs;

        internal TypedArray(IAttributeSet set, int[] attrs)
        {
            this.set = set;
            this.attrs = attrs;
        }

        /// <summary>The value of the styleable's attribute at index, found by its name in the app's Resource.Attribute.</summary>
        private string Raw(int index)
        {
            if (set == null || attrs == null || index < 0 || index >= attrs.Length)
            {
                return null;
            }

            var name = ResourceTable.Name("attribute", attrs[index]);
            if (name == null)
            {
                return null;
            }

            for (var i = 0; i < set.AttributeCount; i++)
            {
                if (set.GetAttributeName(i) == name)
                {
                    return set.GetAttributeValue(i);
                }
            }

            return null;
        }

        public string GetString(int index) => ResourceTable.Resolve(Raw(index));

        public int GetInt(int index, int defValue) => int.TryParse(Raw(index), out var value) ? value : defValue;

        public float GetFloat(int index, float defValue)
            => float.TryParse(Raw(index), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : defValue;

        public bool GetBoolean(int index, bool defValue) => bool.TryParse(Raw(index), out var value) ? value : defValue;

        public int GetResourceId(int index, int defValue)
        {
            var id = ResourceTable.Reference(Raw(index));
            return id == 0 ? defValue : id;
        }

        public string[] GetTextArray(int index) => ResourceTable.Array(GetResourceId(index, 0));

        public void Recycle()
        {
        }
    }
}

namespace Android.Media
{
    public enum Stream
    {
        VoiceCall = 0,
        System = 1,
        Ring = 2,
        Music = 3,
        Alarm = 4,
        Notification = 5
    }

    public enum RingtoneType
    {
        Ringtone = 1,
        Notification = 2,
        Alarm = 4,
        All = 7
    }

    public enum ChannelOut
    {
        Mono = 4,
        Stereo = 12
    }

    public enum Encoding
    {
        Pcm16bit = 2,
        Pcm8bit = 3
    }

    public enum AudioTrackMode
    {
        Static = 0,
        Stream = 1
    }

    /// <summary>The host plays no sound: sounds load and play silently.</summary>
    public class SoundPool : Java.Lang.Object
    {
        private int next;

        public SoundPool(int maxStreams, Stream streamType, int srcQuality)
        {
        }

        /// <summary>
        /// Returns a new id at once and loads nothing, so no sound is ever heard.
        /// </summary>
        public int Load(Context context, int resId, int priority) => ++next;

        public int Load(string path, int priority) => ++next;

        /// <summary>
        /// Returns the sound id as the stream id and plays nothing, unlike Android, which returns a
        /// new stream id, or 0 on failure.
        /// </summary>
        public int Play(int soundID, float leftVolume, float rightVolume, int priority, int loop, float rate) => soundID;

        public void Stop(int streamID)
        {
        }

        public void Release()
        {
        }
    }

    public class AudioTrack : Java.Lang.Object
    {
        public AudioTrack(Stream streamType, int sampleRateInHz, ChannelOut channelConfig, Encoding audioFormat, int bufferSizeInBytes, AudioTrackMode mode)
        {
        }

        public int Write(byte[] audioData, int offsetInBytes, int sizeInBytes) => sizeInBytes;

        public int Write(short[] audioData, int offsetInShorts, int sizeInShorts) => sizeInShorts;

        public void Play()
        {
        }

        public void Stop()
        {
        }

        public void Release()
        {
        }

        /// <summary>
        /// A fixed 1024 whatever the arguments, unlike Android, which derives it from the rate,
        /// channels and format.
        /// </summary>
        public static int GetMinBufferSize(int sampleRateInHz, ChannelOut channelConfig, Encoding audioFormat) => 1024;
    }

    public class RingtoneManager : Java.Lang.Object
    {
        /// <summary>
        /// The type is ignored, so every type gives the notification sound's URI, unlike Android,
        /// which gives the ringtone, alarm or notification default.
        /// </summary>
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/notification_sound");
    }

    public class MediaPlayer : Java.Lang.Object
    {
        public static MediaPlayer Create(Context context, int resid) => new MediaPlayer();

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void Release()
        {
        }
    }
}

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }

        public bool LoadWithOverviewMode { get; set; }

        public bool UseWideViewPort { get; set; }

        public bool BuiltInZoomControls { get; set; }

        public bool DomStorageEnabled { get; set; }
    }

    /// <summary>
    /// A web view: fetches the page over HTTP and tells its client when it has finished. Of
    /// JavaScript it runs only a call of a registered interface's method
    /// (javascript:window.Name.method(...)), which gets the page's HTML.
    /// </summary>
    public class WebView : Android.Widget.AbsoluteLayout
    {
        private static readonly System.Net.Http.HttpClient Http = new System.Net.Http.HttpClient();
        private static readonly System.Text.RegularExpressions.Regex InterfaceCall = new System.Text.RegularExpressions.Regex(@"^javascript:window\.(\w+)\.(\w+)\(");
        private readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object>();
        private WebViewClient client;
        private string html;

        public WebView(Context context)
            : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        public bool VerticalScrollBarEnabled { get; set; }

        public bool HorizontalScrollBarEnabled { get; set; }

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        public void SetWebChromeClient(Java.Lang.Object client)
        {
        }

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => interfaces[interfaceName] = obj;

        /// <summary>
        /// Unlike Android, a javascript: URL that does not call a registered interface does
        /// nothing. A matching call gets the last page's HTML as its only argument, whatever the
        /// script passes. OnPageStarted is never called and ShouldOverrideUrlLoading is never
        /// asked.
        /// </summary>
        public void LoadUrl(string url)
        {
            var call = InterfaceCall.Match(url);
            if (call.Success)
            {
                // As on a device, the interface's method runs on a thread of the web view's own.
                var target = interfaces.TryGetValue(call.Groups[1].Value, out var found) ? found : null;
                var method = target?.GetType().GetMethod(call.Groups[2].Value);
                if (method != null && method.IsDefined(typeof(JavascriptInterfaceAttribute), false))
                {
                    var page = html;
                    System.Threading.ThreadPool.QueueUserWorkItem(_ => method.Invoke(target, new object[] { page }));
                }

                return;
            }

            Url = url;
            Console.WriteLine("[webview] " + url);
            var main = new Handler(Looper.MainLooper);
            System.Threading.Tasks.Task.Run(async () =>
            {
                string page;
                try
                {
                    using (var response = await Http.GetAsync(url))
                    {
                        page = await response.Content.ReadAsStringAsync();
                        url = response.RequestMessage.RequestUri.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[webview] " + url + ": " + ex.Message);
                    page = string.Empty;
                }

                main.Post(() =>
                {
                    Url = url;
                    html = page;
                    client?.OnPageFinished(this, url);
                });
            });
        }

        /// <summary>
        /// Shows nothing and calls no client, unlike Android, which displays the data.
        /// </summary>
        public void LoadData(string data, string mimeType, string encoding)
        {
        }

        public void ClearHistory()
        {
        }

        public void ClearCache(bool includeDiskFiles)
        {
        }

        /// <summary>
        /// Runs nothing and never calls resultCallback.
        /// </summary>
        public void EvaluateJavascript(string script, Java.Lang.Object resultCallback)
        {
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
        }

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error) => handler.Cancel();

        public virtual void OnReceivedClientCertRequest(WebView view, ClientCertRequest request) => request.Cancel();
    }

    public class SslErrorHandler : Java.Lang.Object
    {
        public void Proceed()
        {
        }

        public void Cancel()
        {
        }
    }

    public class ClientCertRequest : Java.Lang.Object
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public void Proceed(Java.Security.IPrivateKey privateKey, Java.Security.Cert.X509Certificate[] chain)
        {
        }

        public void Ignore()
        {
        }

        public void Cancel()
        {
        }
    }

    public class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();

        public void RemoveAllCookie()
        {
        }

        public void RemoveSessionCookie()
        {
        }

        public void Flush()
        {
        }
    }

    public class CookieSyncManager : Java.Lang.Object
    {
        public static CookieSyncManager CreateInstance(Context context) => new CookieSyncManager();

        public void StartSync()
        {
        }

        public void StopSync()
        {
        }

        public void Sync()
        {
        }
    }
}

namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object
    {
        public string Url { get; set; }

        public int PrimaryError { get; set; }
    }
}

namespace Android.Widget
{
    public class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context)
            : base(context)
        {
        }

        public AbsoluteLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public partial class TextView
    {
        public Android.Text.TextUtils.TruncateAt Ellipsize { get; set; }
    }

    public partial class SeekBar
    {
        private IOnSeekBarChangeListener seekBarChangeListener;

        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener listener) => seekBarChangeListener = listener;

        /// <summary>The user drags the thumb to that progress.</summary>
        public void PerformDrag(int progress)
        {
            seekBarChangeListener?.OnStartTrackingTouch(this);
            Progress = Math.Max(0, Math.Min(progress, Max));
            seekBarChangeListener?.OnProgressChanged(this, Progress, true);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, true));
            seekBarChangeListener?.OnStopTrackingTouch(this);
        }

        public interface IOnSeekBarChangeListener : Android.Runtime.IJavaObject
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);

            void OnStartTrackingTouch(SeekBar seekBar);

            void OnStopTrackingTouch(SeekBar seekBar);
        }
    }
}

namespace Android.Locations
{
    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2
    }

    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            Provider = provider;
        }

        public string Provider { get; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public float Accuracy { get; set; }

        public long Time { get; set; }
    }

    public interface ILocationListener : Android.Runtime.IJavaObject
    {
        void OnLocationChanged(Location location);

        void OnProviderDisabled(string provider);

        void OnProviderEnabled(string provider);

        void OnStatusChanged(string provider, [Android.Runtime.GeneratedEnum] Availability status, Bundle extras);
    }

    public class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }
    }

    public enum Accuracy
    {
        NoRequirement = 0,
        Fine = 1,
        Coarse = 2,
        Low = 1,
        Medium = 2,
        High = 3
    }

    public class LocationProvider : Java.Lang.Object
    {
        public string Name { get; set; }
    }

    /// <summary>The device's position: every provider is on and gives the fix "lat,lon[,accuracy]" in
    /// DRABELIX_GPS while it is set, handed to listeners on the main thread every minTime (a second at
    /// least); without it the providers are off and there is no fix.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";

        private readonly Dictionary<ILocationListener, System.Threading.Timer> listeners = new Dictionary<ILocationListener, System.Threading.Timer>();

        private static string Gps => System.Environment.GetEnvironmentVariable("DRABELIX_GPS");

        /// <summary>
        /// The provider name is ignored: gps, network and passive are all on exactly when
        /// DRABELIX_GPS is set and not empty.
        /// </summary>
        public bool IsProviderEnabled(string provider) => !string.IsNullOrEmpty(Gps);

        public LocationProvider GetProvider(string name) => new LocationProvider { Name = name };

        public string GetBestProvider(Criteria criteria, bool enabledOnly) => enabledOnly && !IsProviderEnabled(GpsProvider) ? null : GpsProvider;

        /// <summary>
        /// Time is always the current moment, so a fix never looks stale. A value with fewer than
        /// two comma-separated parts gives null.
        /// </summary>
        public Location GetLastKnownLocation(string provider)
        {
            var parts = (Gps ?? string.Empty).Split(',');
            if (parts.Length < 2)
            {
                return null;
            }

            return new Location(provider)
            {
                Latitude = double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture),
                Longitude = double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture),
                Accuracy = parts.Length > 2 ? float.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture) : 0,
                Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            };
        }

        /// <summary>
        /// minDistance is ignored. Unlike Android, the listener hears the same fix each period even
        /// if it has not moved, and OnProviderEnabled, OnProviderDisabled and OnStatusChanged are
        /// never called.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            RemoveUpdates(listener);
            var handler = new Handler(Looper.MainLooper);
            lock (listeners)
            {
                listeners[listener] = new System.Threading.Timer(_ => handler.Post(() =>
                {
                    var location = GetLastKnownLocation(provider);
                    bool listening;
                    lock (listeners)
                    {
                        listening = listeners.ContainsKey(listener);
                    }

                    if (listening && location != null)
                    {
                        listener.OnLocationChanged(location);
                    }
                }), null, Math.Max(minTime, 1000), Math.Max(minTime, 1000));
            }
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (listeners)
            {
                if (listeners.Remove(listener, out var timer))
                {
                    timer.Dispose();
                }
            }
        }
    }
}

namespace Android.Graphics
{
    /// <summary>
    /// Every operation is ignored, so the matrix stays at its initial state. GetValues leaves the
    /// array as it was, unlike Android, which fills in nine values.
    /// </summary>
    public class Matrix : Java.Lang.Object
    {
        public void Reset()
        {
        }

        public bool PostRotate(float degrees) => true;

        public bool PostRotate(float degrees, float px, float py) => true;

        public bool PostScale(float sx, float sy) => true;

        public bool PostScale(float sx, float sy, float px, float py) => true;

        public bool PostTranslate(float dx, float dy) => true;

        public void GetValues(float[] values)
        {
        }
    }

    public class Shader : Java.Lang.Object
    {
        public enum TileMode
        {
            Clamp = 0,
            Repeat = 1,
            Mirror = 2
        }
    }

    public class BitmapShader : Shader
    {
        public BitmapShader(Bitmap bitmap, TileMode tileX, TileMode tileY)
        {
        }
    }
}

namespace Android.Views
{
    public class SurfaceView : View
    {
        public SurfaceView(Context context)
            : base(context)
        {
        }

        public SurfaceView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ISurfaceHolder Holder { get; } = new SurfaceHolder();

        private sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
        }
    }

    /// <summary>
    /// Only SurfaceCreated is ever called. Unlike Android, SurfaceChanged and SurfaceDestroyed are
    /// never called, and the holder has no canvas to lock.
    /// </summary>
    public static class SurfaceHolderExtensions
    {
        /// <summary>The surface exists once the screen is laid out: the callback hears so on the main thread.</summary>
        public static void AddCallback(this ISurfaceHolder holder, ISurfaceHolderCallback callback)
        {
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => callback.SurfaceCreated(holder));
        }
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }

        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Java.Security
{
    public interface IKey : Android.Runtime.IJavaObject
    {
    }

    public interface IPrivateKey : IKey
    {
    }

    /// <summary>Key stores are not kept on this device: loading one finds no entries.</summary>
    public class KeyStore : Java.Lang.Object
    {
        private KeyStore()
        {
        }

        /// <summary>
        /// Any type gives an empty store, unlike Android, which throws KeyStoreException for a type
        /// it does not know. Load ignores the stream and password.
        /// </summary>
        public static KeyStore GetInstance(string type) => new KeyStore();

        public void Load(System.IO.Stream stream, char[] password)
        {
        }

        public Java.Util.IEnumeration Aliases() => new Java.Util.Enumeration(new string[0]);

        public IEntry GetEntry(string alias, IProtectionParameter protParam) => null;

        public Cert.Certificate GetCertificate(string alias) => null;

        public interface IEntry : Android.Runtime.IJavaObject
        {
        }

        public interface IProtectionParameter : Android.Runtime.IJavaObject
        {
        }

        public sealed class PasswordProtection : Java.Lang.Object, IProtectionParameter
        {
            public PasswordProtection(char[] password)
            {
            }
        }

        public sealed class PrivateKeyEntry : Java.Lang.Object, IEntry
        {
            public IPrivateKey PrivateKey => null;

            public Cert.Certificate Certificate => null;

            public Cert.Certificate[] GetCertificateChain() => new Cert.Certificate[0];
        }
    }
}

namespace Java.Security.Cert
{
    public abstract class Certificate : Java.Lang.Object
    {
    }

    public abstract class X509Certificate : Certificate
    {
    }
}

namespace Java.Util
{
    public interface IEnumeration : Android.Runtime.IJavaObject
    {
        bool HasMoreElements { get; }

        Java.Lang.Object NextElement();
    }

    internal sealed class Enumeration : Java.Lang.Object, IEnumeration
    {
        private readonly Queue<string> items;

        public Enumeration(IEnumerable<string> items)
        {
            this.items = new Queue<string>(items);
        }

        public bool HasMoreElements => items.Count > 0;

        public Java.Lang.Object NextElement() => new Java.Lang.String(items.Dequeue());
    }
}

namespace Android.Graphics
{
    public enum ImageFormatType
    {
        Unknown = 0,
        Nv21 = 17,
        Jpeg = 256,
        Yuv420888 = 35
    }

    public class YuvImage : Java.Lang.Object
    {
        public YuvImage(byte[] yuv, ImageFormatType format, int width, int height, int[] strides)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>
        /// Writes nothing to the stream yet returns true, unlike Android, which writes the JPEG
        /// bytes.
        /// </summary>
        public bool CompressToJpeg(Rect rectangle, int quality, System.IO.Stream stream) => true;
    }
}

namespace Android.Hardware
{
    /// <summary>The host has no sensors.</summary>
    public class SensorManager : Java.Lang.Object
    {
    }
}

namespace Java.Net
{
    public class InetAddress : Java.Lang.Object
    {
    }
}

namespace Org.Json
{
    /// <summary>A JSON object, over System.Text.Json.</summary>
    public class JSONObject : Java.Lang.Object
    {
        private readonly System.Text.Json.Nodes.JsonObject json;

        public JSONObject()
        {
            json = new System.Text.Json.Nodes.JsonObject();
        }

        public JSONObject(string text)
        {
            // Text that is not valid JSON throws System.Text.Json's JsonException here, not
            // JSONException as on Android. Valid JSON that is not an object throws JSONException.
            json = System.Text.Json.Nodes.JsonNode.Parse(text) as System.Text.Json.Nodes.JsonObject ?? throw new JSONException("Value is not a JSONObject");
        }

        public bool Has(string name) => json.ContainsKey(name);

        public string GetString(string name) => json[name]?.ToString() ?? throw new JSONException("No value for " + name);

        public string OptString(string name) => json[name]?.ToString() ?? string.Empty;

        /// <summary>
        /// A null value is stored as a JSON null and Has then gives true, unlike Android, where
        /// putting null removes the name.
        /// </summary>
        public JSONObject Put(string name, string value)
        {
            json[name] = value;
            return this;
        }

        public override string ToString() => json.ToJsonString();
    }

    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message)
            : base(message)
        {
        }
    }
}
