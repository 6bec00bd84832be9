/*
 * Exposes the Java SwitchState enumeration class to C# through JNI: each static property reads or
 * writes the matching static field of that Java class, and Parse and GetValues call its static
 * methods. All members go through class_ref, which resolves the Java class handle and keeps it in
 * java_class_handle. Each member looks up its own field or method ID on first use and caches it in
 * a static IntPtr. Returned Java references are passed to Java.Lang.Object.GetObject, JavaArray or
 * JNIEnv.GetArray with TransferLocalRef, so the receiver takes over the local reference.
 * References created for setters or arguments are deleted right after the call that needs them.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations
{
	/// <summary>
	/// <para>On/Off switches.</para>
	/// </summary>
	/// <java-name>
	/// com/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState
	/// </java-name>
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState", DoNotGenerateAcw=true)]
	public class SwitchState : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase {

		/// <summary>
		/// Cached JNI field ID for DOUBLE. IntPtr.Zero means it has not been looked up yet, so the
		/// first get or set does the lookup and later calls reuse the stored ID.
		/// </summary>
		static IntPtr DOUBLE_jfieldId;

		/// <summary>
		/// <para>Turn a switch on in double mode.</para>
		/// </summary>
		/// <java-name>
		/// DOUBLE
		/// </java-name>
		[Register ("DOUBLE")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState Double {
			// Reads the Java static field on every call instead of keeping the object, so a value
			// stored through the setter or by Java code shows up on the next get.
			get {
				if (DOUBLE_jfieldId == IntPtr.Zero)
					DOUBLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOUBLE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DOUBLE_jfieldId);
				// TransferLocalRef hands the local reference from GetStaticObjectField to the
				// wrapper, which is why no DeleteLocalRef follows here.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DOUBLE_jfieldId == IntPtr.Zero)
					DOUBLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOUBLE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				// Creates a temporary local reference for the value, writes it into the Java
				// static field, then deletes it; the static field keeps the object reachable on
				// the Java side afterwards.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, DOUBLE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// <para>The switch value is not specified.</para>
		/// </summary>
		/// <java-name>
		/// NOT_SPECIFIED
		/// </java-name>
		static IntPtr NOT_SPECIFIED_jfieldId;
		/// <summary>
		/// NOT_SPECIFIED follows the same pattern as Double: its field ID is cached in
		/// NOT_SPECIFIED_jfieldId on first access, and its value is fetched fresh from Java on each
		/// get.
		/// </summary>
		[Register ("NOT_SPECIFIED")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState NotSpecified {
			get {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
					NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// <para>Turn a switch off.</para>
		/// </summary>
		/// <java-name>
		/// OFF
		/// </java-name>
		static IntPtr OFF_jfieldId;
		[Register ("OFF")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState Off {
			get {
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OFF_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, OFF_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID for PRIVATE_VALUES, which unlike the other fields holds a Java array of
		/// SwitchState; the leading '[' in the lookup signature reflects that.
		/// </summary>
		static IntPtr PRIVATE_VALUES_jfieldId;

		///	<summary>
		///	<para>Private selection list.</para>
		///	<para><java-name>[]PRIVATE_VALUES</java-name></para>
		///	</summary>
		[Register ("PRIVATE_VALUES")]
		public static IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState> PrivateValues {
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				// JavaArray.FromJniHandle wraps the returned array handle as an IList and takes
				// ownership of the local reference.
				return JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState>.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				// The list is turned into a local Java array handle before it is stored, and that
				// handle is deleted once SetStaticField has copied the reference into the field.
				IntPtr __ret = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// <para>Turn a switch on in single mode.</para>
		/// </summary>
		/// <java-name>
		/// SINGLE
		/// </java-name>
		static IntPtr SINGLE_jfieldId;
		[Register ("SINGLE")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState Single {
			get {
				if (SINGLE_jfieldId == IntPtr.Zero)
					SINGLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SINGLE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SINGLE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SINGLE_jfieldId == IntPtr.Zero)
					SINGLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SINGLE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SINGLE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Holds the resolved Java class reference; class_ref passes it by ref to FindClass, so the
		/// class is looked up only while this is still zero and reused afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SwitchState); }
		}

		/// <summary>
		/// Wraps an existing Java SwitchState reference; GetObject uses this constructor to build
		/// the instances that the properties and Parse return, and transfer tells the base how to
		/// own javaReference.
		/// </summary>
		protected SwitchState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
#pragma warning disable 0169

		static IntPtr id_Parse_Ljava_lang_String_;
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState Parse (string p0)
		{
			// The method ID is cached like the field IDs; the signature must match the Java Parse
			// method exactly, or the lookup fails on the first call.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
			// p0 becomes a Java string local reference that must stay alive until the Java call
			// returns, so it is deleted only after the result has been wrapped.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getValues;
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;");
			// Unlike PrivateValues, which reads a field, this calls the Java getValues method and
			// copies the returned Java array into a new managed SwitchState array via
			// JNIEnv.GetArray.
			return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState));
		}
#pragma warning restore 0169
	}
}
