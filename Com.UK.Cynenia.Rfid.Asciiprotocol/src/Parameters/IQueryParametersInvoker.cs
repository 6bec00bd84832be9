/*
 * Wraps a Java object that implements the IQueryParameters interface so that managed code can read
 * and write its select, session and target settings through JNI. The constructor first checks the
 * handle against the interface class. It then keeps a global reference to the object's own class.
 * Each property looks up its Java getter or setter on that class the first time it is used and
 * caches the method ID in an instance field. The static n_ methods carry calls the other way, from
 * Java into a managed implementation; their delegates are built lazily and cached in static
 * fields. Dispose releases the class reference.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='IQueryParameters']"
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/IQueryParameters", DoNotGenerateAcw=true)]
	internal class IQueryParametersInvoker : Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters {
		/// <summary>
		/// Global reference to the interface class, looked up once when the type is initialized.
		/// Validate uses it for the instance check, and Dispose does not release it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/IQueryParameters");

		/// <summary>
		/// Global reference to the wrapped object's concrete class rather than the interface. Every
		/// method ID in this class is resolved against it, and it stays non-zero until Dispose
		/// clears it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed wrapper for a Java handle through the runtime's object lookup. The
		/// transfer argument decides who owns the handle afterwards.
		/// </summary>
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle that does not implement the interface
		/// throws InvalidCastException before any wrapper state exists. The message names the
		/// handle's actual Java class next to the expected interface name.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.parameters.IQueryParameters"));
			return handle;
		}

		/// <summary>
		/// Deletes the class reference and then zeroes it, so a second Dispose skips
		/// DeleteGlobalRef. Only after that does it hand off to the base dispose.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IQueryParametersInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only for the current JNI
			// frame. It is promoted to a global reference for later property calls, and the local
			// one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Reports the concrete class captured in the constructor to the Java.Lang.Object base,
		/// paired with this invoker as the threshold type below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IQueryParametersInvoker); }
		}

		/// <summary>
		/// Cached callback for Java calls to getQuerySelect. It stays null until
		/// GetGetQuerySelectHandler first runs.
		/// </summary>
		static Delegate cb_getQuerySelect;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate once through JNINativeWrapper.CreateDelegate around
		/// n_GetQuerySelect and returns that same instance on every later call.
		/// </summary>
		static Delegate GetGetQuerySelectHandler ()
		{
			if (cb_getQuerySelect == null)
				cb_getQuerySelect = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetQuerySelect);
			return cb_getQuerySelect;
		}

		/// <summary>
		/// Java-to-managed path: finds the managed object for native__this without taking ownership
		/// of the handle, reads QuerySelect, and returns it to the Java caller as a new local JNI
		/// reference.
		/// </summary>
		static IntPtr n_GetQuerySelect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.QuerySelect);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for Java calls to setQuerySelect, filled on first request in the same
		/// way as the getter's.
		/// </summary>
		static Delegate cb_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_;
#pragma warning disable 0169
		static Delegate GetSetQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_Handler ()
		{
			if (cb_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ == null)
				cb_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_);
			return cb_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_;
		}

		/// <summary>
		/// Wraps both the receiver and the argument with DoNotTransfer because the Java caller
		/// still owns those references. It then assigns the property on the managed object.
		/// </summary>
		static void n_SetQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.QuerySelect = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs start as IntPtr.Zero and are filled on first use of the matching accessor.
		/// They are instance fields, so each wrapper looks them up against its own class_ref.
		/// </summary>
		IntPtr id_getQuerySelect;
		IntPtr id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_;
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect QuerySelect {
			get {
				// The name and JNI signature must match the Java method exactly for GetMethodID to
				// resolve it. Once set, the ID is reused for every later read.
				if (id_getQuerySelect == IntPtr.Zero)
					id_getQuerySelect = JNIEnv.GetMethodID (class_ref, "getQuerySelect", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				// CallObjectMethod returns a local reference, and TransferLocalRef hands it to the
				// resulting wrapper instead of leaving it for the caller to delete.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (JNIEnv.CallObjectMethod  (Handle, id_getQuerySelect), JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Lazy lookup as in the getter. The signature takes one QuerySelect object and
				// returns void.
				if (id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ == IntPtr.Zero)
					id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ = JNIEnv.GetMethodID (class_ref, "setQuerySelect", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;)V");
				// JValue carries the Java handle of value into the call.
				JNIEnv.CallVoidMethod (Handle, id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_, new JValue (value));
			}
		}

		/// <summary>
		/// Cached callback for Java calls to getQuerySession, built on first request by the handler
		/// below.
		/// </summary>
		static Delegate cb_getQuerySession;
#pragma warning disable 0169
		static Delegate GetGetQuerySessionHandler ()
		{
			if (cb_getQuerySession == null)
				cb_getQuerySession = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetQuerySession);
			return cb_getQuerySession;
		}

		/// <summary>
		/// Finds the managed implementation behind native__this and returns its QuerySession as a
		/// local reference owned by the Java caller.
		/// </summary>
		static IntPtr n_GetQuerySession (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.QuerySession);
		}
#pragma warning restore 0169

		static Delegate cb_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_;
#pragma warning disable 0169
		static Delegate GetSetQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_Handler ()
		{
			if (cb_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ == null)
				cb_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_);
			return cb_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_;
		}

		/// <summary>
		/// Wraps the incoming QuerySession argument without taking ownership and stores it on the
		/// managed object.
		/// </summary>
		static void n_SetQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.QuerySession = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method IDs for the QuerySession accessors. They remain zero until first
		/// use.
		/// </summary>
		IntPtr id_getQuerySession;
		IntPtr id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_;
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession QuerySession {
			get {
				if (id_getQuerySession == IntPtr.Zero)
					id_getQuerySession = JNIEnv.GetMethodID (class_ref, "getQuerySession", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				// The result reference is transferred to the returned wrapper, so nothing is left
				// to delete here.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (JNIEnv.CallObjectMethod  (Handle, id_getQuerySession), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ == IntPtr.Zero)
					id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ = JNIEnv.GetMethodID (class_ref, "setQuerySession", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;)V");
				// Passes the Java handle of the new session value to setQuerySession.
				JNIEnv.CallVoidMethod (Handle, id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_, new JValue (value));
			}
		}

		/// <summary>
		/// Cached callback for Java calls to getQueryTarget. It is null until requested.
		/// </summary>
		static Delegate cb_getQueryTarget;
#pragma warning disable 0169
		static Delegate GetGetQueryTargetHandler ()
		{
			if (cb_getQueryTarget == null)
				cb_getQueryTarget = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetQueryTarget);
			return cb_getQueryTarget;
		}

		/// <summary>
		/// Java-to-managed read of QueryTarget, which is returned as a new local JNI reference.
		/// </summary>
		static IntPtr n_GetQueryTarget (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.QueryTarget);
		}
#pragma warning restore 0169

		static Delegate cb_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_;
#pragma warning disable 0169
		static Delegate GetSetQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_Handler ()
		{
			if (cb_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ == null)
				cb_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_);
			return cb_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_;
		}

		/// <summary>
		/// Converts the Java QueryTarget argument into its managed wrapper without ownership and
		/// assigns it on the managed object.
		/// </summary>
		static void n_SetQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.QueryTarget = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance IDs for getQueryTarget and setQueryTarget. They are resolved lazily against
		/// class_ref.
		/// </summary>
		IntPtr id_getQueryTarget;
		IntPtr id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_;
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget QueryTarget {
			get {
				if (id_getQueryTarget == IntPtr.Zero)
					id_getQueryTarget = JNIEnv.GetMethodID (class_ref, "getQueryTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
				// Invokes getQueryTarget on the wrapped object and wraps the returned local
				// reference, taking ownership of it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> (JNIEnv.CallObjectMethod  (Handle, id_getQueryTarget), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ == IntPtr.Zero)
					id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ = JNIEnv.GetMethodID (class_ref, "setQueryTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;)V");
				// Forwards value's Java handle to setQueryTarget.
				JNIEnv.CallVoidMethod (Handle, id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_, new JValue (value));
			}
		}

	}
}
