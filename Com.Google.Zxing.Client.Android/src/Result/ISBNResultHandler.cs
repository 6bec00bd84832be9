/*
 * Represents a Java ISBN result handler in C# as a ResultHandler, with each member forwarding over
 * JNI to the Java method it is registered for. The C# class keeps no state of its own beyond a
 * static members table. Each call finds its method there by name and signature. The table is also
 * handed to the base class through the overridden peer properties. Only the internal constructor
 * that adopts an existing Java reference is declared.
 */
namespace Com.Google.Zxing.Client.Android.Result
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android.result']/class[@name='ISBNResultHandler']"
	[global::Android.Runtime.Register ("com/google/zxing/client/android/result/ISBNResultHandler", DoNotGenerateAcw=true)]
	public sealed class ISBNResultHandler : global::Com.Google.Zxing.Client.Android.Result.ResultHandler {
		/// <summary>
		/// Per-type static table, shared by all instances, binding the Java class path to
		/// ISBNResultHandler for every method lookup below.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/result/ISBNResultHandler", typeof (ISBNResultHandler));

		/// <summary>
		/// Shadows the inherited class_ref so this type yields its own Java class handle.
		/// </summary>
		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Base-class calls on this object resolve their Java methods through this table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This class's Java handle, reported to the base peer machinery together with the managed
		/// type.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Builds the wrapper around a Java reference that already exists; transfer determines
		/// ownership of that reference.
		/// </summary>
		internal ISBNResultHandler (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public override unsafe int ButtonCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.result']/class[@name='ISBNResultHandler']/method[@name='getButtonCount' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getButtonCount", "()I", "GetGetButtonCountHandler")]
			get {
				const string __id = "getButtonCount.()I";
			try {
				// Null argument pointer for the parameterless getter; Java's int is returned
				// unchanged.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.result']/class[@name='ISBNResultHandler']/method[@name='getButtonText' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getButtonText", "(I)I", "")]
		public override unsafe int GetButtonText (int p0)
		{
			const string __id = "getButtonText.(I)I";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.result']/class[@name='ISBNResultHandler']/method[@name='handleButtonPress' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("handleButtonPress", "(I)V", "")]
		public override unsafe void HandleButtonPress (int p0)
		{
			const string __id = "handleButtonPress.(I)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0);
			// Void invoke because (I)V has no result; p0 is passed through as given.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		public override unsafe int DisplayTitle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.result']/class[@name='ISBNResultHandler']/method[@name='getDisplayTitle' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDisplayTitle", "()I", "GetGetDisplayTitleHandler")]
			get {
				const string __id = "getDisplayTitle.()I";
			try {
				// Parameterless int call, following the ButtonCount path.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}
	}
}
