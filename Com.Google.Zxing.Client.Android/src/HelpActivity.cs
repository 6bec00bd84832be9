/*
 * Wraps a Java activity that forwards no methods of its own and only handles construction, so all
 * other behaviour comes from the Activity base. The parameterless constructor creates the Java
 * instance, while the handle constructor wraps one the runtime already holds.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Google.Zxing.Client.Android
{
	[global::Android.Runtime.Register ("com/google/zxing/client/android/HelpActivity", DoNotGenerateAcw=true)]
	public sealed class HelpActivity : global::Android.App.Activity {

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/HelpActivity", typeof (HelpActivity));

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

		internal HelpActivity (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe HelpActivity () : base (IntPtr.Zero, 0)
		{
			// Creation is skipped when a Java object is already bound, so an existing peer is not
			// replaced by a second instance.
			if (Handle != global::System.IntPtr.Zero)
				return;
			// StartCreateInstance yields the new object's reference, SetHandle makes this wrapper
			// own it, and FinishCreateInstance then runs the ()V constructor.
			global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (peerReference.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);

		}
	}
}
