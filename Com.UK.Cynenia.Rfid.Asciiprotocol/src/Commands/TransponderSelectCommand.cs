/*
 * Lets .NET code read and set a Java TransponderSelectCommand's settings: output power, select
 * action, target, bank, data, offset and length, and three TriState options. It can also ask the
 * Java object which of those options it implements. The parameterless constructor is protected, so
 * outside code gets an instance by subclassing or from the static SynchronousCommand. Each
 * accessor looks up its JNI method ID on first use, keeps it in a static field and forwards the
 * call through Handle. Ints pass straight through, strings are converted, and other objects come
 * back as wrappers that own the returned reference.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']"
	[Register ("com/uk/cynenia/rfid/asciiprotocol/commands/TransponderSelectCommand", DoNotGenerateAcw=true)]
	public class TransponderSelectCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters, global::Android.Runtime.IJavaObject, global::System.IDisposable {
		/// <summary>
		/// Holds the Java class reference that class_ref fills in. Declaring it new gives this
		/// class its own cache, separate from the base class's field.
		/// </summary>
		internal new static IntPtr java_class_handle;

		static IntPtr id_ctor;
		/// <summary>
		/// Protected, so only subclasses can call it directly; other code uses SynchronousCommand
		/// or receives wrappers from the runtime.
		/// </summary>
		[Register (".ctor", "()V", "")]
		protected TransponderSelectCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the runtime is wrapping an existing Java object;
			// returning here avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			// A .NET subclass needs a Java object of its own registered Java type, so the instance
			// is created from GetType() instead of this class's cached class_ref and constructor
			// ID.
			if (GetType () != typeof (TransponderSelectCommand)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// Allocation and the constructor call are split so that SetHandle registers the
				// peer before the Java constructor runs, and calls back into .NET during
				// construction find this wrapper.
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
			// Only the first direct instance pays for the constructor ID lookup; later ones reuse
			// the static field.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
		/// <summary>
		/// The runtime uses this to wrap an existing Java reference; transfer states whether this
		/// wrapper takes over ownership of that reference.
		/// </summary>
		protected TransponderSelectCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// FindClass stores the resolved class in java_class_handle, so only the first access does
		/// the lookup. Every method ID in this class is taken from this class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/TransponderSelectCommand", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, these tell the Java.Lang.Object base which Java class and
		/// .NET type this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof (TransponderSelectCommand);
			}
		}

		/// <summary>
		/// Each property pairs two cached IDs, one for its Java getter and one for its setter, and
		/// each is filled independently the first time that accessor runs.
		/// </summary>
		static IntPtr id_getOutputPower;
		static IntPtr id_setOutputPower_I;
		/// <summary>
		/// The first read costs two JNI calls, a method lookup and then the call; every later read
		/// on any instance costs one.
		/// </summary>
		public unsafe int OutputPower {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='getOutputPower' and count(parameter)=0]"
			[Register ("getOutputPower", "()I", "GetGetOutputPowerHandler")]
			get {
				// JNI instance calls dispatch virtually, so an override in a Java subclass still
				// runs even though the ID came from TransponderSelectCommand's class.
				if (id_getOutputPower == IntPtr.Zero)
					id_getOutputPower = JNIEnv.GetMethodID (class_ref, "getOutputPower", "()I");
				try {
					// The int comes back unchanged, and no range is checked on this side.
					return JNIEnv.CallIntMethod (Handle, id_getOutputPower);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='setOutputPower' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setOutputPower", "(I)V", "GetSetOutputPower_IHandler")]
			set {
				if (id_setOutputPower_I == IntPtr.Zero)
					id_setOutputPower_I = JNIEnv.GetMethodID (class_ref, "setOutputPower", "(I)V");
				// The value travels as the only element of a JNI argument array allocated on the
				// stack, so no heap memory is used per call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setOutputPower_I, __args);
			}
		}

		/// <summary>
		/// The Java getter and setter are looked up separately, so reading and writing can happen
		/// in either order.
		/// </summary>
		static IntPtr id_getReadParameters;
		static IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState is a wrapped Java object, not a C# enum, so this property can be null if the
		/// Java getter returns null.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ReadParameters {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='getReadParameters' and count(parameter)=0]"
			[Register ("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler")]
			get {
				if (id_getReadParameters == IntPtr.Zero)
					id_getReadParameters = JNIEnv.GetMethodID (class_ref, "getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				try {
					// GetObject takes over the returned local reference and returns a wrapper of
					// the requested type, or null for a null reference.
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getReadParameters), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='setReadParameters' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Same one-argument pattern as OutputPower's setter, but the slot holds the
				// TriState object's Java reference instead of an int.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		static IntPtr id_getResetParameters;
		static IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// Follows the same pattern as ReadParameters, with its own pair of method IDs, so setting
		/// one of the two never touches the other's IDs.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ResetParameters {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='getResetParameters' and count(parameter)=0]"
			[Register ("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler")]
			get {
				if (id_getResetParameters == IntPtr.Zero)
					id_getResetParameters = JNIEnv.GetMethodID (class_ref, "getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				try {
					// The result goes through the same GetObject ownership path as ReadParameters.
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getResetParameters), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='setResetParameters' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		static IntPtr id_getSelectAction;
		static IntPtr id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_;
		/// <summary>
		/// SelectAction, SelectBank and SelectTarget use the same object-wrapping pattern as
		/// ReadParameters, each with its own wrapper type and signature string.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction SelectAction {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='getSelectAction' and count(parameter)=0]"
			[Register ("getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;", "GetGetSelectActionHandler")]
			get {
				if (id_getSelectAction == IntPtr.Zero)
					id_getSelectAction = JNIEnv.GetMethodID (class_ref, "getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
				try {
					// The signature names the SelectAction Java class; if the Java method's return
					// type changed, this lookup would fail on first use.
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (JNIEnv.CallObjectMethod  (Handle, id_getSelectAction), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='setSelectAction' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.SelectAction']]"
			[Register ("setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V", "GetSetSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_Handler")]
			set {
				if (id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ == IntPtr.Zero)
					id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ = JNIEnv.GetMethodID (class_ref, "setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_, __args);
			}
		}

		static IntPtr id_getSelectBank;
		static IntPtr id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
		/// <summary>
		/// The Databank wrapper is passed and returned as an object reference, exactly like the
		/// TriState properties.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank SelectBank {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='getSelectBank' and count(parameter)=0]"
			[Register ("getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;", "GetGetSelectBankHandler")]
			get {
				if (id_getSelectBank == IntPtr.Zero)
					id_getSelectBank = JNIEnv.GetMethodID (class_ref, "getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				try {
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (JNIEnv.CallObjectMethod  (Handle, id_getSelectBank), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='setSelectBank' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.Databank']]"
			[Register ("setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V", "GetSetSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_Handler")]
			set {
				if (id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ == IntPtr.Zero)
					id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ = JNIEnv.GetMethodID (class_ref, "setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// Passes the Databank wrapper's reference as the single argument.
				JNIEnv.CallVoidMethod (Handle, id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_, __args);
			}
		}

		static IntPtr id_getSelectData;
		static IntPtr id_setSelectData_Ljava_lang_String_;
		/// <summary>
		/// Strings are converted rather than wrapped: the getter builds a .NET string and the
		/// setter builds a Java string.
		/// </summary>
		public unsafe string SelectData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='getSelectData' and count(parameter)=0]"
			[Register ("getSelectData", "()Ljava/lang/String;", "GetGetSelectDataHandler")]
			get {
				if (id_getSelectData == IntPtr.Zero)
					id_getSelectData = JNIEnv.GetMethodID (class_ref, "getSelectData", "()Ljava/lang/String;");
				try {
					// GetString copies the Java string into a .NET string and, because of
					// TransferLocalRef, releases the local reference the call returned.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSelectData), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='setSelectData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setSelectData", "(Ljava/lang/String;)V", "GetSetSelectData_Ljava_lang_String_Handler")]
			set {
				if (id_setSelectData_Ljava_lang_String_ == IntPtr.Zero)
					id_setSelectData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSelectData", "(Ljava/lang/String;)V");
				// NewString creates a Java string local reference that this setter owns until it
				// is deleted below.
				IntPtr native_value = JNIEnv.NewString (value);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectData_Ljava_lang_String_, __args);
				// Deleting the reference right after the call stops repeated sets from piling up
				// local references in the current JNI frame.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr id_getSelectLength;
		static IntPtr id_setSelectLength_I;
		/// <summary>
		/// A plain int that goes straight through to the Java getter and setter; this side does not
		/// check it before passing it on.
		/// </summary>
		public unsafe int SelectLength {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='getSelectLength' and count(parameter)=0]"
			[Register ("getSelectLength", "()I", "GetGetSelectLengthHandler")]
			get {
				if (id_getSelectLength == IntPtr.Zero)
					id_getSelectLength = JNIEnv.GetMethodID (class_ref, "getSelectLength", "()I");
				try {
					return JNIEnv.CallIntMethod (Handle, id_getSelectLength);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='setSelectLength' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSelectLength", "(I)V", "GetSetSelectLength_IHandler")]
			set {
				if (id_setSelectLength_I == IntPtr.Zero)
					id_setSelectLength_I = JNIEnv.GetMethodID (class_ref, "setSelectLength", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectLength_I, __args);
			}
		}

		static IntPtr id_getSelectOffset;
		static IntPtr id_setSelectOffset_I;
		/// <summary>
		/// Works like SelectLength; offset and length are separate Java properties with their own
		/// cached IDs.
		/// </summary>
		public unsafe int SelectOffset {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='getSelectOffset' and count(parameter)=0]"
			[Register ("getSelectOffset", "()I", "GetGetSelectOffsetHandler")]
			get {
				if (id_getSelectOffset == IntPtr.Zero)
					id_getSelectOffset = JNIEnv.GetMethodID (class_ref, "getSelectOffset", "()I");
				try {
					return JNIEnv.CallIntMethod (Handle, id_getSelectOffset);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='setSelectOffset' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSelectOffset", "(I)V", "GetSetSelectOffset_IHandler")]
			set {
				if (id_setSelectOffset_I == IntPtr.Zero)
					id_setSelectOffset_I = JNIEnv.GetMethodID (class_ref, "setSelectOffset", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// The offset reaches Java unchanged; for example, setting 16 passes the int 16 as
				// the single argument.
				JNIEnv.CallVoidMethod (Handle, id_setSelectOffset_I, __args);
			}
		}

		static IntPtr id_getSelectTarget;
		static IntPtr id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_;
		/// <summary>
		/// Another wrapped object property; a null Java result reads back as null.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget SelectTarget {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='getSelectTarget' and count(parameter)=0]"
			[Register ("getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;", "GetGetSelectTargetHandler")]
			get {
				if (id_getSelectTarget == IntPtr.Zero)
					id_getSelectTarget = JNIEnv.GetMethodID (class_ref, "getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				try {
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (JNIEnv.CallObjectMethod  (Handle, id_getSelectTarget), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='setSelectTarget' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.SelectTarget']]"
			[Register ("setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V", "GetSetSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_Handler")]
			set {
				if (id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ == IntPtr.Zero)
					id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ = JNIEnv.GetMethodID (class_ref, "setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_, __args);
			}
		}

		static IntPtr id_getTakeNoAction;
		static IntPtr id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// A third TriState setting with its own IDs; nothing in this class requires
		/// ImplementsTakeNoAction to be checked before it is read or set.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState TakeNoAction {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='getTakeNoAction' and count(parameter)=0]"
			[Register ("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler")]
			get {
				if (id_getTakeNoAction == IntPtr.Zero)
					id_getTakeNoAction = JNIEnv.GetMethodID (class_ref, "getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				try {
					// Same GetObject path as the other TriState getters, so the wrapper owns the
					// returned reference.
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getTakeNoAction), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='setTakeNoAction' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// The three Implements methods just ask the Java object and return its answer. This class
		/// never consults them on its own before the matching property is used, so callers choose
		/// whether to check.
		/// </summary>
		static IntPtr id_implementsReadParameters;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='implementsReadParameters' and count(parameter)=0]"
		[Register ("implementsReadParameters", "()Z", "")]
		public unsafe bool ImplementsReadParameters ()
		{
			if (id_implementsReadParameters == IntPtr.Zero)
				id_implementsReadParameters = JNIEnv.GetMethodID (class_ref, "implementsReadParameters", "()Z");
			try {
				// CallBooleanMethod returns the Java boolean already converted to a .NET bool.
				return JNIEnv.CallBooleanMethod (Handle, id_implementsReadParameters);
			} finally {
			}
		}

		/// <summary>
		/// Same kind of query as ImplementsReadParameters, aimed at the Java
		/// implementsResetParameters method.
		/// </summary>
		static IntPtr id_implementsResetParameters;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='implementsResetParameters' and count(parameter)=0]"
		[Register ("implementsResetParameters", "()Z", "")]
		public unsafe bool ImplementsResetParameters ()
		{
			if (id_implementsResetParameters == IntPtr.Zero)
				id_implementsResetParameters = JNIEnv.GetMethodID (class_ref, "implementsResetParameters", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_implementsResetParameters);
			} finally {
			}
		}

		/// <summary>
		/// Same kind of query as the other two, aimed at implementsTakeNoAction.
		/// </summary>
		static IntPtr id_implementsTakeNoAction;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='implementsTakeNoAction' and count(parameter)=0]"
		[Register ("implementsTakeNoAction", "()Z", "")]
		public unsafe bool ImplementsTakeNoAction ()
		{
			if (id_implementsTakeNoAction == IntPtr.Zero)
				id_implementsTakeNoAction = JNIEnv.GetMethodID (class_ref, "implementsTakeNoAction", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_implementsTakeNoAction);
			} finally {
			}
		}

		/// <summary>
		/// Kept separate from the instance method IDs because static methods must be looked up with
		/// GetStaticMethodID.
		/// </summary>
		static IntPtr id_synchronousCommand;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderSelectCommand']/method[@name='synchronousCommand' and count(parameter)=0]"
		[Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/TransponderSelectCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.TransponderSelectCommand SynchronousCommand ()
		{
			// Called on class_ref rather than Handle because no instance is needed; this is the
			// public way to get a TransponderSelectCommand without subclassing.
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/TransponderSelectCommand;");
			try {
				// The returned local reference is wrapped as a TransponderSelectCommand; a null
				// Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.TransponderSelectCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
