/*
 * Lets C# code read and build a Java response object for an ASCII protocol through JNI: an error
 * code, a success flag and three string lists (messages, parameters and response lines). Every
 * accessor looks up the Java method ID once, keeps it in a static field, and then invokes it on
 * this object's Handle. The overridable methods also each have a static n_ callback and a handler
 * getter. Java calls to them therefore reach a C# override, and the C# base then runs the Java
 * implementation directly.
 */
using Android.Runtime;
using System;
using System.Collections.Generic;
using System.Text;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders {
	[Register ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiResponseBase", DoNotGenerateAcw = true)]
	public abstract class AsciiResponseBase : Java.Lang.Object, IAsciiResponse, IJavaObject, IDisposable {
		/// <summary>
		/// Holds the Java class reference that class_ref resolves; it is shared by all instances,
		/// and the IntPtr fields below start at zero until their first lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		static IntPtr id_getErrorCode;
		static IntPtr id_isSuccessful;
		static IntPtr id_getMessages;
		static IntPtr id_getParameters;
		static IntPtr id_getResponse;
		/// <summary>
		/// Delegates kept in static fields so each one is created once and stays reachable for as
		/// long as Java may call back through it.
		/// </summary>
		static Delegate cb_appendToMessages_Ljava_lang_String_;
		static IntPtr id_appendToMessages_Ljava_lang_String_;
		static Delegate cb_appendToParameters_Ljava_lang_Iterable_;
		static IntPtr id_appendToParameters_Ljava_lang_Iterable_;
		static Delegate cb_appendToResponse_Ljava_lang_String_;
		static IntPtr id_appendToResponse_Ljava_lang_String_;
		static Delegate cb_clearLastResponse;
		static IntPtr id_clearLastResponse;
		static IntPtr id_setErrorCode_Ljava_lang_String_;
		static IntPtr id_setIsSuccessful_Z;
		static Delegate cb_setResponse_Ljava_util_ArrayList_;
		static IntPtr id_setResponse_Ljava_util_ArrayList_;

		internal static IntPtr class_ref {
			get {
				// The handle field is passed by ref so the lookup result is stored there and
				// reused by later accesses.
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiResponseBase", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared against GetType() in the virtual methods to choose between a normal and a
		/// nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof (AsciiResponseBase);
			}
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the runtime whether this wrapper takes
		/// over the given reference.
		/// </summary>
		protected AsciiResponseBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		protected AsciiResponseBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set (for example when the object is being wrapped from Java), so
			// no new Java object may be created.
			if (Handle != IntPtr.Zero)
				return;

			// For a C# subclass, the Java instance is created from the subclass's own type so that
			// Java calls to overridden methods come back into C#.
			if (GetType () != typeof (AsciiResponseBase)) {
				// Creation is split into start and finish calls; the handle is set before the Java
				// constructor completes in FinishCreateInstance.
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			// Only the exact base type reaches here, and it uses the cached no-argument
			// constructor ID.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		public string ErrorCode {
			[Register ("getErrorCode", "()Ljava/lang/String;", "GetGetErrorCodeHandler")]
			get {
				if (id_getErrorCode == IntPtr.Zero)
					id_getErrorCode = JNIEnv.GetMethodID (class_ref, "getErrorCode", "()Ljava/lang/String;");
				// TransferLocalRef hands the returned local reference to GetString, which releases
				// it after reading the string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getErrorCode), JniHandleOwnership.TransferLocalRef);
			}
		}

		public bool IsSuccessful {
			[Register ("isSuccessful", "()Z", "GetIsSuccessfulHandler")]
			get {
				if (id_isSuccessful == IntPtr.Zero)
					id_isSuccessful = JNIEnv.GetMethodID (class_ref, "isSuccessful", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isSuccessful);
			}
		}

		public IList<string> Messages {
			[Register ("getMessages", "()Ljava/util/List;", "GetGetMessagesHandler")]
			get {
				if (id_getMessages == IntPtr.Zero)
					id_getMessages = JNIEnv.GetMethodID (class_ref, "getMessages", "()Ljava/util/List;");
				// The result wraps the Java list returned by getMessages; the local reference is
				// handed to the wrapper.
				return JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getMessages), JniHandleOwnership.TransferLocalRef);
			}
		}

		public IList<string> Parameters {
			[Register ("getParameters", "()Ljava/util/List;", "GetGetParametersHandler")]
			get {
				if (id_getParameters == IntPtr.Zero)
					id_getParameters = JNIEnv.GetMethodID (class_ref, "getParameters", "()Ljava/util/List;");
				return JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getParameters), JniHandleOwnership.TransferLocalRef);
			}
		}

		public IList<string> Response {
			[Register ("getResponse", "()Ljava/util/List;", "GetGetResponseHandler")]
			get {
				if (id_getResponse == IntPtr.Zero)
					id_getResponse = JNIEnv.GetMethodID (class_ref, "getResponse", "()Ljava/util/List;");
				return JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getResponse), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Named in the Register attribute of AppendToMessages; the runtime calls it when binding
		/// the Java native method to the callback.
		/// </summary>
		static Delegate GetAppendToMessages_Ljava_lang_String_Handler ()
		{
			if (cb_appendToMessages_Ljava_lang_String_ == null)
				cb_appendToMessages_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendToMessages_Ljava_lang_String_);
			return cb_appendToMessages_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-C# entry point: finds the C# peer for the Java object without taking its
		/// reference and calls the virtual method, so any subclass override runs.
		/// </summary>
		static void n_AppendToMessages_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AsciiResponseBase __this = Java.Lang.Object.GetObject<AsciiResponseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AppendToMessages (p0);
		}

		[Register ("appendToMessages", "(Ljava/lang/String;)V", "GetAppendToMessages_Ljava_lang_String_Handler")]
		protected virtual void AppendToMessages (string p0)
		{
			if (id_appendToMessages_Ljava_lang_String_ == IntPtr.Zero)
				id_appendToMessages_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "appendToMessages", "(Ljava/lang/String;)V");
			// Creates a Java string as a local reference, which has to be freed after the call
			// below.
			IntPtr native_p0 = JNIEnv.NewString (p0);

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (native_p0);
			// For the exact base type a normal virtual call is enough. In a subclass, a virtual
			// call would reach the Java override that calls back into C#, so the base Java method
			// is called nonvirtually instead.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_appendToMessages_Ljava_lang_String_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "appendToMessages", "(Ljava/lang/String;)V"), __args);
			// Frees the local string reference created above; without this, repeated calls would
			// use up the JNI local-reference table.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate GetAppendToParameters_Ljava_lang_Iterable_Handler ()
		{
			if (cb_appendToParameters_Ljava_lang_Iterable_ == null)
				cb_appendToParameters_Ljava_lang_Iterable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendToParameters_Ljava_lang_Iterable_);
			return cb_appendToParameters_Ljava_lang_Iterable_;
		}

		/// <summary>
		/// Wraps the incoming Java Iterable as an IIterable without taking ownership of the
		/// reference.
		/// </summary>
		static void n_AppendToParameters_Ljava_lang_Iterable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AsciiResponseBase __this = Java.Lang.Object.GetObject<AsciiResponseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.IIterable p0 = Java.Lang.Object.GetObject<Java.Lang.IIterable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AppendToParameters (p0);
		}

		[Register ("appendToParameters", "(Ljava/lang/Iterable;)V", "GetAppendToParameters_Ljava_lang_Iterable_Handler")]
		protected virtual void AppendToParameters (Java.Lang.IIterable p0)
		{
			if (id_appendToParameters_Ljava_lang_Iterable_ == IntPtr.Zero)
				id_appendToParameters_Ljava_lang_Iterable_ = JNIEnv.GetMethodID (class_ref, "appendToParameters", "(Ljava/lang/Iterable;)V");

			JValue[] __args = new JValue [1];
			// The Java object is passed directly, so no extra local reference is created and none
			// is deleted afterwards.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_appendToParameters_Ljava_lang_Iterable_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "appendToParameters", "(Ljava/lang/Iterable;)V"), __args);
		}

		static Delegate GetAppendToResponse_Ljava_lang_String_Handler ()
		{
			if (cb_appendToResponse_Ljava_lang_String_ == null)
				cb_appendToResponse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendToResponse_Ljava_lang_String_);
			return cb_appendToResponse_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-C# entry point for appendToResponse; the string is copied out without releasing
		/// the caller's reference.
		/// </summary>
		static void n_AppendToResponse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AsciiResponseBase __this = Java.Lang.Object.GetObject<AsciiResponseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AppendToResponse (p0);
		}

		[Register ("appendToResponse", "(Ljava/lang/String;)V", "GetAppendToResponse_Ljava_lang_String_Handler")]
		protected virtual void AppendToResponse (string p0)
		{
			// The same ID-caching pattern and the same virtual-versus-nonvirtual call choice as
			// AppendToMessages are used here.
			if (id_appendToResponse_Ljava_lang_String_ == IntPtr.Zero)
				id_appendToResponse_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "appendToResponse", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (native_p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_appendToResponse_Ljava_lang_String_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "appendToResponse", "(Ljava/lang/String;)V"), __args);
			// Frees the local string reference made from p0.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate GetClearLastResponseHandler ()
		{
			if (cb_clearLastResponse == null)
				cb_clearLastResponse = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearLastResponse);
			return cb_clearLastResponse;
		}

		/// <summary>
		/// Java-to-C# entry point for clearLastResponse; it dispatches to the possibly overridden
		/// C# method.
		/// </summary>
		static void n_ClearLastResponse (IntPtr jnienv, IntPtr native__this)
		{
			AsciiResponseBase __this = Java.Lang.Object.GetObject<AsciiResponseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearLastResponse ();
		}

		[Register ("clearLastResponse", "()V", "GetClearLastResponseHandler")]
		public virtual void ClearLastResponse ()
		{
			if (id_clearLastResponse == IntPtr.Zero)
				id_clearLastResponse = JNIEnv.GetMethodID (class_ref, "clearLastResponse", "()V");

			// The call needs no arguments. The choice of a nonvirtual call for subclasses keeps
			// the Java callback from recursing into the override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_clearLastResponse);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearLastResponse", "()V"));
		}

		/// <summary>
		/// This method is not virtual and has no handler getter, so Java calls do not route back
		/// into C#, and it always makes a plain virtual JNI call.
		/// </summary>
		[Register ("setErrorCode", "(Ljava/lang/String;)V", "")]
		protected void SetErrorCode (string p0)
		{
			if (id_setErrorCode_Ljava_lang_String_ == IntPtr.Zero)
				id_setErrorCode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setErrorCode", "(Ljava/lang/String;)V");
			// Creates a local Java string, which is released once setErrorCode returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_setErrorCode_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		[Register ("setIsSuccessful", "(Z)V", "")]
		protected void SetIsSuccessful (bool p0)
		{
			if (id_setIsSuccessful_Z == IntPtr.Zero)
				id_setIsSuccessful_Z = JNIEnv.GetMethodID (class_ref, "setIsSuccessful", "(Z)V");

			JValue[] __args = new JValue [1];
			// The C# bool is packed into a JValue as a Java boolean.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setIsSuccessful_Z, __args);
		}

		static Delegate GetSetResponse_Ljava_util_ArrayList_Handler ()
		{
			if (cb_setResponse_Ljava_util_ArrayList_ == null)
				cb_setResponse_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetResponse_Ljava_util_ArrayList_);
			return cb_setResponse_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Java-to-C# entry point: the incoming ArrayList is wrapped as an IList&lt;string&gt;
		/// without taking its reference.
		/// </summary>
		static void n_SetResponse_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AsciiResponseBase __this = Java.Lang.Object.GetObject<AsciiResponseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IList<string> p0 = JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetResponse (p0);
		}

		[Register ("setResponse", "(Ljava/util/ArrayList;)V", "GetSetResponse_Ljava_util_ArrayList_Handler")]
		protected virtual void SetResponse (IList<string> p0)
		{
			if (id_setResponse_Ljava_util_ArrayList_ == IntPtr.Zero)
				id_setResponse_Ljava_util_ArrayList_ = JNIEnv.GetMethodID (class_ref, "setResponse", "(Ljava/util/ArrayList;)V");
			// Converts the C# list to a Java list local reference, which is passed as the
			// ArrayList argument and deleted after the call.
			IntPtr native_p0 = JavaList<string>.ToLocalJniHandle (p0);

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (native_p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setResponse_Ljava_util_ArrayList_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setResponse", "(Ljava/util/ArrayList;)V"), __args);
			// Releases the local list reference made by ToLocalJniHandle.
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}
}
