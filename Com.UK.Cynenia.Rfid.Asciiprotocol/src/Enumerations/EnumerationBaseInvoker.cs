/*
 * Gives the Java EnumerationBase class, registered here by its JNI name, a concrete C# wrapper
 * built from a handle and ownership flag; ThresholdType reports this invoker type to the base.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='EnumerationBase']"
	[Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/EnumerationBase", DoNotGenerateAcw=true)]
	internal class EnumerationBaseInvoker : EnumerationBase {

		public EnumerationBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (EnumerationBaseInvoker); }
		}
	}
}
