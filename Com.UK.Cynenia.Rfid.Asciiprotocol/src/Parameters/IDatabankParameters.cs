/*
 * Binds a Java interface describing a databank region. It holds a Databank value, two integers
 * named Offset and Length, and a byte array. The array is reached through a GetData and SetData
 * method pair rather than a property. Every member is tied by its Register attribute to the Java
 * method of the same stem.
 */
using System;

using Android.Runtime;
using Java.Lang;
using Java.Util;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters {
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/IDatabankParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParametersInvoker")]
	public interface IDatabankParameters : IJavaObject, IDisposable {
		
#pragma warning disable 1591
		
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.Databank Bank {
			[Register ("getBank", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;", "GetGetBankHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setBank", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/Databank;)V", "GetSetBank_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_Databank_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParametersInvoker, Asciiprotocol")]
			set;
		}
		
		/// <summary>
		/// Signature ()[B returns a Java byte array, which the binding surfaces as a managed
		/// byte[].
		/// </summary>
		[Register ("getData", "()[B", "GetGetDataHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParametersInvoker, Asciiprotocol")]
		byte[] GetData ();
		
		/// <summary>
		/// Length and Offset are independent Java int properties, and this interface states no rule
		/// linking them to each other or to the data array.
		/// </summary>
		int Length {
			[Register ("getLength", "()I", "GetGetLengthHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setLength", "(I)V", "GetSetLength_IHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParametersInvoker, Asciiprotocol")]
			set;
		}
		
		int Offset {
			[Register ("getOffset", "()I", "GetGetOffsetHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setOffset", "(I)V", "GetSetOffset_IHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParametersInvoker, Asciiprotocol")]
			set;
		}
		
		/// <summary>
		/// Signature ([B)V takes a Java byte array and returns nothing, so a written array is read
		/// back only through GetData.
		/// </summary>
		[Register ("setData", "([B)V", "GetSetData_arrayBHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IDatabankParametersInvoker, Asciiprotocol")]
		void SetData (byte[] p0);
		
#pragma warning restore 1591
		
	}
}
