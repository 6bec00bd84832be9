/*
 * Wraps a Java click listener that is built from a ResultHandler and an int and reacts to view
 * clicks. The public constructor creates the Java object through JNI, and OnClick forwards each
 * click to the Java onClick. Both resolve their Java members through a static per-type table.
 * Because it implements View.IOnClickListener, an instance can be passed anywhere an Android click
 * listener is expected.
 */
namespace Com.Google.Zxing.Client.Android.Result
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android.result']/class[@name='ResultButtonListener']"
	[global::Android.Runtime.Register ("com/google/zxing/client/android/result/ResultButtonListener", DoNotGenerateAcw=true)]
	public sealed class ResultButtonListener : global::Java.Lang.Object, global::Android.Views.View.IOnClickListener {
		/// <summary>
		/// Shared static table keyed by the Java class path; the constructor and OnClick both
		/// resolve through it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/result/ResultButtonListener", typeof (ResultButtonListener));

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
		/// Wraps an existing Java listener; transfer sets who owns the passed reference.
		/// </summary>
		internal ResultButtonListener (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.zxing.client.android.result']/class[@name='ResultButtonListener']/constructor[@name='ResultButtonListener' and count(parameter)=2 and parameter[1][@type='com.google.zxing.client.android.result.ResultHandler'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/google/zxing/client/android/result/ResultHandler;I)V", "")]
		public unsafe ResultButtonListener (global::Com.Google.Zxing.Client.Android.Result.ResultHandler p0, int p1)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, so returning here avoids
			// creating a second one.
			if (Handle != global::System.IntPtr.Zero)
				return;

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			// A null handler becomes a Java null reference; otherwise the handler's existing Java
			// handle is passed, and p1 fills the second slot.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue (p1);
			// The constructor signature must match the Java (ResultHandler, int) constructor
			// exactly; passing the runtime type lets the call take any subclass into account.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/zxing/client/android/result/ResultHandler;I)V", ((object) this).GetType (), __args);
			// TransferLocalRef makes this wrapper take over the local reference returned by the
			// start step.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Runs after SetHandle because construction completes on the object this wrapper now
			// holds, with the same argument buffer.
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/google/zxing/client/android/result/ResultHandler;I)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.result']/class[@name='ResultButtonListener']/method[@name='onClick' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register ("onClick", "(Landroid/view/View;)V", "")]
		public unsafe void OnClick (global::Android.Views.View p0)
		{
			const string __id = "onClick.(Landroid/view/View;)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null view is sent as a Java null; the click is then handled entirely by the Java
			// onClick.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}
	}
}
