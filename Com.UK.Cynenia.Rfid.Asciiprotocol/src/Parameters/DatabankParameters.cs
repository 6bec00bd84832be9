/*
 * Wraps a Java class whose static helpers take IDatabankParameters objects. One helper appends to
 * a Java StringBuilder, one takes a string and returns a bool, and one takes only the parameters
 * object. Each call goes through class_ref to the Java class, caches its JNI method ID in a static
 * field on first use, then makes a static call with the arguments wrapped in JValue. The public
 * constructor creates and attaches a backing Java object, which the static helpers never use.
 * Apart from those caches, the class keeps no shared state.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='DatabankParameters']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/DatabankParameters", DoNotGenerateAcw=true)]
	public sealed class DatabankParameters : global::Java.Lang.Object {
		/// <summary>
		/// Java class handle, resolved by FindClass the first time class_ref is read and reused
		/// from then on.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/DatabankParameters", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper represents.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DatabankParameters); }
		}

		/// <summary>
		/// Attaches to an existing Java DatabankParameters object; transfer sets whether the
		/// wrapper takes over its reference.
		/// </summary>
		internal DatabankParameters (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java no-argument constructor.
		/// </summary>
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='DatabankParameters']/constructor[@name='DatabankParameters' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public DatabankParameters () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If base construction already attached a Java object, no new one is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (DatabankParameters)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				return;
			}

			// The constructor ID is fetched once and reused by later constructions.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Allocation and attachment come before FinishCreateInstance runs the Java
			// constructor, so this wrapper already owns the handle while that constructor
			// executes.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Method ID for appendToCommandLine, cached after the first call.
		/// </summary>
		static IntPtr id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_Ljava_lang_StringBuilder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='DatabankParameters']/method[@name='appendToCommandLine' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.IDatabankParameters'] and parameter[2][@type='java.lang.StringBuilder']]"
		[Register ("appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IDatabankParameters;Ljava/lang/StringBuilder;)V", "")]
		public static void AppendToCommandLine (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters p0, global::Java.Lang.StringBuilder p1)
		{
			if (id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_Ljava_lang_StringBuilder_ == IntPtr.Zero)
				id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_Ljava_lang_StringBuilder_ = JNIEnv.GetStaticMethodID (class_ref, "appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IDatabankParameters;Ljava/lang/StringBuilder;)V");
			// The call returns nothing; its output can only reach the caller through p0 or the
			// StringBuilder p1, which the caller still holds.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_Ljava_lang_StringBuilder_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Method ID for parseParameterFor, cached after the first call.
		/// </summary>
		static IntPtr id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='DatabankParameters']/method[@name='parseParameterFor' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.IDatabankParameters'] and parameter[2][@type='java.lang.String']]"
		[Register ("parseParameterFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IDatabankParameters;Ljava/lang/String;)Z", "")]
		public static bool ParseParameterFor (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters p0, string p1)
		{
			if (id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_Ljava_lang_String_ == IntPtr.Zero)
				id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "parseParameterFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IDatabankParameters;Ljava/lang/String;)Z");
			// The string argument needs a Java string with its own local reference.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			// That reference is freed only after the call, because the Java method reads the
			// string during the call.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Method ID for setDefaultParametersFor, cached after the first call.
		/// </summary>
		static IntPtr id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='DatabankParameters']/method[@name='setDefaultParametersFor' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.IDatabankParameters']]"
		[Register ("setDefaultParametersFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IDatabankParameters;)V", "")]
		public static void SetDefaultParametersFor (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters p0)
		{
			if (id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_ == IntPtr.Zero)
				id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_ = JNIEnv.GetStaticMethodID (class_ref, "setDefaultParametersFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IDatabankParameters;)V");
			// Only p0 is handed over, so whatever the Java method sets is visible through that
			// IDatabankParameters object.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IDatabankParameters_, new JValue (p0));
		}

	}
}
