/*
 * Wraps a Java object implementing the select-mask parameters interface so managed code can use it
 * as ISelectMaskParameters, and supplies the callbacks through which Java reaches a managed
 * implementation. Four properties are bridged: a databank enum object, a data string, and length
 * and offset integers. Each accessor resolves its Java method ID against the object's runtime
 * class on first use and then calls through JNI. The static n_ methods serve the reverse direction
 * and have their delegates created once by the Get…Handler methods. Strings are copied with
 * NewString and GetString, which create and free references, while ints pass directly with no
 * references at all.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters {
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/ISelectMaskParameters", DoNotGenerateAcw=true)]
	internal class ISelectMaskParametersInvoker : Java.Lang.Object, ISelectMaskParameters {
		/// <summary>
		/// Global reference to the object's runtime class; created in the constructor, released in
		/// Dispose, and needed by every method ID lookup below.
		/// </summary>
		IntPtr class_ref;
		public static ISelectMaskParameters GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ISelectMaskParameters> (handle, transfer);
		}

		/// <summary>
		/// Called ahead of the base constructor, so a handle to an object lacking the Java
		/// interface raises InvalidCastException naming both class names before any wrapper state
		/// exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) 
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.parameters.ISelectMaskParameters"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete makes a second Dispose skip the release; the object handle
			// itself is freed by base.Dispose.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISelectMaskParametersInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes back as a frame-scoped local reference, is promoted to global for
			// the wrapper's lifetime, and the local is then deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getSelectBank;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the JNI-callable delegate for n_GetSelectBank and reuses it on later
		/// calls.
		/// </summary>
		static Delegate GetGetSelectBankHandler ()
		{
			if (cb_getSelectBank == null)
				cb_getSelectBank = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectBank);
			return cb_getSelectBank;
		}

		/// <summary>
		/// Java calling getSelectBank on a managed implementation lands here; the receiver is
		/// borrowed, not owned, and the Databank result is returned as a fresh local reference for
		/// Java.
		/// </summary>
		static IntPtr n_GetSelectBank (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SelectBank);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID caches, zero until the matching accessor first runs.
		/// </summary>
		IntPtr id_getSelectBank;
		IntPtr id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
		static Delegate cb_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
#pragma warning disable 0169
		static Delegate GetSetSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_Handler ()
		{
			if (cb_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ == null)
				cb_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_);
			return cb_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
		}

		/// <summary>
		/// Java calling setSelectBank on a managed implementation lands here; the receiver and the
		/// Databank argument are both borrowed (DoNotTransfer), so Java keeps ownership of its
		/// references.
		/// </summary>
		static void n_SetSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank p0 = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SelectBank = p0;
		}
#pragma warning restore 0169

		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank SelectBank {
			get {
				if (id_getSelectBank == IntPtr.Zero)
					id_getSelectBank = JNIEnv.GetMethodID (class_ref, "getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				// The returned local reference is handed to GetObject via TransferLocalRef and
				// released after the peer is made.
				return Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (JNIEnv.CallObjectMethod  (Handle, id_getSelectBank), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ == IntPtr.Zero)
					id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ = JNIEnv.GetMethodID (class_ref, "setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V");
				// Passes the Databank's Java handle in a JValue; no reference is kept afterwards.
				JNIEnv.CallVoidMethod (Handle, id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_, new JValue (value));
			}
		}

		static Delegate cb_getSelectData;
#pragma warning disable 0169
		static Delegate GetGetSelectDataHandler ()
		{
			if (cb_getSelectData == null)
				cb_getSelectData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectData);
			return cb_getSelectData;
		}

		static IntPtr n_GetSelectData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a new Java string as a local reference, which becomes Java's to
			// manage on return.
			return JNIEnv.NewString (__this.SelectData);
		}
#pragma warning restore 0169

		IntPtr id_getSelectData;
		IntPtr id_setSelectData_Ljava_lang_String_;
		static Delegate cb_setSelectData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSelectData_Ljava_lang_String_Handler ()
		{
			if (cb_setSelectData_Ljava_lang_String_ == null)
				cb_setSelectData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSelectData_Ljava_lang_String_);
			return cb_setSelectData_Ljava_lang_String_;
		}

		static void n_SetSelectData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java text into a managed string; DoNotTransfer leaves Java's
			// reference untouched.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SelectData = p0;
		}
#pragma warning restore 0169

		public string SelectData {
			get {
				if (id_getSelectData == IntPtr.Zero)
					id_getSelectData = JNIEnv.GetMethodID (class_ref, "getSelectData", "()Ljava/lang/String;");
				// The string result is a local reference; TransferLocalRef makes GetString free it
				// after copying the characters.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSelectData), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setSelectData_Ljava_lang_String_ == IntPtr.Zero)
					id_setSelectData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSelectData", "(Ljava/lang/String;)V");
				// The managed string is copied into a new Java string for the call and that local
				// reference is deleted right after, so repeated sets in one native frame do not
				// pile up local references.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectData_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static Delegate cb_getSelectLength;
#pragma warning disable 0169
		static Delegate GetGetSelectLengthHandler ()
		{
			if (cb_getSelectLength == null)
				cb_getSelectLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSelectLength);
			return cb_getSelectLength;
		}

		/// <summary>
		/// Int results cross JNI as plain values, so unlike the object properties there is no
		/// reference to create or free.
		/// </summary>
		static int n_GetSelectLength (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectLength;
		}
#pragma warning restore 0169

		IntPtr id_getSelectLength;
		IntPtr id_setSelectLength_I;
		static Delegate cb_setSelectLength_I;
#pragma warning disable 0169
		static Delegate GetSetSelectLength_IHandler ()
		{
			if (cb_setSelectLength_I == null)
				cb_setSelectLength_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSelectLength_I);
			return cb_setSelectLength_I;
		}

		/// <summary>
		/// Assigns the raw int from Java to the managed implementation; there is no range check on
		/// this path.
		/// </summary>
		static void n_SetSelectLength_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectLength = p0;
		}
#pragma warning restore 0169

		public int SelectLength {
			get {
				if (id_getSelectLength == IntPtr.Zero)
					id_getSelectLength = JNIEnv.GetMethodID (class_ref, "getSelectLength", "()I");
				// CallIntMethod returns the Java int unchanged, with no reference management
				// needed.
				return JNIEnv.CallIntMethod  (Handle, id_getSelectLength);
			}
			set {
				if (id_setSelectLength_I == IntPtr.Zero)
					id_setSelectLength_I = JNIEnv.GetMethodID (class_ref, "setSelectLength", "(I)V");
				// The int travels by value in the JValue.
				JNIEnv.CallVoidMethod (Handle, id_setSelectLength_I, new JValue (value));
			}
		}

		static Delegate cb_getSelectOffset;
#pragma warning disable 0169
		static Delegate GetGetSelectOffsetHandler ()
		{
			if (cb_getSelectOffset == null)
				cb_getSelectOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSelectOffset);
			return cb_getSelectOffset;
		}

		/// <summary>
		/// Same by-value flow as n_GetSelectLength, applied to the offset.
		/// </summary>
		static int n_GetSelectOffset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectOffset;
		}
#pragma warning restore 0169

		IntPtr id_getSelectOffset;
		IntPtr id_setSelectOffset_I;
		static Delegate cb_setSelectOffset_I;
#pragma warning disable 0169
		static Delegate GetSetSelectOffset_IHandler ()
		{
			if (cb_setSelectOffset_I == null)
				cb_setSelectOffset_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSelectOffset_I);
			return cb_setSelectOffset_I;
		}

		static void n_SetSelectOffset_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters __this = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectOffset = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same shape as SelectLength: a lazily resolved method ID, then a direct int call in each
		/// direction.
		/// </summary>
		public int SelectOffset {
			get {
				if (id_getSelectOffset == IntPtr.Zero)
					id_getSelectOffset = JNIEnv.GetMethodID (class_ref, "getSelectOffset", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getSelectOffset);
			}
			set {
				if (id_setSelectOffset_I == IntPtr.Zero)
					id_setSelectOffset_I = JNIEnv.GetMethodID (class_ref, "setSelectOffset", "(I)V");
				JNIEnv.CallVoidMethod (Handle, id_setSelectOffset_I, new JValue (value));
			}
		}

		/// <summary>
		/// Looked up once at type initialisation for Validate's instance-of check; it names the
		/// interface, whereas class_ref names the concrete class.
		/// </summary>
		static readonly IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/ISelectMaskParameters");

		/// <summary>
		/// Gives the base type the cached runtime class of this instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISelectMaskParametersInvoker); }
		}
	}
}
