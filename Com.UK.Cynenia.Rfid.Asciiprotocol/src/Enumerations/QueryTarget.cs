/*
 * Binds the Java QueryTarget class to managed code through JNI, with the same layout as
 * QuerySession. Static properties read and write the Java static fields NOT_SPECIFIED,
 * PRIVATE_VALUES, TARGET_A and TARGET_B, and Parse and GetValues call the Java static methods.
 * Each member resolves the class through class_ref and caches its field or method ID on first use.
 * It deletes any local reference it creates once the JNI call that needs it has returned.
 */
using Android.Runtime;

using Com.UK.Cynenia.Utils;

using Java.Interop;
using Java.Lang;

using System;
using System.Collections.Generic;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QueryTarget']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget", DoNotGenerateAcw=true)]
	public partial class QueryTarget : global::Com.UK.Cynenia.Utils.EnumerationBase {

		/// <summary>
		/// Stays zero until the first get or set of NotSpecified looks up the field ID; every later
		/// access reuses it.
		/// </summary>
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QueryTarget']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget NotSpecified {
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				// The wrapper takes over the local reference through TransferLocalRef, so the
				// getter does not delete it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
			// The setter creates a local reference for the value, stores it in the static field,
			// and deletes it afterwards. The field keeps pointing at the object after the delete.
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <summary>
		/// Field ID for the PRIVATE_VALUES array. The '[' in the signature marks an array of
		/// QueryTarget.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QueryTarget']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
				// FromJniHandle wraps the Java array as the IList returned here and takes
				// ownership of its local reference.
				return global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget>.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
			// Converts the list back into a Java array reference before storing it, then deletes
			// that reference, the same way the single-value setters do.
			IntPtr local_value = global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <summary>
		/// TARGET_A and TARGET_B each have their own field-ID cache, so the two fields are looked
		/// up separately.
		/// </summary>
		static IntPtr TARGET_A_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QueryTarget']/field[@name='TARGET_A']"
		[Register ("TARGET_A")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget TargetA {
			get {
				if (TARGET_A_jfieldId == IntPtr.Zero)
					TARGET_A_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TARGET_A", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TARGET_A_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TARGET_A_jfieldId == IntPtr.Zero)
					TARGET_A_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TARGET_A", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TARGET_A_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		static IntPtr TARGET_B_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QueryTarget']/field[@name='TARGET_B']"
		[Register ("TARGET_B")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget TargetB {
			get {
				if (TARGET_B_jfieldId == IntPtr.Zero)
					TARGET_B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TARGET_B", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TARGET_B_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TARGET_B_jfieldId == IntPtr.Zero)
					TARGET_B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TARGET_B", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TARGET_B_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <summary>
		/// Java class handle shared by every member of QueryTarget. It is filled on the first use
		/// of class_ref and reused afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base wrapper reads ThresholdClass and ThresholdType to learn which Java class and
		/// managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (QueryTarget); }
		}

		/// <summary>
		/// Wraps an existing Java reference. The transfer argument decides whether the new wrapper
		/// takes ownership of it.
		/// </summary>
		protected QueryTarget (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_Parse_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QueryTarget']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget Parse (string p0)
		{
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
			// The text is passed as a Java string local reference, which is deleted once the
			// static call has returned.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The mapping from text to QueryTarget happens in the Java Parse method. Only the
			// wrapping of its result happens here.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getValues;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QueryTarget']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
			// GetArray converts the Java array from getValues into a managed QueryTarget[],
			// element by element, and releases the array's local reference.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget));
		}
	}
}
