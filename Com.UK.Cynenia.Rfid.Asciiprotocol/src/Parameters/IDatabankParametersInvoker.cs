/*
 * Wraps a Java object that implements the IDatabankParameters interface so .NET code can read and
 * write its Bank, Length, Offset and Data through JNI. The constructor checks the handle against
 * the interface class held in java_class_ref, then keeps its own global reference to the object's
 * runtime class. Each property or method looks up its Java method ID on first use, caches it in an
 * instance field and calls through Handle. The static n_ methods run the other way: Java reaches
 * them through delegates built lazily by the Get...Handler methods, and they forward to the
 * managed object found for the Java handle. Dispose frees the class reference before the base
 * class disposes the object.
 */
using System;
using Android.Runtime;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='IDatabankParameters']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/IDatabankParameters", DoNotGenerateAcw=true)]
	internal class IDatabankParametersInvoker : global::Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters {
		/// <summary>
		/// Global reference to the wrapped object's runtime class, used for every method ID lookup
		/// and returned as ThresholdClass; it stays valid until Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle whose object does not implement the Java
		/// interface throws InvalidCastException naming its actual class, and no wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.parameters.IDatabankParameters"));
			return handle;
		}

		/// <summary>
		/// The class reference is deleted before base.Dispose, and resetting the field to zero
		/// means a second Dispose skips the delete instead of freeing the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDatabankParametersInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame, so it is promoted to a global reference for the lifetime of this wrapper and
			// the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IDatabankParametersInvoker); }
		}

		/// <summary>
		/// Built on the first request and then reused for every later request.
		/// </summary>
		static Delegate cb_getBank;
#pragma warning disable 169
		static Delegate GetGetBankHandler ()
		{
			if (cb_getBank == null)
				cb_getBank = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBank);
			return cb_getBank;
		}

		/// <summary>
		/// Called from Java for getBank: the managed object for native__this is looked up without
		/// taking ownership of the handle, and Bank is returned as a new local JNI reference for
		/// the Java side.
		/// </summary>
		static IntPtr n_GetBank (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Bank);
		}
#pragma warning restore 169

		static Delegate cb_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
#pragma warning disable 169
		static Delegate GetSetBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_Handler ()
		{
			if (cb_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ == null)
				cb_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_);
			return cb_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
		}

		/// <summary>
		/// Both incoming handles are borrowed from the caller (DoNotTransfer), so neither is
		/// released here; p0 is the managed wrapper for the Java Databank argument.
		/// </summary>
		static void n_SetBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Bank = p0;
		}
#pragma warning restore 169

		/// <summary>
		/// Method IDs start at zero and are resolved from class_ref the first time each accessor
		/// runs, then reused by later calls on this instance.
		/// </summary>
		IntPtr id_getBank;
		IntPtr id_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank Bank {
			get {
				if (id_getBank == IntPtr.Zero)
					id_getBank = JNIEnv.GetMethodID (class_ref, "getBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				// CallObjectMethod yields a local reference; TransferLocalRef hands it to
				// GetObject, which takes over releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (JNIEnv.CallObjectMethod  (Handle, id_getBank), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ == IntPtr.Zero)
					id_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ = JNIEnv.GetMethodID (class_ref, "setBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V");
				// The Databank value is passed to setBank as its Java object handle wrapped in a
				// JValue.
				JNIEnv.CallVoidMethod (Handle, id_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_, new JValue (value));
			}
		}

		static Delegate cb_getLength;
#pragma warning disable 169
		static Delegate GetGetLengthHandler ()
		{
			if (cb_getLength == null)
				cb_getLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLength);
			return cb_getLength;
		}

		/// <summary>
		/// An int crosses JNI as a plain value, so unlike Bank no handle conversion is needed on
		/// the way back to Java.
		/// </summary>
		static int n_GetLength (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Length;
		}
#pragma warning restore 169

		static Delegate cb_setLength_I;
