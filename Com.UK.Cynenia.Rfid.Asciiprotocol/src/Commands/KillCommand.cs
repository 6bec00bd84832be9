/*
 * Wraps an instance of the Java class com/uk/cynenia/rfid/asciiprotocol/commands/KillCommand so C#
 * code can build it, read and write its settings and receive its transponderReceived callback.
 * Each property getter and setter, and each method, looks up its Java method ID once, caches it in
 * a static field, and then calls into Java through JNIEnv on this object's Handle. Values cross
 * the boundary in three forms: ints go as JNI ints, strings become temporary Java strings, and the
 * enumeration-like types travel as Java object handles. One path runs the other way: Java calls
 * n_TransponderReceived, which finds the managed peer and dispatches to the virtual
 * TransponderReceived. The class reference and all cached IDs are static, so every KillCommand
 * instance in the process shares them.
 */
using System;
using System.Text;
using Android.Runtime;


namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	/// <summary>
	/// Binds this managed type to the Java class named in the attribute. DoNotGenerateAcw=true
	/// means no Java callable wrapper is produced for KillCommand itself, because the Java class
	/// already exists; managed subclasses still get their own wrappers, which is what the GetType
	/// checks below rely on.
	/// </summary>
	[Register ("com/uk/cynenia/rfid/asciiprotocol/commands/KillCommand", DoNotGenerateAcw=true)]
	public class KillCommand : Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase, Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters, Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters, Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters, Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters, Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters, Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters, Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters, Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters, Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate
	{
		/// <summary>
		/// Cached handle to the Java class object. It stays IntPtr.Zero until class_ref is first
		/// read, and JNIEnv.FindClass then fills it through the ref parameter so later reads reuse
		/// it instead of searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on first access and returns the cached handle afterwards. Every
		/// method-ID lookup in this class passes class_ref, so the first call to any member
		/// triggers the FindClass.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/KillCommand", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class that marks where the bound hierarchy ends. TransponderReceived
		/// compares against it to decide between a virtual and a non-virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass. When GetType() equals this, the object is a
		/// plain KillCommand rather than a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (KillCommand); }
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one. GetObject&lt;KillCommand&gt; in
		/// SynchronousCommand and in n_TransponderReceived reaches this constructor when no managed
		/// peer exists yet; transfer says whether the wrapper takes over the given reference.
		/// </summary>
		protected KillCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached JNI ID of the Java no-argument constructor, signature ()V. It is resolved only on
		/// the path where the exact KillCommand type is being built.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/constructor[@name='KillCommand' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public KillCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already bound to this peer before the
			// body runs, so nothing more is created and the existing object is kept.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs the Java side to instantiate that subclass's own wrapper
			// class, not KillCommand. Otherwise Java would not route overridden callbacks such as
			// transponderReceived back into the subclass.
			if (GetType () != typeof (KillCommand)) {
				// StartCreateInstance with the managed type finds the matching Java wrapper class
				// and allocates the object. The local reference it returns is handed to SetHandle
				// with TransferLocalRef, so the peer takes ownership of it.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java ()V constructor only after SetHandle. The managed peer is
				// therefore already linked to the Java object if that constructor calls back into
				// managed code.
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			// Looked up once and reused. For example, the first plain new KillCommand() finds
			// id_ctor zero and resolves <init> ()V, and a second construction skips straight to
			// StartCreateInstance.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// The exact-type path allocates an instance of the bound Java class itself, using the
			// cached constructor ID.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
					JniHandleOwnership.TransferLocalRef);
			// Completes construction by invoking the constructor on the allocated object, the same
			// two-step order as the subclass branch.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		/// <summary>
		/// Each property in this class is backed by a pair of static fields like this one. Zero
		/// means the Java method has not been looked up yet, and a non-zero value is reused by all
		/// instances.
		/// </summary>
		static IntPtr id_getOutputPower;
		/// <summary>
		/// Setter ID, cached separately because getOutputPower and setOutputPower are distinct Java
		/// methods with different signatures.
		/// </summary>
		static IntPtr id_setOutputPower_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getOutputPower' and count(parameter)=0]"
		public int OutputPower {
			// Maps this getter to the Java getOutputPower with JNI signature ()I, meaning no
			// arguments and an int result.
			[Register ("getOutputPower", "()I", "GetGetOutputPowerHandler")]
			get {
				if (id_getOutputPower == IntPtr.Zero)
					id_getOutputPower = JNIEnv.GetMethodID (class_ref, "getOutputPower", "()I");
				// The returned jint maps straight to a C# int with no conversion or range check on
				// this side.
				return JNIEnv.CallIntMethod (Handle, id_getOutputPower);
			}
			// Maps the setter to Java setOutputPower with signature (I)V: one int argument and a
			// void result.
			[Register ("setOutputPower", "(I)V", "GetSetOutputPower_IHandler")]
			set {
				// Same lazy lookup as the getter, using its own cache field so one accessor does
				// not resolve the other.
				if (id_setOutputPower_I == IntPtr.Zero)
					id_setOutputPower_I = JNIEnv.GetMethodID (class_ref, "setOutputPower", "(I)V");
				// JNI argument arrays are positional. One slot matches the single int parameter in
				// the (I)V signature.
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				// Whatever the Java setter does with the value, including any validation, happens
				// on the Java side.
				JNIEnv.CallVoidMethod (Handle, id_setOutputPower_I, __args);
			}
		}

		/// <summary>
		/// The string-valued properties, AccessPassword, KillPassword and SelectData, each use a
		/// getter ID and a setter ID keyed by the java.lang.String signature.
		/// </summary>
		static IntPtr id_getAccessPassword;
		/// <summary>
		/// Setter ID for setAccessPassword, signature (Ljava/lang/String;)V.
		/// </summary>
		static IntPtr id_setAccessPassword_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getAccessPassword' and count(parameter)=0]"
		public string AccessPassword {
			// Signature ()Ljava/lang/String; means the Java getter returns a java.lang.String
			// object reference.
			[Register ("getAccessPassword", "()Ljava/lang/String;", "GetGetAccessPasswordHandler")]
			get {
				if (id_getAccessPassword == IntPtr.Zero)
					id_getAccessPassword = JNIEnv.GetMethodID (class_ref, "getAccessPassword", "()Ljava/lang/String;");
				// CallObjectMethod returns a local reference to the Java string. GetString with
				// TransferLocalRef converts it to a C# string and takes over that reference, so
				// nothing is left open here.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAccessPassword), JniHandleOwnership.TransferLocalRef);
			}
			// String setters need a temporary Java string, unlike the int and object setters.
			[Register ("setAccessPassword", "(Ljava/lang/String;)V", "GetSetAccessPassword_Ljava_lang_String_Handler")]
			set {
				if (id_setAccessPassword_Ljava_lang_String_ == IntPtr.Zero)
					id_setAccessPassword_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAccessPassword", "(Ljava/lang/String;)V");
				// Creates a Java string copy of value as a new local reference. It must be
				// released after the call, as the last line of this setter does.
				IntPtr native_value = JNIEnv.NewString (value);
				JValue[] __args = new JValue [1];
				// The JValue holds the raw handle of the temporary Java string created above.
				__args [0] = new JValue (native_value);
				// The Java method runs before the temporary reference is deleted, so it can still
				// read the argument.
				JNIEnv.CallVoidMethod (Handle, id_setAccessPassword_Ljava_lang_String_, __args);
				// Releases the temporary local reference. Without this, repeated sets in one
				// long-running native frame would keep filling the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// The TriState-typed properties follow this pattern. TriState is a Java object type here
		/// rather than a C# enum, so values are passed and returned as object handles.
		/// </summary>
		static IntPtr id_getIncludeChecksum;
		/// <summary>
		/// Setter ID for setIncludeChecksum, whose one parameter is a TriState reference.
		/// </summary>
		static IntPtr id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getIncludeChecksum' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeChecksum {
			// The return descriptor Lcom/.../TriState; names the Java class of the returned
			// object.
			[Register ("getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeChecksumHandler")]
			get {
				if (id_getIncludeChecksum == IntPtr.Zero)
					id_getIncludeChecksum = JNIEnv.GetMethodID (class_ref, "getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// GetObject<TriState> wraps the returned local reference, or reuses an existing
				// managed peer for that Java object, and with TransferLocalRef takes over the
				// reference.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeChecksum), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				// Lazily resolves setIncludeChecksum once, keyed by its TriState parameter
				// signature.
				if (id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				// Passing a Java-backed object puts its handle into the argument slot. No
				// temporary reference is created, so unlike the string setters nothing is deleted
				// afterwards.
				__args [0] = new JValue (value);
				// Hands the TriState handle to the Java setter on this instance.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// IncludeDateTime uses the same TriState getter and setter pattern as IncludeChecksum,
		/// with its own pair of cached IDs.
		/// </summary>
		static IntPtr id_getIncludeDateTime;
		static IntPtr id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getIncludeDateTime' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeDateTime {
			[Register ("getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeDateTimeHandler")]
			get {
				if (id_getIncludeDateTime == IntPtr.Zero)
					id_getIncludeDateTime = JNIEnv.GetMethodID (class_ref, "getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the returned TriState object; the local reference moves to the wrapper.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeDateTime), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				// The TriState value is passed by handle, as in the other TriState setters.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// IncludeIndex caches one ID per accessor, like the other TriState properties.
		/// </summary>
		static IntPtr id_getIncludeIndex;
		static IntPtr id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getIncludeIndex' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeIndex {
			[Register ("getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeIndexHandler")]
			get {
				if (id_getIncludeIndex == IntPtr.Zero)
					id_getIncludeIndex = JNIEnv.GetMethodID (class_ref, "getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// The Java result is converted to its managed TriState wrapper before returning.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeIndex), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				// Argument array slot 0 carries the TriState handle for setIncludeIndex.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// IncludePC follows the TriState pattern; the name is used as it stands.
		/// </summary>
		static IntPtr id_getIncludePC;
		static IntPtr id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getIncludePC' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludePC {
			[Register ("getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludePCHandler")]
			get {
				if (id_getIncludePC == IntPtr.Zero)
					id_getIncludePC = JNIEnv.GetMethodID (class_ref, "getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Returns the managed peer for the TriState object that getIncludePC yields.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludePC), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				// Wraps the TriState argument for the one-parameter setter signature.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// IncludeTransponderRssi follows the same TriState pattern as the other Include
		/// properties.
		/// </summary>
		static IntPtr id_getIncludeTransponderRssi;
		static IntPtr id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getIncludeTransponderRssi' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeTransponderRssi {
			[Register ("getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeTransponderRssiHandler")]
			get {
				if (id_getIncludeTransponderRssi == IntPtr.Zero)
					id_getIncludeTransponderRssi = JNIEnv.GetMethodID (class_ref, "getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// The returned local reference is owned by the wrapper produced here.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeTransponderRssi), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				// The TriState handle goes into the argument array for setIncludeTransponderRssi.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// InventoryOnly follows the TriState pattern, with getter and setter IDs cached
		/// separately.
		/// </summary>
		static IntPtr id_getInventoryOnly;
		static IntPtr id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getInventoryOnly' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState InventoryOnly {
			[Register ("getInventoryOnly", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetInventoryOnlyHandler")]
			get {
				if (id_getInventoryOnly == IntPtr.Zero)
					id_getInventoryOnly = JNIEnv.GetMethodID (class_ref, "getInventoryOnly", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the TriState object returned by getInventoryOnly.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getInventoryOnly), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setInventoryOnly", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setInventoryOnly", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				// Passes the TriState handle to setInventoryOnly.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// KillPassword uses the string pattern shown for AccessPassword: GetString on read and a
		/// temporary Java string on write.
		/// </summary>
		static IntPtr id_getKillPassword;
		static IntPtr id_setKillPassword_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getKillPassword' and count(parameter)=0]"
		public string KillPassword {
			[Register ("getKillPassword", "()Ljava/lang/String;", "GetGetKillPasswordHandler")]
			get {
				if (id_getKillPassword == IntPtr.Zero)
					id_getKillPassword = JNIEnv.GetMethodID (class_ref, "getKillPassword", "()Ljava/lang/String;");
				// Converts the Java string result and releases its local reference in the same
				// call.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getKillPassword), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setKillPassword", "(Ljava/lang/String;)V", "GetSetKillPassword_Ljava_lang_String_Handler")]
			set {
				if (id_setKillPassword_Ljava_lang_String_ == IntPtr.Zero)
					id_setKillPassword_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setKillPassword", "(Ljava/lang/String;)V");
				// Temporary Java copy of the new KillPassword value, released once the Java setter
				// returns.
				IntPtr native_value = JNIEnv.NewString (value);
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (native_value);
				JNIEnv.CallVoidMethod (Handle, id_setKillPassword_Ljava_lang_String_, __args);
				// Deleting the temporary reference here keeps the setter from holding one local
				// reference per call.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// QAlgorithm is another Java object type, so its accessors use the object pattern with a
		/// QAlgorithm signature instead of TriState.
		/// </summary>
		static IntPtr id_getQAlgorithm;
		static IntPtr id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getQAlgorithm' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm QAlgorithm {
			[Register ("getQAlgorithm", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;", "GetGetQAlgorithmHandler")]
			get {
				if (id_getQAlgorithm == IntPtr.Zero)
					id_getQAlgorithm = JNIEnv.GetMethodID (class_ref, "getQAlgorithm", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				// Wraps the QAlgorithm object returned from Java and takes over the local
				// reference.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> (JNIEnv.CallObjectMethod (Handle, id_getQAlgorithm), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setQAlgorithm", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;)V", "GetSetQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_Handler")]
			set {
				if (id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ == IntPtr.Zero)
					id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ = JNIEnv.GetMethodID (class_ref, "setQAlgorithm", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;)V");
				JValue[] __args = new JValue [1];
				// The QAlgorithm value is passed by its handle.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_, __args);
			}
		}

		static IntPtr id_getQValue;
		static IntPtr id_setQValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getQValue' and count(parameter)=0]"
		public int QValue {
			[Register ("getQValue", "()I", "GetGetQValueHandler")]
			get {
				if (id_getQValue == IntPtr.Zero)
					id_getQValue = JNIEnv.GetMethodID (class_ref, "getQValue", "()I");
				// Returns the jint from getQValue directly; no range is enforced on the managed
				// side.
				return JNIEnv.CallIntMethod (Handle, id_getQValue);
			}
			[Register ("setQValue", "(I)V", "GetSetQValue_IHandler")]
			set {
				if (id_setQValue_I == IntPtr.Zero)
					id_setQValue_I = JNIEnv.GetMethodID (class_ref, "setQValue", "(I)V");
				JValue[] __args = new JValue [1];
				// A single int argument matches the (I)V signature of setQValue.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setQValue_I, __args);
			}
		}

		/// <summary>
		/// QuerySelect uses the object pattern with its own Java type in the method signatures.
		/// </summary>
		static IntPtr id_getQuerySelect;
		static IntPtr id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getQuerySelect' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect QuerySelect {
			[Register ("getQuerySelect", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;", "GetGetQuerySelectHandler")]
			get {
				if (id_getQuerySelect == IntPtr.Zero)
					id_getQuerySelect = JNIEnv.GetMethodID (class_ref, "getQuerySelect", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				// Wraps the QuerySelect result in its managed peer.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (JNIEnv.CallObjectMethod (Handle, id_getQuerySelect), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setQuerySelect", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;)V", "GetSetQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_Handler")]
			set {
				if (id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ == IntPtr.Zero)
					id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ = JNIEnv.GetMethodID (class_ref, "setQuerySelect", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;)V");
				JValue[] __args = new JValue [1];
				// Passes the QuerySelect handle to the Java setter.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_, __args);
			}
		}

		/// <summary>
		/// QuerySession uses the object pattern, with IDs cached once per process.
		/// </summary>
		static IntPtr id_getQuerySession;
		static IntPtr id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getQuerySession' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession QuerySession {
			[Register ("getQuerySession", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;", "GetGetQuerySessionHandler")]
			get {
				if (id_getQuerySession == IntPtr.Zero)
					id_getQuerySession = JNIEnv.GetMethodID (class_ref, "getQuerySession", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				// Wraps the QuerySession object returned by Java.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (JNIEnv.CallObjectMethod (Handle, id_getQuerySession), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setQuerySession", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;)V", "GetSetQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_Handler")]
			set {
				if (id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ == IntPtr.Zero)
					id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ = JNIEnv.GetMethodID (class_ref, "setQuerySession", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;)V");
				JValue[] __args = new JValue [1];
				// QuerySession argument passed by handle.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_, __args);
			}
		}

		/// <summary>
		/// QueryTarget follows the same object pattern as QuerySession.
		/// </summary>
		static IntPtr id_getQueryTarget;
		static IntPtr id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getQueryTarget' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget QueryTarget {
			[Register ("getQueryTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;", "GetGetQueryTargetHandler")]
			get {
				if (id_getQueryTarget == IntPtr.Zero)
					id_getQueryTarget = JNIEnv.GetMethodID (class_ref, "getQueryTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
				// Wraps the QueryTarget result.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> (JNIEnv.CallObjectMethod (Handle, id_getQueryTarget), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setQueryTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;)V", "GetSetQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_Handler")]
			set {
				if (id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ == IntPtr.Zero)
					id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ = JNIEnv.GetMethodID (class_ref, "setQueryTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;)V");
				JValue[] __args = new JValue [1];
				// QueryTarget argument passed by handle.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_, __args);
			}
		}

		/// <summary>
		/// ReadParameters is a TriState property. ImplementsReadParameters further down is a
		/// separate Java method that returns a plain boolean.
		/// </summary>
		static IntPtr id_getReadParameters;
		static IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getReadParameters' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ReadParameters {
			[Register ("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler")]
			get {
				if (id_getReadParameters == IntPtr.Zero)
					id_getReadParameters = JNIEnv.GetMethodID (class_ref, "getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the TriState returned by getReadParameters.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getReadParameters), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				// TriState argument for setReadParameters.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// ResetParameters is a TriState property, paired with the separate
		/// ImplementsResetParameters query below.
		/// </summary>
		static IntPtr id_getResetParameters;
		static IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getResetParameters' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ResetParameters {
			[Register ("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler")]
			get {
				if (id_getResetParameters == IntPtr.Zero)
					id_getResetParameters = JNIEnv.GetMethodID (class_ref, "getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the TriState returned by getResetParameters.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getResetParameters), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				// TriState argument for setResetParameters.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// SelectAction uses the object pattern with its own Java type.
		/// </summary>
		static IntPtr id_getSelectAction;
		static IntPtr id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getSelectAction' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction SelectAction {
			[Register ("getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;", "GetGetSelectActionHandler")]
			get {
				if (id_getSelectAction == IntPtr.Zero)
					id_getSelectAction = JNIEnv.GetMethodID (class_ref, "getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
				// Wraps the SelectAction result.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (JNIEnv.CallObjectMethod (Handle, id_getSelectAction), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V", "GetSetSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_Handler")]
			set {
				if (id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ == IntPtr.Zero)
					id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ = JNIEnv.GetMethodID (class_ref, "setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V");
				JValue[] __args = new JValue [1];
				// SelectAction argument passed by handle.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_, __args);
			}
		}

		/// <summary>
		/// SelectBank is typed as Databank, so the Java signatures name Databank even though the
		/// property is called SelectBank.
		/// </summary>
		static IntPtr id_getSelectBank;
		static IntPtr id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getSelectBank' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank SelectBank {
			[Register ("getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;", "GetGetSelectBankHandler")]
			get {
				if (id_getSelectBank == IntPtr.Zero)
					id_getSelectBank = JNIEnv.GetMethodID (class_ref, "getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				// Wraps the Databank object returned by getSelectBank.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (JNIEnv.CallObjectMethod (Handle, id_getSelectBank), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V", "GetSetSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_Handler")]
			set {
				if (id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ == IntPtr.Zero)
					id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ = JNIEnv.GetMethodID (class_ref, "setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V");
				JValue[] __args = new JValue [1];
				// Databank argument passed by handle to setSelectBank.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_, __args);
			}
		}

		/// <summary>
		/// SelectData uses the string pattern, with a temporary Java string on each write.
		/// </summary>
		static IntPtr id_getSelectData;
		static IntPtr id_setSelectData_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getSelectData' and count(parameter)=0]"
		public string SelectData {
			[Register ("getSelectData", "()Ljava/lang/String;", "GetGetSelectDataHandler")]
			get {
				if (id_getSelectData == IntPtr.Zero)
					id_getSelectData = JNIEnv.GetMethodID (class_ref, "getSelectData", "()Ljava/lang/String;");
				// GetString converts the result and releases the local reference it receives.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getSelectData), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSelectData", "(Ljava/lang/String;)V", "GetSetSelectData_Ljava_lang_String_Handler")]
			set {
				if (id_setSelectData_Ljava_lang_String_ == IntPtr.Zero)
					id_setSelectData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSelectData", "(Ljava/lang/String;)V");
				// Creates the temporary Java string for setSelectData; it is released after the
				// call.
				IntPtr native_value = JNIEnv.NewString (value);
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (native_value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectData_Ljava_lang_String_, __args);
				// Frees the temporary string reference once the setter has returned.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr id_getSelectLength;
		static IntPtr id_setSelectLength_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getSelectLength' and count(parameter)=0]"
		public int SelectLength {
			[Register ("getSelectLength", "()I", "GetGetSelectLengthHandler")]
			get {
				if (id_getSelectLength == IntPtr.Zero)
					id_getSelectLength = JNIEnv.GetMethodID (class_ref, "getSelectLength", "()I");
				// Returns the Java int unchanged.
				return JNIEnv.CallIntMethod (Handle, id_getSelectLength);
			}
			[Register ("setSelectLength", "(I)V", "GetSetSelectLength_IHandler")]
			set {
				if (id_setSelectLength_I == IntPtr.Zero)
					id_setSelectLength_I = JNIEnv.GetMethodID (class_ref, "setSelectLength", "(I)V");
				JValue[] __args = new JValue [1];
				// One int argument for setSelectLength.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectLength_I, __args);
			}
		}

		/// <summary>
		/// SelectOffset is an int property handled the same way as SelectLength.
		/// </summary>
		static IntPtr id_getSelectOffset;
		static IntPtr id_setSelectOffset_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getSelectOffset' and count(parameter)=0]"
		public int SelectOffset {
			[Register ("getSelectOffset", "()I", "GetGetSelectOffsetHandler")]
			get {
				if (id_getSelectOffset == IntPtr.Zero)
					id_getSelectOffset = JNIEnv.GetMethodID (class_ref, "getSelectOffset", "()I");
				// Returns the Java int unchanged.
				return JNIEnv.CallIntMethod (Handle, id_getSelectOffset);
			}
			[Register ("setSelectOffset", "(I)V", "GetSetSelectOffset_IHandler")]
			set {
				if (id_setSelectOffset_I == IntPtr.Zero)
					id_setSelectOffset_I = JNIEnv.GetMethodID (class_ref, "setSelectOffset", "(I)V");
				JValue[] __args = new JValue [1];
				// One int argument for setSelectOffset.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectOffset_I, __args);
			}
		}

		/// <summary>
		/// SelectTarget uses the object pattern with its own Java type.
		/// </summary>
		static IntPtr id_getSelectTarget;
		static IntPtr id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getSelectTarget' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget SelectTarget {
			[Register ("getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;", "GetGetSelectTargetHandler")]
			get {
				if (id_getSelectTarget == IntPtr.Zero)
					id_getSelectTarget = JNIEnv.GetMethodID (class_ref, "getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				// Wraps the SelectTarget result.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (JNIEnv.CallObjectMethod (Handle, id_getSelectTarget), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V", "GetSetSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_Handler")]
			set {
				if (id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ == IntPtr.Zero)
					id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ = JNIEnv.GetMethodID (class_ref, "setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V");
				JValue[] __args = new JValue [1];
				// SelectTarget argument passed by handle.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_, __args);
			}
		}

		/// <summary>
		/// TakeNoAction is a TriState property, with ImplementsTakeNoAction as a separate boolean
		/// query below.
		/// </summary>
		static IntPtr id_getTakeNoAction;
		static IntPtr id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getTakeNoAction' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState TakeNoAction {
			[Register ("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler")]
			get {
				if (id_getTakeNoAction == IntPtr.Zero)
					id_getTakeNoAction = JNIEnv.GetMethodID (class_ref, "getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the TriState returned by getTakeNoAction.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getTakeNoAction), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				// TriState argument for setTakeNoAction.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// This property holds another object implementing ITransponderReceivedDelegate, which
		/// differs from this class's own TransponderReceived method.
		/// </summary>
		static IntPtr id_getTransponderReceivedDelegate;
		static IntPtr id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getTransponderReceivedDelegate' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate TransponderReceivedDelegate {
			[Register ("getTransponderReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;", "GetGetTransponderReceivedDelegateHandler")]
			get {
				if (id_getTransponderReceivedDelegate == IntPtr.Zero)
					id_getTransponderReceivedDelegate = JNIEnv.GetMethodID (class_ref, "getTransponderReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;");
				// GetObject<ITransponderReceivedDelegate> returns a managed view of whatever Java
				// object is stored, taking over the local reference.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate> (JNIEnv.CallObjectMethod (Handle, id_getTransponderReceivedDelegate), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setTransponderReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;)V", "GetSetTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_Handler")]
			set {
				if (id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_ == IntPtr.Zero)
					id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_ = JNIEnv.GetMethodID (class_ref, "setTransponderReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;)V");
				JValue[] __args = new JValue [1];
				// The delegate object is passed by handle, so the Java side holds a reference to
				// the same Java object.
				__args [0] = new JValue (value);
				// Stores the delegate on the Java object; reads through the getter return the Java
				// side's current value.
				JNIEnv.CallVoidMethod (Handle, id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_, __args);
			}
		}

		/// <summary>
		/// UseAlert is the last TriState property and follows the same pattern.
		/// </summary>
		static IntPtr id_getUseAlert;
		static IntPtr id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='getUseAlert' and count(parameter)=0]"
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState UseAlert {
			[Register ("getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetUseAlertHandler")]
			get {
				if (id_getUseAlert == IntPtr.Zero)
					id_getUseAlert = JNIEnv.GetMethodID (class_ref, "getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the TriState returned by getUseAlert.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getUseAlert), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				// TriState argument for setUseAlert.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// Cached ID for implementsReadParameters, signature ()Z: no arguments and a boolean
		/// result.
		/// </summary>
		static IntPtr id_implementsReadParameters;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='implementsReadParameters' and count(parameter)=0]"
		[Register ("implementsReadParameters", "()Z", "")]
		public bool ImplementsReadParameters ()
		{
			// Resolved on the first call and reused afterwards. The empty third argument in the
			// Register attribute means Java has no callback into an override of this method.
			if (id_implementsReadParameters == IntPtr.Zero)
				id_implementsReadParameters = JNIEnv.GetMethodID (class_ref, "implementsReadParameters", "()Z");
			// The jboolean result becomes a C# bool.
			return JNIEnv.CallBooleanMethod (Handle, id_implementsReadParameters);
		}

		/// <summary>
		/// Cached ID for implementsResetParameters, signature ()Z.
		/// </summary>
		static IntPtr id_implementsResetParameters;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='implementsResetParameters' and count(parameter)=0]"
		[Register ("implementsResetParameters", "()Z", "")]
		public bool ImplementsResetParameters ()
		{
			// Same once-only lookup as ImplementsReadParameters.
			if (id_implementsResetParameters == IntPtr.Zero)
				id_implementsResetParameters = JNIEnv.GetMethodID (class_ref, "implementsResetParameters", "()Z");
			// Returns the boolean result from Java.
			return JNIEnv.CallBooleanMethod (Handle, id_implementsResetParameters);
		}

		/// <summary>
		/// Cached ID for implementsTakeNoAction, signature ()Z.
		/// </summary>
		static IntPtr id_implementsTakeNoAction;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='implementsTakeNoAction' and count(parameter)=0]"
		[Register ("implementsTakeNoAction", "()Z", "")]
		public bool ImplementsTakeNoAction ()
		{
			// Resolved on first use only.
			if (id_implementsTakeNoAction == IntPtr.Zero)
				id_implementsTakeNoAction = JNIEnv.GetMethodID (class_ref, "implementsTakeNoAction", "()Z");
			// Returns the boolean result from Java.
			return JNIEnv.CallBooleanMethod (Handle, id_implementsTakeNoAction);
		}

		/// <summary>
		/// Cached ID of a static Java method, so it is resolved with GetStaticMethodID rather than
		/// GetMethodID.
		/// </summary>
		static IntPtr id_synchronousCommand;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='synchronousCommand' and count(parameter)=0]"
		[Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/KillCommand;", "")]
		public static KillCommand SynchronousCommand ()
		{
			// Static methods are resolved against the class, not an instance, so no Handle is
			// involved.
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/KillCommand;");
			// CallStaticObjectMethod invokes the factory on class_ref. GetObject<KillCommand>
			// wraps the returned Java object, reaching the protected (IntPtr, JniHandleOwnership)
			// constructor when no peer exists yet.
			return global::Java.Lang.Object.GetObject<KillCommand> (JNIEnv.CallStaticObjectMethod (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for transponderReceived. It is kept in a static field so it is
		/// created once and stays reachable for as long as Java may call through it.
		/// </summary>
		static Delegate cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
		/// <summary>
		/// Named in the Register attribute on TransponderReceived. When a managed subclass
		/// overrides that method, the runtime calls this to obtain the native entry point it
		/// registers with Java.
		/// </summary>
		static Delegate GetTransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_ZHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_TransponderReceived... so exceptions thrown
			// in managed code are handled at the JNI boundary; the null check keeps a single
			// instance.
			if (cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z == null)
				cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_TransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z);
			return cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
		}

		/// <summary>
		/// Entry point Java calls with the JNI environment, the Java this, the TransponderData
		/// reference and the boolean flag.
		/// </summary>
		static void n_TransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			// Finds or creates the managed KillCommand peer for the Java object. DoNotTransfer is
			// used because the reference belongs to the calling JNI frame and must not be deleted
			// by the wrapper.
			KillCommand __this = global::Java.Lang.Object.GetObject<KillCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the TransponderData argument without taking ownership, for the same reason as
			// the this reference.
			Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData p0 = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches through the virtual method, so a subclass override receives the call with
			// the wrapped data and flag.
			__this.TransponderReceived (p0, p1);
		}

		/// <summary>
		/// Cached ID of the instance method transponderReceived with signature (TransponderData,
		/// boolean) returning void.
		/// </summary>
		static IntPtr id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='KillCommand']/method[@name='transponderReceived' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.responders.TransponderData'] and parameter[2][@type='boolean']]"
		[Register ("transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V", "GetTransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_ZHandler")]
		public virtual void TransponderReceived (Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData p0, bool p1)
		{
			// Looked up once and used only on the exact-type path below.
			if (id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z == IntPtr.Zero)
				id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z = JNIEnv.GetMethodID (class_ref, "transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V");
			// Two slots matching the two parameters: the TransponderData handle and the boolean.
			JValue[] __args = new JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// For a plain KillCommand, a normal virtual Java call is used. For a managed subclass,
			// for example one whose override calls base.TransponderReceived, a virtual call would
			// reach the Java wrapper, come back through n_TransponderReceived into the override
			// and loop; the non-virtual call on ThresholdClass runs only the Java base
			// implementation. That branch looks up its method ID on every call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V"), __args);
		}
	}
}
