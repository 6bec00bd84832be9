using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	/// <summary>
	/// Marks a Java object that executes ASCII commands (the AsciiCommander). The binding calls
	/// no member through this interface.
	/// </summary>
	[Register ("com/uk/cynenia/rfid/asciiprotocol/commands/IAsciiCommandExecuting", "", "")]
	public interface IAsciiCommandExecuting : IJavaObject, System.IDisposable
	{
	}
}
