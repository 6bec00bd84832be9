/*
 * Declares the managed views of a set of Java interfaces from an RFID ASCII-protocol library: one
 * for reading a command's result, and five callback interfaces that Java code calls as data or
 * events arrive. Each Register attribute ties a C# member to its Java name and JNI signature. It
 * also names a static handler getter on the matching Invoker type, which the Android runtime
 * resolves when calls cross between Java and .NET. Every interface extends IJavaObject and
 * IDisposable, so each instance stands for a Java object.
 */
using System;
using System.Collections.Generic;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
    /// <summary>
    /// The third argument names the Invoker type that the runtime uses to wrap a Java object
    /// implementing this interface when no managed implementation exists.
    /// </summary>
    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/IAsciiResponse", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponseInvoker")]
    public interface IAsciiResponse : global::Android.Runtime.IJavaObject, IDisposable
    {

        string ErrorCode {
            // "()Ljava/lang/String;" marks a no-argument Java getter that returns a String. In the
            // connector, the text before the colon is the handler getter's name, followed by the
            // Invoker type and its assembly.
            [global::Android.Runtime.Register ("getErrorCode", "()Ljava/lang/String;", "GetGetErrorCodeHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponseInvoker, Asciiprotocol")] get;}

        bool IsSuccessful {
            // "()Z" is the JNI code for a Java boolean return, which is what lets this member be a
            // bool property.
            [global::Android.Runtime.Register ("isSuccessful", "()Z", "GetIsSuccessfulHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponseInvoker, Asciiprotocol")] get;}

        IList<string> Messages {
            // The JNI signature names a raw java.util.List, so the string element type exists only
            // on the managed side.
            [global::Android.Runtime.Register ("getMessages", "()Ljava/util/List;", "GetGetMessagesHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponseInvoker, Asciiprotocol")] get;}

        IList<string> Parameters {
            [global::Android.Runtime.Register ("getParameters", "()Ljava/util/List;", "GetGetParametersHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponseInvoker, Asciiprotocol")] get;}

        IList<string> Response {
            // The runtime matches the Java method by this name and signature string, so both must
            // stay in step with the Java library.
            [global::Android.Runtime.Register ("getResponse", "()Ljava/util/List;", "GetGetResponseHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiResponseInvoker, Asciiprotocol")] get;}

    }

    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/IBarcodeReceivedDelegate", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IBarcodeReceivedDelegateInvoker")]
    public interface IBarcodeReceivedDelegate : global::Android.Runtime.IJavaObject, IDisposable
    {


        /// <summary>
        /// "(Ljava/lang/String;)V" means Java passes one String and expects nothing back; an
        /// implementation receives that String as p0.
        /// </summary>
        [global::Android.Runtime.Register ("barcodeReceived", "(Ljava/lang/String;)V", "GetBarcodeReceived_Ljava_lang_String_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IBarcodeReceivedDelegateInvoker, Asciiprotocol")]
        void BarcodeReceived (string p0);

    }

    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/ICommandResponseLifecycleDelegate", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegateInvoker")]
    public interface ICommandResponseLifecycleDelegate : global::Android.Runtime.IJavaObject, IDisposable
    {


        /// <summary>
        /// ResponseBegan and ResponseEnded each have their own handler on the Invoker, so Java can
        /// call either one separately.
        /// </summary>
        [global::Android.Runtime.Register ("responseBegan", "()V", "GetResponseBeganHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegateInvoker, Asciiprotocol")]
        void ResponseBegan ();

        [global::Android.Runtime.Register ("responseEnded", "()V", "GetResponseEndedHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ICommandResponseLifecycleDelegateInvoker, Asciiprotocol")]
        void ResponseEnded ();

    }

    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/IFileLineReceivedDelegate", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IFileLineReceivedDelegateInvoker")]
    public interface IFileLineReceivedDelegate : global::Android.Runtime.IJavaObject, IDisposable
    {


        /// <summary>
        /// "(Ljava/lang/String;Z)V" passes a String and a Java boolean, which arrive as p0 and p1
        /// in that order.
        /// </summary>
        [global::Android.Runtime.Register ("fileLineReceived", "(Ljava/lang/String;Z)V", "GetFileLineReceived_Ljava_lang_String_ZHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IFileLineReceivedDelegateInvoker, Asciiprotocol")]
        void FileLineReceived (string p0, bool p1);

    }

    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/ISwitchStateReceivedDelegate", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegateInvoker")]
    public interface ISwitchStateReceivedDelegate : global::Android.Runtime.IJavaObject, IDisposable
    {


        /// <summary>
        /// The argument is an instance of the library's Java SwitchState class, surfaced here as
        /// the managed SwitchState type.
        /// </summary>
        [global::Android.Runtime.Register ("switchStateReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;)V", "GetSwitchStateReceived_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SwitchState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ISwitchStateReceivedDelegateInvoker, Asciiprotocol")]
        void SwitchStateReceived (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchState p0);

    }

    [global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegateInvoker")]
    public interface ITransponderReceivedDelegate : global::Android.Runtime.IJavaObject, IDisposable
    {


        /// <summary>
        /// The handler name spells out the TransponderData and boolean parameters, with underscores
        /// in place of slashes and semicolons, so it follows the JNI signature.
        /// </summary>
        [global::Android.Runtime.Register ("transponderReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/TransponderData;Z)V", "GetTransponderReceived_Lcom_uk_cynenia_rfid_asciiprotocol_responders_TransponderData_ZHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegateInvoker, Asciiprotocol")]
        void TransponderReceived (global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.TransponderData p0, bool p1);

    }
}
