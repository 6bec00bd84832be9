/*
 * Exposes a Java enumeration-style class to managed code through JNI. Each static property reads
 * or writes one static field of the Java class, and Parse and GetValues call its static methods.
 * Every member first gets the Java class through class_ref. It then looks up the field or method
 * ID it needs and caches it in a static IntPtr, so only the first call pays for the lookup.
 * References returned by Java are handed to managed wrappers, and any local reference the code
 * creates itself is deleted as soon as the JNI call that needs it returns.
 */
using Android.Runtime;

using Com.UK.Cynenia.Utils;

using Java.Interop;
using Java.Lang;

using System;
using System.Collections.Generic;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySession']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession", DoNotGenerateAcw=true)]
	public partial class QuerySession : global::Com.UK.Cynenia.Utils.EnumerationBase {

		/// <summary>
		/// Cached JNI field ID for NOT_SPECIFIED. IntPtr.Zero means it has not been looked up yet;
		/// both accessors fill it on first use before touching the field.
		/// </summary>
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySession']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession NotSpecified {
			get {
				// The lookup needs class_ref, which resolves and caches the Java class itself, so
				// the first access to any member of this type triggers both lookups.
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				// TransferLocalRef passes the local reference from GetStaticObjectField to the
				// returned wrapper, which is why nothing is deleted here.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
			// The setter turns the managed wrapper into a new local reference and stores it in the
			// Java static field. The field then refers to the object on its own, so deleting the
			// local reference afterwards does not undo the assignment.
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, local_value);
				// Without this delete, every assignment would leave one more entry in the JNI
				// local reference table.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <summary>
		/// Field ID for PRIVATE_VALUES. Its JNI signature starts with '[' because the Java field is
		/// an array of QuerySession, not a single value.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySession']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				// JavaArray<T>.FromJniHandle turns the Java array reference into the IList handed
				// to callers and takes over the local reference.
				return global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession>.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
			// The list goes back to Java as an array through JavaArray<T>.ToLocalJniHandle. It
			// follows the same order as the single-value setters: store the reference, then delete
			// it.
			IntPtr local_value = global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <summary>
		/// SESSION_0 through SESSION_3 each keep their own cached field ID, so a lookup done for
		/// one field is never used for another.
		/// </summary>
		static IntPtr SESSION_0_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySession']/field[@name='SESSION_0']"
		[Register ("SESSION_0")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession Session0 {
			get {
				if (SESSION_0_jfieldId == IntPtr.Zero)
					SESSION_0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_0", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSION_0_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SESSION_0_jfieldId == IntPtr.Zero)
					SESSION_0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_0", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SESSION_0_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		static IntPtr SESSION_1_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySession']/field[@name='SESSION_1']"
		[Register ("SESSION_1")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession Session1 {
			get {
				if (SESSION_1_jfieldId == IntPtr.Zero)
					SESSION_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_1", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSION_1_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SESSION_1_jfieldId == IntPtr.Zero)
					SESSION_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_1", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SESSION_1_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		static IntPtr SESSION_2_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySession']/field[@name='SESSION_2']"
		[Register ("SESSION_2")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession Session2 {
			get {
				if (SESSION_2_jfieldId == IntPtr.Zero)
					SESSION_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_2", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSION_2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SESSION_2_jfieldId == IntPtr.Zero)
					SESSION_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_2", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SESSION_2_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		static IntPtr SESSION_3_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySession']/field[@name='SESSION_3']"
		[Register ("SESSION_3")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession Session3 {
			get {
				if (SESSION_3_jfieldId == IntPtr.Zero)
					SESSION_3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_3", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSION_3_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SESSION_3_jfieldId == IntPtr.Zero)
					SESSION_3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_3", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SESSION_3_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <summary>
		/// Holds the Java class reference shared by every member of this type. It is filled on the
		/// first use of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Because the handle is passed by ref, FindClass can store the class it finds on
				// the first call and return that same handle on later calls.
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base wrapper the Java class and managed type
		/// that this binding corresponds to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (QuerySession); }
		}

		/// <summary>
		/// Instances are built around existing Java references, such as those returned by the
		/// properties and Parse. The transfer argument says whether the wrapper takes over the
		/// handle.
		/// </summary>
		protected QuerySession (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached method ID for the static Java Parse(String) method, filled on the first call to
		/// Parse.
		/// </summary>
		static IntPtr id_Parse_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySession']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession Parse (string p0)
		{
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
			// The managed text becomes a new Java string held by a local reference. It has to stay
			// alive until the static call returns, and it is deleted right after.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Which QuerySession a given text maps to is decided entirely by the Java Parse
			// method. The result is wrapped here with TransferLocalRef.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getValues;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySession']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
			// JNIEnv.GetArray builds a managed QuerySession[] from the Java array returned by
			// getValues, converting each element to QuerySession and taking over the array's local
			// reference.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession));
		}
	}
}
