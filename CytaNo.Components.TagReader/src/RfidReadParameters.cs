namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Parameters for RFID tags read operation.
	/// </summary>
	public class RfidReadParameters : Cloneable<RfidReadParameters> {
		/// <summary>
		/// Gets or sets whether the reader is allowed to read RFID tag.
		/// </summary>
		/// <value><c>true</c> if reader is allowed to read RFID tags; otherwise, <c>false</c>.</value>
		public bool AllowRfidTags { get; set; }

		//---------------------------------------------------------------------
		// Cloneable
		//

		/// <summary>
		/// Assigns parameters to other instance.
		/// </summary>
		/// <param name="instance">The target.</param>
		public override void AssignTo(RfidReadParameters instance) {
			// The base call rejects a null target before the flag is copied.
			base.AssignTo(instance);
			instance.AllowRfidTags = AllowRfidTags;
		}

		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		protected override RfidReadParameters CreateInstance() {
			return new RfidReadParameters();
		}
	}
}
