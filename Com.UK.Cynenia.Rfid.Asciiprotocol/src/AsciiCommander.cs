using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Util;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol {
	/// <summary>
	/// This is the mechanism by which responses from the Bridge are executed.
	/// 
	/// The DeviceConnectionManager will send the accumlated lines.
	/// This is the associated between commands and their executors i.e. Responders.
	/// 
	/// The class maintains the responderList and a synchronousResponderCount.
	/// 
	/// The class takes the data lines received from the DeviceConnectionManager and processes them.
	/// Usually any line beginning with the PROMPT character indicates that the Bridge has finished processing the last command and is awaiting the next one.
	/// Normally these will be ignored but when there no Responder are ready to take a response a Warning is logged.
	/// 
	/// Lines that are non-empty and do not start with the PROMPT character are offered to each Responder in the responderList in turn for as long as there are Responders willing to accept them.
	/// Typically this will be done by a Command and will hold the data for the Responder to collect when it is ready.
	/// </summary>
	[Register ("com/uk/cynenia/rfid/asciiprotocol/AsciiCommander", DoNotGenerateAcw=true)]
	public class AsciiCommander : global::Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommandExecuting, global::Java.Util.IObserver {
		/// <summary>
		/// Received lines are processed on this Handler.
		/// Inner handler used by the DCM to tranfer the messages for processing so that they are processed on the UI thread.
		/// </summary>
		[Register ("com/uk/cynenia/rfid/asciiprotocol/AsciiCommander$InnerHandler", DoNotGenerateAcw=true)]
		public class InnerHandler : global::Android.OS.Handler {
			internal static IntPtr java_class_handle;
			/// <summary>
			/// The class reference is looked up once and cached in java_class_handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/AsciiCommander$InnerHandler", ref java_class_handle);
				}
			}

			/// <summary>
			/// The Java class used for non-virtual calls and to decide whether this instance is a
			/// managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (InnerHandler); }
			}

			/// <summary>
			/// Used by the runtime to wrap an existing Java handler. The transfer argument decides
			/// who releases the reference.
			/// </summary>
			protected InnerHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lcom_uk_cynenia_rfid_asciiprotocol_AsciiCommander_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/class[@name='InnerHandler']/constructor[@name='AsciiCommander.InnerHandler' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.AsciiCommander']]"
			[Register (".ctor", "(Lcom/uk/cynenia/rfid/asciiprotocol/AsciiCommander;)V", "")]
			public unsafe InnerHandler (global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The Java peer already exists, so no new Java instance is created for this
				// wrapper.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass needs its own Java peer type, so the instance is created
					// from GetType() rather than from the fixed InnerHandler class. The early
					// return skips the cached constructor ID, which belongs only to the exact
					// InnerHandler class.
					if (GetType () != typeof (InnerHandler)) {
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/uk/cynenia/rfid/asciiprotocol/AsciiCommander;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "(Lcom/uk/cynenia/rfid/asciiprotocol/AsciiCommander;)V", new JValue (p0));
						return;
					}

					if (id_ctor_Lcom_uk_cynenia_rfid_asciiprotocol_AsciiCommander_ == IntPtr.Zero)
						id_ctor_Lcom_uk_cynenia_rfid_asciiprotocol_AsciiCommander_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/uk/cynenia/rfid/asciiprotocol/AsciiCommander;)V");
					// Ownership of the new local reference passes to this wrapper;
					// FinishCreateInstance then runs the Java constructor with the outer
					// AsciiCommander argument.
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_uk_cynenia_rfid_asciiprotocol_AsciiCommander_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_uk_cynenia_rfid_asciiprotocol_AsciiCommander_, new JValue (p0));
				} finally {
				}
			}

		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/AsciiCommander", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AsciiCommander); }
		}

		/// <summary>
		/// Called by the runtime when a Java AsciiCommander reaches managed code. No new Java
		/// object is created.
		/// </summary>
		protected AsciiCommander (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/constructor[@name='AsciiCommander' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe AsciiCommander (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the Java peer already exists, for example when Java created
			// this object and the managed wrapper is being attached. Creating a second instance
			// would orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A subclass of AsciiCommander gets a Java instance of its own peer class, so Java
				// sees its overrides. Only the exact type uses the cached constructor ID below.
				if (GetType () != typeof (AsciiCommander)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", new JValue (p0));
					return;
				}

				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				// The local reference from StartCreateInstance is handed to SetHandle with
				// TransferLocalRef, so this wrapper owns it and the caller must not delete it.
				// FinishCreateInstance then runs the Java constructor with the same Context
				// argument.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, new JValue (p0));
			} finally {
			}
		}

		static Delegate cb_getConnectedDeviceName;
#pragma warning disable 0169
		/// <summary>
		/// This is looked up by name through the Register attribute on ConnectedDeviceName, so
		/// renaming it breaks override registration, even though nothing in this file calls it.
		/// </summary>
		static Delegate GetGetConnectedDeviceNameHandler ()
		{
			// The delegate is created once and kept in a static field. If it were collected, the
			// native callback registered with Java would point at freed code.
			if (cb_getConnectedDeviceName == null)
				cb_getConnectedDeviceName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectedDeviceName);
			return cb_getConnectedDeviceName;
		}

		static IntPtr n_GetConnectedDeviceName (IntPtr jnienv, IntPtr native__this)
		{
			// Java calls this when getConnectedDeviceName is invoked on a managed subclass. The
			// returned string is a new local reference handed back to Java, which then owns it.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ConnectedDeviceName);
		}
