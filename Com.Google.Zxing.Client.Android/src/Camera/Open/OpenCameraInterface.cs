/*
 * Exposes one static Java method that returns an Android camera object wrapped as a managed
 * Android.Hardware.Camera peer; the type holds no state and needs no instance.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Google.Zxing.Client.Android.Camera.Open
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android.camera.open']/class[@name='OpenCameraInterface']"
    [global::Android.Runtime.Register("com/google/zxing/client/android/camera/open/OpenCameraInterface", DoNotGenerateAcw = true)]
    public sealed class OpenCameraInterface : Java.Lang.Object
    {
        /// <summary>
        /// Per-class cache used only to resolve the static open() method by its signature.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/google/zxing/client/android/camera/open/OpenCameraInterface", typeof(OpenCameraInterface));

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
        /// Wraps an existing Java reference; nothing in this type requires an instance.
        /// </summary>
        internal OpenCameraInterface(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera.open']/class[@name='OpenCameraInterface']/method[@name='open' and count(parameter)=0]"
        [global::Android.Runtime.Register("open", "()Landroid/hardware/Camera;", "")]
        public static unsafe global::Android.Hardware.Camera Open()
        {
            // Static JNI call with no arguments, so null replaces the argument buffer. The
            // returned reference is wrapped with ownership taken. A null result from Java comes
            // back as null, which callers must check before using the camera.
            return global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera>(_members.StaticMethods.InvokeObjectMethod("open.()Landroid/hardware/Camera;", null).Handle, JniHandleOwnership.TransferLocalRef);
        }

    }
}
