/*
 * Managed binding for the Java class QAlgorithmParameters. Its public constructor creates a new
 * Java instance. Its four static methods forward to static Java methods that work on an
 * IQAlgorithmParameters object given by the caller: they write it into a Java StringBuilder, parse
 * a string into it, or reset it to defaults. The class reference is resolved lazily and kept in
 * java_class_handle. Each static method ID is looked up on first call and then shared by all
 * callers.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/QAlgorithmParameters", DoNotGenerateAcw=true)]
	public sealed class QAlgorithmParameters : Java.Lang.Object
	{
		/// <summary>
		/// Wraps an existing Java reference. transfer decides whether this wrapper takes ownership
		/// of javaReference.
		/// </summary>
		internal QAlgorithmParameters(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
		/// <summary>
		/// The base constructor gets a zero handle, so no Java object is bound yet. If Handle is
		/// already non-zero once the base constructor returns, the peer exists and nothing more is
		/// created.
		/// </summary>
		[global::Android.Runtime.Register(".ctor", "()V", "")]
		public unsafe QAlgorithmParameters() : base(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			if (this.GetType() != typeof (QAlgorithmParameters)) {
				SetHandle(
						Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						Android.Runtime.JniHandleOwnership.TransferLocalRef);
				Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Looks up the no-argument Java constructor once. Creation happens in two steps:
			// StartCreateInstance produces the instance, SetHandle takes ownership of its local
			// reference, and then FinishCreateInstance runs the constructor on that bound handle.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					Android.Runtime.JniHandleOwnership.TransferLocalRef);
			Android.Runtime.JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Static method IDs shared by all callers. Each is zero until its method is first called,
		/// and is then looked up once.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_StringBuilder_;
		static IntPtr id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_StringBuilder_Z;
		static IntPtr id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_String_;
		static IntPtr id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_;
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Passing java_class_handle by ref lets FindClass store the class handle on the first
		/// lookup and reuse it on later reads.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/QAlgorithmParameters", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		protected override Type ThresholdType {
			get { return typeof (QAlgorithmParameters); }
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='QAlgorithmParameters']/method[@name='appendToCommandLine' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.IQAlgorithmParameters'] and parameter[2][@type='java.lang.StringBuilder']]"
		[Register ("appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters;Ljava/lang/StringBuilder;)V", "")]
		public static void AppendToCommandLine (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters p0, global::Java.Lang.StringBuilder p1)
		{
			// Both arguments are passed to Java as JValues of their Java objects. Whatever the
			// static method writes goes into the Java StringBuilder p1, not into any managed
			// string.
			if (id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_StringBuilder_ == IntPtr.Zero)
				id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_StringBuilder_ = JNIEnv.GetStaticMethodID (class_ref, "appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters;Ljava/lang/StringBuilder;)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_StringBuilder_, new JValue (p0), new JValue (p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='QAlgorithmParameters']/method[@name='appendToCommandLine' and count(parameter)=3 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.IQAlgorithmParameters'] and parameter[2][@type='java.lang.StringBuilder'] and parameter[3][@type='boolean']]"
		[Register ("appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters;Ljava/lang/StringBuilder;Z)V", "")]
		public static void AppendToCommandLine (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters p0, global::Java.Lang.StringBuilder p1, bool p2)
		{
			// Overload with an extra boolean that is passed unchanged to the three-argument Java
			// method. Its method ID is cached separately from the two-argument form.
			if (id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_StringBuilder_Z == IntPtr.Zero)
				id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_StringBuilder_Z = JNIEnv.GetStaticMethodID (class_ref, "appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters;Ljava/lang/StringBuilder;Z)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_StringBuilder_Z, new JValue (p0), new JValue (p1), new JValue (p2));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='QAlgorithmParameters']/method[@name='parseParameterFor' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.IQAlgorithmParameters'] and parameter[2][@type='java.lang.String']]"
		[Register ("parseParameterFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters;Ljava/lang/String;)Z", "")]
		public static bool ParseParameterFor (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters p0, string p1)
		{
			if (id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_String_ == IntPtr.Zero)
				id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "parseParameterFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters;Ljava/lang/String;)Z");
			// The managed string is turned into a Java string local reference for the call and
			// deleted before returning. The method returns the Java method's boolean result
			// unchanged.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='QAlgorithmParameters']/method[@name='setDefaultParametersFor' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.IQAlgorithmParameters']]"
		[Register ("setDefaultParametersFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters;)V", "")]
		public static void SetDefaultParametersFor (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters p0)
		{
			// Forwards p0 to the static Java setDefaultParametersFor. Any changes happen on the
			// Java side of that object.
			if (id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_ == IntPtr.Zero)
				id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_ = JNIEnv.GetStaticMethodID (class_ref, "setDefaultParametersFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters;)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IQAlgorithmParameters_, new JValue (p0));
		}

	}
}
