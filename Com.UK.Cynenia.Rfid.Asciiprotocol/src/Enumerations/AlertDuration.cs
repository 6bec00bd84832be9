/*
 * Exposes a Java enumeration-style class to C# through JNI. Each static property reads or writes
 * one static Java field: LONG, MEDIUM, NOT_SPECIFIED and SHORT hold a single AlertDuration
 * instance, and PRIVATE_VALUES holds an array of them. The two static methods forward to the Java
 * Parse and getValues methods. Every member first resolves class_ref, which finds the Java class
 * once and caches its handle, then looks up and caches its own field or method ID in a static
 * IntPtr that stays zero until first use. Returned local references are handed to the wrappers,
 * and temporary references made for outgoing values are deleted right after each call.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;
using Java.Interop;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='AlertDuration']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration", DoNotGenerateAcw=true)]
	public class AlertDuration : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase {
		/// <summary>
		/// Cached JNI handle of the Java class, filled in by FindClass inside class_ref; 'new'
		/// hides the EnumerationBase field of the same name, so this type keeps its own class
		/// handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Static method ID for Parse(String), zero until the first Parse call looks it up.
		/// </summary>
		static IntPtr id_Parse_Ljava_lang_String_;
		/// <summary>
		/// Static method ID for getValues(), resolved lazily by GetValues.
		/// </summary>
		static IntPtr id_getValues;
		/// <summary>
		/// Each field ID below follows one rule: IntPtr.Zero means it has not been looked up yet,
		/// and the first getter or setter call on that field stores the ID for all later calls.
		/// </summary>
		static IntPtr LONG_jfieldId;
		static IntPtr MEDIUM_jfieldId;
		static IntPtr NOT_SPECIFIED_jfieldId;
		/// <summary>
		/// The PRIVATE_VALUES field's Java type is an array of AlertDuration, not a single
		/// instance, so its lookups use an array signature.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;
		static IntPtr SHORT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='AlertDuration']/field[@name='LONG']"
		[Register ("LONG")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration Long {
			get {
				// A field ID stays valid for as long as the class is loaded, so one lookup is
				// enough; the signature string must match the Java field's declared type or the
				// lookup fails.
				if (LONG_jfieldId == IntPtr.Zero)
					LONG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LONG", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
				// Fetches a local reference to whatever instance the Java field holds right now,
				// so assigning through the setter changes what later reads return.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LONG_jfieldId);
				// TransferLocalRef gives ownership of the local reference to the returned wrapper,
				// so no DeleteLocalRef call is needed on this path.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (LONG_jfieldId == IntPtr.Zero)
					LONG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LONG", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
				// Makes a temporary local JNI reference from the managed value so the Java field
				// can be assigned from it.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, LONG_jfieldId, local_value);
				// The Java field now holds its own reference, so the temporary one is freed;
				// skipping this would leave entries in the thread's limited local reference table,
				// which adds up when the setter is called in a loop.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='AlertDuration']/field[@name='MEDIUM']"
		[Register ("MEDIUM")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration Medium {
			// Reads MEDIUM by the same lazy-ID, fetch and wrap sequence as Long.
			get {
				if (MEDIUM_jfieldId == IntPtr.Zero)
					MEDIUM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIUM", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MEDIUM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes MEDIUM through a temporary local reference that is deleted right after the
			// assignment.
			set {
				if (MEDIUM_jfieldId == IntPtr.Zero)
					MEDIUM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIUM", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, MEDIUM_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='AlertDuration']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration NotSpecified {
			// Only the string "NOT_SPECIFIED" links this property to the Java field, so renaming
			// the C# property does not change which field is read.
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Same write path as the other single-value setters, aimed at NOT_SPECIFIED.
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='AlertDuration']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration> PrivateValues {
			// The signature starts with '[' because PRIVATE_VALUES is an array; a single-object
			// signature here would not match the field.
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
				// JavaArray<T>.FromJniHandle presents the Java array as an IList of AlertDuration
				// and takes over the local reference.
				return global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
				// The managed list is turned into a Java array reference before the assignment,
				// and that reference is deleted afterwards, as in the single-value setters.
				IntPtr local_value = global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='AlertDuration']/field[@name='SHORT']"
		[Register ("SHORT")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration Short {
			// Reads SHORT in the same way as Long and Medium.
			get {
				if (SHORT_jfieldId == IntPtr.Zero)
					SHORT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SHORT", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SHORT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SHORT_jfieldId == IntPtr.Zero)
					SHORT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SHORT", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SHORT_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <summary>
		/// Runs FindClass on every access, but passes java_class_handle by ref as the cache, so the
		/// lookup by name happens only once.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used by the inherited Argument and Description getters as the class for nonvirtual calls
		/// when an instance's runtime type is a managed subclass of AlertDuration.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The inherited getters compare GetType() with this type: an instance whose type is
		/// exactly AlertDuration gets ordinary virtual Java calls.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AlertDuration); }
		}

		/// <summary>
		/// Wraps an existing Java instance by its handle; GetObject takes this path for the values
		/// read from the static fields and for the values returned by Parse.
		/// </summary>
		protected AlertDuration (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='AlertDuration']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration Parse (string p0)
		{
			// The method ID is resolved on the first Parse call and reused after that.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
			// Copies the C# string into a new Java string, which becomes the single JValue
			// argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The Java result is wrapped with TransferLocalRef, so the returned AlertDuration owns
			// that reference.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument string is deleted only after the call returns, because the Java method
			// reads it during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='AlertDuration']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration[] GetValues ()
		{
			// Method ID is looked up once, on the first GetValues call.
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
			// JNIEnv.GetArray converts the returned Java array into a managed array of
			// AlertDuration elements and consumes the local reference; the cast is needed because
			// GetArray returns a plain Array.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.AlertDuration));
		}
	}
}
