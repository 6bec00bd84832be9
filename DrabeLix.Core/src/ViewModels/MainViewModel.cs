/*
 * Serves as the main hub screen. The constructor checks server availability, sets capability and
 * visibility flags through InitializeView, hooks background-sync completion, and then does two
 * more things. It loads the dynamic asset configuration on a worker thread, and it starts a GPS
 * watcher for a single reading. The Do* methods log an analytics event, often check
 * AreMainFunctionsAllowed, and then navigate to a feature view model. That check passes only when
 * the logged-in user matches the user of the last fresh sync, which is cached in a static field.
 * Tag reads from a reader are passed to the TryAssignUpcEpcToSearchField delegate under a static
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.Utils;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Devices;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using CytaNo.Components.TagReader;
using DrabeLix.Core.Devices;
using DrabeLix.Client;
using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;

namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// Holds the main menu state. Instance flags drive the bound UI, and the static *Global
    /// properties mirror them for code that has no instance.
    /// </summary>
    public class MainViewModel : BaseViewModel, ISerchableViewModel
    {
        #region private

        /// <summary>
        /// Starts true and is not reassigned in this class. CanSearch returns it unchanged.
        /// </summary>
        private bool canSearch = true;
        /// <summary>
        /// Set from server availability in the constructor. CanInventory combines it with the
        /// server-side flag from the cached dynamic asset info.
        /// </summary>
        private bool canInventory = true;
        /// <summary>
        /// Set from server availability in the constructor. CanReplace combines it with the cached
        /// server flag and AssetReplacementSupport.
        /// </summary>
        private bool canReplace = true;
        /// <summary>
        /// Backing fields for the visibility flags. InitializeView assigns them together with their
        /// static *Global mirrors.
        /// </summary>
        private bool syncVisible;
        private bool offlineLocationsVisible;
        private bool findAssetsVisible;
        /// <summary>
        /// Holds local time, because UpdateLastSyncTime converts the stored value with ToLocalTime.
        /// The getter hides it behind AreMainFunctionsAllowed.
        /// </summary>
        private DateTime lastSynchronizationTime;
        private IMvxGeoLocationWatcher geoWatcher;
        //Used to avoid excessive fresh downloads
        private static int? lastFreshSyncUserID;
        private TransmitPower transmitPower;
        /// <summary>
        /// Static lock object. It serializes calls to TryAssignUpcEpcToSearchField from tag reads
        /// across all instances and threads.
        /// </summary>
        private static readonly object locker = new object();

        #endregion

        #region .ctors

        /// <summary>
        /// The setup order matters. canInventory and canReplace must be set before InitializeView,
        /// because InitializeView copies CanInventory and CanReplace into the static globals.
        /// </summary>
        public MainViewModel()
        {
            // Read once here. The same value gates inventory and replace, and it decides whether
            // LoadConfiguration contacts the server.
            bool serverAvaliable = DrabeLix.Client.AppServiceInfo.Instance.VatServerAvaliabe();
            InstanceStateContext.Instance.LoginTimeout = false;
            canInventory = serverAvaliable;
            canReplace = serverAvaliable;

            geoWatcher = this.GetService<IMvxGeoLocationWatcher>();
            InitializeView();
            // Assigns the callback rather than adding to it, so the newest instance replaces any
            // earlier one. BeforeClose sets it back to null.
            BackgroundSyncPerformer.Instance.BackgroundSyncCompleted = UpdateLastSyncTime;
            // Runs on a pool thread. The configuration request, the resume hint, the subscription
            // to InstanceStateUpdated and the transmit-power read all run off the constructing
            // thread.
            DrabeLix.Core.Utils.ThreadPool.QueueUserWorkItem((w) =>
            {
                LoadConfiguration(serverAvaliable); 
                // CanResume depends on saved instance states and on AreMainFunctionsAllowed. The
                // hint is shown only when both hold.
                if (CanResume)
                {
                    ReportInfo("Press 'Resume' in left menu to restore your last activity.");
                }

                InstanceStateContext.Instance.InstanceStateUpdated += InstanceStateUpdated;

                UpdateTransmitPowerSettings();
            });
            // Runs on the constructing thread, with no ordering against the work queued above.
            AppServiceInfo.Instance.ConfigureClientCertificates();

            // Reads the stored GPS settings. The watcher takes its accuracy and timeout from them,
            // and its minimum accuracy from the asset configuration.
            DrabeLix.Common.Entities.GpsSettings settings = new DrabeLix.Common.Managers.GpsSettingManager().Get();
            // MaximumAge is 30 seconds expressed in milliseconds, so 30000. A cached fix up to
            // that age can satisfy the request.
            geoWatcher.Start(new MvxGeoLocationOptions()
            {
                EnableHighAccuracy = settings.EnableHighAccuracy,
                MaximumAge = (long)TimeSpan.FromSeconds(30).TotalMilliseconds,
                Timeout = settings.Timeout,
                MinAccuracy = DrabeLix.Common.Configuration.DataAccess.AssetContext.Instance.AssetConfiguration.MinGpsAccuracy
            }, (gps) =>
            {
                // Both the success and the error callback stop the watcher. It therefore delivers
                // at most one position or one error.
                geoWatcher.Stop();
                return;
            }, (e) =>
            {
                geoWatcher.Stop();
                return;
            });
        }

        #endregion

        #region properties from UI

        /// <summary>
        /// Gets or sets the try assign UPC epc to search field.
        /// </summary>
        /// <value>The try assign UPC epc to search field.</value>
        public Func<string,bool> TryAssignUpcEpcToSearchField { get; set; }

        public const string TransmitPowerPropertyName = "TransmitPower";
            /// <summary>
            /// The setter raises TransmitPowerPropertyName on every assignment, even when the value
            /// has not changed.
            /// </summary>
            public TransmitPower TransmitPower
            {
                get
                {
                    return transmitPower;
                }
                set
                {
                    transmitPower = value;
                    this.RaisePropertyChanged(TransmitPowerPropertyName);

                }
            }

            // for backwards compatibility we need static access to these properties
            // eventully this can go away.
            #region globals
            public static bool SyncVisibleGlobal { get; private set; }
            /// <summary>
            /// These static mirrors have private setters and are written only by InitializeView.
            /// When several instances exist, the most recent call wins.
            /// </summary>
            public static bool OfflineLocationsVisibleGlobal { get; private set; }
            public static bool FindAssetsVisibleGlobal { get; private set; }

            public static bool CanSearchGlobal { get; private set; }
            public static bool CanReplaceGlobal { get; private set; }
            public static bool CanInventoryGlobal { get; private set; }
            #endregion

            public Action ShowSelectSyncMode { get; set; }

            /// <summary>
            /// Read live from AppServiceInfo on every access, with no caching in this class.
            /// </summary>
            public string HeaderCustomerName
            {
                get
                {
                    return AppServiceInfo.Instance.User.Customer;
                }
            }

            public string HeaderUserInfoName
            {
                get
                {
                    // Customer "C1" and login "u1" produce "C1 / u1".
                    return  HeaderCustomerName + " / " + this.UserLogin;
                }
            }

            public string UserLogin
            {
                get
                {
                    return AppServiceInfo.Instance.User.Login;
                }
            }

            public int UserID
            {
                get
                {
                    return AppServiceInfo.Instance.User.ID;
                }
            }

            /// <summary>
            /// When the server is available, this shows progress and asks for the dynamic asset
            /// configuration asynchronously, and the handler refreshes the capability flags later.
            /// Otherwise it refreshes them at once. loadProps is always true here.
            /// </summary>
            public void LoadConfiguration(bool serverAvaliable)
            {
                bool loadProps = true;
                if (serverAvaliable)
                {
                    this.StartProgress();
                    AppServiceInfo.Instance.AssetCenterClient.GetDynamicAssetConfiguration(GetDynamicAssetConfigurationResultHandler, loadProps);
                }
                else
                {
                    RaiseViewModelChanged();
                }
            }

            /// <summary>
            /// Ignores the result it receives. CanInventory and CanReplace read
            /// CachedDynamicAssetInfo from the client instead, so raising change notifications is
            /// enough to pick up the new server flags.
            /// </summary>
            private void GetDynamicAssetConfigurationResultHandler(DynamicAssetConfiguration result)
            {
                this.StopProgress();
                RaiseViewModelChanged();
            }

            public bool SyncVisible 
            { 
                get { return syncVisible; }
                set
                {
                    syncVisible = value;
                    this.RaisePropertyChanged(() => SyncVisible);
                }
            }

            public bool OfflineLocationsVisible 
            {
                get { return offlineLocationsVisible; }
                set
                {
                    offlineLocationsVisible = value;
                    this.RaisePropertyChanged(() => OfflineLocationsVisible);
                }
            }

            public bool FindAssetsVisible
            {
                get { return findAssetsVisible; }
                set
                {
                    findAssetsVisible = value;
                    this.RaisePropertyChanged(() => FindAssetsVisible);
                    this.RaisePropertyChanged(() => FindAssetsHidden);
                }
            }

            public DateTime LastSynchronizationTime
            {
                get
                {
                    // Returns DateTime.MinValue when main functions are blocked, and
                    // LastSynchronizationTimeString formats that value.
                    if (AreMainFunctionsAllowed() == false)
                        return DateTime.MinValue;

                    return lastSynchronizationTime;
                }
            }

            public string LastSynchronizationTimeString
            {
                get
                {
                    return DateTimeHelper.GetPrettyDate(LastSynchronizationTime, "Synced");
                }
            }

            public bool FindAssetsHidden 
            { 
                get { return !FindAssetsVisible; }
            }

            /// <summary>
            /// Returns 0 when main functions are blocked. Otherwise it queries the changed-asset
            /// count from a new AssetsManager on every read.
            /// </summary>
            public int AssetsCount
            {
                get
                {
                    if (AreMainFunctionsAllowed() == false)
                        return 0;

                    return new AssetsManager().GetChangedCount();
                }
            }

            public bool CanSearch
            {
                get
                {   
                    return canSearch;
                }
            }

            /// <summary>
            /// Also re-raised by InstanceStateUpdated, so resume availability follows changes to
            /// the saved states.
            /// </summary>
            public bool CanResume
            {
                get
                {
                    return InstanceStateContext.Instance.HaveInstanceStates && AreMainFunctionsAllowed();
                }
            }

            public bool CanViewReports
            {
                get
                {
                    return AreMainFunctionsAllowed();
                }
            }

            public bool CanInventory
            {
                get
                {
                    //can be false AFTER association as well due to the server setting
                    var cached = AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo;
                    // With no cached info, inventory is allowed. With cached info whose
                    // InventoryAssetsAllowed is false, this returns false even when the server was
                    // reachable at startup.
                    bool can = (cached == null) || (cached != null && cached.InventoryAssetsAllowed);
                    return can && canInventory;
                }
            }

            public bool CanReplace
            {
                get
                {
                    //can be false AFTER association as well due to the server setting
                    var cached = AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo;
                    // Follows the same rule as CanInventory, using AssetReplacementAllowed, and
                    // additionally requires AssetReplacementSupport.
                    bool can = (cached == null) || (cached != null && cached.AssetReplacementAllowed);
                    return  can && canReplace && AssetReplacementSupport;
                }
            }


            /// <summary>
            /// The title is always derived from the current login. Assigning it throws
            /// NotSupportedException.
            /// </summary>
            public override string Title
            {
                get
                {
                    return string.Format("user: {0}", AppServiceInfo.Instance.User.Login);
                }
                set
                {
                    throw new NotSupportedException();
                }

            }

            #region commands

            /// <summary>
            /// Command can be used in any cases. It checks all required conditions and redirects to certain data choice screen
            /// </summary>
            public IMvxCommand OfflineLocationsCommand
            {
                get
                {
                        // Each read builds a new relay command. Its can-execute lambda reads
                        // OfflineLocationsVisible at evaluation time, so it reflects the current
                        // flag.
                        return new MvxRelayCommand(
                                    () => DoOfflineLocationsCommand(false, false),
                                    () => OfflineLocationsVisible);
                    
                }
            }

            public IMvxCommand ResumeCommand
            {
                get
                {

                    // Can execute only while CanResume holds. DoResumeCommand then picks the
                    // screen to restore.
                    return new MvxRelayCommand(
                                    () => DoResumeCommand(),
                                    () => CanResume);
                }
            }

            public IMvxCommand ReportsCommand
            {
                get
                {
                    return new MvxRelayCommand(
                                    () => DoReportsCommand(false),
                                    () => CanViewReports);
                }
            }

            /// <summary>
            /// Command used in situation when locations were downloaded on login in offline mode
            /// </summary>
            public IMvxCommand FindAssetsCommand
            {
                get
                {
                    return new MvxRelayCommand(
                                    () => DoOfflineFindAssetsCommand(false, false),
                                    () => FindAssetsVisible);
                }
            }

            public IMvxCommand SearchCommand
            {
            
                get
                {
                    return new MvxRelayCommand(
                                    () => DoSearchCommand(false),
                                    () => CanSearch);
                }
            }

            public IMvxCommand InventoryCommand
            {
                get
                {
                    return new MvxRelayCommand(
                                                () => DoInventoryCommand(false, false),
                                                () => CanInventory);
                }
            }

            #endregion commands

            /// <summary>
            /// Clearing the cached fresh-sync user ID makes the next AreMainFunctionsAllowed call
            /// read the value again after the sync. This instance goes into the bag, and the mode,
            /// name, LoadProps and ClearBlockingRequest go as navigation parameters.
            /// </summary>
            public void DoSynchronize(SyncMode syncMode, string syncName)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Synchronize + " : " + syncMode.ToString());
                //after user interaction the map is downloaded anyway
                MainViewModel.lastFreshSyncUserID = null;
                this.RequestNavigate<SyncViewModel>(new SyncViewModel.ViewModelBag() { MainViewModel = this }, new { Mode = syncMode.ToString(), Name = syncName, LoadProps = true.ToString(), ClearBlockingRequest = false });
            }

            /// <summary>
            /// Recomputes visibility and the global flags from the stored sync state, then notifies
            /// the capability properties.
            /// </summary>
            public void SynchronizationFinished()
            {
                InitializeView();

                RaiseViewModelChanged();
            }

            public void DataBind()
            {
                // When inventory changes are uncommitted, this offers two choices. The user can
                // discard them, or open the locations screen in PreloadInventory mode to view
                // them.
                if (InventoryHelper.Instance.InventoryNotCommited)
                {
                    ShowDialog(Resources.ViewInventoryChanges, () => InventoryHelper.Instance.ResetChanges(), "Reset Changes", 
                        () => DoOfflineInventoryCommand(true), "View Changes");
                }
            }

            public void DoOfflineLocationsCommand(bool restoreState, bool leftMenu = false)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", leftMenu ? "Swipe Panel menu item click": "Button press", GaResources.Locations);
                // The clock check comes first, so a wrong device date is reported even when sync
                // is also required.
                if (DateTimeIsValid() == false)
                {
                    ReportError(Resources.DateTimeIsNotCorrect);
                    return;
                }
                if (AreMainFunctionsAllowed() == true)
                {
                    OfflineLocationsViewModel.ViewModelBag.LoadMode mode = OfflineLocationsViewModel.ViewModelBag.LoadMode.Normal;

                    // LoadMode values are combined with bitwise OR. With both GPS and BLE
                    // autodetection enabled, the mode becomes Normal |
                    // AutoselectLocationBasedOnGps | AutoselectLocationBasedOnBle.
                    if (ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.AutodetectLocationBasedOnGps)
                    {
                        mode = mode | OfflineLocationsViewModel.ViewModelBag.LoadMode.AutoselectLocationBasedOnGps;
                    }
                    if (ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.AutodetectLocationBasedOnBle)
                    {
                        mode = mode | OfflineLocationsViewModel.ViewModelBag.LoadMode.AutoselectLocationBasedOnBle;
                    }

                    this.RequestNavigate<OfflineLocationsViewModel>(new OfflineLocationsViewModel.ViewModelBag(mode) { Configurator = null, RestoreState = restoreState});
                }
                else
                {
                    ReportError(Resources.SynchronizationRequired);
                }
            }

            public void DoReportsCommand(bool restoreState)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.MainReports);
                if (AreMainFunctionsAllowed() == true)
                {
                    var capabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
                    // Requires a server capability string containing the mobile dashboard
                    // identifier, as a substring match. A null capability list is treated as
                    // unsupported.
                    if (capabilities == null || capabilities.Any(c => c.Contains("DrabeLix.MobileDashboard.v1.0")) == false)
                    {
                        ReportError(Resources.NotSupportedFunctionality);
                        return;
                    }

                    this.RequestNavigate<MainDashboardViewModel>(new MainDashboardViewModel.ViewModelBag() { RestoreState = restoreState });
                }
                else
                {
                    ReportError(Resources.SynchronizationRequired);
                }
            }

            public void DoResumeCommand()
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", DrabeLix.Core.GoogleAnalytics.GaResources.Resume);
                if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(OfflineLocationsViewModel))))
                {
                    DoOfflineLocationsCommand(true);
                }
                else if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(ReplaceAssetViewModel))) && CanReplace)
                {
                    DoReplaceCommand(true);
                }
                else if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(InventoryViewModel))) && CanInventory)
                {
                    DoInventoryCommand(true);
                }
                else if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(SearchAssetsViewModel))) && CanSearch)
                {
                    DoSearchCommand(true);
                }
                else if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(AssetListFindViewModel))) && FindAssetsVisible)
                {
                    DoOfflineFindAssetsCommand(true);
                }
                else if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(MainDashboardViewModel))) && CanViewReports)
                {
                    DoReportsCommand(true);
                }
                else  if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(DiagnosticViewModel))))
                {
                    DoDiagnosticCommand(true);
                }
            }

            public void DoOfflineInventoryCommand(bool navigateToInventory, bool leftMenu = false)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", leftMenu ? "Swipe Panel menu item click" : "Button press", GaResources.Inventory);

                if (DateTimeIsValid() == false)
                {
                    ReportError(Resources.DateTimeIsNotCorrect);
                    return;
                }
                if (AreMainFunctionsAllowed() == true)
                {
                    // Unlike DoOfflineLocationsCommand, this adds no GPS or BLE autoselect flags
                    // and does not set RestoreState. navigateToInventory only switches the mode to
                    // PreloadInventory.
                    OfflineLocationsViewModel.ViewModelBag.LoadMode mode = navigateToInventory ? OfflineLocationsViewModel.ViewModelBag.LoadMode.PreloadInventory : OfflineLocationsViewModel.ViewModelBag.LoadMode.Normal;
                    this.RequestNavigate<OfflineLocationsViewModel>(new OfflineLocationsViewModel.ViewModelBag(mode) { Configurator = null });
                }
                else
                {
                    ReportError(Resources.SynchronizationRequired);
                } 
            }

            /// <summary>
            /// Command used in situation when locations were downloaded on login in offline mode
            /// </summary>
            public void DoOfflineFindAssetsCommand(bool restoreState, bool leftMenu = false)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", leftMenu ? "Swipe Panel menu item click" : "Button press", GaResources.Find);
              
                // The only gate is AreMainFunctionsAllowed. There is no clock check here.
                if (AreMainFunctionsAllowed() == true)
                {
                    this.RequestNavigate<AssetListFindViewModel>(new AssetListFindViewModel.ViewModelBag() { RestoreState = restoreState });
                }
                else
                {
                    ReportError(Resources.SynchronizationRequired);
                }
            }

            public void DoSearchCommand(bool restoreState, string filter = null)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Search);
                // Navigates without any sync or clock check. A null filter is passed through
                // as-is.
                this.RequestNavigate<SearchAssetsViewModel>(new SearchAssetsViewModel.ViewModelBag() { Filter = filter, RestoreState = restoreState });
            }

            public void DoGetSearchPredictionsCommand(string filterText, Action<List<string>> handle)
            {
                // Picks the online or offline provider from the current connection probe, requests
                // at most 10 predictions, and lets the provider invoke handle with the results.
                AssetProviderFactory.GetSearchAssetProvider(SyncConnectionProbe.Instance.Available).GetSearchPredictions(filterText, 10, null, handle);
            }

            public void DoInventoryCommand(bool restoreState, bool leftMenu = false)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", leftMenu ? "Swipe Panel menu item click" : "Button press", GaResources.SpotInventory);
                // Has no gate of its own. Availability is enforced by InventoryCommand's
                // CanInventory and by the CanInventory check in DoResumeCommand.
                this.RequestNavigate<InventoryViewModel>(new InventoryViewModel.ViewModelBag() { RestoreState = restoreState });
            }

            public void DoReplaceCommand(bool restoreState, bool leftMenu = false)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", leftMenu ? "Swipe Panel menu item click" : "Button press", GaResources.Replace);
                IReplaceAssetProvider editProvider = new OnlineReplaceAssetProvider();
                // Sync is required only when the provider allows editing during replacement. When
                // editing is not allowed, the replace screen opens even without a fresh sync.
                if (editProvider.EditDuringReplacementAllowed && AreMainFunctionsAllowed() == false)
                {
                    ReportError(Resources.SynchronizationRequired);
                }
                else
                {
                    this.RequestNavigate<ReplaceAssetViewModel>(new ReplaceAssetViewModel.ViewModelBag() { RestoreState = restoreState });
                }
            }

            public void DoDiagnosticCommand(bool restoreState, bool leftMenu = false)
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", leftMenu ? "Swipe Panel menu item click" : "Button press", GaResources.Diagnostic);
                this.RequestNavigate<DiagnosticViewModel>(new DiagnosticViewModel.ViewModelBag() { RestoreState = restoreState });
            }

            public void RaiseViewModelChanged()
            {
                // Notifies only the capability properties. The visibility flags raise their own
                // notifications in their setters.
                this.RaisePropertyChanged(() => CanSearch);
                this.RaisePropertyChanged(() => CanInventory);
                this.RaisePropertyChanged(() => CanReplace);
                this.RaisePropertyChanged(() => CanResume);
                this.RaisePropertyChanged(() => CanViewReports);
            }

            public DrabeLix.Common.TransmitPower GetTransmitPowerSettings()
            {
                // Loads the stored reader settings for the current reader type and converts the
                // stored power to the TransmitPower enum through ReaderFactory.
                var rsm = new ReaderSettingsManager();

                DrabeLix.Common.Entities.ReaderSettings rs = rsm.Get(ReaderFactory.Instance.ReaderType);
                return ReaderFactory.Instance.ToTransmitPowerEnum(rs.TransmitPower);
            }

            public void UpdateTransmitPowerSettings()
            {
                // When no reader is connected, TransmitPower keeps its previous value.
                if (ReaderFactory.Instance.IsConnected)
                {
                    TransmitPower = GetTransmitPowerSettings();
                }
            }

            public void InitializeView()
            {
                // CanSearchGlobal is set to true unconditionally, not copied from CanSearch.
                CanSearchGlobal = true;
                // These read the instance flags, so canReplace and canInventory must already be
                // set when this runs.
                CanReplaceGlobal = CanReplace;
                CanInventoryGlobal = CanInventory;

                // An ID of -1 means no online login has happened. Only Sync is shown, and
                // locations and find-assets stay hidden.
                if (AppServiceInfo.Instance.User.ID == -1) // user has not logged in online yet
                {
                    SyncVisibleGlobal = SyncVisible = true;
                    OfflineLocationsVisibleGlobal = OfflineLocationsVisible = false;
                    FindAssetsVisibleGlobal = FindAssetsVisible = false;
                }
                else
                {
                    UsersManager usersManager = new UsersManager();
                    SyncModeManager manager = new SyncModeManager();

                    // Refreshes the sync time before computing visibility, so the header shows the
                    // stored value.
                    UpdateLastSyncTime();

                    SyncMode mode = manager.GetSyncMode();
                    // online is true exactly when no users are stored locally.
                    bool online = usersManager.GetUsersCount() == 0 ? true : false;

                    SyncVisibleGlobal = SyncVisible = true;

                    // OfflineUseMode shows Find Assets instead of Offline Locations. Every other
                    // mode hides Find Assets.
                    if (mode == SyncMode.OfflineUseMode)
                    {
                        OfflineLocationsVisibleGlobal = OfflineLocationsVisible = false;
                        FindAssetsVisibleGlobal = FindAssetsVisible = true;
                    }
                    else // OfflineUploadAndDownload, OfflineUploadOnly and OnlineDownloadOnly
                    {
                        FindAssetsVisibleGlobal = FindAssetsVisible = false;
                        // Locations stay visible when the user may associate or inventory, or when
                        // no local users exist. For example, a user with neither right on a device
                        // with stored users gets false.
                        OfflineLocationsVisibleGlobal = OfflineLocationsVisible = (AppServiceInfo.Instance.User.CanAssociate || AppServiceInfo.Instance.User.CanInventory) || online == true;
                    }
                }

                // Location services are requested on the main thread only when no inventory is
                // pending and the asset configuration enables GPS autodetection. A null
                // configuration skips the request.
                if (InventoryHelper.Instance.InventoryNotCommited == false && AssetContext.Instance.AssetConfiguration != null && AssetContext.Instance.AssetConfiguration.AutodetectLocationBasedOnGps == true)
                {
                    this.InvokeOnMainThread(() => this.GetService<IMvxGeoLocationWatcher>().TryEnableLocationServices());
                }
            }

            public void UpdateLastSyncTime()
            {
                SyncDateManager sm = new SyncDateManager();
                // The stored sync time is converted to local time. Only
                // LastSynchronizationTimeString is notified, because the UI binds to the formatted
                // string.
                lastSynchronizationTime = sm.GetLastSyncDateTime().ToLocalTime();
                this.RaisePropertyChanged(() => LastSynchronizationTimeString);
            }

            public Dictionary<SyncMode, string> GetAvaliableSyncModes(out SyncMode selectedMode)
            {
                // Defaults to upload-only. The branches below change it when a download is needed.
                selectedMode = SyncMode.OfflineUploadOnly;
                // When SynchronizeAllLocations is set, the result is only {OnlineDownloadOnly:
                // "Synchronize"}. When only a fresh download is required, the result is
                // Synchronize plus Search Assets. In both cases the selected mode is
                // OnlineDownloadOnly.
                if (ApplicationConstants.SynchronizeAllLocations || IsFreshDownloadRequired() == true)
                {
                    Dictionary<SyncMode, string> dic = new Dictionary<SyncMode, string>{
                                                                                        {SyncMode.OnlineDownloadOnly, "Synchronize"}
                                                                                        };

                    if (!ApplicationConstants.SynchronizeAllLocations)
                    {
                        dic.Add(SyncMode.OfflineUseMode, "Search Assets");
                    }
                    selectedMode = SyncMode.OnlineDownloadOnly;
                    return dic;
                }
                else
                {
                    Dictionary<SyncMode, string> dic = new Dictionary<SyncMode, string>();

                    dic.Add(SyncMode.OfflineUploadOnly, "Upload Only");

                    LocationsManager lm = new LocationsManager();

                    // With no stored locations, the result is Upload Only, Synchronize (selected)
                    // and Search Assets. With stored locations, it is Upload Only (selected),
                    // Upload and Download, and Search Assets.
                    if (lm.HasItems() == false)
                    {
                        dic.Add(SyncMode.OnlineDownloadOnly, "Synchronize");
                        selectedMode = SyncMode.OnlineDownloadOnly;
                    }
                    else
                    {
                        dic.Add(SyncMode.OfflineUploadAndDownload, "Upload and Download");
                    }
                    dic.Add(SyncMode.OfflineUseMode, "Search Assets");


                    return dic;
                }
            }

            public bool IsFreshDownloadRequired()
            {
                //uninitialized state requires new dowmload
                if (AppServiceInfo.Instance.User.ID == -1)
                    return true;

                SyncUserManager usm = new SyncUserManager();

                // Reads the stored ID on every call, unlike AreMainFunctionsAllowed, which caches
                // it. With logged-in user 7 and a last fresh sync by user 5, this returns true.
                return AppServiceInfo.Instance.User.ID != usm.GetLastFreshSyncUserID();
            }

            /// <summary>
            /// Static, so other code can call it without an instance. All three conditions must
            /// hold: the server permits inventory and association, a user exists, and that user
            /// performed the last fresh sync.
            /// </summary>
            public static bool AreMainFunctionsAllowed()
            {
                if (AppServiceInfo.Instance.AreInventoryAndAssociationAllowed == false)
                    return false;


                User user = AppServiceInfo.Instance.User;

                if (user == null)
                    return false;

                // The stored ID is loaded lazily and then reused until DoSynchronize clears it.
                if (MainViewModel.lastFreshSyncUserID == null)
                {
                    MainViewModel.lastFreshSyncUserID = new SyncUserManager().GetLastFreshSyncUserID();

                }

                // Requiring ID > 0 rejects the -1 placeholder user. User 5 with a stored ID of 5
                // passes; a stored ID of 7 fails.
                return user.ID > 0 && user.ID == MainViewModel.lastFreshSyncUserID.Value;
            }


            /// <summary>
            /// Raised by InstanceStateContext, possibly from another thread. It re-notifies the two
            /// properties that depend on saved states.
            /// </summary>
            private void InstanceStateUpdated(object sender, EventArgs e)
            {
                RaisePropertyChanged(() => CanResume);
                RaisePropertyChanged(() => CanViewReports);
            }

            private bool DateTimeIsValid()
            {
                // Rejects a device clock set earlier than a fixed cutoff. Locations and offline
                // inventory refuse to open in that case.
                return DateTime.Compare(DateTime.Now, new DateTime(2014, 1, 1)) > 0;
            }

            protected override void BeforeClose()
            {
             base.BeforeClose();
             // Clearing the callback stops background sync completion from updating this closed
             // instance.
             BackgroundSyncPerformer.Instance.BackgroundSyncCompleted = null;
            }

            void ISerchableViewModel.InvokeOnMainThread(Action action)
            {
                // Explicit interface implementation that forwards to the base class's main-thread
                // dispatcher.
                base.InvokeOnMainThread(action);
            }
            #endregion

            #region RFIDbase
            protected override void OnTagsRead(List<ITag> tags) 
            {
                // Reader callbacks always allow the beep.
                OnTagsRead(tags, true);
            }
            /// <summary>
            /// Called when [tags read].
            /// </summary>
            /// <param name="tags">The tags.</param>
            /// <param name="beepAllowed">if set to <c>true</c> [beep allowed].</param>
            private void OnTagsRead(List<ITag> tags, bool beepAllowed)
            {
                // A null tag list is ignored without any sound.
                if (tags != null)
                {
                    foreach (ITag tag in tags)
                    {
                        // Tags with an empty ID are skipped silently, with no beep.
                        if (String.IsNullOrEmpty(tag.ID))
                            continue;

                        // An ignored tag stops any running progress indicator and gets no beep.
                        if (IgnoreTag(tag))
                        {
                            this.StopProgress();
                            continue;
                        }

                        // Uses the static lock so concurrent reads cannot interleave writes into
                        // the search field.
                        lock (locker)
                        {
                            if (this.TryAssignUpcEpcToSearchField != null)
                            {
                                // Barcode tags pass their Upc and RFID tags pass their Epc. Other
                                // tag types pass nothing, and the delegate's bool result is not
                                // used.
                                if (tag is BarcodeTag)
                                    this.TryAssignUpcEpcToSearchField((tag as BarcodeTag).Upc);
                                else if (tag is RfidTag)
                                    this.TryAssignUpcEpcToSearchField((tag as RfidTag).Epc);
                            }
                        }

                        


                        // Beeps once for each accepted tag, even when no search-field delegate is
                        // set.
                        if (beepAllowed)
                            AudioPlayer.Instance.RfIdTagBeep();
                    }
                }
            }
            #endregion
    }
}