#pragma warning disable 169
		static Delegate GetSetLength_IHandler ()
		{
			if (cb_setLength_I == null)
				cb_setLength_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLength_I);
			return cb_setLength_I;
		}

		static void n_SetLength_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Length = p0;
		}
#pragma warning restore 169

		IntPtr id_getLength;
		IntPtr id_setLength_I;
		public int Length {
			get {
				if (id_getLength == IntPtr.Zero)
					id_getLength = JNIEnv.GetMethodID (class_ref, "getLength", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getLength);
			}
			set {
				if (id_setLength_I == IntPtr.Zero)
					id_setLength_I = JNIEnv.GetMethodID (class_ref, "setLength", "(I)V");
				JNIEnv.CallVoidMethod (Handle, id_setLength_I, new JValue (value));
			}
		}

		static Delegate cb_getOffset;
#pragma warning disable 169
		static Delegate GetGetOffsetHandler ()
		{
			if (cb_getOffset == null)
				cb_getOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOffset);
			return cb_getOffset;
		}

		static int n_GetOffset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Offset;
		}
#pragma warning restore 169

		static Delegate cb_setOffset_I;
#pragma warning disable 169
		static Delegate GetSetOffset_IHandler ()
		{
			if (cb_setOffset_I == null)
				cb_setOffset_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOffset_I);
			return cb_setOffset_I;
		}

		static void n_SetOffset_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Offset = p0;
		}
#pragma warning restore 169

		IntPtr id_getOffset;
		IntPtr id_setOffset_I;
		/// <summary>
		/// Follows the Length pattern against getOffset and setOffset.
		/// </summary>
		public int Offset {
			get {
				if (id_getOffset == IntPtr.Zero)
					id_getOffset = JNIEnv.GetMethodID (class_ref, "getOffset", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getOffset);
			}
			set {
				if (id_setOffset_I == IntPtr.Zero)
					id_setOffset_I = JNIEnv.GetMethodID (class_ref, "setOffset", "(I)V");
				JNIEnv.CallVoidMethod (Handle, id_setOffset_I, new JValue (value));
			}
		}

		static Delegate cb_getData;
#pragma warning disable 169
		static Delegate GetGetDataHandler ()
		{
			if (cb_getData == null)
				cb_getData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetData);
			return cb_getData;
		}

		static IntPtr n_GetData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed byte array from GetData is turned into a new Java byte[] by NewArray,
			// and that reference is returned to Java.
			return JNIEnv.NewArray (__this.GetData ());
		}
#pragma warning restore 169

		IntPtr id_getData;
		public unsafe byte[] GetData ()
		{
			if (id_getData == IntPtr.Zero)
				id_getData = JNIEnv.GetMethodID (class_ref, "getData", "()[B");
			// The Java byte[] reference returned by getData is converted into a managed byte[];
			// TransferLocalRef lets GetArray take over releasing the local reference.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getData), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		static Delegate cb_setData_arrayB;
#pragma warning disable 169
		static Delegate GetSetData_arrayBHandler ()
		{
			if (cb_setData_arrayB == null)
				cb_setData_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetData_arrayB);
			return cb_setData_arrayB;
		}

		static void n_SetData_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java array is borrowed, so ownership is not transferred when it is read into p0.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetData (p0);
			// After SetData returns, CopyArray writes p0 back into the Java array so that changes
			// made by the managed implementation reach the Java caller; a null array skips this
			// step.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 169

		IntPtr id_setData_arrayB;
		public unsafe void SetData (byte[] p0)
		{
			if (id_setData_arrayB == IntPtr.Zero)
				id_setData_arrayB = JNIEnv.GetMethodID (class_ref, "setData", "([B)V");
			// A Java byte[] is built from p0 before the call so setData receives a Java array
			// rather than a managed one.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JNIEnv.CallVoidMethod (Handle, id_setData_arrayB, new JValue (native_p0));
			// For a non-null p0 the Java array's contents are copied back into p0, so any change
			// made by the Java setData reaches the caller's array, and then the local reference is
			// freed.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Resolved once when the type is initialized and shared by every Validate check.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/IDatabankParameters");
	}
}
