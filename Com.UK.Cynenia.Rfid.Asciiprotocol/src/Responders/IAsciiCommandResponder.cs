/*
 * Binds a Java responder interface. It has a method that clears the last response, a read-only
 * IsResponseFinished flag, and ProcessReceivedLine, which takes a string and a boolean and returns
 * a boolean. IAsciiCommand exposes an object of this type through its SynchronousCommandResponder
 * property.
 */
using Android.Runtime;


namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
    [Register("com/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponderInvoker")]
    public interface IAsciiCommandResponder : IJavaObject, System.IDisposable
    {

#pragma warning disable 1591


        /// <summary>
        /// Signature ()V takes nothing and returns nothing.
        /// </summary>
        [Register("clearLastResponse", "()V", "GetClearLastResponseHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponderInvoker, Asciiprotocol")]
        void ClearLastResponse();

        /// <summary>
        /// This property has only a getter, mapped through the isResponseFinished name with a ()Z
        /// signature.
        /// </summary>
        bool IsResponseFinished
        {
            [Register("isResponseFinished", "()Z", "GetIsResponseFinishedHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponderInvoker, Asciiprotocol")]
            get;
        }

        /// <summary>
        /// Signature (Ljava/lang/String;Z)Z takes a Java string and a boolean and returns a
        /// boolean. Each implementation decides what p0, p1 and the result mean.
        /// </summary>
        [Register("processReceivedLine", "(Ljava/lang/String;Z)Z", "GetProcessReceivedLine_Ljava_lang_String_ZHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponderInvoker, Asciiprotocol")]
        bool ProcessReceivedLine(string p0, bool p1);

#pragma warning restore 1591

    }
}
