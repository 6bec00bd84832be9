using System;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// RFID tag.
	/// </summary>
	public class RfidTag : ITag {

		/// <summary>
		/// Initializes a new instance of the <see cref="RfidTag"/> class.
		/// </summary>
		/// <param name="epc">
		/// Electronic product code.
		/// <para>
		/// The 24-character hexadecimal string.
		/// </para>
		/// </param>
		/// <param name="rssi">Received signal strength indication in dBm.</param>
		/// <exception cref="ArgumentNullException">epc</exception>
		public RfidTag(string epc, double? rssi = null) {
			// Only null is rejected; an empty string or a non-hexadecimal EPC is stored as given.
			if(epc == null) {
				throw new ArgumentNullException("epc");
			}
			Epc = epc;
			// Rssi may be null, meaning no signal strength was reported with this tag.
			Rssi = rssi;
		}

		//---------------------------------------------------------------------
		// ITag
		//

		/// <summary>
		/// Gets the identifier of the tag.
		/// </summary>
		/// <value>The electronic product code.</value>
		public string ID { get { return Epc; } }

		//---------------------------------------------------------------------
		// API
		//

		/// <summary>
		/// Gets the electronic product code.
		/// </summary>
		/// <value>The electronic product code.</value>
		public string Epc { get; private set; }
		/// <summary>
		/// Gets the received signal strength indication.
		/// </summary>
		/// <value>The received signal strength indication in dBm.</value>
		public double? Rssi { get; private set; }
	}
}
