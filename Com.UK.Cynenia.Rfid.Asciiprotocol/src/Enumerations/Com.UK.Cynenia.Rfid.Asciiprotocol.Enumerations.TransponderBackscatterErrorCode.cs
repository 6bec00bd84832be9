/*
 * Exposes a Java class of transponder backscatter error codes to C# through JNI. The class derives
 * from EnumerationBase and holds a fixed set of named instances of its own type. Each named value
 * is a static property that reads or writes the matching Java static field. PrivateValues does the
 * same for an array field, while Parse and GetValues forward to Java static methods. The
 * properties and methods resolve the Java class through class_ref and cache their field or method
 * IDs in static IntPtr slots. Those slots stay zero until first use, so no setup call is needed
 * before any member is touched.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TransponderBackscatterErrorCode']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode", DoNotGenerateAcw=true)]
	public class TransponderBackscatterErrorCode : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase {
		/// <summary>
		/// Cache for the Java class reference. It stays zero until class_ref first resolves it,
		/// after which FindClass returns the stored handle instead of searching for the class
		/// again.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Java class that every field and method lookup below is made against. It is found by its
		/// slash-separated JNI name, so moving or renaming the Java class means changing this
		/// string and every type descriptor in the members below.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object machinery which Java class
		/// and managed type this wrapper binds. Both must name this class rather than the base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TransponderBackscatterErrorCode); }
		}

		/// <summary>
		/// Wraps an existing Java object handle, with transfer saying how ownership of that
		/// reference is treated. The runtime uses this constructor when it needs a managed wrapper
		/// for a Java object returned by one of the calls below.
		/// </summary>
		protected TransponderBackscatterErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// JNI field ID of the Java static GENERAL_ERROR field. Zero means not yet looked up; the
		/// getter and setter both fill it on first use, so later calls skip GetStaticFieldID.
		/// </summary>
		static IntPtr GENERAL_ERROR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TransponderBackscatterErrorCode']/field[@name='GENERAL_ERROR']"
		[Register ("GENERAL_ERROR")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode GeneralError {
			get {
				// The descriptor must match the Java field type exactly, with L...; marking a
				// single object, or the lookup fails at run time.
				if (GENERAL_ERROR_jfieldId == IntPtr.Zero)
					GENERAL_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GENERAL_ERROR", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				// The read yields a local reference. GetObject with TransferLocalRef takes it over
				// and frees it once the managed wrapper exists, so no separate DeleteLocalRef is
				// needed on this path.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GENERAL_ERROR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Assigning replaces the Java static field itself, so every later read from C# or Java
			// sees the new object.
			set {
				if (GENERAL_ERROR_jfieldId == IntPtr.Zero)
					GENERAL_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GENERAL_ERROR", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				// The managed value becomes a fresh local JNI reference, is stored into the field,
				// then released. The Java field keeps its own reference, and dropping the local
				// one stops repeated sets from filling the local reference table.
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, GENERAL_ERROR_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Same lazy field-ID cache as for GENERAL_ERROR, here for
		/// MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED. Its string must match the Java
		/// field name character for character.
		/// </summary>
		static IntPtr MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TransponderBackscatterErrorCode']/field[@name='MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED']"
		[Register ("MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode MemoryDoesNotExistOrThePcValueIsNotSupported {
			get {
				if (MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED_jfieldId == IntPtr.Zero)
					MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				// Each read goes back to Java, so the result reflects whatever the field holds at
				// that moment, including a value set earlier through the setter.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED_jfieldId == IntPtr.Zero)
					MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, MEMORY_DOES_NOT_EXIST_OR_THE_PC_VALUE_IS_NOT_SUPPORTED_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field-ID cache for MEMORY_IS_LOCK_OR_PERMALOCKED, filled by whichever accessor runs
		/// first.
		/// </summary>
		static IntPtr MEMORY_IS_LOCK_OR_PERMALOCKED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TransponderBackscatterErrorCode']/field[@name='MEMORY_IS_LOCK_OR_PERMALOCKED']"
		[Register ("MEMORY_IS_LOCK_OR_PERMALOCKED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode MemoryIsLockOrPermalocked {
			get {
				if (MEMORY_IS_LOCK_OR_PERMALOCKED_jfieldId == IntPtr.Zero)
					MEMORY_IS_LOCK_OR_PERMALOCKED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEMORY_IS_LOCK_OR_PERMALOCKED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MEMORY_IS_LOCK_OR_PERMALOCKED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (MEMORY_IS_LOCK_OR_PERMALOCKED_jfieldId == IntPtr.Zero)
					MEMORY_IS_LOCK_OR_PERMALOCKED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEMORY_IS_LOCK_OR_PERMALOCKED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, MEMORY_IS_LOCK_OR_PERMALOCKED_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field-ID cache for NOT_SPECIFIED, used the same way as the caches above.
		/// </summary>
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TransponderBackscatterErrorCode']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode NotSpecified {
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// PRIVATE_VALUES is an array field, so its descriptor starts with [ and its conversions go
		/// through JavaArray rather than the single-object helpers used by the other properties.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TransponderBackscatterErrorCode']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]

		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				// FromJniHandle turns the returned Java array into an IList of wrappers and,
				// through TransferLocalRef, takes ownership of the local array reference.
				return global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode>.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				// The managed list is converted to a new Java array held by a local reference.
				// That reference is deleted once the static field points at the array.
				IntPtr __value = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field-ID cache for TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES.
		/// </summary>
		static IntPtr TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TransponderBackscatterErrorCode']/field[@name='TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES']"
		[Register ("TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode TransponderDoesNotSupportErrorSpecificCodes {
			get {
				if (TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES_jfieldId == IntPtr.Zero)
					TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES_jfieldId == IntPtr.Zero)
					TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRANSPONDER_DOES_NOT_SUPPORT_ERROR_SPECIFIC_CODES_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field-ID cache for TRANSPONDER_HAS_INSUFFICIENT_POWER, the last of the single-value
		/// fields.
		/// </summary>
		static IntPtr TRANSPONDER_HAS_INSUFFICIENT_POWER_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TransponderBackscatterErrorCode']/field[@name='TRANSPONDER_HAS_INSUFFICIENT_POWER']"
		[Register ("TRANSPONDER_HAS_INSUFFICIENT_POWER")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode TransponderHasInsufficientPower {
			get {
				if (TRANSPONDER_HAS_INSUFFICIENT_POWER_jfieldId == IntPtr.Zero)
					TRANSPONDER_HAS_INSUFFICIENT_POWER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSPONDER_HAS_INSUFFICIENT_POWER", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRANSPONDER_HAS_INSUFFICIENT_POWER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRANSPONDER_HAS_INSUFFICIENT_POWER_jfieldId == IntPtr.Zero)
					TRANSPONDER_HAS_INSUFFICIENT_POWER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSPONDER_HAS_INSUFFICIENT_POWER", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRANSPONDER_HAS_INSUFFICIENT_POWER_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Cached JNI method ID for the Java static Parse(String). It stays zero until the first
		/// call.
		/// </summary>
		static IntPtr id_Parse_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TransponderBackscatterErrorCode']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode Parse (string p0)
		{
			// Parse forwards to the Java static method and returns a wrapper typed as this class.
			// The new modifier hides EnumerationBase.Parse, so which one runs depends on the type
			// the call is written against.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
			// The C# string becomes a Java string local reference. It must stay valid until the
			// call returns and is deleted right after.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The Java result is wrapped with TransferLocalRef, so GetObject releases its local
			// reference. What comes back for an unrecognised string is decided entirely on the
			// Java side.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached JNI method ID for the Java static getValues().
		/// </summary>
		static IntPtr id_getValues;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TransponderBackscatterErrorCode']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
			// GetArray copies the returned Java array into a new managed array of wrappers and
			// releases the array's local reference. The cast is needed because GetArray returns an
			// untyped Array.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode));
		}

	}
}
#pragma warning restore 1591
