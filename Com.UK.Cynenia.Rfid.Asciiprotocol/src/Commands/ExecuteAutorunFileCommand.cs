/*
 * Binds a Java command object that managed code can create through the public constructor or
 * through the static SynchronousCommand factory. The wrapper adds no properties of its own. Both
 * paths yield a wrapper whose Handle refers to the Java object.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='ExecuteAutorunFileCommand']"
	[global::Android.Runtime.Register("com/uk/cynenia/rfid/asciiprotocol/commands/ExecuteAutorunFileCommand", DoNotGenerateAcw=true)]
	public class ExecuteAutorunFileCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase {
		/// <summary>
		/// Hides the base class's cached class reference; class_ref fills it on first access.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/ExecuteAutorunFileCommand", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ExecuteAutorunFileCommand); }
		}

		/// <summary>
		/// Wraps a Java object already created elsewhere, with ownership set by transfer.
		/// </summary>
		protected ExecuteAutorunFileCommand (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='ExecuteAutorunFileCommand']/constructor[@name='ExecuteAutorunFileCommand' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ExecuteAutorunFileCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java peer is already attached to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Managed subclasses are created from their own Java type so that the Java object
			// matches the managed type.
			if (GetType () != typeof (ExecuteAutorunFileCommand)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Two-step creation: allocate the object, record the handle, then run the Java
			// constructor whose ID is cached in id_ctor.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_synchronousCommand;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='ExecuteAutorunFileCommand']/method[@name='synchronousCommand' and count(parameter)=0]"
		[Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/ExecuteAutorunFileCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.ExecuteAutorunFileCommand SynchronousCommand ()
		{
			// The static method ID is looked up once; the returned Java object is wrapped and its
			// local reference is handed to the wrapper.
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/ExecuteAutorunFileCommand;");
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.ExecuteAutorunFileCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
		}
	}
}
