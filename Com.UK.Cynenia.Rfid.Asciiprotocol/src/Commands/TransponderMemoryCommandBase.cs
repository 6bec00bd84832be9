/*
 * Exposes a Java RFID command object to C# as an abstract managed peer whose public members each
 * forward to the matching Java getter, setter or method on the object held in Handle, using JNI
 * calls. Java method IDs are looked up on first use and cached in static fields, so all instances
 * share them, and the class handle comes from class_ref. TransponderReceived works in both
 * directions: Java reaches a managed override through a cached native delegate, and the managed
 * base version calls back into Java. A new instance either keeps a Java handle it already has or
 * creates one through the Java constructor that takes a string.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/TransponderMemoryCommandBase", DoNotGenerateAcw=true)]
	public abstract class TransponderMemoryCommandBase : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate {
		/// <summary>
		/// Cached JNI handle for the Java class, shared by every instance and filled in by the
		/// first read of class_ref; the new modifier hides the base class's field of the same name
		/// so each peer type keeps its own class handle.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class once: FindClass stores the handle in java_class_handle through
		/// the ref argument, and later reads reuse it. Every GetMethodID in this class looks
		/// methods up against this class, so it must point at the declared Java type.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/TransponderMemoryCommandBase", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object machinery which Java class this peer binds to, and
		/// TransponderReceived uses it as the target of its non-virtual call when a managed
		/// subclass is the receiver.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in TransponderReceived and read by the base peer code, so a
		/// managed subclass can be told apart from this exact bound type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TransponderMemoryCommandBase); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer decides whether this peer takes over
		/// the incoming JNI reference or leaves it with the caller, and no Java constructor runs on
		/// this path.
		/// </summary>
		protected TransponderMemoryCommandBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the delegate that Java invokes for transponderReceived; it stays null until the
		/// handler getter first runs and is then reused, so there is one wrapper for the whole
		/// process.
		/// </summary>
		static Delegate cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on TransponderReceived; the runtime calls it when it
		/// registers the native method for a managed subclass, and it builds the delegate only on
		/// the first call.
		/// </summary>
		static Delegate GetTransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_ZHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the static callback so that a managed
			// exception thrown while Java is calling in is handled by the runtime rather than
			// crossing the JNI boundary unchecked.
			if (cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z == null)
				cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_TransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z);
			return cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
		}

		/// <summary>
		/// Entry point Java uses when transponderReceived is called on an object whose managed peer
		/// overrides it: jnienv and native__this identify the call and receiver, native_p0 is the
		/// TransponderData argument, and p1 arrives already as a bool.
		/// </summary>
		static void n_TransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			// Looks up the managed peer for the Java receiver; DoNotTransfer is used because the
			// reference belongs to the JNI call frame, so the peer must not release it.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.TransponderMemoryCommandBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.TransponderMemoryCommandBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming TransponderData without taking ownership, for the same reason as
			// the receiver; if Java passed null the wrapper is expected to come back as null.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch here reaches the managed override. If that override calls
			// base.TransponderReceived, the non-virtual branch further down stops the call from
			// coming back here.
			__this.TransponderReceived (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for one Java getter and setter pair. Each property below keeps to the same
		/// rule: the ID field starts as IntPtr.Zero, is resolved against class_ref on first use,
		/// and is reused after that.
		/// </summary>
		static IntPtr id_getAccessPassword;
		static IntPtr id_setAccessPassword_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getAccessPassword' and count(parameter)=0]"
		public string AccessPassword {
			[Register ("getAccessPassword", "()Ljava/lang/String;", "GetGetAccessPasswordHandler")]
			get {
				// Lazy lookup; two threads racing here both fetch the same ID, so the repeated
				// write does no harm.
				if (id_getAccessPassword == IntPtr.Zero)
					id_getAccessPassword = JNIEnv.GetMethodID (class_ref, "getAccessPassword", "()Ljava/lang/String;");
				// CallObjectMethod returns a local reference to a java.lang.String; GetString
				// turns it into a managed string and, with TransferLocalRef, frees that local
				// reference so repeated reads do not fill the local reference table.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAccessPassword), JniHandleOwnership.TransferLocalRef);
			}
			// Setter half of the pair: the managed string is turned into a Java string, passed as
			// the single argument, and then released.
			[Register ("setAccessPassword", "(Ljava/lang/String;)V", "GetSetAccessPassword_Ljava_lang_String_Handler")]
			set {
				if (id_setAccessPassword_Ljava_lang_String_ == IntPtr.Zero)
					id_setAccessPassword_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAccessPassword", "(Ljava/lang/String;)V");
				// Creates a JNI local reference that this setter owns and has to delete once the
				// Java call returns.
				IntPtr native_value = JNIEnv.NewString (value);
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (native_value);
				JNIEnv.CallVoidMethod (Handle, id_setAccessPassword_Ljava_lang_String_, __args);
				// Frees the local string reference once the Java setter has run. If the call
				// throws, this line is skipped, because there is no try/finally around it.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Same cached-ID pattern as above, for a property whose Java type is the Databank class;
		/// values cross JNI as Java object references and not as integers.
		/// </summary>
		static IntPtr id_getBank;
		static IntPtr id_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getBank' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank Bank {
			[Register ("getBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;", "GetGetBankHandler")]
			get {
				if (id_getBank == IntPtr.Zero)
					id_getBank = JNIEnv.GetMethodID (class_ref, "getBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				// GetObject returns a managed wrapper for the Java Databank object and takes
				// ownership of the local reference through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (JNIEnv.CallObjectMethod (Handle, id_getBank), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V", "GetSetBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_Handler")]
			set {
				if (id_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ == IntPtr.Zero)
					id_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ = JNIEnv.GetMethodID (class_ref, "setBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V");
				JValue[] __args = new JValue [1];
				// JValue wraps the managed wrapper's Java handle, so the Java setter receives the
				// same Java object that the wrapper stands for, with no copy made.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_, __args);
			}
		}

		/// <summary>
		/// Method IDs for IncludeChecksum, a TriState property that uses the same getter and setter
		/// pattern as Bank. TriState is a Java object type here, so a get returns a wrapper object
		/// and not a C# enum value.
		/// </summary>
		static IntPtr id_getIncludeChecksum;
		static IntPtr id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getIncludeChecksum' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeChecksum {
			[Register ("getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeChecksumHandler")]
			get {
				if (id_getIncludeChecksum == IntPtr.Zero)
					id_getIncludeChecksum = JNIEnv.GetMethodID (class_ref, "getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Each read calls into Java again and asks for the current value; nothing is
				// cached on the managed side.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeChecksum), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// Method IDs for IncludeDateTime, another TriState property forwarded unchanged to the
		/// Java getter and setter.
		/// </summary>
		static IntPtr id_getIncludeDateTime;
		static IntPtr id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getIncludeDateTime' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeDateTime {
			[Register ("getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeDateTimeHandler")]
			get {
				if (id_getIncludeDateTime == IntPtr.Zero)
					id_getIncludeDateTime = JNIEnv.GetMethodID (class_ref, "getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeDateTime), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// Method IDs for IncludeIndex; a TriState pair with the same lazy lookup and local
		/// reference handling.
		/// </summary>
		static IntPtr id_getIncludeIndex;
		static IntPtr id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getIncludeIndex' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeIndex {
			[Register ("getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeIndexHandler")]
			get {
				if (id_getIncludeIndex == IntPtr.Zero)
					id_getIncludeIndex = JNIEnv.GetMethodID (class_ref, "getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeIndex), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// Method IDs for IncludePC; a TriState pair forwarded to Java unchanged.
		/// </summary>
		static IntPtr id_getIncludePC;
		static IntPtr id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getIncludePC' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludePC {
			[Register ("getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludePCHandler")]
			get {
				if (id_getIncludePC == IntPtr.Zero)
					id_getIncludePC = JNIEnv.GetMethodID (class_ref, "getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludePC), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// Method IDs for IncludeTransponderRssi; a TriState pair forwarded to Java unchanged.
		/// </summary>
		static IntPtr id_getIncludeTransponderRssi;
		static IntPtr id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getIncludeTransponderRssi' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeTransponderRssi {
			[Register ("getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeTransponderRssiHandler")]
			get {
				if (id_getIncludeTransponderRssi == IntPtr.Zero)
					id_getIncludeTransponderRssi = JNIEnv.GetMethodID (class_ref, "getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getIncludeTransponderRssi), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// Method IDs for Length, an int property; primitive ints cross JNI by value, so neither
		/// accessor has a reference to free.
		/// </summary>
		static IntPtr id_getLength;
		static IntPtr id_setLength_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getLength' and count(parameter)=0]"
		public int Length {
			[Register ("getLength", "()I", "GetGetLengthHandler")]
			get {
				if (id_getLength == IntPtr.Zero)
					id_getLength = JNIEnv.GetMethodID (class_ref, "getLength", "()I");
				// CallIntMethod returns the Java int directly. The managed side does no range
				// checks, so any limit on the value lives in the Java object.
				return JNIEnv.CallIntMethod (Handle, id_getLength);
			}
			[Register ("setLength", "(I)V", "GetSetLength_IHandler")]
			set {
				if (id_setLength_I == IntPtr.Zero)
					id_setLength_I = JNIEnv.GetMethodID (class_ref, "setLength", "(I)V");
				JValue[] __args = new JValue [1];
				// The int is boxed into a JValue and passed as is. A negative or out-of-range
				// value is not rejected here and reaches the Java setter unchanged.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setLength_I, __args);
			}
		}

		/// <summary>
		/// Method IDs for Offset, an int property with the same by-value forwarding as Length.
		/// </summary>
		static IntPtr id_getOffset;
		static IntPtr id_setOffset_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getOffset' and count(parameter)=0]"
		public int Offset {
			[Register ("getOffset", "()I", "GetGetOffsetHandler")]
			get {
				if (id_getOffset == IntPtr.Zero)
					id_getOffset = JNIEnv.GetMethodID (class_ref, "getOffset", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getOffset);
			}
			[Register ("setOffset", "(I)V", "GetSetOffset_IHandler")]
			set {
				if (id_setOffset_I == IntPtr.Zero)
					id_setOffset_I = JNIEnv.GetMethodID (class_ref, "setOffset", "(I)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setOffset_I, __args);
			}
		}

		/// <summary>
		/// Method IDs for OutputPower, an int property; the managed code imposes no unit or range.
		/// </summary>
		static IntPtr id_getOutputPower;
		static IntPtr id_setOutputPower_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getOutputPower' and count(parameter)=0]"
		public int OutputPower {
			[Register ("getOutputPower", "()I", "GetGetOutputPowerHandler")]
			get {
				if (id_getOutputPower == IntPtr.Zero)
					id_getOutputPower = JNIEnv.GetMethodID (class_ref, "getOutputPower", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getOutputPower);
			}
			[Register ("setOutputPower", "(I)V", "GetSetOutputPower_IHandler")]
			set {
				if (id_setOutputPower_I == IntPtr.Zero)
					id_setOutputPower_I = JNIEnv.GetMethodID (class_ref, "setOutputPower", "(I)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setOutputPower_I, __args);
			}
		}

		/// <summary>
		/// Method IDs for QAlgorithm, whose value is a Java object of the QAlgorithm type and is
		/// handled like Databank and TriState.
		/// </summary>
		static IntPtr id_getQAlgorithm;
		static IntPtr id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getQAlgorithm' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm QAlgorithm {
			[Register ("getQAlgorithm", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;", "GetGetQAlgorithmHandler")]
			get {
				if (id_getQAlgorithm == IntPtr.Zero)
					id_getQAlgorithm = JNIEnv.GetMethodID (class_ref, "getQAlgorithm", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> (JNIEnv.CallObjectMethod (Handle, id_getQAlgorithm), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setQAlgorithm", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;)V", "GetSetQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_Handler")]
			set {
				if (id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ == IntPtr.Zero)
					id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ = JNIEnv.GetMethodID (class_ref, "setQAlgorithm", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_, __args);
			}
		}

		/// <summary>
		/// Method IDs for QValue, an int property passed through to Java by value.
		/// </summary>
		static IntPtr id_getQValue;
		static IntPtr id_setQValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getQValue' and count(parameter)=0]"
		public int QValue {
			[Register ("getQValue", "()I", "GetGetQValueHandler")]
			get {
				if (id_getQValue == IntPtr.Zero)
					id_getQValue = JNIEnv.GetMethodID (class_ref, "getQValue", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getQValue);
			}
			[Register ("setQValue", "(I)V", "GetSetQValue_IHandler")]
			set {
				if (id_setQValue_I == IntPtr.Zero)
					id_setQValue_I = JNIEnv.GetMethodID (class_ref, "setQValue", "(I)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setQValue_I, __args);
			}
		}

		/// <summary>
		/// Method IDs for ReadParameters, a TriState pair. ImplementsReadParameters, further down,
		/// asks Java a separate question and does not read this value.
		/// </summary>
		static IntPtr id_getReadParameters;
		static IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getReadParameters' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ReadParameters {
			[Register ("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler")]
			get {
				if (id_getReadParameters == IntPtr.Zero)
					id_getReadParameters = JNIEnv.GetMethodID (class_ref, "getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getReadParameters), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// Method IDs for ResetParameters, a TriState pair; ImplementsResetParameters is its
		/// separate Java query.
		/// </summary>
		static IntPtr id_getResetParameters;
		static IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getResetParameters' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ResetParameters {
			[Register ("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler")]
			get {
				if (id_getResetParameters == IntPtr.Zero)
					id_getResetParameters = JNIEnv.GetMethodID (class_ref, "getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getResetParameters), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// Method IDs for SelectBank, a second Databank property kept apart from Bank, so the two
		/// can be set to different values.
		/// </summary>
		static IntPtr id_getSelectBank;
		static IntPtr id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getSelectBank' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank SelectBank {
			[Register ("getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;", "GetGetSelectBankHandler")]
			get {
				if (id_getSelectBank == IntPtr.Zero)
					id_getSelectBank = JNIEnv.GetMethodID (class_ref, "getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (JNIEnv.CallObjectMethod (Handle, id_getSelectBank), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V", "GetSetSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_Handler")]
			set {
				if (id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ == IntPtr.Zero)
					id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ = JNIEnv.GetMethodID (class_ref, "setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_, __args);
			}
		}

		/// <summary>
		/// Method IDs for SelectData, a string property with the same create, call and delete
		/// sequence as AccessPassword.
		/// </summary>
		static IntPtr id_getSelectData;
		static IntPtr id_setSelectData_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getSelectData' and count(parameter)=0]"
		public string SelectData {
			[Register ("getSelectData", "()Ljava/lang/String;", "GetGetSelectDataHandler")]
			get {
				if (id_getSelectData == IntPtr.Zero)
					id_getSelectData = JNIEnv.GetMethodID (class_ref, "getSelectData", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getSelectData), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSelectData", "(Ljava/lang/String;)V", "GetSetSelectData_Ljava_lang_String_Handler")]
			set {
				if (id_setSelectData_Ljava_lang_String_ == IntPtr.Zero)
					id_setSelectData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSelectData", "(Ljava/lang/String;)V");
				// Local reference owned by this setter; it is released two lines below after the
				// Java call.
				IntPtr native_value = JNIEnv.NewString (value);
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (native_value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectData_Ljava_lang_String_, __args);
				// Releases the Java string; as with AccessPassword, an exception from the Java
				// setter would skip this line.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Method IDs for SelectLength, an int property forwarded by value.
		/// </summary>
		static IntPtr id_getSelectLength;
		static IntPtr id_setSelectLength_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getSelectLength' and count(parameter)=0]"
		public int SelectLength {
			[Register ("getSelectLength", "()I", "GetGetSelectLengthHandler")]
			get {
				if (id_getSelectLength == IntPtr.Zero)
					id_getSelectLength = JNIEnv.GetMethodID (class_ref, "getSelectLength", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getSelectLength);
			}
			[Register ("setSelectLength", "(I)V", "GetSetSelectLength_IHandler")]
			set {
				if (id_setSelectLength_I == IntPtr.Zero)
					id_setSelectLength_I = JNIEnv.GetMethodID (class_ref, "setSelectLength", "(I)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectLength_I, __args);
			}
		}

		/// <summary>
		/// Method IDs for SelectOffset, an int property forwarded by value.
		/// </summary>
		static IntPtr id_getSelectOffset;
		static IntPtr id_setSelectOffset_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getSelectOffset' and count(parameter)=0]"
		public int SelectOffset {
			[Register ("getSelectOffset", "()I", "GetGetSelectOffsetHandler")]
			get {
				if (id_getSelectOffset == IntPtr.Zero)
					id_getSelectOffset = JNIEnv.GetMethodID (class_ref, "getSelectOffset", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getSelectOffset);
			}
			[Register ("setSelectOffset", "(I)V", "GetSetSelectOffset_IHandler")]
			set {
				if (id_setSelectOffset_I == IntPtr.Zero)
					id_setSelectOffset_I = JNIEnv.GetMethodID (class_ref, "setSelectOffset", "(I)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectOffset_I, __args);
			}
		}

		/// <summary>
		/// Method IDs for TakeNoAction, a TriState pair; ImplementsTakeNoAction is its separate
		/// Java query.
		/// </summary>
		static IntPtr id_getTakeNoAction;
		static IntPtr id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getTakeNoAction' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState TakeNoAction {
			[Register ("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler")]
			get {
				if (id_getTakeNoAction == IntPtr.Zero)
					id_getTakeNoAction = JNIEnv.GetMethodID (class_ref, "getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getTakeNoAction), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// Method IDs for UseAlert, a TriState pair forwarded to Java unchanged.
		/// </summary>
		static IntPtr id_getUseAlert;
		static IntPtr id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getUseAlert' and count(parameter)=0]"
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState UseAlert {
			[Register ("getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetUseAlertHandler")]
			get {
				if (id_getUseAlert == IntPtr.Zero)
					id_getUseAlert = JNIEnv.GetMethodID (class_ref, "getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getUseAlert), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, __args);
			}
		}

		/// <summary>
		/// Method ID for getData. Data is reached through GetData and SetData methods rather than a
		/// property, so its IDs are cached separately.
		/// </summary>
		static IntPtr id_getData;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='getData' and count(parameter)=0]"
		[Register ("getData", "()[B", "")]
		public byte[] GetData ()
		{
			if (id_getData == IntPtr.Zero)
				id_getData = JNIEnv.GetMethodID (class_ref, "getData", "()[B");
			// GetArray copies the Java byte array into a new managed byte[] and frees the local
			// reference, so changing the returned array does not change the Java object's data.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getData), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Method ID for implementsReadParameters, which returns a Java boolean as a bool with no
		/// reference to manage.
		/// </summary>
		static IntPtr id_implementsReadParameters;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='implementsReadParameters' and count(parameter)=0]"
		[Register ("implementsReadParameters", "()Z", "")]
		public bool ImplementsReadParameters ()
		{
			if (id_implementsReadParameters == IntPtr.Zero)
				id_implementsReadParameters = JNIEnv.GetMethodID (class_ref, "implementsReadParameters", "()Z");
			// Asks the Java object each time; the answer is not cached on the managed side.
			return JNIEnv.CallBooleanMethod (Handle, id_implementsReadParameters);
		}

		/// <summary>
		/// Method ID for implementsResetParameters; same boolean query pattern.
		/// </summary>
		static IntPtr id_implementsResetParameters;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='implementsResetParameters' and count(parameter)=0]"
		[Register ("implementsResetParameters", "()Z", "")]
		public bool ImplementsResetParameters ()
		{
			if (id_implementsResetParameters == IntPtr.Zero)
				id_implementsResetParameters = JNIEnv.GetMethodID (class_ref, "implementsResetParameters", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_implementsResetParameters);
		}

		/// <summary>
		/// Method ID for implementsTakeNoAction; same boolean query pattern.
		/// </summary>
		static IntPtr id_implementsTakeNoAction;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='implementsTakeNoAction' and count(parameter)=0]"
		[Register ("implementsTakeNoAction", "()Z", "")]
		public bool ImplementsTakeNoAction ()
		{
			if (id_implementsTakeNoAction == IntPtr.Zero)
				id_implementsTakeNoAction = JNIEnv.GetMethodID (class_ref, "implementsTakeNoAction", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_implementsTakeNoAction);
		}

		/// <summary>
		/// Method ID for setData, which takes one Java byte array.
		/// </summary>
		static IntPtr id_setData_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='setData' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setData", "([B)V", "")]
		public void SetData (byte[] p0)
		{
			if (id_setData_arrayB == IntPtr.Zero)
				id_setData_arrayB = JNIEnv.GetMethodID (class_ref, "setData", "([B)V");
			// NewArray copies the managed bytes into a new Java byte array held as a local
			// reference, so the Java side works on a copy and not on the caller's array.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_setData_arrayB, __args);
			// Copy back and clean up happen only for a non-null array, because only then was a
			// Java array created above.
			if (p0 != null) {
				// CopyArray writes the Java array's contents back into p0, so any change the Java
				// setter made to the bytes becomes visible in the caller's array before the local
				// reference is deleted.
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}

		}

		/// <summary>
		/// Method ID for transponderReceived, used only on the direct virtual path; the non-virtual
		/// path resolves its own ID against ThresholdClass on each call.
		/// </summary>
		static IntPtr id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/method[@name='transponderReceived' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.responders.TransponderData'] and parameter[2][@type='boolean']]"
		[Register ("transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V", "GetTransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_ZHandler")]
		public virtual void TransponderReceived (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData p0, bool p1)
		{
			if (id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z == IntPtr.Zero)
				id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z = JNIEnv.GetMethodID (class_ref, "transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V");
			// The exact type test chooses how to call Java. When this object is exactly
			// TransponderMemoryCommandBase's bound type, a normal virtual Java call is enough.
			if (GetType () == ThresholdType) {
				JValue[] __args = new JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Virtual call on the Java object; if Java dispatches it to an override registered
				// from managed code, it comes back in through n_TransponderReceived.
				JNIEnv.CallVoidMethod (Handle, id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z, __args);
			}
			else {
				// Reached when the receiver is a managed subclass, typically because its override
				// called base.TransponderReceived.
				JValue[] __args = new JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// CallNonvirtualVoidMethod runs the Java implementation declared on ThresholdClass
				// itself and skips virtual dispatch; a virtual call here would go back to the
				// subclass override and recurse without end.
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V"), __args);
			}
		}

		/// <summary>
		/// Method ID for the Java constructor that takes one string. It is used only when the exact
		/// bound type is being created, and a subclass goes through StartCreateInstance by type.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']/constructor[@name='TransponderMemoryCommandBase' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		protected TransponderMemoryCommandBase (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor runs with IntPtr.Zero, so a non-zero Handle here means a handle
			// was already set for this peer during base construction, and creating a second Java
			// object would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			// The string argument becomes a JNI local reference that the finally block releases on
			// every path, including the early return from the subclass branch and any exception.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (native_p0);
				// A managed subclass needs its own Java type created so that Java calls to
				// overridden methods reach managed code; creating the base Java class would bypass
				// those overrides.
				if (GetType () != typeof (TransponderMemoryCommandBase)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance allocates the object and FinishCreateInstance runs its
					// constructor with the same argument, so Handle must already be set by
					// SetHandle in between.
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", __args);
					return;
				}

				// Looked up only for the exact type; the subclass branch never needs this ID.
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				// Creates an instance of the Java class itself through its string constructor, and
				// SetHandle takes ownership of the new local reference and keeps it as this peer's
				// handle.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				// Deletes only the temporary Java string; the object's own handle, set through
				// SetHandle, is unaffected.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
