/*
 * Wraps a Java object that implements the IResponseParameters interface, exposing its
 * IncludeDateTime and UseAlert settings as TriState properties through JNI. Construction validates
 * the handle against the interface class and keeps a global reference to the object's concrete
 * class. Property accessors resolve their Java methods on that class once and reuse the cached
 * IDs. The static n_ methods and their lazily built delegates carry calls from Java into a managed
 * implementation. Dispose frees the class reference.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='IResponseParameters']"
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/IResponseParameters", DoNotGenerateAcw=true)]
	internal class IResponseParametersInvoker : Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters {
		/// <summary>
		/// Global reference to the interface class, found once when the type is initialized and
		/// used only by Validate.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/IResponseParameters");

		/// <summary>
		/// Global reference to the object's concrete class. Method IDs come from it, and Dispose
		/// zeroes it.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters> (handle, transfer);
		}

		/// <summary>
		/// Called inside the base-constructor argument, so a handle of the wrong Java type throws
		/// InvalidCastException before the wrapper is set up.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.parameters.IResponseParameters"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference at most once, because the field is zeroed afterwards, then
		/// continues with the base dispose.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IResponseParametersInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is valid only in the current JNI
			// frame. It is copied to a global reference and freed right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IResponseParametersInvoker); }
		}

		/// <summary>
		/// Cached callback for Java calls to getIncludeDateTime, created on the first handler
		/// request.
		/// </summary>
		static Delegate cb_getIncludeDateTime;
#pragma warning disable 0169
		static Delegate GetGetIncludeDateTimeHandler ()
		{
			if (cb_getIncludeDateTime == null)
				cb_getIncludeDateTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIncludeDateTime);
			return cb_getIncludeDateTime;
		}

		/// <summary>
		/// Looks up the managed implementation for native__this without owning the handle and
		/// returns its IncludeDateTime as a new local JNI reference.
		/// </summary>
		static IntPtr n_GetIncludeDateTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.IncludeDateTime);
		}
#pragma warning restore 0169

		static Delegate cb_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
#pragma warning disable 0169
		static Delegate GetSetIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler ()
		{
			if (cb_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == null)
				cb_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_);
			return cb_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		}

		/// <summary>
		/// Wraps the TriState argument without ownership, since the Java caller keeps its
		/// reference, and assigns it on the managed object.
		/// </summary>
		static void n_SetIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.IncludeDateTime = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs stay zero until the matching accessor first runs. Each instance resolves them
		/// against its own class_ref.
		/// </summary>
		IntPtr id_getIncludeDateTime;
		IntPtr id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeDateTime {
			get {
				if (id_getIncludeDateTime == IntPtr.Zero)
					id_getIncludeDateTime = JNIEnv.GetMethodID (class_ref, "getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// The returned local reference is handed to the TriState wrapper through
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludeDateTime), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// JValue passes the Java handle of value to setIncludeDateTime.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// Cached callback for Java calls to getUseAlert, built once and then reused.
		/// </summary>
		static Delegate cb_getUseAlert;
#pragma warning disable 0169
		static Delegate GetGetUseAlertHandler ()
		{
			if (cb_getUseAlert == null)
				cb_getUseAlert = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUseAlert);
			return cb_getUseAlert;
		}

		/// <summary>
		/// Java-to-managed read of UseAlert, returned as a local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetUseAlert (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.UseAlert);
		}
#pragma warning restore 0169

		static Delegate cb_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
#pragma warning disable 0169
		static Delegate GetSetUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler ()
		{
			if (cb_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == null)
				cb_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_);
			return cb_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		}

		/// <summary>
		/// Converts the Java TriState argument to its managed wrapper and sets UseAlert on the
		/// managed object.
		/// </summary>
		static void n_SetUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UseAlert = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance IDs for the UseAlert getter and setter, resolved lazily.
		/// </summary>
		IntPtr id_getUseAlert;
		IntPtr id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState UseAlert {
			get {
				if (id_getUseAlert == IntPtr.Zero)
					id_getUseAlert = JNIEnv.GetMethodID (class_ref, "getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Calls getUseAlert on the wrapped object and takes ownership of the returned
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getUseAlert), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Forwards value's Java handle to setUseAlert. The Java method's signature takes
				// one TriState object and returns void.
				JNIEnv.CallVoidMethod (Handle, id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

	}
}
