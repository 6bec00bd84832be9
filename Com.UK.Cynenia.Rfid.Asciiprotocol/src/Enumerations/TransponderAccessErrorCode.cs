/*
 * Maps the Java TransponderAccessErrorCode enumeration into C# through JNI, with one static
 * property per error code, a PrivateValues list, and static Parse and GetValues wrappers around
 * Java methods. Every member goes through class_ref, which resolves the Java class and keeps it in
 * java_class_handle. Each member keeps its own lazily looked-up field or method ID in a static
 * IntPtr that stays IntPtr.Zero until first use. Getters read the Java static field on each call
 * and wrap the returned reference under TransferLocalRef. Setters create a temporary local
 * reference, store it in the Java field and then delete it.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations
{
	/// <summary>
	/// <para>Error codes returned from transponder access commands.</para>
	/// </summary>
	/// <java-name>
	/// com/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode
	/// </java-name>
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode", DoNotGenerateAcw=true)]
	public class TransponderAccessErrorCode : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase {

		/// <summary>
		/// Field ID cache for COMMAND_FORMAT_ERROR; zero until the first get or set performs the
		/// lookup, after which both accessors reuse it.
		/// </summary>
		static IntPtr COMMAND_FORMAT_ERROR_jfieldId;

		/// <summary>
		/// <para>Error in the command.</para>
		/// </summary>
		/// <java-name>
		/// COMMAND_FORMAT_ERROR
		/// </java-name>
		[Register ("COMMAND_FORMAT_ERROR")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode CommandFormatError {
			// The lookup uses both the Java field name and its type signature, so if either string
			// disagrees with the Java class the error surfaces on first access, not when this type
			// is loaded.
			get {
				if (COMMAND_FORMAT_ERROR_jfieldId == IntPtr.Zero)
					COMMAND_FORMAT_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMMAND_FORMAT_ERROR", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, COMMAND_FORMAT_ERROR_jfieldId);
				// GetObject takes ownership of the local reference because of TransferLocalRef and
				// returns the C# wrapper for the Java object stored in the field.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (COMMAND_FORMAT_ERROR_jfieldId == IntPtr.Zero)
					COMMAND_FORMAT_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMMAND_FORMAT_ERROR", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				// The local reference from ToLocalJniHandle is needed only for the SetStaticField
				// call; deleting it right after keeps local references from piling up when the
				// setter is called repeatedly on the same thread.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, COMMAND_FORMAT_ERROR_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID cache for CRC_ERROR_ON_TRANSPONDER_RESPONSE, shared by the getter and setter
		/// below.
		/// </summary>
		static IntPtr CRC_ERROR_ON_TRANSPONDER_RESPONSE_jfieldId;

		/// <summary>
		/// <para>CRC error in the response from the transponder.</para>
		/// </summary>
		/// <java-name>
		/// CRC_ERROR_ON_TRANSPONDER_RESPONSE
		/// </java-name>
		[Register ("CRC_ERROR_ON_TRANSPONDER_RESPONSE")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode CrcErrorOnTransponderResponse {
			// Each get goes to Java, so two gets can return wrappers for different objects if the
			// field was reassigned in between, through this setter or from Java code.
			get {
				if (CRC_ERROR_ON_TRANSPONDER_RESPONSE_jfieldId == IntPtr.Zero)
					CRC_ERROR_ON_TRANSPONDER_RESPONSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CRC_ERROR_ON_TRANSPONDER_RESPONSE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CRC_ERROR_ON_TRANSPONDER_RESPONSE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter repeats the lazy lookup because it may be the first member touched;
				// without it SetStaticField would receive a zero field ID.
				if (CRC_ERROR_ON_TRANSPONDER_RESPONSE_jfieldId == IntPtr.Zero)
					CRC_ERROR_ON_TRANSPONDER_RESPONSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CRC_ERROR_ON_TRANSPONDER_RESPONSE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, CRC_ERROR_ON_TRANSPONDER_RESPONSE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID cache for HANDLE_MISMATCH; the same name-and-signature lookup as the other
		/// codes, only the field name differs.
		/// </summary>
		static IntPtr HANDLE_MISMATCH_jfieldId;

		/// <summary>
		/// <para>Transponder handle sent with request does not match that of the transponder.</para>
		/// </summary>
		/// <java-name>
		/// HANDLE_MISMATCH
		/// </java-name>
		[Register ("HANDLE_MISMATCH")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode HandleMismatch {
			get {
				if (HANDLE_MISMATCH_jfieldId == IntPtr.Zero)
					HANDLE_MISMATCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HANDLE_MISMATCH", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				// Reads the current Java value of HANDLE_MISMATCH through the cached ID and
				// class_ref.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, HANDLE_MISMATCH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (HANDLE_MISMATCH_jfieldId == IntPtr.Zero)
					HANDLE_MISMATCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HANDLE_MISMATCH", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, HANDLE_MISMATCH_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID cache for INVALID_PASSWORD, looked up on the first access to either accessor of
		/// InvalidPassword.
		/// </summary>
		static IntPtr INVALID_PASSWORD_jfieldId;

		/// <summary>
		/// <para>The access password is wrong.</para>
		/// </summary>
		/// <java-name>
		/// INVALID_PASSWORD
		/// </java-name>
		[Register ("INVALID_PASSWORD")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode InvalidPassword {
			get {
				if (INVALID_PASSWORD_jfieldId == IntPtr.Zero)
					INVALID_PASSWORD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID_PASSWORD", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INVALID_PASSWORD_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (INVALID_PASSWORD_jfieldId == IntPtr.Zero)
					INVALID_PASSWORD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID_PASSWORD", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				// Stores value into the Java INVALID_PASSWORD field; from then on getters on both
				// the Java and C# sides return that object.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, INVALID_PASSWORD_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Separate from the SwitchState field of the same name: JNI field IDs belong to one class,
		/// so each class caches its own ID for its own NOT_SPECIFIED field.
		/// </summary>
		static IntPtr NOT_SPECIFIED_jfieldId;

		/// <summary>
		/// <para>Unspecified error.</para>
		/// </summary>
		/// <java-name>
		/// NOT_SPECIFIED
		/// </java-name>
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode NotSpecified {
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID cache for NO_TRANSPONDER_REPLY.
		/// </summary>
		static IntPtr NO_TRANSPONDER_REPLY_jfieldId;

		/// <summary>
		/// <para>No reply from transponder.</para>
		/// </summary>
		/// <java-name>
		/// NO_TRANSPONDER_REPLY
		/// </java-name>
		[Register ("NO_TRANSPONDER_REPLY")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode NoTransponderReply {
			get {
				if (NO_TRANSPONDER_REPLY_jfieldId == IntPtr.Zero)
					NO_TRANSPONDER_REPLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_TRANSPONDER_REPLY", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_TRANSPONDER_REPLY_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NO_TRANSPONDER_REPLY_jfieldId == IntPtr.Zero)
					NO_TRANSPONDER_REPLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_TRANSPONDER_REPLY", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NO_TRANSPONDER_REPLY_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID cache for OPERATION_FAILED.
		/// </summary>
		static IntPtr OPERATION_FAILED_jfieldId;

		/// <summary>
		/// <para>The operation failed.</para>
		/// </summary>
		/// <java-name>
		/// OPERATION_FAILED
		/// </java-name>
		[Register ("OPERATION_FAILED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode OperationFailed {
			get {
				if (OPERATION_FAILED_jfieldId == IntPtr.Zero)
					OPERATION_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OPERATION_FAILED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OPERATION_FAILED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (OPERATION_FAILED_jfieldId == IntPtr.Zero)
					OPERATION_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OPERATION_FAILED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, OPERATION_FAILED_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID cache for OUT_OF_RETRIES.
		/// </summary>
		static IntPtr OUT_OF_RETRIES_jfieldId;

		/// <summary>
		/// <para>The access attempts ran out of retries.</para>
		/// </summary>
		/// <java-name>
		/// OUT_OF_RETRIES
		/// </java-name>
		[Register ("OUT_OF_RETRIES")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode OutOfRetries {
			get {
				if (OUT_OF_RETRIES_jfieldId == IntPtr.Zero)
					OUT_OF_RETRIES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OUT_OF_RETRIES", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OUT_OF_RETRIES_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (OUT_OF_RETRIES_jfieldId == IntPtr.Zero)
					OUT_OF_RETRIES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OUT_OF_RETRIES", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, OUT_OF_RETRIES_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID for PRIVATE_VALUES, the one field here whose Java type is an array of
		/// TransponderAccessErrorCode, hence the '[' prefix in its signature.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		///	<summary>
		///	<para>Private selection list.</para>
		///	<para><java-name>[]PRIVATE_VALUES</java-name></para>
		///	</summary>
		[Register ("PRIVATE_VALUES")]
		public static IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				// FromJniHandle wraps the Java array handle as an IList and takes over the local
				// reference under TransferLocalRef.
				return JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode>.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				// The managed list is converted to a local Java array handle, stored in the Java
				// field, and the handle is deleted once the field holds its own reference.
				IntPtr __ret = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID cache for READ_COUNT_INVALID.
		/// </summary>
		static IntPtr READ_COUNT_INVALID_jfieldId;

		/// <summary>
		/// <para>The read count is invalid.</para>
		/// </summary>
		/// <java-name>
		/// READ_COUNT_INVALID
		/// </java-name>
		[Register ("READ_COUNT_INVALID")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode ReadCountInvalid {
			get {
				if (READ_COUNT_INVALID_jfieldId == IntPtr.Zero)
					READ_COUNT_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "READ_COUNT_INVALID", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, READ_COUNT_INVALID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (READ_COUNT_INVALID_jfieldId == IntPtr.Zero)
					READ_COUNT_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "READ_COUNT_INVALID", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, READ_COUNT_INVALID_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID cache for TRANSPONDER_LOST.
		/// </summary>
		static IntPtr TRANSPONDER_LOST_jfieldId;

		/// <summary>
		/// <para>Target transponder not found (e.g. left the active field).</para>
		/// </summary>
		/// <java-name>
		/// TRANSPONDER_LOST
		/// </java-name>
		[Register ("TRANSPONDER_LOST")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode TransponderLost {
			get {
				if (TRANSPONDER_LOST_jfieldId == IntPtr.Zero)
					TRANSPONDER_LOST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSPONDER_LOST", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRANSPONDER_LOST_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRANSPONDER_LOST_jfieldId == IntPtr.Zero)
					TRANSPONDER_LOST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSPONDER_LOST", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRANSPONDER_LOST_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID cache for ZERO_KILL_PASSWORD, the last of the per-code fields.
		/// </summary>
		static IntPtr ZERO_KILL_PASSWORD_jfieldId;

		/// <summary>
		/// <para> Zero Kill Password intolerance error</para>
		/// </summary>
		/// <java-name>
		/// ZERO_KILL_PASSWORD
		/// </java-name>
		[Register ("ZERO_KILL_PASSWORD")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode ZeroKillPassword {
			get {
				if (ZERO_KILL_PASSWORD_jfieldId == IntPtr.Zero)
					ZERO_KILL_PASSWORD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZERO_KILL_PASSWORD", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ZERO_KILL_PASSWORD_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ZERO_KILL_PASSWORD_jfieldId == IntPtr.Zero)
					ZERO_KILL_PASSWORD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZERO_KILL_PASSWORD", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ZERO_KILL_PASSWORD_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Holds the Java class reference once resolved; every accessor and method in this class
		/// reads class_ref, so the class lookup runs only while this is zero.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this wrapper's Java class and managed type to
		/// the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TransponderAccessErrorCode); }
		}

		/// <summary>
		/// Wraps an existing Java TransponderAccessErrorCode reference; GetObject calls this when
		/// it builds the instances returned by the properties, Parse and GetValues.
		/// </summary>
		protected TransponderAccessErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
#pragma warning disable 0169

		static IntPtr id_Parse_Ljava_lang_String_;
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode Parse (string p0)
		{
			// Method ID for the Java static Parse method, cached like the field IDs and resolved
			// against class_ref on the first call.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
			// p0 is converted to a Java string local reference that must outlive the call, so it
			// is deleted only after the result has been wrapped.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getValues;
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
			// Calls the Java getValues method and copies the returned array into a new managed
			// TransponderAccessErrorCode array, so later changes to the managed array do not reach
			// the Java side.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode));
		}
#pragma warning restore 0169
	}
}
