using System;

namespace DrabeLix.Client.TermsAndConditions
{
	/// <summary>
	/// Result of getting terms and conditions
	/// </summary>
	public class TermsAndConditionsResult
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TermsAndConditionsResult()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="result">Result</param>
		/// <param name="message">Message</param>
		public TermsAndConditionsResult(TermsAndConditionsResultType result, string message)
		{
			// This constructor leaves Text and ModificationTime null, so a result built from a
			// result code and message carries no terms.
			Result = result;
			Message = message;
		}

		/// <summary>
		/// Text
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Terms and conditions modification time
		/// </summary>
		public DateTime? ModificationTime { get; set; }

		/// <summary>
		/// Error message
		/// </summary>
		public string Message { get; set; }

		/// <summary>
		/// Result of operation
		/// </summary>
		public TermsAndConditionsResultType Result { get; set; }
	}
}
