namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Barcode scanning capabilities.
	/// </summary>
	public class BarcodeCapabilities {
		/// <summary>
		/// Gets or sets whether the barcode scanning is supported.
		/// </summary>
		/// <value><c>true</c> if is barcode scanning supported; otherwise, <c>false</c>.</value>
		public bool IsBarcodeSupported { get; set; }
	}
}
