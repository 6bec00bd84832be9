/*
 * Wraps the Java BarcodeCommand class for C# through JNI: each property and method forwards to the
 * Java method of the same name on the object referenced by Handle. Apart from the Java class
 * reference and cached method IDs in static fields, the wrapper keeps no state of its own, so
 * every value read comes straight from the Java object. Each member looks up its method ID through
 * class_ref on first use, then calls through JNIEnv. Returned Java objects are wrapped with
 * GetObject, and arguments are passed with JValue. A Java peer must be attached, by the
 * constructor or by the runtime, before any instance member is used. The static SynchronousCommand
 * overloads get their instances from Java rather than from the constructor.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
    /// <summary>
    /// Binds this managed type to the named Java class, and DoNotGenerateAcw tells the build that
    /// no Java wrapper class is to be emitted for it.
    /// </summary>
    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/BarcodeCommand", DoNotGenerateAcw=true)]
    public class BarcodeCommand : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiSelfResponderCommandBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParameters {
        /// <summary>
        /// Holds the Java class reference once class_ref has found it and is zero until then; "new"
        /// hides the base class's field, so this class and its base each cache their own Java
        /// class.
        /// </summary>
        internal new static IntPtr java_class_handle;
        /// <summary>
        /// FindClass fills java_class_handle on the first lookup and returns the cached reference
        /// afterwards, so later method-ID lookups and static calls avoid a class search.
        /// </summary>
        internal new static IntPtr class_ref {
            get { return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/BarcodeCommand", ref java_class_handle); }
        }

        /// <summary>
        /// Together with ThresholdType, gives the base wrapper this binding's Java class and
        /// managed type, so the runtime can tell a plain BarcodeCommand apart from a managed
        /// subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (BarcodeCommand); }
        }

        /// <summary>
        /// Wraps an existing Java object, for example when GetObject or SynchronousCommand turns a
        /// returned reference into a BarcodeCommand; transfer decides how the wrapper treats that
        /// reference.
        /// </summary>
        protected BarcodeCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static IntPtr id_ctor;
        /// <summary>
        /// The base is given a zero handle, so no Java object exists yet; the body creates one and
        /// attaches it.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe BarcodeCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java object already exists and this managed peer was
            // attached to it, so creating a second Java object here would orphan one of them.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass, the Java type registered for the runtime type is created
            // instead, so that Java calls on the object can reach the subclass's overrides.
            if (GetType () != typeof (BarcodeCommand)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                // Creation is split in two so the handle is attached before the Java no-argument
                // constructor runs.
                JNIEnv.FinishCreateInstance (Handle, "()V");
                return;
            }

            // The constructor's method ID is looked up only while the cached value is still zero,
            // normally on the first construction.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            // TransferLocalRef hands the returned local reference to the wrapper, which keeps its
            // own reference to the object from then on.
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        }

        /// <summary>
        /// The getter and setter each need their own method ID, because JNI resolves methods by
        /// name and signature.
        /// </summary>
        static IntPtr id_getBarcodeReceivedDelegate;
        static IntPtr id_setBarcodeReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IBarcodeReceivedDelegate_;

        public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IBarcodeReceivedDelegate BarcodeReceivedDelegate {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BarcodeCommand']/method[@name='getBarcodeReceivedDelegate' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getBarcodeReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IBarcodeReceivedDelegate;", "GetGetBarcodeReceivedDelegateHandler")]
            get {
                if (id_getBarcodeReceivedDelegate == IntPtr.Zero)
                    id_getBarcodeReceivedDelegate = JNIEnv.GetMethodID (class_ref, "getBarcodeReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IBarcodeReceivedDelegate;");
                // GetObject wraps the returned reference and takes over the local reference; if
                // the Java getter returns null, the property yields null.
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IBarcodeReceivedDelegate> (JNIEnv.CallObjectMethod  (Handle, id_getBarcodeReceivedDelegate), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setBarcodeReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IBarcodeReceivedDelegate;)V", "GetSetBarcodeReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IBarcodeReceivedDelegate_Handler")]
            set {
                if (id_setBarcodeReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IBarcodeReceivedDelegate_ == IntPtr.Zero)
                    id_setBarcodeReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IBarcodeReceivedDelegate_ = JNIEnv.GetMethodID (class_ref, "setBarcodeReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IBarcodeReceivedDelegate;)V");
                // JValue passes the wrapper's Java handle, and a null value reaches the Java
                // setter as null.
                JNIEnv.CallVoidMethod  (Handle, id_setBarcodeReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IBarcodeReceivedDelegate_, new JValue (value));
            }
        }

        /// <summary>
        /// Data has only a getter, so the value can be read from the Java object but not set from
        /// C#.
        /// </summary>
        static IntPtr id_getData;
        public unsafe string Data {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BarcodeCommand']/method[@name='getData' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getData", "()Ljava/lang/String;", "GetGetDataHandler")]
            get {
                if (id_getData == IntPtr.Zero)
                    id_getData = JNIEnv.GetMethodID (class_ref, "getData", "()Ljava/lang/String;");
                // GetString copies the Java string into a .NET string and releases the local
                // reference; a null Java result becomes null.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getData), JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr id_getIncludeDateTime;
        static IntPtr id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;

        /// <summary>
        /// TriState is a wrapped Java object, not a C# enum, so this getter can return null and the
        /// setter passes an object reference; the same holds for every TriState property below.
        /// </summary>
        public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeDateTime {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BarcodeCommand']/method[@name='getIncludeDateTime' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeDateTimeHandler")]
            get {
                if (id_getIncludeDateTime == IntPtr.Zero)
                    id_getIncludeDateTime = JNIEnv.GetMethodID (class_ref, "getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                // Each read creates a wrapper around whatever object the Java getter currently
                // returns.
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getIncludeDateTime), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                // No check is made on the managed side; whatever the caller assigns, null
                // included, goes to the Java setter unchanged.
                JNIEnv.CallVoidMethod  (Handle, id_setIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
            }
        }

        static IntPtr id_getReadParameters;
        static IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
        /// <summary>
        /// Like the other TriState properties, this is a plain get/set pass-through to the Java
        /// object.
        /// </summary>
        public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ReadParameters {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BarcodeCommand']/method[@name='getReadParameters' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler")]
            get {
                if (id_getReadParameters == IntPtr.Zero)
                    id_getReadParameters = JNIEnv.GetMethodID (class_ref, "getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getReadParameters), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod  (Handle, id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
            }
        }

        static IntPtr id_getResetParameters;
        static IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;

        /// <summary>
        /// Gets and sets the Java value through its own pair of cached method IDs, the same way as
        /// ReadParameters.
        /// </summary>
        public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ResetParameters {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BarcodeCommand']/method[@name='getResetParameters' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler")]
            get {
                if (id_getResetParameters == IntPtr.Zero)
                    id_getResetParameters = JNIEnv.GetMethodID (class_ref, "getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getResetParameters), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod  (Handle, id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
            }
        }

        static IntPtr id_getScanTime;
        static IntPtr id_setScanTime_I;

        /// <summary>
        /// Unlike the TriState properties, ScanTime is a plain int that needs no wrapping: setting
        /// 3000 passes 3000 as a jint, and no range check is made on the C# side.
        /// </summary>
        public unsafe int ScanTime {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BarcodeCommand']/method[@name='getScanTime' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getScanTime", "()I", "GetGetScanTimeHandler")]
            get {
                if (id_getScanTime == IntPtr.Zero)
                    id_getScanTime = JNIEnv.GetMethodID (class_ref, "getScanTime", "()I");
                // CallIntMethod returns the Java int directly, with no reference to release.
                return JNIEnv.CallIntMethod  (Handle, id_getScanTime);
            }
            [global::Android.Runtime.Register ("setScanTime", "(I)V", "GetSetScanTime_IHandler")]
            set {
                if (id_setScanTime_I == IntPtr.Zero)
                    id_setScanTime_I = JNIEnv.GetMethodID (class_ref, "setScanTime", "(I)V");
                JNIEnv.CallVoidMethod  (Handle, id_setScanTime_I, new JValue (value));
            }
        }

        static IntPtr id_getTakeNoAction;
        static IntPtr id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;

        /// <summary>
        /// This pass-through follows the same pattern as the other TriState properties.
        /// </summary>
        public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState TakeNoAction {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BarcodeCommand']/method[@name='getTakeNoAction' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler")]
            get {
                if (id_getTakeNoAction == IntPtr.Zero)
                    id_getTakeNoAction = JNIEnv.GetMethodID (class_ref, "getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getTakeNoAction), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod  (Handle, id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
            }
        }

        static IntPtr id_getUseAlert;
        static IntPtr id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
        /// <summary>
        /// Reads and writes the Java value directly; nothing is cached, so each read reflects the
        /// Java object's current state.
        /// </summary>
        public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState UseAlert {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BarcodeCommand']/method[@name='getUseAlert' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetUseAlertHandler")]
            get {
                if (id_getUseAlert == IntPtr.Zero)
                    id_getUseAlert = JNIEnv.GetMethodID (class_ref, "getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getUseAlert), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod  (Handle, id_setUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
            }
        }

        static IntPtr id_getUseEscapeCharacter;
        static IntPtr id_setUseEscapeCharacter_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;

        /// <summary>
        /// This is the last TriState pass-through; its getter and setter IDs are cached separately,
        /// like the others.
        /// </summary>
        public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState UseEscapeCharacter {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='BarcodeCommand']/method[@name='getUseEscapeCharacter' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getUseEscapeCharacter", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetUseEscapeCharacterHandler")]
            get {
                if (id_getUseEscapeCharacter == IntPtr.Zero)
                    id_getUseEscapeCharacter = JNIEnv.GetMethodID (class_ref, "getUseEscapeCharacter", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
                return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod  (Handle, id_getUseEscapeCharacter), JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register ("setUseEscapeCharacter", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetUseEscapeCharacter_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
            set {
                if (id_setUseEscapeCharacter_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
                    id_setUseEscapeCharacter_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setUseEscapeCharacter", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
                JNIEnv.CallVoidMethod  (Handle, id_setUseEscapeCharacter_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
            }
        }

        /// <summary>
        /// This method and the two after it are argument-less boolean queries answered entirely by
        /// the Java object; the C# side adds no logic.
        /// </summary>
        static IntPtr id_implementsReadParameters;
        [global::Android.Runtime.Register ("implementsReadParameters", "()Z", "")]
        public unsafe bool ImplementsReadParameters ()
        {
            if (id_implementsReadParameters == IntPtr.Zero)
                id_implementsReadParameters = JNIEnv.GetMethodID (class_ref, "implementsReadParameters", "()Z");
            // CallBooleanMethod converts the Java boolean result into a C# bool.
            return JNIEnv.CallBooleanMethod (Handle, id_implementsReadParameters);
        }

        static IntPtr id_implementsResetParameters;
        [global::Android.Runtime.Register ("implementsResetParameters", "()Z", "")]
        public unsafe bool ImplementsResetParameters ()
        {
            if (id_implementsResetParameters == IntPtr.Zero)
                id_implementsResetParameters = JNIEnv.GetMethodID (class_ref, "implementsResetParameters", "()Z");
            // This query uses its own cached ID and follows the same pattern as
            // ImplementsReadParameters.
            return JNIEnv.CallBooleanMethod (Handle, id_implementsResetParameters);
        }

        static IntPtr id_implementsTakeNoAction;
        [global::Android.Runtime.Register ("implementsTakeNoAction", "()Z", "")]
        public unsafe bool ImplementsTakeNoAction ()
        {
            if (id_implementsTakeNoAction == IntPtr.Zero)
                id_implementsTakeNoAction = JNIEnv.GetMethodID (class_ref, "implementsTakeNoAction", "()Z");
            // Returns the Java answer unchanged.
            return JNIEnv.CallBooleanMethod (Handle, id_implementsTakeNoAction);
        }

        /// <summary>
        /// This static call uses class_ref instead of Handle, so it works without an instance; the
        /// returned Java object is wrapped through the protected constructor path, and null stays
        /// null.
        /// </summary>
        static IntPtr id_synchronousCommand;
        [global::Android.Runtime.Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/BarcodeCommand;", "")]
        public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.BarcodeCommand SynchronousCommand ()
        {
            if (id_synchronousCommand == IntPtr.Zero)
                id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/BarcodeCommand;");
            return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.BarcodeCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// The overload has its own cached ID because JNI tells "()" and "(I)" signatures apart.
        /// </summary>
        static IntPtr id_synchronousCommand_I;
        [global::Android.Runtime.Register ("synchronousCommand", "(I)Lcom/uk/cynenia/rfid/asciiprotocol/commands/BarcodeCommand;", "")]
        public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.BarcodeCommand SynchronousCommand (int p0)
        {
            if (id_synchronousCommand_I == IntPtr.Zero)
                id_synchronousCommand_I = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "(I)Lcom/uk/cynenia/rfid/asciiprotocol/commands/BarcodeCommand;");
            // p0 is passed to Java unchanged as a jint.
            return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.BarcodeCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
        }

    }
}
