using System;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Thrown when the reader has encountered a connection problem.
	/// </summary>
	public class ReaderConnectionException : ReaderException {
		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderConnectionException"/> class.
		/// </summary>
		public ReaderConnectionException() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderConnectionException"/> class.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		public ReaderConnectionException(string message)
			: base(message) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderConnectionException"/> class.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The inner exception.</param>
		public ReaderConnectionException(string message, Exception innerException)
			: base(message, innerException) {
		}
	}
}
