using System;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Parameters for RFID tags find operation.
	/// </summary>
	public class RfidFindParameters : Cloneable<RfidFindParameters> {
		/// <summary>
		/// Defaults to false with a null list; while false, Epc and EpcList accept any value
		/// unchecked.
		/// </summary>
		bool allowRfidTags;
		string[] epcList;

		/// <summary>
		/// Initializes a new instance of the <see cref="RfidFindParameters"/> class.
		/// </summary>
		public RfidFindParameters() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RfidFindParameters"/> class.
		/// </summary>
		/// <param name="epc">The single EPC to the searchable tag.</param>
		/// <exception cref="ArgumentException">EPC must be hexadecimal string.</exception>
		public RfidFindParameters(string epc) {
			ValidateEpc(epc);
			allowRfidTags = true;
			this.epcList = new string[] { epc };
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RfidFindParameters"/> class.
		/// </summary>
		/// <param name="epcList">The list of the EPCs to the searchable tag.</param>
		public RfidFindParameters(string[] epcList) {
			// A null list or any null or empty entry throws before the instance is enabled; an
			// empty array passes.
			ValidateEpcList(epcList);
			allowRfidTags = true;
			this.epcList = epcList;
		}

		//---------------------------------------------------------------------
		// API
		//

		/// <summary>
		/// Gets or sets whether the reader is allowed to find the tag.
		/// </summary>
		/// <value><c>true</c> if reader is allowed to find the tag; otherwise, <c>false</c>.</value>
		public bool AllowRfidTags {
			get { return allowRfidTags; }
			set {
				if(value) {
					// Enabling checks the current list, so switching on over a null list or a bad
					// entry throws and leaves the flag false.
					ValidateEpcList(epcList);
				}
				allowRfidTags = value;
			}
		}
		/// <summary>
		/// Gets or sets the EPC to the searchable tag.
		/// </summary>
		/// <value>The EPC to the searchable tag.</value>
		/// <exception cref="ArgumentException">EPC must be hexadecimal string.</exception>
		public string Epc {
			get {
				// A null or empty list reads as an empty string instead of throwing, and only the
				// first entry is returned.
				if(epcList == null || epcList.Length == 0) {
					return string.Empty;
				}
				return epcList[0];
			}
			set {
				if(allowRfidTags) {
					// Checked only while enabled; a null or empty value stored while disabled is
					// caught later when the flag is set to true.
					ValidateEpc(value);
				}
				epcList = new string[] { value };
			}
		}
		/// <summary>
		/// Gets or sets the list of the EPCs to the searchable tag.
		/// </summary>
		/// <value>The list of the EPCs to the searchable tag.</value>
		public string[] EpcList {
			get { return epcList; }
			set {
				if(allowRfidTags) {
					ValidateEpcList(value);
				}
				epcList = value;
			}
		}

		//---------------------------------------------------------------------
		// Cloneable
		//

		/// <summary>
		/// Assigns parameters to other instance.
		/// </summary>
		/// <param name="parameters">The target.</param>
		public override void AssignTo(RfidFindParameters parameters) {
			base.AssignTo(parameters);
			parameters.allowRfidTags = AllowRfidTags;
			// The array reference is shared with the clone, so changing entries in place affects
			// both instances.
			parameters.epcList = epcList;
		}

		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		protected override RfidFindParameters CreateInstance() {
			return new RfidFindParameters();
		}

		//---------------------------------------------------------------------
		// Member
		//

		void ValidateEpc(string epc) {
			if(string.IsNullOrEmpty(epc)) {
				throw new ArgumentException("EPC must be hexadecimal string.");
			}
		}

		/// <summary>
		/// Throws ArgumentNullException for a null array and ArgumentException for the first null
		/// or empty entry; an empty array is valid.
		/// </summary>
		void ValidateEpcList(string[] value) {
			if(value == null) {
				throw new ArgumentNullException("value");
			}
			foreach(var epc in value) {
				ValidateEpc(epc);
			}
		}
	}
}
