/*
 * Exposes a Java responder class to .NET through JNI so that .NET code can call it and subclass
 * it. Each member looks up its Java method ID once, keeps it in a static field, and then forwards
 * the call to the object's Java Handle. Each virtual member has a static n_ callback and a
 * Get…Handler that builds the callback's delegate once, so calls made from Java reach .NET
 * overrides. On the exact wrapper type, calls use normal Java virtual dispatch. On a .NET
 * subclass, calls go non-virtually to this Java class's own code, so an override that calls base
 * does not loop back into itself. Strings sent to Java become local references, which are deleted
 * right after the call.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiCommandResponderBase", DoNotGenerateAcw=true)]
	public abstract class AsciiCommandResponderBase : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiResponseBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder {
		/// <summary>
		/// Java class reference shared by all instances. FindClass fills it through the ref
		/// argument on first use.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup below resolves against this class, so this reference is obtained
		/// before the first Java call of any member.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiCommandResponderBase", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where dispatch changes. Members compare GetType()
		/// with ThresholdType to choose between a virtual call and a non-virtual call into this
		/// Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AsciiCommandResponderBase); }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer states whether this wrapper takes ownership of
		/// javaReference or only borrows it.
		/// </summary>
		protected AsciiCommandResponderBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor ID for the one-string constructor. It is looked up only when the exact base
		/// type is being built, never for subclasses.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/constructor[@name='AsciiCommandResponderBase' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		protected AsciiCommandResponderBase (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the base constructor already attached a Java peer, a second Java object must not
			// be created, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// Local reference to the string argument. Both construction paths delete it after the
			// Java constructor has run.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// A .NET subclass needs a Java instance of its own registered Java type. Creation
			// therefore goes by the runtime type and the constructor signature, not by this
			// class's cached constructor ID.
			if (GetType () != typeof (AsciiCommandResponderBase)) {
				// The object is allocated first and attached with SetHandle, and only then is the
				// Java constructor run by FinishCreateInstance. This way the Handle is already set
				// while the Java constructor executes.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same string reference, which is still valid
				// because it is deleted only on the next line.
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			// Exact-type path: the constructor ID is looked up once and reused for every later
			// instance of this type.
			if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)),
					JniHandleOwnership.TransferLocalRef);
			// Order matters: Start allocates, SetHandle attaches, Finish runs the constructor, and
			// only then is the argument reference released.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Cached ID of the parameterless Java constructor, used only on the exact-type path below.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/constructor[@name='AsciiCommandResponderBase' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		protected AsciiCommandResponderBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the string constructor: an existing peer means nothing more is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// Subclass path: allocate and construct by runtime type so the Java object matches the
			// .NET subclass's registered Java type.
			if (GetType () != typeof (AsciiCommandResponderBase)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// No arguments here, so there is no local reference to release after construction.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Holds the marshalling delegate for getCommandLine so it is built at most once per
		/// process and then reused.
		/// </summary>
		static Delegate cb_getCommandLine;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on CommandLine names this method. The runtime calls it to get the
		/// delegate that binds Java's getCommandLine to n_GetCommandLine.
		/// </summary>
		static Delegate GetGetCommandLineHandler ()
		{
			if (cb_getCommandLine == null)
				cb_getCommandLine = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCommandLine);
			return cb_getCommandLine;
		}

		/// <summary>
		/// Entry point from Java. It finds the .NET wrapper for Java's this without taking
		/// ownership, reads CommandLine (which may be a subclass override), and returns the result
		/// as a new Java string reference.
		/// </summary>
		static IntPtr n_GetCommandLine (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CommandLine);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for the virtual-dispatch path only. The subclass path below looks its ID
		/// up on every call.
		/// </summary>
		static IntPtr id_getCommandLine;
		/// <summary>
		/// Virtual, so subclasses may override it. Java code asking the subclass's peer for
		/// getCommandLine then reaches the override through n_GetCommandLine.
		/// </summary>
		public virtual unsafe string CommandLine {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='getCommandLine' and count(parameter)=0]"
			[Register ("getCommandLine", "()Ljava/lang/String;", "GetGetCommandLineHandler")]
			get {
				if (id_getCommandLine == IntPtr.Zero)
					id_getCommandLine = JNIEnv.GetMethodID (class_ref, "getCommandLine", "()Ljava/lang/String;");
				// Example: for a subclass MyResponder, GetType() is not ThresholdType, so Java's
				// base getCommandLine is called non-virtually. A virtual call would re-enter
				// MyResponder's override and recurse whenever that override calls
				// base.CommandLine.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCommandLine), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCommandLine", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getCommandName;
		/// <summary>
		/// Not virtual, so there is only one path: a plain virtual Java call on the Handle.
		/// </summary>
		public unsafe string CommandName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='getCommandName' and count(parameter)=0]"
			[Register ("getCommandName", "()Ljava/lang/String;", "GetGetCommandNameHandler")]
			get {
				if (id_getCommandName == IntPtr.Zero)
					id_getCommandName = JNIEnv.GetMethodID (class_ref, "getCommandName", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString release the returned Java string reference after
				// copying it into a .NET string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCommandName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_isResponseFinished;
		/// <summary>
		/// Read-only flag. It is read from the Java object on every access, so it always reflects
		/// the current Java-side state.
		/// </summary>
		public unsafe bool IsResponseFinished {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='isResponseFinished' and count(parameter)=0]"
			[Register ("isResponseFinished", "()Z", "GetIsResponseFinishedHandler")]
			get {
				if (id_isResponseFinished == IntPtr.Zero)
					id_isResponseFinished = JNIEnv.GetMethodID (class_ref, "isResponseFinished", "()Z");
				// Returns the Java boolean directly. No reference is created, so nothing needs to
				// be freed.
				return JNIEnv.CallBooleanMethod (Handle, id_isResponseFinished);
			}
		}

		/// <summary>
		/// Delegate cache for the Java-to-.NET path of getResponseLifecycleDelegate, built on first
		/// request.
		/// </summary>
		static Delegate cb_getResponseLifecycleDelegate;
#pragma warning disable 0169
		static Delegate GetGetResponseLifecycleDelegateHandler ()
		{
			if (cb_getResponseLifecycleDelegate == null)
				cb_getResponseLifecycleDelegate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResponseLifecycleDelegate);
			return cb_getResponseLifecycleDelegate;
		}

		/// <summary>
		/// Returns whatever the .NET property yields, possibly an override, converted to a Java
		/// local reference that Java receives as the method result.
		/// </summary>
		static IntPtr n_GetResponseLifecycleDelegate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ResponseLifecycleDelegate);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setter callback, filled by the handler on first use.
		/// </summary>
		static Delegate cb_setResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_;
#pragma warning disable 0169
		static Delegate GetSetResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_Handler ()
		{
			if (cb_setResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_ == null)
				cb_setResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_);
			return cb_setResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_;
		}

		/// <summary>
		/// Java passes in the delegate object. It is wrapped as the .NET interface without taking
		/// ownership, then assigned through the property so that an overriding setter runs.
		/// </summary>
		static void n_SetResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ResponseLifecycleDelegate = p0;
		}
#pragma warning restore 0169
		/// <summary>
		/// The getter and setter each keep their own method ID cache and fill it independently.
		/// </summary>
		static IntPtr id_getResponseLifecycleDelegate;
		static IntPtr id_setResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_;
		/// <summary>
		/// Virtual property. Both accessors switch between virtual and non-virtual Java calls in
		/// the same way as CommandLine.
		/// </summary>
		public virtual unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate ResponseLifecycleDelegate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='getResponseLifecycleDelegate' and count(parameter)=0]"
			[Register ("getResponseLifecycleDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ICommandResponseLifecycleDelegate;", "GetGetResponseLifecycleDelegateHandler")]
			get {
				if (id_getResponseLifecycleDelegate == IntPtr.Zero)
					id_getResponseLifecycleDelegate = JNIEnv.GetMethodID (class_ref, "getResponseLifecycleDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ICommandResponseLifecycleDelegate;");
				// Ownership of the returned Java reference passes to GetObject through
				// TransferLocalRef, so it is not deleted here.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate> (JNIEnv.CallObjectMethod  (Handle, id_getResponseLifecycleDelegate), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegate> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getResponseLifecycleDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ICommandResponseLifecycleDelegate;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='setResponseLifecycleDelegate' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.responders.ICommandResponseLifecycleDelegate']]"
			[Register ("setResponseLifecycleDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ICommandResponseLifecycleDelegate;)V", "GetSetResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_Handler")]
			set {
				// The setter's method ID is resolved on first set and is independent of whether
				// the getter was ever used.
				if (id_setResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_ == IntPtr.Zero)
					id_setResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_ = JNIEnv.GetMethodID (class_ref, "setResponseLifecycleDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ICommandResponseLifecycleDelegate;)V");
				// JValue(value) passes the Java handle of the delegate wrapper. On the subclass
				// path the Java base setter is called non-virtually to avoid re-entering an
				// override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setResponseLifecycleDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ICommandResponseLifecycleDelegate_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setResponseLifecycleDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ICommandResponseLifecycleDelegate;)V"), new JValue (value));
			}
		}

		static IntPtr id_getResponseStarted;
		static IntPtr id_setResponseStarted_Z;
		/// <summary>
		/// Protected and non-virtual, so subclasses can read and change the started flag held by
		/// the Java object. There are no callbacks for it from Java.
		/// </summary>
		protected unsafe bool ResponseStarted {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='getResponseStarted' and count(parameter)=0]"
			[Register ("getResponseStarted", "()Z", "GetGetResponseStartedHandler")]
			get {
				if (id_getResponseStarted == IntPtr.Zero)
					id_getResponseStarted = JNIEnv.GetMethodID (class_ref, "getResponseStarted", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_getResponseStarted);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='setResponseStarted' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setResponseStarted", "(Z)V", "GetSetResponseStarted_ZHandler")]
			set {
				if (id_setResponseStarted_Z == IntPtr.Zero)
					id_setResponseStarted_Z = JNIEnv.GetMethodID (class_ref, "setResponseStarted", "(Z)V");
				// Writes the flag straight into the Java object. A later read of ResponseStarted
				// calls Java again and sees this value.
				JNIEnv.CallVoidMethod (Handle, id_setResponseStarted_Z, new JValue (value));
			}
		}

		/// <summary>
		/// Delegate cache for buildCommandLine, so that Java can call a .NET override of
		/// BuildCommandLine.
		/// </summary>
		static Delegate cb_buildCommandLine_Ljava_lang_StringBuilder_;
#pragma warning disable 0169
		static Delegate GetBuildCommandLine_Ljava_lang_StringBuilder_Handler ()
		{
			if (cb_buildCommandLine_Ljava_lang_StringBuilder_ == null)
				cb_buildCommandLine_Ljava_lang_StringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_BuildCommandLine_Ljava_lang_StringBuilder_);
			return cb_buildCommandLine_Ljava_lang_StringBuilder_;
		}

		/// <summary>
		/// Wraps Java's StringBuilder without taking ownership. The override works on the same Java
		/// builder object, so anything it appends is visible to the Java caller.
		/// </summary>
		static void n_BuildCommandLine_Ljava_lang_StringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.StringBuilder p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.StringBuilder> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BuildCommandLine (p0);
		}
#pragma warning restore 0169

		static IntPtr id_buildCommandLine_Ljava_lang_StringBuilder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='buildCommandLine' and count(parameter)=1 and parameter[1][@type='java.lang.StringBuilder']]"
		[Register ("buildCommandLine", "(Ljava/lang/StringBuilder;)V", "GetBuildCommandLine_Ljava_lang_StringBuilder_Handler")]
		protected virtual unsafe void BuildCommandLine (global::Java.Lang.StringBuilder p0)
		{
			// Overrides receive the StringBuilder to append to. Calling base reaches the Java
			// implementation non-virtually, because GetType() differs from ThresholdType for a
			// subclass.
			if (id_buildCommandLine_Ljava_lang_StringBuilder_ == IntPtr.Zero)
				id_buildCommandLine_Ljava_lang_StringBuilder_ = JNIEnv.GetMethodID (class_ref, "buildCommandLine", "(Ljava/lang/StringBuilder;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_buildCommandLine_Ljava_lang_StringBuilder_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "buildCommandLine", "(Ljava/lang/StringBuilder;)V"), new JValue (p0));
		}

		static IntPtr id_parseParameters_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='parseParameters' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("parseParameters", "(Ljava/lang/String;)Ljava/lang/Iterable;", "")]
		public unsafe global::Java.Lang.IIterable ParseParameters (string p0)
		{
			// Not virtual, so there is no callback and no dispatch switch. Java's parseParameters
			// is always called virtually.
			if (id_parseParameters_Ljava_lang_String_ == IntPtr.Zero)
				id_parseParameters_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "parseParameters", "(Ljava/lang/String;)Ljava/lang/Iterable;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The Java Iterable result is wrapped as IIterable and takes ownership of the returned
			// local reference. Only the argument string is freed afterwards.
			global::Java.Lang.IIterable __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (JNIEnv.CallObjectMethod (Handle, id_parseParameters_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// This two-argument overload is a distinct Java method from the four-argument one below.
		/// The two are told apart only by their JNI signatures.
		/// </summary>
		static IntPtr id_processReceivedLine_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='processReceivedLine' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("processReceivedLine", "(Ljava/lang/String;Z)Z", "")]
		public unsafe bool ProcessReceivedLine (string p0, bool p1)
		{
			// The ID is cached separately from the four-argument overload's ID, because the
			// signature strings differ.
			if (id_processReceivedLine_Ljava_lang_String_Z == IntPtr.Zero)
				id_processReceivedLine_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "processReceivedLine", "(Ljava/lang/String;Z)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Plain virtual call. This overload has no .NET callback, so a .NET subclass cannot
			// intercept it from Java.
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_processReceivedLine_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the four-argument processReceivedLine, the one overridable overload.
		/// </summary>
		static Delegate cb_processReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetProcessReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZHandler ()
		{
			if (cb_processReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Z == null)
				cb_processReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool, bool>) n_ProcessReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Z);
			return cb_processReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Converts all three Java strings with DoNotTransfer, because Java still owns those
		/// references. It then calls the virtual .NET method, so a subclass override handles the
		/// line.
		/// </summary>
		static bool n_ProcessReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ProcessReceivedLine (p0, p1, p2, p3);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_processReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='processReceivedLine' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[Register ("processReceivedLine", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Z)Z", "GetProcessReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZHandler")]
		protected virtual unsafe bool ProcessReceivedLine (string p0, string p1, string p2, bool p3)
		{
			// Method ID for the four-argument form. Without the full signature the lookup would
			// resolve to a different overload or fail.
			if (id_processReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Z == IntPtr.Zero)
				id_processReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "processReceivedLine", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Z)Z");
			// Three local references are created here, and all three are deleted after the call on
			// either dispatch path.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			bool __ret;
			// Example: the exact base type calls Java virtually. A .NET subclass calling
			// base.ProcessReceivedLine goes non-virtually to the Java base method instead of back
			// to its own override.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod (Handle, id_processReceivedLine_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Z, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "processReceivedLine", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Z)Z"), new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
			// The references are deleted in creation order, after the Java call has returned its
			// boolean.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for responseDidFinish, filled on the first handler request.
		/// </summary>
		static Delegate cb_responseDidFinish_Z;
#pragma warning disable 0169
		static Delegate GetResponseDidFinish_ZHandler ()
		{
			if (cb_responseDidFinish_Z == null)
				cb_responseDidFinish_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ResponseDidFinish_Z);
			return cb_responseDidFinish_Z;
		}

		/// <summary>
		/// Forwards Java's boolean argument unchanged to the virtual .NET method, so subclass
		/// overrides see the same value.
		/// </summary>
		static void n_ResponseDidFinish_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResponseDidFinish (p0);
		}
#pragma warning restore 0169

		static IntPtr id_responseDidFinish_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='responseDidFinish' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("responseDidFinish", "(Z)V", "GetResponseDidFinish_ZHandler")]
		protected virtual unsafe void ResponseDidFinish (bool p0)
		{
			// Looked up only once, then reused by every exact-type call.
			if (id_responseDidFinish_Z == IntPtr.Zero)
				id_responseDidFinish_Z = JNIEnv.GetMethodID (class_ref, "responseDidFinish", "(Z)V");
			// Same dispatch switch as the other virtual members, which keeps base calls from
			// subclasses out of recursion.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_responseDidFinish_Z, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "responseDidFinish", "(Z)V"), new JValue (p0));
		}

		/// <summary>
		/// Delegate cache for responseDidReceiveParameter, which returns a boolean to Java.
		/// </summary>
		static Delegate cb_responseDidReceiveParameter_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetResponseDidReceiveParameter_Ljava_lang_String_Handler ()
		{
			if (cb_responseDidReceiveParameter_Ljava_lang_String_ == null)
				cb_responseDidReceiveParameter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ResponseDidReceiveParameter_Ljava_lang_String_);
			return cb_responseDidReceiveParameter_Ljava_lang_String_;
		}

		/// <summary>
		/// The .NET method's boolean result goes back to Java unchanged as the return value of the
		/// Java call.
		/// </summary>
		static bool n_ResponseDidReceiveParameter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ResponseDidReceiveParameter (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_responseDidReceiveParameter_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='responseDidReceiveParameter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("responseDidReceiveParameter", "(Ljava/lang/String;)Z", "GetResponseDidReceiveParameter_Ljava_lang_String_Handler")]
		protected virtual unsafe bool ResponseDidReceiveParameter (string p0)
		{
			// One parameter string is sent to Java per call. Its local reference is created after
			// the ID lookup and deleted before returning.
			if (id_responseDidReceiveParameter_Ljava_lang_String_ == IntPtr.Zero)
				id_responseDidReceiveParameter_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "responseDidReceiveParameter", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret;
			// The exact type dispatches virtually. A subclass calls the Java base implementation
			// non-virtually with the same string reference.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod (Handle, id_responseDidReceiveParameter_Ljava_lang_String_, new JValue (native_p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "responseDidReceiveParameter", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the argument-free responseDidStart callback.
		/// </summary>
		static Delegate cb_responseDidStart;
#pragma warning disable 0169
		static Delegate GetResponseDidStartHandler ()
		{
			if (cb_responseDidStart == null)
				cb_responseDidStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResponseDidStart);
			return cb_responseDidStart;
		}

		/// <summary>
		/// Takes no arguments beyond Java's this. It resolves the wrapper and runs the virtual .NET
		/// method, so a subclass override is invoked.
		/// </summary>
		static void n_ResponseDidStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResponseDidStart ();
		}
#pragma warning restore 0169

		static IntPtr id_responseDidStart;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='responseDidStart' and count(parameter)=0]"
		[Register ("responseDidStart", "()V", "GetResponseDidStartHandler")]
		protected virtual unsafe void ResponseDidStart ()
		{
			// With no parameters there are no references to release, so the method ends with the
			// Java call.
			if (id_responseDidStart == IntPtr.Zero)
				id_responseDidStart = JNIEnv.GetMethodID (class_ref, "responseDidStart", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_responseDidStart);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "responseDidStart", "()V"));
		}

		/// <summary>
		/// Protected and non-virtual. It lets subclasses set the value that CommandName later reads
		/// back from Java.
		/// </summary>
		static IntPtr id_setCommandName_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='setCommandName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCommandName", "(Ljava/lang/String;)V", "")]
		protected unsafe void SetCommandName (string p0)
		{
			if (id_setCommandName_Ljava_lang_String_ == IntPtr.Zero)
				id_setCommandName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCommandName", "(Ljava/lang/String;)V");
			// The string reference exists only for the duration of the Java call and is deleted
			// right after it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (Handle, id_setCommandName_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_splitParameters_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandResponderBase']/method[@name='splitParameters' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("splitParameters", "(Ljava/lang/String;)Ljava/util/Collection;", "")]
		public static unsafe global::System.Collections.Generic.ICollection<string> SplitParameters (string p0)
		{
			// Static method, so GetStaticMethodID and CallStaticObjectMethod are used with the
			// class reference. No instance or Handle is needed.
			if (id_splitParameters_Ljava_lang_String_ == IntPtr.Zero)
				id_splitParameters_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "splitParameters", "(Ljava/lang/String;)Ljava/util/Collection;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The returned Java Collection is wrapped as an ICollection<string>, and ownership of
			// its local reference passes to the wrapper. Only the argument string is deleted
			// afterwards.
			global::System.Collections.Generic.ICollection<string> __ret = global::Android.Runtime.JavaCollection<string>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_splitParameters_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
	}
}
