/*
 * Exposes the Java class com/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget to C# through
 * JNI. Each static property reads or writes one static Java field of that class, and Parse and
 * GetValues call its static Java methods. Every member reaches the class through class_ref, which
 * looks it up once and keeps the handle in java_class_handle. Each member also looks up its own
 * field or method ID on first use and stores it in a static IntPtr, so later calls skip the
 * lookup. References that come back from Java are handed to managed wrappers that take ownership
 * of them, and references this code creates for arguments or assigned values are deleted once the
 * Java call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;


namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectTarget']"
	[global::Android.Runtime.Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget", DoNotGenerateAcw=true)]
	public class SelectTarget : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase {
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectTarget']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget NotSpecified {
			// Each read goes back to Java, so the wrapper returned reflects whatever the Java
			// field holds at that moment, including a value assigned earlier through the setter.
			get {
				// A zero ID means the field has not been looked up yet; after the first lookup the
				// getter and the setter both reuse the cached ID.
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				// JNI returns a local reference here, or a null handle if the Java field holds
				// null.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				// TransferLocalRef passes ownership of the local reference to the wrapper code,
				// which releases it; a null handle gives null rather than a wrapper.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Assigning changes the static field on the Java class itself, so every later read of
			// NotSpecified, from C# or from Java, sees the new object.
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				// The wrapper is turned into a new local reference; a null value gives a zero
				// handle, which stores Java null.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, local_value);
				// After SetStaticField the Java field holds its own reference, so the temporary
				// local one can be released straight away.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Cached JNI field ID for NOT_SPECIFIED; stays IntPtr.Zero until the first get or set.
		/// </summary>
		internal static IntPtr NOT_SPECIFIED_jfieldId;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectTarget']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> PrivateValues {
			get {
				// The descriptor starts with "[", so this looks up an array field, unlike the
				// single-object fields around it.
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
				// The Java array is wrapped as a list of SelectTarget wrappers, and that wrapper
				// takes over the local array reference.
				return JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				// The list is converted to a local Java array handle before the store, and that
				// handle is deleted once the field holds the array.
				IntPtr local_value = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Field ID shared by the PrivateValues getter and setter.
		/// </summary>
		internal static IntPtr PRIVATE_VALUES_jfieldId;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectTarget']/field[@name='SELECTED']"
		[Register ("SELECTED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget Selected {
			// Same read path as NotSpecified, for the SELECTED field.
			get {
				if (SELECTED_jfieldId == IntPtr.Zero)
					SELECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SELECTED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SELECTED_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Same write path as NotSpecified: make a local handle, store it, then delete it.
			set {
				if (SELECTED_jfieldId == IntPtr.Zero)
					SELECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SELECTED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SELECTED_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr SELECTED_jfieldId;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectTarget']/field[@name='SESSION_0']"
		[Register ("SESSION_0")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget Session0 {
			// SESSION_0 through SESSION_3 follow the same read and write pattern, each with its
			// own cached ID, so changing one name or descriptor string affects only that property.
			get {
				if (SESSION_0_jfieldId == IntPtr.Zero)
					SESSION_0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_0", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSION_0_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SESSION_0_jfieldId == IntPtr.Zero)
					SESSION_0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_0", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SESSION_0_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr SESSION_0_jfieldId;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectTarget']/field[@name='SESSION_1']"
		[Register ("SESSION_1")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget Session1 {
			get {
				if (SESSION_1_jfieldId == IntPtr.Zero)
					SESSION_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_1", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSION_1_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SESSION_1_jfieldId == IntPtr.Zero)
					SESSION_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_1", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SESSION_1_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr SESSION_1_jfieldId;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectTarget']/field[@name='SESSION_2']"
		[Register ("SESSION_2")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget Session2 {
			get {
				if (SESSION_2_jfieldId == IntPtr.Zero)
					SESSION_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_2", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSION_2_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SESSION_2_jfieldId == IntPtr.Zero)
					SESSION_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_2", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SESSION_2_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr SESSION_2_jfieldId;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectTarget']/field[@name='SESSION_3']"
		[Register ("SESSION_3")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget Session3 {
			get {
				if (SESSION_3_jfieldId == IntPtr.Zero)
					SESSION_3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_3", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSION_3_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SESSION_3_jfieldId == IntPtr.Zero)
					SESSION_3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_3", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SESSION_3_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr SESSION_3_jfieldId;
		/// <summary>
		/// Filled by JNIEnv.FindClass on the first use of class_ref and reused afterwards by every
		/// field and method lookup in this class.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// id_Parse_Ljava_lang_String_ caches the method ID for the static Parse method; class_ref
		/// returns the Java class handle, looking the class up by name only while java_class_handle
		/// is still zero.
		/// </summary>
		static IntPtr id_Parse_Ljava_lang_String_;		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object machinery which Java class
		/// and managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (SelectTarget); }
		}
		
		/// <summary>
		/// Used when an existing Java SelectTarget object is wrapped; transfer says whether the
		/// wrapper takes over the passed reference, and no Java object is created here.
		/// </summary>
		protected SelectTarget (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// Cached method ID for getValues, zero until GetValues first runs.
		/// </summary>
		static IntPtr id_getValues;
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectTarget']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget Parse (string p0)
		{
			// The lookup runs once; the descriptor fixes the Java signature to one String argument
			// returning SelectTarget.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
			// The C# string is copied into a new Java string held as a local reference; a null p0
			// gives a null handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Ownership of the result's local reference passes to the wrapper; a null result from
			// Java comes back as null here.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget __ret = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument's local reference is freed only after the call returns, because Java
			// uses it during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectTarget']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
			// JNIEnv.GetArray copies the returned Java array into a new managed array of wrappers
			// and frees the local array reference; the cast is needed because GetArray returns a
			// plain Array, and changing the C# array does not change anything on the Java side.
			return (Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget));
		}
	}
}
