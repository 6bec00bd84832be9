/*
 * Drives a paged browser over locations. The user can walk down the hierarchy and back up, search
 * by text, find locations by barcode, RFID, GPS or beacons, and keep favorites. From a chosen
 * location the user can start an inventory or an association, or open a details or tags screen.
 * List loads go through DisplayLocations: GetLocations slices a page from LocationsProvider, each
 * Location is wrapped in an item view model, LocationItems is swapped under locker, and then
 * instance state is saved. The pagination object, the per-parent count cache and the page stack
 * must stay in step: Display and the search and tag paths rebuild or reset them before a first
 * page, while Next and Back only move the page number. Much of the work runs on the thread pool or
 * in tasks, so LocationItems and the next-page flag share one lock, and UI-bound work goes through
 * InvokeOnMainThread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Converters;
using DrabeLix.Core.Devices;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Utils;
using DrabeLix.Core.Synchronization;
using DrabeLix.Common.Configuration;
using DrabeLix.Core.Synchronization;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.GoogleAnalytics;
using DrabeLix.Plugins.Beacon;
using CytaNo.Components.TagReader;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Log;
using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;

namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// The bag carries the load mode and an optional configurator, both read once in the
    /// constructor. The view layer is reached through the public Action and Func members, which
    /// this class only invokes when they are set.
    /// </summary>
    public class OfflineLocationsViewModel : BaseBagViewModel<OfflineLocationsViewModel.ViewModelBag>, ISerchableViewModel
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (OfflineLocationsViewModel)); 

        /// <summary>
        /// Raised by the SelectedLocation setter; it is public so views can match that change
        /// notification by name.
        /// </summary>
        public const string SelectedLocationPropertyName = "SelectedLocation";
        /// <summary>
        /// A single lock that guards LocationItems swaps, the next-page flag and count-cache writes
        /// across the thread-pool and task work this class starts.
        /// </summary>
        private readonly object locker = new object();

        /// <summary>
        /// GPS watcher taken from the service registry. Each use here starts it for one reading and
        /// stops it again in both the success callback and the error callback.
        /// </summary>
        private readonly IMvxGeoLocationWatcher geoWatcher;
        /// <summary>
        /// Used as a set: each location ID is stored as both key and value. PopulateLeafLocationIDs
        /// fills it with the locations that an inventory or association should cover.
        /// </summary>
        private readonly Dictionary<int, int> leafLocationIDs = new Dictionary<int, int>();
        /// <summary>
        /// Cache of child counts per parent ID, used by GetCount. Display and
        /// DoShowRootLocationsCommand clear it so the counts are fetched again.
        /// </summary>
        private readonly Dictionary<int, int> parentLocationsCount = new Dictionary<int, int>();
        /// <summary>
        /// OpenChild pushes the page number here when going down a level, and DoBackCommand pops
        /// it, so going back returns to the page the user left.
        /// </summary>
        private readonly List<int> pageIndexStack = new List<int>();
        private List<OfflineLocationItemViewModel> locationItems;
        private ObservableCollection<OfflineLocationItemViewModel> favoriteLocationItems;
        private Location currentParentLocation = new Location(0);
        /// <summary>
        /// Shared paging state read by GetLocations. Display, the preload path, and the GPS and
        /// beacon results replace it; Next and Back only move its page number.
        /// </summary>
        private LocationPaginationInfo locationPaginationInfo;
        private Location selectedLocation = new Location(0);
        private DynamicLocationConfiguration locationConfiguration;
        private BarcodeScannerUtil barcodeScanner;
        private bool searchMode;
        private bool canMoveBack;
        private bool canNavigateNext;
        private string parentLocationName;
        private string filterText;
        private ListViewMode viewMode;
        private LocationViewMode locationView;
        private string headerStatistic;
        /// <summary>
        /// Set under locker while DoNextCommand loads a page. It is volatile so the CanNavigateNext
        /// getter, read from another thread, sees the change.
        /// </summary>
        private volatile bool nextInProgrss;
        /// <summary>
        /// Set when the barcode scanner opens, so the next DataBind call returns without reloading
        /// the list.
        /// </summary>
        private bool scanningBarcodeStarted;
        public bool StatisticEnabled { get; set; }
        /// <summary>
        /// Parent ID at which UpdateDisplayedInformation turns off going back. With the default 0,
        /// the root level has no back step outside search.
        /// </summary>
        public int InitialParentLocation;
        private bool showRootLocationsVisible;
        /// <summary>
        /// Cancels the BLE auto-select timeout started in DataBind. StopSelectingLocationsByBeacon
        /// cancels it, and every page load by parent or filter calls that method.
        /// </summary>
        private System.Threading.CancellationTokenSource autoLoadLocationsCancelationTokenSource;

        /// <summary>
        /// Keys under which SaveInstanceState and UpdateExpandedLocation store values and
        /// RestoreInstanceState reads them back.
        /// </summary>
        public class InstantKeys
        {
            public const string LocationsLoadMode = "LocationsLoadMode";
            public const string FilterText = "FilterText";
            public const string CurrentParentLocationID = "CurrentParentLocationID";
            public const string SelectedLocationID = "SelectedLocationID";
            public const string ExpandedLocationId = "ExpandedLocationId";
        }

        public class ViewModelBag : IViewModelBag
        {
            /// <summary>
            /// Bit flags, so GPS and BLE auto-select can be combined: 0x0003 asks for both.
            /// DataBind preloads an inventory only when the value is exactly PreloadInventory, with
            /// no other bit set.
            /// </summary>
            [Flags]
            public enum LoadMode
            {
                Normal =                        0x0000,
                AutoselectLocationBasedOnGps =  0x0001,
                AutoselectLocationBasedOnBle =  0x0002,
                PreloadInventory =              0x0004,
            }

            /// <summary>
            /// Plain list loading, with no auto-select and no preload.
            /// </summary>
            public ViewModelBag()
            {
                LocationsLoadMode = LoadMode.Normal;
            }

            public ViewModelBag(LoadMode loadLocationsMode)
            {
                LocationsLoadMode = loadLocationsMode;
            }

            public bool RestoreState { get; set; }
            public ILocationsViewModelConfigurator Configurator { get; set; }
            public LoadMode LocationsLoadMode { get; private set; }
        }

        /// <summary>
        /// Tree passes the tree flag to the provider's count and page queries, and in Tree mode
        /// opening a parent does not reload the list.
        /// </summary>
        public enum ListViewMode
        {
            Plain = 0,
            Tree = 1,
        }

        /// <summary>
        /// All browses the hierarchy. Favorite shows FavoriteLocationItems; there, back is off and
        /// tapping an item only expands its toolbar.
        /// </summary>
        public enum LocationViewMode
        {
            All = 1,
            Favorite = 2,
        }

        /// <summary>
        /// Reads the bag and sets up the provider, the instance-state flags and the left-drawer
        /// actions. Any exception is logged and rethrown, so the failure still reaches the code
        /// creating the view model.
        /// </summary>
        public OfflineLocationsViewModel()
        {
            try
            {
                IsSupportInstanceState = true;
                IsRestoreChildInstanceView = true;
                // Saved state is restored only when the bag asks for it; with no bag this is
                // false.
                IsRestoreInstanceState = Bag?.RestoreState ?? false;
                ShowRootLocationsVisible = false;
                LocationItems = new List<OfflineLocationItemViewModel>();
                autoLoadLocationsCancelationTokenSource = new System.Threading.CancellationTokenSource();
                // With a bag, a configurator may set LocationsProvider and other members first,
                // and a plain OfflineLocationsProvider fills in if the provider is still null.
                // With no bag the provider stays null, and then Display does nothing and GetCount
                // returns 0.
                if (Bag != null)
                {
                    LocationsLoadMode = Bag.LocationsLoadMode;
                    if (Bag.Configurator != null)
                    {
                        Bag.Configurator.Configure(this);
                        if (LocationsProvider == null)
                        {
                            LocationsProvider = new OfflineLocationsProvider();
                        }
                    }
                    else
                    {
                        LocationsProvider = new OfflineLocationsProvider();
                    }
                }

                // A screen that is not restoring wipes the shared instance-state store, which
                // RestoreChildView reads to reopen child screens. When the screen is picking
                // locations for an asset, the store is kept.
                if (!IsRestoreInstanceState && !ViewModelUsingForChangingLocatiosForAsset)
                {
                    InstanceStateContext.Instance.Clear();
                }

                geoWatcher = this.GetService<IMvxGeoLocationWatcher>();

                var capabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
                // Favorites are offered only when the client's capability list has an entry
                // containing FavoriteLocations.v1.0; a null list means favorites are not
                // supported.
                FavoriteLocationsIsSupported = capabilities != null && capabilities.Any(c => c.Contains("FavoriteLocations.v1.0"));
                MoveBackText = "Main";

                // Each drawer entry pairs a label, an action, an enabled check and an icon. The
                // OCR entry is added only when OCR is supported, and it reuses BarcodeScanned for
                // its result.
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanBarcodeToFindLocation, StartScanningBarcode, () => true, "BarcodeScanner.png", false));
                if (OcrSupport)
                {
                    LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanBarcodeToFindLocationOcr, () => StartScanningOcr(BarcodeScanned), () => true, "BarcodeScanner.png", false));
                }

                // Tree or plain view comes from the persisted setting; a missing setting or a null
                // value falls back to plain. Assigning ViewMode also writes the choice back.
                var treeViewMode = (new DrabeLixSettingManager().Get() ?? new DrabeLixSetting()).TreeViewMode;
                ViewMode = treeViewMode.HasValue && treeViewMode.Value ? ListViewMode.Tree : ListViewMode.Plain;
                LocationView = LocationViewMode.All;

                // The toggle's label is computed each time it is read, and it names the mode the
                // toggle would switch to.
                LeftDrawerItems.Add(new LeftDrawerViewModel(
                    () => ViewMode == ListViewMode.Tree ? Resources.ListViewLayout : Resources.TreeViewLayout,
                    () =>
                    {
                        HidePanel();
                        ChangeViewMode();
                    },
                    () => true, string.Empty, false));
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ViewAssetsOnMap, OpenMap, () => CanOpenMap, "Point.png", false));
                // The transmit power slider reads and saves through the reader factory. It is
                // enabled only while a reader is connected.
                LeftDrawerItems.Add(new LeftDrawerSliderViewModel(Resources.TransmitPower,
                    ReaderFactory.Instance.MinTransmitPower,
                    ReaderFactory.Instance.MaxTransmitPower,
                    ReaderFactory.Instance.CurrentTransmitPower,
                    Resources.TransmitPowerDisplayFormat,
                    () => ReaderFactory.Instance.CurrentTransmitPower,
                    value => ReaderFactory.Instance.SaveTransmitPower(value, this),
                    () => ReaderFactory.Instance.IsConnected,
                    true));

                // Beacon reading is offered only when the device supports beacons and the asset
                // configuration enables beacon devices. It starts an auto-starting inventory on
                // the current parent, or on the root when no parent is set.
                if (BeaconReaderFactory.Instance.Supported
                    && ConfigurationManager.Instance.ApplicationConfiguration != null
                    && ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null
                    && ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport)
                {
                    LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.StartReadingBeacons, () =>
                    {
                        HidePanel();
                        StartLocationInventory(CurrentParentLocation ?? Location.RootLocation, false, true);
                    }, () => CanStartBeaconsReading, "BeaconIcon.png", false));
                }

                // Asset counts in headers are on only when the asset configuration asks for them;
                // a missing configuration means off.
                StatisticEnabled = AssetContext.Instance.AssetConfiguration?.DisplayAssetsCountForLocations ?? false;
            }
            catch (Exception e)
            {
                Log.Error("Offline locations view model failed.", e);
                throw;
            }
        }

        public ViewModelBag.LoadMode LocationsLoadMode { get; private set; }
        public Action<OfflineLocationItemViewModel> ShowSelectAssociationModeDialog { get; set; }

        /// <summary>
        /// True only when the bag's configurator marks this screen as a location picker for an
        /// asset. In that case, opening a leaf selects it and calls OKButtonHandler instead of
        /// drilling down.
        /// </summary>
        public bool ViewModelUsingForChangingLocatiosForAsset
        {
            get
            {
                if (Bag?.Configurator?.ChangeLocationsForAsset != null
                    && Bag.Configurator.ChangeLocationsForAsset)
                {
                    return true;
                }
                return false;
            }
        }

        public ILocationsProvider LocationsProvider { get; set; }

        /// <summary>
        /// Created on first use, with the current View.
        /// </summary>
        public BarcodeScannerUtil BarcodeScanner
        {
            get { return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View)); }
        }

        /// <summary>
        /// The map needs a current parent, and GPS must be enabled in the cached dynamic asset
        /// info.
        /// </summary>
        public bool CanOpenMap
        {
            get
            {
                return CurrentParentLocation != null
                       && AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo != null
                       && AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo.GpsConfigurationEnabled;
            }
        }

        public bool FavoriteLocationsIsSupported { get; }

        public Dictionary<int, int> LeafLocationIDs
        {
            get
            {
                return this.leafLocationIDs;
            }
        }

        public Action<OfflineLocationItemViewModel> DoLocationSelected { get; set; }
        public Action<OfflineLocationItemViewModel> DoLocationOpened { get; set; }

        /// <summary>
        /// The load paths replace this list as a whole, under locker, rather than editing it in
        /// place. Readers on other threads therefore see either the old list or the new one.
        /// </summary>
        public List<OfflineLocationItemViewModel> LocationItems
        {
            get
            {
                return locationItems;
            }
            set
            {
                locationItems = value;
                RaisePropertyChanged("LocationItems");
            }
        }

        public ObservableCollection<OfflineLocationItemViewModel> FavoriteLocationItems
        {
            get { return favoriteLocationItems; }
            set
            {
                favoriteLocationItems = value;
                RaisePropertyChanged("FavoriteLocationItems");
            }
        }

        public OfflineLocationItemViewModel SelectedItem { get; set; }

        /// <summary>
        /// Search mode and online providers force a plain list without touching the stored choice,
        /// so leaving search brings the user's mode back. The setter persists Tree or Plain at
        /// once.
        /// </summary>
        public ListViewMode ViewMode
        {
            get { return (searchMode || LocationsProvider is IOnlineProvider) ? ListViewMode.Plain : viewMode; }
            set
            {
                viewMode = value;
                new DrabeLixSettingManager().SetViewMode(viewMode == ListViewMode.Tree);
                RaisePropertyChanged(() => ViewMode);
            }
        }

        /// <summary>
        /// Switching to Favorite loads the favorites only the first time, while
        /// FavoriteLocationItems is still null. The dependent flags are re-raised because their
        /// getters read LocationView.
        /// </summary>
        public LocationViewMode LocationView
        {
            set
            {
                locationView = value;
                if (locationView == LocationViewMode.Favorite && (FavoriteLocationItems == null))
                {
                    DataBindFavoriteLocations();
                }
                RaisePropertyChanged(() => LocationView);
                RaisePropertyChanged(() => ShowAllLocations);
                RaisePropertyChanged(() => ShowFavoriteLocations);
                RaisePropertyChanged(() => ShowRootLocationsVisible);
                RaisePropertyChanged(() => CanMoveBack);
                RaisePropertyChanged(() => CanMoveUp);
            }
            get { return locationView; }
        }

        /// <summary>
        /// Bound toggle: setting it to false does nothing, so only selecting the other mode changes
        /// the view.
        /// </summary>
        public bool ShowAllLocations
        {
            get { return LocationView == LocationViewMode.All; }
            set
            {
                if (value)
                {
                    LocationView = LocationViewMode.All;
                }
            }
        }

        public bool ShowFavoriteLocations
        {
            get { return LocationView == LocationViewMode.Favorite; }
            set
            {
                if (value)
                {
                    LocationView = LocationViewMode.Favorite;
                }
            }
        }

        public Location SelectedLocation
        {
            get
            {
                return selectedLocation;
            }
            set
            {
                selectedLocation = value;
                RaisePropertyChanged(SelectedLocationPropertyName);
            }
        }

        public int ExpandedLocationId { get; set; }

        public string ParentLocationName
        {
            get
            {
                return parentLocationName;
            }
            set
            {
                parentLocationName = value;
                RaisePropertyChanged(() => ParentLocationName);
            }
        }

        public string HeaderStatistic
        {
            get
            {
                return headerStatistic;
            }
            set
            {
                headerStatistic = value;
                RaisePropertyChanged(() => HeaderStatistic);
            }
        }

        /// <summary>
        /// Clearing the text also ends search mode, which lets ViewMode return to the stored mode.
        /// Setting non-empty text does not start a search by itself.
        /// </summary>
        public string FilterText
        {
            set
            {
                filterText = value;
                if (string.IsNullOrEmpty(filterText))
                {
                    searchMode = false;
                }
                RaisePropertyChanged("FilterText");
            }

            get { return filterText; }
        }

        /// <summary>
        /// Back is hidden in the favorites view. The setter also picks the label: Up when there is
        /// a level to go back to, and Main otherwise. This matches DoBackOrUpCommand, which closes
        /// the screen when back is off.
        /// </summary>
        public bool CanMoveBack
        {
            get { return canMoveBack && LocationView == LocationViewMode.All; }
            set
            {
                canMoveBack = value;
                MoveBackText = value ? "Up" : "Main";

                RaisePropertyChanged(() => CanMoveBack);
                RaisePropertyChanged(() => CanMoveUp);
                RaisePropertyChanged("MoveBackText");
            }
        }

        /// <summary>
        /// Set when GPS or beacon results are shown, so the user can return to the root list. The
        /// getter hides it in the favorites view.
        /// </summary>
        public bool ShowRootLocationsVisible
        {
            get { return showRootLocationsVisible && ShowAllLocations; }
            set
            {
                showRootLocationsVisible = value;
                RaisePropertyChanged(() => ShowRootLocationsVisible);
            }
        }

        /// <summary>
        /// The opposite of CanMoveBack; the empty setter exists only for binding.
        /// </summary>
        public bool CanMoveUp
        {
            get { return !CanMoveBack; }
            set { }
        }

        public String MoveBackText { get; set; }

        /// <summary>
        /// Reports false while a Next load is running, so repeated taps are refused. DoNextCommand
        /// raises the change when the load ends.
        /// </summary>
        public bool CanNavigateNext
        {
            get { return canNavigateNext && !nextInProgrss; }
            set
            {
                canNavigateNext = value;
                RaisePropertyChanged("CanNavigateNext");
            }
        }

        public Location CurrentParentLocation
        {
            get { return currentParentLocation; }
            set { currentParentLocation = value; }
        }

        /// <summary>
        /// Read from the application configuration on first use and cached for the rest of the view
        /// model's life.
        /// </summary>
        protected DynamicLocationConfiguration LocationConfiguration
        {
            get
            {
                return locationConfiguration
                       ?? (locationConfiguration = ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration);
            }
        }

        /// <summary>
        /// Each get wraps the handler in a new relay command; the same holds for the other command
        /// properties below.
        /// </summary>
        public IMvxCommand ShowRootLocationsCommand
        {
            get { return new MvxRelayCommand(DoShowRootLocationsCommand); }
        }

        public IMvxCommand NextCommand
        {
            get { return new MvxRelayCommand(DoNextCommand); }
        }

        public IMvxCommand BackCommand
        {
            get { return new MvxRelayCommand(DoBackCommand); }
        }

        public IMvxCommand BackOrUpCommand
        {
            get { return new MvxRelayCommand(DoBackOrUpCommand); }
        }

        public object OpenItemCommand
        {
            get { return new MvxRelayCommand<OfflineLocationItemViewModel>(DoOpenItemCommand); }
        }

        public IMvxCommand SearchCommand
        {
            get { return new MvxRelayCommand(DoSearchCommand); }
        }

        /// <summary>
        /// When set, replaces the default check, which only rejects a null location.
        /// </summary>
        public Func<Location, bool> ValidateSelectedLocationHandler { get; set; }
        /// <summary>
        /// Called when a location is picked for an asset, after SelectedItem and SelectedLocation
        /// have been set.
        /// </summary>
        public Action<OfflineLocationsViewModel> OKButtonHandler { get; set; }

        /// <summary>
        /// The filter is cleared first, so search mode ends and the ViewMode getter returns the
        /// stored mode before it is flipped. DataBind then reloads the list from page 0.
        /// </summary>
        public void ChangeViewMode()
        {
            FilterText = string.Empty;
            ViewMode = (ViewMode == ListViewMode.Tree) ? ListViewMode.Plain : ListViewMode.Tree;
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click",
                string.Format("Location view mode: {0}", ViewMode));
            this.DataBind();
        }

        /// <summary>
        /// Returns to the root list with fresh counts and the normal load mode, dropping any GPS or
        /// beacon results.
        /// </summary>
        public void DoShowRootLocationsCommand()
        {
            searchMode = false;
            this.parentLocationsCount.Clear();
            CurrentParentLocation = new Location(0);
            this.LocationsLoadMode = ViewModelBag.LoadMode.Normal;
            this.Display(false);
        }

        /// <summary>
        /// Appends the next page on a pool thread. Checking and setting nextInProgrss under locker
        /// lets only one Next run at a time; a tap during a load just returns. Filter text decides
        /// whether the page comes from the search or from the current parent.
        /// </summary>
        public void DoNextCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.NavigateNext);
            ThreadPool.QueueUserWorkItem(wait =>
            {
                lock (locker)
                {
                    if (nextInProgrss)
                    {
                        return;
                    }
                    nextInProgrss = true;
                }
                // The page number moves first; GetLocations then slices from it, and append keeps
                // the items already shown.
                ++locationPaginationInfo.CurrentPageNumber;
                if (!string.IsNullOrEmpty(FilterText))
                {
                    DisplayLocations(FilterText, true);
                }
                else
                {
                    DisplayLocations(CurrentParentLocation.ID, true);
                }

                // The flag is cleared before CanNavigateNext is raised, so the getter now reflects
                // both IsLastPage and the finished load.
                lock (locker)
                {
                    nextInProgrss = false;
                }
                RaisePropertyChanged("CanNavigateNext");
            });
        }

        /// <summary>
        /// Moves up one level on a pool thread. The new parent comes from the provider, looked up
        /// from the first listed item. The page number saved when the level was entered is popped,
        /// or the page is set to 0 when the stack is empty.
        /// </summary>
        public void DoBackCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Back);
            ThreadPool.QueueUserWorkItem(wait =>
            {
                lock (locker)
                {
                    // An empty list leaves CurrentParentLocation as it is.
                    if (LocationItems.Count > 0 && LocationItems[0] != null)
                    {
                        CurrentParentLocation = LocationsProvider.GetParentLocationById(LocationItems[0].LocationId);
                    }
                }
                searchMode = false;
                var count = GetCount(CurrentParentLocation.ID);
                // A parent with no children leaves the screen unchanged. Loading with append false
                // and a restored page number fetches from index 0 through that page, so the user
                // sees everything they had scrolled through before going down.
                if (count > 0)
                {
                    locationPaginationInfo.TotalLocations = count;
                    if (pageIndexStack.Count > 0)
                    {
                        locationPaginationInfo.CurrentPageNumber = pageIndexStack[pageIndexStack.Count - 1];
                        pageIndexStack.RemoveAt(pageIndexStack.Count - 1);
                    }
                    else
                    {
                        locationPaginationInfo.CurrentPageNumber = 0;
                    }
                    DisplayLocations(CurrentParentLocation.ID, false);
                }
            });
        }

        /// <summary>
        /// Goes up a level when possible; otherwise it closes the screen.
        /// </summary>
        public void DoBackOrUpCommand()
        {
            if (CanMoveBack)
            {
                DoBackCommand();
            }
            else
            {
                DoClose(true);
            }
        }

        /// <summary>
        /// Handles a tap on a list item. In favorites it only expands the item's toolbar. Otherwise
        /// it expands the toolbar for leaves and in tree view, and clears a plain-view filter. Then
        /// it either picks the location for an asset or opens it as a new parent through OpenChild.
        /// </summary>
        public void DoOpenItemCommand(OfflineLocationItemViewModel item)
        {
            if (LocationView == LocationViewMode.Favorite)
            {
                item.ToolbarExpanded = true;
                return;
            }
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click",
                GaResources.LocationOpen);

            if (item == null)
            {
                return;
            }

            if (!ViewModelUsingForChangingLocatiosForAsset)
            {
                if (IsLeafLocation(item.Location) || ViewMode == ListViewMode.Tree)
                {
                    item.ToolbarExpanded = true;
                }
            }

            // Leaves the search in plain view. The FilterText setter also ends search mode, so the
            // child list shows short names instead of the full names used in search results.
            if (ViewMode != ListViewMode.Tree && !string.IsNullOrEmpty(FilterText))
            {
                FilterText = string.Empty;
            }

            // if current view model open for changing locations for
            // asset, and current location is leaf, select this location
            if (ViewModelUsingForChangingLocatiosForAsset && IsLeafLocation(item.Location))
            {
                // With locations allowed at any level, IsLeafLocation is true for every non-root
                // location, so a location that still has children offers a choice. The first
                // action opens it to pick a sub-location; the last selects it and confirms through
                // OKButtonHandler.
                if (item.Location != null && (ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration.AssetsInAnyLocationLevelAllowed && !item.Location.IsLeaf))
                {
                    this.ShowDialog("Select sub-location or inventory in selected location?",
                        () => OpenChild(item),
                        "Select sub-location",
                        null,
                        string.Empty,
                        () =>
                        {
                            SelectedItem = item;
                            SelectedLocation = item.Location;

                            if (OKButtonHandler != null)
                            {
                                OKButtonHandler(this);
                            }
                        }, "Inventory");
                    return;
                }
                else
                {
                    // Reached only for a true leaf, which is picked at once and confirmed through
                    // OKButtonHandler.
                    SelectedItem = item;
                    SelectedLocation = item.Location;

                    if (OKButtonHandler != null)
                    {
                        OKButtonHandler(this);
                    }
                    return;
                }
            }
            OpenChild(item);
        }

        /// <summary>
        /// Makes a non-leaf item the new parent. The current page number is pushed for
        /// DoBackCommand and paging restarts at 0; in tree view the list is not reloaded. Errors
        /// are shown to the user, and DoLocationOpened runs even when the location has no children
        /// or the load failed.
        /// </summary>
        private void OpenChild(OfflineLocationItemViewModel item)
        {
            if (item.Location == null || item.Location.IsLeaf)
                return;

            SelectedItem = item;
            SelectedLocation = item.Location;

            try
            {
                var count = this.GetCount(item.LocationId);
                // A parent with 0 children keeps the current parent and the current list.
                if (count > 0)
                {
                    CurrentParentLocation = item.Location;
                    locationPaginationInfo.TotalLocations = count;
                    pageIndexStack.Add(locationPaginationInfo.CurrentPageNumber);
                    locationPaginationInfo.CurrentPageNumber = 0;
                    locationPaginationInfo.CurrentLocationsCount = 0;
                    if (ViewMode != ListViewMode.Tree)
                    {
                        DisplayLocations(CurrentParentLocation.ID, false);
                    }
                }
            }
            catch (Exception e)
            {
                ReportError(e.Message);
            }
            OnLocationOpened(item);
        }

        /// <summary>
        /// Runs a text search from the root on a pool thread. It sets search mode, takes the total
        /// from the filter count and shows the first page. Empty filter text does nothing.
        /// </summary>
        public void DoSearchCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Search);
            ThreadPool.QueueUserWorkItem(wait =>
            {
                if (!string.IsNullOrEmpty(FilterText))
                {
                    using (new LongMethodUserFeedback(this))
                    {
                        this.searchMode = true;
                        CurrentParentLocation = new Location(0);
                        this.locationPaginationInfo.TotalLocations = LocationsProvider.GetCountByFilter(FilterText);
                        this.locationPaginationInfo.CurrentPageNumber = 0;
                        this.locationPaginationInfo.CurrentLocationsCount = 0;
                        DisplayLocations(FilterText, false);
                    }
                }
            });
        }

        /// <summary>
        /// Asks the provider for at most 10 suggestions for the typed text and passes them to the
        /// callback.
        /// </summary>
        public void DoGetSearchPredictionsCommand(string filterText, Action<List<string>> handle)
        {
            LocationsProvider.GetSearchPredictions(filterText, 10, handle);
        }

        /// <summary>
        /// Entry point for loading the list. A pending barcode scan swallows this call once.
        /// Otherwise, on a task, the load mode is read and reset to Normal, and a saved inventory
        /// may be resumed. After that, the list is filled either by GPS and BLE auto-select or by a
        /// plain Display.
        /// </summary>
        public void DataBind()
        {
            if (scanningBarcodeStarted)
            {
                scanningBarcodeStarted = false;
                return;
            }

            Task.Run(async () =>
            {
                // if locations has to be loaded by gps or ble mode
                var loadMode = LocationsLoadMode;
                // Reset before use, so any later DataBind loads normally even if this auto-select
                // or preload does not succeed.
                LocationsLoadMode = ViewModelBag.LoadMode.Normal;
                // Passes true only when the mode is exactly PreloadInventory; a successful resume
                // ends the load here.
                if (this.TryToPreloadLocations(loadMode == ViewModelBag.LoadMode.PreloadInventory))
                {
                    return;
                }

                bool loadByGps = (loadMode & ViewModelBag.LoadMode.AutoselectLocationBasedOnGps) == ViewModelBag.LoadMode.AutoselectLocationBasedOnGps;
                bool loadByBle = (loadMode & ViewModelBag.LoadMode.AutoselectLocationBasedOnBle) == ViewModelBag.LoadMode.AutoselectLocationBasedOnBle;
                bool shouldAutoselectLocationBasedOnGpsOrBle = loadByGps || loadByBle;
                // The list is emptied and progress is shown while waiting for a GPS position or
                // for beacons.
                if (shouldAutoselectLocationBasedOnGpsOrBle)
                {
                    lock (locker)
                    {
                        LocationItems = new List<OfflineLocationItemViewModel>();
                    }
                    StartProgress();

                    var canSartBleReading = loadByBle && CanStartBeaconsReading;
                    // BLE gets 10 seconds. After the delay, reading stops; if nothing was found,
                    // an error is shown, and dismissing it loads the normal list. Cancelling the
                    // token source, as StopSelectingLocationsByBeacon does, makes the delay throw,
                    // so these timeout steps are skipped.
                    if (canSartBleReading)
                    {
                        await StartBeaconsReading(true);
                        Task.Run(async () =>
                        {
                            await Task.Delay(TimeSpan.FromSeconds(10), autoLoadLocationsCancelationTokenSource.Token);
                            StopBeaconsReading(false);
                            int count = 0;
                            lock (locker)
                            {
                                count = LocationItems?.Count ?? 0;
                            }

                            if (count == 0)
                            {
                                this.ReportError(Resources.UnableToFindLocationBasedOnBle, () =>
                                {
                                    this.Display(false);
                                });
                            }
                        }, autoLoadLocationsCancelationTokenSource.Token);
                    }

                    // The GPS watcher is started on the main thread. The options accept a position
                    // up to 30 seconds old and wait at most 30 seconds. The first position or
                    // error stops the watcher, and progress stays on while beacons are still being
                    // read.
                    if (loadByGps)
                    {
                        var gpsSettings = new GpsSettingManager().Get();
                        this.InvokeOnMainThread(() =>
                        {
                            geoWatcher.Start(
                                new MvxGeoLocationOptions()
                                {
                                    EnableHighAccuracy = gpsSettings.EnableHighAccuracy,
                                    MaximumAge = (long) TimeSpan.FromSeconds(30).TotalMilliseconds,
                                    Timeout = (long) TimeSpan.FromSeconds(30).TotalMilliseconds,
                                    MinAccuracy = AssetContext.Instance.AssetConfiguration.MinGpsAccuracy
                                },
                                gps =>
                                {
                                    geoWatcher.Stop();
                                    if (!this.BeaconsReadingStarted)
                                    {
                                        StopProgress();
                                    }
                                    // Passing whether BLE reading is running prevents a single GPS
                                    // match from being auto-opened while beacons may still add
                                    // locations.
                                    FindLocationsNearBy(gps, canSartBleReading);
                                },
                                geoError =>
                                {
                                    geoWatcher.Stop();
                                    if (!this.BeaconsReadingStarted)
                                    {
                                        StopProgress();
                                    }
                                    // A GPS failure falls back to loading the current parent's
                                    // list, appended to whatever beacons have already added.
                                    Display(true);
                                });
                        });
                    }
                }
                else
                {
                    // Normal mode: leaves search, then loads the first page of the current parent,
                    // or runs the saved filter.
                    this.searchMode = false;
                    this.Display(false);
                }
            });
        }

        /// <summary>
        /// Rebuilds FavoriteLocationItems from the provider. The provider call and the list
        /// building run on the main thread inside the progress scope, and each item is created with
        /// the favorites flag set.
        /// </summary>
        public void DataBindFavoriteLocations()
        {
            ThreadPool.QueueUserWorkItem(wait =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    InvokeOnMainThread(() =>
                    {
                        var locations = LocationsProvider.GetFavoritLocations();
                        FavoriteLocationItems = new ObservableCollection<OfflineLocationItemViewModel>();
                        foreach (var location in locations)
                        {
                            FavoriteLocationItems.Add(new OfflineLocationItemViewModel(location, this, true));
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Resumes a saved inventory. It acts only when asked, when beacon devices are enabled, and
        /// when the saved data shows a started inventory with a selected location. The list is
        /// rebuilt in plain view from the saved root or filter, and the saved location's inventory
        /// command runs. If that location is not in the list, the root is selected and inventory is
        /// started on it, but the result stays false. Any exception also gives false, so DataBind
        /// goes on to a normal load.
        /// </summary>
        public bool TryToPreloadLocations(bool shouldPreloadLocations)
        {
            var preloadWasSuccessful = false;

            var assetConfiguration = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration;
            if (shouldPreloadLocations && assetConfiguration != null && assetConfiguration.BeaconDevicesSupport == true)
            {
                try
                {
                    var manager = new PreloadedViewModelManager();
                    var savedData = manager.Get();
                    if (savedData != null && savedData.InventoryWasStarted
                        && savedData.SelectedLocationId > 0)
                    {
                        ViewMode = ListViewMode.Plain;

                        var rootLocation = ViewMode == ListViewMode.Tree || savedData.RootLocationId == 0
                            ? new Location(0)
                            : LocationsProvider.Get(savedData.RootLocationId);

                        if (rootLocation != null)
                        {
                            // SetMaxPageSize applies only to this reload; ResetPageSize in the
                            // finally block restores the normal size even after an exception.
                            locationPaginationInfo = new LocationPaginationInfo {CurrentPageNumber = 0, CurrentLocationsCount = 0};
                            locationPaginationInfo.SetMaxPageSize();
                            CurrentParentLocation = rootLocation;

                            // The saved filter is used only for a root-level search; otherwise the
                            // saved root's children are listed.
                            if (!string.IsNullOrEmpty(savedData.Filter) && savedData.RootLocationId == 0)
                            {
                                FilterText = savedData.Filter;
                                locationPaginationInfo.TotalLocations = LocationsProvider.GetCountByFilter(FilterText);
                                DisplayLocations(FilterText, false);
                            }
                            else
                            {
                                locationPaginationInfo.TotalLocations = GetCount(CurrentParentLocation.ID);
                                DisplayLocations(CurrentParentLocation.ID, false);
                            }

                            // The saved location must be among the loaded items to resume its
                            // inventory directly.
                            var item = LocationItems?.FirstOrDefault(l => l.LocationId == savedData.SelectedLocationId);
                            if (item != null)
                            {
                                item.DoInventoryCommand();
                                preloadWasSuccessful = true;
                            }
                            else
                            {
                                SelectedLocation = rootLocation;
                                this.CheckForNonLeafLocationAndStartInventory(SelectedLocation);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    preloadWasSuccessful = false;
                }
                finally
                {
                    locationPaginationInfo?.ResetPageSize();
                }
            }

            return preloadWasSuccessful;
        }

        /// <summary>
        /// Sets the flag that makes the next DataBind skip its reload, hides the drawer, and opens
        /// the scanner with BarcodeScanned as the result callback.
        /// </summary>
        public void StartScanningBarcode()
        {
            scanningBarcodeStarted = true;
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.StartScanningBarcode);
            HidePanel();
            BarcodeScanner.StartScanning(BarcodeScanned);
        }

        /// <summary>
        /// Clears the selection, then looks up the scanned tag text as an EPC, which lists every
        /// match without auto-opening one.
        /// </summary>
        public void DoScanTagComplete(String tag)
        {
            SelectedLocation = null;
            if (!string.IsNullOrEmpty(tag))
            {
                TagRead(true, tag);
            }
        }

        /// <summary>
        /// Forwards to DoLocationSelected when a handler is set; OnLocationOpened below does the
        /// same for DoLocationOpened.
        /// </summary>
        public void OnLocationSelected(OfflineLocationItemViewModel item)
        {
            if (DoLocationSelected != null)
            {
                DoLocationSelected(item);
            }
        }

        public void OnLocationOpened(OfflineLocationItemViewModel item)
        {
            if (DoLocationOpened != null)
            {
                DoLocationOpened(item);
            }
        }

        /// <summary>
        /// Empty results are ignored. Otherwise, on a task, progress is shown for a fixed 2-second
        /// wait, and then the barcode is looked up as a non-EPC code, which can auto-open a single
        /// match.
        /// </summary>
        private void BarcodeScanned(ScanResultEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Barcode))
            {
                Task.Run(async () =>
                {
                    StartProgress();
                    await Task.Delay(TimeSpan.FromSeconds(2));
                    TagRead(false, e.Barcode);
                    StopProgress();
                });
            }
        }

        public void OpenMap()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click",
                GaResources.OpenMap);
            // Passes the selected location's ID, or 0 when nothing is selected.
            NavigateToMapViewModel(false, null, 0, selectedLocation?.ID ?? 0);
        }

        /// <summary>
        /// When beacon reading starts, this shows progress, fires the StartReadingBeacons callback
        /// if one is set, and then runs the base start handling.
        /// </summary>
        protected override void BeaconReaderTagsReadStarted(object sender, EventArgs e)
        {
            this.StartProgress();
            StartReadingBeacons?.Invoke();
            OnTagsReadStarted();
        }

        /// <summary>
        /// Routes each tag that has a non-empty ID. Ignored tags only stop progress. Beacon tags
        /// marked as location tags are looked up in the background and appended. Barcode and RFID
        /// tags are looked up at once, with RFID treated as EPC.
        /// </summary>
        protected override void OnTagsRead(List<ITag> tags)
        {
            if (tags != null)
            {
                foreach (var tag in tags)
                {
                    if (!string.IsNullOrEmpty(tag.ID))
                    {
                        if (IgnoreTag(tag))
                        {
                            StopProgress();
                        }
                        else if (tag is BeaconReaderFactory.BeaconTag)
                        {
                            if (BeaconReaderFactory.BeaconTag.IsLocationTag(tag))
                            {
                                Task.Factory.StartNew(() =>
                                {
                                    TryAddClosestLocation(tag.ID);
                                });
                            }
                        }
                        else if (tag is BarcodeTag || tag is RfidTag)
                        {
                            TagRead(tag is RfidTag, tag.ID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancels the BLE timeout only if it is not already cancelled, then stops beacon reading.
        /// </summary>
        public async Task StopSelectingLocationsByBeacon()
        {
            if (!autoLoadLocationsCancelationTokenSource.IsCancellationRequested)
            {
                autoLoadLocationsCancelationTokenSource.Cancel();
            }
            await StopBeaconsReading(false);
        }

        /// <summary>
        /// Appends locations linked to a beacon tag that are not listed yet. Matches already in
        /// LocationItems are dropped under locker. Pagination is then replaced so that the total
        /// and the current count both equal shown plus new: with 5 shown and 3 found, 1 of them
        /// already listed, the list grows to 7.
        /// </summary>
        private void TryAddClosestLocation(string tagId)
        {
            var foundLocations = LocationsProvider.GetLocationsByTag(tagId);
            if (foundLocations != null && foundLocations.Count > 0)
            {
                lock (locker)
                {
                    foreach (var locationViewModel in LocationItems)
                    {
                        var sameLocation = foundLocations.FirstOrDefault(l => l.ID == locationViewModel.LocationId);
                        if (sameLocation != null)
                        {
                            foundLocations.Remove(sameLocation);
                        }
                    }
                    if (foundLocations.Count > 0)
                    {
                        // Shows the root button so the user can leave the beacon results.
                        ShowRootLocationsVisible = true;
                        locationPaginationInfo = new LocationPaginationInfo { TotalLocations = LocationItems.Count + foundLocations.Count, CurrentLocationsCount = LocationItems.Count + foundLocations.Count };
                        this.DisplayLocations(foundLocations, true);
                    }
                }
            }
        }

        /// <summary>
        /// Page loads by parent and by filter both stop any beacon auto-select first and hide the
        /// root button before slicing the page.
        /// </summary>
        private void DisplayLocations(int parentId, bool append)
        {
            this.StopSelectingLocationsByBeacon();
            ShowRootLocationsVisible = false;
            DisplayLocations(GetLocations(parentId, append), append);
        }

        private void DisplayLocations(string filter, bool append)
        {
            this.StopSelectingLocationsByBeacon();
            ShowRootLocationsVisible = false;
            DisplayLocations(GetLocations(filter, append), append);
        }

        /// <summary>
        /// Builds item view models for the given locations, copying the current items first when
        /// appending, and swaps the whole list in under locker. In search mode each item shows the
        /// provider's full name, and the item matching ExpandedLocationId starts with its toolbar
        /// open. Afterwards the header data is refreshed, state is saved, and a saved child screen
        /// may be reopened.
        /// </summary>
        private void DisplayLocations(IEnumerable<Location> locations, bool append)
        {
            using (new LongMethodUserFeedback(this))
            {
                List<OfflineLocationItemViewModel> list = new List<OfflineLocationItemViewModel>();
                lock (locker)
                {
                    if (append && LocationItems != null)
                    {
                        list.AddRange(LocationItems);
                    }
                }

                foreach (var location in locations)
                {
                    var viewModel = new OfflineLocationItemViewModel(location, this);
                    if (searchMode)
                    {
                        viewModel.LocationName = LocationsProvider.LocationGetFullName(location);
                    }
                    if (ExpandedLocationId != 0 && ExpandedLocationId == location.ID)
                    {
                        viewModel.ToolbarExpanded = true;
                    }
                    list.Add(viewModel);
                }

                lock (locker)
                {
                    LocationItems = list;
                }

                UpdateDisplayedInformation();
            }
            SaveInstanceState();
            RestoreChildView();
        }

        /// <summary>
        /// Back is on in plain view, except at InitialParentLocation outside search. Next is on
        /// while pagination exists and is not on its last page. The header shows the parent's
        /// compact title and statistic, read fresh from the provider, or All and the root statistic
        /// at ID 0. If the provider does not find a non-root parent, the title stays All and the
        /// statistic keeps its old value.
        /// </summary>
        public void UpdateDisplayedInformation()
        {
            ParentLocationName = "All";
            CanMoveBack = ViewMode == ListViewMode.Plain;
            CanNavigateNext = locationPaginationInfo != null && !locationPaginationInfo.IsLastPage;

            var parentLocation = CurrentParentLocation;
            if (parentLocation != null)
            {
                if (parentLocation.ID == InitialParentLocation && !searchMode)
                {
                    CanMoveBack = false;
                }
                if (parentLocation.ID != 0)
                {
                    var removeableLocation = LocationsProvider.Get(parentLocation.ID);
                    if (removeableLocation != null)
                    {
                        ParentLocationName = removeableLocation.CompactTitle;
                        HeaderStatistic = Location.GetStatistc(removeableLocation);
                    }
                }
                else
                {
                    ParentLocationName = "All";
                    HeaderStatistic = Location.GetStatistc(parentLocation);
                }
            }
        }

        /// <summary>
        /// Slices one page using the current page number and page size, capped at the total. With a
        /// page size of 20 and 50 locations, page 2 gives start 40 and finish 50, so 10 items are
        /// fetched when appending. Without append on a later page the start drops to 0, and all 50
        /// are fetched to rebuild the list. CurrentLocationsCount becomes the finish index.
        /// </summary>
        private IEnumerable<Location> GetLocations(int parentId, bool append)
        {
            int startIndex = locationPaginationInfo.CurrentPageNumber * locationPaginationInfo.PaginationSize;
            int finishIndex = startIndex + locationPaginationInfo.PaginationSize < locationPaginationInfo.TotalLocations
                ? startIndex + locationPaginationInfo.PaginationSize
                : locationPaginationInfo.TotalLocations;
            locationPaginationInfo.CurrentLocationsCount = finishIndex;
            if (locationPaginationInfo.CurrentPageNumber > 0 && !append)
            {
                startIndex = 0;
            }
            return LocationsProvider.GetItemsByPage(parentId, startIndex, finishIndex - startIndex, true, ViewMode == ListViewMode.Tree, true);
        }

        /// <summary>
        /// Same slicing as the parent overload, applied to the text search.
        /// </summary>
        private IEnumerable<Location> GetLocations(string filter, bool append)
        {
            int startIndex = locationPaginationInfo.CurrentPageNumber * locationPaginationInfo.PaginationSize;
            int finishIndex = startIndex + locationPaginationInfo.PaginationSize < locationPaginationInfo.TotalLocations
                ? startIndex + locationPaginationInfo.PaginationSize
                : locationPaginationInfo.TotalLocations;
            locationPaginationInfo.CurrentLocationsCount = finishIndex;
            if (locationPaginationInfo.CurrentPageNumber > 0 && !append)
            {
                startIndex = 0;
            }
            return LocationsProvider.GetItemsByPage(filter, startIndex, finishIndex - startIndex, true, true);
        }

        /// <summary>
        /// Starts over from page 0 with an empty count cache. Without filter text it loads the
        /// current parent's children, or returns when no provider is set. With filter text it hands
        /// off to DoSearchCommand, which runs on the pool after this progress scope has closed.
        /// </summary>
        private void Display(bool append)
        {
            using (new LongMethodUserFeedback(this))
            {
                parentLocationsCount.Clear();
                locationPaginationInfo = new LocationPaginationInfo {CurrentPageNumber = 0, CurrentLocationsCount = 0};
                if (string.IsNullOrEmpty(FilterText))
                {
                    if (LocationsProvider == null)
                    {
                        return;
                    }
                    locationPaginationInfo.TotalLocations = this.GetCount(CurrentParentLocation.ID);
                    DisplayLocations(CurrentParentLocation.ID, append);
                }
                else
                {
                    DoSearchCommand();
                }
            }
        }

        /// <summary>
        /// When the caller's handler is set, it decides. Otherwise only null is rejected, and the
        /// user is told to pick a location.
        /// </summary>
        private bool ValidateSelectedLocation(Location location)
        {
            if (ValidateSelectedLocationHandler != null)
            {
                return ValidateSelectedLocationHandler(location);
            }
            else
            {
                if (location == null)
                {
                    ReportError(Resources.PleaseSelectLocation);
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Collects, recursively, the IDs an inventory should cover. A leaf adds itself, and so
        /// does any location when assets may sit at any level. Otherwise every child from
        /// LocationsManager is visited, and a non-leaf with no children adds itself. Example: A,
        /// with a leaf child B and a childless non-leaf child C, adds B and C but not A. Every
        /// caller here clears the dictionary first.
        /// </summary>
        private void PopulateLeafLocationIDs(int locationID, bool isLeaf)
        {
            int count = 0;
            if (isLeaf || LocationConfiguration.AssetsInAnyLocationLevelAllowed)
            {
                this.leafLocationIDs[locationID] = locationID;
                return;
            }
            else
            {
                var manager = new LocationsManager();
                var tempDictionary = manager.GetItemsIdsWithIsLeafByParent(locationID, true);
                foreach (var leaf in tempDictionary)
                {
                    PopulateLeafLocationIDs(leaf.Key, leaf.Value);
                    count++;
                }
            }
            if (count == 0)
            {
                this.leafLocationIDs[locationID] = locationID;
            }
        }

        /// <summary>
        /// A barcode clears the selection first so that SelectLocationByTag can auto-pick; EPC
        /// reads keep the current selection.
        /// </summary>
        private void TagRead(bool isEpc, String tagValue)
        {
            if (!isEpc)
            {
                SelectedLocation = null;
            }
            SelectLocationByTag(isEpc, tagValue);
        }

        /// <summary>
        /// Shows every location linked to the tag as a search result from the root, and returns
        /// whether any was found. For a barcode with exactly one match, that location is selected
        /// and opened through DoOpenItemCommand; EPC reads never auto-open.
        /// </summary>
        private bool SelectLocationByTag(bool epc, String value)
        {
            var foundLocations = LocationsProvider.GetLocationsByTag(value);
            var tagValid = foundLocations.Count > 0;
            if (tagValid)
            {
                this.locationPaginationInfo.TotalLocations = foundLocations.Count;
                this.locationPaginationInfo.CurrentPageNumber = 0;
                this.locationPaginationInfo.CurrentLocationsCount = 0;
                this.searchMode = true;
                CurrentParentLocation = new Location(0);
                if (!epc && foundLocations.Count == 1)
                {
                    SelectedLocation = foundLocations.FirstOrDefault();
                }
                ShowRootLocationsVisible = false;
                DisplayLocations(foundLocations, false);
                if (!epc)
                {
                    OfflineLocationItemViewModel item = null;
                    lock (locker)
                    {
                        if (LocationItems != null && SelectedLocation != null)
                        {
                            item = LocationItems.FirstOrDefault(item1 => item1.LocationId == SelectedLocation.ID);
                        }
                    }
                    if (item != null)
                    {
                        DoOpenItemCommand(item);
                    }
                }
            }
            return tagValid;
        }

        /// <summary>
        /// Lists the locations the provider finds near the GPS position as search results and shows
        /// the root button. A single match is selected and opened unless BLE reading may still add
        /// more. With no match and no beacon reading, an error is shown, and dismissing it loads
        /// the normal list.
        /// </summary>
        private void FindLocationsNearBy(MvxGeoLocation gpsCoordinates, bool bleReadingStarted)
        {
            SelectedLocation = null;
            var foundLocations = LocationsProvider.FindLocationsNearBy(gpsCoordinates, this.geoWatcher);

            if (foundLocations != null && foundLocations.Count > 0)
            {
                locationPaginationInfo = new LocationPaginationInfo();
                this.locationPaginationInfo.TotalLocations = foundLocations.Count;
                this.locationPaginationInfo.CurrentPageNumber = 0;
                this.locationPaginationInfo.CurrentLocationsCount = foundLocations.Count;
                this.searchMode = true;
                CurrentParentLocation = new Location(0);
                if (foundLocations.Count == 1 && !bleReadingStarted)
                {
                    SelectedLocation = foundLocations.FirstOrDefault();
                }
                DisplayLocations(foundLocations, false);
                ShowRootLocationsVisible = true;

                OfflineLocationItemViewModel item = null;
                lock (locker)
                {
                    if (LocationItems != null && SelectedLocation != null)
                    {
                        item = LocationItems.FirstOrDefault(item1 => item1.LocationId == SelectedLocation.ID);
                    }
                }
                if (item != null)
                {
                    DoOpenItemCommand(item);
                }
            }
            else if (!BeaconsReadingStarted)
            {
                this.ReportError(Resources.UnableToFindLocationBasedOnGps, () =>
                {
                    this.Display(false);
                });
            }
        }

        /// <summary>
        /// Child count for a parent, cached per ID; a missing provider gives 0. The cache key is
        /// the ID alone, although the provider count depends on the view mode; Display clears the
        /// cache on each full reload.
        /// </summary>
        private int GetCount(int locationId)
        {
            if (parentLocationsCount == null)
            {
                return 0;
            }

            if (parentLocationsCount.ContainsKey(locationId))
            {
                return parentLocationsCount[locationId];
            }
            else
            {
                if (LocationsProvider == null)
                {
                    return 0;
                }

                // The provider call runs outside the lock. Because another thread may have stored
                // the same key in the meantime, the write under locker inserts the value or
                // overwrites it.
                var temoCount = LocationsProvider.GetCountByParent(locationId, ViewMode == ListViewMode.Tree);
                lock (locker)
                {
                    if (!parentLocationsCount.ContainsKey(locationId))
                    {
                        parentLocationsCount.Add(locationId, temoCount);
                    }
                    else
                    {
                        parentLocationsCount[locationId] = temoCount;
                    }
                }
                return temoCount;
            }
        }

        /// <summary>
        /// Validates the location, then on a pool thread collects its leaf IDs and counts their
        /// assets. With on-demand asset loading and more than 2000 assets, the user must confirm
        /// with OK before navigation; Cancel does nothing.
        /// </summary>
        private void StartLocationInventory(Location location, bool restoreState, bool autoStartInventory = false)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click",
                GaResources.StartInventory);

            if (ValidateSelectedLocation(location))
            {
                ThreadPool.QueueUserWorkItem(wait =>
                {
                    var selectedLocations = new List<int>();
                    int totalAssets;
                    using (new LongMethodUserFeedback(this))
                    {
                        leafLocationIDs.Clear();
                        PopulateLeafLocationIDs(location.ID, location.IsLeaf);
                        selectedLocations.AddRange(this.leafLocationIDs.Keys);
                        totalAssets = new AssetsManager().GetCount(selectedLocations);
                    }
                    if (ConfigurationManager.Instance.ApplicationConfiguration.AssetsLoadMode == AssetsLoadMode.OnDemand
                        && totalAssets > 2000)
                    {
                        this.ShowDialog(string.Format(Resources.LocationTooManyAssets, location.CompactTitle, totalAssets),
                            () => this.NavigateToOfflineInventoryViewModel(location, restoreState, autoStartInventory), 
                            Resources.Ok, null, string.Empty, () => { }, Resources.Cancel);
                        return;
                    }
                    this.NavigateToOfflineInventoryViewModel(location, restoreState, autoStartInventory);
                });
            }
        }

        /// <summary>
        /// Saves the location, parent ID and filter through InventoryHelper, then navigates. With
        /// auto inventory on, a single GPS attempt comes first, started on the main thread. Success
        /// and failure both stop the watcher and navigate, and the position itself is not passed
        /// on.
        /// </summary>
        private void NavigateToOfflineInventoryViewModel(Location location, bool restoreState, bool autoStartInventory = false)
        {
            // The first argument is true only when the load mode is Normal or exactly
            // PreloadInventory.
            InventoryHelper.Instance.SavePreloadLocations(this.LocationsLoadMode == ViewModelBag.LoadMode.Normal || this.LocationsLoadMode == ViewModelBag.LoadMode.PreloadInventory, 
                                      location, 
                                      this.CurrentParentLocation?.ID ?? 0, 
                                      this.FilterText);

            if (ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.AutoInventory)
            {
                this.StartProgress();
                var gpsSettings = new GpsSettingManager().Get();
                this.InvokeOnMainThread(() =>
                {
                    geoWatcher.Start(
                                new MvxGeoLocationOptions()
                                {
                                    EnableHighAccuracy = gpsSettings.EnableHighAccuracy,
                                    MaximumAge = (long) TimeSpan.FromSeconds(30).TotalMilliseconds,
                                    Timeout = gpsSettings.Timeout,
                                    MinAccuracy = AssetContext.Instance.AssetConfiguration.MinGpsAccuracy
                                },
                        gps =>
                        {
                            geoWatcher.Stop();
                            this.StopProgress();
                            RequestNavigateToInventoryViewModel(location, restoreState, autoStartInventory);
                        },
                        e =>
                        {
                            geoWatcher.Stop();
                            this.StopProgress();
                            RequestNavigateToInventoryViewModel(location, restoreState, autoStartInventory);
                        });
                });
            }
            else
            {
                RequestNavigateToInventoryViewModel(location, restoreState, autoStartInventory);
            }
        }

        /// <summary>
        /// Checks the location on a pool thread, rejecting null and, unless any level may hold
        /// assets, non-leaves. It then fills the leaf IDs and passes their keys, with the
        /// location's full name or its short name when the full name is null, to the association
        /// screen.
        /// </summary>
        public void RequestNavigateToParentChildAssociationViewModel(Location location)
        {
            ThreadPool.QueueUserWorkItem(wait =>
            {
                if (location == null)
                {
                    ReportError(Resources.PleaseSelectLocation);
                    return;
                }

                if (!LocationConfiguration.AssetsInAnyLocationLevelAllowed)
                {
                    if (!location.IsLeaf)
                    {
                        ReportError(Resources.PleaseSelectLeafLocation);
                        return;
                    }
                }

                using (new LongMethodUserFeedback(this))
                {
                    leafLocationIDs.Clear();
                    PopulateLeafLocationIDs(location.ID, location.IsLeaf);
                }

                var bag = new AssociationParentChildViewModel.ViewModelBag() {LocationName = location.FullName ?? location.Name};

                bag.LeafLocationIDs = this.LeafLocationIDs?.Select(t => t.Key).ToList();
                RequestNavigate<AssociationParentChildViewModel>(bag);
            });
        }

        /// <summary>
        /// Same checks and leaf collection as RequestNavigateToParentChildAssociationViewModel, but
        /// it opens the associations list screen.
        /// </summary>
        public void RequestNavigateToParentChildAssociationsViewModel(Location location)
        {
            ThreadPool.QueueUserWorkItem(wait =>
            {
                if (location == null)
                {
                    ReportError(Resources.PleaseSelectLocation);
                    return;
                }

                if (!LocationConfiguration.AssetsInAnyLocationLevelAllowed)
                {
                    if (!location.IsLeaf)
                    {
                        ReportError(Resources.PleaseSelectLeafLocation);
                        return;
                    }
                }

                using (new LongMethodUserFeedback(this))
                {
                    leafLocationIDs.Clear();
                    PopulateLeafLocationIDs(location.ID, location.IsLeaf);
                }

                var bag = new AssociationsParentChildViewModel.ViewModelBag()
                {
                    LocationName = location.FullName ?? location.Name
                };

                bag.LeafLocationIDs = this.LeafLocationIDs?.Select(t => t.Key).ToList();
                RequestNavigate<AssociationsParentChildViewModel>(bag);
            });
        }

        /// <summary>
        /// Hands over the leaf IDs from the last PopulateLeafLocationIDs run, the current filter,
        /// and this view model itself. The parent ID comes from the location, not from
        /// CurrentParentLocation.
        /// </summary>
        public void RequestNavigateToInventoryViewModel(Location location, bool restoreState, bool autoStartInventory = false)
        {
            RequestNavigate<OfflineInventoryViewModel>(new OfflineInventoryViewModel.ViewModelBag
            {
                Location = location,
                CurrentParentLocationID = location.ParentID,
                FilterText = FilterText,
                LeafLocationIDs = LeafLocationIDs,
                RestoreState = restoreState,
                AutoStartInventory = autoStartInventory,
                OfflineLocationsViewModel = this
            });
        }

        /// <summary>
        /// When only leaves may hold assets, a non-leaf gets a warning naming it, with starting the
        /// inventory passed as the warning's follow-up action. Leaves, null, and any setup allowing
        /// assets at every level go straight to StartLocationInventory, where null is rejected.
        /// </summary>
        public void CheckForNonLeafLocationAndStartInventory(Location location, bool restoreState = false, bool autoStartInventory = false)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.StartInventory);
            if (!LocationConfiguration.AssetsInAnyLocationLevelAllowed)
            {
                if (location != null && !location.IsLeaf)
                {
                    this.ReportError(Resources.NonLeafLevelLocationInventory.Replace("$LOCATION", location.CompactTitle), () =>
                    {
                        this.StartLocationInventory(location, restoreState, autoStartInventory);
                    });
                }
                else
                {
                    StartLocationInventory(location, restoreState, autoStartInventory);
                }
            }
            else
            {
                StartLocationInventory(location, restoreState, autoStartInventory);
            }
        }

        /// <summary>
        /// If quick association cannot be used, this goes straight to the GPS check and the
        /// associations screen. Otherwise the view is asked, through
        /// ShowSelectAssociationModeDialog, to show its mode picker.
        /// </summary>
        public void DoAssociationCommand(OfflineLocationItemViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.Association);

            if (item == null)
            {
                return;
            }

            if (!AssetContext.Instance.AssetConfiguration.CanUseQuickAssociationMode())
            {
                TryToGetGpsLocationAndNavigateToAssociationsViewModel(item.Location, this);

                return;
            }

            ShowSelectAssociationModeDialog?.Invoke(item);
        }

        /// <summary>
        /// Stores quick mode as the association setting before proceeding; the standard command
        /// below stores false the same way.
        /// </summary>
        public void DoQuickAssociationCommand(OfflineLocationItemViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.QuickAssociation);
            new DrabeLixSettingManager().SaveAssociationMode(true);
            TryToGetGpsLocationAndNavigateToAssociationsViewModel(item.Location, this);
        }

        public void DoStandartAssociationCommand(OfflineLocationItemViewModel item)
        { 
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.StandartAssociation);
            new DrabeLixSettingManager().SaveAssociationMode(false);
            TryToGetGpsLocationAndNavigateToAssociationsViewModel(item.Location, this);
        }

        /// <summary>
        /// Null and the root (ID 0) never count. When assets may sit at any level, every other
        /// location counts as a leaf; otherwise the location's own flag decides.
        /// </summary>
        public static bool IsLeafLocation(Location location)
        {
            if (location != null)
            {
                if (location.ID == 0)
                {
                    return false;
                }
                if (ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration.AssetsInAnyLocationLevelAllowed)
                {
                    return true;
                }
                return location.IsLeaf;
            }
            return false;
        }

        /// <summary>
        /// Reports and navigates through the given view model, not this one. The anonymous object
        /// carries the name and tag values as extra navigation parameters.
        /// </summary>
        public void DoLocationTagsCommand(Location location, OfflineLocationsViewModel viewModel)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.LocationTags);
            if (location == null)
            {
                viewModel.ReportError(Resources.PleaseSelectLocation);
                return;
            }
            viewModel.RequestNavigate<LocationTagsViewModel>(
                new LocationTagsViewModel.ViewModelBag {Location = location},
                new
                {
                    LocationName = location.Name,
                    UPC = location.Upc,
                    ePC = location.Epc,
                    VATBeaconID = location.VatBeaconID
                });
        }

        /// <summary>
        /// Saves the item's favorite flag through the provider, then mirrors it. If favorites are
        /// loaded, a new favorite is added and an unfavorited one removed. When the item is
        /// unfavorited, the matching item in the main list also gets the flag cleared. The model
        /// itself is added, so the same item object can sit in both lists.
        /// </summary>
        public void DoAddRemoveToFavorites(OfflineLocationItemViewModel model)
        {
            LocationsProvider.AddRemoveToFavorits(model.LocationId, model.IsFavorite);
            if (FavoriteLocationItems == null)
            {
                return;
            }
            var item = FavoriteLocationItems.FirstOrDefault(item1 => item1.LocationId == model.LocationId);

            if (item == null)
            {
                if (model.IsFavorite)
                {
                    FavoriteLocationItems.Add(model);
                }
            }
            else if (!model.IsFavorite)
            {
                FavoriteLocationItems.Remove(item);
            }

            if (LocationItems == null || model.IsFavorite)
            {
                return;
            }
            var toRemove = LocationItems.FirstOrDefault(item1 => item1.LocationId == model.LocationId);
            if (toRemove != null)
            {
                toRemove.IsFavorite = model.IsFavorite;
            }
        }

        /// <summary>
        /// Reports a null location through the given view model; otherwise it opens the details
        /// screen for the location.
        /// </summary>
        public void DoLocationDetailsCommand(Location location, OfflineLocationsViewModel viewModel)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.LocationDetails);
            if (location == null)
            {
                viewModel.ReportError(Resources.PleaseSelectLocation);
                return;
            }
            viewModel.RequestNavigate<OfflineLocationDetailsViewModel>(new OfflineLocationDetailsViewModel.ViewModelBag {Location = location});
        }

        /// <summary>
        /// When restoring, reopens the child screen that was open for the item whose toolbar was
        /// expanded, checking in order: details, tags, associations, inventory. SingleOrDefault
        /// expects at most one expanded item and throws if there are more. The base restore runs
        /// only when such an item exists, and none of this runs while picking locations for an
        /// asset.
        /// </summary>
        public override void RestoreChildView()
        {
            lock (locker)
            {
                if (IsSupportInstanceState && IsRestoreInstanceState && IsRestoreChildInstanceView
                    && !this.ViewModelUsingForChangingLocatiosForAsset)
                {
                    var toolbarExpanded = LocationItems.SingleOrDefault(item => item.ToolbarExpanded);
                    if (toolbarExpanded != null && toolbarExpanded.Location != null)
                    {
                        if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(OfflineLocationDetailsViewModel))))
                        {
                            RequestNavigate<OfflineLocationDetailsViewModel>(new OfflineLocationDetailsViewModel.ViewModelBag
                            {
                                Location = toolbarExpanded.Location
                            });
                        }
                        else if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(LocationTagsViewModel))))
                        {
                            RequestNavigate<LocationTagsViewModel>(new LocationTagsViewModel.ViewModelBag
                            {
                                Location = toolbarExpanded.Location,
                                RestoreState = true
                            },
                            new
                            {
                                LocationName = toolbarExpanded.Location.Name,
                                UPC = toolbarExpanded.Location.Upc,
                                ePC = toolbarExpanded.Location.Epc,
                                VATBeaconID = toolbarExpanded.Location.VatBeaconID
                            });
                        }
                        else if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(AssociationsViewModel))) ||
                                 InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(AssociationSimpleViewModel))))
                        {
                            NavigateToAssociationsViewModel(toolbarExpanded.Location, this, true);
                        }
                        else if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(OfflineInventoryViewModel))))
                        {
                            CheckForNonLeafLocationAndStartInventory(toolbarExpanded.Location, true);
                        }
                        base.RestoreChildView();
                    }
                }
            }
        }

        /// <summary>
        /// Stores only the expanded ID and calls the base save, without rewriting the other keys.
        /// </summary>
        public void UpdateExpandedLocation(int expandedLocationId)
        {
            if (IsSupportInstanceState)
            {
                InstanceState.Add(InstantKeys.ExpandedLocationId, expandedLocationId);
                base.SaveInstanceState();
            }
        }

        /// <summary>
        /// Saves the load mode as an int, the filter text, and the parent, selected and expanded
        /// IDs. A null parent, a null selection or no expanded item adds no entry.
        /// </summary>
        public override void SaveInstanceState()
        {
            if (IsSupportInstanceState)
            {
                InstanceState.Add(InstantKeys.LocationsLoadMode, (int)this.LocationsLoadMode);
                InstanceState.Add(InstantKeys.FilterText, FilterText);
                if (CurrentParentLocation != null)
                {
                    InstanceState.Add(InstantKeys.CurrentParentLocationID, CurrentParentLocation.ID);
                }
                if (SelectedLocation != null)
                {
                    InstanceState.Add(InstantKeys.SelectedLocationID, SelectedLocation.ID);
                }
                if (LocationItems != null)
                {
                    var expandedToolbarItem = LocationItems.SingleOrDefault(item => item.ToolbarExpanded);
                    if (expandedToolbarItem != null)
                    {
                        InstanceState.Add(InstantKeys.ExpandedLocationId, expandedToolbarItem.LocationId);
                    }
                }
                base.SaveInstanceState();
            }
        }

        /// <summary>
        /// The parent and the selection are restored only if the provider still finds their IDs.
        /// The load mode comes back from its int, and empty filter text also ends search mode
        /// through the FilterText setter.
        /// </summary>
        public override void RestoreInstanceState()
        {
            if (InstanceState.ContainsKey(InstantKeys.CurrentParentLocationID))
            {
                int currentParentLocationID = InstanceState.GetInt(InstantKeys.CurrentParentLocationID);
                var parentLocation = LocationsProvider.Get(currentParentLocationID);
                if (parentLocation != null)
                {
                    CurrentParentLocation = parentLocation;
                }
            }
            if (InstanceState.ContainsKey(InstantKeys.SelectedLocationID))
            {
                int selectedLocationID = InstanceState.GetInt(InstantKeys.SelectedLocationID);
                var selectedLocation = LocationsProvider.Get(selectedLocationID);
                if (selectedLocation != null)
                {
                    SelectedLocation = selectedLocation;
                }
            }
            if (InstanceState.ContainsKey(InstantKeys.ExpandedLocationId))
            {
                ExpandedLocationId = InstanceState.GetInt(InstantKeys.ExpandedLocationId);
            }
            if (InstanceState.ContainsKey(InstantKeys.LocationsLoadMode))
            {
                LocationsLoadMode = (ViewModelBag.LoadMode) InstanceState.GetInt(InstantKeys.LocationsLoadMode);
            }
            if (InstanceState.ContainsKey(InstantKeys.FilterText))
            {
                FilterText = InstanceState.GetString(InstantKeys.FilterText);
            }
        }

        /// <summary>
        /// With GPS enabled, starts the watcher on the main thread and continues in
        /// GeoLocationFound or FindGeoLocationError; a failure to start is only logged. Without GPS
        /// it navigates at once, without restoring state.
        /// </summary>
        private void TryToGetGpsLocationAndNavigateToAssociationsViewModel(Location location, OfflineLocationsViewModel viewModel)
        {
            if (AssetContext.Instance.AssetConfiguration.GpsConfigurationEnabled)
            {
                viewModel.StartProgress();
                var gpsSettings = new GpsSettingManager().Get();
                viewModel.InvokeOnMainThread(() =>
                {
                    try
                    {
                        viewModel.geoWatcher.Start(
                            new MvxGeoLocationOptions()
                            {
                                EnableHighAccuracy = gpsSettings.EnableHighAccuracy,
                                MaximumAge = gpsSettings.MaximumAge,
                                Timeout = gpsSettings.Timeout,
                                MinAccuracy = AssetContext.Instance.AssetConfiguration.MinGpsAccuracy
                            },
                            geoLocation => GeoLocationFound(geoLocation, location, viewModel),
                            error => FindGeoLocationError(error, location, viewModel));
                    }
                    catch (Exception error)
                    {
                        Log.Error("Unable to get GPS location." + ": " + error.Message, error);
                    }
                });
            }
            else
            {
                NavigateToAssociationsViewModel(location, viewModel, false);
            }
        }

        /// <summary>
        /// Stops the watcher and progress, then asks whether to continue without a geo location.
        /// The action paired with No does nothing; Yes navigates.
        /// </summary>
        private void FindGeoLocationError(MvxLocationError error, Location location, OfflineLocationsViewModel viewModel)
        {
            viewModel.geoWatcher.Stop();
            viewModel.StopProgress();
            viewModel.ShowDialog("Unable to get current geo-location. Assets will be inventoried without Geo Location capturing. Do you want to continue?",
                                 () => { },
                                 Resources.No,
                                 () => NavigateToAssociationsViewModel(location, viewModel, false),
                                 Resources.Yes);
        }

        /// <summary>
        /// Checks the position's accuracy against MinGpsAccuracy, where 0 turns the check off. With
        /// a minimum of 10, a reported accuracy of 25 meters asks whether to go on without geo
        /// capture, while 8 meters navigates at once. A null position asks the same question.
        /// </summary>
        private void GeoLocationFound(MvxGeoLocation geoLocation, Location location, OfflineLocationsViewModel viewModel)
        {
            viewModel.geoWatcher.Stop();
            viewModel.StopProgress();
            if (geoLocation != null)
            {
                int minGpsAccuracy = AssetContext.Instance.AssetConfiguration.MinGpsAccuracy;
                if (minGpsAccuracy > 0 && geoLocation.Coordinates.Accuracy > minGpsAccuracy)
                {
                    var message = string.Format("Gps accuracy should be less or equal than default accuracy. Default accuracy is {0}, current accuracy is {1} meters. Do you want to inventory assets without Geo Location capturing?",
                        minGpsAccuracy, geoLocation.Coordinates.Accuracy);
                    viewModel.ShowDialog(message,
                                         () => { },
                                         Resources.No,
                                         () => NavigateToAssociationsViewModel(location, viewModel, false),
                                         Resources.Yes);
                    return;
                }
                NavigateToAssociationsViewModel(location, viewModel, false);
            }
            else
            {
                viewModel.ShowDialog("Couldn't get current Geo location. Do you want to inventory assets without Geo Location capturing?",
                                     () => { },
                                     Resources.No,
                                     () => NavigateToAssociationsViewModel(location, viewModel, false),
                                     Resources.Yes);
            }
        }

        /// <summary>
        /// Chooses online or offline association and picks the screen. Online is used when the
        /// configuration allows it and a connection is available. Without that setting, a location
        /// missing from the local store still goes online when connected, and is reported missing
        /// when offline. In fast mode, without dual tagging and with quick mode usable, the simple
        /// screen gets string parameters; otherwise the full associations screen gets a bag with
        /// the leaf IDs.
        /// </summary>
        private void NavigateToAssociationsViewModel(Location location, OfflineLocationsViewModel viewModel, bool restoreState)
        {
            var locationId = location.ID;
            bool hasOnlineSupport = ConfigurationManager.Instance.ApplicationConfiguration.AllowOnlineModeForAssociation;
            var available = SyncConnectionProbe.Instance.Available;
            var onlineProvider = hasOnlineSupport && available;
            var setting = new DrabeLixSettingManager().Get();
            if (!hasOnlineSupport)
            {
                var locationManager = new LocationsManager();
                var existedLocation = locationManager.Get(locationId);
                if (available && existedLocation == null)
                {
                    onlineProvider = true;
                }
                else if (!available && existedLocation == null)
                {
                    viewModel.ReportError(Resources.LocationNotExists);
                }
            }
            if (setting.FastAssociationsMode.HasValue && setting.FastAssociationsMode.Value)
            {
                if (AssetContext.Instance.AssetConfiguration?.DualTaggingSupport == false
                    && AssetContext.Instance.AssetConfiguration.CanUseQuickAssociationMode())
                {
                    if (!AssetContext.Instance.AssetConfiguration.CanUseQuickAssociationMode())
                    {
                        viewModel.ReportError(Resources.AssociationInQuickModeUnabvaliable);
                    }
                    else
                    {
                        // The simple screen receives its values as strings in an anonymous object
                        // rather than in a bag.
                        var parameters = new
                        {
                            onlineProvider = onlineProvider.ToString(),
                            locationName = location.CompactTitle,
                            locationId = locationId.ToString(),
                        };
                        viewModel.IgnoteMultiUserTouches(() =>
                        {
                            viewModel.RequestNavigate<AssociationSimpleViewModel>(parameters);
                        });
                    }
                }
                else
                {
                    viewModel.IgnoteMultiUserTouches(() =>
                    {
                        viewModel.RequestNavigate<AssociationsViewModel>(
                            new AssociationsViewModel.ViewModelBag()
                            {
                                RestoreState = restoreState,
                                OnlineProvider = onlineProvider,
                                LocationName = location?.CompactTitle ?? string.Empty,
                                LocationId = locationId,
                                LeafLocationIDs = this.LeafLocationIDs
                            });
                    });
                }
            }
            else
            {
                viewModel.IgnoteMultiUserTouches(() =>
                {
                    viewModel.RequestNavigate<AssociationsViewModel>(
                        new AssociationsViewModel.ViewModelBag()
                        {
                            RestoreState = restoreState,
                            OnlineProvider = onlineProvider,
                            LocationName = location?.CompactTitle ?? string.Empty,
                            LocationId = locationId,
                            LeafLocationIDs = this.LeafLocationIDs
                        });
                });
            }
            // Tells the user when online association is allowed but no connection is available.
            if (hasOnlineSupport && !available)
            {
                viewModel.ReportInfo(Resources.NoNetworkOfflineModeWillBeUsed);
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the base class's main-thread dispatch.
        /// </summary>
        void ISerchableViewModel.InvokeOnMainThread(Action action)
        {
            base.InvokeOnMainThread(action);
        }
    }
}
