/*
 * Exposes a Java SWITCH command object to C#. Each property and method forwards through JNI to the
 * Java getter, setter or method of the same name on the object held in Handle. The Java class
 * reference and every method ID are looked up on first use and kept in static fields, so later
 * calls skip the lookup. Object results are wrapped with TransferLocalRef, so the managed wrapper
 * takes over the JNI local reference it was given. Instances come from three places: the public
 * constructor, the static SynchronousCommand, or the protected handle constructor used when an
 * existing Java object is wrapped.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands {
    /// <summary>A command which handles the SWITCH response.</summary>
    /// <remarks>A command which handles the SWITCH response. This command issues the SWITCH and given
    /// parameters to determine what action to assign to a button press. The command can read or reset the
    /// current switch parameters and also query whether events are enabled/disabled. As the command
    /// handles the response from an (asynchronous) SWITCH, it will be receive all SWITCH events (although some
    /// may be disabled). The events described in this SWITCH command represent the possible settings
    /// various buttons and triggers can be assigned to.
    /// <para>To be notified of events add this command to the AsciiCommander's response queue.
    /// F.g. via the AsciiCommander.AddResponder() method.
    /// </para>
    /// 
    /// </remarks>
    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/SwitchActionCommand", DoNotGenerateAcw=true)]
    public class SwitchActionCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters {
        /// <summary>
        /// Holds the Java class reference. JNIEnv.FindClass fills it on the first access to
        /// class_ref and returns the stored value after that, so every member below shares one
        /// class lookup.
        /// </summary>
        internal  static IntPtr java_class_handle;
        /// <summary>
        /// The Java class that every method ID in this type is resolved against. The name string
        /// must match the one in the Register attribute above, or every GetMethodID lookup below
        /// would fail.
        /// </summary>
        internal  static IntPtr class_ref {
            get { return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/SwitchActionCommand", ref java_class_handle); }
        }

        /// <summary>
        /// Gives the Java.Lang.Object base the Java class of this exact type. It pairs with
        /// ThresholdType, which names the matching managed type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// The managed counterpart of ThresholdClass. Both name SwitchActionCommand itself and not
        /// any subclass.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (SwitchActionCommand); }
        }

        /// <summary>
        /// Wraps a Java object that already exists, adopting javaReference under the given
        /// ownership rule instead of creating a new Java instance.
        /// </summary>
        protected SwitchActionCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// ID of the no-argument Java constructor. It is resolved the first time this exact type is
        /// constructed and reused after that.
        /// </summary>
        static IntPtr id_ctor;
        /// <summary>Constructs the appropriate SWITCH command.</summary>
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public SwitchActionCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means a Java object is already bound to this wrapper, so the
            // constructor returns without creating a second one.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass, creation goes by the runtime type and the "()V" signature
            // instead of this class's stored ID. As a result the Java object is built for the
            // subclass, not as a plain SwitchActionCommand. Creation happens in two steps:
            // StartCreateInstance allocates the object and SetHandle takes its local reference,
            // then FinishCreateInstance runs the Java constructor on that handle.
            if (GetType () != typeof (SwitchActionCommand)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "()V");
                return;
            }

            // Exact SWITCH type: resolve the constructor ID once, then allocate and initialise the
            // Java object in the same two steps as the subclass path.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        }


        /// <summary>
        /// Method IDs for the asynchronous-reporting getter and setter. Each starts at IntPtr.Zero
        /// and is filled the first time its accessor runs.
        /// </summary>
        static IntPtr id_getAsynchronousReportingEnabled;
        static IntPtr id_setAsynchronousReportingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
        /// <summary>Gets or sets the state of asynchronous reporting.</summary>
        /// <value>The asynchronous reporting enabled state as a com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState value.</value>
        public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState AsynchronousReportingEnabled {
            [global::Android.Runtime.Register ("getAsynchronousReportingEnabled", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetAsynchronousReportingEnabledHandler")]
            get {
                // A zero ID means this accessor has not run before, so the ID is looked up here
                // once. Any later or concurrent lookup stores the same ID for the same class.
                if (id_getAsynchronousReportingEnabled == IntPtr.Zero)
                    id_getAsynchronousReportingEnabled = JNIEnv.GetMethodID (class_ref, "getAsynchronousReportingEnabled", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                // The Java getter returns a local reference. TransferLocalRef hands it to the
                // TriState wrapper, which then owns it, so no DeleteLocalRef follows here.
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getAsynchronousReportingEnabled), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setAsynchronousReportingEnabled", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetAsynchronousReportingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setAsynchronousReportingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setAsynchronousReportingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setAsynchronousReportingEnabled", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                // JValue carries the TriState wrapper's JNI handle into the Java setter. Nothing
                // is stored on the managed side.
                JNIEnv.CallVoidMethod (  Handle, id_setAsynchronousReportingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
            }
        }


        /// <summary>
        /// Same lazy-ID pattern, here for the SwitchAction tied to a double press.
        /// </summary>
        static IntPtr id_getDoublePressAction;
        static IntPtr id_setDoublePressAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchAction_;
        /// <summary>Gets or sets the action to be taken when a button is double pressed.</summary>
        /// <value>The action that should be taken when a button is double pressed as a com.uk.cynenia.rfid.asciiprotocol.enumerations.SwitchAction value.</value>
        public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction DoublePressAction {
            [global::Android.Runtime.Register ("getDoublePressAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;", "GetGetDoublePressActionHandler")]
            get {
                if (id_getDoublePressAction == IntPtr.Zero)
                    id_getDoublePressAction = JNIEnv.GetMethodID (class_ref, "getDoublePressAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
                // Every read makes a fresh JNI call and returns a new wrapper around the Java
                // SwitchAction. No value is cached in this class.
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> (JNIEnv.CallObjectMethod (Handle, id_getDoublePressAction), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setDoublePressAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;)V", "GetSetDoublePressAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchAction_Handler")]
            set {
                if (id_setDoublePressAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchAction_ == IntPtr.Zero)
                    id_setDoublePressAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchAction_ = JNIEnv.GetMethodID (class_ref, "setDoublePressAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;)V");
                JNIEnv.CallVoidMethod (  Handle, id_setDoublePressAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchAction_, new JValue (value));
            }
        }


        /// <summary>
        /// IDs for the read-parameters accessors. The flag itself lives only in the Java object.
        /// </summary>
        static IntPtr id_getReadParameters;
        static IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
        /// <summary>Gets or sets the read parameters state.</summary>
        /// <value>The read parameters state as a com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState value.</value>
        public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ReadParameters {
            [global::Android.Runtime.Register ("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler")]
            get {
                if (id_getReadParameters == IntPtr.Zero)
                    id_getReadParameters = JNIEnv.GetMethodID (class_ref, "getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getReadParameters), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod (  Handle, id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
            }
        }


        /// <summary>
        /// IDs for the reset-parameters accessors, filled on first use like the others.
        /// </summary>
        static IntPtr id_getResetParameters;
        static IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
        /// <summary>Gets or sets the reset parameters state.</summary>
        /// <value>The reset parameters state as a com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState value.</value>
        public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ResetParameters {
            [global::Android.Runtime.Register ("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler")]
            get {
                if (id_getResetParameters == IntPtr.Zero)
                    id_getResetParameters = JNIEnv.GetMethodID (class_ref, "getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getResetParameters), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod (  Handle, id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
            }
        }


        /// <summary>
        /// IDs for the single-press action accessors. This property has the same shape as
        /// DoublePressAction but calls its own Java methods.
        /// </summary>
        static IntPtr id_getSinglePressAction;
        static IntPtr id_setSinglePressAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchAction_;
        /// <summary>Gets or sets the action to be taken when a button is pressed.</summary>
        /// <value>The action that should be taken when a button is single pressed as a com.uk.cynenia.rfid.asciiprotocol.enumerations.SwitchAction value.</value>
        public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction SinglePressAction {
            [global::Android.Runtime.Register ("getSinglePressAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;", "GetGetSinglePressActionHandler")]
            get {
                if (id_getSinglePressAction == IntPtr.Zero)
                    id_getSinglePressAction = JNIEnv.GetMethodID (class_ref, "getSinglePressAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> (JNIEnv.CallObjectMethod (Handle, id_getSinglePressAction), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setSinglePressAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;)V", "GetSetSinglePressAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchAction_Handler")]
            set {
                if (id_setSinglePressAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchAction_ == IntPtr.Zero)
                    id_setSinglePressAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchAction_ = JNIEnv.GetMethodID (class_ref, "setSinglePressAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;)V");
                JNIEnv.CallVoidMethod (  Handle, id_setSinglePressAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchAction_, new JValue (value));
            }
        }


        /// <summary>
        /// IDs for the TakeNoAction accessors. The TriState passes straight through to the Java
        /// getter and setter.
        /// </summary>
        static IntPtr id_getTakeNoAction;
        static IntPtr id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
        /// <summary>Gets or sets the parameter controlling whether the taking of action by the device (e.g. displaying the inventory screen) should be inhibited.</summary>
        /// <value>A com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState value indicating whether the taking of action should be inhibited.</value>
        public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState TakeNoAction {
            [global::Android.Runtime.Register ("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler")]
            get {
                if (id_getTakeNoAction == IntPtr.Zero)
                    id_getTakeNoAction = JNIEnv.GetMethodID (class_ref, "getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getTakeNoAction), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod (  Handle, id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
            }
        }


        /// <summary>
        /// Part of ICommandParameters. The Java object reports whether it supports the
        /// read-parameters option, and nothing is computed on the managed side.
        /// </summary>
        static IntPtr id_implementsReadParameters;
        [global::Android.Runtime.Register ("implementsReadParameters", "()Z", "")]
        public bool ImplementsReadParameters ()
        {
            if (id_implementsReadParameters == IntPtr.Zero)
                id_implementsReadParameters = JNIEnv.GetMethodID (class_ref, "implementsReadParameters", "()Z");
            return JNIEnv.CallBooleanMethod (Handle, id_implementsReadParameters);
        }


        /// <summary>
        /// ICommandParameters query for the reset-parameters option. The answer comes from the Java
        /// method.
        /// </summary>
        static IntPtr id_implementsResetParameters;
        [global::Android.Runtime.Register ("implementsResetParameters", "()Z", "")]
        public bool ImplementsResetParameters ()
        {
            if (id_implementsResetParameters == IntPtr.Zero)
                id_implementsResetParameters = JNIEnv.GetMethodID (class_ref, "implementsResetParameters", "()Z");
            return JNIEnv.CallBooleanMethod (Handle, id_implementsResetParameters);
        }


        /// <summary>
        /// ICommandParameters query for the take-no-action option. The ID is resolved on first
        /// call.
        /// </summary>
        static IntPtr id_implementsTakeNoAction;
        [global::Android.Runtime.Register ("implementsTakeNoAction", "()Z", "")]
        public bool ImplementsTakeNoAction ()
        {
            if (id_implementsTakeNoAction == IntPtr.Zero)
                id_implementsTakeNoAction = JNIEnv.GetMethodID (class_ref, "implementsTakeNoAction", "()Z");
            return JNIEnv.CallBooleanMethod (Handle, id_implementsTakeNoAction);
        }

        /// <summary>
        /// Static factory. Its ID comes from GetStaticMethodID and the call targets the class, not
        /// an instance, so it needs no Handle and can run before any SwitchActionCommand exists.
        /// </summary>
        static IntPtr id_synchronousCommand;
        [global::Android.Runtime.Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/SwitchActionCommand;", "")]
        public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.SwitchActionCommand SynchronousCommand ()
        {
            if (id_synchronousCommand == IntPtr.Zero)
                id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/SwitchActionCommand;");
            // Wraps the returned local reference as a SwitchActionCommand, which takes ownership
            // of it.
            return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.SwitchActionCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
        }

    }
}
