using System;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Parameters for barcode tags find operation.
	/// </summary>
	public class BarcodeFindParameters : Cloneable<BarcodeFindParameters> {
		bool allowBarcodeTags;
		string[] upcList;

		/// <summary>
		/// Initializes a new instance of the <see cref="BarcodeFindParameters"/> class.
		/// </summary>
		public BarcodeFindParameters() {
			// Starts disabled with a null list; while disabled, Upc and UpcList accept any value
			// unchecked.
			allowBarcodeTags = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BarcodeFindParameters"/> class.
		/// </summary>
		/// <param name="upc">The single UPC to the searchable tag.</param>
		public BarcodeFindParameters(string upc) {
			ValidateUpc(upc);
			allowBarcodeTags = true;
			this.upcList = new string[] { upc };
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BarcodeFindParameters"/> class.
		/// </summary>
		/// <param name="upcList">The list of the UPCs to the searchable tag.</param>
		public BarcodeFindParameters(string[] upcList) {
			// A null list or any null or empty entry throws before the instance is enabled; an
			// empty array passes.
			ValidateUpcList(upcList);
			allowBarcodeTags = true;
			this.upcList = upcList;
		}

		//---------------------------------------------------------------------
		// API
		//

		/// <summary>
		/// Gets or sets whether the reader is allowed to find the tag.
		/// </summary>
		/// <value><c>true</c> if reader is allowed to find the tag; otherwise, <c>false</c>.</value>
		public bool AllowBarcodeTags {
			get { return allowBarcodeTags; }
			set {
				if(value) {
					// Enabling checks the current list, so switching on over a null list or a bad
					// entry throws and leaves the flag false.
					ValidateUpcList(upcList);
				}
				allowBarcodeTags = value;
			}
		}
		/// <summary>
		/// Gets or sets the UPC to the searchable tag.
		/// </summary>
		/// <value>The UPC to the searchable tag.</value>
		public string Upc {
			get {
				// A null or empty list reads as an empty string instead of throwing, and only the
				// first entry is returned.
				if(upcList == null || upcList.Length == 0) {
					return string.Empty;
				}
				return upcList[0];
			}
			set {
				if(allowBarcodeTags) {
					// Checked only while enabled; a null or empty value stored while disabled is
					// caught later when the flag is set to true.
					ValidateUpc(value);
				}
				upcList = new string[] { value };
			}
		}
		/// <summary>
		/// Gets or sets the list of the UPCs to the searchable tag.
		/// </summary>
		/// <value>The list of the UPCs to the searchable tag.</value>
		public string[] UpcList {
			get { return upcList; }
			set {
				if(allowBarcodeTags) {
					ValidateUpcList(value);
				}
				upcList = value;
			}
		}

		//---------------------------------------------------------------------
		// Cloneable
		//

		/// <summary>
		/// Assigns parameters to other instance.
		/// </summary>
		/// <param name="instance">The target.</param>
		public override void AssignTo(BarcodeFindParameters instance) {
			base.AssignTo(instance);
			instance.allowBarcodeTags = allowBarcodeTags;
			// The array reference is shared with the clone, so changing entries in place affects
			// both instances.
			instance.upcList = upcList;
		}

		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		protected override BarcodeFindParameters CreateInstance() {
			return new BarcodeFindParameters();
		}

		//---------------------------------------------------------------------
		// Member
		//

		void ValidateUpc(string upc) {
			if(string.IsNullOrEmpty(upc)) {
				throw new ArgumentException("UPC must be not empty string.");
			}
		}

		/// <summary>
		/// Throws ArgumentNullException for a null array and ArgumentException for the first null
		/// or empty entry; an empty array is valid.
		/// </summary>
		void ValidateUpcList(string[] value) {
			if(value == null) {
				throw new ArgumentNullException("value");
			}
			foreach(var upc in value) {
				ValidateUpc(upc);
			}
		}
	}
}
