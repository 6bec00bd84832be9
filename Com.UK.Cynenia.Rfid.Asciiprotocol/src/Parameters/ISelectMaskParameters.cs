/*
 * Binds a Java interface describing a selection mask. It has a Databank value, a mask string, and
 * two integers named SelectLength and SelectOffset. All four are read-write properties, each
 * mapped to a Java getter and setter by its Register attribute. The Databank type also appears in
 * IDatabankParameters, so both interfaces take values of the same Java enumeration class.
 */
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
    [Register("com/uk/cynenia/rfid/asciiprotocol/parameters/ISelectMaskParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParametersInvoker")]
    public interface ISelectMaskParameters : IJavaObject, System.IDisposable
    {

#pragma warning disable 1591


        /// <summary>
        /// The Databank descriptor matches the one used by IDatabankParameters.Bank.
        /// </summary>
        Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank SelectBank
        {
            [Register("getSelectBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;", "GetGetSelectBankHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParametersInvoker, Asciiprotocol")]
            get;
            [Register("setSelectBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V", "GetSetSelectBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParametersInvoker, Asciiprotocol")]
            set;
        }

        /// <summary>
        /// SelectData is the only string member here: the descriptor Ljava/lang/String; maps it to
        /// a managed string.
        /// </summary>
        string SelectData
        {
            [Register("getSelectData", "()Ljava/lang/String;", "GetGetSelectDataHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParametersInvoker, Asciiprotocol")]
            get;
            [Register("setSelectData", "(Ljava/lang/String;)V", "GetSetSelectData_Ljava_lang_String_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParametersInvoker, Asciiprotocol")]
            set;
        }

        /// <summary>
        /// SelectLength and SelectOffset are Java ints, and this interface itself does not check
        /// them against SelectData.
        /// </summary>
        int SelectLength
        {
            [Register("getSelectLength", "()I", "GetGetSelectLengthHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParametersInvoker, Asciiprotocol")]
            get;
            [Register("setSelectLength", "(I)V", "GetSetSelectLength_IHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParametersInvoker, Asciiprotocol")]
            set;
        }

        int SelectOffset
        {
            [Register("getSelectOffset", "()I", "GetGetSelectOffsetHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParametersInvoker, Asciiprotocol")]
            get;
            [Register("setSelectOffset", "(I)V", "GetSetSelectOffset_IHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectMaskParametersInvoker, Asciiprotocol")]
            set;
        }

#pragma warning restore 1591

    }
}
