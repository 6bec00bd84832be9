/*
 * Holds the outcome of a server address lookup as an AccessResultType and a message, plus the
 * server URL and client certificate settings.
 */
namespace DrabeLix.Client.Activation
{
	public class ServerAddressResult
	{

		public ServerAddressResult()
		{
		}

		/// <summary>
		/// Chains with an empty URL, not null.
		/// </summary>
		public ServerAddressResult(AccessResultType result, string message) : this(result, message, string.Empty)
		{
		}

		public ServerAddressResult(AccessResultType result, string message, string serverUrl)
		{
			Result = result;
			Message = message;
			ServerUrl = serverUrl;
		}

		public string ServerUrl { get; set; }

		public bool UseClientCertificate { get; set; }

		public string ClientCertificateKey { get; set; }

		public string Message { get; set; }

		public AccessResultType Result { get; set; }
	}
}
