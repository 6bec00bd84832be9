using System;

namespace DrabeLix.Client.TermsAndConditions
{
	/// <summary>
	/// TermsAndConditions request
	/// </summary>
	public class TermsAndConditionsRequest
	{
		/// <summary>
		/// App code
		/// </summary>
		public string AppCode { get; set; }

		/// <summary>
		/// Literaly device type. i.e. Windows, Android, iOS, WindowsPhone
		/// </summary>
		public string DeviceType { get; set; }

		/// <summary>
		/// TermsAndConditions modification time.
		/// </summary>
		public DateTime? TermsAndConditionsModificationTime { get; set; }
	}
}
