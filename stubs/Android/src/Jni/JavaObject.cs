// Stand-in for Mono.Android's Java peer base: Java.Lang.Object, its handle and ownership, and the
// [Register] attribute the bindings carry. Java objects here are managed objects with a handle
// (see JavaVM.cs); GetObject gives the managed wrapper of a handle.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }

        public string Signature { get; set; }

        public string Connector { get; set; }

        public bool DoNotGenerateAcw { get; set; }

        public int ApiSince { get; set; }
    }
}

namespace Java.Lang
{
    using Android.Runtime;

    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject
    {
        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
            if (handle != IntPtr.Zero)
                JavaVM.SetPeer(handle, this);
        }

        // Mono.Android's conversions between Java boxes and C# values.
        public static implicit operator Object(bool v) => new Boolean(v);
        public static implicit operator Object(int v) => new Integer(v);
        public static implicit operator Object(long v) => new Long(v);
        public static implicit operator Object(float v) => new Float(v);
        public static implicit operator Object(double v) => new Double(v);
        public static implicit operator Object(string v) => v == null ? null : new String(v);
        public static explicit operator bool(Object o) => ((Boolean)o).Value;
        public static explicit operator int(Object o) => ((Integer)o).Value;
        public static explicit operator long(Object o) => ((Long)o).Value;
        public static explicit operator float(Object o) => ((Float)o).Value;
        public static explicit operator double(Object o) => ((Double)o).Value;
        public static explicit operator string(Object o) => o?.ToString();

        private static readonly object peerGate = new object();

        public IntPtr Handle { get; private set; }

        /// <summary>
        /// A peer made in C# is its own Java object; it gets its handle when first handed to Java.
        /// </summary>
        internal IntPtr EnsureHandle()
        {
            lock (peerGate)
            {
                if (Handle == IntPtr.Zero)
                    Handle = JavaVM.Register(this);
                return Handle;
            }
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            T result = (T)JavaVM.GetObject(handle, typeof(T));
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaVM.Release(handle);
            return result;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return (T)JavaVM.GetObject(handle, typeof(T));
        }

        public static Object GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return GetObject<Object>(handle, transfer);
        }

        public virtual Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return null; }
        }

        protected virtual IntPtr ThresholdClass
        {
            get { return IntPtr.Zero; }
        }

        protected virtual System.Type ThresholdType
        {
            get { return GetType(); }
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            if (value != IntPtr.Zero)
                JavaVM.SetPeer(value, this);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
