/*
 * Exposes a Java enumeration class to C# through JNI: each static property reads or writes one
 * static field of that Java class, and Parse and GetValues call its static methods. Every member
 * first resolves class_ref, which finds the Java class and keeps its handle in java_class_handle,
 * then looks up a field or method ID once and stores it in a static IntPtr for later calls. Java
 * references that come back are wrapped as managed objects, and the wrapper takes over the local
 * reference. References created here for arguments or assigned values are deleted after the JNI
 * call that uses them.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ImpinjBlockWriteMode']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode", DoNotGenerateAcw=true)]
	public class ImpinjBlockWriteMode : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase
	{
		/// <summary>
		/// Holds the JNI field ID for the static AUTO field and is shared by the getter and setter
		/// below; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		static IntPtr AUTO_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ImpinjBlockWriteMode']/field[@name='AUTO']"
		[Register ("AUTO")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode Auto {
			get {
				// The ID is resolved on first use only, and the descriptor string must match the
				// Java field's declared type exactly or the lookup fails instead of yielding an
				// ID.
				if (AUTO_jfieldId == IntPtr.Zero)
					AUTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUTO", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				// The field is read again on every access rather than kept on the managed side, so
				// a value stored through the setter or from Java is what the next get returns.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AUTO_jfieldId);
				// TransferLocalRef gives the local reference to the returned wrapper, which
				// releases it, so no DeleteLocalRef call is needed in the getter.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (AUTO_jfieldId == IntPtr.Zero)
					AUTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUTO", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				// The managed value is turned into a local JNI handle that is only needed for the
				// SetStaticField call.
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, AUTO_jfieldId, __tmp);
				// The local handle is deleted only after SetStaticField, because the Java field
				// then refers to the object itself; deleting it earlier would pass a dead handle,
				// and not deleting it would leak one local reference per set.
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Same lazy field-ID cache as for AUTO, here for FORCE_1; the C# name Force1 drops the
		/// underscore, but the JNI lookup must keep the Java field name.
		/// </summary>
		static IntPtr FORCE_1_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ImpinjBlockWriteMode']/field[@name='FORCE_1']"
		[Register ("FORCE_1")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode Force1 {
			get {
				if (FORCE_1_jfieldId == IntPtr.Zero)
					FORCE_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FORCE_1", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FORCE_1_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (FORCE_1_jfieldId == IntPtr.Zero)
					FORCE_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FORCE_1", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, FORCE_1_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Cached field ID for FORCE_2, resolved on the first get or set.
		/// </summary>
		static IntPtr FORCE_2_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ImpinjBlockWriteMode']/field[@name='FORCE_2']"
		[Register ("FORCE_2")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode Force2 {
			get {
				if (FORCE_2_jfieldId == IntPtr.Zero)
					FORCE_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FORCE_2", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FORCE_2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (FORCE_2_jfieldId == IntPtr.Zero)
					FORCE_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FORCE_2", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, FORCE_2_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Cached field ID for NOT_SPECIFIED; like the other constants, its property goes back to
		/// the Java field on each access.
		/// </summary>
		static IntPtr NOT_SPECIFIED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ImpinjBlockWriteMode']/field[@name='NOT_SPECIFIED']"
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode NotSpecified {
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Cached field ID for PRIVATE_VALUES, whose descriptor starts with [ because the Java
		/// field holds an array of this type rather than a single value.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ImpinjBlockWriteMode']/field[@name='PRIVATE_VALUES']"
		[Register ("PRIVATE_VALUES")]
		public static IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
				// JavaArray<T>.FromJniHandle wraps the returned array handle as an IList of
				// wrappers and takes over the local reference.
				return JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				// The list is turned back into a local Java array handle, which is deleted once
				// the field has been set.
				IntPtr __tmp = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, __tmp);
				JNIEnv.DeleteLocalRef (__tmp);
			}
		}

		/// <summary>
		/// Handle of the Java class, filled in by JNIEnv.FindClass on the first read of class_ref;
		/// new hides the same-named member of EnumerationBase, so the members here look up this
		/// class and not the base one.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass reuses java_class_handle once it is set, so the lookup by class name
				// happens only on the first read.
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper belongs to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ImpinjBlockWriteMode); }
		}

		/// <summary>
		/// Used when an existing Java reference is wrapped, as GetObject does for the values
		/// returned above; transfer says who owns javaReference afterwards.
		/// </summary>
		protected ImpinjBlockWriteMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached JNI method ID for the static Parse(String) method, looked up on the first call.
		/// </summary>
		static IntPtr id_Parse_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ImpinjBlockWriteMode']/method[@name='Parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode Parse (string p0)
		{
			// Static calls are bound at compile time, so because of new a call to Parse through
			// EnumerationBase reaches the base member, not this one.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
			// The C# string becomes a Java string local reference that has to stay valid until
			// CallStaticObjectMethod returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument string is released only after the call has returned and its result has
			// been wrapped; the result's reference already belongs to the wrapper.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached JNI method ID for the static getValues method, resolved on the first call.
		/// </summary>
		static IntPtr id_getValues;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='ImpinjBlockWriteMode']/method[@name='getValues' and count(parameter)=0]"
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;", "")]
		public static new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
			// JNIEnv.GetArray turns the returned Java array into a managed array of this wrapper
			// type and, with TransferLocalRef, releases the array's local reference; the cast is
			// needed because GetArray returns a general Array.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode));
		}

	}
}
