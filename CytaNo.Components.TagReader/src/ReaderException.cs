using System;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Thrown when the reader has encountered a problem.
	/// </summary>
	public class ReaderException : Exception {
		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderException"/> class.
		/// </summary>
		public ReaderException() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderException"/> class.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		public ReaderException(string message)
			: base(message) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderException"/> class.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The inner exception.</param>
		public ReaderException(string message, Exception innerException)
			: base(message, innerException) {
		}
	}
}
