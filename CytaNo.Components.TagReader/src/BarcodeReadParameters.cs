namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Parameters for barcode tags read operation.
	/// </summary>
	public class BarcodeReadParameters : Cloneable<BarcodeReadParameters> {
		/// <summary>
		/// Gets or sets whether the reader is allowed to read barcode.
		/// </summary>
		/// <value><c>true</c> if reader is allowed to read barcode; otherwise, <c>false</c>.</value>
		public bool AllowBarcodeTags { get; set; }

		//---------------------------------------------------------------------
		// Cloneable
		//

		/// <summary>
		/// Assigns parameters to other instance.
		/// </summary>
		/// <param name="instance">The target.</param>
		public override void AssignTo(BarcodeReadParameters instance) {
			// The base call rejects a null target before the flag is copied.
			base.AssignTo(instance);
			instance.AllowBarcodeTags = AllowBarcodeTags;
		}

		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		protected override BarcodeReadParameters CreateInstance() {
			return new BarcodeReadParameters();
		}
	}
}