#pragma warning restore 0169

		static IntPtr id_getConnectedDeviceName;
		/// <summary>
		/// Gets the connected device name.
		/// </summary>
		/// <returns>
		/// The connected device name.
		/// </returns>
		public virtual unsafe string ConnectedDeviceName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='getConnectedDeviceName' and count(parameter)=0]"
			[Register ("getConnectedDeviceName", "()Ljava/lang/String;", "GetGetConnectedDeviceNameHandler")]
			get {
				// The method ID is cached per class and stays valid while the class is loaded. A
				// race between threads only repeats the lookup and stores the same value.
				if (id_getConnectedDeviceName == IntPtr.Zero)
					id_getConnectedDeviceName = JNIEnv.GetMethodID (class_ref, "getConnectedDeviceName", "()Ljava/lang/String;");
				// Same rule as in the other virtual members: a non-virtual call against
				// ThresholdClass when the runtime type is a subclass. This keeps an overriding
				// ConnectedDeviceName that uses base from re-entering its own override through
				// Java dispatch.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConnectedDeviceName), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnectedDeviceName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getHasSynchronousResponder;
		/// <summary>
		/// Gets whether there is an synchronous responder.
		/// </summary>
		/// <returns>
		/// 'true' if there is an synchronous responder
		/// </returns>
		public unsafe bool HasSynchronousResponder {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='getHasSynchronousResponder' and count(parameter)=0]"
			[Register ("getHasSynchronousResponder", "()Z", "GetGetHasSynchronousResponderHandler")]
			get {
				if (id_getHasSynchronousResponder == IntPtr.Zero)
					id_getHasSynchronousResponder = JNIEnv.GetMethodID (class_ref, "getHasSynchronousResponder", "()Z");
				// Not virtual on the managed side, so this always goes through Java dispatch, and
				// no managed override is possible.
				return JNIEnv.CallBooleanMethod (Handle, id_getHasSynchronousResponder);
			}
		}

		static IntPtr id_isConnected;
		/// <summary>
		/// Is  a device connected?
		/// </summary>
		/// <returns>
		/// 'true' if a device is connected
		/// </returns>
		public unsafe bool IsConnected {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='isConnected' and count(parameter)=0]"
			[Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				if (id_isConnected == IntPtr.Zero)
					id_isConnected = JNIEnv.GetMethodID (class_ref, "isConnected", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isConnected);
			}
		}

		static IntPtr id_isResponsive;
		/// <summary>
		/// Is the device responsive?
		/// </summary>
		/// <returns>
		/// returns 'true' if a a device is connected and receiving data
		/// </returns>
		public unsafe bool IsResponsive {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='isResponsive' and count(parameter)=0]"
			[Register ("isResponsive", "()Z", "GetIsResponsiveHandler")]
			get {
				if (id_isResponsive == IntPtr.Zero)
					id_isResponsive = JNIEnv.GetMethodID (class_ref, "isResponsive", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isResponsive);
			}
		}

		static IntPtr id_getLastActivityTime;
		/// <summary>
		/// Gets the last activity time.
		/// </summary>
		/// <returns>
		/// The last activity time.
		/// </returns>
		public unsafe global::Java.Util.Date LastActivityTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='getLastActivityTime' and count(parameter)=0]"
			[Register ("getLastActivityTime", "()Ljava/util/Date;", "GetGetLastActivityTimeHandler")]
			get {
				if (id_getLastActivityTime == IntPtr.Zero)
					id_getLastActivityTime = JNIEnv.GetMethodID (class_ref, "getLastActivityTime", "()Ljava/util/Date;");
				// The returned Date is a new local reference owned by the wrapper. It may be null
				// before any activity has been recorded, if the Java side returns null.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallObjectMethod (Handle, id_getLastActivityTime), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getLastCommandLine;
		/// <summary>
		/// Gets the last command line.
		/// </summary>
		/// <returns>
		/// The last command line.
		/// </returns>
		public unsafe string LastCommandLine {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='getLastCommandLine' and count(parameter)=0]"
			[Register ("getLastCommandLine", "()Ljava/lang/String;", "GetGetLastCommandLineHandler")]
			get {
				if (id_getLastCommandLine == IntPtr.Zero)
					id_getLastCommandLine = JNIEnv.GetMethodID (class_ref, "getLastCommandLine", "()Ljava/lang/String;");
				// The string is copied into managed memory, and the local reference is released as
				// part of GetString.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getLastCommandLine), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getResponderChain;
		/// <summary>
		/// Gets the chain of responders.
		/// </summary>
		/// <returns>
		/// The chain of responders.
		/// </returns>
		public unsafe global::Java.Lang.IIterable ResponderChain {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='getResponderChain' and count(parameter)=0]"
			[Register ("getResponderChain", "()Ljava/lang/Iterable;", "GetGetResponderChainHandler")]
			get {
				if (id_getResponderChain == IntPtr.Zero)
					id_getResponderChain = JNIEnv.GetMethodID (class_ref, "getResponderChain", "()Ljava/lang/Iterable;");
				// Wraps the Java Iterable as returned, so iterating it reflects the responder
				// chain the Java object holds.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (JNIEnv.CallObjectMethod (Handle, id_getResponderChain), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_addResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_;
		/// <summary>
		/// Adds the responder.
		/// </summary>
		/// <param name="responder">
		/// Responder.
		/// </param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='addResponder' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.responders.IAsciiCommandResponder']]"
		[Register ("addResponder", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;)V", "")]
		public unsafe void AddResponder (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder p0)
		{
			if (id_addResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ == IntPtr.Zero)
				id_addResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ = JNIEnv.GetMethodID (class_ref, "addResponder", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;)V");
			// Responders are offered non-prompt lines in chain order, as described above, so the
			// order of AddResponder calls sets the order in which they see each line.
			JNIEnv.CallVoidMethod (Handle, id_addResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_, new JValue (p0));
		}

		static IntPtr id_addSynchronousResponder;
		/// <summary>
		/// Adds a synchronous responder.
		/// </summary>
		[Register ("addSynchronousResponder", "()V", "")]
		public unsafe void AddSynchronousResponder ()
		{
			if (id_addSynchronousResponder == IntPtr.Zero)
				id_addSynchronousResponder = JNIEnv.GetMethodID (class_ref, "addSynchronousResponder", "()V");
			// Works together with RemoveSynchronousResponder. HasSynchronousResponder reports
			// whether any are currently registered.
			JNIEnv.CallVoidMethod (Handle, id_addSynchronousResponder);
		}

		static IntPtr id_clearResponders;
		/// <summary>
		/// Clears all responders.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='clearResponders' and count(parameter)=0]"
		[Register ("clearResponders", "()V", "")]
		public unsafe void ClearResponders ()
		{
			if (id_clearResponders == IntPtr.Zero)
				id_clearResponders = JNIEnv.GetMethodID (class_ref, "clearResponders", "()V");
			JNIEnv.CallVoidMethod (Handle, id_clearResponders);
		}

		static IntPtr id_connect_Landroid_bluetooth_BluetoothDevice_;
		/// <summary>
		/// Connect to a Bluetooth device.
		/// </summary>
		/// <param name="device">
		/// Bluetooth device.
		/// </param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='connect' and count(parameter)=1 and parameter[1][@type='android.bluetooth.BluetoothDevice']]"
		[Register ("connect", "(Landroid/bluetooth/BluetoothDevice;)V", "")]
		public unsafe void Connect (global::Android.Bluetooth.BluetoothDevice p0)
		{
			if (id_connect_Landroid_bluetooth_BluetoothDevice_ == IntPtr.Zero)
				id_connect_Landroid_bluetooth_BluetoothDevice_ = JNIEnv.GetMethodID (class_ref, "connect", "(Landroid/bluetooth/BluetoothDevice;)V");
			// Only starts a connection to the given Bluetooth device. Use IsConnected and the
			// StateChangedNotification to learn the outcome.
			JNIEnv.CallVoidMethod (Handle, id_connect_Landroid_bluetooth_BluetoothDevice_, new JValue (p0));
		}

		static IntPtr id_disconnect;
		/// <summary>
		/// Disconnect from any connected device.
		/// </summary>
		[Register ("disconnect", "()V", "")]
		public unsafe void Disconnect ()
		{
			if (id_disconnect == IntPtr.Zero)
				id_disconnect = JNIEnv.GetMethodID (class_ref, "disconnect", "()V");
			// An ordinary disconnect. Use PermanentlyDisconnect when automatic reconnection must
			// not follow.
			JNIEnv.CallVoidMethod (Handle, id_disconnect);
		}

		static Delegate cb_executeCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_;
#pragma warning disable 0169
		static Delegate GetExecuteCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_Handler ()
		{
			if (cb_executeCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_ == null)
				cb_executeCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ExecuteCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_);
			return cb_executeCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_;
		}

		static void n_ExecuteCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The peer is looked up without taking ownership of the JNI reference, because the
			// reference belongs to the Java frame that made the call.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand p0 = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed ExecuteCommand, so a subclass override runs when Java code
			// calls executeCommand.
			__this.ExecuteCommand (p0);
		}
#pragma warning restore 0169

		static IntPtr id_executeCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_;
		/// <summary>
		/// Method called when a command is executed.
		/// Our primary purpose is to set it as the command waiting for the next response.
		/// </summary>
		/// <param name="command">
		/// Command.
		/// </param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='executeCommand' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.commands.IAsciiCommand']]"
		[Register ("executeCommand", "(Lcom/uk/cynenia/rfid/asciiprotocol/commands/IAsciiCommand;)V", "GetExecuteCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_Handler")]
		public virtual unsafe void ExecuteCommand (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand p0)
		{
			if (id_executeCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_ == IntPtr.Zero)
				id_executeCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_ = JNIEnv.GetMethodID (class_ref, "executeCommand", "(Lcom/uk/cynenia/rfid/asciiprotocol/commands/IAsciiCommand;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_executeCommand_Lcom_uk_cynenia_rfid_asciiprotocol_commands_IAsciiCommand_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "executeCommand", "(Lcom/uk/cynenia/rfid/asciiprotocol/commands/IAsciiCommand;)V"), new JValue (p0));
		}

		static IntPtr id_permanentlyDisconnect;
		/// <summary>
		/// Prevents auttomatic reconnection
		/// </summary>
		[Register ("permanentlyDisconnect", "()V", "")]
		public unsafe void PermanentlyDisconnect ()
		{
			if (id_permanentlyDisconnect == IntPtr.Zero)
				id_permanentlyDisconnect = JNIEnv.GetMethodID (class_ref, "permanentlyDisconnect", "()V");
			// Unlike Disconnect, this stops automatic reconnection as well.
			JNIEnv.CallVoidMethod (Handle, id_permanentlyDisconnect);
		}

		static Delegate cb_processReceivedLine_Ljava_lang_String_IZ;
#pragma warning disable 0169
		static Delegate GetProcessReceivedLine_Ljava_lang_String_IZHandler ()
		{
			if (cb_processReceivedLine_Ljava_lang_String_IZ == null)
				cb_processReceivedLine_Ljava_lang_String_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, bool>) n_ProcessReceivedLine_Ljava_lang_String_IZ);
			return cb_processReceivedLine_Ljava_lang_String_IZ;
		}

		static void n_ProcessReceivedLine_Ljava_lang_String_IZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, bool p2)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer, because the string reference belongs to the Java caller of this
			// callback. Deleting it here would invalidate the caller's argument.
			string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The line is dispatched to the possibly overridden managed ProcessReceivedLine. This
			// is how a managed subclass sees each received line.
			__this.ProcessReceivedLine (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_processReceivedLine_Ljava_lang_String_IZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='processReceivedLine' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[Register ("processReceivedLine", "(Ljava/lang/String;IZ)V", "GetProcessReceivedLine_Ljava_lang_String_IZHandler")]
		protected virtual unsafe void ProcessReceivedLine (string p0, int p1, bool p2)
		{
			if (id_processReceivedLine_Ljava_lang_String_IZ == IntPtr.Zero)
				id_processReceivedLine_Ljava_lang_String_IZ = JNIEnv.GetMethodID (class_ref, "processReceivedLine", "(Ljava/lang/String;IZ)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// When this object is exactly AsciiCommander the Java method is called virtually. For
			// a managed subclass the call is made non-virtually on the Java class instead.
			// Otherwise a managed override that calls back into this method would loop between the
			// managed side and the Java side.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_processReceivedLine_Ljava_lang_String_IZ, new JValue (native_p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "processReceivedLine", "(Ljava/lang/String;IZ)V"), new JValue (native_p0), new JValue (p1), new JValue (p2));
			// NewString made a local JNI reference. It is released here after either call path,
			// because local references from a managed caller are not freed until the thread
			// returns to Java, and repeated calls would exhaust the local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_processReceivedLines_Ljava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetProcessReceivedLines_Ljava_util_Collection_Handler ()
		{
			if (cb_processReceivedLines_Ljava_util_Collection_ == null)
				cb_processReceivedLines_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ProcessReceivedLines_Ljava_util_Collection_);
			return cb_processReceivedLines_Ljava_util_Collection_;
		}

		static void n_ProcessReceivedLines_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java collection is wrapped without taking ownership, since the caller on the
			// Java side still holds the reference.
			global::System.Collections.Generic.ICollection<string> p0 = global::Android.Runtime.JavaCollection<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ProcessReceivedLines (p0);
		}
#pragma warning restore 0169

		static IntPtr id_processReceivedLines_Ljava_util_Collection_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='processReceivedLines' and count(parameter)=1 and parameter[1][@type='java.util.Collection&lt;java.lang.String&gt;']]"
		[Register ("processReceivedLines", "(Ljava/util/Collection;)V", "GetProcessReceivedLines_Ljava_util_Collection_Handler")]
		protected virtual unsafe void ProcessReceivedLines (global::System.Collections.Generic.ICollection<string> p0)
		{
			if (id_processReceivedLines_Ljava_util_Collection_ == IntPtr.Zero)
				id_processReceivedLines_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "processReceivedLines", "(Ljava/util/Collection;)V");
			// The managed collection is copied into a new Java collection before the call. Changes
			// the Java side makes to it are not seen in p0.
			IntPtr native_p0 = global::Android.Runtime.JavaCollection<string>.ToLocalJniHandle (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_processReceivedLines_Ljava_util_Collection_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "processReceivedLines", "(Ljava/util/Collection;)V"), new JValue (native_p0));
			// The Java collection copy made from p0 is a local reference owned here. It is
			// released on both call paths, so lines received in a batch do not accumulate
			// references.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_removeResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_;
		/// <summary>
		/// Removes the responder.
		/// </summary>
		/// <param name="responder">
		/// Responder.
		/// </param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='removeResponder' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.responders.IAsciiCommandResponder']]"
		[Register ("removeResponder", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;)V", "")]
		public unsafe void RemoveResponder (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder p0)
		{
			if (id_removeResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ == IntPtr.Zero)
				id_removeResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ = JNIEnv.GetMethodID (class_ref, "removeResponder", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;)V");
			JNIEnv.CallVoidMethod (Handle, id_removeResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_, new JValue (p0));
		}

		static IntPtr id_removeSynchronousResponder;
		/// <summary>
		/// Removes the synchronous responder.
		/// </summary>
		[Register ("removeSynchronousResponder", "()V", "")]
		public unsafe void RemoveSynchronousResponder ()
		{
			if (id_removeSynchronousResponder == IntPtr.Zero)
				id_removeSynchronousResponder = JNIEnv.GetMethodID (class_ref, "removeSynchronousResponder", "()V");
			JNIEnv.CallVoidMethod (Handle, id_removeSynchronousResponder);
		}

		static Delegate cb_send_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSend_Ljava_lang_String_Handler ()
		{
			if (cb_send_Ljava_lang_String_ == null)
				cb_send_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Send_Ljava_lang_String_);
			return cb_send_Ljava_lang_String_;
		}

		static void n_Send_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Send (p0);
		}
