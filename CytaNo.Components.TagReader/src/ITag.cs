namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Represents RFID or barcode tag.
	/// </summary>
	public interface ITag {
		/// <summary>
		/// Gets the identifier of the tag.
		/// </summary>
		/// <value>The identifier.</value>
		string ID { get; }
	}
}
