/*
 * Declares the Java ITransponderParameters interface to .NET. Each property maps its getter and
 * setter to the Java method and JNI signature named in its Register attribute. It also names the
 * ITransponderParametersInvoker handler the runtime uses to connect Java calls to a .NET
 * implementation.
 */
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
	/// <summary>
	/// Transponder response options: the access password and what each reported transponder
	/// includes (checksum, index, PC word, RSSI). Its invoker is ITransponderParametersInvoker.
	/// </summary>
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/ITransponderParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker")]
	public interface ITransponderParameters : IJavaObject, System.IDisposable
	{
		/// <summary>
		/// Crosses JNI as java.lang.String in both directions. The signatures ()Ljava/lang/String;
		/// and (Ljava/lang/String;)V must match the Java methods exactly, or the method lookup
		/// fails at runtime.
		/// </summary>
		string AccessPassword {
			[Register ("getAccessPassword", "()Ljava/lang/String;", "GetGetAccessPasswordHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker, Asciiprotocol")] get;
			// The third Register string names a handler method of ITransponderParametersInvoker,
			// and it must match that method's name exactly.
			[Register ("setAccessPassword", "(Ljava/lang/String;)V", "GetSetAccessPassword_Ljava_lang_String_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker, Asciiprotocol")] set;
		}

		/// <summary>
		/// Each Include property is a TriState, passed as a Java object of the enumerations package
		/// rather than as a .NET enum or bool.
		/// </summary>
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeChecksum {
			[Register ("getIncludeChecksum", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeChecksumHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker, Asciiprotocol")] get;
			[Register ("setIncludeChecksum", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeChecksum_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker, Asciiprotocol")] set;
		}

		/// <summary>
		/// Its setter handler name encodes the TriState parameter type in the same way as the other
		/// Include setters.
		/// </summary>
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeIndex {
			[Register ("getIncludeIndex", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeIndexHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker, Asciiprotocol")] get;
			[Register ("setIncludeIndex", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeIndex_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker, Asciiprotocol")] set;
		}

		/// <summary>
		/// PC keeps its capitals in the Java names getIncludePC and setIncludePC, and the Register
		/// strings must spell them the same way.
		/// </summary>
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludePC {
			[Register ("getIncludePC", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludePCHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker, Asciiprotocol")] get;
			[Register ("setIncludePC", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludePC_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker, Asciiprotocol")] set;
		}

		/// <summary>
		/// Same TriState signatures as the other Include properties; only the Java method names
		/// differ.
		/// </summary>
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState IncludeTransponderRssi {
			[Register ("getIncludeTransponderRssi", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetIncludeTransponderRssiHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker, Asciiprotocol")] get;
			[Register ("setIncludeTransponderRssi", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetIncludeTransponderRssi_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ITransponderParametersInvoker, Asciiprotocol")] set;
		}
	}
}
