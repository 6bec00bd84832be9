namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Capabilities for reading and finding.
	/// </summary>
	public class ReaderCapabilities {
		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderCapabilities"/> class.
		/// </summary>
		public ReaderCapabilities() {
			// Both capability objects are created here and have private setters, so callers can
			// read their flags without a null check.
			RfidCapabilities = new RfidCapabilities();
			BarcodeCapabilities = new BarcodeCapabilities();
		}

		/// <summary>
		/// Gets the RFID scanning capabilities.
		/// </summary>
		/// <value>The RFID scanning capabilities.</value>
		public RfidCapabilities RfidCapabilities { get; private set; }
		/// <summary>
		/// Gets the barcode scanning capabilities.
		/// </summary>
		/// <value>The barcode scanning capabilities.</value>
		public BarcodeCapabilities BarcodeCapabilities { get; private set; }
	}
}
