/*
 * Wraps a Java handler class and its nested state enum for managed callers. The handler forwards a
 * single call, QuitSynchronously, over JNI, and instances are obtained only through the runtime's
 * handle constructor because no public constructor exists. The nested State type exposes three
 * enum constants, each read from a Java static field whenever its property is accessed.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Google.Zxing.Client.Android
{
	[global::Android.Runtime.Register ("com/google/zxing/client/android/CaptureActivityHandler", DoNotGenerateAcw=true)]
	public sealed class CaptureActivityHandler : global::Android.OS.Handler {

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/CaptureActivityHandler", typeof (CaptureActivityHandler));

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

		/// <summary>
		/// The only constructor: the runtime passes the reference of an existing Java handler, so
		/// managed code cannot create one directly.
		/// </summary>
		internal CaptureActivityHandler (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("quitSynchronously", "()V", "")]
		public unsafe void QuitSynchronously ()
		{
			// The ()V signature takes no arguments, so null is passed; the JNI call is
			// synchronous, and the managed caller resumes only once the Java method returns.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("quitSynchronously.()V", this, null);
		}

		[global::Android.Runtime.Register ("com/google/zxing/client/android/CaptureActivityHandler$State", DoNotGenerateAcw=true)]
		public sealed class State : global::Java.Lang.Enum {

			/// <summary>
			/// A separate table for the nested Java enum class, kept apart from the outer handler's
			/// table.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/CaptureActivityHandler$State", typeof (State));

			[global::Android.Runtime.Register ("DONE")]
			public static global::Com.Google.Zxing.Client.Android.CaptureActivityHandler.State Done {
				get {
					// The DONE static field is read from Java on every access rather than cached,
					// and TransferLocalRef hands the returned local reference to the wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.CaptureActivityHandler.State> (_members.StaticFields.GetObjectValue ("DONE.Lcom/google/zxing/client/android/CaptureActivityHandler$State;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PREVIEW")]
			public static global::Com.Google.Zxing.Client.Android.CaptureActivityHandler.State Preview {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.CaptureActivityHandler.State> (_members.StaticFields.GetObjectValue ("PREVIEW.Lcom/google/zxing/client/android/CaptureActivityHandler$State;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SUCCESS")]
			public static global::Com.Google.Zxing.Client.Android.CaptureActivityHandler.State Success {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Google.Zxing.Client.Android.CaptureActivityHandler.State> (_members.StaticFields.GetObjectValue ("SUCCESS.Lcom/google/zxing/client/android/CaptureActivityHandler$State;").Handle, JniHandleOwnership.TransferLocalRef);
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

			/// <summary>
			/// Enum wrappers are made only by the runtime from an existing Java constant's
			/// reference.
			/// </summary>
			internal State (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		}
	}
}
