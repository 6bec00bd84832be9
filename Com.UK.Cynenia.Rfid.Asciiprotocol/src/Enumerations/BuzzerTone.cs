/*
 * Gives C# access to the Java BuzzerTone enumeration class through JNI. Static properties map to
 * the Java static fields HIGH, LOW, MEDIUM and NOT_SPECIFIED, each holding one BuzzerTone
 * instance, and to PRIVATE_VALUES, an array of them. Parse and GetValues forward to the matching
 * static Java methods. All members share class_ref, whose class handle is cached in
 * java_class_handle, and each member caches its own JNI field or method ID the first time it runs.
 * Values read from Java are wrapped with TransferLocalRef, while local references created for
 * values going into Java are deleted right after use.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;
using Java.Interop;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='BuzzerTone']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone", DoNotGenerateAcw=true)]
	public class BuzzerTone : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase {
		/// <summary>
		/// Own cache of the Java class handle; 'new' keeps it separate from the one declared in
		/// EnumerationBase.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Cached ID of the static Parse(String) method; IntPtr.Zero until first use.
		/// </summary>
		static IntPtr id_Parse_Ljava_lang_String_;
		/// <summary>
		/// Cached ID of the static getValues() method; IntPtr.Zero until first use.
		/// </summary>
		static IntPtr id_getValues;
		/// <summary>
		/// Per-field IDs, each filled by whichever accessor on that field runs first and reused
		/// after that.
		/// </summary>
		static IntPtr HIGH_jfieldId;
		static IntPtr LOW_jfieldId;
		static IntPtr MEDIUM_jfieldId;
		static IntPtr NOT_SPECIFIED_jfieldId;
		/// <summary>
		/// Belongs to the array-typed PRIVATE_VALUES field, whose lookups use a '[' signature.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='BuzzerTone']/field[@name='HIGH']"
		[Register ("HIGH")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone High {
			get {
				// The name and type signature must match the Java declaration exactly for
				// GetStaticFieldID to find the field.
				if (HIGH_jfieldId == IntPtr.Zero)
					HIGH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HIGH", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
				// Returns a fresh local reference on every read, reflecting the field's current
				// Java value.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, HIGH_jfieldId);
				// The wrapper takes ownership of the local reference through TransferLocalRef, so
				// this getter does not delete it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (HIGH_jfieldId == IntPtr.Zero)
					HIGH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HIGH", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
				// A temporary local reference is built from the managed value for the JNI
				// assignment.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, HIGH_jfieldId, local_value);
				// Once the field has been set, the temporary reference is no longer needed;
				// deleting it keeps repeated writes from filling the local reference table.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='BuzzerTone']/field[@name='LOW']"
		[Register ("LOW")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone Low {
			// LOW is read with the same lookup, fetch and wrap steps as HIGH.
			get {
				if (LOW_jfieldId == IntPtr.Zero)
					LOW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOW", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOW_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes LOW; the temporary reference is released straight after SetStaticField.
			set {
				if (LOW_jfieldId == IntPtr.Zero)
					LOW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOW", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, LOW_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='BuzzerTone']/field[@name='MEDIUM']"
		[Register ("MEDIUM")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone Medium {
			// MEDIUM read path, identical apart from the field name.
			get {
				if (MEDIUM_jfieldId == IntPtr.Zero)
					MEDIUM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIUM", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MEDIUM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (MEDIUM_jfieldId == IntPtr.Zero)
					MEDIUM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIUM", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, MEDIUM_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='BuzzerTone']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone NotSpecified {
			// Only the quoted "NOT_SPECIFIED" string ties this property to the Java field.
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='BuzzerTone']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone> PrivateValues {
			// Array signature, because PRIVATE_VALUES is declared as a BuzzerTone array on the
			// Java side.
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
				// FromJniHandle exposes the Java array as an IList of BuzzerTone and takes over
				// the local reference.
				return global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
				// Converts the managed list into a Java array reference before the assignment;
				// that reference is deleted once the field holds the array.
				IntPtr local_value = global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <summary>
		/// FindClass caches the result in java_class_handle through the ref parameter, so the name
		/// lookup happens only the first time.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone", ref java_class_handle);
			}
		}

		/// <summary>
		/// Serves as the target class for the nonvirtual Java calls that the inherited getters make
		/// when the instance is a managed subclass of BuzzerTone.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Matched against GetType() in EnumerationBase; an exact match means virtual Java calls
		/// are used.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BuzzerTone); }
		}

		/// <summary>
		/// Binds a managed wrapper to a Java object that already exists; the static field getters
		/// and Parse obtain their results this way.
		/// </summary>
		protected BuzzerTone (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='BuzzerTone']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone Parse (string p0)
		{
			// Resolves the Parse method ID on the first call only.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
			// Converts the C# argument into a Java string local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Calls the static Java Parse and wraps its result, handing the returned reference to
			// the wrapper.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument string is freed after the call, since Java reads it while Parse runs.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='BuzzerTone']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone[] GetValues ()
		{
			// getValues is looked up once and the ID is kept for later calls.
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
			// GetArray copies the Java array's elements into a managed BuzzerTone array and
			// consumes the local reference; the cast narrows the untyped Array it returns.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.BuzzerTone));
		}
	}
}
