/*
 * Wraps a Java object that implements IQAlgorithmParameters so .NET code can get and set its
 * QAlgorithm and QValue through JNI. Validate checks the handle against java_class_ref before the
 * base constructor runs, and the constructor then keeps a global reference to the object's class
 * for later lookups. Each accessor resolves its Java method ID lazily into an instance field and
 * calls through Handle. The static n_ methods, reached through delegates cached by their
 * Get...Handler methods, carry calls from Java back into the managed implementation found for the
 * handle.
 */
using System;
using Android.Runtime;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='IQAlgorithmParameters']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters", DoNotGenerateAcw=true)]
	internal class IQAlgorithmParametersInvoker : global::Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters {
		/// <summary>
		/// Global reference to the wrapped object's class; method IDs are looked up against it, and
		/// Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters> (handle, transfer);
		}

		/// <summary>
		/// A handle whose object does not implement the Java interface throws InvalidCastException
		/// before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.parameters.IQAlgorithmParameters"));
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after the delete keeps a repeated Dispose from freeing the same global
		/// reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IQAlgorithmParametersInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so it outlives the current JNI
			// frame, then freed right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IQAlgorithmParametersInvoker); }
		}

		/// <summary>
		/// Created on first request and reused afterwards.
		/// </summary>
		static Delegate cb_getQAlgorithm;
#pragma warning disable 169
		static Delegate GetGetQAlgorithmHandler ()
		{
			if (cb_getQAlgorithm == null)
				cb_getQAlgorithm = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetQAlgorithm);
			return cb_getQAlgorithm;
		}

		/// <summary>
		/// Looks up the managed object without taking ownership of native__this and returns
		/// QAlgorithm to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetQAlgorithm (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.QAlgorithm);
		}
#pragma warning restore 169

		static Delegate cb_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_;
#pragma warning disable 169
		static Delegate GetSetQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_Handler ()
		{
			if (cb_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ == null)
				cb_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_);
			return cb_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_;
		}

		/// <summary>
		/// Both handles are borrowed (DoNotTransfer); p0 wraps the Java QAlgorithm argument.
		/// </summary>
		static void n_SetQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.QAlgorithm = p0;
		}
#pragma warning restore 169

		/// <summary>
		/// Zero until the first get or set call, when the ID is looked up by name and signature on
		/// class_ref.
		/// </summary>
		IntPtr id_getQAlgorithm;
		IntPtr id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_;
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm QAlgorithm {
			get {
				if (id_getQAlgorithm == IntPtr.Zero)
					id_getQAlgorithm = JNIEnv.GetMethodID (class_ref, "getQAlgorithm", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				// TransferLocalRef lets GetObject take over releasing the local reference returned
				// by CallObjectMethod.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> (JNIEnv.CallObjectMethod  (Handle, id_getQAlgorithm), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ == IntPtr.Zero)
					id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ = JNIEnv.GetMethodID (class_ref, "setQAlgorithm", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;)V");
				// The QAlgorithm value is passed as its Java object handle.
				JNIEnv.CallVoidMethod (Handle, id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_, new JValue (value));
			}
		}

		static Delegate cb_getQValue;
#pragma warning disable 169
		static Delegate GetGetQValueHandler ()
		{
			if (cb_getQValue == null)
				cb_getQValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetQValue);
			return cb_getQValue;
		}

		/// <summary>
		/// QValue crosses JNI as a plain int, so no handle conversion is needed in either
		/// direction.
		/// </summary>
		static int n_GetQValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.QValue;
		}
#pragma warning restore 169

		static Delegate cb_setQValue_I;
#pragma warning disable 169
		static Delegate GetSetQValue_IHandler ()
		{
			if (cb_setQValue_I == null)
				cb_setQValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetQValue_I);
			return cb_setQValue_I;
		}

		static void n_SetQValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.QValue = p0;
		}
#pragma warning restore 169

		IntPtr id_getQValue;
		IntPtr id_setQValue_I;
		public int QValue {
			get {
				if (id_getQValue == IntPtr.Zero)
					id_getQValue = JNIEnv.GetMethodID (class_ref, "getQValue", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getQValue);
			}
			set {
				if (id_setQValue_I == IntPtr.Zero)
					id_setQValue_I = JNIEnv.GetMethodID (class_ref, "setQValue", "(I)V");
				JNIEnv.CallVoidMethod (Handle, id_setQValue_I, new JValue (value));
			}
		}

		/// <summary>
		/// Resolved once at type initialization and used by every Validate call.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters");
	}
}
