/*
 * Exposes the constants of the Java enumeration class SelectAction to C# through JNI. Each static
 * property looks up its Java static field ID once, caches it in a matching IntPtr field, and then
 * reads or writes that field on the Java class. Parse and GetValues call Java static methods
 * through cached method IDs in the same way. Every member goes through class_ref, which resolves
 * and caches the Java class handle. All objects crossing the boundary are wrapped as SelectAction
 * or as arrays of it, and the temporary local references are released.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {
    /// <summary>
    /// The Register name ties this C# type to the Java class path; DoNotGenerateAcw marks it as a
    /// wrapper over an existing Java class rather than a new Java type to be built from C#.
    /// </summary>
    [global::Android.Runtime.Register("com/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction", DoNotGenerateAcw=true)]
    public class SelectAction : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase {
        /// <summary>
        /// Holds the JNI field ID for ASSERT_SET_A_NOT_DEASSERT_SET_B; IntPtr.Zero means it has not
        /// yet been looked up, and both accessors below fill it on first use.
        /// </summary>
        static IntPtr ASSERT_SET_A_NOT_DEASSERT_SET_B_jfieldId;

        [Register ("ASSERT_SET_A_NOT_DEASSERT_SET_B")]
        public static  Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction AssertSetANotDeassertSetB {
            get {
                // Resolves the field ID only on first use; the descriptor
                // "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;" must match the
                // Java field's declared type, or the lookup fails.
                if (ASSERT_SET_A_NOT_DEASSERT_SET_B_jfieldId == IntPtr.Zero)
                    ASSERT_SET_A_NOT_DEASSERT_SET_B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ASSERT_SET_A_NOT_DEASSERT_SET_B", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                // GetStaticObjectField returns a new local reference that this getter owns until
                // it is handed on.
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ASSERT_SET_A_NOT_DEASSERT_SET_B_jfieldId);
                // TransferLocalRef passes ownership of that local reference to the wrapper lookup,
                // so the getter does not delete it itself.
                return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (ASSERT_SET_A_NOT_DEASSERT_SET_B_jfieldId == IntPtr.Zero)
                    ASSERT_SET_A_NOT_DEASSERT_SET_B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ASSERT_SET_A_NOT_DEASSERT_SET_B", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                // Converts the managed wrapper into a local JNI reference so it can be stored in
                // the Java static field.
                IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
                // Assigning replaces the Java static field itself, so every Java and C# reader of
                // this constant sees the new object afterwards.
                JNIEnv.SetStaticField (class_ref, ASSERT_SET_A_NOT_DEASSERT_SET_B_jfieldId, __tmp);
                // The Java field now holds its own reference, so the temporary local reference is
                // released to keep the local reference table from filling up in loops.
                JNIEnv.DeleteLocalRef (__tmp);
            }
        }

        /// <summary>
        /// Cached field ID for ASSERT_SET_A_NOT_NOTHING_NOTHING, zero until the first access
        /// through the property below.
        /// </summary>
        static IntPtr ASSERT_SET_A_NOT_NOTHING_NOTHING_jfieldId;

        [Register ("ASSERT_SET_A_NOT_NOTHING_NOTHING")]
        public static  Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction AssertSetANotNothingNothing {
            get {
                if (ASSERT_SET_A_NOT_NOTHING_NOTHING_jfieldId == IntPtr.Zero)
                    ASSERT_SET_A_NOT_NOTHING_NOTHING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ASSERT_SET_A_NOT_NOTHING_NOTHING", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ASSERT_SET_A_NOT_NOTHING_NOTHING_jfieldId);
                return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (ASSERT_SET_A_NOT_NOTHING_NOTHING_jfieldId == IntPtr.Zero)
                    ASSERT_SET_A_NOT_NOTHING_NOTHING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ASSERT_SET_A_NOT_NOTHING_NOTHING", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, ASSERT_SET_A_NOT_NOTHING_NOTHING_jfieldId, __tmp);
                JNIEnv.DeleteLocalRef (__tmp);
            }
        }

        /// <summary>
        /// Cached field ID for DEASSERT_SET_B_NOT_ASSERT_SET_A, filled by whichever accessor runs
        /// first.
        /// </summary>
        static IntPtr DEASSERT_SET_B_NOT_ASSERT_SET_A_jfieldId;

        [Register ("DEASSERT_SET_B_NOT_ASSERT_SET_A")]
        public static  Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction DeassertSetBNotAssertSetA {
            get {
                if (DEASSERT_SET_B_NOT_ASSERT_SET_A_jfieldId == IntPtr.Zero)
                    DEASSERT_SET_B_NOT_ASSERT_SET_A_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEASSERT_SET_B_NOT_ASSERT_SET_A", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEASSERT_SET_B_NOT_ASSERT_SET_A_jfieldId);
                return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (DEASSERT_SET_B_NOT_ASSERT_SET_A_jfieldId == IntPtr.Zero)
                    DEASSERT_SET_B_NOT_ASSERT_SET_A_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEASSERT_SET_B_NOT_ASSERT_SET_A", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, DEASSERT_SET_B_NOT_ASSERT_SET_A_jfieldId, __tmp);
                JNIEnv.DeleteLocalRef (__tmp);
            }
        }

        /// <summary>
        /// Cached field ID for DEASSERT_SET_B_NOT_NOTHING_NOTHING.
        /// </summary>
        static IntPtr DEASSERT_SET_B_NOT_NOTHING_NOTHING_jfieldId;

        [Register ("DEASSERT_SET_B_NOT_NOTHING_NOTHING")]
        public static  Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction DeassertSetBNotNothingNothing {
            get {
                if (DEASSERT_SET_B_NOT_NOTHING_NOTHING_jfieldId == IntPtr.Zero)
                    DEASSERT_SET_B_NOT_NOTHING_NOTHING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEASSERT_SET_B_NOT_NOTHING_NOTHING", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEASSERT_SET_B_NOT_NOTHING_NOTHING_jfieldId);
                return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (DEASSERT_SET_B_NOT_NOTHING_NOTHING_jfieldId == IntPtr.Zero)
                    DEASSERT_SET_B_NOT_NOTHING_NOTHING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEASSERT_SET_B_NOT_NOTHING_NOTHING", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, DEASSERT_SET_B_NOT_NOTHING_NOTHING_jfieldId, __tmp);
                JNIEnv.DeleteLocalRef (__tmp);
            }
        }

        /// <summary>
        /// Cached field ID for NOTHING_NOTHING_NOT_ASSERT_SET_A.
        /// </summary>
        static IntPtr NOTHING_NOTHING_NOT_ASSERT_SET_A_jfieldId;

        [Register ("NOTHING_NOTHING_NOT_ASSERT_SET_A")]
        public static  Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction NothingNothingNotAssertSetA {
            get {
                if (NOTHING_NOTHING_NOT_ASSERT_SET_A_jfieldId == IntPtr.Zero)
                    NOTHING_NOTHING_NOT_ASSERT_SET_A_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOTHING_NOTHING_NOT_ASSERT_SET_A", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOTHING_NOTHING_NOT_ASSERT_SET_A_jfieldId);
                return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (NOTHING_NOTHING_NOT_ASSERT_SET_A_jfieldId == IntPtr.Zero)
                    NOTHING_NOTHING_NOT_ASSERT_SET_A_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOTHING_NOTHING_NOT_ASSERT_SET_A", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, NOTHING_NOTHING_NOT_ASSERT_SET_A_jfieldId, __tmp);
                JNIEnv.DeleteLocalRef (__tmp);
            }
        }

        /// <summary>
        /// Cached field ID for NOTHING_NOTHING_NOT_DEASSERT_SET_B.
        /// </summary>
        static IntPtr NOTHING_NOTHING_NOT_DEASSERT_SET_B_jfieldId;

        [Register ("NOTHING_NOTHING_NOT_DEASSERT_SET_B")]
        public static  Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction NothingNothingNotDeassertSetB {
            get {
                if (NOTHING_NOTHING_NOT_DEASSERT_SET_B_jfieldId == IntPtr.Zero)
                    NOTHING_NOTHING_NOT_DEASSERT_SET_B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOTHING_NOTHING_NOT_DEASSERT_SET_B", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOTHING_NOTHING_NOT_DEASSERT_SET_B_jfieldId);
                return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (NOTHING_NOTHING_NOT_DEASSERT_SET_B_jfieldId == IntPtr.Zero)
                    NOTHING_NOTHING_NOT_DEASSERT_SET_B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOTHING_NOTHING_NOT_DEASSERT_SET_B", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, NOTHING_NOTHING_NOT_DEASSERT_SET_B_jfieldId, __tmp);
                JNIEnv.DeleteLocalRef (__tmp);
            }
        }

        /// <summary>
        /// Cached field ID for NOTHING_NOTHING_NOT_TOGGLE_TOGGLE.
        /// </summary>
        static IntPtr NOTHING_NOTHING_NOT_TOGGLE_TOGGLE_jfieldId;

        [Register ("NOTHING_NOTHING_NOT_TOGGLE_TOGGLE")]
        public static  Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction NothingNothingNotToggleToggle {
            get {
                if (NOTHING_NOTHING_NOT_TOGGLE_TOGGLE_jfieldId == IntPtr.Zero)
                    NOTHING_NOTHING_NOT_TOGGLE_TOGGLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOTHING_NOTHING_NOT_TOGGLE_TOGGLE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOTHING_NOTHING_NOT_TOGGLE_TOGGLE_jfieldId);
                return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (NOTHING_NOTHING_NOT_TOGGLE_TOGGLE_jfieldId == IntPtr.Zero)
                    NOTHING_NOTHING_NOT_TOGGLE_TOGGLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOTHING_NOTHING_NOT_TOGGLE_TOGGLE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, NOTHING_NOTHING_NOT_TOGGLE_TOGGLE_jfieldId, __tmp);
                JNIEnv.DeleteLocalRef (__tmp);
            }
        }

        /// <summary>
        /// Cached field ID for NOT_SPECIFIED, used the same way as the other constants.
        /// </summary>
        static IntPtr NOT_SPECIFIED_jfieldId;

        [Register ("NOT_SPECIFIED")]
        public static  Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction NotSpecified {
            get {
                if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
                    NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_SPECIFIED_jfieldId);
                return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (NOT_SPECIFIED_jfieldId == IntPtr.Zero)
                    NOT_SPECIFIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_SPECIFIED", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, NOT_SPECIFIED_jfieldId, __tmp);
                JNIEnv.DeleteLocalRef (__tmp);
            }
        }

        /// <summary>
        /// Cached field ID for PRIVATE_VALUES, which unlike the others holds an array rather than a
        /// single constant.
        /// </summary>
        static IntPtr PRIVATE_VALUES_jfieldId;

        [Register ("PRIVATE_VALUES")]
        public static  global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> PrivateValues {
            get {
                // The leading "[" in the descriptor marks a Java array of SelectAction. Using the
                // single-object descriptor here would make the field lookup fail.
                if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
                    PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
                // Wraps the returned Java array as an IList. JavaArray takes ownership of the
                // local reference, as TransferLocalRef states.
                return JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
                    PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                // Builds a Java array from the managed list so it can be stored in the static
                // field; the temporary reference is deleted after the store, as in the
                // single-value setters.
                IntPtr __tmp = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction>.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, __tmp);
                JNIEnv.DeleteLocalRef (__tmp);
            }
        }

        /// <summary>
        /// Cached field ID for TOGGLE_TOGGLE_NOT_NOTHING_NOTHING.
        /// </summary>
        static IntPtr TOGGLE_TOGGLE_NOT_NOTHING_NOTHING_jfieldId;

        [Register ("TOGGLE_TOGGLE_NOT_NOTHING_NOTHING")]
        public static  Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction ToggleToggleNotNothingNothing {
            get {
                if (TOGGLE_TOGGLE_NOT_NOTHING_NOTHING_jfieldId == IntPtr.Zero)
                    TOGGLE_TOGGLE_NOT_NOTHING_NOTHING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TOGGLE_TOGGLE_NOT_NOTHING_NOTHING", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TOGGLE_TOGGLE_NOT_NOTHING_NOTHING_jfieldId);
                return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (TOGGLE_TOGGLE_NOT_NOTHING_NOTHING_jfieldId == IntPtr.Zero)
                    TOGGLE_TOGGLE_NOT_NOTHING_NOTHING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TOGGLE_TOGGLE_NOT_NOTHING_NOTHING", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
                IntPtr __tmp = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, TOGGLE_TOGGLE_NOT_NOTHING_NOTHING_jfieldId, __tmp);
                JNIEnv.DeleteLocalRef (__tmp);
            }
        }
        /// <summary>
        /// Cache slot for the Java class handle, filled by JNIEnv.FindClass through the ref
        /// argument. `new` hides the base class member, so this type keeps its own handle.
        /// </summary>
        internal new static IntPtr java_class_handle;
        /// <summary>
        /// Every field and method lookup in this class goes through here. After the first
        /// successful FindClass, the cached handle in java_class_handle is reused.
        /// </summary>
        internal new static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction", ref java_class_handle);
            }
        }

        /// <summary>
        /// Reports this class's Java handle to the runtime, so calls made on behalf of instances
        /// resolve against SelectAction rather than EnumerationBase.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// The managed type paired with ThresholdClass, so the two describe the same class.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (SelectAction); }
        }

        /// <summary>
        /// Used when wrapping an existing Java object. The transfer value tells the base class
        /// whether it takes over, copies or leaves the incoming reference.
        /// </summary>
        protected SelectAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Cached method ID for the static Java Parse(String), zero until the first call.
        /// </summary>
        static IntPtr id_Parse_Ljava_lang_String_;
        [Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;", "")]
        public static unsafe new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction Parse (string p0)
        {
            // The signature "(Ljava/lang/String;)L...SelectAction;" reads as one String argument
            // returning a SelectAction, and must match the Java method exactly for the lookup to
            // succeed.
            if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
                id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
            // Copies the managed string into a new Java string whose local reference this method
            // owns.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            // Calls the Java static method with the string as its single argument and wraps the
            // returned object; TransferLocalRef hands that returned reference to the wrapper.
            global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction __ret = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
            // The argument string is no longer needed once the call returns, so its local
            // reference is released before returning the result.
            JNIEnv.DeleteLocalRef (native_p0);
            return __ret;
        }

        /// <summary>
        /// Cached method ID for the static Java getValues(), resolved on the first call to
        /// GetValues.
        /// </summary>
        static IntPtr id_getValues;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='SelectAction']/method[@name='getValues' and count(parameter)=0]"
        [Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;", "")]
        public static unsafe new global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction[] GetValues ()
        {
            // "()[L...SelectAction;" describes a method with no parameters that returns an array
            // of SelectAction.
            if (id_getValues == IntPtr.Zero)
                id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
            // JNIEnv.GetArray copies the Java array into a managed array of SelectAction wrappers
            // and takes ownership of the returned local reference, so the C# array does not follow
            // later changes to the Java array.
            return (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction));
        }

    }
}
