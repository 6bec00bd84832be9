/*
 * Binds a Java interface with one read-write integer, OutputPower, reached through the Java
 * getOutputPower and setOutputPower methods.
 */
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters {
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/IAntennaParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParametersInvoker")]
	public interface IAntennaParameters : IJavaObject, System.IDisposable {
		
#pragma warning disable 1591
		
		int OutputPower {
			[Register ("getOutputPower", "()I", "GetGetOutputPowerHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParametersInvoker, Asciiprotocol")]
			get;
			[Register ("setOutputPower", "(I)V", "GetSetOutputPower_IHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParametersInvoker, Asciiprotocol")]
			set;
		}
		
#pragma warning restore 1591
		
	}
}
