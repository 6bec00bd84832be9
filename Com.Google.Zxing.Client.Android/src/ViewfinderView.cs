/*
 * Wraps a Java View of this name so C# can create it and call its drawing methods and
 * camera-manager setter. The public constructor builds the Java view from a Context and an
 * attribute set through JNI. The other methods pack any object arguments as handles, with null
 * sent as a Java null, and call the same-named Java methods. All drawing and state handling happen
 * in Java, so this class keeps no fields beyond the static table that resolves each method by name
 * and JNI signature.
 */
namespace Com.Google.Zxing.Client.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android']/class[@name='ViewfinderView']"
	[global::Android.Runtime.Register("com/google/zxing/client/android/ViewfinderView", DoNotGenerateAcw=true)]
	public sealed class ViewfinderView : global::Android.Views.View {
		/// <summary>
		/// Per-type static table keyed by the Java class path; the constructor and every method
		/// below look up their Java member through it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/ViewfinderView", typeof (ViewfinderView));

		/// <summary>
		/// Shadows the inherited class_ref so this type reports its own Java class handle rather
		/// than View's.
		/// </summary>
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
		/// Used when the Java view already exists; transfer says whether the wrapper takes over the
		/// reference.
		/// </summary>
		internal ViewfinderView (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.zxing.client.android']/class[@name='ViewfinderView']/constructor[@name='ViewfinderView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe ViewfinderView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Leaves the wrapper as is when a Java object is already bound, so a second view is
			// never created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			// The Context handle goes in slot 0, or a Java null when p0 is null.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The attribute set is passed by its Java handle, again with null mapped to a Java
			// null.
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Selects the Java constructor taking (Context, AttributeSet); the runtime type is
			// passed so that a subclass is also handled.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", ((object) this).GetType (), __args);
			// The wrapper takes ownership of the local reference before construction finishes,
			// because FinishCreateInstance works on the handle held here.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same signature and argument buffer that were used to
			// start it.
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android']/class[@name='ViewfinderView']/method[@name='drawResultBitmap' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[global::Android.Runtime.Register ("drawResultBitmap", "(Landroid/graphics/Bitmap;)V", "")]
		public unsafe void DrawResultBitmap (global::Android.Graphics.Bitmap p0)
		{
			// Signature (Landroid/graphics/Bitmap;)V: one Bitmap in, nothing returned.
			const string __id = "drawResultBitmap.(Landroid/graphics/Bitmap;)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null bitmap is sent as a Java null, and the Java method decides what that means.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android']/class[@name='ViewfinderView']/method[@name='drawViewfinder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("drawViewfinder", "()V", "")]
		public unsafe void DrawViewfinder ()
		{
			const string __id = "drawViewfinder.()V";
			// No parameters, so null replaces the argument buffer.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android']/class[@name='ViewfinderView']/method[@name='onDraw' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[global::Android.Runtime.Register ("onDraw", "(Landroid/graphics/Canvas;)V", "")]
		public unsafe void OnDraw (global::Android.Graphics.Canvas p0)
		{
			const string __id = "onDraw.(Landroid/graphics/Canvas;)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// The Canvas is passed by its Java handle; null maps to a Java null.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android']/class[@name='ViewfinderView']/method[@name='setCameraManager' and count(parameter)=1 and parameter[1][@type='com.google.zxing.client.android.camera.CameraManager']]"
		[global::Android.Runtime.Register ("setCameraManager", "(Lcom/google/zxing/client/android/camera/CameraManager;)V", "")]
		public unsafe void SetCameraManager (global::Com.Google.Zxing.Client.Android.Camera.CameraManager p0)
		{
			const string __id = "setCameraManager.(Lcom/google/zxing/client/android/camera/CameraManager;)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// Hands the CameraManager's Java handle to the Java setter, or a Java null when p0 is
			// null.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}
	}
}
