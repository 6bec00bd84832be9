namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Switch mode for readers with TagReading and BarcodeReading at the same button.
	/// </summary>
	public enum SwitchMode {
		/// <summary>
		/// Switch mode is tag reading on single press and barcode reading on double press.
		/// </summary>
		TagReadingOnSinglePressBarcodeReadingOnDoublePress,

		/// <summary>
		/// Switch mode is barcode reading on single press and tag reading on double press.
		/// </summary>
		BarcodeReadingOnSinglePressTagReadingOnDoublePress,

		/// <summary>
		/// Switch mode is barcode reading only.
		/// </summary>
		BarcodeReadingOnly,

		/// <summary>
		/// Switch mode is tag reading only.
		/// </summary>
		TagReadingOnly,

		// The names the CYNENIA 1128 reader uses for the same modes.
		InventoryThenBarCode = TagReadingOnSinglePressBarcodeReadingOnDoublePress,
		BarcodeThenInventory = BarcodeReadingOnSinglePressTagReadingOnDoublePress,
		BarcodeThenOff = BarcodeReadingOnly,
		InventoryThenOff = TagReadingOnly,

		// The names the app's reader factories use: barcode on a single pull, or anything else.
		BarcodeOnlyOneSecond = BarcodeReadingOnly,
		Other
	}
}
