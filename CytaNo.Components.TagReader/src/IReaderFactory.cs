namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Factory interface for data collection device.
	/// </summary>
	public interface IReaderFactory {
		/// <summary>
		/// Creates the data collection device.
		/// </summary>
		/// <returns>The data collection device.</returns>
		IReader CreateReader();
	}
}
