// Stand-in for Mono.Android's Java.Lang / Java.IO types the app side calls: char sequences, boxed
// values, runnables, Java exceptions and files (over the host's file system).
using System;

namespace Java.Lang
{
    public interface ICharSequence : Android.Runtime.IJavaObject
    {
        int Length();

        char CharAt(int index);
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value ?? string.Empty;
        }

        public int Length() => value.Length;

        public char CharAt(int index) => value[index];

        public override string ToString() => value;
    }

    public sealed class Integer : Object
    {
        public Integer(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public int IntValue() => Value;

        public static implicit operator Integer(int value) => new Integer(value);

        public override string ToString() => Value.ToString();
    }

    public sealed class Long : Object
    {
        public Long(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public long LongValue() => Value;

        public override string ToString() => Value.ToString();
    }

    public sealed class Float : Object
    {
        public Float(float value)
        {
            Value = value;
        }

        public float Value { get; }

        public float FloatValue() => Value;

        /// <summary>
        /// For a whole number this gives "1" where Java's Float.toString gives "1.0", and it has no
        /// Java's "NaN"/"Infinity" spellings, since the text comes from .NET formatting.
        /// </summary>
        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public sealed class Double : Object
    {
        public Double(double value)
        {
            Value = value;
        }

        public double Value { get; }

        public double DoubleValue() => Value;

        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public sealed class Boolean : Object
    {
        public Boolean(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public bool BooleanValue() => Value;

        public static implicit operator Boolean(bool value) => new Boolean(value);

        public static Boolean True { get; } = new Boolean(true);

        public static Boolean False { get; } = new Boolean(false);

        public override string ToString() => Value ? "true" : "false";
    }

    public interface IRunnable : Android.Runtime.IJavaObject
    {
        void Run();
    }

    public class Runnable : Object, IRunnable
    {
        private readonly Action action;

        public Runnable(Action action)
        {
            this.action = action;
        }

        public void Run() => action?.Invoke();
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message)
            : base(message)
        {
        }

        public string LocalizedMessage => Message;

        public void PrintStackTrace() => Console.Error.WriteLine(this);
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message)
            : base(message)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message)
            : base(message)
        {
        }
    }

    public static class StringExtensions
    {
        public static ICharSequence ToJavaString(this string text) => new String(text);
    }
}

namespace Java.IO
{
    /// <summary>A path on the host's file system.</summary>
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public File(File dir, string name)
            : this(System.IO.Path.Combine(dir.Path, name))
        {
        }

        public File(string dir, string name)
            : this(System.IO.Path.Combine(dir, name))
        {
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public string Name => System.IO.Path.GetFileName(Path);

        public string Parent => System.IO.Path.GetDirectoryName(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        public bool IsDirectory => System.IO.Directory.Exists(Path);

        public long Length() => System.IO.File.Exists(Path) ? new System.IO.FileInfo(Path).Length : 0;

        public bool Mkdirs()
        {
            if (Exists())
            {
                return false;
            }

            System.IO.Directory.CreateDirectory(Path);
            return true;
        }

        /// <summary>
        /// Only a file is removed; a directory, even an empty one, gives false, unlike
        /// java.io.File.delete, which also deletes an empty directory.
        /// </summary>
        public bool Delete()
        {
            if (System.IO.File.Exists(Path))
            {
                System.IO.File.Delete(Path);
                return true;
            }

            return false;
        }

        public override string ToString() => Path;
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message)
            : base(message)
        {
        }
    }
}

namespace Java.Lang
{
    public sealed class StringBuilder : Object
    {
        private readonly System.Text.StringBuilder builder = new System.Text.StringBuilder();

        /// <summary>
        /// A null argument appends nothing here, as .NET's StringBuilder does, where Java's
        /// StringBuilder.append appends the text "null".
        /// </summary>
        public StringBuilder Append(string value)
        {
            builder.Append(value);
            return this;
        }

        public StringBuilder Append(object value)
        {
            builder.Append(value);
            return this;
        }

        public int Length() => builder.Length;

        public override string ToString() => builder.ToString();
    }
}

namespace Java.Nio
{
    public class ByteBuffer : Java.Lang.Object
    {
        private readonly byte[] data;
        private int position;

        public ByteBuffer(byte[] data)
        {
            this.data = data;
        }

        public static ByteBuffer Wrap(byte[] array) => new ByteBuffer(array);

        public int Capacity() => data.Length;

        public ByteBuffer Position(int newPosition)
        {
            position = newPosition;
            return this;
        }

        /// <summary>
        /// There is no limit and no range check of its own: reading past the end throws
        /// Array.Copy's ArgumentException rather than Java's BufferUnderflowException.
        /// </summary>
        public ByteBuffer Get(byte[] dst, int offset, int length)
        {
            System.Array.Copy(data, position, dst, offset, length);
            position += length;
            return this;
        }
    }
}

namespace Java.Lang
{
    public class Thread : Object, IRunnable
    {
        private readonly System.Threading.Thread thread;
        private readonly Action action;

        public Thread(Action action)
        {
            this.action = action;
            // A background thread does not keep the process alive, unlike a Java thread started
            // from the non-daemon main thread.
            thread = new System.Threading.Thread(Run) { IsBackground = true };
        }

        public Thread(IRunnable runnable)
            : this(runnable.Run)
        {
        }

        public bool IsAlive => thread.IsAlive;

        public string Name
        {
            get => thread.Name;
            set => thread.Name = value;
        }

        public virtual void Run() => action?.Invoke();

        public void Start() => thread.Start();

        public void Join() => thread.Join();

        /// <summary>
        /// Join(0) here returns at once, as .NET's Thread.Join(0) does, where Java's join(0) waits
        /// until the thread ends.
        /// </summary>
        public void Join(long millis) => thread.Join((int)millis);

        public void Interrupt() => thread.Interrupt();

        public static void Sleep(long millis) => System.Threading.Thread.Sleep((int)millis);
    }
}
