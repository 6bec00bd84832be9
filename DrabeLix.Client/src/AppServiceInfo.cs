/*
 * Holds per-device session state and drives server discovery and login. Instance keeps one
 * AppServiceInfo for each device UID. GetAccess settles the server URL, either from configuration
 * or by asking the app hub through DrabeLixClient, and reports it to the single access handler.
 * LoginOnServer then authenticates against locally stored users when the server cannot be reached,
 * or online through AssetCenterClient. Results from either path are saved through
 * DrabeLixSettingManager and passed to the single authentication handler. Server URL and
 * certificate settings are shared with ConfigurationManager.Instance and committed there.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Common.Utils;
using DrabeLix.Common.Entities;
using DrabeLix.Client.Authentication;
using DrabeLix.Common.Entities.Configuration;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Managers;
using DrabeLix.Client.Utils;
using DrabeLix.Client.Activation;
using System.Threading.Tasks;
using DrabeLix.Client.Seccurity;
using DrabeLix.Common.ServiceData;
using DrabeLix.Common.CustomEntities.Asset;
using System.ComponentModel;
using DrabeLix.Plugins.DeviceUID;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Client
{
    public class AppServiceInfo : IMvxServiceConsumer<IDeviceUID>
    {
        /// <summary>
        /// Maps each device UID to its instance; entries are added on first use and nothing here
        /// removes them.
        /// </summary>
        private static readonly Dictionary<string, AppServiceInfo> instancesCache = new Dictionary<string, AppServiceInfo>();
        /// <summary>
        /// Guards instancesCache so two threads asking for the same new UID cannot both reach
        /// Dictionary.Add, which would throw on the duplicate key.
        /// </summary>
        private static readonly object lockObj = new object();
        #region Private
        private AssetCenterClient assetCenterClient = null;
        private DrabeLixClient drabeLixClient = null;
        #endregion

        #region Public
        public AssetCenterClient AssetCenterClient
        {
            get
            {
                // Rebuilds the client whenever VATServerBaseUrl differs from its BaseUrl, for
                // example after an access result stores a new URL. The new client starts with no
                // credentials, no token and empty caches, so a login is needed after a URL change.
                // Handlers are attached only to the new client.
                if (this.assetCenterClient == null || assetCenterClient.BaseUrl != this.VATServerBaseUrl)
                {
                    this.assetCenterClient = new AssetCenterClient(this.VATServerBaseUrl);
                    this.assetCenterClient.AuthenticationResult += this.AssetCenterClient_AuthenticationResult;
                    this.assetCenterClient.PropertyChanged += this.AssetCenterClient_PropertyChanged;
                }
                return this.assetCenterClient;
            }
        }

        /// <summary>
        /// The environment is read on every access, so a changed variable takes effect on the next
        /// call. The fallback applies only when the variable is unset (null), not when it is empty.
        /// </summary>
        public static string AppHubUrl
        {
            get
            {
                // A run on this machine points the hub at the asset server stand-in.
                return System.Environment.GetEnvironmentVariable("DRABELIX_APPHUB_URL") ?? "https://apphub.example";
            }
        }

        public DrabeLixClient DrabeLixClient
        {
            get
            {
                // Built once, on first access, with the hub URL read at that moment; later changes
                // to AppHubUrl do not rebuild it.
                return this.drabeLixClient ?? (this.drabeLixClient = new DrabeLixClient(AppHubUrl));
            }
        }

        public User User { get; set; }
        public bool AreInventoryAndAssociationAllowed { get; set; }
        /// <summary>
        /// Set only by Restore and by the two access-result handlers; the AssetCenterClient getter
        /// compares against it.
        /// </summary>
        public string VATServerBaseUrl { get; private set; }
        public string DeviceUID { get; set; }
        #endregion

        #region Singleton
        public static AppServiceInfo Instance
        {
            get
            {
                // The device UID is resolved from the IoC container on every access, inside the
                // lock. A different UID yields a different instance with its own User and clients.
                lock (lockObj)
                {
                    var deviceID = MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>().GetDeviceUID();
                    if (!instancesCache.ContainsKey(deviceID))
                    {
                        instancesCache.Add(deviceID, new AppServiceInfo());
                    }

                    return instancesCache[deviceID];
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Assigning to the private event inside the class replaces its whole invocation list, so
        /// only the handler passed last is called.
        /// </summary>
        public void SetOnAuthenticationResultEventHandler(EventHandler<AuthenticationResultEventArgs> handler)
        {
            this.OnAuthenticationResult = handler;
        }

        /// <summary>
        /// The same replace-not-add rule applies to access results.
        /// </summary>
        public void SetOnAccessResultEventHandler(EventHandler<AccessResultEventArgs> handler)
        {
            this.OnAccessResult = handler;
        }

        /// <summary>
        /// Probes the configured ServerName using the client certificates looked up by the
        /// configured key. LoginOnServer takes the offline path when this returns false.
        /// </summary>
        public bool VatServerAvaliabe()
        {
            string serverAddress = ConfigurationManager.Instance.ApplicationConfiguration.ServerName;
            return new WebUtil().ServerAvailable(serverAddress, Certificates.GetCollection(ConfigurationManager.Instance.ApplicationConfiguration.ClientCertificateKey));
        }

        /// <summary>
        /// Identifies if server with certificates is active but url is incorrect or not
        /// </summary>
        public void ConfigureClientCertificates()
        {
            // The probe runs on a background task that is neither awaited nor returned, so this
            // method returns at once and the configuration may change later. Certificates are
            // turned off and the key cleared only when certificate use is on, Instance.IsUrlLast
            // is true and the server answers without certificates. IsUrlLast is read from Instance
            // for the current device, not from this object.
            var task = Task.Factory.StartNew(() =>
            {
                if (ConfigurationManager.Instance.ApplicationConfiguration.UseClientCertificate && AppServiceInfo.Instance.IsUrlLast)
                {
                    string serverAddress = ConfigurationManager.Instance.ApplicationConfiguration.ServerName;
                    var serverAvailability = new WebUtil().ServerAvailable(serverAddress, null);
                    if (serverAvailability)
                    {
                        ConfigurationManager.Instance.ApplicationConfiguration.UseClientCertificate = false;
                        ConfigurationManager.Instance.ApplicationConfiguration.ClientCertificateKey = string.Empty;
                        ConfigurationManager.Instance.Commit();
                    }
                }
            });
        }

        /// <summary>
        /// isCustomerChanged is true only when the saved customer is non-empty and differs ignoring
        /// case. For example, a saved "acme" against User.Customer "ACME" counts as unchanged.
        /// </summary>
        public void LoginOnServer(string offlineSavedCustomer, bool useOnlineAuthentication = false, bool isAutoUpload = false)
        {
            bool isCustomerChanged = !string.IsNullOrEmpty(offlineSavedCustomer) && User.Customer.ToUpper() != offlineSavedCustomer.ToUpper();
            if (!isAutoUpload)
            {
                this.AreInventoryAndAssociationAllowed = false;
            }
            if (!isCustomerChanged)
            {
                // When the customer is unchanged, permission flags are refreshed from the locally
                // stored user with the same login. When no local users exist at all, online login
                // is forced.
                UsersManager localUsersManager = new UsersManager();
                if (localUsersManager.HasUsers())
                {
                    var user = localUsersManager.Get(this.User.Login);
                    if (user != null)
                    {
                        User.CanSync = user.CanSync;
                        User.CanInventory = user.CanInventory;
                        User.CanAssociate = user.CanAssociate;
                        User.CanInventoryExternalPlacements = user.CanInventoryExternalPlacements;
                        User.CanEditOperationalStatus = user.CanEditOperationalStatus;
                        User.CanCheckInCheckOut = user.CanCheckInCheckOut;
                    }
                }
                else
                {
                    useOnlineAuthentication = true;
                }
            }
            // The offline branch runs only when the server probe fails and online login was not
            // forced.
            if (!VatServerAvaliabe() && !useOnlineAuthentication)
            {
                // Stays true until offline authentication succeeds; the finally block raises the
                // success result only when it has been cleared.
                bool useOfflineAuthentication = true;
                bool isExpired = false;
                bool invalidCredentials = false;
                bool areInventoryAndAssociationAllowed = false;
                try
                {
                    // Any exception here or in AuthenticateOfflineCustomer goes to the catch
                    // block, which reports a failure.
                    this.AssetCenterClient.GetSavedCapabilities(User.Customer);
                    // The method also assigns User itself before returning.
                    this.User = this.AuthenticateOfflineCustomer(this.User.Customer, this.User.Login, this.User.Password, out areInventoryAndAssociationAllowed, out isExpired, out invalidCredentials);
                    useOfflineAuthentication = false;
                    this.AssetCenterClient.SetCredentials(this.User.Customer, this.User.Login, this.User.Password);
                }
                catch (Exception)
                {
                    // The flags show the cause: a wrong password or unknown login sets
                    // invalidCredentials, an expired login sets isExpired, and any other exception
                    // leaves both false. The ID falls back to 0 when an unknown login left User
                    // null.
                    this.OfflineAuthenticationResult(new AuthenticationResultEventArgs()
                    {
                        IsNativeAuthentication = false,
                        Result = new AuthenticationResult(string.Empty, false, !invalidCredentials, isExpired, this.User?.ID ?? 0)
                    });
                }
                finally
                {
                    // Runs on success and failure alike; the permission needs both a successful
                    // offline check and an unchanged customer.
                    this.AreInventoryAndAssociationAllowed = areInventoryAndAssociationAllowed && !isCustomerChanged;
                    if (!useOfflineAuthentication)
                    {
                        this.OfflineAuthenticationResult(new AuthenticationResultEventArgs()
                        {
                            IsNativeAuthentication = false,
                            Result = new AuthenticationResult(string.Empty, true, true, false, this.User?.ID ?? 0)
                        });
                    }
                }
            }
            else
            {
                // Online, the permission depends only on the customer check; the result is
                // reported through AssetCenterClient_AuthenticationResult.
                this.AreInventoryAndAssociationAllowed = !isCustomerChanged;
                this.AssetCenterClient.Login(this.User.Customer, this.User.Login, this.User.Password, null, this.SamlToken);
            }

            BeaconsCache.Instance.Resset();
        }

        public void Logout()
        {
            // Only clears the credentials and token held by AssetCenterClient; User and the saved
            // settings are left as they are.
            this.AssetCenterClient.Logout();
        }

        /// <summary>
        /// Rebuilds a session from saved values. The URL is set first so AssetCenterClient targets
        /// it, and the ID is applied only when given. The handler is installed before LoginOnServer
        /// so it receives the result. Passing customer as the saved customer makes the
        /// customer-change check compare it with the new User's customer.
        /// </summary>
        public void Restore(string serverUrl, string customer, string login, string password, string token, Tuple<string, string> hashedPassword, int? id, EventHandler<AuthenticationResultEventArgs> authenticationHandler)
        {
            this.VATServerBaseUrl = serverUrl;
            User = User.CreateAlmighty(customer, login, password, hashedPassword);
            if (id.HasValue)
            {
                User.ID = id.Value;
            }
            this.SetOnAuthenticationResultEventHandler(authenticationHandler);
            this.LoginOnServer(customer, false, false);
        }

        public void GetAccess(bool isDirestUrl)
        {
            // The DEFAULT customer is refused ignoring case and surrounding spaces, for example "
            // default ". The error goes to the access handler.
            if (this.User.Customer.Trim().ToUpper() == "DEFAULT")
            {
                this.OfflineAccessResult(new ServerAddressResult(AccessResultType.Error, "DEFAULT customer is not supported any more."));
                return;
            }
            string appHubUrl = AppHubUrl;
            string vatServerUrl = ConfigurationManager.Instance.ApplicationConfiguration.ServerName;

            // A configured server URL is used directly when the hub is unreachable or a direct URL
            // is requested. With no configured URL the hub is always asked, even when isDirestUrl
            // is true.
            if (!string.IsNullOrEmpty(vatServerUrl))
            {
                if (!new WebUtil().ServerAvailable(appHubUrl, null) || isDirestUrl)
                {
                    this.OfflineAccessResult(new ServerAddressResult(AccessResultType.Success, string.Empty, vatServerUrl));
                    return;
                }
            }

            // The hub resolves the server for this customer, and DrabeLixClient_AccessResult stores
            // the answer.
            DrabeLixClient.ActivationManager.GetServerAddress(User.Customer, this.DrabeLixClient_AccessResult);
        }

        /// <summary>
        /// Returns 480 before any asset configuration is cached. Otherwise it returns the
        /// configured value raised to at least 5, so 3 gives 5 and 30 gives 30.
        /// </summary>
        public int GetLoginTimeout()
        {
            DynamicAssetConfiguration configuration = AssetCenterClient.CachedDynamicAssetInfo;
            if (configuration == null)
            {
                return 480;
            }
            else
            {
                if (configuration.LoginTimeout <= 5)
                {
                    return 5;
                }
                return configuration.LoginTimeout;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Assigns the locally stored record to User along the way, so after a failure User holds
        /// that record, or null for an unknown login. The stored Password is copied to
        /// HashedPassword and checked with the salt only when non-empty, and expiry is checked
        /// after that. On success the record takes the given customer and the entered password,
        /// which the caller passes to SetCredentials. Each failure throws with its out flag set.
        /// </summary>
        private User AuthenticateOfflineCustomer(string customer, string login, string password, out bool areInventoryAndAssociationAllowed, out bool isExpired, out bool invalidCredentials)
        {
            isExpired = false;
            invalidCredentials = false;
            UsersManager localUsersManager = new UsersManager();
            User = localUsersManager.Get(login);
            if (User != null)
            {
                User.HashedPassword = User.Password;
                if (!string.IsNullOrEmpty(User.HashedPassword))
                {
                    if (!PasswordHelper.IsPasswordCorrect(password, User.HashedPassword, User.PasswordSalt))
                    {
                        invalidCredentials = true;
                        throw new Exception("Invalid password.");
                    }
                }
                if (User.IsExpired)
                {
                    isExpired = true;
                    throw new Exception("Login is expired.");
                }
                User.Customer = customer;
                User.Password = password;
                areInventoryAndAssociationAllowed = true;
            }
            else
            {
                invalidCredentials = true;
                throw new Exception("Customer, Login, password or permission is not valid!");
            }
            return User;
        }

        /// <summary>
        /// A non-null hub answer sets the URL and commits it, with the certificate settings, before
        /// the access handler runs. A null answer is still forwarded.
        /// </summary>
        private void DrabeLixClient_AccessResult(ServerAddressResult result)
        {
            if (result != null)
            {
                this.VATServerBaseUrl = result.ServerUrl;
                ConfigurationManager.Instance.ApplicationConfiguration.ServerName = result.ServerUrl;
                ConfigurationManager.Instance.ApplicationConfiguration.UseClientCertificate = result.UseClientCertificate;
                ConfigurationManager.Instance.ApplicationConfiguration.ClientCertificateKey = result.ClientCertificateKey;
                ConfigurationManager.Instance.Commit();
            }
            this.OnAccessResult?.Invoke(null, new AccessResultEventArgs() { Result = result });
        }

        /// <summary>
        /// On success, credentials are saved under the current URL, preferring the server's login
        /// name when it is not empty. User.ID and User.Login are updated only when the server
        /// returned an ID. The event is forwarded even when e or its result is null.
        /// </summary>
        private void AssetCenterClient_AuthenticationResult(object sender, AuthenticationResultEventArgs e)
        {
            if (e?.Result != null)
            {
                if (e.Result.IsSuccessful)
                {
                    DrabeLixSettingManager manager = new DrabeLixSettingManager();
                    manager.SaveCredentials(this.VATServerBaseUrl, User.Customer, string.IsNullOrEmpty(e.Result.LoginName) ? User.Login : e.Result.LoginName, User.Password, e.Result.Token, e.Result.Id);
                    if (e.Result.Id.HasValue)
                    {
                        User.ID = e.Result.Id.Value;
                        User.Login = string.IsNullOrEmpty(e.Result.LoginName) ? User.Login : e.Result.LoginName;
                    }
                }
            }
            this.OnAuthenticationResult?.Invoke(sender, e);
        }

        /// <summary>
        /// Passes the client's property changes on through AssetCenterClientPropertyChanged with
        /// the original sender.
        /// </summary>
        private void AssetCenterClient_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AssetCenterClientPropertyChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Used for access results decided locally; unlike DrabeLixClient_AccessResult, it updates
        /// only the in-memory URL and commits nothing.
        /// </summary>
        private void OfflineAccessResult(ServerAddressResult result)
        {
            if (result != null)
            {
                this.VATServerBaseUrl = result.ServerUrl;
            }
            this.OnAccessResult?.Invoke(null, new AccessResultEventArgs() { Result = result });

        }

        /// <summary>
        /// Offline counterpart of AssetCenterClient_AuthenticationResult: on success it saves
        /// credentials with User's own login, then forwards the event with a new object as sender.
        /// </summary>
        private void OfflineAuthenticationResult(AuthenticationResultEventArgs e)
        {
            if (e?.Result != null)
            {
                if (e.Result.IsSuccessful)
                {
                    DrabeLixSettingManager manager = new DrabeLixSettingManager();
                    manager.SaveCredentials(this.VATServerBaseUrl, this.User.Customer, User.Login, User.Password, e.Result.Token, e.Result.Id);
                }
            }
            this.OnAuthenticationResult?.Invoke(new object(), e);
        }

        private event EventHandler<AuthenticationResultEventArgs> OnAuthenticationResult;

        private event EventHandler<AccessResultEventArgs> OnAccessResult;
        #endregion

        /// <summary>
        /// Occurs when [asset center client property changed].
        /// </summary>
        public event PropertyChangedEventHandler AssetCenterClientPropertyChanged;

        public string LastCustomCustomerUrl { get; set; }

        /// <summary>
        /// Read through Instance by ConfigureClientCertificates to decide whether the certificate
        /// probe runs.
        /// </summary>
        public bool IsUrlLast { get; set; }


        public string Customer
        {
            get; set;
        }

        /// <summary>
        /// Passed to AssetCenterClient.Login on the online path of LoginOnServer.
        /// </summary>
        public string SamlToken
        {
            get; set;
        }
    }
}
