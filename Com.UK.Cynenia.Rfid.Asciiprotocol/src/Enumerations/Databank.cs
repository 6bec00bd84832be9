/*
 * Binds the Java Databank value class for C#: five static properties map to single Java static
 * fields, PrivateValues maps to an array field, and Parse and GetValues forward to the class's
 * static Java methods. All of them share one class handle obtained through class_ref and cache
 * their own JNI IDs in static fields. The first access to a member therefore pays for the lookups,
 * and later ones only make the call. There is no public constructor; Databank objects reach C# as
 * wrappers around references returned from Java.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='Databank']"
	[global::Android.Runtime.Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/Databank", DoNotGenerateAcw=true)]
	public class Databank : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='Databank']/field[@name='ELECTRONIC_PRODUCT_CODE']"
		[Register ("ELECTRONIC_PRODUCT_CODE")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank ElectronicProductCode {
			get {
				// First use finds the ELECTRONIC_PRODUCT_CODE field ID, which also triggers
				// class_ref's class lookup if no accessor has run yet; the ID is then reused by
				// both accessors.
				if (ELECTRONIC_PRODUCT_CODE_jfieldId == IntPtr.Zero)
					ELECTRONIC_PRODUCT_CODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ELECTRONIC_PRODUCT_CODE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				// The field's current value is read on every access, so a change made through the
				// setter or by Java code shows up on the next read.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ELECTRONIC_PRODUCT_CODE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ELECTRONIC_PRODUCT_CODE_jfieldId == IntPtr.Zero)
					ELECTRONIC_PRODUCT_CODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ELECTRONIC_PRODUCT_CODE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				// The local reference from ToLocalJniHandle is needed only during SetStaticField;
				// after that the Java field holds the object and the local reference is deleted.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ELECTRONIC_PRODUCT_CODE_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr ELECTRONIC_PRODUCT_CODE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='Databank']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank NotSpecified {
			get {
				// The lookup uses the Java field name NOT_SPECIFIED with the Databank descriptor;
				// a mismatch in either makes the JNI lookup fail.
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='Databank']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
				// The array comes back as an IList of Databank through JavaArray.FromJniHandle,
				// which takes over the local reference.
				return global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				// JavaArray.ToLocalJniHandle turns the list into a Java array local reference
				// before it is stored, and that reference is deleted afterwards.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='Databank']/field[@name='RESERVED']"
		[Register ("RESERVED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank Reserved {
			get {
				// RESERVED resolves the same way as the other single-value fields.
				if (RESERVED_jfieldId == IntPtr.Zero)
					RESERVED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESERVED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RESERVED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (RESERVED_jfieldId == IntPtr.Zero)
					RESERVED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESERVED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, RESERVED_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr RESERVED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='Databank']/field[@name='TRANSPONDER_IDENTIFIER']"
		[Register ("TRANSPONDER_IDENTIFIER")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank TransponderIdentifier {
			get {
				// TRANSPONDER_IDENTIFIER's ID is cached separately, because JNI field IDs are per
				// field and cannot be shared.
				if (TRANSPONDER_IDENTIFIER_jfieldId == IntPtr.Zero)
					TRANSPONDER_IDENTIFIER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSPONDER_IDENTIFIER", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRANSPONDER_IDENTIFIER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRANSPONDER_IDENTIFIER_jfieldId == IntPtr.Zero)
					TRANSPONDER_IDENTIFIER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSPONDER_IDENTIFIER", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRANSPONDER_IDENTIFIER_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr TRANSPONDER_IDENTIFIER_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='Databank']/field[@name='USER']"
		[Register ("USER")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank User {
			get {
				// USER follows the same read-through pattern.
				if (USER_jfieldId == IntPtr.Zero)
					USER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USER", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (USER_jfieldId == IntPtr.Zero)
					USER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USER", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, USER_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr USER_jfieldId;
		/// <summary>
		/// Every lookup in this class starts here; FindClass fills java_class_handle through the
		/// ref argument on its first call and returns the stored handle afterwards.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/Databank", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this binding
		/// maps, letting the base compare them against an instance's actual type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Databank); }
		}

		/// <summary>
		/// Holds the Databank class handle for class_ref; zero until the first lookup.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java Databank reference; transfer says whether the new wrapper takes
		/// ownership of that reference.
		/// </summary>
		protected Databank (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_Parse_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='Databank']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank Parse (string p0)
		{
			// Parse's method ID is looked up once; its descriptor takes one java.lang.String and
			// returns a Databank.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
			// The Java string made from p0 is a local reference that Java does not keep, so it is
			// deleted after the call, once the result has been wrapped.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// How a string maps to a Databank value is up to the Java Parse method; its result
			// reference is passed to the wrapper with TransferLocalRef.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getValues;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='Databank']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank[] GetValues ()
		{
			// The descriptor states that getValues takes no arguments and returns a Databank
			// array.
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
			// GetArray converts that Java array into a Databank[] and takes over the local
			// reference; the cast narrows the general Array it returns.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank));
		}

	}
}
