using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.IoC;
using DrabeLix.Client.Activation;
using DrabeLix.Client.Authentication;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Synchronization;
using ThreadPool = DrabeLix.Core.Utils.ThreadPool;

namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// Bag of the single sign-on screen: the customer typed on the sign-in screen.
    /// </summary>
    public class SamlViewModelBag : IViewModelBag
    {
        public SamlViewModelBag(string customer)
        {
            Customer = customer;
        }

        public string Customer { get; }
    }

    /// <summary>
    /// Single sign-on screen: asks the customer's server for its SAML options, opens the chosen
    /// provider's sign-in page in the view's browser, and signs in with the token the server's
    /// return page carries as "SamlToken":"value".
    /// </summary>
    public class AuthenticationSamlSelectViewModel : AuthenticationBaseViewModel
    {
        private static readonly Regex TokenPattern = new Regex("\"SamlToken\"\\s*:\\s*\"([^\"]+)\"");
        private readonly SamlViewModelBag bag = MvxSimpleIoCContainer.Current.TryResolveBagInstance<SamlViewModelBag>();
        private string customer;
        private string customerName;
        private CompactSamlOptions selectedOption;

        public AuthenticationSamlSelectViewModel()
        {
            var settings = new DrabeLixSettingManager().Get();
            Customer = bag?.Customer ?? (settings == null ? null : settings.IsUrlLast ? settings.LastCustomCustomerUrl : settings.LastCustomer);
        }

        public string Customer
        {
            get { return (customer == null) ? null : customer.Trim(); }
            set
            {
                customer = value;
                this.RaisePropertyChanged("Customer");
            }
        }

        /// <summary>
        /// Set by the view: loads a sign-in address in its browser.
        /// </summary>
        public Action<string> ProceedUrl { get; set; }

        /// <summary>
        /// Set by the view: shows the browser (true) or the customer form (false).
        /// </summary>
        public Action<bool> WebViewVisibility { get; set; }

        public bool WebViewIsVisible { get; set; }

        public Action LoginSucessHandler { get; set; }

        public void DoViewAppear()
        {
            AppServiceInfo.SetOnAuthenticationResultEventHandler(AppServiceInfo_OnAuthenticationResult);
        }

        /// <summary>
        /// Leaves single sign-on for the login and password screen, which the start opens from now on.
        /// </summary>
        public void DoRegularLogin()
        {
            AppServiceInfo.SetOnAccessResultEventHandler(null);
            AppServiceInfo.SetOnAuthenticationResultEventHandler(null);
            new DrabeLixSettingManager().SetUseSamlLogin(false);
            RequestNavigate<AuthenticationViewModel>(true);
        }

        /// <summary>
        /// Finds the customer's server, then hands its SAML options to resultHandler on the main
        /// thread; errors are reported and resultHandler is not called.
        /// </summary>
        public void GetSamlSettings(Action<List<CompactSamlOptions>> resultHandler)
        {
            if (string.IsNullOrEmpty(Customer))
            {
                ReportError("Please enter customer name.");
                return;
            }
            StartProgress();
            ThreadPool.QueueUserWorkItem(w =>
            {
                string hostName, cleanUrl;
                AppServiceInfo.IsUrlLast = IsUrl(Customer, out hostName, out cleanUrl);
                AppServiceInfo.LastCustomCustomerUrl = AppServiceInfo.IsUrlLast ? Customer : string.Empty;
                customerName = AppServiceInfo.IsUrlLast ? cleanUrl : Customer;
                if (AppServiceInfo.IsUrlLast)
                {
                    DrabeLix.Common.Configuration.ConfigurationManager.Instance.ApplicationConfiguration.ServerName = hostName;
                    DrabeLix.Common.Configuration.ConfigurationManager.Instance.Commit();
                }
                AppServiceInfo.User = User.CreateAlmighty(customerName, string.Empty, string.Empty);
                AppServiceInfo.SetOnAccessResultEventHandler((s, e) =>
                {
                    if (e.Result == null || e.Result.Result != AccessResultType.Success)
                    {
                        ReportError(e.Result == null ? "Activation service does not respond." : e.Result.Message);
                        return;
                    }
                    AppServiceInfo.Customer = customerName;
                    AppServiceInfo.AssetCenterClient.GetSamlSettingsFromServer(customerName, false, r =>
                    {
                        StopProgress();
                        if (r == null)
                        {
                            ReportError("Cannot connect to the Server. Please check internet connection or contact to support.");
                        }
                        else if (!r.IsSamlLoginAllowed || r.SamlOptions == null || r.SamlOptions.Count == 0)
                        {
                            ReportError(Resources.SamlIsNotConfigured);
                        }
                        else
                        {
                            InvokeOnMainThread(() => resultHandler(r.SamlOptions));
                        }
                    });
                });
                AppServiceInfo.GetAccess(AppServiceInfo.IsUrlLast);
            });
        }

        /// <summary>
        /// Opens the sign-in page of option: its SignInUrlTemplate, with {0} standing for UrlId and
        /// {1} for the escaped ReturnUri.
        /// </summary>
        public void DoSamlLogin(CompactSamlOptions option)
        {
            if (option == null || string.IsNullOrEmpty(option.SignInUrlTemplate))
            {
                ReportError(Resources.CouldNotIdentifySamlProvider);
                return;
            }
            string url;
            try
            {
                url = string.Format(option.SignInUrlTemplate, option.UrlId, Uri.EscapeDataString(option.ReturnUri ?? string.Empty));
            }
            catch (FormatException)
            {
                ReportError(Resources.SamlAuthenticationDoesNotSupported);
                return;
            }
            selectedOption = option;
            ProceedUrl?.Invoke(url);
        }

        /// <summary>
        /// Called with the HTML of every page the browser loads; a page that carries a token signs
        /// in with it, any other page is left to the user.
        /// </summary>
        public void VerifyAuthenticationSuccess(string html)
        {
            var match = TokenPattern.Match(html ?? string.Empty);
            if (!match.Success || selectedOption == null)
            {
                return;
            }
            var token = match.Groups[1].Value;
            WebViewVisibility?.Invoke(false);
            StartProgress();
            new DrabeLixSettingManager().SetSamlAuthToken(token, selectedOption.ID);
            AppServiceInfo.SamlToken = token;
            AppServiceInfo.SetOnAuthenticationResultEventHandler(AppServiceInfo_OnAuthenticationResult);
            ThreadPool.QueueUserWorkItem(w =>
            {
                var current = new SyncUserManager().GetCurrentCustomer();
                AppServiceInfo.LoginOnServer(current ?? customerName, true, false);
            });
        }

        /// <summary>
        /// A successful sign-in keeps the provider's no-permission message (and return address),
        /// which synchronisation shows to a user in no user group; a refused one brings back the
        /// customer form.
        /// </summary>
        private void AppServiceInfo_OnAuthenticationResult(object sender, AuthenticationResultEventArgs e)
        {
            if (e.Result == null || !e.Result.IsSuccessful)
            {
                WebViewVisibility?.Invoke(false);
                ReportError(Resources.SamlAuthenticationIsNotCompleeted);
                return;
            }
            var manager = new DrabeLixSettingManager();
            var setting = manager.Get();
            if (setting != null && selectedOption != null)
            {
                setting.UserNoPermissionsMessage = selectedOption.UserNoPermissionsMessage;
                setting.SamlReturnUri = selectedOption.ReturnUri;
                manager.Save(setting);
            }
            LoginSuccess(e.IsNativeAuthentication);
            LoginSucessHandler?.Invoke();
        }
    }
}
