using System;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Barcode tag.
	/// </summary>
	public class BarcodeTag : ITag {

		/// <summary>
		/// Initializes a new instance of the <see cref="BarcodeTag"/> class.
		/// </summary>
		/// <param name="upc">
		/// Universal product code.
		/// <para>
		/// The string of 12 decimal digits.
		/// </para>
		/// </param>
		/// <exception cref="ArgumentNullException">upc</exception>
		public BarcodeTag(string upc) {
			// Only null is rejected; the twelve-digit form is not checked, so any string, even
			// empty, is accepted.
			if(upc == null) {
				throw new ArgumentNullException("upc");
			}
			Upc = upc;
		}

		//---------------------------------------------------------------------
		// ITag
		//

		/// <summary>
		/// Gets the identifier of the tag.
		/// </summary>
		/// <value>The universal product code.</value>
		public string ID { get { return Upc; } }

		//---------------------------------------------------------------------
		// API
		//

		/// <summary>
		/// Gets the universal product code.
		/// </summary>
		/// <value>The universal product code.</value>
		public string Upc { get; private set; }
	}
}
