using System;
using System.Collections.Generic;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Arguments for TagsRead event.
	/// </summary>
	public class TagsReadEventArgs : EventArgs {
		/// <summary>
		/// Initializes a new instance of the <see cref="TagsReadEventArgs"/> class.
		/// </summary>
		/// <param name="tags">The tags list.</param>
		/// <exception cref="ArgumentNullException">tags</exception>
		public TagsReadEventArgs(List<ITag> tags) {
			// Null is rejected so handlers can enumerate Tags without a check; an empty list is
			// accepted.
			if(tags == null) {
				throw new ArgumentNullException("tags");
			}
			// The caller's list is kept, not copied, so later changes to it show through Tags.
			Tags = tags;
		}

		/// <summary>
		/// Gets the tags list.
		/// </summary>
		/// <value>The tags list.</value>
		public List<ITag> Tags { get; private set; }
	}
}
