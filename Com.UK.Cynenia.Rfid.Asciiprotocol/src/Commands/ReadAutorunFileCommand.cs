/*
 * Lets managed code create and use a Java class with this JNI name: it can construct one, read and
 * write its DeleteFile and FileLineReceivedDelegate properties, and get an instance from the
 * static synchronousCommand method. Each managed call looks up its JNI method ID on first use,
 * keeps it in a static field and forwards through JNIEnv on the object's Handle. Calls also run
 * the other way: Java reaches the n_ static methods through delegates built by the handler methods
 * named in each Register attribute. Those methods forward to the managed property, so a managed
 * subclass override takes effect. Accessors pick virtual or non-virtual Java calls by comparing
 * GetType() with ThresholdType.
 */
using Android.Runtime;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Responders;
using System;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
    [global::Android.Runtime.RegisterAttribute("com/uk/cynenia/rfid/asciiprotocol/commands/ReadAutorunFileCommand", DoNotGenerateAcw = true)]
    #region ReadAutorunFileCommand implementation
    public class ReadAutorunFileCommand : AsciiSelfResponderCommandBase
    {
        /// <summary>
        /// Filled on the first read of class_ref by JNIEnv.FindClass and reused after that. The new
        /// modifier hides the base class field of the same name, so this wrapper keeps its own
        /// class reference.
        /// </summary>
        internal new static IntPtr java_class_handle;

        /// <summary>
        /// Java no-argument constructor ID, looked up only the first time an exact
        /// ReadAutorunFileCommand is constructed.
        /// </summary>
        static IntPtr id_ctor;

        /// <summary>
        /// Each delegate is created once and kept in a static field, so the marshaling wrapper
        /// stays referenced while Java can still call it. The IntPtr fields beside them are the
        /// matching Java method IDs, zero until first use.
        /// </summary>
        static Delegate cb_getDeleteFile;
        static Delegate cb_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_;
        static IntPtr id_getDeleteFile;
        static IntPtr id_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_;

        static Delegate cb_getFileLineReceivedDelegate;
        static Delegate cb_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_;
        static IntPtr id_getFileLineReceivedDelegate;
        static IntPtr id_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_;

        /// <summary>
        /// Static method ID for synchronousCommand, cached on the first call of SynchronousCommand.
        /// </summary>
        static IntPtr id_synchronousCommand;

        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/uk/cynenia/rfid/asciiprotocol/commands/ReadAutorunFileCommand", ref java_class_handle); }
        }

        /// <summary>
        /// The base class and the accessors below use this Java class and the managed type of the
        /// next property to tell an exact instance from a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(ReadAutorunFileCommand); }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer says whether this wrapper takes over the JNI
        /// reference or leaves it with the caller.
        /// </summary>
        protected ReadAutorunFileCommand(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public ReadAutorunFileCommand()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java peer is already attached, and creating another would
            // bind two Java objects to one managed instance.
            if (Handle != IntPtr.Zero)
                return;

            // A managed subclass needs its Java object created from the subclass's own Java type,
            // so the type-based overload is used instead of this class's cached constructor ID.
            if (GetType() != typeof(ReadAutorunFileCommand))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                return;
            }

            // SetHandle runs between StartCreateInstance and FinishCreateInstance so the wrapper
            // is bound to the new handle before the Java constructor runs. Any call back into
            // managed code during construction then finds this instance.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
        }

        /// <summary>
        /// Named in the getter's Register attribute; Java invokes the returned delegate for
        /// getDeleteFile when a managed subclass overrides DeleteFile.
        /// </summary>
        static Delegate GetGetDeleteFileHandler()
        {
            if (cb_getDeleteFile == null)
                cb_getDeleteFile = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetDeleteFile));
            return cb_getDeleteFile;
        }

        /// <summary>
        /// Finds the existing managed wrapper for the Java object without taking ownership, reads
        /// the managed property, and hands Java a new local reference to the result.
        /// </summary>
        static IntPtr n_GetDeleteFile(IntPtr jnienv, IntPtr native__this)
        {
            ReadAutorunFileCommand __this = Java.Lang.Object.GetObject<ReadAutorunFileCommand>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.DeleteFile);
        }

        static Delegate GetSetDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_Handler()
        {
            if (cb_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_ == null)
                cb_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SetDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_));
            return cb_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_;
        }

        static void n_SetDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ReadAutorunFileCommand __this = Java.Lang.Object.GetObject<ReadAutorunFileCommand>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // DoNotTransfer leaves the argument's local reference with the Java caller, which owns
            // it for the length of the call.
            DeleteConfirmation p0 = Java.Lang.Object.GetObject<DeleteConfirmation>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.DeleteFile = p0;
        }

        public virtual DeleteConfirmation DeleteFile
        {
            [Register("getDeleteFile", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;", "GetGetDeleteFileHandler")]
            get
            {
                if (id_getDeleteFile == IntPtr.Zero)
                    id_getDeleteFile = JNIEnv.GetMethodID(class_ref, "getDeleteFile", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;");

                // With an exact ReadAutorunFileCommand a virtual call is enough. For a subclass, a
                // virtual call would land in the Java override, which calls back into the managed
                // override and loops, so the non-virtual call goes straight to this class's
                // implementation. That branch looks up its method ID on every call instead of
                // caching it. TransferLocalRef lets the returned wrapper take over the local
                // reference.
                if (GetType() == ThresholdType)
                    return Java.Lang.Object.GetObject<DeleteConfirmation>(JNIEnv.CallObjectMethod(Handle, id_getDeleteFile), JniHandleOwnership.TransferLocalRef);
                else
                    return Java.Lang.Object.GetObject<DeleteConfirmation>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getDeleteFile", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;")), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setDeleteFile", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;)V", "GetSetDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_Handler")]
            set
            {
                if (id_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_ == IntPtr.Zero)
                    id_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_ = JNIEnv.GetMethodID(class_ref, "setDeleteFile", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;)V");

                // The single JValue carries the Java handle of value as the only argument of
                // setDeleteFile.
                JValue[] __args = new JValue[1];
                __args[0] = new JValue(value);

                // Same rule as the getter: the virtual call only for an exact instance, the
                // non-virtual call to this class's setter for a subclass.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setDeleteFile", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;)V"), __args);
            }
        }

        /// <summary>
        /// Same pattern as the DeleteFile handlers: Java calls the returned delegate when a managed
        /// subclass overrides FileLineReceivedDelegate.
        /// </summary>
        static Delegate GetGetFileLineReceivedDelegateHandler()
        {
            if (cb_getFileLineReceivedDelegate == null)
                cb_getFileLineReceivedDelegate = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetFileLineReceivedDelegate));
            return cb_getFileLineReceivedDelegate;
        }

        static IntPtr n_GetFileLineReceivedDelegate(IntPtr jnienv, IntPtr native__this)
        {
            ReadAutorunFileCommand __this = Java.Lang.Object.GetObject<ReadAutorunFileCommand>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.FileLineReceivedDelegate);
        }

        static Delegate GetSetFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_Handler()
        {
            if (cb_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_ == null)
                cb_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SetFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_));
            return cb_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_;
        }

        static void n_SetFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ReadAutorunFileCommand __this = Java.Lang.Object.GetObject<ReadAutorunFileCommand>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Java argument is turned into a managed IFileLineReceivedDelegate without taking
            // over its reference, then stored through the managed setter.
            IFileLineReceivedDelegate p0 = Java.Lang.Object.GetObject<IFileLineReceivedDelegate>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.FileLineReceivedDelegate = p0;
        }

        public virtual IFileLineReceivedDelegate FileLineReceivedDelegate
        {
            [Register("getFileLineReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;", "GetGetFileLineReceivedDelegateHandler")]
            get
            {
                if (id_getFileLineReceivedDelegate == IntPtr.Zero)
                    id_getFileLineReceivedDelegate = JNIEnv.GetMethodID(class_ref, "getFileLineReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;");

                // Virtual or non-virtual dispatch is chosen exactly as for DeleteFile, and the
                // returned interface wrapper takes over the local reference.
                if (GetType() == ThresholdType)
                    return Java.Lang.Object.GetObject<IFileLineReceivedDelegate>(JNIEnv.CallObjectMethod(Handle, id_getFileLineReceivedDelegate), JniHandleOwnership.TransferLocalRef);
                else
                    return Java.Lang.Object.GetObject<IFileLineReceivedDelegate>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getFileLineReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;")), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setFileLineReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;)V", "GetSetFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_Handler")]
            set
            {
                if (id_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_ == IntPtr.Zero)
                    id_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_ = JNIEnv.GetMethodID(class_ref, "setFileLineReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;)V");

                // One-element argument array holding the handle of the listener passed to
                // setFileLineReceivedDelegate.
                JValue[] __args = new JValue[1];
                __args[0] = new JValue(value);

                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setFileLineReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;)V"), __args);
            }
        }

        [Register("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/ReadAutorunFileCommand;", "")]
        public static ReadAutorunFileCommand SynchronousCommand()
        {
            // A static Java method has no instance to dispatch on, so only the cached static
            // method ID is needed. The returned object is wrapped with TransferLocalRef, so the
            // wrapper takes over the local reference.
            if (id_synchronousCommand == IntPtr.Zero)
                id_synchronousCommand = JNIEnv.GetStaticMethodID(class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/ReadAutorunFileCommand;");
            return Java.Lang.Object.GetObject<ReadAutorunFileCommand>(JNIEnv.CallStaticObjectMethod(class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
        }
    }
    #endregion ReadAutorunFileCommand implementation
}
