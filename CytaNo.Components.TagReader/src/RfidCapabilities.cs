namespace CytaNo.Components.TagReader {
	/// <summary>
	/// RFID scanning capabilities.
	/// </summary>
	public class RfidCapabilities {
		/// <summary>
		/// Gets or sets whether the RFID scanning is supported.
		/// </summary>
		/// <value><c>true</c> if is RFID scanning supported; otherwise, <c>false</c>.</value>
		public bool IsRfidSupported { get; set; }
		/// <summary>
		/// Gets or sets whether the signal strength is supported.
		/// </summary>
		/// <value><c>true</c> if is RSSI supported; otherwise, <c>false</c>.</value>
		public bool IsRssiSupported { get; set; }
	}
}
