/*
 * Gives managed code a view of a Java command object. Each Register attribute ties a getter or
 * setter to a Java method name and its JNI signature. A command has a read-write wait time stored
 * as a double, a read-write responder, and two read-only strings. The responder is the
 * IAsciiCommandResponder interface from the Responders namespace, so a command and its responder
 * both pass through this Java binding as wrapped Java objects.
 */
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
    /// <summary>
    /// The third argument names the invoker type that wraps a Java object implementing this
    /// interface when such an object reaches managed code.
    /// </summary>
    [Register("com/uk/cynenia/rfid/asciiprotocol/commands/IAsciiCommand", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommandInvoker")]
    public interface IAsciiCommand : IJavaObject, System.IDisposable
    {

#pragma warning disable 1591

        /// <summary>
        /// Signatures ()D and (D)V map this property to a Java getter returning double and a setter
        /// taking double.
        /// </summary>
        double MaxSynchronousWaitTime
        {
            [Register("getMaxSynchronousWaitTime", "()D", "GetGetMaxSynchronousWaitTimeHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommandInvoker, Asciiprotocol")]
            get;
            [Register("setMaxSynchronousWaitTime", "(D)V", "GetSetMaxSynchronousWaitTime_DHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommandInvoker, Asciiprotocol")]
            set;
        }

        /// <summary>
        /// The object descriptor in both signatures means the responder crosses JNI as a reference
        /// to a Java object implementing IAsciiCommandResponder.
        /// </summary>
        Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder SynchronousCommandResponder
        {
            [Register("getSynchronousCommandResponder", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;", "GetGetSynchronousCommandResponderHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommandInvoker, Asciiprotocol")]
            get;
            [Register("setSynchronousCommandResponder", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;)V", "GetSetSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommandInvoker, Asciiprotocol")]
            set;
        }

        /// <summary>
        /// CommandLine and CommandName have getters only, so callers cannot assign either string
        /// through this interface.
        /// </summary>
        string CommandLine
        {
            [Register("getCommandLine", "()Ljava/lang/String;", "GetGetCommandLineHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommandInvoker, Asciiprotocol")]
            get;
        }

        string CommandName
        {
            [Register("getCommandName", "()Ljava/lang/String;", "GetGetCommandNameHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommandInvoker, Asciiprotocol")]
            get;
        }

#pragma warning restore 1591

    }
}
