/*
 * Binds a Java command object whose Value is a java.util.Date, and exposes construction, the Value
 * property and two static SynchronousCommand factories. Each property and factory resolves the
 * class through class_ref and resolves its method ID once into a static field. It then invokes the
 * method on Handle or on the class, and wraps returned objects so the wrapper owns the local
 * reference. The class handle and all method IDs are static and so are shared by every instance.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateTimeCommand']"
	[global::Android.Runtime.Register("com/uk/cynenia/rfid/asciiprotocol/commands/DateTimeCommand", DoNotGenerateAcw=true)]
	public class DateTimeCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase {
		/// <summary>
		/// Global class reference cached by JNIEnv.FindClass on first use and reused for every
		/// later lookup.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/DateTimeCommand", ref java_class_handle);
			}
		}

		/// <summary>
		/// Points the runtime at DateTimeCommand's own Java class and managed type instead of those
		/// of the base class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DateTimeCommand); }
		}

		/// <summary>
		/// Used when an existing Java DateTimeCommand is wrapped; transfer decides who owns
		/// javaReference.
		/// </summary>
		protected DateTimeCommand (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateTimeCommand']/constructor[@name='DateTimeCommand' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DateTimeCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer was already attached during base construction, the method stops so
			// that no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// Subclasses build their Java object from their own type's registered Java class, so
			// this branch never uses the DateTimeCommand constructor ID.
			if (GetType () != typeof (DateTimeCommand)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// StartCreateInstance allocates the Java object, and SetHandle adopts its local
			// reference before FinishCreateInstance runs the constructor.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_getValue;
		static IntPtr id_setValue_Ljava_util_Date_;
		public unsafe global::Java.Util.Date Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateTimeCommand']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Ljava/util/Date;", "GetGetValueHandler")]
			get {
				// getValue's ID is resolved once; the resulting wrapper owns the returned local
				// reference, and a null result stays null.
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()Ljava/util/Date;");
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getValue), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateTimeCommand']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
			[Register ("setValue", "(Ljava/util/Date;)V", "GetSetValue_Ljava_util_Date_Handler")]
			set {
				// setValue's ID is resolved once; value travels to Java wrapped in a JValue.
				if (id_setValue_Ljava_util_Date_ == IntPtr.Zero)
					id_setValue_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "setValue", "(Ljava/util/Date;)V");
				JNIEnv.CallVoidMethod (Handle, id_setValue_Ljava_util_Date_, new JValue (value));
			}
		}

		static IntPtr id_synchronousCommand;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateTimeCommand']/method[@name='synchronousCommand' and count(parameter)=0]"
		[Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/DateTimeCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.DateTimeCommand SynchronousCommand ()
		{
			// Invokes the static no-argument factory on the class rather than on an instance, and
			// wraps its result.
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/DateTimeCommand;");
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.DateTimeCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
		}
		static IntPtr id_synchronousCommand_Ljava_util_Date_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='DateTimeCommand']/method[@name='synchronousCommand' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
		[Register ("synchronousCommand", "(Ljava/util/Date;)Lcom/uk/cynenia/rfid/asciiprotocol/commands/DateTimeCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.DateTimeCommand SynchronousCommand (global::Java.Util.Date p0)
		{
			// One-argument overload: p0 is passed as the Java Date parameter, and the returned
			// object is wrapped with ownership of its local reference.
			if (id_synchronousCommand_Ljava_util_Date_ == IntPtr.Zero)
				id_synchronousCommand_Ljava_util_Date_ = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "(Ljava/util/Date;)Lcom/uk/cynenia/rfid/asciiprotocol/commands/DateTimeCommand;");
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.DateTimeCommand __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.DateTimeCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand_Ljava_util_Date_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}
}
