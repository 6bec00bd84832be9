/*
 * Exposes a Java responder class to .NET through JNI, with a switch state read through State and
 * changed through the protected SetState, and a listener object for switch state reports. Each C#
 * member looks up a Java method ID against this class, caches it in a static field on first use,
 * and calls the Java method on the wrapped handle. Each static n_ method is the reverse path: a
 * Java call to a registered method on a managed subclass instance finds the .NET peer and runs its
 * member. When the runtime type is a subclass, calls take the non-virtual JNI path so the Java
 * code of this class runs instead of dispatching back into the override.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders {
	/// <summary>
	/// Binds this type to the named Java class; DoNotGenerateAcw=true means no Android callable
	/// wrapper is emitted for this type itself, only for managed subclasses of it.
	/// </summary>
	[Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/SwitchResponder", DoNotGenerateAcw=true)]
	public class SwitchResponder : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase {
		/// <summary>
		/// Cached JNI class reference, filled by FindClass the first time class_ref is read; `new`
		/// hides the base field so this class keeps a reference to its own Java class.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/SwitchResponder", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are compared by each member below to choose between a
		/// virtual and a non-virtual JNI call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SwitchResponder); }
		}

		/// <summary>
		/// Used by the runtime when wrapping an existing Java object; transfer states whether this
		/// wrapper takes ownership of javaReference.
		/// </summary>
		protected SwitchResponder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SwitchResponder']/constructor[@name='SwitchResponder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SwitchResponder ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java object came first and this peer is being
			// attached to it, so no new Java instance may be created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass's callable
			// wrapper type, so Java calls to overridden methods reach the .NET overrides.
			if (GetType () != typeof (SwitchResponder)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor ID is looked up once and shared by all later instances of this exact
			// type.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// TransferLocalRef lets SetHandle take over the local reference returned by
			// StartCreateInstance.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static Delegate cb_getState;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of State's getter; the runtime calls it when registering
		/// native methods for a subclass, and the cached field keeps a single delegate alive for
		/// the process.
		/// </summary>
		static Delegate GetGetStateHandler ()
		{
			if (cb_getState == null)
				cb_getState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetState);
			return cb_getState;
		}

		/// <summary>
		/// Java calls this when getState runs on a managed subclass instance; DoNotTransfer leaves
		/// native__this owned by the JNI frame, and the result is returned as a new local reference
		/// for Java to consume.
		/// </summary>
		static IntPtr n_GetState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.SwitchResponder __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.SwitchResponder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.State);
		}
#pragma warning restore 0169

		static IntPtr id_getState;
		public virtual global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState State {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SwitchResponder']/method[@name='getState' and count(parameter)=0]"
			[Register ("getState", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;", "GetGetStateHandler")]
			get {
				// The ID is resolved against this class, so it stays valid for subclasses that
				// override getState in Java.
				if (id_getState == IntPtr.Zero)
					id_getState = JNIEnv.GetMethodID (class_ref, "getState", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				// For this exact type a normal virtual call is used; otherwise
				// CallNonvirtualObjectMethod runs this class's getState, which avoids re-entering
				// a .NET override that calls base.State and looping. The returned local reference
				// is handed to GetObject to own.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState> (JNIEnv.CallObjectMethod  (Handle, id_getState), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getState", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSwitchStateReceivedDelegate;
#pragma warning disable 0169
		/// <summary>
		/// Registration hook for the listener getter, cached in the same way as GetGetStateHandler.
		/// </summary>
		static Delegate GetGetSwitchStateReceivedDelegateHandler ()
		{
			if (cb_getSwitchStateReceivedDelegate == null)
				cb_getSwitchStateReceivedDelegate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSwitchStateReceivedDelegate);
			return cb_getSwitchStateReceivedDelegate;
		}

		/// <summary>
		/// Java entry for getSwitchStateReceivedDelegate on a managed subclass; returns a local
		/// reference to the listener the .NET property yields.
		/// </summary>
		static IntPtr n_GetSwitchStateReceivedDelegate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.SwitchResponder __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.SwitchResponder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SwitchStateReceivedDelegate);
		}

		static Delegate cb_setSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_;
		static Delegate GetSetSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_Handler ()
		{
			if (cb_setSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_ == null)
				cb_setSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_);
			return cb_setSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_;
		}

		/// <summary>
		/// Java entry for setSwitchStateReceivedDelegate on a managed subclass; the argument is
		/// wrapped with DoNotTransfer because the reference belongs to the JNI call.
		/// </summary>
		static void n_SetSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.SwitchResponder __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.SwitchResponder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegate p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegate> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SwitchStateReceivedDelegate = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getSwitchStateReceivedDelegate;
		static IntPtr id_setSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_;
		/// <summary>
		/// The getter and the setter each resolve and cache their own method ID, so using one does
		/// not prepare the other.
		/// </summary>
		public virtual unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegate SwitchStateReceivedDelegate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SwitchResponder']/method[@name='getSwitchStateReceivedDelegate' and count(parameter)=0]"
			[Register ("getSwitchStateReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ISwitchStateReceivedDelegate;", "GetGetSwitchStateReceivedDelegateHandler")]
			get {
				if (id_getSwitchStateReceivedDelegate == IntPtr.Zero)
					id_getSwitchStateReceivedDelegate = JNIEnv.GetMethodID (class_ref, "getSwitchStateReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ISwitchStateReceivedDelegate;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegate> (JNIEnv.CallObjectMethod  (Handle, id_getSwitchStateReceivedDelegate), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegate> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSwitchStateReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ISwitchStateReceivedDelegate;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSwitchStateReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ISwitchStateReceivedDelegate;)V", "GetSetSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_Handler")]
			set {
				if (id_setSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_ == IntPtr.Zero)
					id_setSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_ = JNIEnv.GetMethodID (class_ref, "setSwitchStateReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ISwitchStateReceivedDelegate;)V");
				// Same dispatch rule as the getter; new JValue (value) passes the listener's Java
				// handle as the single argument.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setSwitchStateReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ISwitchStateReceivedDelegate_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSwitchStateReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ISwitchStateReceivedDelegate;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Holds the callback delegate for setState, created once in the handler below.
		/// </summary>
		static Delegate cb_setState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_;
#pragma warning disable 0169
		static Delegate GetSetState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_Handler ()
		{
			if (cb_setState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_ == null)
				cb_setState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_);
			return cb_setState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_;
		}

		/// <summary>
		/// Java entry for setState on a managed subclass; converts the Java argument and forwards
		/// it to the possibly overridden SetState.
		/// </summary>
		static void n_SetState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.SwitchResponder __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.SwitchResponder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetState (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setState, shared by all instances and filled on the first SetState
		/// call.
		/// </summary>
		static IntPtr id_setState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SwitchResponder']/method[@name='setState' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.SwitchState']]"
		[Register ("setState", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;)V", "GetSetState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_Handler")]
		protected virtual unsafe void SetState (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState p0)
		{
			// SetState is protected, so on the .NET side only this class and its subclasses can
			// change the state; outside code reads it through State.
			if (id_setState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_ == IntPtr.Zero)
				id_setState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_ = JNIEnv.GetMethodID (class_ref, "setState", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;)V");
			// Exact-type calls dispatch virtually, while subclass calls run this class's Java
			// setState non-virtually so an override that calls base.SetState does not recurse.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setState_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setState", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;)V"), new JValue (p0));
		}

	}
}
