/*
 * Wraps a Java lock command object so C# code can configure and use it through JNI. Each
 * non-virtual accessor and method resolves its Java method ID on first use and stores it in a
 * static field shared by all instances. It then invokes that ID on the Java object referenced by
 * Handle, or on the class for the one static method, converting strings, ints, booleans and
 * Java-backed objects in both directions. The constructor creates the Java object and sets Handle,
 * so no instance member works before construction has finished. LockPayload and
 * TransponderReceived are virtual and can also be reached from Java through static n_ callbacks,
 * whose delegates the Get...Handler methods named in the Register attributes build once and cache;
 * for a C# subclass these two members call the Java implementation nonvirtually, so an override
 * that calls the base member does not come back into itself.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands {
	/// <summary>
	/// The Register attribute ties this type to the named Java class for the runtime's type
	/// mapping. DoNotGenerateAcw=true tells the build not to create a Java callable wrapper for it,
	/// because the named Java class is used directly.
	/// </summary>
	[global::Android.Runtime.Register("com/uk/cynenia/rfid/asciiprotocol/commands/LockCommand", DoNotGenerateAcw=true)]
	public class LockCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate, global::Android.Runtime.IJavaObject, global::System.IDisposable {

		/// <summary>
		/// Holds the JNI class reference once FindClass has resolved it. The new modifier hides the
		/// base class field of the same name, so this type keeps its own cache instead of reusing
		/// the base class's.
		/// </summary>
		internal static	new IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on first access by passing java_class_handle by ref, and returns
		/// the cached handle on later calls. Every method ID lookup below goes through this, so
		/// whichever member is used first pays for the class lookup.
		/// </summary>
		internal static	IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/LockCommand", ref java_class_handle);
			}
		}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is looked up only on the path that
		/// creates a plain LockCommand and is kept for later constructions.
		/// </summary>
		static IntPtr id_ctor;

		/// <summary>
		/// ThresholdClass and ThresholdType mark where Java behaviour ends and C# overrides may
		/// begin. The virtual members compare GetType() with ThresholdType to decide whether a
		/// normal virtual JNI call is enough or a nonvirtual call on ThresholdClass is needed.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LockCommand); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists instead of creating one.
		/// The transfer argument says whether this wrapper takes over the JNI reference passed in
		/// (TransferLocalRef, for example) or leaves it with the caller (DoNotTransfer).
		/// </summary>
		protected	LockCommand (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object and binds this wrapper to it. Passing IntPtr.Zero with
		/// DoNotTransfer to the base leaves Handle unset, so the body below decides how the Java
		/// side is created.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public 	unsafe	LockCommand ()
			:base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means a Java object is already bound to this instance, as
			// when the Java side constructed it first. Creating another would leave this wrapper
			// attached to a second, unrelated Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A C# subclass has its own Java type, so the instance is created from GetType()
				// rather than from class_ref. The Java object is then of the subclass's type, and
				// Java calls to overridable methods can reach the C# overrides.
				if (GetType () != typeof (LockCommand)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Creation is split into a start step and a finish step so that Handle is set
					// before the Java constructor runs; any callback that constructor triggers can
					// then find this wrapper. The early return skips the plain LockCommand path.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact LockCommand case: the constructor ID is resolved once and reused, and the
				// object is created from the class itself.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the local reference from creation to SetHandle, which
				// then owns it, so nothing here deletes it.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// The Java constructor body runs here, after SetHandle, in the same order as the
				// subclass path.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached IDs for the Java getter and setter. Both stay IntPtr.Zero until the accessor that
		/// needs them is first used.
		/// </summary>
		static IntPtr id_getAccessPassword;
		static IntPtr id_setAccessPassword_Ljava_lang_String_;
		/// <summary>
		/// AccessPassword moves strings across JNI: the getter converts the Java string it
		/// receives, and the setter creates a temporary Java string for the call.
		/// </summary>
		public 	unsafe	string AccessPassword {
			[global::Android.Runtime.Register ("getAccessPassword", "()Ljava/lang/String;", "GetGetAccessPasswordHandler")]
			get {
				if (id_getAccessPassword == IntPtr.Zero)
					id_getAccessPassword = JNIEnv.GetMethodID (class_ref, "getAccessPassword", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString release the local reference to the returned Java
				// string after copying it into a C# string. A Java null comes back as null.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAccessPassword), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setAccessPassword", "(Ljava/lang/String;)V", "GetSetAccessPassword_Ljava_lang_String_Handler")]
			set {
				if (id_setAccessPassword_Ljava_lang_String_ == IntPtr.Zero)
					id_setAccessPassword_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAccessPassword", "(Ljava/lang/String;)V");
				// NewString creates a JNI local reference that this code owns; it is released
				// straight after the call below.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallVoidMethod (Handle, id_setAccessPassword_Ljava_lang_String_, new JValue (native_value));
				// Deleting the local reference keeps repeated setter calls from piling up entries
				// in the thread's limited local reference table. This matters when the setter runs
				// on a long-lived thread that has no Java frame to unwind.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr id_getIncludeChecksum;
		static IntPtr id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		/// <summary>
		/// TriState values are Java objects, not C# enums, so both directions pass object
		/// references rather than numbers.
		/// </summary>
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeChecksum {
			[global::Android.Runtime.Register ("getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeChecksumHandler")]
			get {
				if (id_getIncludeChecksum == IntPtr.Zero)
					id_getIncludeChecksum = JNIEnv.GetMethodID (class_ref, "getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// GetObject maps the returned Java reference to a C# wrapper of the requested
				// type, reusing an existing wrapper for the same Java object when one is
				// registered. With TransferLocalRef it also takes care of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludeChecksum), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// JValue(value) passes the Java handle held by the wrapper. No temporary reference
				// is created, so unlike the string setters there is nothing to delete afterwards.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static IntPtr id_getIncludeDateTime;
		static IntPtr id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeDateTime {
			[global::Android.Runtime.Register ("getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeDateTimeHandler")]
			get {
				// The ID is looked up by name and signature. If the Java class has no method with
				// exactly this signature, the failure shows up on this first access, not when the
				// type is loaded.
				if (id_getIncludeDateTime == IntPtr.Zero)
					id_getIncludeDateTime = JNIEnv.GetMethodID (class_ref, "getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludeDateTime), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// Like every instance accessor, this needs Handle to refer to the Java object set
				// by a constructor, so it must not be used after the wrapper has been disposed.
				JNIEnv.CallVoidMethod (Handle, id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static IntPtr id_getIncludeIndex;
		static IntPtr id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeIndex {
			[global::Android.Runtime.Register ("getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeIndexHandler")]
			get {
				// Two threads that reach this first-use check together may both look up the ID.
				// Both store the same value, so the cached field ends up the same either way.
				if (id_getIncludeIndex == IntPtr.Zero)
					id_getIncludeIndex = JNIEnv.GetMethodID (class_ref, "getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludeIndex), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JNIEnv.CallVoidMethod (Handle, id_setIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static IntPtr id_getIncludePC;
		static IntPtr id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludePC {
			[global::Android.Runtime.Register ("getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludePCHandler")]
			get {
				if (id_getIncludePC == IntPtr.Zero)
					id_getIncludePC = JNIEnv.GetMethodID (class_ref, "getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludePC), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JNIEnv.CallVoidMethod (Handle, id_setIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static IntPtr id_getIncludeTransponderRssi;
		static IntPtr id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeTransponderRssi {
			[global::Android.Runtime.Register ("getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeTransponderRssiHandler")]
			get {
				if (id_getIncludeTransponderRssi == IntPtr.Zero)
					id_getIncludeTransponderRssi = JNIEnv.GetMethodID (class_ref, "getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludeTransponderRssi), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JNIEnv.CallVoidMethod (Handle, id_setIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static IntPtr id_getInventoryOnly;
		static IntPtr id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState InventoryOnly {
			[global::Android.Runtime.Register ("getInventoryOnly", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetInventoryOnlyHandler")]
			get {
				if (id_getInventoryOnly == IntPtr.Zero)
					id_getInventoryOnly = JNIEnv.GetMethodID (class_ref, "getInventoryOnly", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getInventoryOnly), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setInventoryOnly", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setInventoryOnly", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JNIEnv.CallVoidMethod (Handle, id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}


#pragma warning disable 0169
		static Delegate cb_getLockPayload;
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the virtual-call branch of the getter only. The nonvirtual branch resolves
		/// its own ID from ThresholdClass.
		/// </summary>
		static IntPtr id_getLockPayload;

		/// <summary>
		/// Cached delegate and ID for setLockPayload, used the same way as the getter pair above.
		/// </summary>
		static Delegate cb_setLockPayload_Ljava_lang_String_;
		static IntPtr id_setLockPayload_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute, so the runtime finds it by that name when it
		/// needs the native callback. It wraps n_GetLockPayload once with JNINativeWrapper and
		/// hands out that same delegate on every later call.
		/// </summary>
		static Delegate GetGetLockPayloadHandler ()
		{
			if (cb_getLockPayload == null)
				cb_getLockPayload = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLockPayload);
			return cb_getLockPayload;
		}

		/// <summary>
		/// Entry point when Java calls getLockPayload on an object whose C# type overrides
		/// LockPayload. It finds the C# wrapper for the Java this and returns the property value as
		/// a new Java string.
		/// </summary>
		static IntPtr n_GetLockPayload (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the calling Java frame, so the wrapper
			// must not delete it.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.LockCommand __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.LockCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The new local reference becomes the native method's return value, and JNI frees it
			// when control returns to Java.
			return JNIEnv.NewString (__this.LockPayload);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter counterpart of GetGetLockPayloadHandler. It caches the delegate for
		/// n_SetLockPayload_Ljava_lang_String_ in the same way.
		/// </summary>
		static Delegate GetSetLockPayload_Ljava_lang_String_Handler ()
		{
			if (cb_setLockPayload_Ljava_lang_String_ == null)
				cb_setLockPayload_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLockPayload_Ljava_lang_String_);
			return cb_setLockPayload_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-C# entry for setLockPayload. It converts the Java string argument and assigns it
		/// through the virtual property, so a C# override of the setter runs.
		/// </summary>
		static void n_SetLockPayload_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.LockCommand __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.LockCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string reference is the Java caller's argument, so GetString copies it without
			// deleting it.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.LockPayload = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual so that a C# subclass can replace it. Java code calling getLockPayload or
		/// setLockPayload on such an object then reaches the override through the n_ methods above.
		/// </summary>
		public virtual unsafe string LockPayload {
			[global::Android.Runtime.Register ("getLockPayload", "()Ljava/lang/String;", "GetGetLockPayloadHandler")]
			get {
				if (id_getLockPayload == IntPtr.Zero)
					id_getLockPayload = JNIEnv.GetMethodID (class_ref, "getLockPayload", "()Ljava/lang/String;");
				// For an exact LockCommand a normal virtual JNI call is enough. For a subclass the
				// Java implementation on ThresholdClass is called nonvirtually, because a virtual
				// call would be sent by Java back into the C# override through n_GetLockPayload,
				// and an override that reads base.LockPayload would recurse without end. This
				// branch resolves its method ID on every call.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getLockPayload), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLockPayload", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("setLockPayload", "(Ljava/lang/String;)V", "GetSetLockPayload_Ljava_lang_String_Handler")]
			set {
				if (id_setLockPayload_Ljava_lang_String_ == IntPtr.Zero)
					id_setLockPayload_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLockPayload", "(Ljava/lang/String;)V");
				// The temporary Java string is created before the branch, so both call paths use
				// the same reference and it is deleted once below.
				IntPtr native_value = JNIEnv.NewString (value);
				// Same virtual-versus-nonvirtual choice as the getter, for the same reason:
				// base.LockPayload = value inside an override must not re-enter that override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setLockPayload_Ljava_lang_String_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLockPayload", "(Ljava/lang/String;)V"), new JValue (native_value));
				// Released after whichever branch ran.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr id_getOutputPower;
		static IntPtr id_setOutputPower_I;
		/// <summary>
		/// The int passes straight through CallIntMethod and JValue(int), with no reference to
		/// convert or release. No range is checked on this side, so any limit on the value is up to
		/// the Java method.
		/// </summary>
		public 	unsafe	int OutputPower {
			[global::Android.Runtime.Register ("getOutputPower", "()I", "GetGetOutputPowerHandler")]
			get {
				if (id_getOutputPower == IntPtr.Zero)
					id_getOutputPower = JNIEnv.GetMethodID (class_ref, "getOutputPower", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getOutputPower);
			}
			[global::Android.Runtime.Register ("setOutputPower", "(I)V", "GetSetOutputPower_IHandler")]
			set {
				if (id_setOutputPower_I == IntPtr.Zero)
					id_setOutputPower_I = JNIEnv.GetMethodID (class_ref, "setOutputPower", "(I)V");
				JNIEnv.CallVoidMethod (Handle, id_setOutputPower_I, new JValue (value));
			}
		}

		static IntPtr id_getQAlgorithm;
		static IntPtr id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm QAlgorithm {
			[global::Android.Runtime.Register ("getQAlgorithm", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;", "GetGetQAlgorithmHandler")]
			get {
				if (id_getQAlgorithm == IntPtr.Zero)
					id_getQAlgorithm = JNIEnv.GetMethodID (class_ref, "getQAlgorithm", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm> (JNIEnv.CallObjectMethod  (Handle, id_getQAlgorithm), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setQAlgorithm", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;)V", "GetSetQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_Handler")]
			set {
				if (id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ == IntPtr.Zero)
					id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_ = JNIEnv.GetMethodID (class_ref, "setQAlgorithm", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;)V");
				JNIEnv.CallVoidMethod (Handle, id_setQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_, new JValue (value));
			}
		}

		static IntPtr id_getQValue;
		static IntPtr id_setQValue_I;
		/// <summary>
		/// As with OutputPower, any int reaches the Java setter unchecked, including zero and
		/// negative values.
		/// </summary>
		public 	unsafe	int QValue {
			[global::Android.Runtime.Register ("getQValue", "()I", "GetGetQValueHandler")]
			get {
				if (id_getQValue == IntPtr.Zero)
					id_getQValue = JNIEnv.GetMethodID (class_ref, "getQValue", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getQValue);
			}
			[global::Android.Runtime.Register ("setQValue", "(I)V", "GetSetQValue_IHandler")]
			set {
				if (id_setQValue_I == IntPtr.Zero)
					id_setQValue_I = JNIEnv.GetMethodID (class_ref, "setQValue", "(I)V");
				JNIEnv.CallVoidMethod (Handle, id_setQValue_I, new JValue (value));
			}
		}

		static IntPtr id_getQuerySelect;
		static IntPtr id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect QuerySelect {
			[global::Android.Runtime.Register ("getQuerySelect", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;", "GetGetQuerySelectHandler")]
			get {
				if (id_getQuerySelect == IntPtr.Zero)
					id_getQuerySelect = JNIEnv.GetMethodID (class_ref, "getQuerySelect", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (JNIEnv.CallObjectMethod  (Handle, id_getQuerySelect), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setQuerySelect", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;)V", "GetSetQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_Handler")]
			set {
				if (id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ == IntPtr.Zero)
					id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ = JNIEnv.GetMethodID (class_ref, "setQuerySelect", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;)V");
				JNIEnv.CallVoidMethod (Handle, id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_, new JValue (value));
			}
		}

		static IntPtr id_getQuerySession;
		static IntPtr id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession QuerySession {
			[global::Android.Runtime.Register ("getQuerySession", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;", "GetGetQuerySessionHandler")]
			get {
				if (id_getQuerySession == IntPtr.Zero)
					id_getQuerySession = JNIEnv.GetMethodID (class_ref, "getQuerySession", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (JNIEnv.CallObjectMethod  (Handle, id_getQuerySession), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setQuerySession", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;)V", "GetSetQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_Handler")]
			set {
				if (id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ == IntPtr.Zero)
					id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ = JNIEnv.GetMethodID (class_ref, "setQuerySession", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;)V");
				JNIEnv.CallVoidMethod (Handle, id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_, new JValue (value));
			}
		}

		static IntPtr id_getQueryTarget;
		static IntPtr id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget QueryTarget {
			[global::Android.Runtime.Register ("getQueryTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;", "GetGetQueryTargetHandler")]
			get {
				if (id_getQueryTarget == IntPtr.Zero)
					id_getQueryTarget = JNIEnv.GetMethodID (class_ref, "getQueryTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> (JNIEnv.CallObjectMethod  (Handle, id_getQueryTarget), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setQueryTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;)V", "GetSetQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_Handler")]
			set {
				if (id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ == IntPtr.Zero)
					id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ = JNIEnv.GetMethodID (class_ref, "setQueryTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;)V");
				JNIEnv.CallVoidMethod (Handle, id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_, new JValue (value));
			}
		}

		static IntPtr id_getReadParameters;
		static IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ReadParameters {
			[global::Android.Runtime.Register ("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler")]
			get {
				if (id_getReadParameters == IntPtr.Zero)
					id_getReadParameters = JNIEnv.GetMethodID (class_ref, "getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getReadParameters), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JNIEnv.CallVoidMethod (Handle, id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static IntPtr id_getResetParameters;
		static IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ResetParameters {
			[global::Android.Runtime.Register ("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler")]
			get {
				if (id_getResetParameters == IntPtr.Zero)
					id_getResetParameters = JNIEnv.GetMethodID (class_ref, "getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getResetParameters), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JNIEnv.CallVoidMethod (Handle, id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static IntPtr id_getSelectAction;
		static IntPtr id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction SelectAction {
			[global::Android.Runtime.Register ("getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;", "GetGetSelectActionHandler")]
			get {
				if (id_getSelectAction == IntPtr.Zero)
					id_getSelectAction = JNIEnv.GetMethodID (class_ref, "getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (JNIEnv.CallObjectMethod  (Handle, id_getSelectAction), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V", "GetSetSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_Handler")]
			set {
				if (id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ == IntPtr.Zero)
					id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ = JNIEnv.GetMethodID (class_ref, "setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V");
				JNIEnv.CallVoidMethod (Handle, id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_, new JValue (value));
			}
		}

		static IntPtr id_getSelectBank;
		static IntPtr id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_;
		/// <summary>
		/// Databank is a Java-backed type, passed and returned by reference the same way as the
		/// TriState properties.
		/// </summary>
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank SelectBank {
			[global::Android.Runtime.Register ("getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;", "GetGetSelectBankHandler")]
			get {
				if (id_getSelectBank == IntPtr.Zero)
					id_getSelectBank = JNIEnv.GetMethodID (class_ref, "getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank> (JNIEnv.CallObjectMethod  (Handle, id_getSelectBank), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V", "GetSetSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_Handler")]
			set {
				if (id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ == IntPtr.Zero)
					id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_ = JNIEnv.GetMethodID (class_ref, "setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V");
				JNIEnv.CallVoidMethod (Handle, id_setSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_, new JValue (value));
			}
		}

		static IntPtr id_getSelectData;
		static IntPtr id_setSelectData_Ljava_lang_String_;
		/// <summary>
		/// Same string handling as AccessPassword: reads return a converted copy, and writes create
		/// a temporary Java string that is deleted after the call.
		/// </summary>
		public 	unsafe	string SelectData {
			[global::Android.Runtime.Register ("getSelectData", "()Ljava/lang/String;", "GetGetSelectDataHandler")]
			get {
				if (id_getSelectData == IntPtr.Zero)
					id_getSelectData = JNIEnv.GetMethodID (class_ref, "getSelectData", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSelectData), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setSelectData", "(Ljava/lang/String;)V", "GetSetSelectData_Ljava_lang_String_Handler")]
			set {
				if (id_setSelectData_Ljava_lang_String_ == IntPtr.Zero)
					id_setSelectData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSelectData", "(Ljava/lang/String;)V");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallVoidMethod (Handle, id_setSelectData_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr id_getSelectLength;
		static IntPtr id_setSelectLength_I;
		public 	unsafe	int SelectLength {
			[global::Android.Runtime.Register ("getSelectLength", "()I", "GetGetSelectLengthHandler")]
			get {
				if (id_getSelectLength == IntPtr.Zero)
					id_getSelectLength = JNIEnv.GetMethodID (class_ref, "getSelectLength", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getSelectLength);
			}
			[global::Android.Runtime.Register ("setSelectLength", "(I)V", "GetSetSelectLength_IHandler")]
			set {
				if (id_setSelectLength_I == IntPtr.Zero)
					id_setSelectLength_I = JNIEnv.GetMethodID (class_ref, "setSelectLength", "(I)V");
				JNIEnv.CallVoidMethod (Handle, id_setSelectLength_I, new JValue (value));
			}
		}

		static IntPtr id_getSelectOffset;
		static IntPtr id_setSelectOffset_I;
		public 	unsafe	int SelectOffset {
			[global::Android.Runtime.Register ("getSelectOffset", "()I", "GetGetSelectOffsetHandler")]
			get {
				if (id_getSelectOffset == IntPtr.Zero)
					id_getSelectOffset = JNIEnv.GetMethodID (class_ref, "getSelectOffset", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getSelectOffset);
			}
			[global::Android.Runtime.Register ("setSelectOffset", "(I)V", "GetSetSelectOffset_IHandler")]
			set {
				if (id_setSelectOffset_I == IntPtr.Zero)
					id_setSelectOffset_I = JNIEnv.GetMethodID (class_ref, "setSelectOffset", "(I)V");
				JNIEnv.CallVoidMethod (Handle, id_setSelectOffset_I, new JValue (value));
			}
		}

		static IntPtr id_getSelectTarget;
		static IntPtr id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget SelectTarget {
			[global::Android.Runtime.Register ("getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;", "GetGetSelectTargetHandler")]
			get {
				if (id_getSelectTarget == IntPtr.Zero)
					id_getSelectTarget = JNIEnv.GetMethodID (class_ref, "getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (JNIEnv.CallObjectMethod  (Handle, id_getSelectTarget), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V", "GetSetSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_Handler")]
			set {
				if (id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ == IntPtr.Zero)
					id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ = JNIEnv.GetMethodID (class_ref, "setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V");
				JNIEnv.CallVoidMethod (Handle, id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_, new JValue (value));
			}
		}

		static IntPtr id_getTakeNoAction;
		static IntPtr id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState TakeNoAction {
			[global::Android.Runtime.Register ("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler")]
			get {
				if (id_getTakeNoAction == IntPtr.Zero)
					id_getTakeNoAction = JNIEnv.GetMethodID (class_ref, "getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getTakeNoAction), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JNIEnv.CallVoidMethod (Handle, id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static IntPtr id_getTransponderReceivedDelegate;
		static IntPtr id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_;
		/// <summary>
		/// The getter returns the Java object wrapped as the interface, and the setter passes the
		/// Java handle of whatever is assigned. LockCommand itself implements
		/// ITransponderReceivedDelegate, so an instance of this class is an acceptable value here.
		/// </summary>
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate TransponderReceivedDelegate {
			[global::Android.Runtime.Register ("getTransponderReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;", "GetGetTransponderReceivedDelegateHandler")]
			get {
				if (id_getTransponderReceivedDelegate == IntPtr.Zero)
					id_getTransponderReceivedDelegate = JNIEnv.GetMethodID (class_ref, "getTransponderReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;");
				// A Java null comes back as a C# null; otherwise GetObject returns a wrapper that
				// implements the interface.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate> (JNIEnv.CallObjectMethod  (Handle, id_getTransponderReceivedDelegate), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setTransponderReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;)V", "GetSetTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_Handler")]
			set {
				if (id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_ == IntPtr.Zero)
					id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_ = JNIEnv.GetMethodID (class_ref, "setTransponderReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;)V");
				JNIEnv.CallVoidMethod (Handle, id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_, new JValue (value));
			}
		}

		static IntPtr id_getUseAlert;
		static IntPtr id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public 	unsafe	global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState UseAlert {
			[global::Android.Runtime.Register ("getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetUseAlertHandler")]
			get {
				if (id_getUseAlert == IntPtr.Zero)
					id_getUseAlert = JNIEnv.GetMethodID (class_ref, "getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getUseAlert), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JNIEnv.CallVoidMethod (Handle, id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// This method and the two after it return a Java boolean through CallBooleanMethod. They
		/// are not virtual in C#, so they always use the cached ID with a virtual Java call and
		/// have no nonvirtual branch.
		/// </summary>
		static IntPtr id_implementsReadParameters;
		[global::Android.Runtime.Register ("implementsReadParameters", "()Z", "")]
		public unsafe bool ImplementsReadParameters ()
		{
			if (id_implementsReadParameters == IntPtr.Zero)
				id_implementsReadParameters = JNIEnv.GetMethodID (class_ref, "implementsReadParameters", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_implementsReadParameters);
		}

		static IntPtr id_implementsResetParameters;
		[global::Android.Runtime.Register ("implementsResetParameters", "()Z", "")]
		public unsafe bool ImplementsResetParameters ()
		{
			if (id_implementsResetParameters == IntPtr.Zero)
				id_implementsResetParameters = JNIEnv.GetMethodID (class_ref, "implementsResetParameters", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_implementsResetParameters);
		}

		static IntPtr id_implementsTakeNoAction;
		[global::Android.Runtime.Register ("implementsTakeNoAction", "()Z", "")]
		public unsafe bool ImplementsTakeNoAction ()
		{
			if (id_implementsTakeNoAction == IntPtr.Zero)
				id_implementsTakeNoAction = JNIEnv.GetMethodID (class_ref, "implementsTakeNoAction", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_implementsTakeNoAction);
		}

		/// <summary>
		/// Static, so the ID comes from GetStaticMethodID and the call goes to class_ref; no
		/// instance or Handle is needed. The Java LockCommand the method returns is wrapped through
		/// GetObject, which takes over the local reference.
		/// </summary>
		static IntPtr id_synchronousCommand;
		[global::Android.Runtime.Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/LockCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.LockCommand SynchronousCommand ()
		{
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/LockCommand;");
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.LockCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for the Java-to-C# transponderReceived callback.
		/// </summary>
		static Delegate cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual-call branch of TransponderReceived only; the subclass branch resolves
		/// its own ID on each call.
		/// </summary>
		static IntPtr id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;

#pragma warning disable 0169
		/// <summary>
		/// Named in TransponderReceived's Register attribute. It builds the delegate for the n_
		/// callback once and returns the cached one afterwards.
		/// </summary>
		static Delegate GetTransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_ZHandler ()
		{
			if (cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z == null)
				cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_TransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z);
			return cb_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z;
		}

		/// <summary>
		/// Called from Java when transponderReceived is invoked on an object whose C# type
		/// overrides TransponderReceived. The JNI boolean arrives as a C# bool, and the
		/// TransponderData reference is wrapped without taking ownership because it belongs to the
		/// Java caller.
		/// </summary>
		static void n_TransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.LockCommand __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.LockCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls through the virtual method so that the C# override, if any, handles the data.
			__this.TransponderReceived (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Implements ITransponderReceivedDelegate. This base version forwards the call to the Java
		/// implementation, passing p0 by its Java handle through JValue.
		/// </summary>
		[global::Android.Runtime.Register ("transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V", "GetTransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_ZHandler")]
		public virtual unsafe void TransponderReceived (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData p0, bool p1)
		{
			if (id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z == IntPtr.Zero)
				id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z = JNIEnv.GetMethodID (class_ref, "transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V");
			// Same dispatch rule as LockPayload: a subclass calls ThresholdClass nonvirtually, so
			// base.TransponderReceived inside an override reaches the Java implementation instead
			// of returning to the override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_transponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_Z, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V"), new JValue (p0), new JValue (p1));
		}

	}
}
