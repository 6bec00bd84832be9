/*
 * Binds a Java command object that managed code can create directly or obtain from the static
 * SynchronousCommand factory. It adds no properties beyond those of its base command class. Class
 * and method lookups are each done once and cached in static fields.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='FactoryDefaultsCommand']"
	[global::Android.Runtime.Register("com/uk/cynenia/rfid/asciiprotocol/commands/FactoryDefaultsCommand", DoNotGenerateAcw=true)]
	public class FactoryDefaultsCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase {
		/// <summary>
		/// Per-type cache for the Java class reference, kept separate from the base class's cache
		/// of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/FactoryDefaultsCommand", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name this type's Java class and managed type for the
		/// runtime.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FactoryDefaultsCommand); }
		}

		protected FactoryDefaultsCommand (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='FactoryDefaultsCommand']/constructor[@name='FactoryDefaultsCommand' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe FactoryDefaultsCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// There is nothing to build if a Java object is already attached.
			if (Handle != IntPtr.Zero)
				return;

			// When GetType() is a subclass, the Java object is created from that subclass's Java
			// type.
			if (GetType () != typeof (FactoryDefaultsCommand)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The <init> ID is fetched once; the object is allocated, its local reference is
			// adopted by SetHandle, and then the constructor is invoked.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_synchronousCommand;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='FactoryDefaultsCommand']/method[@name='synchronousCommand' and count(parameter)=0]"
		[Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/FactoryDefaultsCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.FactoryDefaultsCommand SynchronousCommand ()
		{
			// Static call through class_ref; the result is wrapped as a FactoryDefaultsCommand
			// that owns the returned local reference.
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/FactoryDefaultsCommand;");
			return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.FactoryDefaultsCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
		}
	}
}
