/*
 * Wraps a Java object that implements ITransponderParameters so that C# code can read and write
 * its five properties over JNI: AccessPassword, a string, and four TriState flags. The constructor
 * first checks that the handle is an instance of the Java interface. It then keeps a global
 * reference to the object's concrete class, and every accessor looks up its method ID on that
 * class. Each getter or setter finds its ID on first use and calls the Java method on Handle. The
 * static n_ methods run the other way: Java calls them, and they forward to the managed object's
 * properties. The Get…Handler methods build those callbacks once and cache them.
 */
using System;
using Android.Runtime;
using System.Runtime.CompilerServices;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']"
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/ITransponderParameters", DoNotGenerateAcw=true)]
	internal class ITransponderParametersInvoker : Java.Lang.Object, ITransponderParameters {

		/// <summary>
		/// Resolved once, when the type is first used. Validate uses it only to test instances
		/// against the interface type, not against any concrete class.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/ITransponderParameters");
		/// <summary>
		/// Global reference to the wrapped object's own class. It is owned by this instance and
		/// released in Dispose, and every per-instance method ID lookup below runs against it.
		/// </summary>
		IntPtr class_ref;
		
		/// <summary>
		/// Returns the managed peer for handle. transfer says whether the caller's reference is
		/// handed over or only borrowed.
		/// </summary>
		public static ITransponderParameters GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ITransponderParameters> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, before the wrapper keeps the handle. A
		/// Java object that does not implement the interface therefore fails with
		/// InvalidCastException. The message names the object's actual Java class and the expected
		/// interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				                                               JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.parameters.ITransponderParameters"));
			return handle;
		}
		
		/// <summary>
		/// Deletes the global class reference only when one is held. It then zeroes the field so
		/// that a second Dispose does not delete the same reference twice. Base disposal comes
		/// after that.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// GetObjectClass returns a local reference that is only valid in the current JNI frame. It
		/// is promoted to a global reference so it outlives this call. The local one is deleted at
		/// once so that it does not take up a slot in the local reference table.
		/// </summary>
		public ITransponderParametersInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Gives the base Java.Lang.Object the class reference held by this instance. It is used
		/// for calls made on this wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (ITransponderParametersInvoker); }
		}

		/// <summary>
		/// Callback delegate cached across all instances and created on the first request. The
		/// Register attribute on the AccessPassword getter names GetGetAccessPasswordHandler as the
		/// way to obtain it.
		/// </summary>
		static Delegate cb_getAccessPassword;
		static Delegate GetGetAccessPasswordHandler ()
		{
			if (cb_getAccessPassword == null)
				cb_getAccessPassword = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAccessPassword);
			return cb_getAccessPassword;
		}

		/// <summary>
		/// Java-to-managed path for getAccessPassword. It finds the managed object for native__this
		/// without taking ownership of that reference. It then reads AccessPassword and returns it
		/// as a new Java string local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetAccessPassword (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AccessPassword);
		}

		static Delegate cb_setAccessPassword_Ljava_lang_String_;
		static Delegate GetSetAccessPassword_Ljava_lang_String_Handler ()
		{
			if (cb_setAccessPassword_Ljava_lang_String_ == null)
				cb_setAccessPassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAccessPassword_Ljava_lang_String_);
			return cb_setAccessPassword_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setAccessPassword. The incoming Java string is copied into a
		/// managed string with DoNotTransfer, because the Java caller still owns native_p0. The
		/// copy is then assigned to the property.
		/// </summary>
		static void n_SetAccessPassword_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AccessPassword = p0;
		}

		/// <summary>
		/// Method IDs cached per instance. Each is zero until its accessor first runs, and is then
		/// looked up once on class_ref.
		/// </summary>
		IntPtr id_getAccessPassword;
		IntPtr id_setAccessPassword_Ljava_lang_String_;
		public unsafe string AccessPassword {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']/method[@name='getAccessPassword' and count(parameter)=0]"
			[Register ("getAccessPassword", "()Ljava/lang/String;", "GetGetAccessPasswordHandler")]
			get {
				// The ID is looked up only while the field is still zero. TransferLocalRef hands
				// the returned string reference to GetString, which releases it after copying the
				// text into a managed string.
				if (id_getAccessPassword == IntPtr.Zero)
					id_getAccessPassword = JNIEnv.GetMethodID (class_ref, "getAccessPassword", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAccessPassword), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']/method[@name='setAccessPassword' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAccessPassword", "(Ljava/lang/String;)V", "GetSetAccessPassword_Ljava_lang_String_Handler")]
			set {
				if (id_setAccessPassword_Ljava_lang_String_ == IntPtr.Zero)
					id_setAccessPassword_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAccessPassword", "(Ljava/lang/String;)V");
				// The managed value becomes a Java string local reference that lives only for the
				// call. It is deleted right after CallVoidMethod so that repeated sets do not fill
				// the local reference table.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallVoidMethod (Handle, id_setAccessPassword_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Same lazy, shared delegate caching as for AccessPassword, here for the
		/// getIncludeChecksum callback.
		/// </summary>
		static Delegate cb_getIncludeChecksum;
		static Delegate GetGetIncludeChecksumHandler ()
		{
			if (cb_getIncludeChecksum == null)
				cb_getIncludeChecksum = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIncludeChecksum);
			return cb_getIncludeChecksum;
		}

		/// <summary>
		/// Reads IncludeChecksum from the managed object. ToLocalJniHandle turns the TriState peer
		/// into a new local reference that is returned to Java.
		/// </summary>
		static IntPtr n_GetIncludeChecksum (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.IncludeChecksum);
		}

		static Delegate cb_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		static Delegate GetSetIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler ()
		{
			if (cb_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == null)
				cb_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_);
			return cb_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		}

		/// <summary>
		/// The TriState argument is wrapped with DoNotTransfer because the Java caller keeps
		/// ownership of native_p0. The wrapped value is then assigned to IncludeChecksum.
		/// </summary>
		static void n_SetIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.IncludeChecksum = p0;
		}

		IntPtr id_getIncludeChecksum;
		IntPtr id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeChecksum {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']/method[@name='getIncludeChecksum' and count(parameter)=0]"
			[Register ("getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeChecksumHandler")]
			get {
				if (id_getIncludeChecksum == IntPtr.Zero)
					id_getIncludeChecksum = JNIEnv.GetMethodID (class_ref, "getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// The returned Java TriState is wrapped as its managed peer. TransferLocalRef
				// passes the call's local reference to that wrapping step.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeChecksum), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']/method[@name='setIncludeChecksum' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// The TriState is passed straight in a JValue. No new local reference is made
				// here, so, unlike the AccessPassword setter, there is nothing to delete
				// afterwards.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IncludeIndex follows the same pattern as IncludeChecksum: a cached delegate,
		/// Java-to-managed callbacks, and lazily looked-up method IDs.
		/// </summary>
		static Delegate cb_getIncludeIndex;
		static Delegate GetGetIncludeIndexHandler ()
		{
			if (cb_getIncludeIndex == null)
				cb_getIncludeIndex = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIncludeIndex);
			return cb_getIncludeIndex;
		}

		static IntPtr n_GetIncludeIndex (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the managed object's IncludeIndex value for the
			// Java caller.
			return JNIEnv.ToLocalJniHandle (__this.IncludeIndex);
		}

		static Delegate cb_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		static Delegate GetSetIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler ()
		{
			if (cb_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == null)
				cb_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_);
			return cb_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		}

		static void n_SetIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrows the caller's TriState reference without taking ownership, then assigns it to
			// IncludeIndex.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.IncludeIndex = p0;
		}

		IntPtr id_getIncludeIndex;
		IntPtr id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeIndex {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']/method[@name='getIncludeIndex' and count(parameter)=0]"
			[Register ("getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeIndexHandler")]
			get {
				if (id_getIncludeIndex == IntPtr.Zero)
					id_getIncludeIndex = JNIEnv.GetMethodID (class_ref, "getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Looks up getIncludeIndex once per instance, then wraps the result and hands over
				// its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeIndex), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']/method[@name='setIncludeIndex' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Passes the TriState value as a JValue. No temporary reference is created, so
				// none is released.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IncludePC uses the same pattern, with its own cached delegate and method IDs.
		/// </summary>
		static Delegate cb_getIncludePC;
		static Delegate GetGetIncludePCHandler ()
		{
			if (cb_getIncludePC == null)
				cb_getIncludePC = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIncludePC);
			return cb_getIncludePC;
		}

		static IntPtr n_GetIncludePC (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the IncludePC value for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.IncludePC);
		}

		static Delegate cb_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		static Delegate GetSetIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler ()
		{
			if (cb_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == null)
				cb_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_);
			return cb_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		}

		static void n_SetIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The caller keeps ownership of native_p0. Only the managed wrapper is assigned to
			// IncludePC.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.IncludePC = p0;
		}

		IntPtr id_getIncludePC;
		IntPtr id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludePC {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']/method[@name='getIncludePC' and count(parameter)=0]"
			[Register ("getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludePCHandler")]
			get {
				if (id_getIncludePC == IntPtr.Zero)
					id_getIncludePC = JNIEnv.GetMethodID (class_ref, "getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// The local reference from getIncludePC is handed over to the wrapping step, so it
				// is not left behind after the call.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludePC), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']/method[@name='setIncludePC' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// The value goes straight to setIncludePC as a JValue, with no temporary local
				// reference to delete.
				JNIEnv.CallVoidMethod (Handle, id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IncludeTransponderRssi is the last TriState property and repeats the same caching and
		/// callback pattern.
		/// </summary>
		static Delegate cb_getIncludeTransponderRssi;
		static Delegate GetGetIncludeTransponderRssiHandler ()
		{
			if (cb_getIncludeTransponderRssi == null)
				cb_getIncludeTransponderRssi = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIncludeTransponderRssi);
			return cb_getIncludeTransponderRssi;
		}

		static IntPtr n_GetIncludeTransponderRssi (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the IncludeTransponderRssi value for the Java
			// caller.
			return JNIEnv.ToLocalJniHandle (__this.IncludeTransponderRssi);
		}

		static Delegate cb_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		static Delegate GetSetIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler ()
		{
			if (cb_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == null)
				cb_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_);
			return cb_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		}

		static void n_SetIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrows the caller's TriState reference, then assigns it to IncludeTransponderRssi.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.IncludeTransponderRssi = p0;
		}

		IntPtr id_getIncludeTransponderRssi;
		IntPtr id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeTransponderRssi {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']/method[@name='getIncludeTransponderRssi' and count(parameter)=0]"
			[Register ("getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeTransponderRssiHandler")]
			get {
				if (id_getIncludeTransponderRssi == IntPtr.Zero)
					id_getIncludeTransponderRssi = JNIEnv.GetMethodID (class_ref, "getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Looks up getIncludeTransponderRssi once per instance, then wraps the result and
				// takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeTransponderRssi), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ITransponderParameters']/method[@name='setIncludeTransponderRssi' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Passes the TriState value directly to setIncludeTransponderRssi as a JValue.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

	}

}
