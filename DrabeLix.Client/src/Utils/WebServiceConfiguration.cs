using DrabeLix.Plugins.RestSharp;

namespace DrabeLix.Client.Utils
{
	/// <summary>
	/// Keeps url for WCF service
	/// </summary>
	public class WebServiceConfiguration
	{
		private readonly string baseUrl;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="baseUrl">Service url</param>
		public WebServiceConfiguration(string baseUrl)
		{
			this.baseUrl = baseUrl;
		}

		/// <summary>
		/// Url
		/// </summary>
		public string BaseUrl
		{
			get { return baseUrl; }
		}

		/// <summary>
		/// Configures client to use this url.
		/// </summary>
		/// <param name="client">Client to configure</param>
		/// <param name="serviceName">NAme of service</param>
		public void ConfigureClient(IRestFulClient client, string serviceName)
		{
			client.BaseUrl = string.Format("{0}/{1}.svc", baseUrl, serviceName);
		}
	}
}
