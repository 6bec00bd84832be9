// Stand-in for the Java library types the bound Java code (the RFID protocol and scanner
// bindings) names: dates, locales, observables, iterables, enums, URIs, regular expressions, weak
// references; and Android's ListActivity, AsyncTask and hardware Camera. Each has the binding
// constructor (handle, ownership) so peers can be made for them.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Util
{
    public class Date : Java.Lang.Object
    {
        public Date()
            : this(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
        {
        }

        public Date(long milliseconds)
        {
            Time = milliseconds;
        }

        public Date(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public long Time { get; set; }

        /// <summary>
        /// The "u" format gives text like "2000-01-31 12:00:00Z", not the layout of Java's
        /// Date.toString with weekday and zone name.
        /// </summary>
        public override string ToString() => DateTimeOffset.FromUnixTimeMilliseconds(Time).ToString("u");
    }

    public class Locale : Java.Lang.Object
    {
        public Locale(string language)
        {
            Language = language;
        }

        public Locale(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public static Locale Default { get; } = new Locale(System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName);

        public static Locale Us { get; } = new Locale("en");

        public string Language { get; }
    }

    public interface IObserver : IJavaObject
    {
        void Update(Observable o, Java.Lang.Object arg);
    }

    public class Observable : Java.Lang.Object
    {
        private readonly List<IObserver> observers = new List<IObserver>();
        private bool changed;

        public Observable()
        {
        }

        public Observable(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual void AddObserver(IObserver o)
        {
            // A null observer is accepted here, where java.util.Observable throws
            // NullPointerException.
            if (!observers.Contains(o))
            {
                observers.Add(o);
            }
        }

        public virtual void DeleteObserver(IObserver o) => observers.Remove(o);

        protected virtual void SetChanged() => changed = true;

        public virtual void NotifyObservers(Java.Lang.Object arg)
        {
            if (!changed)
            {
                return;
            }

            changed = false;
            // Observers are called in the order they were added, whereas java.util.Observable
            // notifies from the last added to the first.
            foreach (var observer in observers.ToArray())
            {
                observer.Update(this, arg);
            }
        }
    }

    public interface IIterator : IJavaObject
    {
        bool HasNext { get; }

        Java.Lang.Object Next();
    }
}

namespace Java.Util.Regex
{
    public sealed class Pattern : Java.Lang.Object
    {
        private Pattern(string regex)
        {
            Regex = new System.Text.RegularExpressions.Regex(regex);
        }

        public Pattern(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        internal System.Text.RegularExpressions.Regex Regex { get; }

        public static Pattern Compile(string regex) => new Pattern(regex);

        public Matcher Matcher(string input) => new Matcher(Regex.Match(input));
    }

    public sealed class Matcher : Java.Lang.Object
    {
        private readonly System.Text.RegularExpressions.Match match;

        internal Matcher(System.Text.RegularExpressions.Match match)
        {
            this.match = match;
        }

        /// <summary>
        /// Only the start of the first match is checked, not that it reaches the end of the input,
        /// so "ab" against pattern "a" gives true here but false in Java.
        /// </summary>
        public bool Matches() => match.Success && match.Index == 0;

        /// <summary>
        /// Every call reports the same first match instead of moving on to the next one as Java's
        /// find does.
        /// </summary>
        public bool Find() => match.Success;

        /// <summary>
        /// A group that took part in no match gives an empty string here, where Java gives null.
        /// </summary>
        public string Group(int group) => match.Groups[group].Value;
    }
}

namespace Java.Lang
{
    public interface IIterable : IJavaObject
    {
        Java.Util.IIterator Iterator();
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace Java.Lang.Ref
{
    public class WeakReference : Java.Lang.Object
    {
        private readonly System.WeakReference<Java.Lang.Object> target;

        public WeakReference(Java.Lang.Object referent)
        {
            target = new System.WeakReference<Java.Lang.Object>(referent);
        }

        public Java.Lang.Object Get() => target.TryGetTarget(out var value) ? value : null;
    }
}

namespace Java.Net
{
    public class URI : Java.Lang.Object
    {
        private readonly string text;

        public URI(string text)
        {
            this.text = text;
        }

        public URI(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override string ToString() => text;
    }
}

namespace Android.App
{
    public class ListActivity : Activity
    {
        public ListActivity()
        {
        }

        public ListActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Android.Widget.IListAdapter ListAdapter { get; set; }

        protected virtual void OnListItemClick(Android.Widget.ListView l, Android.Views.View v, int position, long id)
        {
        }
    }
}

namespace Android.OS
{
    public abstract class AsyncTask : Java.Lang.Object
    {
        protected AsyncTask()
        {
        }

        protected AsyncTask(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);

        protected virtual void OnPostExecute(Java.Lang.Object result)
        {
        }

        /// <summary>Runs DoInBackground on a pool thread, then OnPostExecute on the main thread.</summary>
        public AsyncTask Execute(params Java.Lang.Object[] @params)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(_ =>
            {
                var result = DoInBackground(@params);
                new Handler(Looper.MainLooper).Post(() => OnPostExecute(result));
            });
            return this;
        }
    }
}

namespace Android.Hardware
{
    /// <summary>The device camera: the host has none to open.</summary>
    public sealed class Camera : Java.Lang.Object
    {
        public Camera(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}
