/*
 * Wraps a Java listener that acts as both a dialog cancel listener and a dialog click listener and
 * is built around an Activity passed to its constructor. Both callbacks forward their dialog, and
 * for clicks the reported value as well, to the Java object, which decides what is done with that
 * activity. The runtime uses the handle constructor to wrap an instance that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Google.Zxing.Client.Android
{
	[global::Android.Runtime.Register ("com/google/zxing/client/android/FinishListener", DoNotGenerateAcw=true)]
	public sealed class FinishListener : global::Java.Lang.Object, global::Android.Content.IDialogInterfaceOnCancelListener, global::Android.Content.IDialogInterfaceOnClickListener {

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/FinishListener", typeof (FinishListener));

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

		internal FinishListener (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Landroid/app/Activity;)V", "")]
		public unsafe FinishListener (global::Android.App.Activity p0) : base (IntPtr.Zero, 0)
		{
			// If a Java object is already bound to this wrapper, construction stops so that no
			// second Java listener is created.
			if (Handle != global::System.IntPtr.Zero)
				return;
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null activity is sent as a zero handle, and the same argument array is given to
			// StartCreateInstance and FinishCreateInstance, so the Java constructor receives the
			// activity.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Activity;)V", GetType (), __args);
			SetHandle (peerReference.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Activity;)V", this, __args);
		}

		[global::Android.Runtime.Register ("onCancel", "(Landroid/content/DialogInterface;)V", "")]
		public unsafe void OnCancel (global::Android.Content.IDialogInterface p0)
		{
			const string __id = "onCancel.(Landroid/content/DialogInterface;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null dialog is sent as a zero handle; the cancel handling itself runs in Java.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[global::Android.Runtime.Register ("onClick", "(Landroid/content/DialogInterface;I)V", "")]
		public unsafe void OnClick (global::Android.Content.IDialogInterface p0, int p1)
		{
			const string __id = "onClick.(Landroid/content/DialogInterface;I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

	}
}
