/*
 * Lets managed code use a Java object that implements the IAsciiCommand interface, and lets Java
 * call back into a managed implementation. Construction checks the object against the interface,
 * then keeps a global reference to the object's actual class. The property accessors resolve
 * method IDs against that class once per invoker and call through Handle. The static Get...Handler
 * methods build and cache delegates around the n_ callbacks, which wrap the Java this pointer as
 * IAsciiCommand and forward to its managed properties. Dispose releases the class reference before
 * the base object is disposed.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/interface[@name='IAsciiCommand']"
	[Register ("com/uk/cynenia/rfid/asciiprotocol/commands/IAsciiCommand", DoNotGenerateAcw=true)]
	internal class IAsciiCommandInvoker : global::Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand {
		/// <summary>
		/// Global reference to the wrapped object's runtime class, created in the constructor and
		/// released in Dispose; it is per instance because each wrapped object may be of a
		/// different class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns a managed IAsciiCommand for handle; transfer decides whether the returned object
		/// takes over the reference.
		/// </summary>
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor: it rejects any handle whose object is not an
		/// IAsciiCommand, and names the object's actual Java class in the InvalidCastException.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.commands.IAsciiCommand"));
			return handle;
		}

		/// <summary>
		/// The global class reference is deleted only if present and is then zeroed, so a second
		/// Dispose call does not delete it again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAsciiCommandInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference; it is promoted to a global one so it
			// outlives the current JNI frame, and the local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Uses the wrapped object's actual class as the threshold class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IAsciiCommandInvoker); }
		}

		/// <summary>
		/// Cached on first request; every later call to the handler returns the same delegate.
		/// </summary>
		static Delegate cb_getCommandLine;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate around n_GetCommandLine once with JNINativeWrapper.CreateDelegate
		/// and returns the cached copy after that.
		/// </summary>
		static Delegate GetGetCommandLineHandler ()
		{
			if (cb_getCommandLine == null)
				cb_getCommandLine = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCommandLine);
			return cb_getCommandLine;
		}

		/// <summary>
		/// Callback for Java's getCommandLine: wraps native__this without taking ownership, reads
		/// the managed CommandLine and returns it as a new local Java string.
		/// </summary>
		static IntPtr n_GetCommandLine (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CommandLine);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID resolved against class_ref on first read and kept per instance.
		/// </summary>
		IntPtr id_getCommandLine;
		public unsafe string CommandLine {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/interface[@name='IAsciiCommand']/method[@name='getCommandLine' and count(parameter)=0]"
			get {
				if (id_getCommandLine == IntPtr.Zero)
					id_getCommandLine = JNIEnv.GetMethodID (class_ref, "getCommandLine", "()Ljava/lang/String;");
				// With TransferLocalRef, GetString converts the Java string and releases its local
				// reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCommandLine), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getCommandName;
#pragma warning disable 0169
		static Delegate GetGetCommandNameHandler ()
		{
			if (cb_getCommandName == null)
				cb_getCommandName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCommandName);
			return cb_getCommandName;
		}

		/// <summary>
		/// Returns CommandName as a new Java string, handed to the Java caller as a local
		/// reference.
		/// </summary>
		static IntPtr n_GetCommandName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CommandName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Resolved lazily per invoker, like the other ID fields here.
		/// </summary>
		IntPtr id_getCommandName;
		public unsafe string CommandName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/interface[@name='IAsciiCommand']/method[@name='getCommandName' and count(parameter)=0]"
			get {
				if (id_getCommandName == IntPtr.Zero)
					id_getCommandName = JNIEnv.GetMethodID (class_ref, "getCommandName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCommandName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMaxSynchronousWaitTime;
#pragma warning disable 0169
		/// <summary>
		/// Uses a Func that returns double so the delegate matches the ()D signature of
		/// getMaxSynchronousWaitTime.
		/// </summary>
		static Delegate GetGetMaxSynchronousWaitTimeHandler ()
		{
			if (cb_getMaxSynchronousWaitTime == null)
				cb_getMaxSynchronousWaitTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetMaxSynchronousWaitTime);
			return cb_getMaxSynchronousWaitTime;
		}

		/// <summary>
		/// Callback that returns the managed MaxSynchronousWaitTime to Java unchanged, as a double.
		/// </summary>
		static double n_GetMaxSynchronousWaitTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxSynchronousWaitTime;
		}
#pragma warning restore 0169

		static Delegate cb_setMaxSynchronousWaitTime_D;
#pragma warning disable 0169
		static Delegate GetSetMaxSynchronousWaitTime_DHandler ()
		{
			if (cb_setMaxSynchronousWaitTime_D == null)
				cb_setMaxSynchronousWaitTime_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetMaxSynchronousWaitTime_D);
			return cb_setMaxSynchronousWaitTime_D;
		}

		/// <summary>
		/// Callback that stores the Java-supplied double p0 into the managed property with no
		/// conversion or range check.
		/// </summary>
		static void n_SetMaxSynchronousWaitTime_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaxSynchronousWaitTime = p0;
		}
#pragma warning restore 0169

		IntPtr id_getMaxSynchronousWaitTime;
		IntPtr id_setMaxSynchronousWaitTime_D;
		/// <summary>
		/// The getter and setter cache separate method IDs and pass the value as a JNI double in
		/// both directions.
		/// </summary>
		public unsafe double MaxSynchronousWaitTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/interface[@name='IAsciiCommand']/method[@name='getMaxSynchronousWaitTime' and count(parameter)=0]"
			get {
				if (id_getMaxSynchronousWaitTime == IntPtr.Zero)
					id_getMaxSynchronousWaitTime = JNIEnv.GetMethodID (class_ref, "getMaxSynchronousWaitTime", "()D");
				return JNIEnv.CallDoubleMethod  (Handle, id_getMaxSynchronousWaitTime);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/interface[@name='IAsciiCommand']/method[@name='setMaxSynchronousWaitTime' and count(parameter)=1 and parameter[1][@type='double']]"
			set {
				if (id_setMaxSynchronousWaitTime_D == IntPtr.Zero)
					id_setMaxSynchronousWaitTime_D = JNIEnv.GetMethodID (class_ref, "setMaxSynchronousWaitTime", "(D)V");
				JNIEnv.CallVoidMethod (Handle, id_setMaxSynchronousWaitTime_D, new JValue (value));
			}
		}

		static Delegate cb_getSynchronousCommandResponder;
#pragma warning disable 0169
		static Delegate GetGetSynchronousCommandResponderHandler ()
		{
			if (cb_getSynchronousCommandResponder == null)
				cb_getSynchronousCommandResponder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSynchronousCommandResponder);
			return cb_getSynchronousCommandResponder;
		}

		/// <summary>
		/// ToLocalJniHandle turns the managed responder into a local reference for Java to receive.
		/// </summary>
		static IntPtr n_GetSynchronousCommandResponder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SynchronousCommandResponder);
		}
#pragma warning restore 0169

		static Delegate cb_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_;
#pragma warning disable 0169
		/// <summary>
		/// The setter callback uses an Action signature because setSynchronousCommandResponder
		/// returns void.
		/// </summary>
		static Delegate GetSetSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_Handler ()
		{
			if (cb_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ == null)
				cb_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_);
			return cb_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_;
		}

		/// <summary>
		/// Both the this pointer and native_p0 belong to the Java caller, so each is wrapped with
		/// DoNotTransfer before the responder is assigned.
		/// </summary>
		static void n_SetSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SynchronousCommandResponder = p0;
		}
#pragma warning restore 0169

		IntPtr id_getSynchronousCommandResponder;
		IntPtr id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_;
		/// <summary>
		/// Reading wraps the returned responder so the wrapper owns its local reference; writing
		/// passes value in a JValue to setSynchronousCommandResponder.
		/// </summary>
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder SynchronousCommandResponder {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/interface[@name='IAsciiCommand']/method[@name='getSynchronousCommandResponder' and count(parameter)=0]"
			get {
				if (id_getSynchronousCommandResponder == IntPtr.Zero)
					id_getSynchronousCommandResponder = JNIEnv.GetMethodID (class_ref, "getSynchronousCommandResponder", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder> (JNIEnv.CallObjectMethod  (Handle, id_getSynchronousCommandResponder), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/interface[@name='IAsciiCommand']/method[@name='setSynchronousCommandResponder' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.responders.IAsciiCommandResponder']]"
			set {
				// Method ID found on first write against the object's own class.
				if (id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ == IntPtr.Zero)
					id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ = JNIEnv.GetMethodID (class_ref, "setSynchronousCommandResponder", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;)V");
				JNIEnv.CallVoidMethod (Handle, id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_, new JValue (value));
			}
		}

		/// <summary>
		/// Global reference to the IAsciiCommand interface class, resolved when the class's static
		/// fields are initialized; Validate tests handles against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/IAsciiCommand");
	}
}
