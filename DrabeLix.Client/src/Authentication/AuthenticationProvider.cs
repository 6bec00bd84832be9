/*
 * Applies credentials and a client certificate to a REST client passed in. SetAuthenticator asks
 * subscribers for a token and for customer, login and password through two events whose argument
 * objects the handlers fill in. It then reads those objects back to choose a SetCredentials
 * overload. SetCertificate takes its settings from the application configuration instead.
 */
namespace DrabeLix.Client.Authentication
{
    using System;
	using Seccurity;
	using DrabeLix.Common.Configuration;
	using DrabeLix.Client.Utils;
    using DrabeLix.Client;
    using DrabeLix.Plugins.RestSharp;

    public class AuthenticationProvider
    {
		/// <summary>
        /// Occurs when [token information required].
        /// </summary>
        public event EventHandler<AuthenticationInformationEventArgs> TokenInformationRequired;

		/// <summary>
        /// Occurs when [authentication information required].
        /// </summary>
        public event EventHandler<AuthenticationInformationEventArgs> AuthenticationInformationRequired;

        #region Public Methods

        /// <summary>
        /// Sets the authenticator.
        /// </summary>
        /// <param name="client">The client.</param>
        public void SetAuthenticator(IRestFulClient client)
        {
            // With no handler here nothing is set at all, and TokenInformationRequired is not
            // raised either.
            if (AuthenticationInformationRequired != null)
            {
                var authenticationTokenInfo = new AuthenticationInformationEventArgs(string.Empty);

                if (TokenInformationRequired != null)
                {
                    TokenInformationRequired(this, authenticationTokenInfo);
                }

                var authenticationInfo = new AuthenticationInformationEventArgs(string.Empty, string.Empty, string.Empty);
                AuthenticationInformationRequired(this, authenticationInfo);

                // A null or empty token selects the three-value overload; otherwise the token goes
                // first with the same three values, which stay empty strings if no handler changed
                // them.
                if (string.IsNullOrEmpty(authenticationTokenInfo.Token))
                {
                    client.SetCredentials(authenticationInfo.Customer, authenticationInfo.Login, authenticationInfo.Password);
                }
                else
                {
                    client.SetCredentials(authenticationTokenInfo.Token, authenticationInfo.Customer, authenticationInfo.Login, authenticationInfo.Password);
                }
            }
        }

        /// <summary>
        /// Sets the certificate.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="clientParameters">The client parameters.</param>
        internal void SetCertificate(IRestFulClient client, WebServiceClientParameters clientParameters)
        {
            // A missing configuration gives null, which the comparison with true treats as off.
            if (ConfigurationManager.Instance.ApplicationConfiguration?.UseClientCertificate == true)
            {
                // Clients whose base URL contains AppServiceInfo.AppHubUrl get no certificate,
                // even when one is configured.
                if (!client.BaseUrl.Contains(AppServiceInfo.AppHubUrl))
                {
                    string certificateKey = ConfigurationManager.Instance.ApplicationConfiguration.ClientCertificateKey;
                    // An empty or missing key leaves the client's certificates untouched.
                    if (!string.IsNullOrEmpty(certificateKey))
                    {
                        client.SetCertificates(Certificates.GetCollection(certificateKey));
                    }
                }
            }
        }

        #endregion
    }
}
