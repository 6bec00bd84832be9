/*
 * Forwards static download and URI calls to a Java helper class and wraps its content-type enum.
 * Each download takes a string and a ContentType; the string is turned into a Java string for the
 * call, that string is released in a finally block, and the result arrives as a Java CharSequence.
 * The string-returning overloads call the CharSequence versions and convert the result with
 * ToString, so a null result stays null. ContentType has four constants plus ValueOf and Values,
 * and each of these reads from Java on every call.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Google.Zxing.Client.Android
{
	[global::Android.Runtime.Register ("com/google/zxing/client/android/HttpHelper", DoNotGenerateAcw=true)]
	public sealed class HttpHelper : global::Java.Lang.Object {

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/HttpHelper", typeof (HttpHelper));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal HttpHelper (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("downloadViaHttp", "(Ljava/lang/String;Lcom/google/zxing/client/android/HttpHelper$ContentType;)Ljava/lang/CharSequence;", "")]
		public static unsafe global::Java.Lang.ICharSequence DownloadViaHttpFormatted (string p0, global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType p1)
		{
			// NewString creates a Java string local reference for the call; it is deleted in
			// finally so it is freed even when the Java method throws.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				const string __id = "downloadViaHttp.(Ljava/lang/String;Lcom/google/zxing/client/android/HttpHelper$ContentType;)Ljava/lang/CharSequence;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null ContentType is sent as a zero handle; what happens then is decided by the
				// Java method.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// StaticMethods is used because the Java method is static and needs no instance;
				// TransferLocalRef then gives ownership of the returned local reference to the
				// CharSequence wrapper.
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public static string DownloadViaHttp (string p0, global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType p1)
		{
			// The null-conditional returns null for a null Java result instead of throwing, and
			// otherwise converts the CharSequence to a managed string.
			return DownloadViaHttpFormatted (p0, p1)?.ToString ();
		}

		[global::Android.Runtime.Register ("downloadViaHttp", "(Ljava/lang/String;Lcom/google/zxing/client/android/HttpHelper$ContentType;I)Ljava/lang/CharSequence;", "")]
		public static unsafe global::Java.Lang.ICharSequence DownloadViaHttpFormatted (string p0, global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType p1, int p2)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				const string __id = "downloadViaHttp.(Ljava/lang/String;Lcom/google/zxing/client/android/HttpHelper$ContentType;I)Ljava/lang/CharSequence;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public static string DownloadViaHttp (string p0, global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType p1, int p2)
		{
			// Adds the extra int and otherwise behaves like the two-argument string overload,
			// including returning null for a null result.
			return DownloadViaHttpFormatted (p0, p1, p2)?.ToString ();
		}

		[global::Android.Runtime.Register ("unredirect", "(Ljava/net/URI;)Ljava/net/URI;", "")]
		public static unsafe global::Java.Net.URI Unredirect (global::Java.Net.URI p0)
		{
			const string __id = "unredirect.(Ljava/net/URI;)Ljava/net/URI;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null URI is sent as a zero handle, and the result is wrapped in a URI peer that
			// owns the returned local reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Net.URI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("com/google/zxing/client/android/HttpHelper$ContentType", DoNotGenerateAcw=true)]
		public sealed class ContentType : global::Java.Lang.Enum {

			/// <summary>
			/// A table separate from the outer helper's, bound to the nested Java enum class.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/HttpHelper$ContentType", typeof (ContentType));

			[global::Android.Runtime.Register ("HTML")]
			public static global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType Html {
				get {
					// The HTML static field is read from Java on every access, as are the three
					// constants after it.
					return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType> (_members.StaticFields.GetObjectValue ("HTML.Lcom/google/zxing/client/android/HttpHelper$ContentType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("JSON")]
			public static global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType Json {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType> (_members.StaticFields.GetObjectValue ("JSON.Lcom/google/zxing/client/android/HttpHelper$ContentType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TEXT")]
			public static global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType Text {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType> (_members.StaticFields.GetObjectValue ("TEXT.Lcom/google/zxing/client/android/HttpHelper$ContentType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("XML")]
			public static global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType Xml {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType> (_members.StaticFields.GetObjectValue ("XML.Lcom/google/zxing/client/android/HttpHelper$ContentType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal ContentType (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/google/zxing/client/android/HttpHelper$ContentType;", "")]
			public static unsafe new global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType ValueOf (string p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/google/zxing/client/android/HttpHelper$ContentType;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Lcom/google/zxing/client/android/HttpHelper$ContentType;", "")]
			public static unsafe global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType[] Values ()
			{
				const string __id = "values.()[Lcom/google/zxing/client/android/HttpHelper$ContentType;";
				// The call takes no arguments, so null is passed; JNIEnv.GetArray turns the
				// returned Java array into a managed ContentType array and takes over its local
				// reference.
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Google.Zxing.Client.Android.HttpHelper.ContentType));
			}

		}
	}
}
