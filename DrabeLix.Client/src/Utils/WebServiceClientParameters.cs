using DrabeLix.Client.Authentication;
using DrabeLix.Plugins.RestSharp;
using DrabeLix.Plugins.RestSharp.SecurityLocal;

namespace DrabeLix.Client.Utils
{
	/// <summary>
	/// Parameters for web service client
	/// </summary>
	public class WebServiceClientParameters
	{
		/// <summary>
		/// Both values are set only in the constructor and exposed read-only, so one instance gives
		/// every manager using it the same configuration and provider.
		/// </summary>
		private WebServiceConfiguration webServiceConfiguration;

		private AuthenticationProvider authenticationProvider;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="webServiceConfiguration">WebServicePlugin configuration</param>
		/// <param name="authenticationProvider">Authentication provider</param>
		public WebServiceClientParameters(WebServiceConfiguration webServiceConfiguration, AuthenticationProvider authenticationProvider)
		{
			// No null check here; a missing configuration or provider only fails later, when a
			// manager first builds its client.
			this.webServiceConfiguration = webServiceConfiguration;
			this.authenticationProvider = authenticationProvider;
		}

		/// <summary>
		/// WebServicePlugin configuration
		/// </summary>
		public WebServiceConfiguration WebServiceConfiguration
		{
			get { return webServiceConfiguration; }
		}

		/// <summary>
		/// Authentication provider
		/// </summary>
		public AuthenticationProvider AuthenticationProvider
		{
			get { return authenticationProvider; }
		}
	}
}
