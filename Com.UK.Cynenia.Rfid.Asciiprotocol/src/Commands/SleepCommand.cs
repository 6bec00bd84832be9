/*
 * Exposes a Java sleep command object to C# through JNI, in the same way as the read command
 * binding. The public constructor creates the Java object and binds this peer to it, while the
 * protected constructor wraps an existing reference such as the one returned by the static
 * SynchronousCommand. Class and method IDs are looked up on first use and cached in static fields
 * shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='SleepCommand']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/SleepCommand", DoNotGenerateAcw=true)]
	public class SleepCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase {
		/// <summary>
		/// Hides the base class field so that SleepCommand keeps its own cached Java class
		/// reference.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/SleepCommand", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SleepCommand); }
		}

		protected SleepCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='SleepCommand']/constructor[@name='SleepCommand' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SleepCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given IntPtr.Zero, so Handle is normally zero here; if it
			// is non-zero, the peer is already bound and no Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created through its own runtime type, so its Java
				// counterpart is instantiated rather than a plain SleepCommand.
				if (GetType () != typeof (SleepCommand)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Constructor-ID path for the exact type. Ownership of the new local reference
				// passes to this peer.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Static factory ID, resolved once against class_ref and then reused on every later call.
		/// </summary>
		static IntPtr id_synchronousCommand;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='SleepCommand']/method[@name='synchronousCommand' and count(parameter)=0]"
		[Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/SleepCommand;", "")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.SleepCommand SynchronousCommand ()
		{
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/SleepCommand;");
			// The Java result is wrapped as a managed SleepCommand, which takes over the returned
			// local reference.
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.SleepCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
		}

	}
}
