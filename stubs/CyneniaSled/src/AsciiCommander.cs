// Stand-in for the AsciiCommander of the sled's ascii-protocol Java library: it sends command
// lines to the sled and offers every line the sled sends back to its responders in turn (the
// synchronous responder first), as the asciiprotocol binding describes.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace CyneniaSled.Java
{
    [Register("com/uk/cynenia/rfid/asciiprotocol/AsciiCommander")]
    public sealed class AsciiCommander
    {
        readonly List<IAsciiCommandResponder> responders = new List<IAsciiCommandResponder>();
        readonly SynchronousDispatchResponder synchronousResponder = new SynchronousDispatchResponder();
        SledDevice device;

        [Register("<init>", "(Landroid/content/Context;)V", "")]
        public AsciiCommander(object context)
        {
        }

        [Register("isConnected")]
        public bool IsConnected() => device != null;

        public string ConnectedDeviceName { [Register("getConnectedDeviceName")] get => device?.Name; }

        /// <summary>Connects to the sled; which paired device is asked for does not matter here.</summary>
        [Register("connect")]
        public void Connect(object bluetoothDevice)
        {
            device = SledDevice.Open(ProcessReceivedLine);
        }

        [Register("disconnect")]
        public void Disconnect()
        {
            device?.Close();
            device = null;
        }

        [Register("addSynchronousResponder")]
        public void AddSynchronousResponder()
        {
            lock (responders)
                responders.Insert(0, synchronousResponder);
        }

        [Register("addResponder")]
        public void AddResponder(IAsciiCommandResponder responder)
        {
            lock (responders)
                responders.Add(responder);
        }

        [Register("removeResponder")]
        public void RemoveResponder(IAsciiCommandResponder responder)
        {
            lock (responders)
                responders.Remove(responder);
        }

        /// <summary>
        /// A synchronous command gets the response to its own line; the sled answers before Send
        /// returns.
        /// </summary>
        [Register("executeCommand")]
        public void ExecuteCommand(IAsciiCommand command)
        {
            if (device == null)
                throw new InvalidOperationException("The sled is not connected.");
            string line = command.GetCommandLine();
            IAsciiCommandResponder responder = command.GetSynchronousCommandResponder();
            if (responder != null)
                line += " " + AsciiCommandLibraryResponderBase.LibraryCommandId;
            lock (device)
            {
                synchronousResponder.Current = responder;
                try
                {
                    device.Send(line);
                }
                finally
                {
                    synchronousResponder.Current = null;
                }
            }
        }

        void ProcessReceivedLine(string line)
        {
            IAsciiCommandResponder[] chain;
            lock (responders)
                chain = responders.ToArray();
            foreach (IAsciiCommandResponder responder in chain)
            {
                if (responder.ProcessReceivedLine(line, false))
                    return;
            }
        }
    }
}
