using System;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Parameters for finding.
	/// </summary>
	public class FindParameters : Cloneable<FindParameters> {
		/// <summary>
		/// Both parts start as non-null defaults and the setters reject null, so the parts are
		/// never null.
		/// </summary>
		RfidFindParameters rfidParameters = new RfidFindParameters();
		BarcodeFindParameters barcodeParameters = new BarcodeFindParameters();

		//---------------------------------------------------------------------
		// API
		//

		/// <summary>
		/// Gets the RFID tags find parameters.
		/// </summary>
		/// <value>The RFID tags find parameters.</value>
		public RfidFindParameters RfidParameters {
			get { return rfidParameters; }
			set {
				if(value == null) {
					throw new ArgumentNullException("value");
				}
				rfidParameters = value;
			}
		}
		/// <summary>
		/// Gets the barcode tags find parameters.
		/// </summary>
		/// <value>The barcode tags find parameters.</value>
		public BarcodeFindParameters BarcodeParameters {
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
		public override void AssignTo(FindParameters parameters) {
			base.AssignTo(parameters);
			// Going through the setters keeps their null checks; each part is cloned so the two
			// instances do not share part objects.
			parameters.RfidParameters = RfidParameters.Clone();
			parameters.BarcodeParameters = BarcodeParameters.Clone();
		}

		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		protected override FindParameters CreateInstance() {
			return new FindParameters();
		}
	}
}
