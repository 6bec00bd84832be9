/*
 * Exposes the NO, NOT_SPECIFIED and YES instances of a Java class to C# through JNI, following the
 * same pattern as the other EnumerationBase wrappers. Each static property reads or writes a Java
 * static field, and PrivateValues does the same for an array field. Parse and GetValues call Java
 * static methods. The members find the Java class through class_ref and lazily cache their field
 * and method IDs in static slots that start at zero.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TriState']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/TriState", DoNotGenerateAcw=true)]
	public class TriState : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase {
		/// <summary>
		/// Holds the Java class handle once FindClass has resolved it, so later lookups reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Class against which all field and method IDs in this wrapper are looked up. Its name
		/// string must match the Java class path exactly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/TriState", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this class, not the base, to the
		/// Java.Lang.Object machinery.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TriState); }
		}

		/// <summary>
		/// Used by the runtime to wrap Java objects of this class returned from the calls below.
		/// </summary>
		protected TriState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Lazily filled JNI field ID for NO, shared by its getter and setter.
		/// </summary>
		static IntPtr NO_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TriState']/field[@name='NO']"
		[Register ("NO")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState No {
			get {
				if (NO_jfieldId == IntPtr.Zero)
					NO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// GetObject takes ownership of the local reference returned by the field read and
				// releases it.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NO_jfieldId == IntPtr.Zero)
					NO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// The local reference made for the new value is deleted after the store; the Java
				// field keeps its own.
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NO_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field-ID cache for NOT_SPECIFIED, separate from the one in the error-code class because
		/// IDs belong to a specific Java class.
		/// </summary>
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TriState']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState NotSpecified {
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Array field, so the descriptor begins with [ and conversion uses JavaArray in both
		/// directions.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TriState']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]

		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState>.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// A new Java array is built from the list, stored, and its local reference then
				// released.
				IntPtr __value = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Lazily filled field-ID cache for YES.
		/// </summary>
		static IntPtr YES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TriState']/field[@name='YES']"
		[Register ("YES")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState Yes {
			get {
				if (YES_jfieldId == IntPtr.Zero)
					YES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "YES", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, YES_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (YES_jfieldId == IntPtr.Zero)
					YES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "YES", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, YES_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		static IntPtr id_Parse_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TriState']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState Parse (string p0)
		{
			// Forwards to the Java static Parse. The new modifier hides the base Parse so this
			// overload returns TriState.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
			// The Java string built from the argument is a local reference, deleted once the call
			// has returned.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getValues;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='TriState']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState[] GetValues ()
		{
			// The method ID is looked up once and reused on later calls.
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
			// GetArray copies the Java array into a managed TriState array and frees the array's
			// local reference.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState));
		}

	}
}
#pragma warning restore 1591
