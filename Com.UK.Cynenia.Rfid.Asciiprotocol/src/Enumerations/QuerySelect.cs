/*
 * Gives C# code access to the Java enumeration class QuerySelect through JNI: five static
 * properties stand for the Java static fields ALL, NOT_SELECTED, NOT_SPECIFIED, PRIVATE_VALUES and
 * SELECTED, and two static methods forward Parse and getValues. The shared class_ref property
 * finds the Java class once and keeps the handle in java_class_handle; each member also caches its
 * own field or method ID, zero until first use. Getters wrap what Java returns and hand the local
 * reference to that wrapper, and setters build a temporary local handle for the new value and
 * delete it after storing it.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySelect']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect", DoNotGenerateAcw=true)]
	public class QuerySelect : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase
	{
		/// <summary>
		/// Field ID for the static ALL field; IntPtr.Zero until the getter or setter first needs
		/// it.
		/// </summary>
		static IntPtr ALL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySelect']/field[@name='ALL']"
		[Register ("ALL")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect All {
			get {
				// The lookup uses the Java field name and type descriptor, not the C# property
				// name, so renaming the property does not affect it.
				if (ALL_jfieldId == IntPtr.Zero)
					ALL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALL", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				// Each get reads the current Java value; an assignment made through the setter is
				// seen here because both go to the same Java field.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ALL_jfieldId);
				// The returned wrapper owns the local reference from now on, as requested by
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ALL_jfieldId == IntPtr.Zero)
					ALL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALL", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				// A local handle for the value is made just for the SetStaticField call.
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ALL_jfieldId, __tmp);
				// Removing this delete would leak one local reference per assignment; moving it
				// before SetStaticField would hand Java a freed handle.
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Field ID for NOT_SELECTED, resolved lazily like ALL.
		/// </summary>
		static IntPtr NOT_SELECTED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySelect']/field[@name='NOT_SELECTED']"
		[Register ("NOT_SELECTED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect NotSelected {
			get {
				if (NOT_SELECTED_jfieldId == IntPtr.Zero)
					NOT_SELECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SELECTED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SELECTED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SELECTED_jfieldId == IntPtr.Zero)
					NOT_SELECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SELECTED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SELECTED_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Field ID for NOT_SPECIFIED, looked up against this class's class_ref on first access.
		/// </summary>
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySelect']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect NotSpecified {
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Field ID for PRIVATE_VALUES, the one field here whose descriptor is an array type.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySelect']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
				// FromJniHandle wraps the Java array as a JavaArray<QuerySelect>, returned as an
				// IList, and takes ownership of its local reference.
				return JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				// The assigned list goes back to Java as a local array handle, deleted after
				// SetStaticField.
				IntPtr __tmp = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Field ID for SELECTED, resolved on first access.
		/// </summary>
		static IntPtr SELECTED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySelect']/field[@name='SELECTED']"
		[Register ("SELECTED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect Selected {
			get {
				if (SELECTED_jfieldId == IntPtr.Zero)
					SELECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SELECTED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SELECTED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SELECTED_jfieldId == IntPtr.Zero)
					SELECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SELECTED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SELECTED_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Cached handle of the QuerySelect Java class; new hides EnumerationBase's member of the
		/// same name, so code here reaches this class's handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass fills java_class_handle when it is still zero and returns the stored
				// handle afterwards, so only the first read searches by name.
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, reports to the Java.Lang.Object base the Java class and
		/// managed type this wrapper belongs to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Returns the managed type that matches the Java class given by ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (QuerySelect); }
		}

		/// <summary>
		/// Lets the runtime build a wrapper around a Java reference it already has, such as the
		/// values returned by the getters, GetValues and Parse.
		/// </summary>
		protected QuerySelect (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID for the static Java Parse(String), cached after the first call.
		/// </summary>
		static IntPtr id_Parse_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySelect']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect Parse (string p0)
		{
			// new hides EnumerationBase.Parse, so a call must name QuerySelect to reach this
			// version.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
			// The argument is created as a Java string local reference before the call, which
			// needs it to be valid while it runs.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Released after the call; the result is already wrapped and does not depend on this
			// reference.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Method ID for the static Java getValues, looked up on the first call.
		/// </summary>
		static IntPtr id_getValues;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='QuerySelect']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
			// GetArray turns the returned Java array into a QuerySelect[] and releases its local
			// reference because of TransferLocalRef; the cast narrows the general Array that
			// GetArray returns.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect));
		}

	}
}
