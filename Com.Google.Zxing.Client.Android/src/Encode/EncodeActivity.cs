/*
 * Wraps a Java activity class as a sealed C# peer. It can be created from C#, attached to an
 * existing Java instance, and have its onCreate(Bundle) invoked through JNI via a static per-class
 * member cache.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Zxing.Client.Android.Encode
{
    /// <summary>
    /// The Encode activity from the ZXing Android app.
    /// </summary>
    [global::Android.Runtime.Register("com/google/zxing/client/android/encode/EncodeActivity", DoNotGenerateAcw = true)]
    public sealed class EncodeActivity : global::Android.App.Activity
    {
        /// <summary>
        /// Static cache holding the Java class and finding the constructor and onCreate by their
        /// signature strings.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/google/zxing/client/android/encode/EncodeActivity", typeof(EncodeActivity));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Attaches to an existing Java activity; transfer decides who owns that reference.
        /// </summary>
        internal EncodeActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public EncodeActivity() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Already bound to a Java instance, so no second Java object is built.
            if (Handle != IntPtr.Zero) return;

            // Start, set, finish must run in this order: SetHandle takes ownership of the new
            // instance's local reference before FinishCreateInstance completes construction
            // against this.
            var __id = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            
            SetHandle(__id.Handle, JniHandleOwnership.TransferLocalRef);

            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        [global::Android.Runtime.Register("onCreate", "(Landroid/os/Bundle;)V", "")]
        public unsafe void OnCreate(global::Android.OS.Bundle p0)
        {
            // A null Bundle becomes a null JNI reference, and the call is resolved through
            // _members by the onCreate name and signature.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod("onCreate.(Landroid/os/Bundle;)V", this, __args);
        }
    }
}
