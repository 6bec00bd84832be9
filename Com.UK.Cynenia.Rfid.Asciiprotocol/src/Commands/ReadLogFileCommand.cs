/*
 * Exposes a Java command class to C# through JNI, so every member forwards to the Java object
 * behind Handle. Each member looks up its Java method ID the first time it runs, keeps it in a
 * static field, and converts any Java object it gets back into a managed wrapper. The three
 * virtual properties, CommandLoggingEnabled, DeleteFile and FileLineReceivedDelegate, work in both
 * directions: managed calls go out through JNIEnv, and Java calls on a managed subclass come back
 * in through the static n_ callbacks. The other parameter properties, the Implements queries and
 * SynchronousCommand only call out to Java. Every method ID is resolved against class_ref, so the
 * class lookup runs before any ID lookup.
 */
using System;
using Android.Runtime;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Responders;


namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
  /// <summary>
  /// The Register attribute ties this type to the Java class path given, and DoNotGenerateAcw =
  /// true means no Java wrapper class is produced for ReadLogFileCommand itself.
  /// </summary>
  [Register ("com/uk/cynenia/rfid/asciiprotocol/commands/ReadLogFileCommand", DoNotGenerateAcw = true)]
  public class ReadLogFileCommand : AsciiSelfResponderCommandBase, ICommandParameters
  {
    /// <summary>
    /// Cached class reference, filled in by JNIEnv.FindClass through class_ref on first use and
    /// reused after that.
    /// </summary>
    internal static IntPtr java_class_handle;
    /// <summary>
    /// Method ID of the Java no-argument constructor; it stays IntPtr.Zero until the first direct
    /// construction of this exact type.
    /// </summary>
    static IntPtr id_ctor;
    /// <summary>
    /// The cb_ fields hold callback delegates that are built lazily, once per process, by the
    /// matching Get...Handler methods, and are null until Java first asks for them.
    /// </summary>
    static Delegate cb_getCommandLoggingEnabled;
    static Delegate cb_setCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
    /// <summary>
    /// The id_ fields cache JNI method IDs and are IntPtr.Zero until their member is first called;
    /// a zero value is what triggers the lookup.
    /// </summary>
    static IntPtr id_getCommandLoggingEnabled;
    static IntPtr id_setCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
    static Delegate cb_getDeleteFile;
    static Delegate cb_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_;
    static IntPtr id_getDeleteFile;
    static IntPtr id_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_;
    static Delegate cb_getFileLineReceivedDelegate;
    static Delegate cb_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_;
    static IntPtr id_getFileLineReceivedDelegate;
    static IntPtr id_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_;
    /// <summary>
    /// These IDs back the non-virtual parameter properties, which always dispatch virtually on the
    /// Java side.
    /// </summary>
    static IntPtr id_getReadParameters;
    static IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
    static IntPtr id_getResetParameters;
    static IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
    static IntPtr id_getTakeNoAction;
    static IntPtr id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
    /// <summary>
    /// IDs for the three boolean capability queries of the command-parameters contract.
    /// </summary>
    static IntPtr id_implementsReadParameters;
    static IntPtr id_implementsResetParameters;
    static IntPtr id_implementsTakeNoAction;
    /// <summary>
    /// This ID is looked up with GetStaticMethodID because the Java factory is static.
    /// </summary>
    static IntPtr id_synchronousCommand;

    /// <summary>
    /// Calls FindClass with the cached handle passed by ref, so the first call finds the class and
    /// later calls return the stored reference.
    /// </summary>
    internal static IntPtr class_ref {
      get { return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/ReadLogFileCommand", ref java_class_handle); }
    }

    /// <summary>
    /// The base class compares ThresholdClass and ThresholdType with the runtime type to choose
    /// between virtual and non-virtual Java calls.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    /// <summary>
    /// Only an instance whose exact runtime type is ReadLogFileCommand counts as matching this
    /// type; a managed subclass does not.
    /// </summary>
    protected override Type ThresholdType {
      get { return typeof (ReadLogFileCommand); }
    }

    /// <summary>
    /// Wraps an existing Java object; transfer says whether the wrapper takes over the JNI
    /// reference it is given or leaves the caller owning it.
    /// </summary>
    protected ReadLogFileCommand (IntPtr javaReference, JniHandleOwnership transfer)
      : base (javaReference, transfer)
    {
    }

    /// <summary>
    /// Creates a new Java object and binds it to this managed instance.
    /// </summary>
    [Register (".ctor", "()V", "")]
    public ReadLogFileCommand ()
      : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // If a handle is already set, for example because Java built the object and is activating
      // its managed peer, a second Java object is not created.
      if (Handle != IntPtr.Zero)
        return;

      // For a managed subclass, the Java object is created from the subclass type, so the Java
      // side gets the subclass's own Java class and its overrides can call back into managed code.
      if (GetType () != typeof (ReadLogFileCommand)) {
        // Creation happens in two steps: the new local reference is attached with SetHandle before
        // the Java constructor finishes, so callbacks made during construction can already find
        // this managed object.
        SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
        // Finishes running the Java no-argument constructor on the handle that is already
        // attached.
        JNIEnv.FinishCreateInstance (Handle, "()V", new JValue[0]);
        return;
      }

      // For the exact type, the cached constructor ID is used, and it is looked up only the first
      // time.
      if (id_ctor == IntPtr.Zero)
        id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
      // The same two-step pattern as the subclass branch, using the class reference and
      // constructor ID directly.
      SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
      JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue[0]);
    }

    /// <summary>
    /// Returns the delegate that Java uses to reach n_GetCommandLoggingEnabled; the Register
    /// attribute on the getter names this method as its handler.
    /// </summary>
    static Delegate GetGetCommandLoggingEnabledHandler ()
    {
      // The delegate is created once and cached, so repeated registration reuses one wrapper
      // instead of building a new one.
      if (cb_getCommandLoggingEnabled == null)
        cb_getCommandLoggingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCommandLoggingEnabled);
      return cb_getCommandLoggingEnabled;
    }

    /// <summary>
    /// Entry point for Java calling getCommandLoggingEnabled on an object whose managed peer may
    /// override the property.
    /// </summary>
    static IntPtr n_GetCommandLoggingEnabled (IntPtr jnienv, IntPtr native__this)
    {
      // DoNotTransfer: native__this belongs to the caller, so the lookup only finds the existing
      // managed peer and does not take ownership of the reference.
      ReadLogFileCommand command = Java.Lang.Object.GetObject<ReadLogFileCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // The result goes back to Java as a new local reference, which the JNI caller then owns.
      return JNIEnv.ToLocalJniHandle (command.CommandLoggingEnabled);
    }

    static Delegate GetSetCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler ()
    {
      if (cb_setCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == null)
        cb_setCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_);
      return cb_setCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
    }

    /// <summary>
    /// Entry point for Java calling setCommandLoggingEnabled; it wraps the argument without taking
    /// ownership and assigns it through the virtual property, so a managed override runs.
    /// </summary>
    static void n_SetCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      ReadLogFileCommand command = Java.Lang.Object.GetObject<ReadLogFileCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // native_p0 stays owned by Java, so the wrapper is made with DoNotTransfer.
      TriState state = Java.Lang.Object.GetObject<TriState> (native_p0, JniHandleOwnership.DoNotTransfer);
      command.CommandLoggingEnabled = state;
    }

    /// <summary>
    /// Virtual, so a managed subclass can override it; the n_ callbacks above let Java calls reach
    /// such an override.
    /// </summary>
    public virtual TriState CommandLoggingEnabled {
      [Register ("getCommandLoggingEnabled", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetCommandLoggingEnabledHandler")]
      get {
        // The ID is always resolved against this class, not the runtime class, and then reused for
        // the virtual call.
        if (id_getCommandLoggingEnabled == IntPtr.Zero)
          id_getCommandLoggingEnabled = JNIEnv.GetMethodID (class_ref, "getCommandLoggingEnabled", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");

        // For the exact type, a normal virtual call is used. Example: an instance of a managed
        // subclass named Sub has GetType() equal to Sub, not ThresholdType, so it takes the
        // non-virtual path below instead.
        if (GetType () == ThresholdType)
          return Java.Lang.Object.GetObject<TriState> (JNIEnv.CallObjectMethod (Handle, id_getCommandLoggingEnabled), JniHandleOwnership.TransferLocalRef);
        // The non-virtual call runs this class's Java implementation, so a subclass's Java
        // override does not route back into the managed override and recurse. The ID here is
        // looked up on every call rather than cached.
        return Java.Lang.Object.GetObject<TriState> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCommandLoggingEnabled", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;")), JniHandleOwnership.TransferLocalRef);
      }
      [Register ("setCommandLoggingEnabled", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
      set {
        if (id_setCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
          id_setCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setCommandLoggingEnabled", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");

        // The argument goes in a one-element JValue array that holds the Java reference of value.
        JValue[] args = new JValue[1];
        args [0] = new JValue (value);
        // The setter uses the same virtual or non-virtual choice as the getter, for the same
        // reason.
        if (GetType () == ThresholdType)
          JNIEnv.CallVoidMethod (Handle, id_setCommandLoggingEnabled_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, args);
        else
          JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCommandLoggingEnabled", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V"), args);
      }
    }

    /// <summary>
    /// Builds and caches the callback for Java calls to getDeleteFile, in the same way as the
    /// CommandLoggingEnabled handler.
    /// </summary>
    static Delegate GetGetDeleteFileHandler ()
    {
      if (cb_getDeleteFile == null)
        cb_getDeleteFile = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeleteFile);
      return cb_getDeleteFile;
    }

    /// <summary>
    /// Finds the managed peer without taking ownership, reads DeleteFile through the virtual
    /// property, and hands Java a new local reference.
    /// </summary>
    static IntPtr n_GetDeleteFile (IntPtr jnienv, IntPtr native__this)
    {
      ReadLogFileCommand command = Java.Lang.Object.GetObject<ReadLogFileCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return JNIEnv.ToLocalJniHandle (command.DeleteFile);
    }

    /// <summary>
    /// Builds and caches the callback for Java calls to setDeleteFile.
    /// </summary>
    static Delegate GetSetDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_Handler ()
    {
      if (cb_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_ == null)
        cb_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_);
      return cb_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_;
    }

    /// <summary>
    /// Wraps the incoming DeleteConfirmation without taking ownership and assigns it through the
    /// virtual property.
    /// </summary>
    static void n_SetDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      ReadLogFileCommand command = Java.Lang.Object.GetObject<ReadLogFileCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      DeleteConfirmation confirmation = Java.Lang.Object.GetObject<DeleteConfirmation> (native_p0, JniHandleOwnership.DoNotTransfer);
      command.DeleteFile = confirmation;
    }

    /// <summary>
    /// Forwards to getDeleteFile and setDeleteFile on the Java object; the property is virtual and
    /// dispatched like CommandLoggingEnabled.
    /// </summary>
    public virtual DeleteConfirmation DeleteFile {
      [Register ("getDeleteFile", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;", "GetGetDeleteFileHandler")]
      get {
        if (id_getDeleteFile == IntPtr.Zero)
          id_getDeleteFile = JNIEnv.GetMethodID (class_ref, "getDeleteFile", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;");

        // Exact type uses the cached ID and a virtual call; a subclass uses a non-virtual call
        // with a fresh ID lookup.
        if (GetType () == ThresholdType)
          return Java.Lang.Object.GetObject<DeleteConfirmation> (JNIEnv.CallObjectMethod (Handle, id_getDeleteFile), JniHandleOwnership.TransferLocalRef);
        return Java.Lang.Object.GetObject<DeleteConfirmation> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDeleteFile", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;")), JniHandleOwnership.TransferLocalRef);
      }
      [Register ("setDeleteFile", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;)V", "GetSetDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_Handler")]
      set {
        if (id_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_ == IntPtr.Zero)
          id_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_ = JNIEnv.GetMethodID (class_ref, "setDeleteFile", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;)V");

        JValue[] args = new JValue[1];
        args [0] = new JValue (value);
        if (GetType () == ThresholdType)
          JNIEnv.CallVoidMethod (Handle, id_setDeleteFile_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_DeleteConfirmation_, args);
        else
          JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDeleteFile", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/DeleteConfirmation;)V"), args);
      }
    }

    /// <summary>
    /// Builds and caches the callback for Java calls to getFileLineReceivedDelegate.
    /// </summary>
    static Delegate GetGetFileLineReceivedDelegateHandler ()
    {
      if (cb_getFileLineReceivedDelegate == null)
        cb_getFileLineReceivedDelegate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFileLineReceivedDelegate);
      return cb_getFileLineReceivedDelegate;
    }

    /// <summary>
    /// Returns the receiver held by the managed peer as a new local reference for Java.
    /// </summary>
    static IntPtr n_GetFileLineReceivedDelegate (IntPtr jnienv, IntPtr native__this)
    {
      ReadLogFileCommand command = Java.Lang.Object.GetObject<ReadLogFileCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return JNIEnv.ToLocalJniHandle (command.FileLineReceivedDelegate);
    }

    /// <summary>
    /// Builds and caches the callback for Java calls to setFileLineReceivedDelegate.
    /// </summary>
    static Delegate GetSetFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_Handler ()
    {
      if (cb_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_ == null)
        cb_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_);
      return cb_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_;
    }

    /// <summary>
    /// Wraps the incoming IFileLineReceivedDelegate without taking ownership and assigns it through
    /// the virtual property.
    /// </summary>
    static void n_SetFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      ReadLogFileCommand command = Java.Lang.Object.GetObject<ReadLogFileCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      IFileLineReceivedDelegate receiver = Java.Lang.Object.GetObject<IFileLineReceivedDelegate> (native_p0, JniHandleOwnership.DoNotTransfer);
      command.FileLineReceivedDelegate = receiver;
    }

    /// <summary>
    /// Holds the IFileLineReceivedDelegate receiver object. The getter and setter forward to the
    /// Java object, and the property is virtual like the other two.
    /// </summary>
    public virtual IFileLineReceivedDelegate FileLineReceivedDelegate {
      [Register ("getFileLineReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;", "GetGetFileLineReceivedDelegateHandler")]
      get {
        if (id_getFileLineReceivedDelegate == IntPtr.Zero)
          id_getFileLineReceivedDelegate = JNIEnv.GetMethodID (class_ref, "getFileLineReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;");

        // TransferLocalRef: the wrapper takes over the local reference returned by the call,
        // whichever branch produced it.
        if (GetType () == ThresholdType)
          return Java.Lang.Object.GetObject<IFileLineReceivedDelegate> (JNIEnv.CallObjectMethod (Handle, id_getFileLineReceivedDelegate), JniHandleOwnership.TransferLocalRef);
        return Java.Lang.Object.GetObject<IFileLineReceivedDelegate> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFileLineReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;")), JniHandleOwnership.TransferLocalRef);
      }
      [Register ("setFileLineReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;)V", "GetSetFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_Handler")]
      set {
        if (id_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_ == IntPtr.Zero)
          id_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_ = JNIEnv.GetMethodID (class_ref, "setFileLineReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;)V");

        JValue[] args = new JValue[1];
        args [0] = new JValue (value);
        if (GetType () == ThresholdType)
          JNIEnv.CallVoidMethod (Handle, id_setFileLineReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IFileLineReceivedDelegate_, args);
        else
          JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFileLineReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate;)V"), args);
      }
    }

    /// <summary>
    /// Not virtual, so both accessors always make a plain virtual Java call, with no check of the
    /// runtime type.
    /// </summary>
    public TriState ReadParameters {
      [Register ("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler")]
      get {
        if (id_getReadParameters == IntPtr.Zero)
          id_getReadParameters = JNIEnv.GetMethodID (class_ref, "getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
        // The wrapper takes ownership of the returned local reference.
        return Java.Lang.Object.GetObject<TriState> (JNIEnv.CallObjectMethod (Handle, id_getReadParameters), JniHandleOwnership.TransferLocalRef);
      }
      [Register ("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
      set {
        if (id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
          id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
        JValue[] args = new JValue[1];
        args [0] = new JValue (value);
        // Calls setReadParameters through the cached ID on whatever Java class the object really
        // has.
        JNIEnv.CallVoidMethod (Handle, id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, args);
      }
    }

    /// <summary>
    /// Forwards to getResetParameters and setResetParameters, with the same lazy ID caching and
    /// plain virtual dispatch as ReadParameters.
    /// </summary>
    public TriState ResetParameters {
      [Register ("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler")]
      get {
        if (id_getResetParameters == IntPtr.Zero)
          id_getResetParameters = JNIEnv.GetMethodID (class_ref, "getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
        return Java.Lang.Object.GetObject<TriState> (JNIEnv.CallObjectMethod (Handle, id_getResetParameters), JniHandleOwnership.TransferLocalRef);
      }
      [Register ("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
      set {
        if (id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
          id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
        JValue[] args = new JValue[1];
        args [0] = new JValue (value);
        JNIEnv.CallVoidMethod (Handle, id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, args);
      }
    }

    /// <summary>
    /// Forwards to getTakeNoAction and setTakeNoAction in the same way as the other non-virtual
    /// TriState properties.
    /// </summary>
    public TriState TakeNoAction {
      [Register ("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler")]
      get {
        if (id_getTakeNoAction == IntPtr.Zero)
          id_getTakeNoAction = JNIEnv.GetMethodID (class_ref, "getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
        return Java.Lang.Object.GetObject<TriState> (JNIEnv.CallObjectMethod (Handle, id_getTakeNoAction), JniHandleOwnership.TransferLocalRef);
      }
      [Register ("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
      set {
        if (id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
          id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
        JValue[] args = new JValue[1];
        args [0] = new JValue (value);
        JNIEnv.CallVoidMethod (Handle, id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, args);
      }
    }

    /// <summary>
    /// Asks the Java object whether it supports ReadParameters, and returns the Java boolean result
    /// directly.
    /// </summary>
    [Register ("implementsReadParameters", "()Z", "")]
    public bool ImplementsReadParameters ()
    {
      if (id_implementsReadParameters == IntPtr.Zero)
        id_implementsReadParameters = JNIEnv.GetMethodID (class_ref, "implementsReadParameters", "()Z");
      return JNIEnv.CallBooleanMethod (Handle, id_implementsReadParameters);
    }

    [Register ("implementsResetParameters", "()Z", "")]
    public bool ImplementsResetParameters ()
    {
      if (id_implementsResetParameters == IntPtr.Zero)
        id_implementsResetParameters = JNIEnv.GetMethodID (class_ref, "implementsResetParameters", "()Z");
      return JNIEnv.CallBooleanMethod (Handle, id_implementsResetParameters);
    }

    [Register ("implementsTakeNoAction", "()Z", "")]
    public bool ImplementsTakeNoAction ()
    {
      if (id_implementsTakeNoAction == IntPtr.Zero)
        id_implementsTakeNoAction = JNIEnv.GetMethodID (class_ref, "implementsTakeNoAction", "()Z");
      return JNIEnv.CallBooleanMethod (Handle, id_implementsTakeNoAction);
    }

    /// <summary>
    /// Static factory: it calls the Java static synchronousCommand and wraps the object it returns.
    /// </summary>
    [Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/ReadLogFileCommand;", "")]
    public static ReadLogFileCommand SynchronousCommand ()
    {
      // Static methods need GetStaticMethodID, and the ID is cached after the first call.
      if (id_synchronousCommand == IntPtr.Zero)
        id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/ReadLogFileCommand;");
      // CallStaticObjectMethod runs against class_ref rather than an instance, and the returned
      // local reference becomes owned by the new wrapper.
      return Java.Lang.Object.GetObject<ReadLogFileCommand> (JNIEnv.CallStaticObjectMethod (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
    }
  }
}
