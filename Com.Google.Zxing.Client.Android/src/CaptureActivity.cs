/*
 * Exposes a Java capture activity to managed code as a sealed Activity that also implements the
 * surface holder callback. Each method packs its arguments into a stack-allocated JNI argument
 * array and forwards the call by name and signature through the shared _members table, so the
 * behaviour lives on the Java side. The class reference, threshold class and threshold type all
 * come from that one static table, which ties this type to its Java class path. Managed callers
 * build an instance with the parameterless constructor, while the runtime uses the handle
 * constructor to wrap a Java instance that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Google.Zxing.Client.Android
{
	[global::Android.Runtime.Register ("com/google/zxing/client/android/CaptureActivity", DoNotGenerateAcw=true)]
	public sealed class CaptureActivity : global::Android.App.Activity, global::Android.Views.ISurfaceHolderCallback {

		/// <summary>
		/// Mirrors the Java constant registered under the same name; as a C# const its value is
		/// copied into calling assemblies at build time, so code that compares request codes must
		/// be rebuilt if it changes.
		/// </summary>
		[global::Android.Runtime.Register ("HISTORY_REQUEST_CODE")]
		public const int HistoryRequestCode = 47820;

		/// <summary>
		/// One lookup table for this Java class; every method below is resolved through it by its
		/// name-plus-signature string, so a mismatch in such a string shows up only when that
		/// method is called.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/CaptureActivity", typeof (CaptureActivity));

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
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the reference it is given.
		/// </summary>
		internal CaptureActivity (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CaptureActivity () : base (IntPtr.Zero, 0)
		{
			// When the base call has already bound a Java object to this wrapper, construction
			// stops here so that a second Java instance is not created for the same wrapper.
			if (Handle != global::System.IntPtr.Zero)
				return;
			// Two-step creation: StartCreateInstance returns a reference to the new Java object,
			// SetHandle makes this wrapper own it, and only then does FinishCreateInstance run the
			// Java constructor with the same ()V signature.
			global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (peerReference.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);

		}

		public unsafe global::Android.OS.Handler Handler {
			[global::Android.Runtime.Register ("getHandler", "()Landroid/os/Handler;", "GetGetHandlerHandler")] get {
				// TransferLocalRef makes the returned wrapper own the local reference from the
				// call; a null Java handler comes back as null.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getHandler.()Landroid/os/Handler;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("drawViewfinder", "()V", "")]
		public unsafe void DrawViewfinder ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("drawViewfinder.()V", this, null);
		}

		[global::Android.Runtime.Register ("onActivityResult", "(IILandroid/content/Intent;)V", "")]
		public unsafe void OnActivityResult (int p0, [global::Android.Runtime.GeneratedEnum] global::Android.App.Result p1, global::Android.Content.Intent p2)
		{
			const string __id = "onActivityResult.(IILandroid/content/Intent;)V";
			// Three slots in signature order: the request code, the Result enum sent as its int
			// value, and the intent, with a null intent sent as a zero handle.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue ((int) p1);
			__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[global::Android.Runtime.Register ("onCreate", "(Landroid/os/Bundle;)V", "")]
		public unsafe void OnCreate (global::Android.OS.Bundle p0)
		{
			const string __id = "onCreate.(Landroid/os/Bundle;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null bundle is sent as a zero handle, so the Java method receives null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[global::Android.Runtime.Register ("restartPreviewAfterDelay", "(J)V", "")]
		public unsafe void RestartPreviewAfterDelay (long p0)
		{
			const string __id = "restartPreviewAfterDelay.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The long fills the J slot of the signature unchanged; the unit of the delay is set
			// by the Java side.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[global::Android.Runtime.Register ("surfaceChanged", "(Landroid/view/SurfaceHolder;III)V", "")]
		public unsafe void SurfaceChanged (global::Android.Views.ISurfaceHolder p0, [global::Android.Runtime.GeneratedEnum] global::Android.Graphics.Format p1, int p2, int p3)
		{
			const string __id = "surfaceChanged.(Landroid/view/SurfaceHolder;III)V";
			// Four slots in signature order: the holder handle (zero for null), the Format enum
			// cast to its int value, then the two ints unchanged.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((int) p1);
			__args [2] = new JniArgumentValue (p2);
			__args [3] = new JniArgumentValue (p3);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[global::Android.Runtime.Register ("surfaceCreated", "(Landroid/view/SurfaceHolder;)V", "")]
		public unsafe void SurfaceCreated (global::Android.Views.ISurfaceHolder p0)
		{
			const string __id = "surfaceCreated.(Landroid/view/SurfaceHolder;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[global::Android.Runtime.Register ("surfaceDestroyed", "(Landroid/view/SurfaceHolder;)V", "")]
		public unsafe void SurfaceDestroyed (global::Android.Views.ISurfaceHolder p0)
		{
			const string __id = "surfaceDestroyed.(Landroid/view/SurfaceHolder;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}
	}
}
