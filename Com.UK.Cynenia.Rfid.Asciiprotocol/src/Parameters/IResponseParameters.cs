/*
 * Binds a Java interface with two read-write TriState properties, IncludeDateTime and UseAlert.
 * Both are exposed to managed code through the Java getters and setters named in their Register
 * attributes.
 */
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
	/// <summary>
	/// The invoker type named here wraps any Java object implementing this interface when such an
	/// object is returned to managed code.
	/// </summary>
	[Register("com/uk/cynenia/rfid/asciiprotocol/parameters/IResponseParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParametersInvoker")]
	public interface IResponseParameters : IJavaObject, System.IDisposable
	{

#pragma warning disable 1591


		/// <summary>
		/// Both properties use the TriState enumeration, which crosses JNI as a Java object
		/// reference per the descriptor in each signature.
		/// </summary>
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeDateTime {
			[Register ("getIncludeDateTime", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeDateTimeHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setIncludeDateTime", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeDateTime_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParametersInvoker, Asciiprotocol")]
			set;
		}
		
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState UseAlert {
			[Register ("getUseAlert", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetUseAlertHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setUseAlert", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetUseAlert_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IResponseParametersInvoker, Asciiprotocol")]
			set;
		}
		
#pragma warning restore 1591
		
	}
}
