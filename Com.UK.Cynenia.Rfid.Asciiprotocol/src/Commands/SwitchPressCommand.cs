/*
 * Abstract managed base for Java switch-press commands. Each property and method forwards through
 * JNI to the Java method of the same name on the object in Handle. It carries an int Duration, the
 * read, reset and take-no-action parameters, and the ICommandParameters queries that report which
 * of these the Java object supports. The Java class and every method ID are looked up once and
 * kept in static fields. Construction takes the command text, turns it into a Java string for the
 * Java constructor and releases that string afterwards. Because the class is abstract, a concrete
 * subclass supplies the instance.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands {
    /// <summary>Represents a command in the Ascii Protocol.</summary>
    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/SwitchPressCommand", DoNotGenerateAcw=true)]
    public abstract class SwitchPressCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters {
        /// <summary>
        /// Holds the Java class reference, filled by FindClass on the first access to class_ref.
        /// </summary>
        internal  static IntPtr java_class_handle;
        /// <summary>
        /// The class against which every method ID below is resolved. The name must match the
        /// Register attribute.
        /// </summary>
        internal  static IntPtr class_ref {
            get { return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/SwitchPressCommand", ref java_class_handle); }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType both name SwitchPressCommand itself for the
        /// Java.Lang.Object base.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (SwitchPressCommand); }
        }

        /// <summary>
        /// Wraps an existing Java object under the given ownership rule; no new Java instance is
        /// created.
        /// </summary>
        protected SwitchPressCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// ID of the Java constructor that takes a String, resolved on first use.
        /// </summary>
        static IntPtr id_ctor_Ljava_lang_String_;
        /// <summary>Constructs the command.</summary>
        /// <param name="p0">The text of the command.</param>
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
        public SwitchPressCommand (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A Java object is already bound to this wrapper, so returning here avoids creating a
            // second one.
            if (Handle != IntPtr.Zero)
                return;

            // The command text becomes a JNI local reference. Both creation calls read it, so it
            // must stay alive until FinishCreateInstance has run the Java constructor.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            // Because the class is abstract, the runtime type is a subclass here. The object is
            // therefore created by that type and the String signature, in two steps: allocate,
            // then run the constructor.
            if (GetType () != typeof (SwitchPressCommand)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
                // Releases the local string reference once the Java constructor has consumed it.
                // Without this, every construction would keep one extra local reference alive.
                JNIEnv.DeleteLocalRef (native_p0);
                return;
            }

            if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
            // Same release on the path that uses the stored constructor ID.
            JNIEnv.DeleteLocalRef (native_p0);
        }


        /// <summary>
        /// IDs for the Duration getter and setter, each filled on first use.
        /// </summary>
        static IntPtr id_getDuration;
        static IntPtr id_setDuration_I;
        /// <summary>Gets or sets the duration property of these trigger parameters.</summary>
        public int Duration {
            [global::Android.Runtime.Register ("getDuration", "()I", "GetGetDurationHandler")]
            get {
                if (id_getDuration == IntPtr.Zero)
                    id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()I");
                // Reads the int directly with CallIntMethod, so no wrapper or reference ownership
                // is involved. No unit or range is checked on the managed side.
                return JNIEnv.CallIntMethod (Handle, id_getDuration);
            }
            [global::Android.Runtime.Register ("setDuration", "(I)V", "GetSetDuration_IHandler")]
            set {
                if (id_setDuration_I == IntPtr.Zero)
                    id_setDuration_I = JNIEnv.GetMethodID (class_ref, "setDuration", "(I)V");
                // The value is passed as a Java int with no managed validation. Any limits are
                // left to the Java setter.
                JNIEnv.CallVoidMethod (  Handle, id_setDuration_I, new JValue (value));
            }
        }


        /// <summary>
        /// IDs for the read-parameters accessors. The TriState is wrapped on read and passed by
        /// handle on write.
        /// </summary>
        static IntPtr id_getReadParameters;
        static IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
        /// <summary>Gets or sets the read parameters state.</summary>
        /// <value>The read parameters state as com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState.</value>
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
        /// IDs for the reset-parameters accessors, following the same lazy pattern.
        /// </summary>
        static IntPtr id_getResetParameters;
        static IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
        /// <summary>Gets or sets the reset parameters state.</summary>
        /// <value>The reset parameters state as com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState.</value>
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
        /// IDs for the TakeNoAction accessors. The flag lives only in the Java object.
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
        /// ICommandParameters query. The Java object says whether it supports read parameters.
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
        /// ICommandParameters query for reset-parameters support.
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
        /// ICommandParameters query for take-no-action support. The ID is resolved on first call.
        /// </summary>
        static IntPtr id_implementsTakeNoAction;
        [global::Android.Runtime.Register ("implementsTakeNoAction", "()Z", "")]
        public bool ImplementsTakeNoAction ()
        {
            if (id_implementsTakeNoAction == IntPtr.Zero)
                id_implementsTakeNoAction = JNIEnv.GetMethodID (class_ref, "implementsTakeNoAction", "()Z");
            return JNIEnv.CallBooleanMethod (Handle, id_implementsTakeNoAction);
        }

    }
}
