/*
 * Wraps a Java Activity of this name so C# can create it and reach two of its lifecycle methods.
 * The public constructor makes the Java instance through JNI. OnActivityResult and OnCreate pack
 * their arguments on the stack and call the Java methods of the same name, which hold all the
 * behavior. Every Java member is resolved through one static table per type.
 */
namespace Com.Google.Zxing.Client.Android.Share
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android.share']/class[@name='ShareActivity']"
	[global::Android.Runtime.Register ("com/google/zxing/client/android/share/ShareActivity", DoNotGenerateAcw=true)]
	public sealed class ShareActivity : global::Android.App.Activity {
		/// <summary>
		/// One static table for ShareActivity, keyed by the Java class path, used by the
		/// constructor and both methods.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/share/ShareActivity", typeof (ShareActivity));

		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java activity object; transfer decides ownership of the incoming
		/// reference.
		/// </summary>
		internal ShareActivity (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.zxing.client.android.share']/class[@name='ShareActivity']/constructor[@name='ShareActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ShareActivity ()
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// An attached handle means the Java object already exists, so creating another is
			// skipped.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// Creates the Java object with its no-argument constructor, takes over the returned
			// local reference, then completes construction on that object.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.share']/class[@name='ShareActivity']/method[@name='onActivityResult' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("onActivityResult", "(IILandroid/content/Intent;)V", "")]
		public unsafe void OnActivityResult (int p0, [global::Android.Runtime.GeneratedEnum] global::Android.App.Result p1, global::Android.Content.Intent p2)
		{
			// Signature (IILandroid/content/Intent;)V: two ints and an Intent, no result.
			const string __id = "onActivityResult.(IILandroid/content/Intent;)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0);
			// The Result enum is sent as its int value, since the Java parameter is a plain int.
			__args [1] = new global::Java.Interop.JniArgumentValue ((int) p1);
			// A null Intent is passed as a Java null reference; otherwise its existing handle is
			// used.
			__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.share']/class[@name='ShareActivity']/method[@name='onCreate' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("onCreate", "(Landroid/os/Bundle;)V", "")]
		public unsafe void OnCreate (global::Android.OS.Bundle p0)
		{
			const string __id = "onCreate.(Landroid/os/Bundle;)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null Bundle becomes a Java null before the call reaches the Java onCreate.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}
	}
}
