/*
 * Client for the asset server's REST services under baseUrl/VATServer/RestServices. Credentials
 * live in private fields that SetCredentials, Login and Logout change, and the shared
 * AuthenticationProvider pulls them through events whenever a request needs them. All lazily built
 * managers share the same client parameters. A login result stores the token, starts a capability
 * fetch that is saved locally, and is raised again as AuthenticationResult. Configurations and
 * child locations are cached with modification times that are sent back to the server, and a null
 * reply is answered from the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrabeLix.Client.Authentication;
using DrabeLix.Common.Entities;
using DrabeLix.Client.Managers;
using DrabeLix.Common.Utils;
using DrabeLix.Client.Utils;
using DrabeLix.Common.ServiceData;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities.Locations.Data;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using AssetsManager = DrabeLix.Client.Managers.AssetsManager;
using LocationsManager = DrabeLix.Client.Managers.LocationsManager;
using DrabeLix.Common.Entities.Configuration;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Converters;

namespace DrabeLix.Client
{
    public class AssetCenterClient : MvxNotifyPropertyChanged
    {
        #region Private Fields
        private string token;
        private string login;
        private string password;
        private string customer;
        private AuthenticationManager authenticationManager = null;
        private WebServiceClientParameters clientParameters = null;
        private AssetsManager assetsManager = null;
        private ReportsManager reportsManager = null;
        private ReplicationManager replicationManager = null;
        private LocationsManager locationsManager = null;
        /// <summary>
        /// Keeps callbacks from different server replies from updating the local capability store
        /// at the same time.
        /// </summary>
        private readonly object Locker = new object();

        #endregion

        #region Cached Fields
        /// <summary>
        /// Asset Dynamic configuration
        /// </summary>
        private DynamicAssetConfiguration cachedDynamicAssetInfo = null;
        /// <summary>
        /// Location Dynamic configuration
        /// </summary>
        private DynamicLocationConfiguration cachedDynamicLocationInfo = null;
        /// <summary>
        /// Child locations cached info[ParentID, Filter, ChildLocations]
        /// </summary>
        private Dictionary<KeyValuePair<int, string>, LocationsResult> cachedLocationsDictionary = null;
        /// <summary>
        /// Asset dynamic configuration modification time
        /// </summary>
        private DateTime dynamicAssetInfoModificationTime;
        /// <summary>
        /// Location dynamic configuration modification time
        /// </summary>
        private DateTime dynamicLocationInfoModificationTime;
        /// <summary>
        /// Child locations modification time
        /// </summary>
        private DateTime childLocationsModificationTime;
        #endregion

        #region Events
        /// <summary>
        /// Raised for every authentication result, after the token and capability handling.
        /// </summary>
        public event EventHandler<AuthenticationResultEventArgs> AuthenticationResult;
        #endregion

        #region Constructors
        /// <summary>
        /// The provider's events are wired to this object's credential fields, so later
        /// SetCredentials or Logout calls affect the next request without rebuilding anything.
        /// Modification times start at DateTime.MinValue, the same value SetCredentials resets them
        /// to.
        /// </summary>
        public AssetCenterClient(string baseUrl)
        {
            this.BaseUrl = baseUrl;
            WebServiceConfiguration configuration = new WebServiceConfiguration(this.ConfigureUrl(BaseUrl));
            AuthenticationProvider authenticationProvider = new AuthenticationProvider();
            authenticationProvider.AuthenticationInformationRequired += this.AuthenticationProvider_AuthenticationInformationRequired;
            authenticationProvider.TokenInformationRequired += this.AuthenticationProvider_TokenInformationRequired;
            this.clientParameters = new WebServiceClientParameters(configuration, authenticationProvider);
            authenticationManager = new AuthenticationManager(this.clientParameters);
            authenticationManager.AuthenticationResult += this.AuthenticationManager_AuthenticationResult;
            this.dynamicAssetInfoModificationTime = DateTime.MinValue;
            this.childLocationsModificationTime = DateTime.MinValue;
            this.dynamicLocationInfoModificationTime = DateTime.MinValue;
            this.cachedLocationsDictionary = new Dictionary<KeyValuePair<int, string>, LocationsResult>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <value>
        /// The user.
        /// </value>
        public string User
        {
            // Returns the login name, not a user object.
            get { return this.login; }
        }

        public string Token { get { return this.token; } private set { token = value; } }

        public string EncryptedToken
        {
            get
            {
                // Base64 of the token's UTF-8 bytes, computed on each read; for example, token
                // "ab" gives "YWI=".
                return System.Convert.ToBase64String(Encoding.UTF8.GetBytes(token));
            }
        }

        /// <summary>
        /// Set from the local store by GetSavedCapabilities, or from the server by the fetch that
        /// follows an online login.
        /// </summary>
        public List<string> Capabilities { get; private set; }

        public DynamicAssetConfiguration CachedDynamicAssetInfo
        {
            get { return cachedDynamicAssetInfo; }
        }

        public DynamicLocationConfiguration CachedDynamicLocationInfo
        {
            get { return cachedDynamicLocationInfo; }
        }

        public string BaseUrl { get; private set; }

        /// <summary>
        /// Gets the asset manager.
        /// </summary>
        /// <value>
        /// The asset manager.
        /// </value>
        public AssetsManager AssetsManager
        {
            get
            {
                // Created on first use over the shared clientParameters, so it authenticates
                // through the same provider and credentials; the other manager properties follow
                // the same pattern.
                if (this.assetsManager == null)
                {
                    this.assetsManager = new AssetsManager(this.clientParameters);
                }

                return this.assetsManager;
            }
        }

        /// <summary>
        /// Gets the reports manager.
        /// </summary>
        /// <value>
        /// The reports manager.
        /// </value>
        public ReportsManager ReportsManager
        {
            get
            {
                if (this.reportsManager == null)
                {
                    this.reportsManager = new ReportsManager(this.clientParameters);
                }

                return this.reportsManager;
            }
        }

        public ReplicationManager ReplicationManager
        {
            get
            {
                if (this.replicationManager == null)
                {
                    this.replicationManager = new ReplicationManager(this.clientParameters);
                }

                return this.replicationManager;
            }
        }

        public LocationsManager LocationsManager
        {
            get
            {
                if (this.locationsManager == null)
                {
                    this.locationsManager = new LocationsManager(this.clientParameters);
                }

                return this.locationsManager;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Resets the three modification times to DateTime.MinValue, so the next configuration and
        /// child-location requests send the earliest time; the cached values themselves are kept. A
        /// null token becomes empty.
        /// </summary>
        public void SetCredentials(string targetcustomer, string targetLogin, string targetPassword, string targetToken = null)
        {
            this.login = targetLogin;
            this.password = targetPassword;
            this.customer = targetcustomer;
            this.token = targetToken ?? string.Empty;
            this.dynamicAssetInfoModificationTime = DateTime.MinValue;
            this.dynamicLocationInfoModificationTime = DateTime.MinValue;
            this.childLocationsModificationTime = DateTime.MinValue;
        }

        /// <summary>
        /// Logins the specified credentials.
        /// </summary>
        /// <param name="targetcustomer">The targetcustomer.</param>
        /// <param name="targetLogin">The targetLogin.</param>
        /// <param name="targetPassword">The targetPassword.</param>
        public void Login(string targetcustomer, string targetLogin, string targetPassword, string targetToken = null, string samlToken = null)
        {
            // Credentials are stored before the call because the provider reads them from these
            // fields during the request. The outcome comes back through
            // AuthenticationManager_AuthenticationResult.
            this.SetCredentials(targetcustomer, targetLogin, targetPassword, targetToken);
            authenticationManager.Login(this.customer, this.login, this.password, samlToken);
        }

        /// <summary>
        /// Clears credentials and token only; the caches and modification times are kept.
        /// </summary>
        public void Logout()
        {
            this.login = string.Empty;
            this.password = string.Empty;
            this.customer = string.Empty;
            this.token = string.Empty;
        }

        /// <summary>
        /// Gets the dynamic asset configuration.
        /// </summary>
        /// <param name="result">The result.</param>
        public void GetDynamicAssetConfiguration(Action<DynamicAssetConfiguration> result, bool useCached = true)
        {
            // With useCached the last modification time is sent; otherwise DateTime.MinValue is
            // sent.
            AssetsManager.GetAssetInfo(useCached ? this.dynamicAssetInfoModificationTime : DateTime.MinValue, (info) =>
            {
                // Cached mode stores the reply's modification time and converted configuration,
                // and saves its LoginTimeout through DrabeLixSettingManager.
                if (useCached)
                {
                    if (info != null)
                    {
                        dynamicAssetInfoModificationTime = info.ModificationTime;
                        this.cachedDynamicAssetInfo = AssetConfigurationConverter.ToAssetConfiguration(info, useCached);
                        new DrabeLixSettingManager().SaveLoginTimeout(cachedDynamicAssetInfo.LoginTimeout);
                        result(cachedDynamicAssetInfo);
                    }
                    else
                    {
                        result(cachedDynamicAssetInfo);
                    }
                }
                else
                {
                    // Uncached mode replaces the cached configuration but leaves the modification
                    // time and the saved login timeout unchanged. A null reply returns the cache,
                    // which is still null before the first successful fetch.
                    if (info != null)
                    {
                        DynamicAssetConfiguration dynamicAssertConfiguration = AssetConfigurationConverter.ToAssetConfiguration(info, useCached);
                        this.cachedDynamicAssetInfo = dynamicAssertConfiguration;
                        result(dynamicAssertConfiguration);
                    }
                    else
                    {
                        result(this.cachedDynamicAssetInfo);
                    }
                }
            });
        }

        public void GetDynamicLocationConfiguration(Action<DynamicLocationConfiguration> result, bool useCached = true)
        {
            // Requests follow the same rule as the asset configuration. The uncached mode returns
            // the fresh configuration without storing it, so CachedDynamicLocationInfo changes
            // only in cached mode.
            LocationsManager.GetLocationInfo(useCached ? this.dynamicLocationInfoModificationTime : DateTime.MinValue, (info) =>
            {
                if (useCached)
                {
                    if (info != null)
                    {
                        dynamicLocationInfoModificationTime = info.ModificationTime;
                        this.cachedDynamicLocationInfo = LocationConfigurationConverter.ToLocationConfiguration(info, useCached);
                        result(cachedDynamicLocationInfo);
                    }
                    else
                    {
                        result(this.cachedDynamicLocationInfo);
                    }
                }
                else
                {
                    if (info != null)
                    {
                        DynamicLocationConfiguration dynamicAssertConfiguration = LocationConfigurationConverter.ToLocationConfiguration(info, useCached);
                        result(dynamicAssertConfiguration);
                    }
                    else
                    {
                        result(this.cachedDynamicLocationInfo);
                    }
                }
            });
        }

        /// <summary>
        /// Gest the capabilities.
        /// </summary>
        /// <param name="customerName">The customer name.</param>
        public void GetSavedCapabilities(string customerName)
        {
            // A null or empty customer gives an empty list without a lookup. Otherwise names are
            // read under the lower-cased customer, the same key GetCapabilities saves under.
            if (string.IsNullOrEmpty(customerName))
            {
                Capabilities = new List<string>();
                return;
            }

            Capabilities = (from c in (new CapabilitiesManager()).GetCapabilities(customerName.ToLower())
                            select c.CapabilityName).ToList();
        }

        /// <summary>
        /// Gets the child locations.
        /// </summary>
        /// <param name="parentID">The parent ID.</param>
        /// <param name="result">The result.</param>
        public void GetChildLocations(int parentID, string filter, Action<LocationsResult> result)
        {
            var request = new LocationsRequest();
            request.ParentID = parentID;
            var kvp = new KeyValuePair<int, string>(parentID, filter);
            // Refresh is requested when no reply is cached for this (parentID, filter) pair, so
            // the same parent with a new filter counts as new. One modification time is shared by
            // all pairs.
            request.Refresh = !this.cachedLocationsDictionary.ContainsKey(kvp);
            request.ModificationTimeTicks = this.childLocationsModificationTime.Ticks;
            request.Filter = filter;

            AssetsManager.GetChildLocations(request, (info) =>
            {
                if (info != null)
                {
                    childLocationsModificationTime = info.ModificationTime;
                    // Each reply empties the dictionary before it is stored, so at most one pair,
                    // the last one answered, stays cached.
                    this.cachedLocationsDictionary.Clear();
                    if (cachedLocationsDictionary.ContainsKey(kvp))
                        cachedLocationsDictionary[kvp] = info;
                    else
                        cachedLocationsDictionary.Add(kvp, info);
                    result(info);
                }
                else
                {
                    // A null reply falls back to the cached entry for the pair, or null when there
                    // is none.
                    if (cachedLocationsDictionary.ContainsKey(kvp))
                    {
                        result(cachedLocationsDictionary[kvp]);
                    }
                    else
                    {
                        result(null);
                    }
                }
            });
        }
        #endregion

        #region Private Methods
        private void AuthenticationManager_AuthenticationResult(object sender, AuthenticationResultEventArgs e)
        {
            // The token is stored only on success, and capabilities are fetched only when an ID is
            // present, for the customer stored at login. The event is raised again in every case.
            AuthenticationResult result = e.Result;
            if (result != null && result.IsSuccessful)
            {
                this.Token = result.Token;
                if (result.Id.HasValue)
                {
                    this.GetCapabilities((int)result.Id, this.customer);
                }
            }

            InvokeAuthenticationResult(e);
        }

        /// <summary>
        /// Tests the connection.
        /// </summary>
        /// <param name="result">The result.</param>
        public void TestConnection(Action<TestConnectionResult> result)
        {
            // A non-null test reply is passed on. A null reply falls back to a capability request,
            // whose success is reported as a successful test and whose failure as null.
            authenticationManager.TestConnection((r) =>
                {
                    if (r != null)
                    {
                        result?.Invoke(r);
                    }
                    else
                    {
                        // Passes userId 0 rather than null, so the request uses 0 instead of the
                        // current user's ID; the customer comes from AppServiceInfo.Instance.User.
                        this.GetCapabilitiesFromServer(null, 0, (capabilitiesResult) =>
                            {
                                if (capabilitiesResult != null && capabilitiesResult.Success)
                                {
                                    result?.Invoke(new TestConnectionResult()
                                                        {
                                                            Successful = true
                                                        });
                                }
                                else
                                {
                                    result?.Invoke(null);
                                }
                            });
                    }
                });
        }

        public void GetCapabilitiesFromServer(string customerName, int? userId, Action<CapabilitiesResult> result)
        {
            // Null arguments fall back to AppServiceInfo.Instance.User, and then to 0 or an empty
            // string when there is no user. Only the SupportAccount module is asked for.
            CapabilitiesRequest request = new CapabilitiesRequest()
            {
                UserId = userId ?? AppServiceInfo.Instance.User?.ID ?? 0,
                Customer = customerName ?? (AppServiceInfo.Instance.User == null ? string.Empty : AppServiceInfo.Instance.User.Customer),
                TargetModules = new ManageableModuleType[]{ ManageableModuleType.SupportAccount },
            };
            authenticationManager.GetCapabilities(request, (r) =>
                {
                    result?.Invoke(r);
                });
        }

        public void GetSamlSettingsFromServer(string customerName, bool isSupportAccount, Action<SamlSettingsResult> result)
        {
            authenticationManager.GetSamlSettings(customerName, isSupportAccount, (r) =>
                {
                    result?.Invoke(r);
                });
        }

        private void GetCapabilities(int userId, string customerName)
        {
            this.GetCapabilitiesFromServer(customerName, userId, (result) =>
                                                {
                                                    // A null result or null capability list becomes an
                                                    // empty list, which is still passed to the local
                                                    // store and assigned to Capabilities.
                                                    List<string> capabilities = null;
                                                    if (result != null && result.Capabilities != null)
                                                    {
                                                        capabilities = result.Capabilities;
                                                    }
                                                    capabilities = capabilities ?? new List<string>();
                                                    // Capabilities is assigned after the lock is
                                                    // released.
                                                    lock (Locker)
                                                    {
                                                        List<Capability> caps = (from c in capabilities
                                                                                 select new Capability
                                                                                 {
                                                                                     CustomerName = customerName.ToLower(),
                                                                                     CapabilityName = c
                                                                                 }).ToList();
                                                        CapabilitiesManager localCapsManager = new CapabilitiesManager();
                                                        localCapsManager.UpdateCapabilities(caps, customerName.ToLower());
                                                    }
                                                    this.Capabilities = capabilities;
                                                });
        }

        /// <summary>
        /// Answers the provider's credential requests from the current fields, so values set by
        /// SetCredentials or cleared by Logout apply to the next request.
        /// </summary>
        private void AuthenticationProvider_AuthenticationInformationRequired(object sender, DrabeLix.Client.Authentication.AuthenticationInformationEventArgs e)
        {
            e.Login = this.login;
            e.Password = this.password;
            e.Customer = this.customer;
        }

        private void AuthenticationProvider_TokenInformationRequired(object sender, DrabeLix.Client.Authentication.AuthenticationInformationEventArgs e)
        {
            // Supplies the token stored after the last successful login; it is empty after Logout
            // or after SetCredentials without a token.
            e.Token = this.token;
        }

        private void InvokeAuthenticationResult(AuthenticationResultEventArgs args)
        {
            if (this.AuthenticationResult != null)
            {
                this.AuthenticationResult(this, args);
            }
        }

        private string ConfigureUrl(string baseUrl)
        {
            // A base of srv gives srv/VATServer/RestServices; a trailing slash on the base is
            // kept, which gives a double slash.
            return string.Format("{0}/{1}", baseUrl, "VATServer/RestServices");
        }
        #endregion
    }
}
