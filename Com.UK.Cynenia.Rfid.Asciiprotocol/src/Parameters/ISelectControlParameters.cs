/*
 * Binds a Java interface with two read-write enumeration properties, SelectAction and
 * SelectTarget. Each is reached through the Java getter and setter named in its Register
 * attribute, and each value crosses JNI as a reference to an instance of the Java enumeration
 * class.
 */
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters {
	/// <summary>
	/// The invoker type named here wraps Java objects that implement this interface when they are
	/// handed to managed code.
	/// </summary>
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/ISelectControlParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParametersInvoker")]
	public interface ISelectControlParameters : IJavaObject, System.IDisposable {
		
#pragma warning disable 1591
		
		/// <summary>
		/// The signature descriptor for each property names its Java enumeration class, so only
		/// values of that class can be set.
		/// </summary>
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction SelectAction {
			[Register ("getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;", "GetGetSelectActionHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V", "GetSetSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParametersInvoker, Asciiprotocol")]
			set;
		}
		
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget SelectTarget {
			[Register ("getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;", "GetGetSelectTargetHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V", "GetSetSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParametersInvoker, Asciiprotocol")]
			set;
		}
		
#pragma warning restore 1591
		
	}
}
