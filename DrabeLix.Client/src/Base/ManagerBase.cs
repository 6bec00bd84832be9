/*
 * Gives derived managers a REST client for one service. The client is created on first use through
 * the registered factory and is pointed at the configured base URL plus the service name. Client
 * and UnauthorizedClient share one cached instance. Client reapplies the authenticator and
 * certificate on every read.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Client.Utils;
using DrabeLix.Plugins.RestSharp;

namespace DrabeLix.Client.Base
{
	/// <summary>
	/// Base class for managers that are working with HTTPS services
	/// </summary>
	public abstract class ManagerBase : IMvxServiceConsumer<IRestFulClientFactory>
	{
		private readonly WebServiceClientParameters clientParameters;
		/// <summary>
		/// Null until the first read of either Client or UnauthorizedClient, which both store into
		/// and return this one field.
		/// </summary>
		private IRestFulClient client;

		/// <summary>
		/// Name of Service
		/// </summary>
		public abstract string ServiceName { get; }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="clientParameters">Client parameters</param>
		public ManagerBase(WebServiceClientParameters clientParameters)
		{
			this.clientParameters = clientParameters;
		}

		/// <summary>
		/// Client
		/// </summary>
		protected IRestFulClient Client
		{
			get
			{
				if (client == null)
				{
					client = CreateService();
					// For base URL X and ServiceName Y the address becomes X/Y.svc; ServiceName is
					// read at this point, so the derived class's value is used.
					client.BaseUrl = string.Format("{0}/{1}.svc", clientParameters.WebServiceConfiguration.BaseUrl, ServiceName);
				}

				// Runs on every read, not only when the client is created, so the provider is
				// applied again each time Client is used.
				clientParameters.AuthenticationProvider.SetAuthenticator(client);
				clientParameters.AuthenticationProvider.SetCertificate(client, clientParameters);

				return client;
			}
		}

		/// <summary>
		/// Client
		/// </summary>
		protected IRestFulClient UnauthorizedClient
		{
			get
			{
				if (client == null)
				{
					client = CreateService();
					client.BaseUrl = string.Format("{0}/{1}.svc", clientParameters.WebServiceConfiguration.BaseUrl, ServiceName);
					// Only the certificate is set here, and only when this getter is the one that
					// creates the client.
					clientParameters.AuthenticationProvider.SetCertificate(client, clientParameters);
				}

				return client;
			}
		}

		/// <summary>
		/// Create service
		/// </summary>
		/// <returns>Client</returns>
		protected virtual IRestFulClient CreateService()
		{
			// Resolves the factory from the MvvmCross service registry on each call; derived
			// classes can override this to supply the client differently.
			return this.GetService<IRestFulClientFactory>().CreateClient();
		}
	}
}
