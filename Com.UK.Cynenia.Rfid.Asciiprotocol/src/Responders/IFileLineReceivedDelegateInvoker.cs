/*
 * Lets managed code call a Java object that implements the file-line callback interface, and lets
 * Java calls reach a managed implementation of it. The constructor first checks the handle against
 * the interface class, then keeps a global reference to the object's own class so that method IDs
 * can be looked up later. FileLineReceived looks up its method ID once per instance, turns the
 * managed string into a Java string, makes the call, and frees that string. Dispose releases the
 * class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
	[global::Android.Runtime.RegisterAttribute ("com/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate", DoNotGenerateAcw=true)]
	internal class IFileLineReceivedDelegateInvoker : global::Java.Lang.Object, IFileLineReceivedDelegate {
		/// <summary>
		/// Looked up once when the type is first used. Only Validate reads it, to check incoming
		/// handles against the interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate");

		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IFileLineReceivedDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IFileLineReceivedDelegate> (handle, transfer);
		}

		IntPtr class_ref;

		/// <summary>
		/// Runs inside the base constructor call, so a wrapper is never built around an object that
		/// does not implement the interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.responders.IFileLineReceivedDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after the delete means a second Dispose does not delete the same
			// global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IFileLineReceivedDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// This is the class of the wrapped object, not the interface. It is promoted to a
			// global reference so it stays valid after the current JNI frame, and the local
			// reference is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFileLineReceivedDelegateInvoker); }
		}

		static Delegate cb_fileLineReceived_Ljava_lang_String_Z;
		/// <summary>
		/// Creates the wrapper delegate on first request and hands back that same instance after
		/// that.
		/// </summary>
		static Delegate GetFileLineReceived_Ljava_lang_String_ZHandler ()
		{
			if (cb_fileLineReceived_Ljava_lang_String_Z == null)
				cb_fileLineReceived_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_FileLineReceived_Ljava_lang_String_Z);
			return cb_fileLineReceived_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Entry point for calls from Java. It finds the managed peer without taking ownership of
		/// the handle and copies the Java string into a managed string before dispatching.
		/// </summary>
		static void n_FileLineReceived_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IFileLineReceivedDelegate __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IFileLineReceivedDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.FileLineReceived (p0, p1);
		}

		/// <summary>
		/// Cached for each instance, because it is resolved against this object's own class_ref.
		/// </summary>
		IntPtr id_fileLineReceived_Ljava_lang_String_Z;
		public void FileLineReceived (string p0, bool p1)
		{
			if (id_fileLineReceived_Ljava_lang_String_Z == IntPtr.Zero)
				id_fileLineReceived_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "fileLineReceived", "(Ljava/lang/String;Z)V");
			// NewString yields a local reference, and it is deleted right after the call so that
			// repeated calls do not fill the local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_fileLineReceived_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
