/*
 * Client for the app hub's services under baseUrl/MobileAppHub/Services. The constructor builds
 * client parameters with a new AuthenticationProvider whose events are not subscribed here.
 * ActivationManager is created over those parameters on first use and then reused. AppServiceInfo
 * calls it to look up a customer's server address.
 */
using DrabeLix.Client.Activation;
using DrabeLix.Client.Authentication;
using DrabeLix.Client.Managers;
using DrabeLix.Client.Utils;

namespace DrabeLix.Client
{
    public class DrabeLixClient
    {
        #region Private Fields
        private ActivationManager activationManager = null;
        private WebServiceClientParameters activationClientParameters = null;
        #endregion

        #region Constructors
        public DrabeLixClient(string baseUrl)
        {
            WebServiceConfiguration activationConfiguration = new WebServiceConfiguration(this.ConfigureUrl(baseUrl));
            this.activationClientParameters = new WebServiceClientParameters(activationConfiguration, new AuthenticationProvider());
        }
        #endregion

        #region Properties
        public ActivationManager ActivationManager
        {
            get
            {
                if (this.activationManager == null)
                {
                    this.activationManager = new ActivationManager(this.activationClientParameters);
                }

                return this.activationManager;
            }
        }
        #endregion

        #region Private Methods
        private string ConfigureUrl(string baseUrl)
        {
            // A base of hub gives hub/MobileAppHub/Services.
            return string.Format("{0}/{1}", baseUrl, "MobileAppHub/Services");
        }
        #endregion
    }
}
