namespace DrabeLix.Client.TermsAndConditions
{
	/// <summary>
	/// Request for recording acceptance of terms and conditions
	/// with device information
	/// </summary>
	public class TermsAndConditionsAcceptanceHistoryRequest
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
		/// Accepted
		/// </summary>
		public bool Accepted { get; set; }

		/// <summary>
		/// Device UID
		/// </summary>
		public string DeviceUID { get; set; }
	}
}
