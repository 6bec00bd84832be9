// Stand-in for the responders of the sled's ascii-protocol Java library
// (com.uk.cynenia.rfid.asciiprotocol.responders). A response is a "CS: <command line>" header,
// parameter lines "XX: value", and a closing "OK:" or "ER: <code>" line; "SW: <state>" lines are
// the sled's asynchronous switch reports.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace CyneniaSled.Java
{
    [Register("com/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder")]
    public interface IAsciiCommandResponder
    {
        bool ProcessReceivedLine(string line, bool moreAvailable);
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiCommandResponderBase")]
    public abstract class AsciiCommandResponderBase : IAsciiCommandResponder
    {
        bool started;
        bool finished;
        bool successful;
        string errorCode;

        protected AsciiCommandResponderBase(string commandName)
        {
            CommandName = commandName;
        }

        public string CommandName { [Register("getCommandName")] get; }

        [Register("isResponseFinished")]
        public bool IsResponseFinished() => finished;

        [Register("isSuccessful")]
        public bool IsSuccessful() => successful;

        [Register("getErrorCode")]
        public string GetErrorCode() => errorCode;

        /// <summary>Whether this responder takes a response that no library command asked for.</summary>
        protected virtual bool Accepts(bool fromLibrary) => true;

        internal static void Split(string line, out string header, out string value)
        {
            int colon = line.IndexOf(':');
            header = colon < 0 ? line.Trim() : line.Substring(0, colon).Trim();
            value = colon < 0 ? "" : line.Substring(colon + 1).Trim();
        }

        [Register("processReceivedLine", "(Ljava/lang/String;Z)Z", "")]
        public virtual bool ProcessReceivedLine(string line, bool moreAvailable)
        {
            Split(line, out string header, out string value);
            if (header == "CS")
            {
                string[] words = value.Split(' ');
                if (words[0] != CommandName || !Accepts(Array.IndexOf(words, AsciiCommandLibraryResponderBase.LibraryCommandId) >= 0))
                    return false;
                started = true;
                finished = false;
                successful = false;
                errorCode = null;
                ResponseDidStart();
                return true;
            }

            if (!started)
                return false;
            if (header == "OK" || header == "ER")
            {
                started = false;
                finished = true;
                successful = header == "OK";
                errorCode = successful ? null : value;
                ResponseDidFinish(successful);
            }
            else
            {
                ResponseDidReceiveParameter(header, value);
            }
            return true;
        }

        protected virtual void ResponseDidStart()
        {
        }

        protected virtual void ResponseDidReceiveParameter(string header, string value)
        {
        }

        protected virtual void ResponseDidFinish(bool successful)
        {
        }
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiCommandLibraryResponderBase")]
    public abstract class AsciiCommandLibraryResponderBase : AsciiCommandResponderBase
    {
        /// <summary>Marks a command line the library itself sent.</summary>
        [Register("LibraryCommandId")]
        public static string LibraryCommandId = "-lib";

        bool captureNonLibraryResponses;

        protected AsciiCommandLibraryResponderBase(string commandName) : base(commandName)
        {
        }

        [Register("captureNonLibraryResponses")]
        public bool CaptureNonLibraryResponses() => captureNonLibraryResponses;

        [Register("setCaptureNonLibraryResponses")]
        public void SetCaptureNonLibraryResponses(bool value) => captureNonLibraryResponses = value;

        protected override bool Accepts(bool fromLibrary) => fromLibrary || captureNonLibraryResponses;
    }

    /// <summary>Offers lines to the command the commander is executing synchronously.</summary>
    [Register("com/uk/cynenia/rfid/asciiprotocol/responders/SynchronousDispatchResponder")]
    public sealed class SynchronousDispatchResponder : IAsciiCommandResponder
    {
        public IAsciiCommandResponder Current { get; set; }

        public bool ProcessReceivedLine(string line, bool moreAvailable)
        {
            IAsciiCommandResponder current = Current;
            return current != null && current.ProcessReceivedLine(line, moreAvailable);
        }
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/responders/SwitchResponder")]
    public sealed class SwitchResponder : AsciiCommandResponderBase
    {
        object switchStateReceivedDelegate;

        [Register("<init>", "()V", "")]
        public SwitchResponder() : base(".sw")
        {
        }

        public SwitchState State { [Register("getState")] get; private set; } = SwitchState.NotSpecified;

        [Register("setSwitchStateReceivedDelegate")]
        public void SetSwitchStateReceivedDelegate(object value) => switchStateReceivedDelegate = value;

        public override bool ProcessReceivedLine(string line, bool moreAvailable)
        {
            Split(line, out string header, out string value);
            if (header != "SW")
                return false;
            State = SwitchState.Parse(value);
            if (switchStateReceivedDelegate != null)
                JavaVM.Call(switchStateReceivedDelegate, "switchStateReceived", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchState;)V", State);
            return true;
        }
    }

    [Register("com/uk/cynenia/rfid/asciiprotocol/responders/TransponderData")]
    public sealed class TransponderData
    {
        public TransponderData(string epc)
        {
            Epc = epc;
        }

        public string Epc { [Register("getEpc")] get; }

        /// <summary>A java.lang.Integer: null when the RSSI was not asked for.</summary>
        public object Rssi { [Register("getRssi")] get; set; }
    }
}
