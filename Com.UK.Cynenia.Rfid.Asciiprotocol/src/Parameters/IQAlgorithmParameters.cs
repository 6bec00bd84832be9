/*
 * Binds a Java interface with two read-write properties: a QAlgorithm enumeration value and an
 * integer QValue. Each property is mapped to a Java getter and setter by its Register attribute.
 */
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
    [Register("com/uk/cynenia/rfid/asciiprotocol/parameters/IQAlgorithmParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParametersInvoker")]
    public interface IQAlgorithmParameters : IJavaObject, System.IDisposable
    {

#pragma warning disable 1591


        /// <summary>
        /// The descriptor names the Java enumeration class QAlgorithm, so the value crosses JNI as
        /// an object reference.
        /// </summary>
        Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QAlgorithm QAlgorithm
        {
            [Register("getQAlgorithm", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;", "GetGetQAlgorithmHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParametersInvoker, Asciiprotocol")]
            get;
            [Register("setQAlgorithm", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QAlgorithm;)V", "GetSetQAlgorithm_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QAlgorithm_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParametersInvoker, Asciiprotocol")]
            set;
        }

        int QValue
        {
            [Register("getQValue", "()I", "GetGetQValueHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParametersInvoker, Asciiprotocol")]
            get;
            [Register("setQValue", "(I)V", "GetSetQValue_IHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParametersInvoker, Asciiprotocol")]
            set;
        }

#pragma warning restore 1591

    }
}
