/*
 * Lets .NET code create a Java TimeCommand, read and set its Time as a java.util.Date, and get
 * instances from the Java class's two static synchronousCommand methods. Each member looks up its
 * JNI class or method ID once, keeps it in a static field, and then forwards the call to the Java
 * object in Handle or to the class itself. Java objects that come back are local references handed
 * to wrappers with TransferLocalRef, so each wrapper owns and releases its reference.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/TimeCommand", DoNotGenerateAcw=true)]
	public class TimeCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase {
		/// <summary>
		/// Holds the Java class reference that class_ref fills in. It is declared new so this class
		/// keeps its own cache instead of sharing the base class's field.
		/// </summary>
		internal new static IntPtr java_class_handle;
		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public TimeCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime builds this wrapper around an existing Java
			// object, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			// For a .NET subclass, the Java object is created from the subclass's own registered
			// Java type rather than from TimeCommand's class, so the Java peer matches the managed
			// type.
			if (GetType () != typeof (TimeCommand)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs only after SetHandle has tied the allocated object to
				// this wrapper, so any call back into .NET during construction can find it.
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
			// The constructor ID is looked up by the first instance and reused by every later one.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
		protected TimeCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/TimeCommand", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class and .NET type this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof (TimeCommand);
			}
		}

		static IntPtr id_getTime;
		static IntPtr id_setTime_Ljava_util_Date_;
		public unsafe global::Java.Util.Date Time {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TimeCommand']/method[@name='getTime' and count(parameter)=0]"
			[Register ("getTime", "()Ljava/util/Date;", "GetGetTimeHandler")]
			get {
				// The ID is looked up on first use. The signature string must match the Java
				// method exactly, or the lookup fails.
				if (id_getTime == IntPtr.Zero)
					id_getTime = JNIEnv.GetMethodID (class_ref, "getTime", "()Ljava/util/Date;");
				try {
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getTime), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TimeCommand']/method[@name='setTime' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
			[Register ("setTime", "(Ljava/util/Date;)V", "GetSetTime_Ljava_util_Date_Handler")]
			set {
				if (id_setTime_Ljava_util_Date_ == IntPtr.Zero)
					id_setTime_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "setTime", "(Ljava/util/Date;)V");
				// The Date goes to Java as its object reference, in a one-slot JNI argument array
				// on the stack.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setTime_Ljava_util_Date_, __args);
			}
		}

		static IntPtr id_synchronousCommand;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TimeCommand']/method[@name='synchronousCommand' and count(parameter)=0]"
		[Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/TimeCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.TimeCommand SynchronousCommand ()
		{
			// Static methods are called on the class reference, not on an instance handle. The
			// returned reference is wrapped as a TimeCommand, and a null Java result gives null.
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/TimeCommand;");
			try {
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.TimeCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_synchronousCommand_Ljava_util_Date_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TimeCommand']/method[@name='synchronousCommand' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
		[Register ("synchronousCommand", "(Ljava/util/Date;)Lcom/uk/cynenia/rfid/asciiprotocol/commands/TimeCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.TimeCommand SynchronousCommand (global::Java.Util.Date p0)
		{
			if (id_synchronousCommand_Ljava_util_Date_ == IntPtr.Zero)
				id_synchronousCommand_Ljava_util_Date_ = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "(Ljava/util/Date;)Lcom/uk/cynenia/rfid/asciiprotocol/commands/TimeCommand;");
			try {
				// Same as the parameterless overload, but passes p0 as the single argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.TimeCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand_Ljava_util_Date_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
