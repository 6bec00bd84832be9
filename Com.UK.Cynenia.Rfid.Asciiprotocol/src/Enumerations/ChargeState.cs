/*
 * Exposes a Java class of fixed ChargeState values to C# through JNI: each static property reads
 * or writes one static field of that Java class, and Parse and GetValues call its static methods.
 * Each of these members first resolves class_ref, which finds the Java class and keeps its handle
 * in java_class_handle. It then finds its own field or method ID and caches it in a static IntPtr
 * that stays zero until first use. Results from Java arrive as local references handed over to the
 * returned wrapper, while references made here to pass values in are deleted right after the call.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ChargeState']"
	[global::Android.Runtime.Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState", DoNotGenerateAcw=true)]
	public class ChargeState : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ChargeState']/field[@name='CHARGING']"
		[Register ("CHARGING")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState Charging {
			get {
				// For example, on the first read of Charging this ID is zero, so GetStaticFieldID
				// runs, and class_ref runs FindClass first if the class handle is still zero;
				// later reads skip both lookups and only fetch the field.
				if (CHARGING_jfieldId == IntPtr.Zero)
					CHARGING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHARGING", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				// GetStaticObjectField yields a new local reference; TransferLocalRef passes it to
				// the wrapper GetObject returns, so the getter does not delete it and reads the
				// Java field anew on every access.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CHARGING_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CHARGING_jfieldId == IntPtr.Zero)
					CHARGING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHARGING", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				// ToLocalJniHandle gives a local reference to the Java object behind value; once
				// SetStaticField stores it, the field holds its own reference, so the local one is
				// deleted to keep it from piling up in the JNI local reference table.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, CHARGING_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// Field ID for CHARGING, shared by both accessors of Charging.
		/// </summary>
		static IntPtr CHARGING_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ChargeState']/field[@name='COMPLETE']"
		[Register ("COMPLETE")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState Complete {
			get {
				// Same lazy lookup as Charging, keyed to the Java field COMPLETE; the descriptor
				// string must match that field's declared type or the lookup fails.
				if (COMPLETE_jfieldId == IntPtr.Zero)
					COMPLETE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMPLETE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, COMPLETE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (COMPLETE_jfieldId == IntPtr.Zero)
					COMPLETE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMPLETE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, COMPLETE_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr COMPLETE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ChargeState']/field[@name='ERROR']"
		[Register ("ERROR")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState Error {
			get {
				if (ERROR_jfieldId == IntPtr.Zero)
					ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ERROR_jfieldId == IntPtr.Zero)
					ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ERROR_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr ERROR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ChargeState']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState NotSpecified {
			get {
				// The name passed here must be the Java field name NOT_SPECIFIED, not the C#
				// property name NotSpecified.
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ChargeState']/field[@name='OFF']"
		[Register ("OFF")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState Off {
			get {
				// OFF is resolved the same way; an ID from one field cannot be reused for another,
				// so each field keeps its own cache.
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OFF_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, OFF_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr OFF_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ChargeState']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
				// FromJniHandle returns the Java array as an IList of ChargeState and takes over
				// the local reference; GetValues instead hands back a C# array through GetArray.
				return global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
				// JavaArray.ToLocalJniHandle turns the list into a local reference to a Java
				// array, which is deleted once the field holds the array.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr PRIVATE_VALUES_jfieldId;
		/// <summary>
		/// FindClass resolves the class by its slash-separated JNI name and stores the handle in
		/// java_class_handle through the ref argument, so only the first call does a real lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base wrapper the Java class and managed type
		/// this binding maps, so it can compare them with an instance's actual type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ChargeState); }
		}

		internal static IntPtr java_class_handle;

		/// <summary>
		/// Only constructor: it wraps an existing Java reference, with transfer stating whether the
		/// wrapper takes that reference over; with no public constructor, instances come from the
		/// static fields, Parse or GetValues.
		/// </summary>
		protected ChargeState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_Parse_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ChargeState']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState Parse (string p0)
		{
			// The descriptor says Parse takes one java.lang.String and returns one ChargeState;
			// the method ID is cached the same way as the field IDs.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
			// NewString creates a Java string from p0 as a local reference; Java does not take it
			// over, so it is deleted after the result is wrapped.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Which text maps to which value is decided by the Java Parse method; the result's
			// local reference is handed to the wrapper with TransferLocalRef.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getValues;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ChargeState']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
			// GetArray turns the Java array returned by getValues into a ChargeState[] and takes
			// over its local reference; the cast is needed because GetArray returns a general
			// Array.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState));
		}

	}
}
