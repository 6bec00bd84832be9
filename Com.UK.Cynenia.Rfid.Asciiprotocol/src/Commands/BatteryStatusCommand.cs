/*
 * Wraps the Java BatteryStatusCommand class for C# through JNI, forwarding each member to the Java
 * object behind Handle and keeping only the class reference and cached method IDs. The two
 * properties are read-only, so values come from the Java side only. The constructor and
 * SynchronousCommand follow the same peer-creation and wrapping pattern as the other command
 * wrappers.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/BatteryStatusCommand", DoNotGenerateAcw=true)]
    public class BatteryStatusCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase {
        /// <summary>
        /// This field caches this class's own Java class reference and hides the base class's
        /// field.
        /// </summary>
        internal new static IntPtr java_class_handle;
        internal new static IntPtr class_ref {
            get { return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/BatteryStatusCommand", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (BatteryStatusCommand); }
        }

        protected BatteryStatusCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static IntPtr id_ctor;
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe BatteryStatusCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a Java object is already attached to this managed peer.
            if (Handle != IntPtr.Zero)
                return;

            // A managed subclass gets the Java type registered for it, so that its overrides can
            // be reached from Java.
            if (GetType () != typeof (BatteryStatusCommand)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "()V");
                return;
            }

            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        }

        /// <summary>
        /// This read-only int comes straight from CallIntMethod, with no conversion or range check.
        /// </summary>
        static IntPtr id_getBatteryLevel;
        public unsafe int BatteryLevel {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BatteryStatusCommand']/method[@name='getBatteryLevel' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getBatteryLevel", "()I", "GetGetBatteryLevelHandler")]
            get {
                if (id_getBatteryLevel == IntPtr.Zero)
                    id_getBatteryLevel = JNIEnv.GetMethodID (class_ref, "getBatteryLevel", "()I");
                return JNIEnv.CallIntMethod  (Handle, id_getBatteryLevel);
            }
        }

        static IntPtr id_getChargeStatus;
        public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState ChargeStatus {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BatteryStatusCommand']/method[@name='getChargeStatus' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getChargeStatus", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;", "GetGetChargeStatusHandler")]
            get {
                if (id_getChargeStatus == IntPtr.Zero)
                    id_getChargeStatus = JNIEnv.GetMethodID (class_ref, "getChargeStatus", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ChargeState;");
                // The Java result is wrapped as a ChargeState object; a null Java value gives
                // null.
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ChargeState> (JNIEnv.CallObjectMethod  (Handle, id_getChargeStatus), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// This static factory calls the Java class directly and wraps the returned instance, so no
        /// constructed object is needed first.
        /// </summary>
        static IntPtr id_synchronousCommand;
        [global::Android.Runtime.Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/BatteryStatusCommand;", "")]
        public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.BatteryStatusCommand SynchronousCommand ()
        {
            if (id_synchronousCommand == IntPtr.Zero)
                id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/BatteryStatusCommand;");
            return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.BatteryStatusCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
        }

    }
}
