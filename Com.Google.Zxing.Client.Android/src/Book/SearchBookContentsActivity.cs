/*
 * Wraps a Java activity class and its nested AsyncTask subclass as C# peers, so managed code can
 * create them and call their members through JNI. Each type keeps its own static _members cache.
 * The cache resolves the Java class and looks members up by a "name.signature" string. Every
 * method packs its arguments into a stack-allocated JniArgumentValue buffer, invokes through that
 * cache, and wraps any returned reference with GetObject. Object arguments travel as their
 * handles, with null sent as IntPtr.Zero. Java arrays made for a call are copied back into the
 * managed array and released in finally blocks.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Google.Zxing.Client.Android;
using Java.Interop;
using Java.Lang;
using Org.Json;

namespace Com.Google.Zxing.Client.Android.Book
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android.book']/class[@name='SearchBookContentsActivity']"
    [global::Android.Runtime.Register("com/google/zxing/client/android/book/SearchBookContentsActivity", DoNotGenerateAcw = true)]
    public sealed class SearchBookContentsActivity : global::Android.App.Activity
    {
        /// <summary>
        /// Static cache shared by every instance: it holds the Java class reference and looks up
        /// constructors and methods by the exact name and JNI signature strings used below. A
        /// string that does not match the Java declaration fails when that member is called, not
        /// when this type loads.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/google/zxing/client/android/book/SearchBookContentsActivity", typeof(SearchBookContentsActivity));

        /// <summary>
        /// Raw JNI class handle borrowed from the cache; callers use it but do not own or delete
        /// it.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Hands the base peer machinery the per-class cache, so base-class calls resolve against
        /// this Java class.
        /// </summary>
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
        /// Used when the runtime wraps a Java object that already exists; transfer says whether
        /// this peer takes over the given reference (TransferLocalRef) or leaves it with the caller
        /// (DoNotTransfer).
        /// </summary>
        internal SearchBookContentsActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.zxing.client.android.book']/class[@name='SearchBookContentsActivity']/constructor[@name='SearchBookContentsActivity' and count(parameter)=0]"
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public SearchBookContentsActivity() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means this peer is already bound to an existing Java instance, so
            // no second Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            // Creation is split into three steps that must run in this order. StartCreateInstance
            // obtains a Java instance for the runtime type using the ()V constructor signature.
            // SetHandle then takes ownership of that local reference. FinishCreateInstance
            // completes construction against this.
            var __id = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__id.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.book']/class[@name='SearchBookContentsActivity']/method[@name='onCreate' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
        [global::Android.Runtime.Register("onCreate", "(Landroid/os/Bundle;)V", "")]
        public unsafe void OnCreate(global::Android.OS.Bundle p0)
        {
            // One slot for the single argument; stackalloc keeps the buffer off the managed heap,
            // which is why the method is unsafe.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // A null Bundle is sent to Java as a null reference (IntPtr.Zero) rather than rejected
            // here.
            __args[0] = new JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod("onCreate.(Landroid/os/Bundle;)V", this, __args);
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android.book']/class[@name='SearchBookContentsActivity.NetworkTask']"
        [global::Android.Runtime.Register("com/google/zxing/client/android/book/SearchBookContentsActivity$NetworkTask", DoNotGenerateAcw = true)]
        public sealed class NetworkTask : global::Android.OS.AsyncTask
        {
            /// <summary>
            /// The nested class needs its own cache because its JNI name uses $ to mark nesting, so
            /// the outer class's _members cannot resolve these members.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/google/zxing/client/android/book/SearchBookContentsActivity$NetworkTask", typeof(SearchBookContentsActivity.NetworkTask));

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
            /// Wraps an existing Java task object; there is no public constructor, so instances
            /// only come from Java references.
            /// </summary>
            internal NetworkTask(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.book']/class[@name='SearchBookContentsActivity.NetworkTask']/method[@name='doInBackground' and count(parameter)=1 and parameter[1][@type='java.lang.Object...']]"
            [global::Android.Runtime.Register("doInBackground", "([Ljava/lang/Object;)Ljava/lang/Object;", "")]
            protected override unsafe global::Java.Lang.Object DoInBackground(params global::Java.Lang.Object[] p0)
            {
                // NewArray builds a Java Object[] local reference holding the elements of p0. The
                // finally block copies the elements back into p0 and deletes that reference, so an
                // element the Java method replaces shows up in the managed array.
                IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray<Java.Lang.Object>(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("doInBackground.([Ljava/lang/Object;)Ljava/lang/Object;", this, __args);
                    // The result's local reference is handed to the wrapper with TransferLocalRef;
                    // a null Java result comes back as null.
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Runs even when the invoke throws, so the array's local reference is not
                    // leaked; copy-back and deletion are skipped when p0 is null.
                    if (p0 != null)
                    {
                        global::Android.Runtime.JNIEnv.CopyArray<Java.Lang.Object>(native_p0, p0);
                        global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                    }
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.book']/class[@name='SearchBookContentsActivity.NetworkTask']/method[@name='doInBackground' and count(parameter)=1 and parameter[1][@type='java.lang.String...']]"
            [global::Android.Runtime.Register("doInBackground", "([Ljava/lang/String;)Lorg/json/JSONObject;", "")]
            protected unsafe global::Org.Json.JSONObject DoInBackground(params string[] p0)
            {
                // Same marshaling as the Object[] overload but for the String[] signature that
                // returns a JSONObject. The strings are placed in a Java String[], then copied
                // back and released in finally.
                IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("doInBackground.([Ljava/lang/String;)Lorg/json/JSONObject;", this, __args);
                    // GetObject wraps the reply as a JSONObject peer and takes ownership of its
                    // local reference.
                    return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    if (p0 != null)
                    {
                        global::Android.Runtime.JNIEnv.CopyArray(native_p0, p0);
                        global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                    }
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.book']/class[@name='SearchBookContentsActivity.NetworkTask']/method[@name='onPostExecute' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
            [global::Android.Runtime.Register("onPostExecute", "(Lorg/json/JSONObject;)V", "")]
            protected unsafe void OnPostExecute(global::Org.Json.JSONObject p0)
            {
                // A null JSONObject is passed through as a null reference, so the Java
                // onPostExecute receives null instead of this side throwing.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                _members.InstanceMethods.InvokeAbstractVoidMethod("onPostExecute.(Lorg/json/JSONObject;)V", this, __args);
            }
        }
    }
}
