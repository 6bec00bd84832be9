/*
 * Wraps a Java object implementing the select-control parameters interface so managed code can use
 * it as ISelectControlParameters, and supplies the callbacks through which Java reaches a managed
 * implementation of the same interface. The constructor checks the handle's type, then keeps a
 * global reference to the object's runtime class. The property accessors look up Java method IDs
 * on that class on first use and call through JNI. The static n_ methods work the other way: they
 * turn Java arguments into managed objects and forward them to the managed properties, with their
 * delegates built once by the Get…Handler methods. Dispose releases the class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters {
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/ISelectControlParameters", DoNotGenerateAcw=true)]
	internal class ISelectControlParametersInvoker : Java.Lang.Object, ISelectControlParameters {
		/// <summary>
		/// Global reference to the wrapped object's own Java class, taken in the constructor and
		/// released in Dispose; every method ID lookup below resolves against it, so it must be
		/// non-zero whenever a property is read or set.
		/// </summary>
		IntPtr class_ref;
		public static ISelectControlParameters GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Returns the managed peer for the handle; transfer decides whether the caller's JNI
			// reference is handed over or stays with the caller.
			return Java.Lang.Object.GetObject<ISelectControlParameters> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle whose object does not implement the Java
		/// interface is rejected with an InvalidCastException naming both types, and no wrapper is
		/// ever built around it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) 
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.parameters.ISelectControlParameters"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference and zeroes the field, so a repeated Dispose skips
			// the delete instead of freeing it twice; base disposal then releases the object
			// handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISelectControlParametersInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that lives only for the current native
			// frame, so it is promoted to a global one for the wrapper's lifetime and the local is
			// freed straight away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getSelectAction;
#pragma warning disable 0169
		/// <summary>
		/// Builds the JNI-callable delegate for n_GetSelectAction on first request and returns that
		/// same delegate on every later request.
		/// </summary>
		static Delegate GetGetSelectActionHandler ()
		{
			if (cb_getSelectAction == null)
				cb_getSelectAction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectAction);
			return cb_getSelectAction;
		}

		/// <summary>
		/// Java calling getSelectAction on a managed implementation lands here; the receiver is
		/// looked up without taking Java's reference, and the result goes back as a new local
		/// reference that Java then owns.
		/// </summary>
		static IntPtr n_GetSelectAction (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SelectAction);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs are cached per instance and filled on first use of each accessor; zero means
		/// not looked up yet.
		/// </summary>
		IntPtr id_getSelectAction;
		IntPtr id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_;
		static Delegate cb_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_;
#pragma warning disable 0169
		static Delegate GetSetSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_Handler ()
		{
			if (cb_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ == null)
				cb_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_);
			return cb_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_;
		}

		/// <summary>
		/// Java calling setSelectAction on a managed implementation lands here; receiver and
		/// argument both stay owned by Java (DoNotTransfer), so only their managed peers are
		/// fetched before the assignment.
		/// </summary>
		static void n_SetSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction p0 = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SelectAction = p0;
		}
#pragma warning restore 0169

		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction SelectAction {
			get {
				if (id_getSelectAction == IntPtr.Zero)
					id_getSelectAction = JNIEnv.GetMethodID (class_ref, "getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
				// CallObjectMethod returns a local reference; TransferLocalRef lets GetObject
				// release it once the managed peer exists.
				return Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (JNIEnv.CallObjectMethod  (Handle, id_getSelectAction), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ == IntPtr.Zero)
					id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ = JNIEnv.GetMethodID (class_ref, "setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V");
				// The enum object crosses as its Java handle inside a JValue; the wrapper stores
				// nothing.
				JNIEnv.CallVoidMethod (Handle, id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_, new JValue (value));
			}
		}

		static Delegate cb_getSelectTarget;
#pragma warning disable 0169
		static Delegate GetGetSelectTargetHandler ()
		{
			if (cb_getSelectTarget == null)
				cb_getSelectTarget = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectTarget);
			return cb_getSelectTarget;
		}

		/// <summary>
		/// Same flow as n_GetSelectAction, applied to the target property.
		/// </summary>
		static IntPtr n_GetSelectTarget (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SelectTarget);
		}
#pragma warning restore 0169

		IntPtr id_getSelectTarget;
		IntPtr id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_;
		static Delegate cb_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_;
#pragma warning disable 0169
		static Delegate GetSetSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_Handler ()
		{
			if (cb_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ == null)
				cb_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_);
			return cb_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_;
		}

		/// <summary>
		/// Same flow as the action setter callback, converting the argument to a SelectTarget peer.
		/// </summary>
		static void n_SetSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget p0 = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SelectTarget = p0;
		}
#pragma warning restore 0169

		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget SelectTarget {
			get {
				if (id_getSelectTarget == IntPtr.Zero)
					id_getSelectTarget = JNIEnv.GetMethodID (class_ref, "getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				return Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (JNIEnv.CallObjectMethod  (Handle, id_getSelectTarget), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ == IntPtr.Zero)
					id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ = JNIEnv.GetMethodID (class_ref, "setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V");
				JNIEnv.CallVoidMethod (Handle, id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_, new JValue (value));
			}
		}

		/// <summary>
		/// Resolved once at type initialisation and used only by Validate; unlike class_ref it
		/// names the interface, not the object's concrete class.
		/// </summary>
		static readonly IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/ISelectControlParameters");

		/// <summary>
		/// Hands the base type the cached runtime class of this instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISelectControlParametersInvoker); }
		}
	}
}
