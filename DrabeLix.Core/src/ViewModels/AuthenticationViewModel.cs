/*
 * Runs the customer, user and password sign-in screen. Its checks and login run on a worker
 * thread, where the customer entry is turned into a customer name or a server URL, a user is built
 * on AppServiceInfo and access is requested. Results come back through two AppServiceInfo
 * handlers. They are registered in the constructor and in DoViewAppear and cleared in DoBack and
 * DoSamlLogin. The access handler goes on to LoginOnServer, and the authentication handler either
 * finishes the login or reports a specific error. Other paths open a password-reset web page or
 * pass the customer entry to the SAML selection screen.
 */
using System;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.WebBrowser;
using System.Text.RegularExpressions;
using DrabeLix.Client.Activation;
using DrabeLix.Client.Authentication;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Synchronization;
using ThreadPool = DrabeLix.Core.Utils.ThreadPool;

namespace DrabeLix.Core.ViewModels
{
    public class AuthenticationViewModel :
        AuthenticationBaseViewModel,
        IMvxServiceConsumer<IMvxSimpleFileStoreService>,
        IMvxServiceConsumer<IMvxWebBrowserTask>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (AuthenticationViewModel));
        /// <summary>
        /// Backing fields hold the raw user input; the Customer and Login getters trim it when
        /// read, while Password is returned exactly as typed.
        /// </summary>
        private string customer;
        private string login;
        private string password;
        
        public AuthenticationViewModel()
        {
            // Handlers are registered here and again in DoViewAppear, so results are delivered
            // whenever this screen is active.
            AppServiceInfo.SetOnAccessResultEventHandler(AppServiceInfo_OnAccessResult);
            AppServiceInfo.SetOnAuthenticationResultEventHandler(AppServiceInfo_OnAuthenticationResult);
            var drabeLixSettingManager = new DrabeLixSettingManager();
            var settings = drabeLixSettingManager.Get();
            if (settings != null)
            {
                // Prefill shows the full URL the user last typed when the previous login used a
                // URL, otherwise the last plain customer name.
                this.Customer = settings.IsUrlLast
                    ? settings.LastCustomCustomerUrl
                    : settings.LastCustomer;
                this.Login = settings.LastUser;
            }
        }

        /// <summary>
        /// Set by ParseCustomerName to the customer entry with any /SUPPORT removed and, for URLs,
        /// to the cleaned URL from IsUrl.
        /// </summary>
        public string CustomerUrl { get; set; }

        /// <summary>
        /// Set to true by ParseCustomerName when the entry ends with /SUPPORT; nothing here sets it
        /// back to false.
        /// </summary>
        public bool IsSupportAccount { get; set; }
        public bool IsUrlLast
        {
            get { return AppServiceInfo.IsUrlLast; }
        }

        public string LastCustomCustomerUrl
        {
            get { return AppServiceInfo.LastCustomCustomerUrl; }
        }

        public string Customer
        {
            // Trimming keeps stray spaces out of checks and server calls, e.g. " acme " is read as
            // "acme".
            get { return (customer == null) ? null : customer.Trim(); }
            set
            {
                customer = value;
                this.RaisePropertyChanged("Customer");
            }
        }

        public string Login
        {
            get { return (login == null) ? null : login.Trim(); }
            set
            {
                login = value;
                this.RaisePropertyChanged("Login");
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                this.RaisePropertyChanged("Password");
            }
        }

        /// <summary>
        /// Each read creates a new relay command bound to the matching Do method.
        /// </summary>
        public IMvxCommand AuthenticateCommand
        {
            get { return new MvxRelayCommand(DoAuthenticate); }
        }

        public IMvxCommand RestorePasswordCommand
        {
            get { return new MvxRelayCommand(DoRestorePassword); }
        }

        public IMvxCommand SamlLoginCommand
        {
            get { return new MvxRelayCommand(DoSamlLogin); }
        }

        public void DoViewAppear()
        {
            AppServiceInfo.SetOnAccessResultEventHandler(AppServiceInfo_OnAccessResult);
            AppServiceInfo.SetOnAuthenticationResultEventHandler(AppServiceInfo_OnAuthenticationResult);
        }

        /// <summary>
        /// Clearing both handlers stops results of a pending request from reaching this view model
        /// after the user leaves the screen.
        /// </summary>
        public void DoBack()
        {
            AppServiceInfo.SetOnAccessResultEventHandler(null);
            AppServiceInfo.SetOnAuthenticationResultEventHandler(null);
        }

        /// <summary>
        /// The checks and all the login steps run on a worker thread. An empty field stops the
        /// progress indicator and reports the first missing value, checked in the order customer,
        /// login, password.
        /// </summary>
        public void DoAuthenticate()
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                StartProgress();
                GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.LogIn);
                if (string.IsNullOrEmpty(Customer))
                {
                    StopProgress();
                    ReportError("Please enter customer name.");
                }
                else if (string.IsNullOrEmpty(Login))
                {
                    StopProgress();
                    ReportError("Please enter user name.");
                }
                else if (string.IsNullOrEmpty(Password))
                {
                    StopProgress();
                    ReportError("Please enter password.");
                }
                else
                {
                    // Re-registers the access handler because DoBack or DoSamlLogin may have
                    // cleared it.
                    AppServiceInfo.SetOnAccessResultEventHandler(AppServiceInfo_OnAccessResult);
                    // Its return value is ignored here, because Customer was already checked to be
                    // non-empty above.
                    ParseCustomerName();
                    // URL mode and support accounts use the parsed CustomerUrl; for example,
                    // "acme/support" gives "acme". A plain entry uses Customer as trimmed.
                    var customerName = AppServiceInfo.IsUrlLast
                                           ? CustomerUrl
                                           : IsSupportAccount ? CustomerUrl : Customer;
                    AppServiceInfo.User = User.CreateAlmighty(customerName, Login, Password,
                                                              PasswordHelper.ComputePasswordHash(Password));
                    // Clearing the SAML token marks this as a password login.
                    AppServiceInfo.SamlToken = null;

                    var dbManager = new DatabaseManager();
                    dbManager.TryToCreateDataBase();

                    var syncManager = new SyncUserManager();
                    var customer = syncManager.GetCurrentCustomer();

                    // A stored customer that differs from the new one, ignoring case, triggers a
                    // confirmation before the local customer is switched.
                    if (!string.IsNullOrEmpty(customer) &&
                        !string.Equals(customerName, customer.ToUpper(), StringComparison.OrdinalIgnoreCase))
                    {
                        StopProgress();
                        // The empty action goes with Resources.No and leaves things as they are.
                        // The action with Resources.Yes resets the configuration, keeps the server
                        // name, stores the new customer and then requests access.
                        ShowDialog(Resources.DifferentCustomerLoginWarning,
                                   () => { },
                                   Resources.No,
                                   () =>
                                   {
                                       StartProgress();
                                       // The server name is read before App.ResetConfiguration so
                                       // that URL-mode logins can put it back afterwards.
                                       var serverName = ConfigurationManager.Instance.ApplicationConfiguration?.ServerName;
                                       App.ResetConfiguration();
                                       if (AppServiceInfo.IsUrlLast && !string.IsNullOrWhiteSpace(serverName))
                                       {
                                           ConfigurationManager.Instance.ApplicationConfiguration.ServerName =
                                               serverName;
                                       }

                                       syncManager.SetCurrentCustomer(customerName);
                                       AppServiceInfo.GetAccess(AppServiceInfo.IsUrlLast);
                                   },
                                   Resources.Yes,null,null);
                    }
                    else
                    {
                        AppServiceInfo.GetAccess(AppServiceInfo.IsUrlLast);
                    }
                }
            });
        }

        /// <summary>
        /// Asks for a customer name, resolves that customer's server through the activation
        /// manager, and opens the reset page on that server with the name appended as the CN query
        /// value. Cancel does nothing.
        /// </summary>
        public void DoRestorePassword()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Link press", GaResources.ForgotPassword);
            ShowDialogWithTextInput("Please enter customer name", string.Empty,
                (customerName) =>
                {
                    if (string.IsNullOrEmpty(customerName))
                    {
                        ReportError("Customer name cannot be empty.");
                    }
                    else
                    {
                        StartProgress();
                        AppServiceInfo.DrabeLixClient.ActivationManager.GetServerAddress(customerName,
                                                                                       accessResult =>
                                                                                       {
                                                                                           StopProgress();
                                                                                           // A null result means the activation service gave no
                                                                                           // answer; any result other than Ok reports the
                                                                                           // message it returned.
                                                                                           if (accessResult == null)
                                                                                           {
                                                                                               ReportError(
                                                                                                   "Activation service does not respond.");
                                                                                           }
                                                                                           else
                                                                                           {
                                                                                               if (accessResult.Result == AccessResultType.Ok)
                                                                                               {
                                                                                                   // Opening the browser is moved to the main thread
                                                                                                   // because this callback may arrive on another
                                                                                                   // thread.
                                                                                                   InvokeOnMainThread(
                                                                                                       () =>
                                                                                                           this.
                                                                                                               GetService
                                                                                                               <IMvxWebBrowserTask>()
                                                                                                               .ShowWebPage
                                                                                                                   (accessResult
                                                                                                                       .ServerUrl +
                                                                                                                    "/VATPortal/Portal/Profile/ResetPasswordRequest.aspx?CN=" +
                                                                                                                    customerName));
                                                                                               }
                                                                                               else
                                                                                               {
                                                                                                   ReportError(
                                                                                                       accessResult
                                                                                                           .Message);
                                                                                               }
                                                                                           }
                                                                                       });
                    }
                }, Resources.Ok, (customerName) => { }, Resources.Cancel);
        }

        /// <summary>
        /// Handlers are cleared before navigating so results of a pending request don't reach this
        /// screen, and the current customer entry is passed to the SAML screen.
        /// </summary>
        public void DoSamlLogin()
        {
            AppServiceInfo.SetOnAccessResultEventHandler(null);
            AppServiceInfo.SetOnAuthenticationResultEventHandler(null);
            this.RequestNavigate<AuthenticationSamlSelectViewModel>(new SamlViewModelBag(Customer));
        }

        /// <summary>
        /// Normalises the customer entry into CustomerUrl and records on AppServiceInfo whether the
        /// last login used a URL. In URL mode it also commits certificate and server settings to
        /// the configuration. It returns false only when Customer is empty.
        /// </summary>
        private bool ParseCustomerName()
        {
            if (string.IsNullOrEmpty(Customer))
            {
                ReportError("Customer name cannot be empty.");
                return false;
            }
            CustomerUrl = Customer;
            if (CustomerUrl.EndsWith("/SUPPORT", StringComparison.OrdinalIgnoreCase))
            {
                IsSupportAccount = true;
                // Regex.Replace removes every case-insensitive "/SUPPORT", not only the trailing
                // one.
                CustomerUrl = Regex.Replace(CustomerUrl, "/SUPPORT", string.Empty, RegexOptions.IgnoreCase);
            }
            string hostName, cleanUrl;
            // When IsUrl accepts the entry, its host name becomes the configured server. The full
            // original entry is kept as LastCustomCustomerUrl so it can be shown again next time.
            if (IsUrl(CustomerUrl, out hostName, out cleanUrl))
            {
                AppServiceInfo.IsUrlLast = true;
                AppServiceInfo.LastCustomCustomerUrl = Customer;
                CustomerUrl = cleanUrl;
                ConfigurationManager.Instance.ApplicationConfiguration.UseClientCertificate = true;
                ConfigurationManager.Instance.ApplicationConfiguration.ClientCertificateKey = "All";
                ConfigurationManager.Instance.ApplicationConfiguration.ServerName = hostName;
                ConfigurationManager.Instance.Commit();
            }
            else
            {
                // A plain customer name clears URL mode and the saved URL, so the next prefill
                // uses the plain name.
                AppServiceInfo.LastCustomCustomerUrl = string.Empty;
                AppServiceInfo.IsUrlLast = false;
            }
            return true;
        }
        
        #region AppServiceInfo events handling

        /// <summary>
        /// Runs on a worker thread. A null result or a result other than Ok stops progress and
        /// reports an error. Ok keeps progress running and moves on to the server login, whose
        /// outcome arrives in AppServiceInfo_OnAuthenticationResult.
        /// </summary>
        private void AppServiceInfo_OnAccessResult(object sender, AccessResultEventArgs e)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                if (e.Result == null)
                {
                    StopProgress();
                    ReportError("Activation service does not respond.");
                }
                else
                {
                    if (e.Result.Result == AccessResultType.Ok)
                    {
                        AppServiceInfo.Customer = CustomerUrl;
                        var customer = new SyncUserManager().GetCurrentCustomer();
                        // Prefers the customer stored by SyncUserManager and falls back to the
                        // Customer field when none is stored.
                        AppServiceInfo.LoginOnServer(customer ?? Customer,false, false);
                    }
                    else
                    {
                        StopProgress();
                        ReportError(e.Result.Message);
                    }
                }
            });
        }

        /// <summary>
        /// Checks the result in order: no result, success, expired login, AreCredentialsValid, and
        /// otherwise an invalid login or password. Every branch except success stops progress and
        /// reports a message.
        /// </summary>
        private void AppServiceInfo_OnAuthenticationResult(object sender, AuthenticationResultEventArgs e)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                if (e.Result == null)
                {
                    StopProgress();
                    // In URL mode, puts the full URL the user typed back into the field and into
                    // AppServiceInfo.Customer, since the access step had set it to the cleaned
                    // URL.
                    if (AppServiceInfo.IsUrlLast)
                    {
                        Customer = AppServiceInfo.Customer = AppServiceInfo.LastCustomCustomerUrl;
                    }
                    ReportError("Cannot connect to the Server. Please check internet connection or contact to support.");
                }
                else if (e.Result.IsSuccessful)
                {
                    ClearSamlWarning();
                    LoginSuccess(e.IsNativeAuthentication);
                }
                else if (e.Result.IsLoginExpired)
                {
                    StopProgress();
                    ReportError("Login expired.");
                }
                else if (e.Result.AreCredentialsValid)
                {
                    StopProgress();
                    ReportError("Invalid credentials.");
                }
                else
                {
                    StopProgress();                    
                    ReportError("Invalid login or password.");
                }
            });
        }

        /// <summary>
        /// Empties the saved no-permissions message after a successful login. Any exception is
        /// swallowed, so a settings failure never blocks LoginSuccess.
        /// </summary>
        private void ClearSamlWarning()
        {
            try
            {
                var vatSettingManager = new DrabeLixSettingManager();
                var vatSetting = vatSettingManager.Get();
                if (vatSetting != null)
                {
                    vatSetting.UserNoPermissionsMessage = string.Empty;
                    vatSettingManager.Save(vatSetting);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
