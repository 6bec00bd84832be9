using System;

namespace DrabeLix.Client.TermsAndConditions
{
	/// <summary>
	/// Result of operation
	/// </summary>
	public class TermsAndConditionsAcceptanceHistoryResult
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TermsAndConditionsAcceptanceHistoryResult()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="result">Result</param>
		/// <param name="message">Message</param>
		public TermsAndConditionsAcceptanceHistoryResult(TermsAndConditionsAcceptanceHistoryResultType result, string message)
		{
			// Without this constructor, Message and Result keep their defaults and the
			// modification time stays DateTime.MinValue.
			Result = result;
			Message = message;
		}

		/// <summary>
		/// Message
		/// </summary>
		public string Message { get; set; }

		/// <summary>
		/// Result of operation
		/// </summary>
		public TermsAndConditionsAcceptanceHistoryResultType Result { get; set; }

		/// <summary>
		/// Terms and conditions modification time
		/// </summary>
		public DateTime TermsAndConditionsModificationTime { get; set; }
	}
}
