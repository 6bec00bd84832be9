/*
 * Exposes a Java camera-control class and a Java enum with Auto, Off and On constants to C#, each
 * call crossing JNI through a static per-class member cache. The camera wrapper keeps no managed
 * state of its own. Every property read and method call is a fresh Java call, so the Java object
 * behind Handle is the only state, and callers see whatever it reports at that moment. The enum
 * constants are read from Java static fields on each access. ReadPref, ValueOf and Values are
 * static calls that return Java enum instances wrapped as managed peers.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Com.Google.Zxing.Client.Android.Camera
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']"
    [global::Android.Runtime.Register("com/google/zxing/client/android/camera/CameraManager", DoNotGenerateAcw = true)]
    public sealed class CameraManager : Java.Lang.Object
    {
        /// <summary>
        /// Static cache shared by all CameraManager instances; it holds the Java class and finds
        /// each member by its "name.signature" string on first use.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/google/zxing/client/android/camera/CameraManager", typeof(CameraManager));

        /// <summary>
        /// Raw JNI class handle borrowed from the cache; it is not owned by callers.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report this wrapper's Java class and managed type to
        /// the base peer code, which uses them when deciding how to dispatch calls.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java CameraManager reference; transfer decides whether this peer takes
        /// that reference over.
        /// </summary>
        internal CameraManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/constructor[@name='CameraManager' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [global::Android.Runtime.Register(".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe CameraManager(global::Android.Content.Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // When the peer is already bound to a Java object, return without building another
            // one.
            if (Handle != IntPtr.Zero)
                return;

            // The single Context argument is passed by handle; a null Context is sent as a null
            // JNI reference, not rejected here.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
            // StartCreateInstance, SetHandle and FinishCreateInstance must run in this order with
            // the same signature and arguments: the Java instance's local reference is owned via
            // SetHandle before construction is finished against this.
            var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;)V", GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;)V", this, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/method[@name='getFramingRect' and count(parameter)=0]"
        public unsafe global::Android.Graphics.Rect FramingRect
        {
            [global::Android.Runtime.Register("getFramingRect", "()Landroid/graphics/Rect;", "GetGetFramingRectHandler")]
            get
            {
                // Each read makes a new JNI call and wraps the returned Rect. The value is null
                // when the Java getter returns null. Reading it repeatedly repeats the crossing,
                // so take a local copy when several fields of the rectangle are needed.
                return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect>(_members.InstanceMethods.InvokeAbstractObjectMethod("getFramingRect.()Landroid/graphics/Rect;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/method[@name='getFramingRectInPreview' and count(parameter)=0]"
        public unsafe global::Android.Graphics.Rect FramingRectInPreview
        {
            [global::Android.Runtime.Register("getFramingRectInPreview", "()Landroid/graphics/Rect;", "GetGetFramingRectInPreviewHandler")]
            get
            {
                // Same pattern as FramingRect but for the getFramingRectInPreview getter; the two
                // rectangles come from separate Java calls and are not tied together on this side.
                return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect>(_members.InstanceMethods.InvokeAbstractObjectMethod("getFramingRectInPreview.()Landroid/graphics/Rect;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/method[@name='isOpen' and count(parameter)=0]"
        public unsafe bool IsOpen
        {
            [global::Android.Runtime.Register("isOpen", "()Z", "GetIsOpenHandler")]
            get
            {
                // Returns the Java boolean directly; nothing is cached, so the value reflects the
                // Java object's state at the moment of the read.
                return _members.InstanceMethods.InvokeAbstractBooleanMethod("isOpen.()Z", this, null);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/method[@name='closeDriver' and count(parameter)=0]"
        [global::Android.Runtime.Register("closeDriver", "()V", "")]
        public unsafe void CloseDriver()
        {
            // No arguments, so null is passed in place of an argument buffer.
            _members.InstanceMethods.InvokeAbstractVoidMethod("closeDriver.()V", this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/method[@name='openDriver' and count(parameter)=1 and parameter[1][@type='android.view.SurfaceHolder']]"
        [global::Android.Runtime.Register("openDriver", "(Landroid/view/SurfaceHolder;)V", "")]
        public unsafe void OpenDriver(global::Android.Views.ISurfaceHolder p0)
        {
            // The ISurfaceHolder is cast to Java.Lang.Object to obtain its handle. An
            // implementation that is not a Java peer therefore throws InvalidCastException here,
            // while a null holder is sent as a null reference.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod("openDriver.(Landroid/view/SurfaceHolder;)V", this, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/method[@name='requestPreviewFrame' and count(parameter)=2 and parameter[1][@type='android.os.Handler'] and parameter[2][@type='int']]"
        [global::Android.Runtime.Register("requestPreviewFrame", "(Landroid/os/Handler;I)V", "")]
        public unsafe void RequestPreviewFrame(global::Android.OS.Handler p0, int p1)
        {
            // Two slots filled in the order of the (Landroid/os/Handler;I)V signature: the
            // Handler's handle first, then the int. The slot order must match the signature or the
            // JNI types mismatch.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
            // The int is passed by value as a JNI int; no range check is made on this side.
            __args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeAbstractVoidMethod("requestPreviewFrame.(Landroid/os/Handler;I)V", this, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/method[@name='setManualFramingRect' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [global::Android.Runtime.Register("setManualFramingRect", "(II)V", "")]
        public unsafe void SetManualFramingRect(int p0, int p1)
        {
            // Both ints go by value in the order p0, p1, matching the (II)V signature; nothing is
            // validated before the call.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0);
            __args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeAbstractVoidMethod("setManualFramingRect.(II)V", this, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/method[@name='setTorch' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register("setTorch", "(Z)V", "")]
        public unsafe void SetTorch(bool p0)
        {
            // The bool is marshaled as a JNI boolean, the Z in the signature.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0);
            _members.InstanceMethods.InvokeAbstractVoidMethod("setTorch.(Z)V", this, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/method[@name='startPreview' and count(parameter)=0]"
        [global::Android.Runtime.Register("startPreview", "()V", "")]
        public unsafe void StartPreview()
        {
            // Parameterless void call. A Java exception raised by the method reaches the caller as
            // a managed exception.
            _members.InstanceMethods.InvokeAbstractVoidMethod("startPreview.()V", this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='CameraManager']/method[@name='stopPreview' and count(parameter)=0]"
        [global::Android.Runtime.Register("stopPreview", "()V", "")]
        public unsafe void StopPreview()
        {
            // Same parameterless pattern as StartPreview, with its own signature string.
            _members.InstanceMethods.InvokeAbstractVoidMethod("stopPreview.()V", this, null);
        }
    }

    /// <summary>
    /// Camera front light mode.
    /// </summary>
    [global::Android.Runtime.Register("com/google/zxing/client/android/camera/FrontLightMode", DoNotGenerateAcw = true)]
    public sealed class FrontLightMode : global::Java.Lang.Enum
    {
        /// <summary>
        /// The enum class gets its own cache; its static-field and static-method lookups are
        /// separate from CameraManager's.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/google/zxing/client/android/camera/FrontLightMode", typeof(FrontLightMode));

        /// <summary>
        /// Raw JNI handle of the enum class, borrowed from the cache.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::Android.Runtime.Register("AUTO")]
        public static global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode Auto
        {
            // Reads the static AUTO field on every access and wraps the reference. Compare results
            // with Equals, which asks the Java side, rather than relying on C# reference equality
            // between wrappers.
            get { return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode>(_members.StaticFields.GetObjectValue("AUTO.Lcom/google/zxing/client/android/camera/FrontLightMode;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register("OFF")]
        public static global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode Off
        {
            // Same static-field read as Auto, for the OFF field.
            get { return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode>(_members.StaticFields.GetObjectValue("OFF.Lcom/google/zxing/client/android/camera/FrontLightMode;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        [global::Android.Runtime.Register("ON")]
        public static global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode On
        {
            // Same static-field read as Auto, for the ON field.
            get { return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode>(_members.StaticFields.GetObjectValue("ON.Lcom/google/zxing/client/android/camera/FrontLightMode;").Handle, JniHandleOwnership.TransferLocalRef); }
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
        /// The only constructor wraps an existing Java reference, so enum instances come from Java
        /// and are never created from C#.
        /// </summary>
        internal FrontLightMode(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='FrontLightMode']/method[@name='readPref' and count(parameter)=1 and parameter[1][@type='android.content.SharedPreferences']]"
        [global::Android.Runtime.Register("readPref", "(Landroid/content/SharedPreferences;)Lcom/google/zxing/client/android/camera/FrontLightMode;", "")]
        public static unsafe global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode ReadPref(global::Android.Content.ISharedPreferences sharedPrefs)
        {
            // Static call, so no instance is needed. The preferences object is passed by handle,
            // and the returned constant is wrapped, or null if Java returns null.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((sharedPrefs == null) ? IntPtr.Zero : ((global::Java.Lang.Object)sharedPrefs).Handle);
            return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode>(_members.StaticMethods.InvokeObjectMethod("readPref.(Landroid/content/SharedPreferences;)Lcom/google/zxing/client/android/camera/FrontLightMode;", __args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='FrontLightMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/google/zxing/client/android/camera/FrontLightMode;", "")]
        public static unsafe global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode ValueOf(string p0)
        {
            // NewString creates a Java string local reference, which the finally block deletes
            // even if valueOf throws. Java enum valueOf matches constant names exactly:
            // ValueOf("ON") yields the constant also exposed as On, while "on" does not match.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/google/zxing/client/android/camera/FrontLightMode;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.camera']/class[@name='FrontLightMode']/method[@name='values' and count(parameter)=0]"
        [global::Android.Runtime.Register("values", "()[Lcom/google/zxing/client/android/camera/FrontLightMode;", "")]
        public static unsafe global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode[] Values()
        {
            // GetArray turns the returned Java array into a managed FrontLightMode[]; the typeof
            // argument sets the element type, and TransferLocalRef releases the array's local
            // reference.
            return (global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode[]) JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lcom/google/zxing/client/android/camera/FrontLightMode;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Google.Zxing.Client.Android.Camera.FrontLightMode));
        }
    }
}
