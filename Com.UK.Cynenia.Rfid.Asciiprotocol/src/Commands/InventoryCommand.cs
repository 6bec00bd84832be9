/*
 * Exposes a Java inventory command object to C# by forwarding every property, method and callback
 * across JNI to the Java class com/uk/cynenia/rfid/asciiprotocol/commands/InventoryCommand. Each
 * accessor resolves a JNI method ID on first use, caches it in a static field, and then invokes it
 * on Handle, the reference to the Java instance, converting strings, ints, booleans and
 * Java-backed enumeration objects on the way in and out. Construction either wraps an existing
 * Java reference or creates a new Java object, choosing the Java type by whether the managed type
 * is exactly this class or a subclass. The transponderReceived callback works in both directions:
 * Java reaches a managed override through a cached native delegate, and managed code calls Java,
 * using a non-virtual call when a subclass must reach the base implementation. The shared state is
 * the static class reference and method-ID caches, plus the per-instance handle held by the base
 * type.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/InventoryCommand", DoNotGenerateAcw=true)]
	public class InventoryCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate {
		/// <summary>
		/// Holds the JNI class reference after FindClass has resolved it. It stays IntPtr.Zero
		/// until class_ref is first read, and the method-ID lookups below go through that property.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class by its slash-separated JNI name. Passing java_class_handle by
		/// ref lets FindClass fill the cache on the first call and return the stored reference on
		/// later calls instead of searching again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/InventoryCommand", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the base type the Java class that marks the line between this wrapper and a
		/// managed subclass. TransponderReceived uses it as the target of its non-virtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass. When GetType() equals it, the object is
		/// exactly InventoryCommand. When it differs, the object is a managed subclass, and
		/// TransponderReceived switches to a non-virtual Java call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (InventoryCommand); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, as when GetObject needs a managed wrapper for a
		/// returned reference. transfer says whether the wrapper takes over the incoming reference
		/// or leaves it with the caller.
		/// </summary>
		protected InventoryCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI ID of the Java no-argument constructor. It is looked up on the first direct
		/// construction of InventoryCommand and shared by all later ones.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Creates a new Java object and binds it to this managed object. The base call passes
		/// IntPtr.Zero, so no handle exists until one of the SetHandle calls below runs.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public InventoryCommand ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means this managed object is being attached to a Java
			// instance that exists already, so the constructor stops here and creates no second
			// Java object.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the Java type found through
			// GetType() rather than from class_ref. Java-side calls to overridable methods such as
			// transponderReceived can then reach the managed override instead of only the Java
			// base method.
			if (GetType () != typeof (InventoryCommand)) {
				// StartCreateInstance allocates the object and returns a local reference.
				// TransferLocalRef lets SetHandle take that reference over, so Handle is already
				// valid when FinishCreateInstance runs the "()V" constructor on it.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// Runs the no-argument constructor on the object allocated above. It returns at
				// once so the base-class creation path below is not run a second time.
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor ID is looked up under the JNI name "<init>" with signature "()V"
			// only on the first direct construction. Later constructions reuse it.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Same two-step creation as the subclass path, but against class_ref and the cached
			// constructor ID, so the Java object is exactly an InventoryCommand.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			// Completes construction using the same class reference and constructor ID passed to
			// StartCreateInstance. Mixing IDs from different classes here would call the wrong
			// constructor.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Each property below keeps one static field per Java accessor, holding its JNI method ID.
		/// A field is IntPtr.Zero until its accessor is first used. The ID belongs to the class,
		/// not the object, so every instance shares it.
		/// </summary>
		static IntPtr id_getAccessPassword;
		/// <summary>
		/// The setter's ID is kept apart from the getter's because the two Java methods differ in
		/// name and signature, so reading AccessPassword never resolves the setter.
		/// </summary>
		static IntPtr id_setAccessPassword_Ljava_lang_String_;
		/// <summary>
		/// AccessPassword travels as a Java String. The getter converts the returned Java string
		/// into a managed string, and the setter copies the managed string into a temporary Java
		/// string for the call.
		/// </summary>
		public string AccessPassword {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getAccessPassword' and count(parameter)=0]"
			[Register ("getAccessPassword", "()Ljava/lang/String;", "GetGetAccessPasswordHandler")]
			get {
				// "()Ljava/lang/String;" is the JNI signature of a method with no arguments that
				// returns a String. It must match the Java method exactly, or the lookup fails.
				if (id_getAccessPassword == IntPtr.Zero)
					id_getAccessPassword = JNIEnv.GetMethodID (class_ref, "getAccessPassword", "()Ljava/lang/String;");
				// CallObjectMethod returns a local reference. GetString reads it into a managed
				// string and, with TransferLocalRef, releases that reference, so repeated reads do
				// not build up local references.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAccessPassword), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setAccessPassword' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAccessPassword", "(Ljava/lang/String;)V", "GetSetAccessPassword_Ljava_lang_String_Handler")]
			set {
				// "(Ljava/lang/String;)V" describes a method that takes one String and returns
				// void. The ID is resolved once and then reused by every later assignment.
				if (id_setAccessPassword_Ljava_lang_String_ == IntPtr.Zero)
					id_setAccessPassword_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAccessPassword", "(Ljava/lang/String;)V");
				// Copies the managed string into a new Java string. native_value is a local
				// reference owned by this setter until the delete below.
				IntPtr native_value = JNIEnv.NewString (value);
				// The Java reference is wrapped in a JValue because CallVoidMethod takes its
				// arguments as JNI values, not as managed objects.
				JNIEnv.CallVoidMethod (Handle, id_setAccessPassword_Ljava_lang_String_, new JValue (native_value));
				// Releases the temporary string at once instead of leaving it in the local
				// reference table until the current JNI frame ends. Many assignments on one thread
				// could otherwise fill that table.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// IncludeChecksum and the other TriState properties pass Java enumeration objects rather
		/// than integers, so each call moves an object reference across JNI.
		/// </summary>
		static IntPtr id_getIncludeChecksum;
		/// <summary>
		/// The setter ID's name spells out the TriState parameter type from the JNI signature,
		/// keeping it distinct from setters that take other types.
		/// </summary>
		static IntPtr id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// Follows the AccessPassword pattern with an object type. The JNI signatures name the Java
		/// class com/uk/cynenia/rfid/asciiprotocol/enumerations/TriState, which must match the Java
		/// accessor.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeChecksum {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getIncludeChecksum' and count(parameter)=0]"
			[Register ("getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeChecksumHandler")]
			get {
				// The getter's signature returns the TriState class. A mismatch in the class path
				// would make the lookup fail on first read, not at construction.
				if (id_getIncludeChecksum == IntPtr.Zero)
					id_getIncludeChecksum = JNIEnv.GetMethodID (class_ref, "getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// GetObject turns the returned local reference into a managed TriState and takes
				// ownership of it through TransferLocalRef. The result is a Java-backed class
				// instance, not a C# enum, so it cannot be switched on like one.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludeChecksum), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setIncludeChecksum' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				// Resolved on the first assignment. Later assignments from any instance reuse the
				// same static ID.
				if (id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// new JValue(value) passes the Java reference that value already holds. No
				// temporary object is created, so unlike the string setters there is nothing to
				// delete afterwards.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// Getter and setter IDs for IncludeDateTime. Both start at IntPtr.Zero and are filled
		/// independently.
		/// </summary>
		static IntPtr id_getIncludeDateTime;
		static IntPtr id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// Same TriState marshalling as IncludeChecksum, bound to the Java getIncludeDateTime and
		/// setIncludeDateTime methods.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeDateTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getIncludeDateTime' and count(parameter)=0]"
			[Register ("getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeDateTimeHandler")]
			get {
				// Lazy lookup. The first read from any instance pays for the JNI search, and later
				// reads go straight to the call.
				if (id_getIncludeDateTime == IntPtr.Zero)
					id_getIncludeDateTime = JNIEnv.GetMethodID (class_ref, "getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Reads the current value from the Java object on every access. Nothing is cached
				// on the managed side, so a change made by Java code shows up on the next read.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludeDateTime), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setIncludeDateTime' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				// The setter ID is resolved only when the property is first assigned, independent
				// of whether it has been read.
				if (id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Writes straight through to the Java object. The managed wrapper keeps no copy,
				// so the Java object is the only holder of the setting.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the IncludeIndex accessors. Each names exactly one Java method, so no two
		/// properties can share a field.
		/// </summary>
		static IntPtr id_getIncludeIndex;
		static IntPtr id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState property backed by the Java getIncludeIndex and setIncludeIndex methods.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeIndex {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getIncludeIndex' and count(parameter)=0]"
			[Register ("getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeIndexHandler")]
			get {
				if (id_getIncludeIndex == IntPtr.Zero)
					id_getIncludeIndex = JNIEnv.GetMethodID (class_ref, "getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Returns a fresh wrapper around the Java object's current TriState reference,
				// owned by the caller once TransferLocalRef hands it over.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludeIndex), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setIncludeIndex' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Forwards the TriState's Java reference. The Java side stores whatever object it
				// receives, so the managed value must be Java-backed.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the IncludePC accessors, cached the same way as the other TriState properties.
		/// </summary>
		static IntPtr id_getIncludePC;
		static IntPtr id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState property mapped to the Java getIncludePC and setIncludePC methods. The letter
		/// case in the JNI names must match Java exactly.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludePC {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getIncludePC' and count(parameter)=0]"
			[Register ("getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludePCHandler")]
			get {
				if (id_getIncludePC == IntPtr.Zero)
					id_getIncludePC = JNIEnv.GetMethodID (class_ref, "getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Converts the returned TriState reference into a managed wrapper and takes
				// ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludePC), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setIncludePC' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Passes the value's Java reference to setIncludePC. Nothing is retained in
				// managed fields.
				JNIEnv.CallVoidMethod (Handle, id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the IncludeTransponderRssi accessors.
		/// </summary>
		static IntPtr id_getIncludeTransponderRssi;
		static IntPtr id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState property mapped to the Java getIncludeTransponderRssi and
		/// setIncludeTransponderRssi methods.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeTransponderRssi {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getIncludeTransponderRssi' and count(parameter)=0]"
			[Register ("getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeTransponderRssiHandler")]
			get {
				if (id_getIncludeTransponderRssi == IntPtr.Zero)
					id_getIncludeTransponderRssi = JNIEnv.GetMethodID (class_ref, "getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Each read crosses JNI and wraps the returned reference, so code that reads this
				// repeatedly in a loop pays that cost each time.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludeTransponderRssi), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setIncludeTransponderRssi' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Assignment takes effect in the Java object immediately. There is no batching or
				// deferred write in this wrapper.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the InventoryOnly accessors.
		/// </summary>
		static IntPtr id_getInventoryOnly;
		static IntPtr id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState property mapped to the Java getInventoryOnly and setInventoryOnly methods.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState InventoryOnly {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getInventoryOnly' and count(parameter)=0]"
			[Register ("getInventoryOnly", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetInventoryOnlyHandler")]
			get {
				if (id_getInventoryOnly == IntPtr.Zero)
					id_getInventoryOnly = JNIEnv.GetMethodID (class_ref, "getInventoryOnly", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// The returned reference becomes a managed TriState through GetObject, the same as
				// the other TriState getters.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getInventoryOnly), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setInventoryOnly' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setInventoryOnly", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setInventoryOnly", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Forwards the value to setInventoryOnly on the Java instance held in Handle.
				JNIEnv.CallVoidMethod (Handle, id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the OutputPower accessors. Their signatures use the primitive JNI type I, not an
		/// object class.
		/// </summary>
		static IntPtr id_getOutputPower;
		static IntPtr id_setOutputPower_I;
		/// <summary>
		/// OutputPower is a plain Java int, so unlike the object-typed properties no reference is
		/// created or wrapped on either side.
		/// </summary>
		public int OutputPower {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getOutputPower' and count(parameter)=0]"
			[Register ("getOutputPower", "()I", "GetGetOutputPowerHandler")]
			get {
				if (id_getOutputPower == IntPtr.Zero)
					id_getOutputPower = JNIEnv.GetMethodID (class_ref, "getOutputPower", "()I");
				// CallIntMethod returns the Java int directly as a C# int. No local reference is
				// involved, so nothing needs releasing.
				return JNIEnv.CallIntMethod (Handle, id_getOutputPower);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setOutputPower' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setOutputPower", "(I)V", "GetSetOutputPower_IHandler")]
			set {
				if (id_setOutputPower_I == IntPtr.Zero)
					id_setOutputPower_I = JNIEnv.GetMethodID (class_ref, "setOutputPower", "(I)V");
				// The int goes through JValue unchanged. This wrapper does not check the range;
				// whatever the Java setter does with the value is what applies.
				JNIEnv.CallVoidMethod (Handle, id_setOutputPower_I, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the QAlgorithm accessors, whose signatures name the Java QAlgorithm enumeration
		/// class.
		/// </summary>
		static IntPtr id_getQAlgorithm;
		static IntPtr id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_;
		/// <summary>
		/// The property and its type share the name QAlgorithm, so the type is written fully
		/// qualified to keep the two apart.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm QAlgorithm {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getQAlgorithm' and count(parameter)=0]"
			[Register ("getQAlgorithm", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;", "GetGetQAlgorithmHandler")]
			get {
				if (id_getQAlgorithm == IntPtr.Zero)
					id_getQAlgorithm = JNIEnv.GetMethodID (class_ref, "getQAlgorithm", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				// Wraps the returned QAlgorithm reference in a managed object and takes ownership
				// of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> (JNIEnv.CallObjectMethod  (Handle, id_getQAlgorithm), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setQAlgorithm' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.QAlgorithm']]"
			[Register ("setQAlgorithm", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;)V", "GetSetQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_Handler")]
			set {
				if (id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ == IntPtr.Zero)
					id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ = JNIEnv.GetMethodID (class_ref, "setQAlgorithm", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;)V");
				// Passes the QAlgorithm value's Java reference to setQAlgorithm.
				JNIEnv.CallVoidMethod (Handle, id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the QValue accessors, both using the primitive int signature.
		/// </summary>
		static IntPtr id_getQValue;
		static IntPtr id_setQValue_I;
		/// <summary>
		/// QValue is a Java int passed by value in both directions. No object wrapping is involved.
		/// </summary>
		public int QValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getQValue' and count(parameter)=0]"
			[Register ("getQValue", "()I", "GetGetQValueHandler")]
			get {
				if (id_getQValue == IntPtr.Zero)
					id_getQValue = JNIEnv.GetMethodID (class_ref, "getQValue", "()I");
				// Returns the Java int as read at call time.
				return JNIEnv.CallIntMethod (Handle, id_getQValue);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setQValue' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setQValue", "(I)V", "GetSetQValue_IHandler")]
			set {
				if (id_setQValue_I == IntPtr.Zero)
					id_setQValue_I = JNIEnv.GetMethodID (class_ref, "setQValue", "(I)V");
				// The value is forwarded without a range check in this wrapper. Validation, if
				// any, happens in the Java setter.
				JNIEnv.CallVoidMethod (Handle, id_setQValue_I, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the QuerySelect accessors, whose signatures name the Java QuerySelect
		/// enumeration class.
		/// </summary>
		static IntPtr id_getQuerySelect;
		static IntPtr id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_;
		/// <summary>
		/// Object-typed property. Values are Java-backed QuerySelect instances, not C# enum
		/// members.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect QuerySelect {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getQuerySelect' and count(parameter)=0]"
			[Register ("getQuerySelect", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;", "GetGetQuerySelectHandler")]
			get {
				if (id_getQuerySelect == IntPtr.Zero)
					id_getQuerySelect = JNIEnv.GetMethodID (class_ref, "getQuerySelect", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				// GetObject wraps the returned QuerySelect reference and takes ownership of it
				// through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (JNIEnv.CallObjectMethod  (Handle, id_getQuerySelect), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setQuerySelect' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.QuerySelect']]"
			[Register ("setQuerySelect", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;)V", "GetSetQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_Handler")]
			set {
				if (id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ == IntPtr.Zero)
					id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ = JNIEnv.GetMethodID (class_ref, "setQuerySelect", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;)V");
				// Hands the QuerySelect's Java reference to setQuerySelect.
				JNIEnv.CallVoidMethod (Handle, id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the QuerySession accessors.
		/// </summary>
		static IntPtr id_getQuerySession;
		static IntPtr id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_;
		/// <summary>
		/// Object-typed property backed by the Java getQuerySession and setQuerySession methods.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession QuerySession {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getQuerySession' and count(parameter)=0]"
			[Register ("getQuerySession", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;", "GetGetQuerySessionHandler")]
			get {
				if (id_getQuerySession == IntPtr.Zero)
					id_getQuerySession = JNIEnv.GetMethodID (class_ref, "getQuerySession", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				// Wraps the returned QuerySession reference. The Java object remains the source of
				// truth for the setting.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (JNIEnv.CallObjectMethod  (Handle, id_getQuerySession), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setQuerySession' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.QuerySession']]"
			[Register ("setQuerySession", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;)V", "GetSetQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_Handler")]
			set {
				if (id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ == IntPtr.Zero)
					id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ = JNIEnv.GetMethodID (class_ref, "setQuerySession", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;)V");
				// Passes the QuerySession value's Java reference through unchanged.
				JNIEnv.CallVoidMethod (Handle, id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the QueryTarget accessors.
		/// </summary>
		static IntPtr id_getQueryTarget;
		static IntPtr id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_;
		/// <summary>
		/// Object-typed property mapped to the Java getQueryTarget and setQueryTarget methods.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget QueryTarget {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getQueryTarget' and count(parameter)=0]"
			[Register ("getQueryTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;", "GetGetQueryTargetHandler")]
			get {
				if (id_getQueryTarget == IntPtr.Zero)
					id_getQueryTarget = JNIEnv.GetMethodID (class_ref, "getQueryTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
				// Wraps the returned QueryTarget reference in a managed object owned by the
				// caller.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> (JNIEnv.CallObjectMethod  (Handle, id_getQueryTarget), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setQueryTarget' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.QueryTarget']]"
			[Register ("setQueryTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;)V", "GetSetQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_Handler")]
			set {
				if (id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ == IntPtr.Zero)
					id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ = JNIEnv.GetMethodID (class_ref, "setQueryTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;)V");
				// Forwards the QueryTarget reference to the Java setter.
				JNIEnv.CallVoidMethod (Handle, id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the ReadParameters accessors. ImplementsReadParameters further down has its own
		/// separate ID field.
		/// </summary>
		static IntPtr id_getReadParameters;
		static IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState property paired with the boolean method ImplementsReadParameters. The property
		/// reads or sets the value, while that method asks the Java object a separate yes-or-no
		/// question.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ReadParameters {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getReadParameters' and count(parameter)=0]"
			[Register ("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler")]
			get {
				if (id_getReadParameters == IntPtr.Zero)
					id_getReadParameters = JNIEnv.GetMethodID (class_ref, "getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the returned TriState reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getReadParameters), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setReadParameters' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Writes the TriState to the Java object. Reading it back goes through Java again,
				// not a managed copy.
				JNIEnv.CallVoidMethod (Handle, id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the ResetParameters accessors, separate from ImplementsResetParameters.
		/// </summary>
		static IntPtr id_getResetParameters;
		static IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState property paired with the boolean method ImplementsResetParameters.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ResetParameters {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getResetParameters' and count(parameter)=0]"
			[Register ("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler")]
			get {
				if (id_getResetParameters == IntPtr.Zero)
					id_getResetParameters = JNIEnv.GetMethodID (class_ref, "getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the returned TriState reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getResetParameters), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setResetParameters' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Forwards the TriState reference to setResetParameters.
				JNIEnv.CallVoidMethod (Handle, id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the SelectAction accessors, whose signatures name the Java SelectAction
		/// enumeration class.
		/// </summary>
		static IntPtr id_getSelectAction;
		static IntPtr id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_;
		/// <summary>
		/// First of the Select* properties. SelectAction, SelectBank, SelectData, SelectLength,
		/// SelectOffset and SelectTarget are each stored independently on the Java object, and this
		/// wrapper does not check them against one another.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction SelectAction {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getSelectAction' and count(parameter)=0]"
			[Register ("getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;", "GetGetSelectActionHandler")]
			get {
				if (id_getSelectAction == IntPtr.Zero)
					id_getSelectAction = JNIEnv.GetMethodID (class_ref, "getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
				// Wraps the returned SelectAction reference in a managed object.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (JNIEnv.CallObjectMethod  (Handle, id_getSelectAction), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setSelectAction' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.SelectAction']]"
			[Register ("setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V", "GetSetSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_Handler")]
			set {
				if (id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ == IntPtr.Zero)
					id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ = JNIEnv.GetMethodID (class_ref, "setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V");
				// Passes the SelectAction's Java reference to the Java setter.
				JNIEnv.CallVoidMethod (Handle, id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the SelectBank accessors. Their signatures use the Java class Databank, not a
		/// type named SelectBank.
		/// </summary>
		static IntPtr id_getSelectBank;
		static IntPtr id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
		/// <summary>
		/// The property is named SelectBank but its type is Databank, matching the Java signature
		/// string.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank SelectBank {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getSelectBank' and count(parameter)=0]"
			[Register ("getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;", "GetGetSelectBankHandler")]
			get {
				if (id_getSelectBank == IntPtr.Zero)
					id_getSelectBank = JNIEnv.GetMethodID (class_ref, "getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				// Wraps the returned Databank reference and takes ownership of the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (JNIEnv.CallObjectMethod  (Handle, id_getSelectBank), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setSelectBank' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.Databank']]"
			[Register ("setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V", "GetSetSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_Handler")]
			set {
				if (id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ == IntPtr.Zero)
					id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ = JNIEnv.GetMethodID (class_ref, "setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V");
				// Forwards the Databank reference to setSelectBank.
				JNIEnv.CallVoidMethod (Handle, id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the SelectData accessors, which use the String signatures like AccessPassword.
		/// </summary>
		static IntPtr id_getSelectData;
		static IntPtr id_setSelectData_Ljava_lang_String_;
		/// <summary>
		/// String property. It carries the same temporary-reference handling as AccessPassword.
		/// </summary>
		public string SelectData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getSelectData' and count(parameter)=0]"
			[Register ("getSelectData", "()Ljava/lang/String;", "GetGetSelectDataHandler")]
			get {
				if (id_getSelectData == IntPtr.Zero)
					id_getSelectData = JNIEnv.GetMethodID (class_ref, "getSelectData", "()Ljava/lang/String;");
				// Converts the returned Java string and releases its local reference in the same
				// step.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSelectData), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setSelectData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setSelectData", "(Ljava/lang/String;)V", "GetSetSelectData_Ljava_lang_String_Handler")]
			set {
				if (id_setSelectData_Ljava_lang_String_ == IntPtr.Zero)
					id_setSelectData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSelectData", "(Ljava/lang/String;)V");
				// Copies the managed string into a new Java string for this one call.
				IntPtr native_value = JNIEnv.NewString (value);
				// The Java setter receives the temporary string. Java keeps its own reference if
				// it stores the value, so deleting ours afterwards is allowed.
				JNIEnv.CallVoidMethod (Handle, id_setSelectData_Ljava_lang_String_, new JValue (native_value));
				// Frees the temporary local reference so repeated assignments do not fill the JNI
				// local reference table.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// IDs for the SelectLength accessors, using the primitive int signatures.
		/// </summary>
		static IntPtr id_getSelectLength;
		static IntPtr id_setSelectLength_I;
		/// <summary>
		/// Int property. The value is neither converted nor range-checked on the managed side.
		/// </summary>
		public int SelectLength {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getSelectLength' and count(parameter)=0]"
			[Register ("getSelectLength", "()I", "GetGetSelectLengthHandler")]
			get {
				if (id_getSelectLength == IntPtr.Zero)
					id_getSelectLength = JNIEnv.GetMethodID (class_ref, "getSelectLength", "()I");
				// Returns the Java int directly. No reference is created.
				return JNIEnv.CallIntMethod (Handle, id_getSelectLength);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setSelectLength' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSelectLength", "(I)V", "GetSetSelectLength_IHandler")]
			set {
				if (id_setSelectLength_I == IntPtr.Zero)
					id_setSelectLength_I = JNIEnv.GetMethodID (class_ref, "setSelectLength", "(I)V");
				// Forwards the int unchanged to setSelectLength.
				JNIEnv.CallVoidMethod (Handle, id_setSelectLength_I, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the SelectOffset accessors, using the primitive int signatures.
		/// </summary>
		static IntPtr id_getSelectOffset;
		static IntPtr id_setSelectOffset_I;
		/// <summary>
		/// Int property handled like SelectLength. Any relation between offset, length and
		/// SelectData is left to the Java side.
		/// </summary>
		public int SelectOffset {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getSelectOffset' and count(parameter)=0]"
			[Register ("getSelectOffset", "()I", "GetGetSelectOffsetHandler")]
			get {
				if (id_getSelectOffset == IntPtr.Zero)
					id_getSelectOffset = JNIEnv.GetMethodID (class_ref, "getSelectOffset", "()I");
				// Returns the Java int directly.
				return JNIEnv.CallIntMethod (Handle, id_getSelectOffset);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setSelectOffset' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSelectOffset", "(I)V", "GetSetSelectOffset_IHandler")]
			set {
				if (id_setSelectOffset_I == IntPtr.Zero)
					id_setSelectOffset_I = JNIEnv.GetMethodID (class_ref, "setSelectOffset", "(I)V");
				// Forwards the int unchanged to setSelectOffset.
				JNIEnv.CallVoidMethod (Handle, id_setSelectOffset_I, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the SelectTarget accessors, whose signatures name the Java SelectTarget
		/// enumeration class.
		/// </summary>
		static IntPtr id_getSelectTarget;
		static IntPtr id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_;
		/// <summary>
		/// Object-typed property mapped to the Java getSelectTarget and setSelectTarget methods.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget SelectTarget {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getSelectTarget' and count(parameter)=0]"
			[Register ("getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;", "GetGetSelectTargetHandler")]
			get {
				if (id_getSelectTarget == IntPtr.Zero)
					id_getSelectTarget = JNIEnv.GetMethodID (class_ref, "getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				// Wraps the returned SelectTarget reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (JNIEnv.CallObjectMethod  (Handle, id_getSelectTarget), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setSelectTarget' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.SelectTarget']]"
			[Register ("setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V", "GetSetSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_Handler")]
			set {
				if (id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ == IntPtr.Zero)
					id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ = JNIEnv.GetMethodID (class_ref, "setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V");
				// Passes the SelectTarget's Java reference to the Java setter.
				JNIEnv.CallVoidMethod (Handle, id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the TakeNoAction accessors, separate from the ID used by ImplementsTakeNoAction.
		/// </summary>
		static IntPtr id_getTakeNoAction;
		static IntPtr id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState property paired with the boolean method ImplementsTakeNoAction further down.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState TakeNoAction {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getTakeNoAction' and count(parameter)=0]"
			[Register ("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler")]
			get {
				if (id_getTakeNoAction == IntPtr.Zero)
					id_getTakeNoAction = JNIEnv.GetMethodID (class_ref, "getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the returned TriState reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getTakeNoAction), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setTakeNoAction' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Forwards the TriState reference to setTakeNoAction.
				JNIEnv.CallVoidMethod (Handle, id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the TransponderReceivedDelegate accessors. Their signatures name the Java
		/// interface ITransponderReceivedDelegate.
		/// </summary>
		static IntPtr id_getTransponderReceivedDelegate;
		static IntPtr id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_;
		/// <summary>
		/// Holds the object that Java stores as the receiver of transponder data. Its type is the
		/// same interface this class implements, so an InventoryCommand can itself be assigned
		/// here.
		/// </summary>
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate TransponderReceivedDelegate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getTransponderReceivedDelegate' and count(parameter)=0]"
			[Register ("getTransponderReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;", "GetGetTransponderReceivedDelegateHandler")]
			get {
				if (id_getTransponderReceivedDelegate == IntPtr.Zero)
					id_getTransponderReceivedDelegate = JNIEnv.GetMethodID (class_ref, "getTransponderReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;");
				// GetObject for an interface type returns the existing managed object if one is
				// already bound to the returned reference. Otherwise it returns a wrapper that
				// forwards interface calls to Java.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate> (JNIEnv.CallObjectMethod  (Handle, id_getTransponderReceivedDelegate), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setTransponderReceivedDelegate' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.responders.ITransponderReceivedDelegate']]"
			[Register ("setTransponderReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;)V", "GetSetTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_Handler")]
			set {
				// Resolved on first assignment, like the other setters.
				if (id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_ == IntPtr.Zero)
					id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_ = JNIEnv.GetMethodID (class_ref, "setTransponderReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;)V");
				// Java receives the delegate's Java reference and keeps its own copy of it, so the
				// managed value must be a Java-backed object with a valid Handle.
				JNIEnv.CallVoidMethod (Handle, id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the UseAlert accessors.
		/// </summary>
		static IntPtr id_getUseAlert;
		static IntPtr id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState property mapped to the Java getUseAlert and setUseAlert methods.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState UseAlert {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getUseAlert' and count(parameter)=0]"
			[Register ("getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetUseAlertHandler")]
			get {
				if (id_getUseAlert == IntPtr.Zero)
					id_getUseAlert = JNIEnv.GetMethodID (class_ref, "getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the returned TriState reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getUseAlert), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setUseAlert' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Forwards the TriState reference to setUseAlert.
				JNIEnv.CallVoidMethod (Handle, id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the UseTagFocus accessors.
		/// </summary>
		static IntPtr id_getUseTagFocus;
		static IntPtr id_setUseTagFocus_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState property mapped to the Java getUseTagFocus and setUseTagFocus methods.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState UseTagFocus {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getUseTagFocus' and count(parameter)=0]"
			[Register ("getUseTagFocus", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetUseTagFocusHandler")]
			get {
				if (id_getUseTagFocus == IntPtr.Zero)
					id_getUseTagFocus = JNIEnv.GetMethodID (class_ref, "getUseTagFocus", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the returned TriState reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getUseTagFocus), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setUseTagFocus' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setUseTagFocus", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetUseTagFocus_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setUseTagFocus_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setUseTagFocus_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setUseTagFocus", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Forwards the TriState reference to setUseTagFocus.
				JNIEnv.CallVoidMethod (Handle, id_setUseTagFocus_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// IDs for the UsefastId accessors. The lowercase "fast" matches the Java method names and
		/// must stay as written for the lookups to succeed.
		/// </summary>
		static IntPtr id_getUsefastId;
		static IntPtr id_setUsefastId_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState property mapped to the Java getUsefastId and setUsefastId methods.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState UsefastId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='getUsefastId' and count(parameter)=0]"
			[Register ("getUsefastId", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetUsefastIdHandler")]
			get {
				if (id_getUsefastId == IntPtr.Zero)
					id_getUsefastId = JNIEnv.GetMethodID (class_ref, "getUsefastId", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Wraps the returned TriState reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getUsefastId), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='setUsefastId' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setUsefastId", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetUsefastId_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setUsefastId_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setUsefastId_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setUsefastId", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Forwards the TriState reference to setUsefastId.
				JNIEnv.CallVoidMethod (Handle, id_setUsefastId_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// Cached ID of the Java method implementsReadParameters, whose signature "()Z" means no
		/// arguments and a boolean result.
		/// </summary>
		static IntPtr id_implementsReadParameters;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='implementsReadParameters' and count(parameter)=0]"
		[Register ("implementsReadParameters", "()Z", "")]
		public bool ImplementsReadParameters ()
		{
			// Resolved on the first call. Later calls reuse the static ID.
			if (id_implementsReadParameters == IntPtr.Zero)
				id_implementsReadParameters = JNIEnv.GetMethodID (class_ref, "implementsReadParameters", "()Z");
			// The JNI boolean comes back as a C# bool. The answer is asked of the Java object on
			// every call, not stored here.
			return JNIEnv.CallBooleanMethod (Handle, id_implementsReadParameters);
		}

		/// <summary>
		/// Cached ID of the Java method implementsResetParameters, returning a boolean.
		/// </summary>
		static IntPtr id_implementsResetParameters;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='implementsResetParameters' and count(parameter)=0]"
		[Register ("implementsResetParameters", "()Z", "")]
		public bool ImplementsResetParameters ()
		{
			// Resolved on the first call, then reused.
			if (id_implementsResetParameters == IntPtr.Zero)
				id_implementsResetParameters = JNIEnv.GetMethodID (class_ref, "implementsResetParameters", "()Z");
			// Returns the Java object's answer as a bool, freshly queried each call.
			return JNIEnv.CallBooleanMethod (Handle, id_implementsResetParameters);
		}

		/// <summary>
		/// Cached ID of the Java method implementsTakeNoAction, returning a boolean.
		/// </summary>
		static IntPtr id_implementsTakeNoAction;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='implementsTakeNoAction' and count(parameter)=0]"
		[Register ("implementsTakeNoAction", "()Z", "")]
		public bool ImplementsTakeNoAction ()
		{
			// Resolved on the first call, then reused.
			if (id_implementsTakeNoAction == IntPtr.Zero)
				id_implementsTakeNoAction = JNIEnv.GetMethodID (class_ref, "implementsTakeNoAction", "()Z");
			// Returns the Java object's answer as a bool, freshly queried each call.
			return JNIEnv.CallBooleanMethod (Handle, id_implementsTakeNoAction);
		}

		/// <summary>
		/// Cached ID of the static Java factory synchronousCommand.
		/// </summary>
		static IntPtr id_synchronousCommand;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='synchronousCommand' and count(parameter)=0]"
		[Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/InventoryCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.InventoryCommand SynchronousCommand ()
		{
			// A static Java method needs a static method ID, so GetStaticMethodID is used.
			// GetMethodID would not resolve it.
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/InventoryCommand;");
			// The call goes to class_ref rather than an instance Handle, so it works without any
			// InventoryCommand. The returned local reference is wrapped as an InventoryCommand,
			// and TransferLocalRef hands its ownership to the wrapper.
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.InventoryCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Holds the delegate Java uses to reach n_TransponderReceived. Keeping it in a static
		/// field keeps it alive for as long as Java may call it, and it is created only once.
		/// </summary>
		static Delegate cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on TransponderReceived names this method in its third argument.
		/// The runtime calls it when wiring Java's transponderReceived to managed code for a
		/// subclass, and it receives the cached delegate.
		/// </summary>
		static Delegate GetTransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_ZHandler ()
		{
			if (cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z == null)
				cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_TransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z);
			return cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
		}

		/// <summary>
		/// Entry point Java calls when transponderReceived runs on an object whose managed type
		/// overrides it. It turns raw references back into managed objects before dispatching.
		/// </summary>
		static void n_TransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			// DoNotTransfer because the this reference belongs to the JNI call. The wrapper must
			// not take it over or release it.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.InventoryCommand __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.InventoryCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The TransponderData argument is also borrowed from the JNI call, so it is wrapped
			// without taking ownership.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a subclass override of TransponderReceived runs. If that override
			// calls base, the method below sends the call on to Java's own implementation.
			__this.TransponderReceived (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the virtual Java call to transponderReceived. It is used only when the
		/// object is exactly InventoryCommand.
		/// </summary>
		static IntPtr id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='InventoryCommand']/method[@name='transponderReceived' and count(parameter)=2 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.responders.TransponderData'] and parameter[2][@type='boolean']]"
		[Register ("transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V", "GetTransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_ZHandler")]
		public virtual unsafe void TransponderReceived (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData p0, bool p1)
		{
			// Resolved on first use from class_ref, then shared across instances.
			if (id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z == IntPtr.Zero)
				id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z = JNIEnv.GetMethodID (class_ref, "transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V");
			// For an exact InventoryCommand, a normal virtual call reaches Java's implementation.
			// For a subclass, a virtual call would reach the subclass's Java type and come back
			// into the managed override, looping forever, so the else branch calls
			// ThresholdClass's method non-virtually. That branch looks up its method ID on every
			// call rather than caching it.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V"), new JValue (p0), new JValue (p1));
		}
	}
}
