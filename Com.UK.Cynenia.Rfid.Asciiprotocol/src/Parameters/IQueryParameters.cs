/*
 * Binds a Java interface grouping three read-write query settings: QuerySelect, QuerySession and
 * QueryTarget. Each setting is typed by a Java-backed enumeration. Every getter and setter is
 * linked to its Java method by a Register attribute. The last string in each attribute names a
 * handler on the invoker type for calls from Java into a managed implementation.
 */
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
    [Register("com/uk/cynenia/rfid/asciiprotocol/parameters/IQueryParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParametersInvoker")]
    public interface IQueryParameters : IJavaObject, System.IDisposable
    {

#pragma warning disable 1591


        /// <summary>
        /// The object descriptor in getQuerySelect and setQuerySelect means the value is passed as
        /// a reference to an instance of the Java QuerySelect class.
        /// </summary>
        Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect QuerySelect
        {
            [Register("getQuerySelect", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;", "GetGetQuerySelectHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParametersInvoker, Asciiprotocol")]
            get;
            [Register("setQuerySelect", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;)V", "GetSetQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParametersInvoker, Asciiprotocol")]
            set;
        }

        /// <summary>
        /// Same pattern as QuerySelect, with the Java QuerySession class as both the return type of
        /// the getter and the argument of the setter.
        /// </summary>
        Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession QuerySession
        {
            [Register("getQuerySession", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;", "GetGetQuerySessionHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParametersInvoker, Asciiprotocol")]
            get;
            [Register("setQuerySession", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;)V", "GetSetQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParametersInvoker, Asciiprotocol")]
            set;
        }

        /// <summary>
        /// Same pattern again for QueryTarget, whose getter and setter signatures both name the
        /// Java QueryTarget class.
        /// </summary>
        Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget QueryTarget
        {
            [Register("getQueryTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;", "GetGetQueryTargetHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParametersInvoker, Asciiprotocol")]
            get;
            [Register("setQueryTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;)V", "GetSetQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParametersInvoker, Asciiprotocol")]
            set;
        }

#pragma warning restore 1591

    }
}
