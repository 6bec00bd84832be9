/*
 * Binds a Java command object that holds a java.util.Date so managed code can create it and read
 * or set its date. Each member looks up a Java method ID once, keeps it in a static field, then
 * calls that method on the Java object behind Handle. Any returned reference is wrapped in a
 * managed object. Instances come from the public constructor or from the static SynchronousCommand
 * factories.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateCommand']"
	[global::Android.Runtime.Register("com/uk/cynenia/rfid/asciiprotocol/commands/DateCommand", DoNotGenerateAcw=true)]
	public class DateCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase {
		/// <summary>
		/// Cached global reference to the Java class, filled by the first read of class_ref; it
		/// hides the base class field so this type resolves its own class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/DateCommand", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DateCommand); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the
		/// reference it is given.
		/// </summary>
		protected DateCommand (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateCommand']/constructor[@name='DateCommand' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DateCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java peer exists, so none is created here.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass gets a Java object of its own registered Java type, found from
			// GetType(), instead of a plain DateCommand.
			if (GetType () != typeof (DateCommand)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Allocation and the constructor call are split so that Handle is set before the Java
			// constructor runs.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_getDate;
		static IntPtr id_setDate_Ljava_util_Date_;
		public unsafe global::Java.Util.Date Date {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateCommand']/method[@name='getDate' and count(parameter)=0]"
			[Register ("getDate", "()Ljava/util/Date;", "GetGetDateHandler")]
			get {
				// The ID is looked up on first read; the returned local reference is handed to the
				// new wrapper, and a null Java date gives null.
				if (id_getDate == IntPtr.Zero)
					id_getDate = JNIEnv.GetMethodID (class_ref, "getDate", "()Ljava/util/Date;");
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getDate), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateCommand']/method[@name='setDate' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
			[Register ("setDate", "(Ljava/util/Date;)V", "GetSetDate_Ljava_util_Date_Handler")]
			set {
				// The setter's ID is likewise cached on first write.
				if (id_setDate_Ljava_util_Date_ == IntPtr.Zero)
					id_setDate_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "setDate", "(Ljava/util/Date;)V");
				JNIEnv.CallVoidMethod (Handle, id_setDate_Ljava_util_Date_, new JValue (value));
			}
		}

		static IntPtr id_synchronousCommand;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateCommand']/method[@name='synchronousCommand' and count(parameter)=0]"
		[Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/DateCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.DateCommand SynchronousCommand ()
		{
			// Calls the static Java factory and wraps the DateCommand it returns, with the wrapper
			// owning its local reference.
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/DateCommand;");
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.DateCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
		}
		static IntPtr id_synchronousCommand_Ljava_util_Date_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateCommand']/method[@name='synchronousCommand' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
		[Register ("synchronousCommand", "(Ljava/util/Date;)Lcom/uk/cynenia/rfid/asciiprotocol/commands/DateCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.DateCommand SynchronousCommand (global::Java.Util.Date p0)
		{
			// Same factory, with p0 passed to Java as the date argument.
			if (id_synchronousCommand_Ljava_util_Date_ == IntPtr.Zero)
				id_synchronousCommand_Ljava_util_Date_ = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "(Ljava/util/Date;)Lcom/uk/cynenia/rfid/asciiprotocol/commands/DateCommand;");
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.DateCommand __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.DateCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand_Ljava_util_Date_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}
}
