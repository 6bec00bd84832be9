/*
 * Wraps a Java alert command object through JNI so managed code can configure and create it: each
 * member looks up its Java method ID once, keeps it in a static field, and then calls that method
 * on the Java object this wrapper holds in Handle. The properties read and write the alert
 * settings (duration, buzzer and vibrator switches, tone and several tri-state flags), all passed
 * as Java object references rather than copied values. The class reference and every method ID are
 * static, so they are shared by all instances. class_ref must resolve before any ID lookup, and
 * instance members need a non-zero Handle, which a constructor supplies.
 */
using Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations;

using System;

using Android.Runtime;

using Com.UK.Cynenia.Rfid.Asciiprotocol.Responders;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	/// <summary> The command to cause the remote device to play sound(s) and/or vibrate etc.
	/// 
	/// </summary>
	[Register("com/uk/cynenia/rfid/asciiprotocol/commands/AlertCommand", DoNotGenerateAcw = true)]
	public class AlertCommand:AsciiSelfResponderCommandBase, ICommandParameters
	{
		/// <summary>
		/// Holds the Java class reference that JNIEnv.FindClass fills through the ref argument; it
		/// stays zero until class_ref is first read, then later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Each ID field is zero until its member first runs, then holds the JNI method ID from
		/// that lookup; because they are static, one lookup serves every instance. There is no
		/// locking, so two threads may both do the first lookup for the same method and signature.
		/// </summary>
		private static IntPtr id_ctor;
		private static IntPtr id_getDuration;
		private static IntPtr id_setDuration_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_AlertDuration_;
		private static IntPtr id_getEnableBuzzer;
		private static IntPtr id_setEnableBuzzer_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		private static IntPtr id_getEnableVibrator;
		private static IntPtr id_setEnableVibrator_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		private static IntPtr id_getReadParameters;
		private static IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		private static IntPtr id_getResetParameters;
		private static IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		private static IntPtr id_getTakeNoAction;
		private static IntPtr id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		private static IntPtr id_getTone;
		private static IntPtr id_setTone_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_BuzzerTone_;
		private static IntPtr id_implementsReadParameters;
		private static IntPtr id_implementsResetParameters;
		private static IntPtr id_implementsTakeNoAction;
		private static IntPtr id_synchronousCommand;

        /// <summary>
        /// Tells the Java.Lang.Object base which managed type this wrapper binds, so it can tell
        /// this class apart from subclasses.
        /// </summary>
        protected override Type ThresholdType { get { return typeof(AlertCommand); } }

        /// <summary>
        /// Supplies the Java class matching ThresholdType, resolved through the same cached
        /// class_ref.
        /// </summary>
        protected override IntPtr ThresholdClass { get { return class_ref; } }

        /// <summary>
        /// Wraps a Java reference that already exists instead of creating one; transfer states
        /// whether the wrapper takes over that reference or leaves it with the caller.
        /// </summary>
        protected AlertCommand(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// FindClass is passed java_class_handle by ref so the class is found once and each later
        /// read returns the stored handle.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass("com/uk/cynenia/rfid/asciiprotocol/commands/AlertCommand", ref java_class_handle);
            }
        }

        /// <summary>
        /// Calls the base with IntPtr.Zero, so no Java object exists yet; the body below creates
        /// one and attaches it with SetHandle.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public AlertCommand() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle may already be set before this body runs, for example when the runtime
            // builds the wrapper around a Java object it already has; creating a second Java
            // object would replace that binding, so the body returns at once.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass, the instance is created from the runtime type, so the Java
            // object is of the subclass's own Java peer class and not the plain base class. Both
            // steps use the no-argument signature "()V".
            if (GetType() != typeof(AlertCommand))
            {
                // StartCreateInstance allocates the Java object and returns a local reference,
                // which TransferLocalRef hands to SetHandle; FinishCreateInstance then runs the
                // Java constructor on it.
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                return;
            }

            // For this exact type, the constructor ID is looked up once and reused; the
            // allocate-then-construct order is the same as in the subclass branch.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
        }

        /// <summary>
        /// The getter wraps the returned Java enumeration object; TransferLocalRef lets the wrapper
        /// take over the local reference from the call, so it is not leaked.
        /// </summary>
        public AlertDuration Duration {
            [Register("getDuration", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;", "GetGetDurationHandler")]
            get {
                if (id_getDuration == IntPtr.Zero)
                    id_getDuration = JNIEnv.GetMethodID(class_ref, "getDuration", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;");
                return Java.Lang.Object.GetObject<AlertDuration>(JNIEnv.CallObjectMethod(Handle, id_getDuration), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setDuration", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;)V", "GetSetDuration_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_AlertDuration_Handler")]
            set {
                if (id_setDuration_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_AlertDuration_ == IntPtr.Zero)
                    id_setDuration_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_AlertDuration_ = JNIEnv.GetMethodID(class_ref, "setDuration", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/AlertDuration;)V");
                // The value is cast to IJavaObject so its Java handle is what reaches setDuration;
                // the managed object itself is not sent.
                JNIEnv.CallVoidMethod(Handle, id_setDuration_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_AlertDuration_, new JValue[] { new JValue((IJavaObject)value) });
            }
        }

        /// <summary>
        /// Reads or sets whether the buzzer sounds as a TriState object, which has three possible
        /// states rather than a simple true or false.
        /// </summary>
        public TriState EnableBuzzer {
            [Register("getEnableBuzzer", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetEnableBuzzerHandler")]
            get {
                if (id_getEnableBuzzer == IntPtr.Zero)
                    id_getEnableBuzzer = JNIEnv.GetMethodID(class_ref, "getEnableBuzzer", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return Java.Lang.Object.GetObject<TriState>(JNIEnv.CallObjectMethod(Handle, id_getEnableBuzzer), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setEnableBuzzer", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetEnableBuzzer_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setEnableBuzzer_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setEnableBuzzer_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID(class_ref, "setEnableBuzzer", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                // Same pattern as the Duration setter: look up the ID once, then pass the value's
                // Java handle.
                JNIEnv.CallVoidMethod(Handle, id_setEnableBuzzer_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue[] { new JValue((IJavaObject)value) });
            }
        }

        /// <summary>
        /// Reads or sets the vibrator switch as a TriState, using the same lazy ID lookup and
        /// reference hand-off as EnableBuzzer.
        /// </summary>
        public TriState EnableVibrator {
            [Register("getEnableVibrator", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetEnableVibratorHandler")]
            get {
                if (id_getEnableVibrator == IntPtr.Zero)
                    id_getEnableVibrator = JNIEnv.GetMethodID(class_ref, "getEnableVibrator", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return Java.Lang.Object.GetObject<TriState>(JNIEnv.CallObjectMethod(Handle, id_getEnableVibrator), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setEnableVibrator", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetEnableVibrator_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setEnableVibrator_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setEnableVibrator_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID(class_ref, "setEnableVibrator", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod(Handle, id_setEnableVibrator_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue[] { new JValue((IJavaObject)value) });
            }
        }

        /// <summary>
        /// Reads or sets the TriState read-parameters flag on the Java command;
        /// ImplementsReadParameters reports whether the command supports it.
        /// </summary>
        public TriState ReadParameters {
            [Register("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler")]
            get {
                if (id_getReadParameters == IntPtr.Zero)
                    id_getReadParameters = JNIEnv.GetMethodID(class_ref, "getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return Java.Lang.Object.GetObject<TriState>(JNIEnv.CallObjectMethod(Handle, id_getReadParameters), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID(class_ref, "setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod(Handle, id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue[] { new JValue((IJavaObject)value) });
            }
        }

        /// <summary>
        /// Reads or sets the TriState reset-parameters flag; its support is reported by
        /// ImplementsResetParameters.
        /// </summary>
        public TriState ResetParameters {
            [Register("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler")]
            get {
                if (id_getResetParameters == IntPtr.Zero)
                    id_getResetParameters = JNIEnv.GetMethodID(class_ref, "getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return Java.Lang.Object.GetObject<TriState>(JNIEnv.CallObjectMethod(Handle, id_getResetParameters), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID(class_ref, "setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod(Handle, id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue[] { new JValue((IJavaObject)value) });
            }
        }

        /// <summary>
        /// Reads or sets the TriState take-no-action flag; ImplementsTakeNoAction reports whether
        /// the command supports it.
        /// </summary>
        public TriState TakeNoAction {
            [Register("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler")]
            get {
                if (id_getTakeNoAction == IntPtr.Zero)
                    id_getTakeNoAction = JNIEnv.GetMethodID(class_ref, "getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return Java.Lang.Object.GetObject<TriState>(JNIEnv.CallObjectMethod(Handle, id_getTakeNoAction), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID(class_ref, "setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod(Handle, id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue[] { new JValue((IJavaObject)value) });
            }
        }

        /// <summary>
        /// Reads or sets the buzzer tone as a BuzzerTone Java object, with the same ownership rules
        /// as Duration.
        /// </summary>
        public BuzzerTone Tone {
            [Register("getTone", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;", "GetGetToneHandler")]
            get {
                if (id_getTone == IntPtr.Zero)
                    id_getTone = JNIEnv.GetMethodID(class_ref, "getTone", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;");
                return Java.Lang.Object.GetObject<BuzzerTone>(JNIEnv.CallObjectMethod(Handle, id_getTone), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setTone", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;)V", "GetSetTone_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_BuzzerTone_Handler")]
            set {
                if (id_setTone_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_BuzzerTone_ == IntPtr.Zero)
                    id_setTone_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_BuzzerTone_ = JNIEnv.GetMethodID(class_ref, "setTone", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/BuzzerTone;)V");
                JNIEnv.CallVoidMethod(Handle, id_setTone_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_BuzzerTone_, new JValue[] { new JValue((IJavaObject)value) });
            }
        }

        /// <summary>
        /// Asks the Java object whether it supports the read-parameters option. The JNI boolean
        /// result is returned as a C# bool, and the call needs a live Handle.
        /// </summary>
        [Register("implementsReadParameters", "()Z", "")]
        public bool ImplementsReadParameters()
        {
            if (id_implementsReadParameters == IntPtr.Zero)
                id_implementsReadParameters = JNIEnv.GetMethodID(class_ref, "implementsReadParameters", "()Z");
            return JNIEnv.CallBooleanMethod(Handle, id_implementsReadParameters);
        }

        /// <summary>
        /// Asks the Java object whether it supports the reset-parameters option, in the same way as
        /// ImplementsReadParameters.
        /// </summary>
        [Register("implementsResetParameters", "()Z", "")]
        public bool ImplementsResetParameters()
        {
            if (id_implementsResetParameters == IntPtr.Zero)
                id_implementsResetParameters = JNIEnv.GetMethodID(class_ref, "implementsResetParameters", "()Z");
            return JNIEnv.CallBooleanMethod(Handle, id_implementsResetParameters);
        }

        /// <summary>
        /// Asks the Java object whether it supports the take-no-action option, in the same way as
        /// the two checks above.
        /// </summary>
        [Register("implementsTakeNoAction", "()Z", "")]
        public bool ImplementsTakeNoAction()
        {
            if (id_implementsTakeNoAction == IntPtr.Zero)
                id_implementsTakeNoAction = JNIEnv.GetMethodID(class_ref, "implementsTakeNoAction", "()Z");
            return JNIEnv.CallBooleanMethod(Handle, id_implementsTakeNoAction);
        }

        /// <summary>
        /// Static factory: it uses GetStaticMethodID and calls on class_ref instead of Handle, so
        /// no instance is needed. The Java object it returns is wrapped as an AlertCommand, and the
        /// wrapper takes over its local reference.
        /// </summary>
        [Register("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/AlertCommand;", "")]
        public static AlertCommand SynchronousCommand()
        {
            if (id_synchronousCommand == IntPtr.Zero)
                id_synchronousCommand = JNIEnv.GetStaticMethodID(class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/AlertCommand;");
            return Java.Lang.Object.GetObject<AlertCommand>(JNIEnv.CallStaticObjectMethod(class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
        }
    }
}
