/*
 * Wraps the Java DeleteConfirmation class through JNI: the NotSpecified and Yes properties each
 * map one static Java field, PrivateValues maps an array field, and Parse and GetValues call
 * static Java methods. Each member looks up the class through class_ref and keeps its field or
 * method ID in a static IntPtr. A first call does the lookups and later calls reuse them. Local
 * references passed into Java are deleted after use, while those coming back are handed to the
 * wrappers that are returned.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='DeleteConfirmation']"
	[global::Android.Runtime.Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation", DoNotGenerateAcw=true)]
	public class DeleteConfirmation : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='DeleteConfirmation']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation NotSpecified {
			get {
				// Zero means the ID has not been fetched yet; fetching it may also run class_ref's
				// FindClass, since class_ref is evaluated as the first argument.
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;");
				// TransferLocalRef gives the returned local reference to the wrapper from
				// GetObject, so the getter does no cleanup of its own.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;");
				// The Java field keeps its own reference after SetStaticField, so the local
				// reference from ToLocalJniHandle can be deleted right away.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='DeleteConfirmation']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
				// JavaArray.FromJniHandle returns the array as an IList and takes over the local
				// reference.
				return global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;");
				// The list becomes a Java array local reference, which is released once the static
				// field holds the array.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='DeleteConfirmation']/field[@name='YES']"
		[Register ("YES")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation Yes {
			get {
				// YES gets its own cached ID, looked up by its Java name rather than by the C#
				// name Yes.
				if (YES_jfieldId == IntPtr.Zero)
					YES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "YES", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, YES_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (YES_jfieldId == IntPtr.Zero)
					YES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "YES", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, YES_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr YES_jfieldId;
		/// <summary>
		/// FindClass looks up the class by its JNI name and stores the handle in java_class_handle,
		/// reusing it on later calls.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports to the base wrapper the Java class and managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DeleteConfirmation); }
		}

		internal static IntPtr java_class_handle;

		/// <summary>
		/// Used to wrap an existing Java reference, with transfer stating who owns it.
		/// </summary>
		protected DeleteConfirmation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_Parse_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='DeleteConfirmation']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation Parse (string p0)
		{
			// Looked up once, the Parse ID refers to a static method that takes a java.lang.String
			// and returns a DeleteConfirmation.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;");
			// NewString makes a Java string local reference from p0; it is deleted after the call,
			// as Java keeps no hold on it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The Java Parse method decides which text maps to which value; the result reference
			// goes to the wrapper.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getValues;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='DeleteConfirmation']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;");
			// GetArray turns the Java array from getValues into a DeleteConfirmation[] and takes
			// over its local reference.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.DeleteConfirmation));
		}

	}
}
