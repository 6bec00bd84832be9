/*
 * Exposes a Java enumeration class to C# as a wrapper type. Four static properties read and write
 * the Java static fields BLOCK, NOT_SPECIFIED, SINGLE and the PRIVATE_VALUES array, and two static
 * methods call the Java Parse and getValues. Every member takes the same path: it resolves the
 * Java class through class_ref, looks up a JNI field or method ID on first use and caches it,
 * makes the call, then turns the returned handle into a managed wrapper. The class handle and the
 * cached IDs are static and shared by all members. The only per-instance state is the Java
 * reference given to the protected constructor.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='WriteMode']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode", DoNotGenerateAcw=true)]
	public class WriteMode : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase {

		/// <summary>
		/// Cached JNI field ID for BLOCK. IntPtr.Zero means it has not been looked up yet; both
		/// accessors fill it on first use, so the lookup by name and signature runs only once.
		/// </summary>
		static IntPtr BLOCK_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='WriteMode']/field[@name='BLOCK']"
		[Register ("BLOCK")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode Block {
			// Reads the Java static field on every access instead of keeping the object, so a
			// value written from Java or through the setter is seen by the next read.
			get {
				if (BLOCK_jfieldId == IntPtr.Zero)
					BLOCK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BLOCK", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BLOCK_jfieldId);
				// TransferLocalRef hands the local reference from GetStaticObjectField to the
				// wrapper. That is why no DeleteLocalRef follows here, unlike in the setter.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (BLOCK_jfieldId == IntPtr.Zero)
					BLOCK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BLOCK", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
				// The managed value gets a new local reference that is only needed during
				// SetStaticField. Deleting it right afterwards keeps the thread's local reference
				// table from growing with each assignment.
				IntPtr __arg = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, BLOCK_jfieldId, __arg);
				JNIEnv.DeleteLocalRef (__arg);
			}
		}

		/// <summary>
		/// Separate cached ID for NOT_SPECIFIED, because JNI field IDs differ per field name.
		/// </summary>
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='WriteMode']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode NotSpecified {
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
				// Reads the current field value each time, in the same way as Block.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
				IntPtr __arg = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, __arg);
				JNIEnv.DeleteLocalRef (__arg);
			}
		}

		/// <summary>
		/// Cached ID for PRIVATE_VALUES. Its signature starts with "[" because the Java field holds
		/// an array of WriteMode, not a single value.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='WriteMode']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
				// JavaArray.FromJniHandle wraps the returned Java array as an IList and takes over
				// its local reference, so nothing is deleted here.
				return JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode>.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
				// The list is turned into a Java array under a new local reference, stored in the
				// static field, then released. Once stored, the field itself keeps the array
				// reachable in the JVM.
				IntPtr __arg = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, __arg);
				JNIEnv.DeleteLocalRef (__arg);
			}
		}

		/// <summary>
		/// Cached ID for SINGLE, filled the same way as the other field IDs.
		/// </summary>
		static IntPtr SINGLE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='WriteMode']/field[@name='SINGLE']"
		[Register ("SINGLE")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode Single {
			get {
				if (SINGLE_jfieldId == IntPtr.Zero)
					SINGLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SINGLE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SINGLE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SINGLE_jfieldId == IntPtr.Zero)
					SINGLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SINGLE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
				IntPtr __arg = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SINGLE_jfieldId, __arg);
				JNIEnv.DeleteLocalRef (__arg);
			}
		}

		/// <summary>
		/// Java class reference that FindClass fills on the first access of class_ref. It is passed
		/// by ref, so later accesses reuse it instead of looking the class up by name again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java.Lang.Object base the Java class and
		/// managed type that this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WriteMode); }
		}

		/// <summary>
		/// Wraps a Java WriteMode object that already exists. GetObject relies on this constructor
		/// when it converts a returned handle, and transfer decides whether the wrapper takes over
		/// the reference.
		/// </summary>
		protected WriteMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached method ID for the Java static Parse(String), filled on the first call.
		/// </summary>
		static IntPtr id_Parse_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='WriteMode']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode Parse (string p0)
		{
			// The new modifier hides a Parse with the same signature inherited from
			// EnumerationBase, so calls through WriteMode reach this Java method.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
			// The string is copied into a new Java string held by a local reference. The Java
			// method reads it during the call, so it can only be deleted after the call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The result's local reference passes to the wrapper through TransferLocalRef. Only
			// the argument string still needs releasing.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for the Java static getValues, looked up once.
		/// </summary>
		static IntPtr id_getValues;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='WriteMode']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
			// JNIEnv.GetArray builds a managed array of WriteMode wrappers from the returned Java
			// array and takes its local reference. The cast is needed because GetArray returns a
			// general Array.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode));
		}

	}
}
