/*
 * Lets managed code call a Java object that implements the switch-state callback interface, and
 * routes Java calls into a managed implementation. The constructor rejects any handle that is not
 * an instance of the interface. It then keeps a global reference to the object's actual class,
 * which SwitchStateReceived uses to resolve its method ID on first use. The SwitchState argument
 * is already a Java object, so it is passed through as its handle, with no conversion and no
 * temporary reference to free. Dispose releases the class reference, and clears the field so that
 * a second call does nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
	[global::Android.Runtime.RegisterAttribute ("com/uk/cynenia/rfid/asciiprotocol/responders/ISwitchStateReceivedDelegate", DoNotGenerateAcw=true)]
	internal class ISwitchStateReceivedDelegateInvoker : global::Java.Lang.Object, ISwitchStateReceivedDelegate {

		/// <summary>
		/// Resolved once for the whole type and used only to validate handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/ISwitchStateReceivedDelegate");

		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegate> (handle, transfer);
		}

		IntPtr class_ref;

		/// <summary>
		/// Throws InvalidCastException naming the object's real Java class, and does so before the
		/// base constructor takes the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.responders.ISwitchStateReceivedDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISwitchStateReceivedDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is only valid in the current JNI frame. Promoting it to a
			// global reference keeps it usable for later method-ID lookups, and the local
			// reference is then deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISwitchStateReceivedDelegateInvoker); }
		}

		static Delegate cb_switchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_;
		/// <summary>
		/// Builds the native-callable delegate lazily and reuses it on every later request.
		/// </summary>
		static Delegate GetSwitchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_Handler ()
		{
			if (cb_switchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_ == null)
				cb_switchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SwitchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_);
			return cb_switchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_;
		}

		/// <summary>
		/// Called from Java with raw handles. The object and its argument are both mapped to
		/// managed peers with DoNotTransfer, so the caller keeps ownership of both references.
		/// </summary>
		static void n_SwitchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegate __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SwitchStateReceived (p0);
		}

		/// <summary>
		/// Looked up against this instance's class_ref the first time SwitchStateReceived runs,
		/// then reused.
		/// </summary>
		IntPtr id_switchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_;
		public void SwitchStateReceived (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState p0)
		{
			if (id_switchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_ == IntPtr.Zero)
				id_switchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_ = JNIEnv.GetMethodID (class_ref, "switchStateReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;)V");
			// JValue wraps the SwitchState peer's handle directly. Unlike the string case, no new
			// local reference is created here, so none is deleted.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_switchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_, new JValue (p0));
		}

	}
}
