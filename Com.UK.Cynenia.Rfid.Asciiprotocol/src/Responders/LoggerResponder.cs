/*
 * Exposes a Java response-logging class to managed code. Every member forwards to the Java object
 * through JNI, using method IDs that are resolved on first use and cached in static fields shared
 * by all instances. The Java class reference is also looked up lazily and cached in
 * java_class_handle. The public constructor creates the Java object. The protected constructor
 * wraps a Java object that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/LoggerResponder", DoNotGenerateAcw = true)]
	public class LoggerResponder : global::Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder {

		/// <summary>
		/// Filled in by FindClass the first time class_ref is read, then reused.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/LoggerResponder", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LoggerResponder); }
		}

		/// <summary>
		/// Wraps an existing Java object, for example one handed back from Java, without creating a
		/// new one.
		/// </summary>
		protected LoggerResponder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe LoggerResponder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{

			// A handle that is already set means the Java object exists, for instance when Java
			// itself triggered this construction, so no second object is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {

				// A managed subclass needs the Java type that corresponds to that subclass. It is
				// therefore created from GetType() with the no-argument signature, rather than
				// from this class's constructor ID.
				if (GetType () != typeof (LoggerResponder)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
					return;
				}

				// The static ID is shared by all instances and looked up only the first time the
				// base type itself is built.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_isResponseFinished;
		public unsafe bool IsResponseFinished {
			[global::Android.Runtime.Register ("isResponseFinished", "()Z", "GetIsResponseFinishedHandler")]
			get {
				// Each member below resolves its Java method ID once, on first call, and keeps it
				// for all instances.
				if (id_isResponseFinished == IntPtr.Zero)
					id_isResponseFinished = JNIEnv.GetMethodID (class_ref, "isResponseFinished", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isResponseFinished);
			}
		}

		static IntPtr id_clearLastResponse;
		[global::Android.Runtime.Register ("clearLastResponse", "()V", "")]
		public unsafe void ClearLastResponse ()
		{
			if (id_clearLastResponse == IntPtr.Zero)
				id_clearLastResponse = JNIEnv.GetMethodID (class_ref, "clearLastResponse", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_clearLastResponse);
		}

		static IntPtr id_processReceivedLine_Ljava_lang_String_Z;
		[global::Android.Runtime.Register ("processReceivedLine", "(Ljava/lang/String;Z)Z", "")]
		public unsafe bool ProcessReceivedLine (string p0, bool p1)
		{
			if (id_processReceivedLine_Ljava_lang_String_Z == IntPtr.Zero)
				id_processReceivedLine_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "processReceivedLine", "(Ljava/lang/String;Z)Z");
			// The temporary Java string is released after the call. The boolean result is kept in
			// __ret so that the cleanup can run before the value is returned.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_processReceivedLine_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
