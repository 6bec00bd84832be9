/*
 * Binds the Java SwitchSinglePressCommand class for .NET. The class handle is looked up by name on
 * first use and cached. SynchronousCommand calls the Java static factory through JNI and wraps the
 * returned Java object in this class.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands {
    /// <summary>The switch press command for a single press: the reader acts as if its trigger were pressed once.</summary>
    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/SwitchSinglePressCommand", DoNotGenerateAcw=true)]
    public class SwitchSinglePressCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.SwitchPressCommand {
        internal new static IntPtr java_class_handle;
        internal new static IntPtr class_ref {
            // FindClass fills java_class_handle on the first call and reuses it afterwards.
            get { return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/SwitchSinglePressCommand", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (SwitchSinglePressCommand); }
        }

        /// <summary>
        /// The runtime uses this to wrap an existing Java instance; transfer says how the wrapper
        /// takes over the JNI reference.
        /// </summary>
        protected SwitchSinglePressCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_synchronousCommand;
        /// <summary>Returns a new SwitchSinglePressCommand set to be executed synchronously.</summary>
        [global::Android.Runtime.Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/SwitchSinglePressCommand;", "")]
        public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.SwitchSinglePressCommand SynchronousCommand ()
        {
            // The method ID is looked up once and then reused from id_synchronousCommand.
            if (id_synchronousCommand == IntPtr.Zero)
                id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/SwitchSinglePressCommand;");
            // TransferLocalRef hands the local reference returned by the call to the wrapper,
            // which then owns it.
            return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.SwitchSinglePressCommand> (JNIEnv.CallStaticObjectMethod (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
        }
    }
}
