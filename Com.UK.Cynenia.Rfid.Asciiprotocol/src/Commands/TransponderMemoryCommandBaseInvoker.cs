/*
 * Lets the runtime wrap an existing Java object handle as a TransponderMemoryCommandBase. It only
 * passes the handle and its ownership mode to the base constructor, and it reports its own type as
 * the threshold type.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.commands']/class[@name='TransponderMemoryCommandBase']"
	[Register ("com/uk/cynenia/rfid/asciiprotocol/commands/TransponderMemoryCommandBase", DoNotGenerateAcw=true)]
	internal class TransponderMemoryCommandBaseInvoker : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.TransponderMemoryCommandBase {
		public TransponderMemoryCommandBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (TransponderMemoryCommandBaseInvoker); }
		}
	}

}
