/*
 * Wraps calls to the AuthenticationRestService for login, logout, capability lookup, connection
 * testing and SAML settings. Login sets the client's credentials before posting. It reports its
 * answer only by raising the AuthenticationResult event with IsNativeAuthentication set, so
 * listeners must subscribe before calling it. GetSamlSettings goes through UnauthorizedClient
 * instead of Client. The other calls hand their callbacks straight to ExecuteAsync, and Logout
 * discards its answer.
 */
namespace DrabeLix.Client.Managers
{
    using System;
    using DrabeLix.Client.Authentication;
    using DrabeLix.Client.Base;
    using DrabeLix.Client.Seccurity;
	using DrabeLix.Client.Utils;
    using DrabeLix.Common.Entities;
    using DrabeLix.Plugins.RestSharp;
    using DrabeLix.Common.Configuration;

    public class AuthenticationManager : ManagerBase
    {
        /// <summary>
        /// Sent as AppName in every Login request.
        /// </summary>
        public const string ApplicationName = "DrabeLix";

        public event EventHandler<AuthenticationResultEventArgs> AuthenticationResult;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationManager" /> class.
        /// </summary>
        /// <param name="clientParameters">The client parameters.</param>
        public AuthenticationManager(WebServiceClientParameters clientParameters)
            : base(clientParameters)
        {
        }

        #endregion

        #region Member Methods

        public override string ServiceName
        {
            get { return "AuthenticationRestService"; }
        }

        /// <summary>
        /// Requests access to the DrabeLix module only, and requires every requested module. A SAML
        /// token may travel together with the password fields.
        /// </summary>
        public void Login(string customer, string login, string password, string samlToken)
        {
            var request = new AuthenticationRequest
            {
                AppName = ApplicationName,
                Customer = customer,
                Login = login,
                Password = password,
                TargetModules = new ManageableModuleType[] { ManageableModuleType.DrabeLix },
                TargetRequireAllModules = true,
                SamlToken = samlToken
            };

			// Runs before CreateRequest, so these credentials are already on the client when the
			// Login request is created.
			Client.SetCredentials(customer, login, password);

			Client.CreateRequest("Login", MethodEnum.Post)
               .AddBody(request)
               .ExecuteAsync<AuthenticationResult>((AuthenticationResult res) =>
                   {
					   DoAuthenticationResult(res);
                   });
        }

        public void GetCapabilities(CapabilitiesRequest request, Action<CapabilitiesResult> resultHandler)
        {
            Client.CreateRequest("GetCapabilities", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(resultHandler);
        }

        public void TestConnection(Action<TestConnectionResult> result)
        {
            Client.CreateRequest("TestConnection", MethodEnum.Post)
                .ExecuteAsync(result);
        }

        public void Logout()
        {
            // The answer is received and ignored, so nothing reports whether logout succeeded or
            // failed.
            Client.CreateRequest("Logout", MethodEnum.Post)
                  .ExecuteAsync((AuthenticationResult res) =>
                  {
                  });
        }

        public void GetSamlSettings(string customerName, bool isSupportAccount, Action<SamlSettingsResult> resultHandler)
        {
            var request = new SamlSettingsRequest { CustomerName = customerName, IsSupportAccount = isSupportAccount };
            // Goes through UnauthorizedClient, not the Client that Login sets credentials on.
            UnauthorizedClient.CreateRequest("GetSamlSettings", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(resultHandler);
        }

        #endregion

        #region Helper Methods

        private void DoAuthenticationResult(AuthenticationResult result)
        {
            // With no subscribers the login result is dropped, since Login has no callback of its
            // own.
            if (AuthenticationResult != null)
            {
                AuthenticationResultEventArgs args = new AuthenticationResultEventArgs();
                args.Result = result;
                // Marks the result as coming from this manager's own Login call.
                args.IsNativeAuthentication = true;
                AuthenticationResult(this, args);
            }
        }

        #endregion
    }
}
