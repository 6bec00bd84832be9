/*
 * Exposes to C# a Java class with static helpers for ICommandParameters objects: one writes into a
 * Java StringBuilder, one takes a string and reports a bool, and one takes only the object. Each
 * helper finds the Java class through class_ref, fetches its JNI method ID on the first call and
 * keeps it in a static field, then makes a static JNI call. The public no-argument constructor
 * builds a backing Java object in two phases. The helpers are static and share no state except the
 * cached class reference and method IDs.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='CommandParameters']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/CommandParameters", DoNotGenerateAcw=true)]
	public sealed class CommandParameters : global::Java.Lang.Object {
		/// <summary>
		/// Holds the resolved Java class once class_ref has been read; FindClass fills it through
		/// the ref parameter.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/CommandParameters", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type that the
		/// Java.Lang.Object base binds this wrapper to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandParameters); }
		}

		/// <summary>
		/// Binds to an existing Java CommandParameters object; transfer decides whether the wrapper
		/// owns the reference it is given.
		/// </summary>
		internal CommandParameters (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor ID, cached after the first construction.
		/// </summary>
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='CommandParameters']/constructor[@name='CommandParameters' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public CommandParameters () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object is attached, so the constructor
			// stops here.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (CommandParameters)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				return;
			}

			// Looks up the constructor ID only on the first construction.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// The Java object is allocated and attached first, and FinishCreateInstance then runs
			// its constructor. The wrapper therefore has a handle before any Java constructor code
			// runs.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Method ID for appendToCommandLine, looked up once.
		/// </summary>
		static IntPtr id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_Ljava_lang_StringBuilder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='CommandParameters']/method[@name='appendToCommandLine' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.ICommandParameters'] and parameter[2][@type='java.lang.StringBuilder']]"
		[Register ("appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ICommandParameters;Ljava/lang/StringBuilder;)V", "")]
		public static void AppendToCommandLine (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters p0, global::Java.Lang.StringBuilder p1)
		{
			if (id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_Ljava_lang_StringBuilder_ == IntPtr.Zero)
				id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_Ljava_lang_StringBuilder_ = JNIEnv.GetStaticMethodID (class_ref, "appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ICommandParameters;Ljava/lang/StringBuilder;)V");
			// Both arguments are passed as Java references, so whatever the Java method appends to
			// p1 lands in the caller's own StringBuilder.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_Ljava_lang_StringBuilder_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Method ID for parseParameterFor, looked up once.
		/// </summary>
		static IntPtr id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='CommandParameters']/method[@name='parseParameterFor' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.ICommandParameters'] and parameter[2][@type='java.lang.String']]"
		[Register ("parseParameterFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ICommandParameters;Ljava/lang/String;)Z", "")]
		public static bool ParseParameterFor (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters p0, string p1)
		{
			if (id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_Ljava_lang_String_ == IntPtr.Zero)
				id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "parseParameterFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ICommandParameters;Ljava/lang/String;)Z");
			// The managed string is copied into a Java string whose local reference is held only
			// for the call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			// The string reference is released after the call, and the boolean result is returned
			// as the Java method gave it.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Method ID for setDefaultParametersFor, looked up once.
		/// </summary>
		static IntPtr id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='CommandParameters']/method[@name='setDefaultParametersFor' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.ICommandParameters']]"
		[Register ("setDefaultParametersFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ICommandParameters;)V", "")]
		public static void SetDefaultParametersFor (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters p0)
		{
			if (id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_ == IntPtr.Zero)
				id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_ = JNIEnv.GetStaticMethodID (class_ref, "setDefaultParametersFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/ICommandParameters;)V");
			// Passes only p0, with no return value; any change made by the call is visible only
			// through p0.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_ICommandParameters_, new JValue (p0));
		}

	}
}
