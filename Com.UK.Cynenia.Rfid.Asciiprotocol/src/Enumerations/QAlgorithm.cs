/*
 * Maps the Java enumeration class QAlgorithm into C# over JNI, with one static property per Java
 * static field and static methods that forward Parse and getValues. Each property and method goes
 * through class_ref, whose class handle is cached in java_class_handle, and through its own static
 * ID field, which stays IntPtr.Zero until the first call looks it up. Values from Java come back
 * as wrappers that own the returned local reference, while handles made for outgoing values are
 * freed right after the JNI call.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QAlgorithm']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm", DoNotGenerateAcw=true)]
	public class QAlgorithm : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase
	{
		/// <summary>
		/// JNI field ID for DYNAMIC, shared between get and set and looked up lazily.
		/// </summary>
		static IntPtr DYNAMIC_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QAlgorithm']/field[@name='DYNAMIC']"
		[Register ("DYNAMIC")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm Dynamic {
			get {
				// Both accessors check for IntPtr.Zero, so whichever runs first resolves the ID
				// and the other reuses it.
				if (DYNAMIC_jfieldId == IntPtr.Zero)
					DYNAMIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DYNAMIC", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				// The static field is fetched from Java on every get; nothing is stored on the C#
				// side besides the ID.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DYNAMIC_jfieldId);
				// GetObject with TransferLocalRef wraps the handle and takes responsibility for
				// releasing that local reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DYNAMIC_jfieldId == IntPtr.Zero)
					DYNAMIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DYNAMIC", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				// A temporary local handle for the assigned value is needed because SetStaticField
				// takes a JNI handle, not a managed object.
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, DYNAMIC_jfieldId, __tmp);
				// Freed right after the store; the Java field keeps the object without this
				// handle.
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// JNI field ID for FIXED, resolved on first access in the same way as DYNAMIC.
		/// </summary>
		static IntPtr FIXED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QAlgorithm']/field[@name='FIXED']"
		[Register ("FIXED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm Fixed {
			get {
				if (FIXED_jfieldId == IntPtr.Zero)
					FIXED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FIXED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FIXED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (FIXED_jfieldId == IntPtr.Zero)
					FIXED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FIXED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, FIXED_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// JNI field ID for NOT_SPECIFIED; the same Java name is used by the other enumeration
		/// classes, but each class keeps its own ID because field IDs belong to the class they were
		/// looked up on.
		/// </summary>
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QAlgorithm']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm NotSpecified {
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// JNI field ID for PRIVATE_VALUES, an array-typed field, hence the [ in its descriptor.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QAlgorithm']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
				// The array handle is wrapped as an IList through JavaArray<T>, which takes over
				// the local reference.
				return JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				// JavaArray<T>.ToLocalJniHandle builds a local array handle from the list, freed
				// once the field is set.
				IntPtr __tmp = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Class handle used by every member here; new hides EnumerationBase's member of the same
		/// name so lookups target QAlgorithm's Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass store the handle on the first
				// call and return it on later ones.
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports this class's Java class to the Java.Lang.Object base, matching the managed type
		/// given by ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (QAlgorithm); }
		}

		/// <summary>
		/// Wrapping constructor used by GetObject and GetArray when Java hands back an instance; it
		/// passes the reference and its ownership on to the base.
		/// </summary>
		protected QAlgorithm (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID for the static Java Parse(String), resolved once on the first call.
		/// </summary>
		static IntPtr id_Parse_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QAlgorithm']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm Parse (string p0)
		{
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
			// The string argument must exist as a Java local reference before the call that
			// consumes it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Deleted only after the call, since the Java method reads it during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Method ID for the static Java getValues, cached after the first call.
		/// </summary>
		static IntPtr id_getValues;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QAlgorithm']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
			// The Java array returned by getValues is converted by JNIEnv.GetArray into a managed
			// QAlgorithm array, and its local reference is released through TransferLocalRef.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm));
		}

	}
}