#pragma warning restore 0169

		static IntPtr id_send_Ljava_lang_String_;
		/// <summary>
		/// Sends a command to the connected device.
		/// </summary>
		/// <param name="command">
		/// Command.
		/// </param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='send' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("send", "(Ljava/lang/String;)V", "GetSend_Ljava_lang_String_Handler")]
		public virtual unsafe void Send (string p0)
		{
			if (id_send_Ljava_lang_String_ == IntPtr.Zero)
				id_send_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "send", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_send_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "send", "(Ljava/lang/String;)V"), new JValue (native_p0));
			// The command string's local reference is freed after the call. A null p0 leads to a
			// zero handle, which is passed on as a Java null.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_setLastActivityTime_Ljava_util_Date_;
		/// <summary>
		/// Sets the last activity time.
		/// </summary>
		/// <param name="lastActivityTime">
		/// Last activity time.
		/// </param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='setLastActivityTime' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
		[Register ("setLastActivityTime", "(Ljava/util/Date;)V", "")]
		protected unsafe void SetLastActivityTime (global::Java.Util.Date p0)
		{
			if (id_setLastActivityTime_Ljava_util_Date_ == IntPtr.Zero)
				id_setLastActivityTime_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "setLastActivityTime", "(Ljava/util/Date;)V");
			// Protected, so only subclasses can change the time reported by LastActivityTime.
			JNIEnv.CallVoidMethod (Handle, id_setLastActivityTime_Ljava_util_Date_, new JValue (p0));
		}

		static Delegate cb_update_Ljava_util_Observable_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetUpdate_Ljava_util_Observable_Ljava_lang_Object_Handler ()
		{
			if (cb_update_Ljava_util_Observable_Ljava_lang_Object_ == null)
				cb_update_Ljava_util_Observable_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Update_Ljava_util_Observable_Ljava_lang_Object_);
			return cb_update_Ljava_util_Observable_Ljava_lang_Object_;
		}

		static void n_Update_Ljava_util_Observable_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.AsciiCommander> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both arguments are wrapped without taking ownership, because the Java observable
			// keeps its own references. p1 may be null.
			global::Java.Util.Observable p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Observable> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Update (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_update_Ljava_util_Observable_Ljava_lang_Object_;
		/// <summary>
		/// Overrides Observer<T> . update.
		/// </summary>
		/// <param name="o">
		/// O.
		/// </param>
		/// <param name="arg">
		/// Argument.
		/// </param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='AsciiCommander']/method[@name='update' and count(parameter)=2 and parameter[1][@type='java.util.Observable'] and parameter[2][@type='java.lang.Object']]"
		[Register ("update", "(Ljava/util/Observable;Ljava/lang/Object;)V", "GetUpdate_Ljava_util_Observable_Ljava_lang_Object_Handler")]
		public virtual unsafe void Update (global::Java.Util.Observable p0, global::Java.Lang.Object p1)
		{
			if (id_update_Ljava_util_Observable_Ljava_lang_Object_ == IntPtr.Zero)
				id_update_Ljava_util_Observable_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/util/Observable;Ljava/lang/Object;)V");
			// Called as a java.util.Observer. This uses the same subclass dispatch rule, so an
			// override that calls base does not recurse.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_update_Ljava_util_Observable_Ljava_lang_Object_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "update", "(Ljava/util/Observable;Ljava/lang/Object;)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Key for reason in STATE_CHANGED_NOTIFICATION notification.
		/// </summary>
		[Register ("REASON_KEY")]
		public const string ReasonKey = "reason_key";
		/// <summary>
		/// Notification field generated when the state of the singleton AsciiCommander changes.
		/// </summary>
		[Register ("STATE_CHANGED_NOTIFICATION")]
		public const string StateChangedNotification = "CYNENIAAsciiCommanderStateChangedNotification";
	}
}
