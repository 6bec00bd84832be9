/*
 * Lets C# use a Java class whose static helpers operate on IAntennaParameters objects. One helper
 * appends to a Java StringBuilder, one takes a string and returns a bool, and one takes only the
 * parameters object. Each call resolves the Java class through class_ref, looks up its method ID
 * once and caches it in a static field, then invokes the Java static method with the arguments
 * packed as JValue. The public constructor creates a backing Java object, although the static
 * helpers do not need an instance. The power constants are C# const values, so they are compiled
 * into callers rather than read from Java at run time.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='AntennaParameters']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/AntennaParameters", DoNotGenerateAcw=true)]
	public sealed class AntennaParameters : global::Java.Lang.Object {
		/// <summary>
		/// Java class reference filled by FindClass on the first access of class_ref and reused
		/// after that. Every method and constructor lookup below goes through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/AntennaParameters", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
		/// binds to the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AntennaParameters); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, taking or leaving its reference according to
		/// transfer. It is used when a handle returned from Java becomes an AntennaParameters.
		/// </summary>
		internal AntennaParameters (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constant reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='AntennaParameters']/field[@name='MaximumCarrierPower']"
		[global::Android.Runtime.Register ("MaximumCarrierPower")]
		public const int MaximumCarrierPower = 29;

		// Metadata.xml XPath constant reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='AntennaParameters']/field[@name='MinimumCarrierPower']"
		[global::Android.Runtime.Register ("MinimumCarrierPower")]
		public const int MinimumCarrierPower = 10;

		// Metadata.xml XPath constant reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='AntennaParameters']/field[@name='OutputPowerNotSpecified']"
		[global::Android.Runtime.Register ("OutputPowerNotSpecified")]
		public const int OutputPowerNotSpecified = -1;

		/// <summary>
		/// Cached ID of the Java no-argument constructor, looked up on the first construction.
		/// </summary>
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='AntennaParameters']/constructor[@name='AntennaParameters' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public AntennaParameters () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Passing IntPtr.Zero to the base leaves no Java object attached. A non-zero handle
			// here means one was already bound during base construction, so no second Java object
			// is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (AntennaParameters)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				return;
			}

			// The constructor ID is looked up only once and then reused by later constructions.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// StartCreateInstance allocates the Java object and SetHandle binds it to this
			// wrapper. Only then does FinishCreateInstance run the Java constructor, so the
			// wrapper is already attached if that constructor calls back into managed code.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Cached method ID for appendToCommandLine, filled on the first call.
		/// </summary>
		static IntPtr id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_Ljava_lang_StringBuilder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='AntennaParameters']/method[@name='appendToCommandLine' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.IAntennaParameters'] and parameter[2][@type='java.lang.StringBuilder']]"
		[Register ("appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IAntennaParameters;Ljava/lang/StringBuilder;)V", "")]
		public static void AppendToCommandLine (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters p0, global::Java.Lang.StringBuilder p1)
		{
			if (id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_Ljava_lang_StringBuilder_ == IntPtr.Zero)
				id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_Ljava_lang_StringBuilder_ = JNIEnv.GetStaticMethodID (class_ref, "appendToCommandLine", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IAntennaParameters;Ljava/lang/StringBuilder;)V");
			// The Java method returns nothing, so its effect reaches the caller only through p0
			// and p1. p1 is the same Java StringBuilder the caller holds, so anything appended to
			// it is visible once the call returns.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_appendToCommandLine_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_Ljava_lang_StringBuilder_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Cached method ID for parseParameterFor, filled on the first call.
		/// </summary>
		static IntPtr id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='AntennaParameters']/method[@name='parseParameterFor' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.IAntennaParameters'] and parameter[2][@type='java.lang.String']]"
		[Register ("parseParameterFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IAntennaParameters;Ljava/lang/String;)Z", "")]
		public static bool ParseParameterFor (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters p0, string p1)
		{
			if (id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_Ljava_lang_String_ == IntPtr.Zero)
				id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "parseParameterFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IAntennaParameters;Ljava/lang/String;)Z");
			// p1 becomes a new Java string under a local reference, which is deleted once the call
			// returns. The Java boolean is then passed back unchanged.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_parseParameterFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for setDefaultParametersFor.
		/// </summary>
		static IntPtr id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/class[@name='AntennaParameters']/method[@name='setDefaultParametersFor' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.parameters.IAntennaParameters']]"
		[Register ("setDefaultParametersFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IAntennaParameters;)V", "")]
		public static void SetDefaultParametersFor (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters p0)
		{
			if (id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_ == IntPtr.Zero)
				id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_ = JNIEnv.GetStaticMethodID (class_ref, "setDefaultParametersFor", "(Lcom/uk/cynenia/rfid/asciiprotocol/parameters/IAntennaParameters;)V");
			// Only p0 is passed and nothing is returned, so any effect of the call shows only
			// through that IAntennaParameters object.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setDefaultParametersFor_Lcom_uk_cynenia_rfid_asciiprotocol_parameters_IAntennaParameters_, new JValue (p0));
		}

	}
}
