/*
 * Exposes Java classes and interfaces of an ASCII-protocol library to C# by forwarding calls
 * across JNI. Each of the three static methods of TransponderParameters passes an
 * ITransponderParameters object to a static Java method of the same name, along with a string or a
 * java.lang.StringBuilder where the method takes one, and returns the Java result. The Invoker
 * classes wrap Java objects that reach C# with no managed type of their own. Calls on them look up
 * a Java method ID on first use, cache it, and invoke it on the wrapped handle. Each interface
 * invoker also has static n_ callbacks that turn a Java call into a call on the managed object for
 * that handle, converting strings and lists on the way in and out. Every Java string created as an
 * outgoing call argument is deleted as a local reference as soon as the call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='TransponderParameters']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/TransponderParameters", DoNotGenerateAcw=true)]
	public sealed class TransponderParameters : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class handle. FindClass fills it through its ref parameter on first access of
		/// class_ref, and later lookups reuse it.
		/// </summary>
		static IntPtr java_class_handle;
		/// <summary>
		/// The Java class that every method ID in this type is resolved against. ThresholdClass
		/// returns it so the base class also resolves members on this class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/TransponderParameters", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Tells the base class which managed type this peer belongs to. It pairs with
		/// ThresholdClass above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TransponderParameters); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer decides whether the wrapper takes
		/// ownership of the passed reference or leaves it with the caller.
		/// </summary>
		internal TransponderParameters (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID. It is looked up on the first construction of the exact type and
		/// shared by every later one.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='TransponderParameters']/constructor[@name='TransponderParameters' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe TransponderParameters ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set when this body runs, no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// When a managed subclass is being built, the Java object must be of that
				// subclass's Java type. Creation therefore goes by GetType() with the no-argument
				// signature instead of id_ctor, which belongs to TransponderParameters itself.
				if (GetType () != typeof (TransponderParameters)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Lazy lookup. The ID stays zero until the first direct construction and is
				// resolved once after that.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance allocates the Java object, and TransferLocalRef makes the
				// wrapper own the returned local reference. FinishCreateInstance then runs the
				// Java constructor on that handle, so the order of the two calls matters.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Static method ID for appendToCommandLine, resolved on the first call. Method IDs stay
		/// valid while the class is loaded, so one lookup serves all later calls.
		/// </summary>
		static IntPtr id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_Ljava_lang_StringBuilder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='TransponderParameters']/method[@name='appendToCommandLine' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.ITransponderParameters'] and parameter[2][@type='java.lang.StringBuilder']]"
		[global::Android.Runtime.Register ("appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ITransponderParameters;Ljava/lang/StringBuilder;)V", "")]
		public static unsafe void AppendToCommandLine (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters p0, global::Java.Lang.StringBuilder p1)
		{
			if (id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_Ljava_lang_StringBuilder_ == IntPtr.Zero)
				id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_Ljava_lang_StringBuilder_ = JNIEnv.GetStaticMethodID (class_ref, "appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ITransponderParameters;Ljava/lang/StringBuilder;)V");
			// Both arguments go across as references to the Java objects themselves, not copies.
			// Any change the Java method makes to the StringBuilder p1 is therefore visible to the
			// caller afterwards.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_Ljava_lang_StringBuilder_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Cached static method ID for parseParameterFor, whose signature returns a Java boolean
		/// (Z).
		/// </summary>
		static IntPtr id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='TransponderParameters']/method[@name='parseParameterFor' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.ITransponderParameters'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("parseParameterFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ITransponderParameters;Ljava/lang/String;)Z", "")]
		public static unsafe bool ParseParameterFor (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters p0, string p1)
		{
			if (id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_Ljava_lang_String_ == IntPtr.Zero)
				id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "parseParameterFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ITransponderParameters;Ljava/lang/String;)Z");
			// The C# string is turned into a new Java string local reference. It is deleted right
			// after the call, so repeated calls from managed code do not pile up local references.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The result is captured before the delete so that the Java string is still alive for
			// the whole Java call.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Cached static method ID for setDefaultParametersFor, which takes only the parameters
		/// object.
		/// </summary>
		static IntPtr id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='TransponderParameters']/method[@name='setDefaultParametersFor' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.ITransponderParameters']]"
		[global::Android.Runtime.Register ("setDefaultParametersFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ITransponderParameters;)V", "")]
		public static unsafe void SetDefaultParametersFor (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters p0)
		{
			if (id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_ == IntPtr.Zero)
				id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_ = JNIEnv.GetStaticMethodID (class_ref, "setDefaultParametersFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ITransponderParameters;)V");
			// Only an object reference is passed, so there is no local string to release
			// afterwards.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ITransponderParameters_, new JValue (p0));
		}

	}
}

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandLibraryResponderBase']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiCommandLibraryResponderBase", DoNotGenerateAcw=true)]
	internal class AsciiCommandLibraryResponderBaseInvoker : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandLibraryResponderBase {

		/// <summary>
		/// Wraps an existing Java handle as a concrete type for the abstract managed base class.
		/// ThresholdType below reports this invoker type for the peer.
		/// </summary>
		public AsciiCommandLibraryResponderBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (AsciiCommandLibraryResponderBaseInvoker); }
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiCommandResponderBase", DoNotGenerateAcw=true)]
	internal class AsciiCommandResponderBaseInvoker : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase {

		/// <summary>
		/// Same role as the invoker above, for the abstract AsciiCommandResponderBase. It only
		/// passes the handle and ownership to the base.
		/// </summary>
		public AsciiCommandResponderBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (AsciiCommandResponderBaseInvoker); }
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiResponseBase']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiResponseBase", DoNotGenerateAcw=true)]
	internal class AsciiResponseBaseInvoker : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiResponseBase {

		/// <summary>
		/// Concrete wrapper for Java objects whose managed type is the abstract AsciiResponseBase.
		/// </summary>
		public AsciiResponseBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (AsciiResponseBaseInvoker); }
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiSelfResponderCommandBase']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiSelfResponderCommandBase", DoNotGenerateAcw=true)]
	internal class AsciiSelfResponderCommandBaseInvoker : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase {

		/// <summary>
		/// Concrete wrapper for Java objects whose managed type is the abstract
		/// AsciiSelfResponderCommandBase.
		/// </summary>
		public AsciiSelfResponderCommandBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (AsciiSelfResponderCommandBaseInvoker); }
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/interface[@name='IAsciiCommandResponder']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder", DoNotGenerateAcw=true)]
	internal class IAsciiCommandResponderInvoker : global::Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder {
		/// <summary>
		/// Class reference for the interface, looked up once when the type initializes. Only
		/// Validate uses it, to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder");
		/// <summary>
		/// Per-instance global reference to the wrapped object's actual runtime class. The method
		/// IDs below are resolved from it, which is why they are instance fields rather than static
		/// ones.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed object registered for the handle, typed as the interface. transfer
		/// decides who owns the reference.
		/// </summary>
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder> (handle, transfer);
		}

		/// <summary>
		/// Runs as part of the base constructor call, before the handle is taken. A Java object
		/// that does not implement the interface is rejected with an InvalidCastException naming
		/// both its class and the interface, and no wrapper is created.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.responders.IAsciiCommandResponder"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference once. Setting it to zero after the delete stops a
		/// second Dispose from freeing it again. Base disposal runs last.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The local class reference from GetObjectClass is promoted to a global one, which
		/// outlives the current native frame. The local reference is then deleted at once.
		/// </summary>
		public IAsciiCommandResponderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Member lookups for this wrapper go against the object's real class rather than the
		/// interface.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IAsciiCommandResponderInvoker); }
		}

		static Delegate cb_isResponseFinished;
		/// <summary>
		/// Entry point for a Java call into a managed implementation. It finds the managed object
		/// for native__this with DoNotTransfer, because that reference belongs to the Java caller.
		/// </summary>
		static bool n_IsResponseFinished (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsResponseFinished;
		}
#pragma warning disable 0169
		/// <summary>
		/// Creates the native-callable delegate once and keeps it in a static field. Every request
		/// then gets the same delegate, and the static field keeps it reachable while native code
		/// may call it.
		/// </summary>
		static Delegate GetIsResponseFinishedHandler ()
		{
			if (cb_isResponseFinished == null)
				cb_isResponseFinished = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsResponseFinished);
			return cb_isResponseFinished;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached per instance after the first access of IsResponseFinished.
		/// </summary>
		IntPtr id_isResponseFinished;
		public unsafe bool IsResponseFinished {
			get {
				if (id_isResponseFinished == IntPtr.Zero)
					id_isResponseFinished = JNIEnv.GetMethodID (class_ref, "isResponseFinished", "()Z");
				// A boolean return needs no conversion and leaves no reference to release.
				bool __ret = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isResponseFinished);
				return __ret;
			}
		}

		static Delegate cb_clearLastResponse;
		/// <summary>
		/// Java-to-managed path for clearLastResponse. There are no arguments to convert; it only
		/// forwards the call.
		/// </summary>
		static void n_ClearLastResponse (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearLastResponse ();
		}
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, one-time delegate creation as the IsResponseFinished handler.
		/// </summary>
		static Delegate GetClearLastResponseHandler ()
		{
			if (cb_clearLastResponse == null)
				cb_clearLastResponse = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearLastResponse);
			return cb_clearLastResponse;
		}
#pragma warning restore 0169

		IntPtr id_clearLastResponse;
		/// <summary>
		/// Resolves the no-argument void method on first use, then calls it on the wrapped Java
		/// object.
		/// </summary>
		public unsafe void ClearLastResponse ()
		{
			if (id_clearLastResponse == IntPtr.Zero)
				id_clearLastResponse = JNIEnv.GetMethodID (class_ref, "clearLastResponse", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_clearLastResponse);
		}

		static Delegate cb_processReceivedLine_Ljava_lang_String_Z;
		/// <summary>
		/// p0 is copied from the Java string into a C# string with DoNotTransfer, since its local
		/// reference belongs to the Java caller. p1 arrives as a plain bool, and the boolean result
		/// goes back unchanged.
		/// </summary>
		static bool n_ProcessReceivedLine_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ProcessReceivedLine (p0, p1);
			return __ret;
		}
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the four-argument callback the same way as the other handlers.
		/// </summary>
		static Delegate GetProcessReceivedLine_Ljava_lang_String_ZHandler ()
		{
			if (cb_processReceivedLine_Ljava_lang_String_Z == null)
				cb_processReceivedLine_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, bool>) n_ProcessReceivedLine_Ljava_lang_String_Z);
			return cb_processReceivedLine_Ljava_lang_String_Z;
		}
#pragma warning restore 0169

		IntPtr id_processReceivedLine_Ljava_lang_String_Z;
		/// <summary>
		/// Outgoing path for processReceivedLine. The line becomes a Java string for the call and
		/// is released right after it, while the bool is passed directly.
		/// </summary>
		public unsafe bool ProcessReceivedLine (string p0, bool p1)
		{
			if (id_processReceivedLine_Ljava_lang_String_Z == IntPtr.Zero)
				id_processReceivedLine_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "processReceivedLine", "(Ljava/lang/String;Z)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_processReceivedLine_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/interface[@name='IAsciiResponse']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/IAsciiResponse", DoNotGenerateAcw=true)]
	internal class IAsciiResponseInvoker : global::Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse {
		/// <summary>
		/// Interface class reference used only by Validate in this invoker.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/IAsciiResponse");
		IntPtr class_ref;

		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse> (handle, transfer);
		}

		/// <summary>
		/// Same rule as the other invokers: a handle whose object does not implement IAsciiResponse
		/// raises InvalidCastException.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.responders.IAsciiResponse"));
			return handle;
		}

		/// <summary>
		/// Releases the per-instance global class reference once, then disposes the base.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Captures the wrapped object's runtime class as a global reference so the cached method
		/// IDs below can be resolved from it.
		/// </summary>
		public IAsciiResponseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IAsciiResponseInvoker); }
		}

		static Delegate cb_getErrorCode;
		/// <summary>
		/// The managed ErrorCode becomes a new local Java string that is returned to the Java
		/// caller. Ownership passes to Java, so it is not deleted here.
		/// </summary>
		static IntPtr n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ErrorCode);
		}
#pragma warning disable 0169
		static Delegate GetGetErrorCodeHandler ()
		{
			if (cb_getErrorCode == null)
				cb_getErrorCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetErrorCode);
			return cb_getErrorCode;
		}
#pragma warning restore 0169

		IntPtr id_getErrorCode;
		public unsafe string ErrorCode {
			get {
				if (id_getErrorCode == IntPtr.Zero)
					id_getErrorCode = JNIEnv.GetMethodID (class_ref, "getErrorCode", "()Ljava/lang/String;");
				// CallObjectMethod returns a local reference, and TransferLocalRef lets GetString
				// release it after copying the text into a C# string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getErrorCode), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_isSuccessful;
		/// <summary>
		/// Forwards a Java isSuccessful call to the managed implementation and returns its bool
		/// directly.
		/// </summary>
		static bool n_IsSuccessful (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSuccessful;
		}
#pragma warning disable 0169
		static Delegate GetIsSuccessfulHandler ()
		{
			if (cb_isSuccessful == null)
				cb_isSuccessful = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSuccessful);
			return cb_isSuccessful;
		}
#pragma warning restore 0169

		IntPtr id_isSuccessful;
		/// <summary>
		/// Resolves isSuccessful on first access. Every read makes a fresh Java call, so the value
		/// is not cached.
		/// </summary>
		public unsafe bool IsSuccessful {
			get {
				if (id_isSuccessful == IntPtr.Zero)
					id_isSuccessful = JNIEnv.GetMethodID (class_ref, "isSuccessful", "()Z");
				bool __ret = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isSuccessful);
				return __ret;
			}
		}

		static Delegate cb_getMessages;
		/// <summary>
		/// ToLocalJniHandle converts the managed Messages list into a local Java list reference,
		/// which is returned to the Java caller.
		/// </summary>
		static IntPtr n_GetMessages (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.Messages);
		}
#pragma warning disable 0169
		static Delegate GetGetMessagesHandler ()
		{
			if (cb_getMessages == null)
				cb_getMessages = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessages);
			return cb_getMessages;
		}
#pragma warning restore 0169

		IntPtr id_getMessages;
		public unsafe global::System.Collections.Generic.IList<string> Messages {
			get {
				if (id_getMessages == IntPtr.Zero)
					id_getMessages = JNIEnv.GetMethodID (class_ref, "getMessages", "()Ljava/util/List;");
				// The returned java.util.List local reference is handed to JavaList<string> with
				// TransferLocalRef, so the wrapper owns it. Each access of Messages makes a new
				// Java call.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getMessages), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getParameters;
		/// <summary>
		/// Same list conversion as n_GetMessages, applied to the managed Parameters property.
		/// </summary>
		static IntPtr n_GetParameters (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.Parameters);
		}
#pragma warning disable 0169
		static Delegate GetGetParametersHandler ()
		{
			if (cb_getParameters == null)
				cb_getParameters = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParameters);
			return cb_getParameters;
		}
#pragma warning restore 0169

		IntPtr id_getParameters;
		public unsafe global::System.Collections.Generic.IList<string> Parameters {
			get {
				if (id_getParameters == IntPtr.Zero)
					id_getParameters = JNIEnv.GetMethodID (class_ref, "getParameters", "()Ljava/util/List;");
				// The Java list of parameters is wrapped as an IList<string>, and the wrapper
				// takes ownership of the returned local reference.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getParameters), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getResponse;
		/// <summary>
		/// Converts the managed Response list to a local Java list reference for the Java caller.
		/// </summary>
		static IntPtr n_GetResponse (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.Response);
		}
#pragma warning disable 0169
		static Delegate GetGetResponseHandler ()
		{
			if (cb_getResponse == null)
				cb_getResponse = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResponse);
			return cb_getResponse;
		}
#pragma warning restore 0169

		IntPtr id_getResponse;
		public unsafe global::System.Collections.Generic.IList<string> Response {
			get {
				if (id_getResponse == IntPtr.Zero)
					id_getResponse = JNIEnv.GetMethodID (class_ref, "getResponse", "()Ljava/util/List;");
				// Same pattern as Messages and Parameters: the getter resolves once, calls every
				// time, and takes ownership of the returned local list reference.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getResponse), JniHandleOwnership.TransferLocalRef);
			}
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/interface[@name='IBarcodeReceivedDelegate']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/IBarcodeReceivedDelegate", DoNotGenerateAcw=true)]
	internal class IBarcodeReceivedDelegateInvoker : global::Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IBarcodeReceivedDelegate {
		/// <summary>
		/// Interface class reference for IBarcodeReceivedDelegate, used only to validate handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/IBarcodeReceivedDelegate");
		IntPtr class_ref;

		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IBarcodeReceivedDelegate GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IBarcodeReceivedDelegate> (handle, transfer);
		}

		/// <summary>
		/// Rejects any handle whose object does not implement IBarcodeReceivedDelegate before the
		/// wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.responders.IBarcodeReceivedDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Promotes the object's class to a global reference so it remains valid for method ID
		/// lookups across calls.
		/// </summary>
		public IBarcodeReceivedDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBarcodeReceivedDelegateInvoker); }
		}

		static Delegate cb_barcodeReceived_Ljava_lang_String_;
		/// <summary>
		/// The Java string argument is copied with DoNotTransfer, since the caller keeps ownership
		/// of its reference. The managed BarcodeReceived then runs with the copied text.
		/// </summary>
		static void n_BarcodeReceived_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IBarcodeReceivedDelegate __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IBarcodeReceivedDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BarcodeReceived (p0);
		}
#pragma warning disable 0169
		static Delegate GetBarcodeReceived_Ljava_lang_String_Handler ()
		{
			if (cb_barcodeReceived_Ljava_lang_String_ == null)
				cb_barcodeReceived_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_BarcodeReceived_Ljava_lang_String_);
			return cb_barcodeReceived_Ljava_lang_String_;
		}
#pragma warning restore 0169

		IntPtr id_barcodeReceived_Ljava_lang_String_;
		public unsafe void BarcodeReceived (string p0)
		{
			if (id_barcodeReceived_Ljava_lang_String_ == IntPtr.Zero)
				id_barcodeReceived_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "barcodeReceived", "(Ljava/lang/String;)V");
			// The barcode string becomes a Java local reference only for the duration of the call
			// and is deleted right after it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_barcodeReceived_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/interface[@name='ICommandResponseLifecycleDelegate']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/ICommandResponseLifecycleDelegate", DoNotGenerateAcw=true)]
	internal class ICommandResponseLifecycleDelegateInvoker : global::Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate {
		/// <summary>
		/// Interface class reference for ICommandResponseLifecycleDelegate, checked by Validate.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/ICommandResponseLifecycleDelegate");
		IntPtr class_ref;

		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.responders.ICommandResponseLifecycleDelegate"));
			return handle;
		}

		/// <summary>
		/// Same one-time release of the global class reference as in the other invokers.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Stores a global reference to the wrapped object's runtime class for resolving
		/// responseBegan and responseEnded.
		/// </summary>
		public ICommandResponseLifecycleDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ICommandResponseLifecycleDelegateInvoker); }
		}

		static Delegate cb_responseBegan;
		/// <summary>
		/// Java-to-managed path for responseBegan. It only looks up the managed object and forwards
		/// the call, with no arguments to convert.
		/// </summary>
		static void n_ResponseBegan (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResponseBegan ();
		}
#pragma warning disable 0169
		static Delegate GetResponseBeganHandler ()
		{
			if (cb_responseBegan == null)
				cb_responseBegan = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResponseBegan);
			return cb_responseBegan;
		}
#pragma warning restore 0169

		IntPtr id_responseBegan;
		/// <summary>
		/// Resolves responseBegan on the object's class the first time, then calls it on the
		/// wrapped instance.
		/// </summary>
		public unsafe void ResponseBegan ()
		{
			if (id_responseBegan == IntPtr.Zero)
				id_responseBegan = JNIEnv.GetMethodID (class_ref, "responseBegan", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_responseBegan);
		}

		static Delegate cb_responseEnded;
		/// <summary>
		/// Java-to-managed path for responseEnded, mirroring n_ResponseBegan.
		/// </summary>
		static void n_ResponseEnded (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResponseEnded ();
		}
#pragma warning disable 0169
		static Delegate GetResponseEndedHandler ()
		{
			if (cb_responseEnded == null)
				cb_responseEnded = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResponseEnded);
			return cb_responseEnded;
		}
#pragma warning restore 0169

		IntPtr id_responseEnded;
		/// <summary>
		/// Calls responseEnded on the wrapped Java object, caching its method ID per instance after
		/// the first call.
		/// </summary>
		public unsafe void ResponseEnded ()
		{
			if (id_responseEnded == IntPtr.Zero)
				id_responseEnded = JNIEnv.GetMethodID (class_ref, "responseEnded", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_responseEnded);
		}

	}
}
