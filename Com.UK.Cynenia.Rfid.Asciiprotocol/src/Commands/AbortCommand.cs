/*
 * Wraps a Java ABORT command class so managed code can create the command or get a synchronous
 * instance through JNI. The Java class reference and method IDs are looked up on first use and
 * kept in static fields. Each call then goes to the Java object held in Handle. Constructors
 * either wrap an existing Java reference or build a new Java object.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.UK.Cynenia.Rfid.Asciiprotocol;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Commands;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Device;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Responders;
using Java.IO;
using Java.Lang;
using Java.Util;
namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	/// <summary>
	/// <para>Sends an ABORT command to the reader</para>
	/// </summary>
	/// <remarks>
	/// <para>The command has no parameters and stops the effect of the last command sent.</para>
	/// <para>It may not have an instant effect.</para>
	/// </remarks>
	/// <seealso cref="Responders.AsciiSelfResponderCommandBase.SynchronousCommandResponder" />
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/AbortCommand", DoNotGenerateAcw=true)]
	public class AbortCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand {
		/// <summary>
		/// Cached Java class reference, filled by FindClass through the ref argument the first time
		/// class_ref is read.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/AbortCommand", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, tells the binding runtime which Java class and managed type
		/// this level of the hierarchy stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AbortCommand); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer states whether this wrapper takes over
		/// the reference.
		/// </summary>
		protected AbortCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='AbortCommand']/constructor[@name='AbortCommand' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public AbortCommand ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so a non-zero Handle here means a Java peer is
			// already attached and a second one must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the instance is created from the runtime type so that the
			// subclass's own Java class is instantiated rather than AbortCommand's.
			if (GetType () != typeof (AbortCommand)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor method ID is fetched once and reused by later instances.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// TransferLocalRef lets the wrapper take over the local reference returned by
			// StartCreateInstance.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object allocated by StartCreateInstance.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_synchronousCommand;
		/// <summary>
		/// <para>Returns a new AbortCommand instance set to be executed synchronously</para>
		/// </summary>
		/// <returns>
		/// <para>An AbortCommand instance</para>
		/// </returns>
		[global::Android.Runtime.Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/AbortCommand;", "")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.AbortCommand SynchronousCommand ()
		{
			// The static method ID is cached after the first lookup.
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/AbortCommand;");
			// The returned local reference is handed to GetObject, which wraps it as a managed
			// AbortCommand.
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.AbortCommand> (JNIEnv.CallStaticObjectMethod (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
		}

	}
}
