using System;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Parameters for reading.
	/// </summary>
	public class ReadParameters : Cloneable<ReadParameters> {
		/// <summary>
		/// Both parts start as non-null defaults and the setters reject null, so the parts are
		/// never null.
		/// </summary>
		RfidReadParameters rfidParameters = new RfidReadParameters();
		BarcodeReadParameters barcodeParameters = new BarcodeReadParameters();

		//---------------------------------------------------------------------
		// API
		//

		/// <summary>
		/// Gets the RFID tags read parameters.
		/// </summary>
		/// <value>The RFID tags read parameters.</value>
		public RfidReadParameters RfidParameters {
			get { return rfidParameters; }
			set {
				if(value == null) {
					throw new ArgumentNullException("value");
				}
				rfidParameters = value;
			}
		}
		/// <summary>
		/// Gets the barcode tags read parameters.
		/// </summary>
		/// <value>The barcode tags read parameters.</value>
		public BarcodeReadParameters BarcodeParameters {
			get { return barcodeParameters; }
			set {
				if(value == null) {
					throw new ArgumentNullException("value");
				}
				barcodeParameters = value;
			}
		}

		//---------------------------------------------------------------------
		// Cloneable
		//

		/// <summary>
		/// Assigns parameters to other instance.
		/// </summary>
		/// <param name="parameters">The target.</param>
		public override void AssignTo(ReadParameters parameters) {
			// Each part is cloned rather than shared, so changing the copy's parts later leaves
			// this instance unchanged.
			parameters.rfidParameters = rfidParameters.Clone();
			parameters.barcodeParameters = barcodeParameters.Clone();
		}

		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		protected override ReadParameters CreateInstance() {
			return new ReadParameters();
		}
	}
}
