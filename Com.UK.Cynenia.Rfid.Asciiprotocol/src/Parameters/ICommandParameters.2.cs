/*
 * Binds a Java interface with three read-write TriState properties and three parameterless boolean
 * methods. Each method pairs with the property it names, for example ImplementsReadParameters with
 * ReadParameters. Every member goes to the Java method and JNI signature named in its Register
 * attribute. The last string in each attribute names a handler on the invoker type, and that
 * handler supplies the native callback when Java calls a managed implementation.
 */
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters {
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/ICommandParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker")]
	public interface ICommandParameters : IJavaObject, System.IDisposable {
		
#pragma warning disable 1591
		
		/// <summary>
		/// The descriptor Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState; means the value
		/// crosses JNI as a Java object reference, not as a primitive. The same holds for
		/// ResetParameters and TakeNoAction.
		/// </summary>
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ReadParameters {
			[Register ("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
			set;
		}
		
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ResetParameters {
			[Register ("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
			set;
		}
		
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState TakeNoAction {
			[Register ("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
			set;
		}
		
		/// <summary>
		/// These are declared as methods, not properties, because their Java names have no get or
		/// is prefix. Callers must invoke them, as in ImplementsReadParameters(), and the ()Z
		/// signature returns a Java boolean.
		/// </summary>
		[Register ("implementsReadParameters", "()Z", "GetImplementsReadParametersHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
		bool ImplementsReadParameters ();
		
		
		[Register ("implementsResetParameters", "()Z", "GetImplementsResetParametersHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
		bool ImplementsResetParameters ();
		
		
		[Register ("implementsTakeNoAction", "()Z", "GetImplementsTakeNoActionHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
		bool ImplementsTakeNoAction ();
		
#pragma warning restore 1591
		
	}
}
