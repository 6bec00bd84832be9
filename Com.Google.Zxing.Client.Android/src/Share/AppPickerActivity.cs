/*
 * Wraps a Java list activity of this name so it can be referenced and created from C#. Its only
 * members are the peer plumbing and constructors: one wraps an existing Java object, and the
 * public one creates a new Java instance through JNI using the no-argument Java constructor.
 */
namespace Com.Google.Zxing.Client.Android.Share
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android.share']/class[@name='AppPickerActivity']"
	[global::Android.Runtime.Register ("com/google/zxing/client/android/share/AppPickerActivity", DoNotGenerateAcw=true)]
	public sealed class AppPickerActivity : global::Android.App.ListActivity {
		/// <summary>
		/// Static per-type table keyed by the Java class path; the public constructor creates its
		/// Java object through it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/share/AppPickerActivity", typeof (AppPickerActivity));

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

		internal AppPickerActivity (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.zxing.client.android.share']/class[@name='AppPickerActivity']/constructor[@name='AppPickerActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AppPickerActivity ()
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached, so no second instance is
			// created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// ()V selects the no-argument Java constructor, and null means no argument buffer;
			// SetHandle then takes ownership of the returned local reference before construction
			// is finished.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
