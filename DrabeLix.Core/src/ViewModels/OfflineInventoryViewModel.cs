using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using CytaNo.Components.TagReader;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Dashboards;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Providers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Dashboards;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels.Enums;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities.Dashboards.Charts;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Dashboards.Components;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.Camera;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Client;
using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;
using AttachmentProvider = DrabeLix.Core.Providers.Attachment.AttachmentProvider;

namespace DrabeLix.Core.ViewModels
{
	/// <summary>
	/// Offline Inventory view model.
	/// </summary>
	public class OfflineInventoryViewModel : BaseBagViewModel<OfflineInventoryViewModel.ViewModelBag>, IInventoryData, IRefreshableViewModel, IDashboardDataService, ISerchableViewModel
	{
		/// <summary>
		/// Navigation payload. The constructor reads Location, FilterText, CurrentParentLocationID,
		/// OfflineLocationsViewModel, LeafLocationIDs and RestoreState from it. AutoStartInventory
		/// is read later in Initialize, and Location.ID is read in DoGetSearchPredictionsCommand,
		/// so those two stay tied to the location that was first opened even after
		/// InventoryNextLocation moves on.
		/// </summary>
		public class ViewModelBag : IViewModelBag 
		{
			/// <summary>
			/// The locations screen this view was opened from. InventoryNextLocation calls
			/// UpdateExpandedLocation on it with the next location's ID, so both screens point at
			/// the same location after advancing.
			/// </summary>
			public OfflineLocationsViewModel OfflineLocationsViewModel
			{
				get; set;
			}

			/// <summary>
			/// Parent location ID of the locations list. It is passed to GetNextLocation and
			/// SavePreloadLocations, so the next location is looked up under the same parent the
			/// list used.
			/// </summary>
			public int CurrentParentLocationID
			{
				get; set;
			}

			/// <summary>
			/// Filter text of the locations list, not of this screen's assets. Like the parent ID,
			/// it is passed to GetNextLocation and SavePreloadLocations.
			/// </summary>
			public string FilterText
			{
				get; set;
			}

			/// <summary>
			/// Location to inventory. The constructor clones it into selectedLocation and derives
			/// the inventory level from its IsLeaf flag.
			/// </summary>
			public Location Location
			{
				get; set;
			}

			/// <summary>
			/// Keys are the location IDs whose assets count as being in place. The constructor
			/// copies the entries into a new dictionary, so later Clear calls and additions do not
			/// touch the caller's map; a null value gives an empty map.
			/// </summary>
			public Dictionary<int, int> LeafLocationIDs
			{
				get; set;
			}

            /// <summary>
            /// Copied into IsRestoreInstanceState in the constructor. When true, the constructor
            /// skips Initialize, and RestoreInstanceState runs it later with the saved page number
            /// and criterion.
            /// </summary>
            public bool RestoreState
            {
                get; set;
            }

            /// <summary>
            /// Auto start inventory.
            /// </summary>
            public bool AutoStartInventory 
            {
                // When true, Initialize hides the panel and starts beacon reading two seconds
                // after loading has finished.
                get; set;
            }
        }

        /// <summary>
        /// Keys for saved instance state. SaveInstanceState and RestoreInstanceState use string
        /// literals with the same text, so a renamed key must be changed in the constant and in
        /// both methods.
        /// </summary>
        public class InstantKeys 
        {
            public const string SelectedAssetID = "SelectedAssetID";
            public const string FilterText = "FilterText";
            public const string InventoryMode = "InventoryMode";
            public const string Criteria = "Criteria";
            public const string CurrentPageNumber = "CurrentPageNumber";
            public const string EditAsset = "EditAsset";
            public const string AddAsset = "AddAsset";
            public const string FindAsset = "FindAsset";
            public const string DetailsAsset = "DetailsAsset";
        }

        #region Constants And Fields

        private static readonly ILog Log = LogManager.GetLogger(typeof(OfflineInventoryViewModel));
        /// <summary>
        /// Static, so one lock object is shared by every instance of this view model. It guards the
        /// collections and counters that pool-thread work touches: changedAssets, changedAssetIDs,
        /// readAssets, readedTags, unsyncedTags, assetsCache and the provider reference.
        /// </summary>
        private static readonly object locker = new object();

        public const string ListViewAssetsPropertyName = "ListViewAssets";
		public const string SelectedItemProperyName = "SelectedItem";
		public const string CanViewProperyName = "CanView";

		private readonly IMvxGeoLocationWatcher geoWatcher;
        /// <summary>
        /// Resolves a physical location from the current GPS position. Initialize fills its cache
        /// only when AutoInventory is true, and TagRead and UpdateGpsLocationForReadAssetOrTag
        /// query it during beacon auto-inventory.
        /// </summary>
        private readonly GeometryPhysicalLocationProvider geometryPhysicalLocationProvider;
		private readonly AssetsManager assetsManager;
        private readonly LocationsManager locationManager;
        private readonly InventoryModeManager inventoryModeManager;
        private readonly LocationTagsManager locationTagsManager;
		private readonly TagsFoundManager tagsFoundManager;
        private readonly DashboardSettingManager settingManager;
        private readonly UpcEpcAssociationsManager associationsManager;
		/// <summary>
		/// Location IDs being inventoried; each value equals its key. PopulateLeafLocationIDs fills
		/// it and InventoryNextLocation rebuilds it. TagRead uses it to decide whether an asset is
		/// in place, and DoAssetsMovingApproved uses it to decide which moves to approve.
		/// </summary>
		private readonly Dictionary<int, int> leafLocationIDs;
		/// <summary>
		/// Locations seen during the session, keyed by ID. ReInventoryTags looks up saved read
		/// locations here and UpdateAssetStatus receives it.
		/// </summary>
		private readonly LocationsCache locationsCache;
		/// <summary>
		/// Tag IDs already handled since the last UpdateDisplayedInformation. TagRead drops a
		/// repeated ID unless readTag is true, and the set is cleared on every list refresh, so a
		/// tag read again after a refresh is processed again.
		/// </summary>
		private readonly HashSet<string> readedTags;
        /// <summary>
        /// Assets whose status was Moved when ProcessChangedAsset ran, keyed by asset ID. When it
        /// is not empty, CommitChanges opens the move screen instead of committing.
        /// </summary>
        private readonly Dictionary<int, Asset> assetsToMove;
        /// <summary>
        /// Asset IDs already counted into assetCount.Read or Expected, so repeated reads of the
        /// same asset do not count twice.
        /// </summary>
        private readonly HashSet<int> readAssets;
        /// <summary>
        /// Asset ID mapped to the item status recorded when AddChangedAsset last ran for it.
        /// Membership decides whether ProcessChangedAsset writes the asset, whether CanRemove
        /// allows removal and how DoRemoveItemCommand reverses the counters.
        /// </summary>
        private readonly Dictionary<int, AssetStatus> changedAssetIDs;
		/// <summary>
		/// Items waiting for ProcessChangedAssets. AddChangedAsset removes any existing entry for
		/// the same asset ID before adding, so each asset has at most one entry.
		/// </summary>
		private readonly HashSet<OfflineInventoryItemViewModel> changedAssets;
		/// <summary>
		/// Items for the current page range, rebuilt by PopulateViewAssets and filtered into
		/// ListViewAssets by DisplayAssets.
		/// </summary>
		private readonly HashSet<OfflineInventoryItemViewModel> viewAssets;
		/// <summary>
		/// Session counters. Their change event is wired to UpdateFormName in the constructor and
		/// unwired in CallCloseAction.
		/// </summary>
		private readonly AssetsCount assetCount;
        private readonly InventoryPaginationInfo paginationInfo;
        /// <summary>
        /// Read once from InventoryModeManager in the constructor. Only InventoryMode.InventoryScan
        /// lets TagRead store unmatched tags.
        /// </summary>
        private readonly InventoryMode inventoryMode;
        private readonly string locationViewModelFilterText;
        private readonly int locationViewModelParentLocationId;
        private readonly OfflineLocationsViewModel offlineLocationsViewModel;
        /// <summary>
        /// Low-battery warning text accumulated across reads. Each alert shows both builders, and
        /// ClearAlertMessages empties them when tag reading starts or when an alert is dismissed.
        /// </summary>
        private readonly StringBuilder beaconsWithLowBatteryWarningList;
        private readonly StringBuilder locationsWithIncompleteInventoryWarningList;
        /// <summary>
        /// Watches for locations left incomplete during auto-inventory. Initialize wires its
        /// callbacks, tag reading starts and suspends it, and CallCloseAction releases its
        /// resources.
        /// </summary>
        private readonly InventoryMonitorForNoneTagReads incompleteInventoryMonitor;
        /// <summary>
        /// Progress display used by StartCancelableProgress and StopProgress in place of the base
        /// spinner.
        /// </summary>
        private readonly InventoryProcessDisplayerProvider inventoryProcessDisplayer;
        /// <summary>
        /// Locations detected by auto-inventory during this session. It is passed to the provider
        /// as inventoriedLocationIds and cleared at the start of every Initialize.
        /// </summary>
        private readonly List<int> foundLocationIDs;

		/// <summary>
		/// Created in Initialize on a pool thread under locker, so it is null until that work has
		/// run; every list, count and tag operation depends on it.
		/// </summary>
		private IInventoryAssetProvider assetProvider;
		private Location selectedLocation;
		private InventoryLevel inventoryLevel;
		/// <summary>
		/// DateTime.MinValue marks a value that has not been loaded or chosen yet.
		/// InventoryStartDate loads the first one lazily, and the other two are set by the
		/// status-check and expected-assets commands.
		/// </summary>
		private DateTime inventoryStartDate = DateTime.MinValue;
        private DateTime startAssetStatusCheckDate = DateTime.MinValue;
        private DateTime startInventoryExpectedAssetsDate = DateTime.MinValue;
        /// <summary>
        /// Asset lookup cache for GetAssetByTag. FillAssetsCache loads it up to the configured
        /// size, and assets fetched from the database on a cache miss are added to it.
        /// </summary>
        private HashSet<Asset> assetsCache = new HashSet<Asset>();
        /// <summary>
        /// Location IDs handed to the provider as locationIDsForFind. When assets are allowed at
        /// any level it holds the selected location and its children; otherwise it holds the leaf
        /// keys.
        /// </summary>
        private List<int> childLocationForForFind;
        private DynamicLocationConfiguration locationConfiguration;
		/// <summary>
		/// Backing list of the bound collection; replaced, never edited in place, through the
		/// ListViewAssets setter.
		/// </summary>
		private List<OfflineInventoryItemViewModel> listViewAssets;
        private int tempAssetCountRead;
        /// <summary>
        /// Set by every TagRead that gets past the early exits. OnTagsReadCompleted refreshes the
        /// list only when it is set, then clears it.
        /// </summary>
        private bool isTagRead;
        private bool canNavigateNext;
		private string assetsCount;
		private string locationName;
        private string headerAssetName;
        private string filterText;
        private bool canSelectView;
        private bool canSortBy;
        private SortAssetsType sortBy;
        private InventoryPaginationInfo.Criteria currentCriteria;
        private InventoryPaginationInfo.InventoryMode currentInventoryMode;
        private BarcodeScannerUtil barcodeScanner;
		private OfflineInventoryItemViewModel selectedItem;
        /// <summary>
        /// Number of OnTagsRead calls in progress and number of queued post-read refreshes.
        /// StartTagReading starts a new read only while both are zero.
        /// </summary>
        private int tagReadOperationCounter = 0;
        private int tagReadCompeletdOperationCounter = 0;
        /// <summary>
        /// Unmatched tags shown at the top of the list. They are loaded only when
        /// UseOnlineModeToHandleInventoryExceptions is on; otherwise the field stays null or keeps
        /// its last value.
        /// </summary>
        private HashSet<TagFound> unsyncedTags;
        /// <summary>
        /// Asset built by DoAddNewAssetCommand. Refresh consumes it and sets it back to null when
        /// it is called without an item.
        /// </summary>
        private Asset newAsset;
        /// <summary>
        /// Set by every TagRead that gets past the early exits and cleared after a commit. DoClose
        /// shows the save/reset/cancel prompt while it is set.
        /// </summary>
        private bool hasUnsavedData;
        /// <summary>
        /// Ensures base.DoClose runs only once, even if CallCloseAction is reached twice.
        /// </summary>
        private bool viewWasClosed;
        /// <summary>
        /// Asset ID restored from saved state. The ListViewAssets setter reselects the item with
        /// this ID each time the list is replaced.
        /// </summary>
        private int selectedAssetId;
        /// <summary>
        /// Records which child screen was opened last. The values are saved in instance state so
        /// RestoreChildView can reopen the same screen.
        /// </summary>
        private bool editAsset;
        private bool addAsset;
        private bool findAsset;
        private bool detailsAsset;
        /// <summary>
        /// Null until DispalyWarningForSensor1 is first read; the helper's answer is then cached
        /// for the life of the view model.
        /// </summary>
        private bool? dispalyWarningForSensor1;
        /// <summary>
        /// Computed once in the constructor, and only when diagram view is supported;
        /// InventoryNextLocation does not recompute it.
        /// </summary>
        private bool hasDiagramView;

		#endregion

        #region Properties 

        /// <summary>
        /// Set by the view. HandleChartBuildAction calls it once per dashboard component with the
        /// component's settings, its info and a loader that takes a refresh flag.
        /// </summary>
        public Action<DashboardComponentSettings, DefaultDashboardInfo, Func<bool, DefaultChartInfo>> ChartBuildAction
        {
            get; set;
        }

        /// <summary>
        /// Raised by UpdateChartsDataSource.
        /// </summary>
        public event EventHandler UpdateChartDataSource;

        public InventoryMonitorForNoneTagReads IncompleteInventoryMonitor
        {
            get
            {
                return incompleteInventoryMonitor;
            }
        }

        /// <summary>
        /// Raised by UpdateFormName with a null sender and null arguments each time the asset
        /// counters change.
        /// </summary>
        public event EventHandler InventoryStatisticChanged;

		#region Model

        public AssetsCount AssetsCountStatistic
        {
            get
            {
                return assetCount;
            }
        }

        /// <summary>
        /// Set once in the constructor from configuration, and false when configuration is missing.
        /// When true, TryGetAssetFromCache also searches each asset's AssetTags.
        /// </summary>
        public bool MultipleAssetTagsSupport 
        {
            get;
        }

        public bool DispalyWarningForSensor1
        {
            get
            {
                // The helper is called only on first access; its answer is reused afterwards.
                dispalyWarningForSensor1 = dispalyWarningForSensor1
                    ?? BeaconSensorsHelper.DispalyWarningForSensor1();
                return dispalyWarningForSensor1.Value;
            }
        }

        public bool DisplayAlertIfInventoryIsIncomplete 
        {
            get
            {
                return AssetContext.Instance.AssetConfiguration.DisplayAlertIfInventoryIsIncomplete;
            }
        }

        /// <summary>
        /// Barcode scanner.
        /// </summary>
        public BarcodeScannerUtil BarcodeScanner
        {
            get
            {
                // Created on first use with the current View, so View must be available before the
                // scanner is first needed.
                return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View));
            }
        }
            
        #endregion

        #region View Model

        /// <summary>
        /// Gets or sets the list view assets.
        /// </summary>
        /// <value>
        /// The list view assets.
        /// </value>
        public List<OfflineInventoryItemViewModel> ListViewAssets 
        {
			get
			{ 
                return listViewAssets;
			}

			// Assigning a new list clears the selection, then reselects any item whose asset ID
			// equals selectedAssetId, the ID restored from saved state. Only assignment raises the
			// change notification; editing the list in place notifies nothing, which is why
			// DoRemoveItemCommand assigns a copy.
			set 
            {
                listViewAssets = value;
				SelectedItem = null;

                foreach (var item in listViewAssets) 
                {
                    if (item.Asset != null && item.Asset.ID == selectedAssetId) 
                    {
                        DoSelectItemCommand(item);
                    }
                }

                RaisePropertyChanged (() => ListViewAssets);
			}
		}

		public OfflineInventoryItemViewModel SelectedItem
		{
			get 
            { 
                return selectedItem; 
            }

			// Raises change notifications for every Can* property that depends on the selection,
			// so bound buttons and drawer items re-evaluate; a new selection-dependent property
			// must be added to this list.
			set 
            {
                selectedItem = value;
                RaisePropertyChanged(() => CanEdit);
                RaisePropertyChanged(() => CanEditOperationalStatus);
                RaisePropertyChanged(() => CanRemove);
                RaisePropertyChanged(() => CanView);
                RaisePropertyChanged(() => CanFind);
                RaisePropertyChanged(() => CanViewAttachments);
                RaisePropertyChanged(() => CanTakePicture);

                RaisePropertyChanged(() => SelectedItem);
            }
		}

        public bool CanNavigateNext 
        { 
            get
            {
                return canNavigateNext;
            }

            set 
            {
                canNavigateNext = value;
                RaisePropertyChanged(() => CanNavigateNext);
            }
        }

        public bool IsAssetCreationSupported
        {
            get
            {
                var capabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
				// A null capability list counts as supported. Otherwise creation is allowed when
				// any capability string contains the asset-creation capability name.
				return capabilities?.Any (c => c.Contains ("DrabeLix.CreateAssets")) ?? true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can remove].
        /// </summary>
        /// <value>
        /// <c>true</c> if [can remove]; otherwise, <c>false</c>.
        /// </value>
        public bool CanRemove
        {
            get
            {
                // Read under locker because changedAssetIDs is modified by pool threads. Removal
                // needs a tag item, or an asset that is new or was changed in this session, and in
                // addition a status of Unexpected or Moved, a tag item or a new asset. For
                // example, an expected asset read in place is in changedAssetIDs but is neither
                // new nor Unexpected nor Moved, so it cannot be removed.
                lock (locker) 
                {
                    return (SelectedItem != null) && (SelectedItem.IsTag || ((SelectedItem.Asset != null) && (SelectedItem.Asset.IsNew || changedAssetIDs.ContainsKey(SelectedItem.Asset.ID)))) 
                        && ((SelectedItem.AssetStatus == AssetStatus.Unexpected) || (SelectedItem.AssetStatus == AssetStatus.Moved) || SelectedItem.IsTag || ((SelectedItem.Asset != null) && SelectedItem.Asset.IsNew));
                }
            }
        }

        public bool CanEdit
        {
            get
            {
                // A missing location or a null ReadOnly flag counts as editable; only ReadOnly set
                // to true disables editing.
                return SelectedItem != null && !SelectedItem.IsTag && 
                    (SelectedLocation?.ReadOnly?.Not() ?? true);
            }
        }

        public bool CanTakePicture 
        {
            get 
            {
                // Tag items never allow pictures; for assets, AttachmentProvider decides.
                return SelectedItem != null && !SelectedItem.IsTag 
                    && AttachmentProvider.CanTakePicture(SelectedItem.Asset);
            }
        }

        public bool CanViewAttachments 
        {
            get 
            {
                // Requires everything CanTakePicture requires, plus a server capability for
                // viewing attachments.
                return CanTakePicture && AppServiceInfo.Instance.AssetCenterClient.Capabilities != null
                    && AppServiceInfo.Instance.AssetCenterClient.Capabilities.Any(c => c.Contains("DrabeLix.AttachmentsView.v1.0"));
            }
        }

        public bool CanView
        {
            get
            {
                return SelectedItem != null && !SelectedItem.IsTag;
            }
        }

        public bool CanFind
        {
            get
            {
                return SelectedItem != null;
            }
        }

        public bool CanEditOperationalStatus
        {
            get 
            {
                return SelectedItem != null && !SelectedItem.IsTag && AppServiceInfo.Instance.User.CanEditOperationalStatus;
            }
        }

        /// <summary>
        /// Gets a value indicating whether user can inventory all assets.
        /// </summary>
        /// <value>
        /// <c>true</c> if [can inventory all assets]; otherwise, <c>false</c>.
        /// </value>
        public bool CanInventoryAllAssets
        {
            // A null permission counts as false; the next two properties do the same.
            get { return AppServiceInfo.Instance.User.CanInventoryAllAssets ?? false; }
        }

        /// <summary>
        /// Gets a value indicating whether user can inventory unread assets.
        /// </summary>
        /// <value>
        /// <c>true</c> if [can navigate unread assets]; otherwise, <c>false</c>.
        /// </value>
        public bool CanInventoryUnreadAssets
        {
            get { return AppServiceInfo.Instance.User.CanInventoryUnreadAssets ?? false; }
        }

        /// <summary>
        /// Gets a value indicating whether user can inventory expected assets only.
        /// </summary>
        /// <value>
        /// <c>true</c> if [can view expected assets only]; otherwise, <c>false</c>.
        /// </value>
        public bool CanInventoryExpectedAssetsOnly
        {
            get { return AppServiceInfo.Instance.User.CanInventoryExpectedAssetsOnly ?? false; }
        }

        /// <summary>
        /// Gets a value indicating whether use online mode to handle inventory exceptions.
        /// </summary>
        /// <value>
        /// <c>true</c> if [use online mode to handle inventory exceptions]; otherwise, <c>false</c>.
        /// </value>
        public bool UseOnlineModeToHandleInventoryExceptions
        {
            get 
            { 
                // False when any link of the configuration chain is null or when the setting is
                // null.
                var tmp = ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.UseOnlineModeToHandleInventoryExceptions; 
                return tmp != null && tmp.Value; 
            }
        }

        /// <summary>
        /// Gets a value indicating whether user can select inventory mode on View.
        /// </summary>
        /// <value>
        /// <c>true</c> if [can select view]; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectView 
        {
            get
            {
                return canSelectView;
            }

            set 
            {
                canSelectView = value;
                RaisePropertyChanged(() => CanSelectView);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can sort by] option.
        /// </summary>
        /// <value>
        /// <c>true</c> if [can sort by]; otherwise, <c>false</c>.
        /// </value>
        public bool CanSortBy
        { 
            get
            {
                return canSortBy;
            }

            set
            {
                canSortBy = value;
                RaisePropertyChanged(() => CanSortBy);
            }
        }

        /// <summary>
        /// Gets the sort by.
        /// </summary>
        /// <value>
        /// The sort by.
        /// </value>
        public SortAssetsType SortBy
        {
            get 
            { 
                return sortBy; 
            }

            set 
            {
                sortBy = value;
                RaisePropertyChanged(() => SortBy);
            }
        }

        /// <summary>
        /// Gets or sets current criteria.
        /// </summary>
        public InventoryPaginationInfo.Criteria CurrentCriteria
        {
            get
            {
                return currentCriteria;
            }

            set
            {
                currentCriteria = value;
                RaisePropertyChanged(() => CurrentCriteria);
            }
        }

        /// <summary>
        /// Gets or sets current inventory mode.
        /// </summary>
        public InventoryPaginationInfo.InventoryMode CurrentInventoryMode 
        {
            get
            {
                return currentInventoryMode;
            }

            set
            {
                currentInventoryMode = value;
                RaisePropertyChanged(() => CurrentInventoryMode);
            }
        }

        /// <summary>
        /// Gets or sets Filter text.
        /// </summary>
        public string FilterText 
        {
            get
            {
                return filterText;
            }

            set 
            {
                filterText = value;
                RaisePropertyChanged(() => FilterText);
            }
        }

		/// <summary>
		/// Name of the form.
		/// </summary>
		public string HeaderAssetName 
        {
			get 
            {
				return headerAssetName;
			}

			set 
            {
                headerAssetName = value;
				RaisePropertyChanged (() => HeaderAssetName);
			}
		}

        /// <summary>
        /// Count of assets.
        /// </summary>
        public string AssetsCount 
        {
			get 
            { 
                return assetsCount; 
            }

			set 
            {
                assetsCount = value;
				RaisePropertyChanged (() => AssetsCount);
			}
		}

        /// <summary>
        /// Name of location.
        /// </summary>
        public string LocationName 
        {
            get 
            {
				return locationName;
			}

			set 
            {
                locationName = value;
				RaisePropertyChanged (() => LocationName);
			}
		}

        /// <summary>
        /// Gets selected location.
        /// </summary>
        public Location SelectedLocation 
        {
            get 
            {
				return selectedLocation;
			}
		}

        /// <summary>
        /// Gets inventory start date.
        /// </summary>
        public DateTime InventoryStartDate
        {
            get
            {
                // Loaded once from InventoryTimeManager and cached. MinValue is the "not loaded"
                // marker, so a start date of MinValue is queried again on every access.
                if (inventoryStartDate == DateTime.MinValue)
                {
                    var inventoryTimeManager = new InventoryTimeManager();
                    inventoryStartDate = inventoryTimeManager.GetStartDate();
                }

                return inventoryStartDate;
            }
        }

        /// <summary>
        /// Gets current inventory start date.
        /// </summary>
        public DateTime CurrentInventoryStartDate
        {
            get
            {
                // Picks the date for the active mode. Status check and expected-assets use the
                // dates their commands stored, and every other mode uses InventoryStartDate.
                // TagRead passes the result to StartInventory on the first read of a session.
                if (paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.AssetStatusCheck)
                {
                    return startAssetStatusCheckDate;
                }
                else if (paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.ExpectedAssets)
                {
                    return startInventoryExpectedAssetsDate;
                }
                else
                {
                    return InventoryStartDate;
                }
            }
        }

        /// <summary>
        /// Gets inventory level.
        /// </summary>
        public InventoryLevel InventoryLevel 
        {
            get 
            { 
                return inventoryLevel; 
            }
        }

        public InventoryMode InventoryMode 
        {
            get 
            {
                return inventoryMode;
            }
        }

        public Dictionary<int, int> LeafLocationIDs 
        {
            get 
            {
                return leafLocationIDs;
            }
        }

		public List<Asset> AssetsToMove 
        { 
            get; set; 
        }

        public bool IsAssetStatusCheck
        {
            get
            {
                return paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.AssetStatusCheck;
            }
        }

        public bool InventoryExpectedAssets
        {
            get
            {
                return paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.ExpectedAssets;
            }
        }

        public bool IsLeafLocation
        {
            get
            {
                // Also true when assets are allowed at any location level. PopulateViewAssets then
                // moves each listed asset to the selected location, and TagRead stores unmatched
                // tags against the selected location.
                return inventoryLevel == InventoryLevel.Leaf || AssetsInAnyLocationLevelAllowed;
            }
        }

        /// <summary>
        /// Gets a value indicating whether auto inventory is allowed.
        /// </summary>
        /// <value>
        /// <c>true</c> if auto inventory is allowed; otherwise, <c>false</c>.
        /// </value>
        public bool AutoInventory
        {
            get 
            {
                // Needs both the configuration flag and a non-leaf (site) location; it is never
                // true for a leaf location.
                return AssetContext.Instance.AssetConfiguration.AutoInventory && inventoryLevel != InventoryLevel.Leaf;
            }
        }

        /// <summary>
        /// Gets a value indicating whether assets in any location level allowed.
        /// </summary>
        /// <value>
        /// <c>true</c> if assets in any location level allowed; otherwise, <c>false</c>.
        /// </value>
        public bool AssetsInAnyLocationLevelAllowed
        {
            get
            {
                return LocationConfiguration.AssetsInAnyLocationLevelAllowed;
            }
        }

        DynamicLocationConfiguration LocationConfiguration
        {
            get
            {
                // Read from configuration on first access and cached afterwards.
                return locationConfiguration 
                    ?? (locationConfiguration = ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration);
            }
        }

        public bool CanOpenMap
        {
            get
            {
                return 
                    AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo != null &&
                    AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo.GpsConfigurationEnabled;
            }
        }

        public bool DiagramViewIsSupported 
        {
            get
            {
                return AppServiceInfo.Instance.AssetCenterClient.Capabilities != null &&
                    AppServiceInfo.Instance.AssetCenterClient.Capabilities.Any(c => c.Contains("DiagramView.v1.0"));
            }
        }

        public bool CanOpenDiagramView
        {
            get
            {
                // Requires the server capability and the hasDiagramView flag computed in the
                // constructor.
                return DiagramViewIsSupported && hasDiagramView;
            }
        }

        public bool CanOpenReports
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Commands

		public object SelectItemCommand 
        { 
            get 
            {
				// Each access builds a new relay command object.
				return new MvxRelayCommand<OfflineInventoryItemViewModel> (DoSelectItemCommand);
			}
		}

        public IMvxCommand NextCommand
        {
            get
            {
                return new MvxRelayCommand(DoNextCommand);
            }
        }

        public IMvxCommand DoneCommand
        {
            get
            {
                return new MvxRelayCommand(DoDoneCommand);
            }
        }

        public IMvxCommand SearchCommand
        {
            get
            {
                return new MvxRelayCommand(DoSearchCommand);
            }
        }

        public IMvxCommand FindAssetCommand
        {
            get
            {
                // Can-execute reads CanFind, so the command is enabled only while an item is
                // selected.
                return new MvxRelayCommand(() => DoFindAssetCommand(SelectedItem), () => CanFind);
            }
        }

        public IMvxCommand CommitChangesAndSelectNextLocationCommand
        {
            get
            {
                return new MvxRelayCommand(CommitChangesAndSelectNextLocation);
            }
        }

        #endregion

		#endregion

        #region Constructor

        /// <summary>
        /// Builds the managers and collections, reads the bag and fills the drawer. It then either
        /// starts Initialize or leaves it to RestoreInstanceState, and finally starts a single-shot
        /// GPS watch.
        /// </summary>
        public OfflineInventoryViewModel() 
        {
            geometryPhysicalLocationProvider = new GeometryPhysicalLocationProvider(
                AssetContext.Instance.AssetConfiguration, new LocationsManager());
			assetsManager = new AssetsManager();
            locationManager = new LocationsManager();
            inventoryModeManager = new InventoryModeManager();
			locationTagsManager = new LocationTagsManager();
			tagsFoundManager = new TagsFoundManager ();
            settingManager = new DashboardSettingManager();
            associationsManager = new UpcEpcAssociationsManager();
			locationsCache = new LocationsCache();
			readedTags = new HashSet<string>();
			assetsToMove = new Dictionary<int, Asset>();
            readAssets = new HashSet<int>();
			changedAssetIDs = new Dictionary<int, AssetStatus>();
			changedAssets = new HashSet<OfflineInventoryItemViewModel>();
			viewAssets = new HashSet<OfflineInventoryItemViewModel>();
			assetCount = new AssetsCount();
            beaconsWithLowBatteryWarningList = new StringBuilder();
            locationsWithIncompleteInventoryWarningList = new StringBuilder();
            foundLocationIDs = new List<int>();

            // These flags are set before the restore check further down. Taking
            // IsRestoreInstanceState from the bag is what defers Initialize to
            // RestoreInstanceState.
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = true;
            IsRestoreInstanceState = Bag.RestoreState;

            inventoryProcessDisplayer = InventoryProcessDisplayerProvider.Creator.GetInstance(this);

			geoWatcher = this.GetService<IMvxGeoLocationWatcher>();
			// The monitor runs its callbacks through InvokeOnMainThread. Initialize later supplies
			// the location provider, the warning handler and the unread-count handler.
			incompleteInventoryMonitor = new InventoryMonitorForNoneTagReads(
				gpsCaptureCgnoreIntervalInSeconds: 5,
				assetConfiguration: AssetContext.Instance.AssetConfiguration,
				runOnUIThreadAction: InvokeOnMainThread,
				geoWatcher: geoWatcher);

            var applicationConfiguration = ConfigurationManager.Instance.ApplicationConfiguration;
            var assetConfiguration = applicationConfiguration?.AssetConfiguration;

            MultipleAssetTagsSupport = assetConfiguration?.MultipleAssetTagsSupport ?? false;

            var location = Bag.Location.Clone();
            locationViewModelFilterText = Bag.FilterText;
            locationViewModelParentLocationId = Bag.CurrentParentLocationID;
            offlineLocationsViewModel = Bag.OfflineLocationsViewModel;

            // Read once per view model. TagRead compares it with InventoryScan to decide whether
            // unmatched tags are stored.
            inventoryMode = inventoryModeManager.GetInventoryMode ();

            // Keeps the header text in step with the counters; CallCloseAction removes this
            // handler.
            assetCount.AssetCoundValueChangedEvent += UpdateFormName;

            // Falls back to InvertedByInventoryStatus when configuration is missing.
            SortBy = applicationConfiguration?.SortAssetType ?? SortAssetsType.InvertedByInventoryStatus;

            // The managers are reset only when InventoryHelper reports no uncommitted inventory,
            // so pending data from an earlier session stays in place for ReInventoryTags to
            // replay.
            if (!InventoryHelper.Instance.InventoryNotCommited)
            {
                assetsManager.Reset();
                tagsFoundManager.Reset();
            }

            // Paging starts at page 0 with no assets shown. The mode comes from the configured
            // default through InventoryModeManager.GetInventoryType.
            paginationInfo = new InventoryPaginationInfo
            {
                CurrentAssetsCount = 0,
                CurrentPageNumber = 0,
                SelectedInventoryMode = inventoryModeManager.GetInventoryType(assetConfiguration?.DefaultInventoryMode),
            };

			selectedLocation = location;
			// A non-leaf location is treated as Site level, which is what allows AutoInventory
			// when it is configured.
			inventoryLevel = location.IsLeaf ? InventoryLevel.Leaf : InventoryLevel.Site;


            // ID 0 stands for all locations and is shown as "All".
            LocationName = selectedLocation.ID == 0 ? "All" : selectedLocation.CompactTitle;

            locationsCache.Add(location);
            // Copies the caller's entries so later Clear calls and additions stay local to this
            // view model.
            leafLocationIDs = Bag.LeafLocationIDs?.ToDictionary(entry => entry.Key, entry => entry.Value) 
                ?? new Dictionary<int, int>();
            // The diagram flag is computed once here, for the starting location only.
            if (DiagramViewIsSupported)
            {
                hasDiagramView = locationManager.IsInDiagramLocation(selectedLocation.ID);
            }

			// hideThisDrawerItemOnClick is false because StartScanningBarcode hides the panel
			// itself.
			LeftDrawerItems.Add(
				new LeftDrawerViewModel(
					Resources.ScanAssetToInventory, 
                    StartScanningBarcode,
                    () => true, 
					"BarcodeScanner.png",
					hideThisDrawerItemOnClick: false));

            // OCR scanning reuses BarcodeScanned, so an OCR result goes through the same TagRead
            // path as a barcode.
            if (OcrSupport) 
            {
                LeftDrawerItems.Add(
                    new LeftDrawerViewModel(
                        Resources.ScanAssetToInventoryOcr,
                        () => StartScanningOcr(BarcodeScanned),
                        () => true,
                        "BarcodeScanner.png",
                        hideThisDrawerItemOnClick: false));
            }

			// Enabled through CanStartTagReading; the panel is hidden on click.
			LeftDrawerItems.Add(
				new LeftDrawerViewModel(
					Resources.StartTagReading, 
					StartTagReading,
					() => CanStartTagReading,
					"TagReadIcon.png",
					hideThisDrawerItemOnClick: true));

			// Beacon reading is offered only when the device supports beacons and configuration
			// enables them. The same condition guards the range filter further down.
			if (BeaconReaderFactory.Instance.Supported && 
				ConfigurationManager.Instance.ApplicationConfiguration != null && 
				ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null &&
				ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport)
			{
				LeftDrawerItems.Add(
					new LeftDrawerViewModel(
						Resources.StartReadingBeacons, 
						() =>
						{
							HidePanel();
							StartBeaconsReading(true);
						},
						() => CanStartBeaconsReading,
						"BeaconIcon.png",
						hideThisDrawerItemOnClick: false));
			}

            // A null ReadOnly flag counts as writable. The item stays disabled while the selected
            // location ID is 0 ("All").
            if (IsAssetCreationSupported && SelectedLocation?.ReadOnly?.Not() != false) 
            {
                LeftDrawerItems.Add(
                    new LeftDrawerViewModel(
                        Resources.CreateNewAsset,
                        DoAddNewAssetCommand,
                        () => selectedLocation.ID != 0,
                        "Add.png",
                        hideThisDrawerItemOnClick: false));
            }

            // Always added; CanOpenMap enables it only when the cached server info has GPS
            // configuration turned on.
            LeftDrawerItems.Add(
                new LeftDrawerViewModel(
                    Resources.ViewAssetsOnMap,
                    OpenMap,
                    () => CanOpenMap,
                    "Point.png",
                    hideThisDrawerItemOnClick: false));

            // Added only when diagram view is supported and the starting location has a diagram.
            if (CanOpenDiagramView) 
            {
                LeftDrawerItems.Add(
                    new LeftDrawerViewModel(
                        Resources.ViewAssetsOnDiagram,
                        () => OpenDiagramView(null, true),
                        () => CanOpenDiagramView,
                        "Point.png",
                        hideThisDrawerItemOnClick: false));
            }

            // The slider range and current value come from the reader factory. Changes are saved
            // through SaveTransmitPower, and the slider is enabled only while a reader is
            // connected.
            LeftDrawerItems.Add(new LeftDrawerSliderViewModel(
                Resources.TransmitPower,
                ReaderFactory.Instance.MinTransmitPower,
                ReaderFactory.Instance.MaxTransmitPower,
                ReaderFactory.Instance.CurrentTransmitPower,
                Resources.TransmitPowerDisplayFormat,
                () => ReaderFactory.Instance.CurrentTransmitPower,
                (value) => ReaderFactory.Instance.SaveTransmitPower(value, this),
                () => ReaderFactory.Instance.IsConnected));

            // Toggles the trigger-pull mode for inventory on the current reader type. It is
            // enabled only when the connected reader can scan barcodes on a single trigger pull.
            LeftDrawerItems.Add(new LeftDrawerViewModel(
                Resources.ScanBarcodeOnSingleTriggerPull,
                () => new ReaderSettingsManager().GetTriggerPullModeForInventory(ReaderFactory.Instance.ReaderType),
                ReaderFactory.Instance.ChangeTriggerPullModeForInventory, 
                "TagReadIcon.png",
                () => ReaderFactory.Instance.IsConnected && ReaderFactory.Instance.CanScanBarcodeOnSingleTriggerPull));

			// Range filter shown under the same beacon condition as the beacon-reading item;
			// values are formatted and saved through BeaconReaderFactory.
			if (BeaconReaderFactory.Instance.Supported && 
				ConfigurationManager.Instance.ApplicationConfiguration != null && 
				ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null &&
				ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport)
			{
				LeftDrawerItems.Add(new LeftDrawerRangeViewModel(
					Resources.BeaconRangeFilter,
					BeaconReaderFactory.Instance.LeftBeaconRangeFilter,
					BeaconReaderFactory.Instance.RightBeaconRangeFilter,
					(left) => BeaconReaderFactory.Instance.FloatValueToDbFormated(left),
					(right) => BeaconReaderFactory.Instance.FloatValueToDbFormated(right),
					() => BeaconReaderFactory.Instance.LeftBeaconRangeFilter,
					() => BeaconReaderFactory.Instance.RightBeaconRangeFilter,
					(left, right) => BeaconReaderFactory.Instance.UpdateFilterValue(left, right)));
			}

            LeftDrawerItems.Add(
                new LeftDrawerViewModel(
                    Resources.Help,
                    DoHelpCommand,
                    () => true,
                    LeftDrawerViewModel.HelpImage,
                    hideThisDrawerItemOnClick: false));

            // A fresh open initializes here. A restored view initializes from RestoreInstanceState
            // so the saved page, criterion and mode are applied.
            if (!IsRestoreInstanceState)
            {
                Initialize(false, InventoryPaginationInfo.Criteria.All);
            }

            var gpsSettings = new GpsSettingManager().Get();

			// Single-shot watch: both the success and the error callback stop the watcher after
			// the first result. MaximumAge is 30 seconds, passed as 30000 milliseconds.
			geoWatcher.Start(
                new MvxGeoLocationOptions
			    {
			        EnableHighAccuracy = gpsSettings.EnableHighAccuracy,
			        MaximumAge = (long)TimeSpan.FromSeconds(30).TotalMilliseconds,
			        Timeout = gpsSettings.Timeout,
			        MinAccuracy = AssetContext.Instance.AssetConfiguration.MinGpsAccuracy
			    },
                (gps) =>
                {
                    geoWatcher.Stop();
                },
                (e) =>
                {
                    geoWatcher.Stop();
                });
		}

        #endregion

        #region Commands

        /// <summary>
        /// Shows the inventory progress displayer instead of the base dialog. Only cancelText and
        /// cancelHandler are used, and the handler is called with false when the displayer's cancel
        /// action fires.
        /// </summary>
        public override void StartCancelableProgress(Action<bool> cancelHandler, string cancelText, string cancelingText, bool hideSpinner = false, int timeoutSeconds = 0, string caption = null)
        {
            inventoryProcessDisplayer.ShowLoading(View, cancelText, () => cancelHandler?.Invoke(false));
        }

        /// <summary>
        /// Stops both the base progress and the inventory displayer, so it is safe to pair with
        /// either start method.
        /// </summary>
        public override void StopProgress()
        {
            base.StopProgress();
            inventoryProcessDisplayer.HideLoading();
        }
		
		/// <summary>
		/// Scanner results arrive in BarcodeScanned, which reads the code as a barcode tag.
		/// </summary>
		public void StartScanningBarcode()
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.StartScanningBarcode);
			HidePanel();
			BarcodeScanner.StartScanning(BarcodeScanned);
		}

        /// <summary>
        /// Replays the scanner type stored in the settings. "Barcode", "Ocr" and "RFID" map to
        /// their scanners, any other non-empty value starts beacon reading, and a missing or empty
        /// value starts barcode scanning.
        /// </summary>
        public void ScanUsingLastScannerType() 
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Scan);

            var setting = new DrabeLixSettingManager().Get();

            if (!string.IsNullOrEmpty(setting?.LastScannerType)) 
            {
                if (setting.LastScannerType == "Barcode") 
                {
                    StartScanningBarcode();
                }
                else if (setting.LastScannerType == "Ocr") 
                {
                    StartScanningOcr(BarcodeScanned);
                }
                else if (setting.LastScannerType == "RFID") 
                {
                    StartTagReading();
                }
                else 
                {
                    StartBeaconsReading(true);
                }
            } 
            else 
            {
                StartScanningBarcode();
            }
        }

		public void DoHelpCommand ()
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.OpenInventoryHelp);
            RequestNavigate<HelpViewModel>(new 
            {
                section = "inventory", 
            });
		}

		/// <summary>
		/// Queued on the pool thread because UpdateAssetsList reads the database. With append true,
		/// the next page range is added after the items already shown.
		/// </summary>
		public void DoNextCommand()
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.NavigateNext);
            ThreadPool.QueueUserWorkItem(
                (wait) =>
                {
                    paginationInfo.CurrentPageNumber++;
                    UpdateAssetsList(append: true);
                });
		}
		
		/// <summary>
		/// Warns before committing when unsynced or unexpected items exist, showing their sum (for
		/// example, 2 unsynced and 3 unexpected give 5). Otherwise it warns when unread assets
		/// remain, and otherwise commits directly. Yes commits and then closes; No leaves the
		/// screen as it is.
		/// </summary>
		public void DoDoneCommand()
		{ 
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.ResetChanges);
			if (assetCount.UnSynced > 0 || assetCount.Unexpected > 0) 
            {
                ShowDialog(Resources.UnexpectedTagsWarning.Replace("$COUNTER", (assetCount.UnSynced + assetCount.Unexpected).ToString()),
					() =>
					{
					},
					Resources.No,
					() =>
					{
						CommitChanges(() =>
						{
							CallCloseAction(true);
						});
					}, 
					Resources.Yes);

			}
			else if (assetCount.UnRead > 0)
			{
				ShowDialog(Resources.UnReadAssetsWarning, 
					() =>
					{
					},
					Resources.No,
					() =>
					{
						CommitChanges(() =>
						{
							CallCloseAction(true);
						});
					}, 
					Resources.Yes);
			} 
			else
			{
				CommitChanges(() =>
				{
					CallCloseAction(true);
				});
			}
		}

        /// <summary>
        /// Same unsynced/unexpected check as DoDoneCommand, but without the unread check. After the
        /// commit it advances to the next location instead of closing.
        /// </summary>
        public void CommitChangesAndSelectNextLocation()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.CommitAndNextLocation);
            if (assetCount.UnSynced > 0 || assetCount.Unexpected > 0) 
            {
                ShowDialog(Resources.UnexpectedTagsWarning.Replace("$COUNTER", (assetCount.UnSynced + assetCount.Unexpected).ToString()),
                    () =>
                    {
                    },
                    Resources.No,
                    () =>
                    {
                        CommitChanges(InventoryNextLocation);
                    }, 
                    Resources.Yes);
            }
            else
            {
                CommitChanges(InventoryNextLocation);
            }
        }

		/// <summary>
		/// Approves only moves whose asset now sits in a location of leafLocationIDs: those assets
		/// are marked, updated and dropped from assetsToMove, and the rest stay pending. The
		/// inventory is then committed, with GPS when configured.
		/// </summary>
		public void DoAssetsMovingApproved()
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.AssetMoveApprove);
			lock (locker) 
            {
				// Built under locker as a separate list because assetsToMove is changed inside the
				// loop.
				List<Asset> assetsForCommit = new List<Asset>();
				assetsForCommit.AddRange(from assetToMove in assetsToMove.Values where leafLocationIDs.ContainsKey(assetToMove.LocationID) select assetToMove);

				foreach (var asset in assetsForCommit) 
                {
					asset.MarkModification(AssetModificationType.InventoryTimeChanged);
                    asset.MarkOperationType(AssetOperationType.Edit);
					assetsManager.UpdateSysColumns (asset);
					if (assetsToMove != null && assetsToMove.ContainsKey (asset.ID)) 
                    {
						assetsToMove.Remove (asset.ID);
					}
				}
			}

			TryToGetGpsLocationAndCommitInventory (() =>
			{
                // Closes on Android or when no navigation is active, then restores navigation in
                // every case.
                if (!ViewModelNavigator.Instance.NavigationActive || GetDeviceType() == "Android") {
					DoClose(true);
				}

                ViewModelNavigator.Instance.RestoreNavigation();
			});
		}

		public void DoAssetsMovingCanceled()
		{
        }

		/// <summary>
		/// Tag items are accepted without an asset; asset items need one, otherwise an error is
		/// shown.
		/// </summary>
		public void DoSelectItemCommand(OfflineInventoryItemViewModel item)
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.ListItemSelect);
            if (item == null || (!item.IsTag && item.Asset == null))
			{
				ReportError(Resources.AssetIsNotSelected);
			}
			else
			{
				SelectedItem = item;
			}
		}

		/// <summary>
		/// Opens View with asset details 
		/// </summary>
		/// <param name="item">the item with asset</param>
		public void DoAssetDetailsCommand(OfflineInventoryItemViewModel item)
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.ShowAssetDetails);
			// Tag items have no asset details, so they are ignored without a message.
			if (item != null && item.IsTag) {
				return;
			}

			if (item == null || item.Asset == null)
			{
				ReportError(Resources.AssetIsNotSelected);
			}
			else
			{
                // Records the details screen as the last child screen for RestoreChildView.
                detailsAsset = true;
                findAsset = false;
                RequestNavigate<OfflineAssetDetailsViewModel>(
                    new OfflineAssetDetailsViewModel.ViewModelBag
                    {
                        Asset = item.Asset,
                        OfflineInventoryViewModel = this,

                    }, new { cancel = false.ToString(), find = false.ToString(), showAsScreen = false.ToString() });
			}
		}

        /// <summary>
        /// Opens the same find screens as DoFindAssetCommand, but asks them to start a beacon
        /// search once loaded.
        /// </summary>
        public void DoFindByBeaconCommand(OfflineInventoryItemViewModel item) 
        {
            DoFindAssetCommand(item, ViewLoadedActionType.FindBeacon);
        }

        /// <summary>
        /// Expanded state is stored per customer, user, dashboard and dashboard type;
        /// GetExpandedState reads it back with the same key.
        /// </summary>
        public void SaveExpandedState (int dashboardId, bool expanded)
        {
            settingManager.SaveExpandedState(AppServiceInfo.Instance.User.Customer, AppServiceInfo.Instance.User.ID, dashboardId, 
                expanded, (int)DashboardType.InventoryDashboard);
        }

        public bool GetExpandedState (int dashboardId)
        {
            var temp = settingManager.Get(AppServiceInfo.Instance.User.Customer, 
                AppServiceInfo.Instance.User.ID, dashboardId, 
                (int)DashboardType.InventoryDashboard);

            // When nothing has been saved yet, the dashboard default applies.
            if (temp == null)
            {
                return DashboardSetting.DefaultExpandedState;
            }

            return temp.Expanded;
        }

		/// <summary>
		/// Moves to the next location in the list order without leaving the screen. Per-location
		/// state is cleared, the leaf set is rebuilt and the managers are reset, then
		/// Initialize(true, previousCriteria) reloads everything; the true argument skips
		/// start-date correction and tag replay.
		/// </summary>
		public void InventoryNextLocation()
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.InventoryNextLocation);
            var provider = new OfflineLocationsProvider();

            var nextLocation = provider.GetNextLocation(selectedLocation.ID,
                parentLocationId: locationViewModelParentLocationId,
                filterText: locationViewModelFilterText,
                onlyVisibleLocations: true);

			// At the end of the list, an info message is shown and the screen closes when it is
			// dismissed.
			if (nextLocation == null)
			{
				ReportInfo("Unable to get next location", () => DoClose(true));
				return;
			}

            offlineLocationsViewModel.UpdateExpandedLocation(nextLocation.ID);

			// Every session collection is cleared before the location changes, so counts and
			// pending changes from the previous location are not carried over.
			leafLocationIDs.Clear();
			assetsToMove.Clear();

            readAssets.Clear();

			changedAssetIDs.Clear();
			changedAssets.Clear();
			viewAssets.Clear();
			hasUnsavedData = false;

            // Rebuilt before Initialize, which reads the leaf keys for the provider and for the
            // find list.
            PopulateLeafLocationIDs(nextLocation, leafLocationIDs);

			assetsManager.Reset();
			tagsFoundManager.Reset();
			paginationInfo.CurrentAssetsCount = 0;
			paginationInfo.CurrentPageNumber = 0;

			selectedLocation = nextLocation;

			// The old criterion is captured before it is reset to All and is reapplied by
			// Initialize once the data is loaded.
			InventoryPaginationInfo.Criteria previousCriteria = CurrentCriteria;
            CurrentCriteria = paginationInfo.DisplayCriteria = InventoryPaginationInfo.Criteria.All;

            inventoryLevel = nextLocation.IsLeaf ? InventoryLevel.Leaf : InventoryLevel.Site;
			LocationName = selectedLocation.CompactTitle;

            locationsCache.Add(nextLocation);

            // Records the new location, with the list's parent and filter, in InventoryHelper.
            InventoryHelper.Instance.SavePreloadLocations(
                true,
                nextLocation,
                locationViewModelParentLocationId,
                locationViewModelFilterText);
                
            Initialize(true, previousCriteria);
		}

        public void OpenMap()
        {            
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.OpenMap);
            NavigateToMapViewModel(false, null, 0, selectedLocation.ID);
        }

        /// <summary>
        /// With a null item, the point description is empty.
        /// </summary>
        public void OpenDiagramView(OfflineInventoryItemViewModel item, bool showAssetCount)
        {
            RequestNavigate<AssetsDiagramViewModel>(new AssetsDiagramViewModel.ViewModelBag
            {
                LocationId = selectedLocation.ID,
                ShowAssetCount = showAssetCount,
                PointDescription = item?.Asset?.DisplayText ?? string.Empty,
            });
        }

        /// <summary>
        /// Recursively collects the locations to inventory. A leaf location, or any location when
        /// assets are allowed at any level, adds itself. Otherwise the children from
        /// GetItemsByParent are visited, and a non-leaf location without children adds itself. For
        /// example, site A with a leaf child B and an empty non-leaf child C gives {B, C}. The
        /// indexer overwrites duplicates.
        /// </summary>
        void PopulateLeafLocationIDs(Location location, Dictionary<int, int> leafIds)
        {
            var tempLocationCount = 0;
            if (location.IsLeaf || AssetsInAnyLocationLevelAllowed)
            {
                leafIds[location.ID] = location.ID;
                return;
            }

            // A local manager is used here, not the locationManager field.
            var locationManager = new LocationsManager();
            var locations = locationManager.GetItemsByParent(location.ID, true);

            foreach (var loc in locations)
            {
                PopulateLeafLocationIDs(loc, leafIds);
                tempLocationCount++;
            }

            // Without this, a non-leaf location with no children would add nothing and its assets
            // would never count as in place.
            if (tempLocationCount == 0)
            {
                leafIds[location.ID] = location.ID;
            }
        }

		/// <summary>
		/// Tag items open tag details titled with the configured field title for the tag type: RFID
		/// uses the EPC title, beacons the beacon-ID title and anything else the UPC title. Asset
		/// items open asset details with find set to true.
		/// </summary>
		public void DoFindAssetCommand(OfflineInventoryItemViewModel item, ViewLoadedActionType actionType = ViewLoadedActionType.None) 
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.AssetFind);
			if (item == null || (!item.IsTag && item.Asset == null)) 
			{
				ReportInfo(Resources.AssetIsNotSelected);
			}
            else if (item.IsTag) 
            {
                var title = item.Tag.TagType == TagType.Rfid ? ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.Epc.Title :
                    item.Tag.TagType == TagType.Beacon ? ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconID.Title :
                    ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.Upc.Title;

                RequestNavigate<AssetTagDetailsViewModel>(new AssetTagDetailsViewModel.ViewModelBag
                    {
                        Tag = item.Tag.Tag, 
                        Title = title,
                        TagType = item.Tag.TagType,
                        OnViewLoadedActionType = actionType,
                    });
			}
			else
			{
                // Records the find screen as the last child screen for RestoreChildView.
                findAsset = true;
                detailsAsset = false;
                RequestNavigate<OfflineAssetDetailsViewModel>(
                    new OfflineAssetDetailsViewModel.ViewModelBag
                    {
                        Asset = item.Asset,
                        OnViewLoadedActionType = actionType,
                        OfflineInventoryViewModel = this,
                    }, 
                    new 
                    { 
                        cancel = false.ToString(), 
                        find = true.ToString(), 
                        showAsScreen = false.ToString(), 
                    });
			}
		}

		/// <summary>
		/// Deletes the stored tag, removes it from the in-memory set under locker and decrements
		/// UnSynced.
		/// </summary>
		public void DoRemoveUnsyncedTag(TagFound tagFound)
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.RemoveUnsyncedTag);
			if (tagFound != null) 
            {
				tagsFoundManager.RemoveTag(tagFound);
                if (unsyncedTags != null) 
                {
                    lock (locker)
                    {
                        unsyncedTags.Remove(tagFound);
                    }
                }

				// The check keeps UnSynced from going below zero.
				if (assetCount.UnSynced > 0) 
                {
					assetCount.UnSynced -= 1;
				}
			}
		}

		/// <summary>
		/// Removes an item from the list and reverses what TagRead or Refresh counted for it. For
		/// an asset changed in this session: the total goes down by one, any pending move is
		/// dropped, a new asset loses its Expected count (and its Read count if it was read) and
		/// leaves the cache, an existing asset loses its Unexpected count, and the provider forgets
		/// it. A new asset that was not changed loses one Expected and one Read.
		/// </summary>
		public void DoRemoveItemCommand(OfflineInventoryItemViewModel item)
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.RemoveInventoryItem);
			OfflineInventoryItemViewModel viewAsset = item;

			if (viewAsset != null) 
			{
				// Removes from the current list, then assigns a copy so the setter raises the
				// change notification and runs the reselection.
				ListViewAssets.Remove (viewAsset);

                List<OfflineInventoryItemViewModel> tmp = new List<OfflineInventoryItemViewModel>();
                tmp.AddRange(ListViewAssets);
                ListViewAssets = tmp;

                // Tag items only touch the unsynced-tag store.
                if (viewAsset.IsTag) 
                {
                    DoRemoveUnsyncedTag(viewAsset.Tag);
                }
                else 
                {
    				viewAssets.Remove(viewAsset);
                    // Remove returns false when the asset was never changed in this session, so
                    // that branch also skips ProcessChangedAsset for it later.
                    if (changedAssetIDs.Remove(viewAsset.Asset.ID)) 
                    {
                        --paginationInfo.TotalAssets;
                        SetCurrentAssetsCount();

                        assetsToMove.Remove(viewAsset.Asset.ID);
                        if (viewAsset.Asset.IsNew) 
                        {
                            var asset = assetsCache.FirstOrDefault(a => a.ID == viewAsset.Asset.ID);
                            if (asset != null) 
                            {
                                assetsCache.Remove(asset);
                            }
                            if (readAssets.Contains(viewAsset.Asset.ID)) 
                            {
                                readAssets.Remove(viewAsset.Asset.ID);
                                assetCount.Read--;
                            }

                            assetCount.Expected -= 1;
                        }
                        else 
                        {
                            assetCount.Unexpected -= 1;
                        }

                        assetProvider.Remove(viewAsset.Asset.ID);
                    }
                    else if (viewAsset.Asset.IsNew) 
                    {
                        // A new asset not in changedAssetIDs, for example one restored from
                        // earlier data, still counts in the total, Expected and Read.
                        --paginationInfo.TotalAssets;
                        SetCurrentAssetsCount();

                        assetCount.Expected -= 1;
                        assetCount.Read -= 1;

                        var asset = assetsCache.FirstOrDefault(a => a.ID == viewAsset.Asset.ID);
                        if (asset != null) 
                        {
                            assetsCache.Remove(asset);
                        }

                        assetProvider.Remove(viewAsset.Asset.ID);
                    }

    				// In every asset case, the asset is reset in the manager and the unassociated
    				// assets are recalculated for both its current and its previous location.
    				assetsManager.Reset(viewAsset.Asset);

                    assetsManager.CalculateUnassociatedAssetsForLocations(
                        new List<int> 
                        {
                            viewAsset.Asset.LocationID, 
                            viewAsset.Asset.PrevLocationID,
                        });
                }

				UpdateDisplayedInformation ();
			}
		}
        
        /// <summary>
        /// Opens the attachments list in offline mode when attachments can be managed; otherwise a
        /// server-connection error is shown.
        /// </summary>
        public void OpenAttachmentsList(OfflineInventoryItemViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.ManageAttachments);

            if (AttachmentProvider.CanManageAttachments)
            {
                RequestNavigate<AttachmentsListViewModel>(
                    new AttachmentsListViewModel.ViewModelBag 
                    {
                        OnlineMode = false,
                        Asset = item.Asset,
                    });
            }
            else
            {
                ReportError(Resources.CannotConnectToServer);
            }
        }

        public void OpenCamera()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.TakePicture);

            if (AttachmentProvider.CanManageAttachments)
            {
                // A handler set by the view takes precedence over OpenCameraResult.
                OpenCamera(OpenCameraResultHandler ?? OpenCameraResult);
            }
            else
            {
                ReportError(Resources.CannotConnectToServer);
            }
        }

		/// <summary>
		/// The asset comes from SelectedItem; the item argument is only forwarded in the bag. Field
		/// permissions are loaded for the asset's previous location, and navigation stops with a
		/// message when the location rules deny editing.
		/// </summary>
		public void DoEditItemCommand(OfflineInventoryItemViewModel item)
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.EditAsset);
            var selectedItem = SelectedItem;
            if (selectedItem?.Asset == null)
            {
                return;
            }
            // Clearing newAsset makes a later Refresh without an item do nothing, and the flags
            // record the edit screen for RestoreChildView.
            newAsset = null;
            editAsset = true;
            addAsset = false;
            var location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(false, selectedItem.Asset.PrevLocationID);
            if (Location.DenyNavigateToAssetEditViewModel(location, selectedItem.Asset))
            {
                ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, selectedItem.Asset));
            }
            else
            {
                var p = new
                {
                    cancel = bool.FalseString,
                    forceDataRefresh = bool.FalseString,
                    refresh = bool.TrueString,
                    showAsScreen = bool.FalseString,
                    displayPicture = bool.TrueString,
                };

                RequestNavigate<AssetEditViewModel>(
                    new AssetEditViewModel.ViewModelBag
                    {
                        Asset = selectedItem.Asset,
                        Location = location,
                        RefreshableViewModel = this,
                        OfflineInventoryItemViewModel = item,
                    }, p);                
            }
		}

		/// <summary>
		/// Criterion commands change only the display criterion: the mode is kept, the read count
		/// is left alone and the provider is prepared again.
		/// </summary>
		public void DoItemReadCommand(bool async)
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.EditAsset);
            UpdateViewMode(InventoryPaginationInfo.Criteria.Read, paginationInfo.SelectedInventoryMode, false, true, async);
		}

		public void DoItemUnReadCommand(bool async)
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.UnReadItems);
			UpdateViewMode (InventoryPaginationInfo.Criteria.UnRead, paginationInfo.SelectedInventoryMode, false, true, async);
		}

		public void DoItemExpectedCommand(bool async)
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.ExpectedItems);
            UpdateViewMode(InventoryPaginationInfo.Criteria.Expected, paginationInfo.SelectedInventoryMode, false, true, async);
		}

		public void DoItemUnexpectedCommand(bool async)
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.UnexpectedItems);
            UpdateViewMode(InventoryPaginationInfo.Criteria.Unexpected, paginationInfo.SelectedInventoryMode, false, true, async);
		}

        /// <summary>
        /// Opens the unsynced-assets screen titled with the location name. The screen gets this
        /// view model, which it can call back through DoRemoveUnsyncedTag and the other public
        /// commands.
        /// </summary>
        public void DoItemUnsyncedCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.UnsyncedItems);
            RequestNavigate<UnSyncedAssetsViewModel>(
                new UnSyncedAssetsViewModel.ViewModelBag() 
                {
                    OfflineInventoryViewModel = this
                },
                new            
                {
                    title = Resources.LocationTitleTemplate.Replace("$LOCATION", selectedLocation.CompactTitle),
                    locationId = selectedLocation.ID,
                });
        }

        public void DoItemAllCommand(bool async)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.AllItems); 
			UpdateViewMode(InventoryPaginationInfo.Criteria.All, paginationInfo.SelectedInventoryMode, false, true, async);
        }

        public void DoItemWithLowBeaconBatteryLevelCommand(bool async)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.ItemWithLowBeaconBatteryLevel); 
            var inventoryCriteria = InventoryPaginationInfo.Criteria.LowBeaconBattery;

            // When sensor warnings are disabled, the request falls back to All and CurrentCriteria
            // is updated at once.
            if (!DispalyWarningForSensor1)
            {
                CurrentCriteria = inventoryCriteria = InventoryPaginationInfo.Criteria.All;
            }

            UpdateViewMode(inventoryCriteria, paginationInfo.SelectedInventoryMode, false, true, async);
        }

        public void DoItemUnReadInCurrentInventoryCycleCommand(bool async)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.ItemUnReadInCurrentInventoryCycle); 
            var inventoryCriteria = InventoryPaginationInfo.Criteria.UnreadInCurrentCycle;

            // Falls back to All when incomplete-inventory alerts are disabled.
            if (!DisplayAlertIfInventoryIsIncomplete)
            {
                CurrentCriteria = inventoryCriteria = InventoryPaginationInfo.Criteria.All;
            }

            UpdateViewMode(inventoryCriteria, paginationInfo.SelectedInventoryMode, false, true, async);
        }

        /// <summary>
        /// Mode commands pass updateReadCount true, so UpdateViewMode can reset the Read counter
        /// for the new mode.
        /// </summary>
        public void DoInventoryUnreadAssetsCommand(bool async) 
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.ItemUnReadInCurrentInventoryCycle); 
            assetProvider.UpdateInventoryStartDate(InventoryStartDate);
            UpdateViewMode(InventoryPaginationInfo.Criteria.UnRead, InventoryPaginationInfo.InventoryMode.UnreadAssets, true, true, async);
        }

        /// <summary>
        /// Initialize passes prepare true only when advancing to a next location or when a filter
        /// is set; otherwise the provider keeps its existing preparation.
        /// </summary>
        public void DoInventoryAllAssetsCommand(bool prepare, bool async) 
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.InventoryAllAssets); 
            assetProvider.UpdateInventoryStartDate(InventoryStartDate);
            UpdateViewMode(InventoryPaginationInfo.Criteria.All, InventoryPaginationInfo.InventoryMode.AllAssets, true, prepare, async);
        }

        /// <summary>
        /// Stores the chosen date for items and CurrentInventoryStartDate. The provider still
        /// receives InventoryStartDate; only the expected-assets command passes its chosen date to
        /// the provider.
        /// </summary>
        public void DoAssetStatusCheckCommand(bool async, DateTime inventoryDate) 
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.AssetStatusCheck);
            startAssetStatusCheckDate = inventoryDate;
            assetProvider.UpdateInventoryStartDate(InventoryStartDate);
            UpdateViewMode(InventoryPaginationInfo.Criteria.All, InventoryPaginationInfo.InventoryMode.AssetStatusCheck, true, true, async);
        }

        /// <summary>
        /// Here the chosen date also goes to the provider, so its queries use the expected-assets
        /// cycle start.
        /// </summary>
        public void DoInventoryExpectedAssetsCommand(bool async, DateTime inventoryDate) 
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.InventoryExpectedAssets);
            startInventoryExpectedAssetsDate = inventoryDate;
            assetProvider.UpdateInventoryStartDate(startInventoryExpectedAssetsDate);
            UpdateViewMode(InventoryPaginationInfo.Criteria.All, InventoryPaginationInfo.InventoryMode.ExpectedAssets, true, true, async);
        }

        /// <summary>
        /// The sort change takes effect through a full asynchronous list reload.
        /// </summary>
        public void DoInvStatusItemCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.SortByInvStatus);
            SortBy = SortAssetsType.InvertedByInventoryStatus;
            UpdateAssetsListAsync();
        }

        public void DoInvDateItemCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.SortByInvDate);
            SortBy = SortAssetsType.ByInventoryDate;
            UpdateAssetsListAsync();
        }

		/// <summary>
		/// Asks the server what a tag item belongs to. It needs a tag item, a connection and the
		/// inventory-exceptions capability. Progress starts here, and GetTagInfoResult stops it in
		/// every outcome.
		/// </summary>
		public void GetTagAssociationsInfoFromServer(OfflineInventoryItemViewModel vm) 
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.TagInfo);
            if (vm == null || !vm.IsTag) 
            {
                return;
            }

            if (!SyncConnectionProbe.Instance.Available) 
            {
                ReportInfo(Resources.ConnectionIsNotAvailable);
                return;
            }

            var capabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
            if (capabilities == null || !capabilities.Any(c => c.Contains("DrabeLix.HandleInventoryExceptions.v1.0"))) 
            {
                ReportError(Resources.NotSupportedFunctionality);
                return;
            }
                
            var request = new TagInfoRequest 
                {
                    Tag = vm.Tag.Tag,
                    IsEpc = vm.Tag.IsEpc,
                    IsBeaconID = vm.Tag.IsBeacon
                };

            StartProgress();
			AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetTagInfo(request, (result) => {
                // A null result triggers a login; the request is sent once more from the
                // authentication handler, and that second result is handled whatever it is.
                if (result == null)
                {
                    AppServiceInfo.Instance.SetOnAuthenticationResultEventHandler((object s, DrabeLix.Client.Authentication.AuthenticationResultEventArgs e) => 
                    {
                        AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetTagInfo(request, (r) => {
                            GetTagInfoResult(r, vm);
                        });
                    });

                    AppServiceInfo.Instance.LoginOnServer(
                        AppServiceInfo.Instance.User.Customer, 
                        useOnlineAuthentication: true, 
                        isAutoUpload: false);
                }
                else 
                {
                    GetTagInfoResult(result, vm);
                }
			});
		}

        public void DoSearchCommand() 
        {
            Search(null);
        }

        /// <summary>
        /// Runs on a pool thread. The provider is prepared again only when the filter text has
        /// changed; the list then restarts at page 0 with pending changes written first.
        /// searchCompleted runs on the pool thread, inside the feedback scope, after the display
        /// has been updated.
        /// </summary>
        public void Search(Action searchCompleted)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Search);
            ThreadPool.QueueUserWorkItem(
                (wait) =>
                {
                    using (new LongMethodUserFeedback(this))
                    {
                        if (paginationInfo.FilterText != FilterText)
                        {
                            assetProvider.Prepare(FilterText, paginationInfo.DisplayCriteria, paginationInfo.SelectedInventoryMode);
                        }

                        paginationInfo.FilterText = FilterText;
                        paginationInfo.CurrentPageNumber = 0;
                        // The total is re-queried even when the filter is unchanged, because reads
                        // may have changed the matching set.
                        paginationInfo.TotalAssets = assetProvider.GetCount();

                        ProcessChangedAssets();

                        PopulateViewAssets();

                        DisplayAssets(append: false);

                        UpdateDisplayedInformation();

                        searchCompleted?.Invoke();
                    }
                });
        }

        /// <summary>
        /// Checks the cache first, then the database; database hits are added to the cache. An
        /// exception is logged and reported, and null is returned, so TagRead treats the tag as
        /// unknown.
        /// </summary>
        private Asset GetAssetByTag(ISQLiteConnection connection, TagType tagType, string tagValue)
        {
            try
            {
                Asset asset;
                if (!TryGetAssetFromCache(tagType, tagValue, out asset))
                {
                    asset = assetProvider.GetAssetByTag(connection, tagValue, tagType);
                    if (assetsCache != null && asset != null)
                    {
                        assetsCache.Add(asset);
                    }
                }
                return asset;
            }
            catch (Exception ex)
            {
                Log.Error("Cannot get asset by tag.", ex);
                ReportError(Resources.ErrorDuringUpdateLocalDatabase.Replace("$MESSAGE", ex.Message));
                return null;
            }
        }

        /// <summary>
        /// With unsaved reads, three choices are offered: save runs DoDoneCommand, reset discards
        /// the changes through InventoryHelper and closes, and cancel stays on the screen.
        /// </summary>
        public override void DoClose(bool animated)
        {
            if (hasUnsavedData)
            {
                ShowDialog(Resources.LeaveInventoryChanges,
                    DoDoneCommand, "Save Changes",
                    () =>
                    {
                        GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.ResetChanges);
                        InventoryHelper.Instance.ResetChanges();
                        CallCloseAction(true);
                    }, "Reset Changes",
                    () =>
                    {
                        GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.Cancel);
                    }, Resources.Cancel);
            }
            else
            {
                CallCloseAction(animated);
            }
        }

        /// <summary>
        /// The event is unhooked and the monitor released on every call, but base.DoClose runs only
        /// on the first call.
        /// </summary>
        public void CallCloseAction(bool animated) 
        {
            assetCount.AssetCoundValueChangedEvent -= UpdateFormName;

            incompleteInventoryMonitor.DisposeLocalResources();

            if (viewWasClosed) 
            {
                return;
            }

            viewWasClosed = true;
            base.DoClose(animated);
        }

        /// <summary>
        /// Handles a single RFID value as one read, then refreshes as after a batch.
        /// </summary>
        public void DoScanTagComplete(string tag)
        {
            TagRead(TagType.Rfid, new RfidTag(tag), false, false, DateTime.UtcNow);
            OnTagsReadCompleted();
        }

        /// <summary>
        /// Beeps only when TagRead returns true, that is when an existing asset was matched or an
        /// unmatched tag was stored; duplicates and new-asset reads stay silent.
        /// </summary>
        public void BarcodeScanned(ScanResultEventArgs e) 
        {
            if (TagRead(TagType.Barcode, new BarcodeTag(e.Barcode), false, false, DateTime.UtcNow))
            {
                AudioPlayer.Instance.RfIdTagBeep(); 
            }
            
            OnTagsReadCompleted();
        }

        /// <summary>
        /// Ignored while read batches are still being processed or a post-read refresh is still
        /// queued.
        /// </summary>
        public override void StartTagReading()
        {
            if (tagReadOperationCounter <= 0 && tagReadCompeletdOperationCounter <= 0)
            {
                base.StartTagReading();
            }
        }

        /// <summary>
        /// Builds the dashboard charts for the current location on a pool thread. Having no
        /// components is turned into an exception so the error is reported to the user.
        /// </summary>
        public void ChartsDataBind()
        {
            ThreadPool.QueueUserWorkItem(
                (w) =>
                {
                    using (new LongMethodUserFeedback(this))
                    {
                        try
                        {
                            var dashboardComponents = DashboardFactory.GetInventoryDashboard(SelectedLocation).GetChartsComponents();
                            if (dashboardComponents == null || dashboardComponents.Count == 0)
                            {
                                throw new Exception("Unable to get charts for current dashboard.");
                            }
                                
                            foreach (var dashboardComponent in dashboardComponents)
                            {
                                HandleChartBuildAction(dashboardComponent);
                            }
                        }
                        catch (Exception e)
                        {
                            ReportError(e.Message);
                        }
                    }
                });
        }

        public void UpdateChartsDataSource()
        {
            UpdateChartDataSource?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns at most 10 predictions for the location first opened (Bag.Location), using the
        /// online provider when a sync connection is available.
        /// </summary>
        public void DoGetSearchPredictionsCommand(string filterText, Action<List<string>> handle)
        {
            AssetProviderFactory.GetSearchAssetProvider(SyncConnectionProbe.Instance.Available).GetSearchPredictions(
                filterText, 10, Bag.Location.ID, handle);
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class's main-thread
        /// dispatch.
        /// </summary>
        void ISerchableViewModel.InvokeOnMainThread(Action action)
        {
            base.InvokeOnMainThread(action);
        }

        protected override void OnTagsReadStarted()
		{
            base.OnTagsReadStarted();
            Log.Debug("OnTagsReadStarted()");

            // Each new read session starts with empty alert text and an active
            // incomplete-inventory monitor.
            ClearAlertMessages();
			incompleteInventoryMonitor.StartMonitoring();
		}
			
        /// <summary>
        /// Called per batch of reads. The counter is raised for the duration of the batch so
        /// StartTagReading will not start a new read meanwhile. Tags with empty IDs or rejected by
        /// IgnoreTag are skipped.
        /// </summary>
        protected override void OnTagsRead(List<ITag> tags)
		{
            lock (locker)
            {
                ++tagReadOperationCounter;
            }

			if (tags != null) 
			{
                foreach (var tag in tags) 
				{
                    if (string.IsNullOrEmpty(tag.ID)) 
                    {
                        continue;
                    }

                    if (IgnoreTag(tag))
                    {
                        continue;
                    }
                        
					// The tag type comes from the runtime class: BarcodeTag becomes Barcode,
					// BeaconTag becomes Beacon, and every other class is treated as RFID.
					var tagType = tag is BarcodeTag 
                        ? TagType.Barcode : tag is BeaconReaderFactory.BeaconTag ? TagType.Beacon : TagType.Rfid;

					if (TagRead(tagType, tag, false, false, DateTime.UtcNow))
                    {
                        AudioPlayer.Instance.RfIdTagBeep();
                    }
                }
			}

            lock (locker)
            {
                --tagReadOperationCounter;
            }
        }

        protected override void OnTagsReadCompleted()
        {
            incompleteInventoryMonitor.SuspendMonitoring();

            // Without a processed read since the last completion, no refresh is queued.
            if (!isTagRead)
            {
                return;
            }

            // The refresh runs from page 0, and the completed-operation counter is held for its
            // duration to block StartTagReading.
            ThreadPool.QueueUserWorkItem(
                (wait) =>
                    { 
                        lock (locker) 
                        {
                            ++tagReadCompeletdOperationCounter;
                        }
                        using (new LongMethodUserFeedback(this))
                        {
                            paginationInfo.CurrentAssetsCount = 0;
                            paginationInfo.CurrentPageNumber = 0;
                            UpdateAssetsList(false);
                        }
                        lock (locker) 
                        {
                            --tagReadCompeletdOperationCounter;
                        }
                    });
            
            // Cleared right after queueing, so reads that arrive while the refresh runs set it
            // again and cause another refresh.
            isTagRead = false;
            Log.Debug("OnTagsReadCompleted()");
        }

        /// <summary>
        /// Replays tags saved for this location but not committed. Each tag goes through TagRead
        /// with reInventory true, which skips GPS updates, saving the read again, battery warnings
        /// and StartInventory. The original read time and location are kept.
        /// </summary>
        protected void ReInventoryTags()
        {
            hasUnsavedData = false;
            var readedTags = DrabeLix.Core.Utils.InventoryHelper.Instance.GetReadedTagsForReinventory(selectedLocation);

            foreach (var readedTag in readedTags)
            {
                if (!string.IsNullOrEmpty(readedTag.Tag))
                {
                    hasUnsavedData = true;
                    var tagFound = readedTag.TagFound;
                    ITag tag;
                    switch (tagFound.TagType)
                    {
                        case Common.Entities.Enums.TagType.Barcode:  
                            tag = new BarcodeTag(tagFound.Tag);
                            break;
                        case Common.Entities.Enums.TagType.Beacon:
                            tag = BeaconReaderFactory.BeaconTag.GetBeaconTag(tagFound);
                            break;
                        default: // can be Common.Entities.Enums.TagType.EPC || Common.Entities.Enums.TagType.UPC
                            tag = new RfidTag(tagFound.Tag);
                            break;
                    }

                    // A stored location ID is resolved through locationsCache; without one,
                    // TagRead uses its default location logic.
                    Location closestLocation = null;
                    if (readedTag.LocationID.HasValue)
                    {
                        closestLocation = locationsCache.Get(readedTag.LocationID.Value);
                    }

                    TagRead(readedTag.TagType, tag, false, true, readedTag.ReadDateTime, closestLocation);
                }
            }

            // Refreshes and shows a notice only when at least one non-empty tag was replayed.
            if (hasUnsavedData)
            {
                UpdateAssetsList(false);
                ReportInfo("There is not committed changes.");
            }
        }

        /// <summary>
        /// Loads the location on a pool thread in a fixed order: provider, GPS cache, start date,
        /// find locations, counts and first page, asset cache, page number, mode command, criterion
        /// command and finally tag replay. Each mode and criterion command runs synchronously and
        /// reloads the list, so the last one applied decides what is shown.
        /// </summary>
        private void Initialize(bool nextLocation, InventoryPaginationInfo.Criteria criteria, int currentPageNumber = 0)
        {
            incompleteInventoryMonitor.Initialize(
                geometryPhysicalLocationProvider: geometryPhysicalLocationProvider,
                displayWarningMessageHandler: DisplayIncompleteInventoryWarning,
                getInventoridAssetsCountStatisticForLocationIDHandler: CalculateUnreadAssets,
                monitoringAllowedHandler: () => AutoInventory);

            // Cleared on the calling thread before the background work, so the PopulateAssets call
            // in that work starts from an empty set.
            foundLocationIDs.Clear();

            ThreadPool.QueueUserWorkItem(
                (wait) =>
                {
                    InventoryHelper.Instance.ClearReadedTags();

                    lock (locker)
                    {
                        // The provider depends on the configured load mode and on multiple-tag
                        // support; it is replaced on every Initialize.
                        assetProvider = AssetProviderFactory.GetInventoryAssetProvider(
                            ConfigurationManager.Instance.ApplicationConfiguration?.AssetsLoadMode ?? default(AssetsLoadMode),
                            ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.MultipleAssetTagsSupport ?? false);
                    }

                    using (new LongMethodUserFeedback(this))
                    {
                        using (new LongMethodUserFeedback(this))
                        {  
                            if (AutoInventory)
                            {
                                geometryPhysicalLocationProvider.InitializeCache();
                            }

                            // A fresh open lets InventoryHelper correct the start date for the
                            // location; advancing to a next location uses the current UTC time.
                            var inventoryStartDate = DateTime.UtcNow;
                            if (!nextLocation)
                            {
                                inventoryStartDate = InventoryHelper.Instance.GetCorrectInventoryStartDate(inventoryStartDate, selectedLocation.ID);
                            }
                            // Only expected-assets mode passes this date to the provider; other
                            // modes use InventoryStartDate.
                            assetProvider.UpdateInventoryStartDate(paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.ExpectedAssets ? inventoryStartDate : InventoryStartDate);

                            // With assets allowed at any level, finds cover the selected location
                            // and its children; otherwise they cover the leaf keys.
                            childLocationForForFind = AssetsInAnyLocationLevelAllowed 
                                ? locationManager.GetThisAndChildIds(selectedLocation.ID) : leafLocationIDs.Keys.ToList();

                            // Counts and the first page must be loaded before the cache and the
                            // mode commands, which depend on the prepared provider.
                            PopulateAssets();

                            FillAssetsCache();

                            paginationInfo.CurrentPageNumber = currentPageNumber;

                            // Exactly one of these mode commands applies, matching the current
                            // SelectedInventoryMode. Modes outside these four skip this step.
                            if (paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.UnreadAssets)
                            {
                                DoInventoryUnreadAssetsCommand(false);
                            }

                            if (paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.AllAssets)
                            {
                                DoInventoryAllAssetsCommand(nextLocation || !string.IsNullOrEmpty(paginationInfo.FilterText), false);
                            }

                            if (paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.AssetStatusCheck)
                            {
                                DoAssetStatusCheckCommand(false, inventoryStartDate);
                            }

                            if (paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.ExpectedAssets)
                            {
                                DoInventoryExpectedAssetsCommand(false, inventoryStartDate);
                            }

                            // Criterion All needs no call here because the mode commands already
                            // apply All, except UnreadAssets, which applies UnRead.
                            if (criteria == InventoryPaginationInfo.Criteria.Expected)
                            {
                                DoItemExpectedCommand(async: false);
                            }
                            else if (criteria == InventoryPaginationInfo.Criteria.Unexpected)
                            {
                                DoItemUnexpectedCommand(async: false);
                            }
                            else if (criteria == InventoryPaginationInfo.Criteria.Read)
                            {
                                DoItemReadCommand(async: false);
                            }
                            else if (criteria == InventoryPaginationInfo.Criteria.UnRead)
                            {
                                DoItemUnReadCommand(async: false);
                            }
                            else if (criteria == InventoryPaginationInfo.Criteria.LowBeaconBattery)
                            {
                                DoItemWithLowBeaconBatteryLevelCommand(async: false);
                            }
                            else if (criteria == InventoryPaginationInfo.Criteria.UnreadInCurrentCycle)
                            {
                                DoItemUnReadInCurrentInventoryCycleCommand(async: false);
                            }

                            // Only a fresh open replays saved reads; a next location starts clean.
                            if (!nextLocation)
                            {
                                ReInventoryTags();
                            }
                        }
                    }

                    // Runs after the feedback scopes have closed, so beacon reading starts two
                    // seconds after loading has finished.
                    if (Bag != null && Bag.AutoStartInventory)
                    {
                        HidePanel();
                        Task.Factory.StartNew(async () => 
                            {
                                await Task.Delay(TimeSpan.FromSeconds(2));
                                StartBeaconsReading(true);
                            });
                    }
                });
        }
            
        public void TryToGetGpsLocationAndCommitInventory(Action doneHandler)
        {
            // A GPS fix for the commit is requested only when GPS is configured and auto-inventory
            // is off; otherwise the commit runs immediately without a location.
            if (AssetContext.Instance.AssetConfiguration.GpsConfigurationEnabled && !AssetContext.Instance.AssetConfiguration.AutoInventory)
            {
            	Log.Debug("TryToGetGpsLocationAndCommitInventory(Action doneHandler)");

                StartProgress();

                var gpsSettings = new GpsSettingManager().Get();
            	geoWatcher.Start(new MvxGeoLocationOptions
            	    {
            	        EnableHighAccuracy = gpsSettings.EnableHighAccuracy,
            	        MaximumAge = gpsSettings.MaximumAge,
            	        Timeout = gpsSettings.Timeout,
            	        MinAccuracy = AssetContext.Instance.AssetConfiguration.MinGpsAccuracy
            	    },
            		location => GeoLocationFound(location, doneHandler),
                    error => FindGeoLocationError(doneHandler));
            }
            else
            {
                CommitInventory(doneHandler);
            }
        }

        /// <summary>
        /// Reopens the child screen recorded before the state was saved. DisplayAssets calls this
        /// after every list update, so it also runs on normal refreshes; all three restore flags
        /// must be set for anything to happen.
        /// </summary>
        public override void RestoreChildView() 
        {
            if (IsSupportInstanceState && IsRestoreInstanceState && IsRestoreChildInstanceView) 
            {
                if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssetsMapViewModel))))
                {
                    OpenMap();
                    base.RestoreChildView();
                }

                // The edit screen is reopened as "add" only when addAsset was saved as true; the
                // edit case further down needs a selected item.
                if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssetEditViewModel))) && addAsset)
                {
                    DoAddNewAssetCommand();
                    base.RestoreChildView();
                }

                // Details, find and edit all need a selected item; the ListViewAssets setter
                // provides it by reselecting selectedAssetId.
                if (SelectedItem != null) 
                {
                    if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(OfflineAssetDetailsViewModel))) && detailsAsset)
                    {
                        DoAssetDetailsCommand(SelectedItem);
                    }

                    // && binds tighter than ||, so saved tag-details state alone reopens find,
                    // while saved asset-details state needs findAsset as well.
                    if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssetTagDetailsViewModel))) || 
                        InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(OfflineAssetDetailsViewModel))) && findAsset)
                    {
                        DoFindAssetCommand(SelectedItem);
                    }
                    else if (InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssetEditViewModel))) && editAsset)
                    {
                        DoEditItemCommand(SelectedItem);
                    }

                    base.RestoreChildView();
                }
            }
        }

        /// <summary>
        /// Saves the selection, the child-screen flags and the paging state. Enum values are stored
        /// as ints and cast back in RestoreInstanceState.
        /// </summary>
        public override void SaveInstanceState() 
        {
            if (SelectedItem?.Asset != null)
            {
                InstanceState.Add("SelectedAssetID", SelectedItem.Asset.ID);
            }

            InstanceState.Add("AddAsset", addAsset);
            InstanceState.Add("EditAsset", editAsset);
            InstanceState.Add("FindAsset", findAsset);
            InstanceState.Add("DetailsAsset", detailsAsset);

            if (paginationInfo != null) 
            {
                InstanceState.Add("FilterText", paginationInfo.FilterText);
                // Saved from paginationInfo rather than the bound properties, so the values are
                // the ones the provider was last prepared with.
                InstanceState.Add("InventoryMode", (int)paginationInfo.SelectedInventoryMode);
                InstanceState.Add("Criteria", (int)paginationInfo.DisplayCriteria);
                InstanceState.Add("CurrentPageNumber", paginationInfo.CurrentPageNumber);
            }

            base.SaveInstanceState();
        }
            
        /// <summary>
        /// Restores the flags and paging state before calling Initialize, which then loads with the
        /// restored mode, criterion and page instead of the defaults.
        /// </summary>
        public override void RestoreInstanceState()
        {
            if (InstanceState.ContainsKey ("SelectedAssetID"))
            {
                selectedAssetId = InstanceState.GetInt("SelectedAssetID");
            }

            if (InstanceState.ContainsKey("AddAsset"))
            {
                addAsset = InstanceState.GetBoolean("AddAsset");
            }

            if (InstanceState.ContainsKey("EditAsset"))
            {
                editAsset = InstanceState.GetBoolean("EditAsset");
            }

            if (InstanceState.ContainsKey("FindAsset"))
            {
                findAsset = InstanceState.GetBoolean("FindAsset");
            }

            if (InstanceState.ContainsKey("DetailsAsset"))
            {
                detailsAsset = InstanceState.GetBoolean("DetailsAsset");
            }

            if (InstanceState.ContainsKey ("FilterText") && paginationInfo != null) 
            {
                FilterText = InstanceState.GetString("FilterText");

                if (paginationInfo != null) 
                {
                    paginationInfo.FilterText = FilterText; 
                }
            }

            // Page 0 is used when no page was saved.
            int currentPageNumber = 0;
            if (InstanceState.ContainsKey("CurrentPageNumber") && paginationInfo != null) 
            {
                currentPageNumber = paginationInfo.CurrentPageNumber = InstanceState.GetInt("CurrentPageNumber");
            }

            InventoryPaginationInfo.Criteria criteria = InventoryPaginationInfo.Criteria.All;
            if (InstanceState.ContainsKey("Criteria"))
            {
                criteria = (InventoryPaginationInfo.Criteria)InstanceState.GetInt("Criteria");
                if (paginationInfo != null) 
                {
                    paginationInfo.DisplayCriteria = criteria;
                }
            }

            if (InstanceState.ContainsKey ("InventoryMode") && paginationInfo != null) 
            {
                paginationInfo.SelectedInventoryMode = (InventoryPaginationInfo.InventoryMode)InstanceState.GetInt("InventoryMode");
            }

            // This is the deferred Initialize that the constructor skips when RestoreState is set.
            Initialize(false, criteria, currentPageNumber);

            base.RestoreInstanceState();
        }

        #endregion

		#region PrivateMethods

        public void OpenCamera(Action<string, bool, bool> handler)
        {
            var cameraController = this.GetService<ICameraController>();

            // The handler and the opening/closed callbacks are attached before the source dialog,
            // so whichever source is picked reports through them.
            cameraController.CameraResultHandler = handler;

            cameraController.CameraOpening = () =>
            {
                CameraOpening?.Invoke();
            };

            cameraController.CameraClosed = () =>
            {
                CameraClosed?.Invoke();
            };

            // Three choices: camera, gallery, or cancel, which does nothing.
            ShowDialog("Please select image source", 
                () => cameraController.OpenCamera(View), "From Camera", 
                () => cameraController.OpenGalery(View), "From Gallery",
                () => 
                {
                }, "Cancel");
        }

        public Action<string, bool, bool> OpenCameraResultHandler { get; set; }

        /// <summary>
        /// Opens the attachment screen for SelectedItem with the image path. The gallery flag is
        /// passed through, and an error is shown when no image was captured.
        /// </summary>
        public void OpenCameraResult(string data, bool success, bool fromGalery)
        {
            if (success)
            {
                RequestNavigate<AttachmentsViewModel>(new AttachmentsViewModel.ViewModelBag
                {
                    AssetId = SelectedItem.Asset.ID,
                    AssetGuidId = SelectedItem.Asset.GuidID,
                    Path = data,
                    AssetName = SelectedItem.AssetName,
                    AttachmentName = DisplayTextProvider.GetAttachmentName(SelectedItem.Asset, data),
                    IsNew = SelectedItem.Asset.IsNew,
                    ImageFromGalery = fromGalery
                });
            }
            else
            {
                ReportError("Unable to take picture.");
            }
        }

        /// <summary>
        /// Stops the watcher and progress, then offers to commit without a location. No leaves the
        /// inventory uncommitted.
        /// </summary>
        private void FindGeoLocationError(Action doneHandler)
        {
            geoWatcher.Stop();
            StopProgress();

            ShowDialog("Unable to get current geo-location. Assets will be saved without Geo Location capturing. Do you want to continue?",
                () =>
                {
                },
                Resources.No,
                () =>
                {
                    CommitInventory(doneHandler);
                },
                Resources.Yes);
        }

        /// <summary>
        /// Stops the watcher and progress, then validates the fix. With a minimum accuracy of 20 m,
        /// a fix of 35 m triggers the prompt and a fix of 15 m commits with the point; a minimum of
        /// 0 disables the check. Accuracy is stored truncated to an int.
        /// </summary>
        private void GeoLocationFound(MvxGeoLocation location, Action doneHandler)
        {
            geoWatcher.Stop();
            StopProgress();

            if (location != null)
            {
                var minGpsAccuracy = AssetContext.Instance.AssetConfiguration.MinGpsAccuracy;
                if (minGpsAccuracy > 0 && location.Coordinates.Accuracy > minGpsAccuracy)
                {
                    Log.Debug("GeoLocationFound. Wrong GPS Accuracy.");
                    var message = "Gps accuracy should be less or equal than default accuracy."
                        + string.Format(" Default accuracy is {0}, current accuracy is {1} meters.", minGpsAccuracy, location.Coordinates.Accuracy)
                        + " Do you want to commit inventory without Geo Location capturing?";

                    ShowDialog(message,
                        () =>
                        {
                        },
                        Resources.No,
                        () =>
                        {
                            CommitInventory(doneHandler);
                        },
                        Resources.Yes);
                    return;
                }

                var geoLocation = new GeoLocationPoint
                {
                    Accuracy = (int)location.Coordinates.Accuracy,
                    Latitude = location.Coordinates.Latitude,
                    Longitude = location.Coordinates.Longitude
                };

                CommitInventory(geoLocation, doneHandler);
                return;
            }

            // A null location also falls back to the prompt for committing without a location.
            Log.Debug("GeoLocationFound. Wrong GPS Coordinates.");
            ShowDialog("Couldn't get current Geo location. Do you want to commit inventory without Geo Location capturing?",
                () =>
                {
                },
                Resources.No,
                () =>
                {
                    CommitInventory(doneHandler);
                },
                Resources.Yes);
        }

        /// <summary>
        /// Loads the counters and the first page from a freshly initialized provider. Expected,
        /// Read and Unexpected come from the provider; UnSynced comes from the stored tags of the
        /// same locations.
        /// </summary>
        private void PopulateAssets()
        {
            assetCount.ClearAll();

			var locationIds = new List<int>();
			// Location ID -1 is passed to the provider on its own, in place of the leaf keys.
			if (selectedLocation.ID != -1) 
			{
				locationIds.AddRange(leafLocationIDs.Keys);
			} 
			else 
			{
				locationIds.Add (-1);
			}

			AssetsCount assetCounts;
			assetProvider.Initialize(
				locationIDs: locationIds, 
				locationIDsForFind: childLocationForForFind, 
				capabilities: AppServiceInfo.Instance.AssetCenterClient.Capabilities, 
				inventoriedLocationIds: foundLocationIDs
				, assetCount: out assetCounts
                );

            assetCount.Expected = assetCounts.Expected;
            assetCount.Read = assetCounts.Read;
            assetCount.Unexpected = assetCounts.Unexpected;

            // The total must be set before GetItemsByPage, which limits its range by it.
            paginationInfo.TotalAssets = assetProvider.GetCount();

			// Items are added without clearing viewAssets; the first PopulateViewAssets call
			// rebuilds the set.
			foreach (var asset in GetItemsByPage())
			{
                viewAssets.Add(new OfflineInventoryItemViewModel(
					inventoryViewModel: this, 
					inventoryData: this, 
					asset: asset, 
					isAssetStatusCheck: IsAssetStatusCheck, 
					assetStatusCheckDate: startAssetStatusCheckDate,
					inventoryExpectedAssets: InventoryExpectedAssets, 
					inventoryExpectedAssetsDate: startInventoryExpectedAssetsDate, 
					getUpcEpcAssociationByBeaconID: GetUpcEpcAssociationByBeaconID));
			}

			assetCount.UnSynced =  tagsFoundManager.GetCountOfItemsByLocation(locationIds);
            // The tag set is replaced only when the manager returns a list; with online mode off
            // the field is left as it is.
            if (UseOnlineModeToHandleInventoryExceptions) 
            {
                var unsyncedTags = tagsFoundManager.GetItemsByLocation(locationIds);
                lock (locker)
                {
                    if (unsyncedTags != null)
                    {
                        this.unsyncedTags = new HashSet<TagFound>();
                        foreach (var unsyncedTag in unsyncedTags)
                        {
                            this.unsyncedTags.Add(unsyncedTag);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Rebuilds the current page range under locker, including the database fetch.
		/// </summary>
		private void PopulateViewAssets()
		{
            lock (locker)
            {
                viewAssets.Clear();
                foreach (var asset in GetItemsByPage())
                {
                    // At leaf level, or when any level is allowed, each listed asset is moved to
                    // the selected location before it is wrapped.
                    if (IsLeafLocation)
                    {
                        asset.LocationID = selectedLocation.ID;
                    }

                    viewAssets.Add(new OfflineInventoryItemViewModel(
                        inventoryViewModel: this, 
                        inventoryData: this, 
                        asset: asset, 
                        isAssetStatusCheck: IsAssetStatusCheck,
                        assetStatusCheckDate: startAssetStatusCheckDate, 
                        inventoryExpectedAssets: InventoryExpectedAssets,
                        inventoryExpectedAssetsDate: startInventoryExpectedAssetsDate,
                        getUpcEpcAssociationByBeaconID: GetUpcEpcAssociationByBeaconID));
                }
            }
		}

        /// <summary>
        /// Pending item changes are written first because assetsToMove is filled by
        /// ProcessChangedAsset; only pending moves make the view dirty.
        /// </summary>
        public override bool IsDirty()
        {
            ProcessChangedAssets();
            return assetsToMove.Count > 0;
        }

		/// <summary>
		/// With pending moves, AssetsToMove gets a snapshot and the move screen opens; doneHandler
		/// is not called on that path, and approval is handled by DoAssetsMovingApproved. Without
		/// moves, the inventory is committed, the unsaved flag is cleared and doneHandler runs.
		/// </summary>
		private void CommitChanges(Action doneHandler)
		{
            try
            {
                Log.Debug("CommitChanges(Action doneHandler)");

                ProcessChangedAssets();
                if (assetsToMove.Count > 0)
                {
                    AssetsToMove = assetsToMove.Values.ToList();
                    RequestNavigate<OfflineMoveAssetsViewModel>(new OfflineMoveAssetsViewModel.ViewModelBag {InventoryData = this });
                }
                else
                {
                    // The handler clears hasUnsavedData only after a commit has gone through,
                    // including the GPS prompts.
                    TryToGetGpsLocationAndCommitInventory(() =>
                    {
                        hasUnsavedData = false;
                        doneHandler();
                    });
                }
            }
            catch (Exception ex)
            {
                Log.Error("Cannot commit changes.", ex);
                ReportError(Resources.ErrorDuringUpdateLocalDatabase.Replace("$MESSAGE", ex.Message));
            }
		}

        private void CommitInventory(Action doneHandler)
        {
            CommitInventory(null, doneHandler);
        }

        /// <summary>
        /// Commits assets for the current user while keeping their modification markers.
        /// Unassociated assets are calculated for the modified locations before the markers are
        /// cleared, then tags and InventoryHelper are committed. doneHandler runs last.
        /// </summary>
        private void CommitInventory(GeoLocationPoint geoLocation, Action doneHandler)
        {
            Log.Debug("CommitInventory() Begin.");
            if (!assetsManager.UpdateGeoLocation(geoLocation))
            {
                assetsManager.UpdateGeoLocation(geoLocation);
            }
            assetsManager.CommitInventory(AppServiceInfo.Instance.User.ID, clearSysModificationType: false);
            assetsManager.CalculateUnassociatedAssetsForModifiedLocations();
            assetsManager.ClearSysModificationType();

            tagsFoundManager.CommitInventory(geoLocation);
            InventoryHelper.Instance.CommitInventory();

            doneHandler?.Invoke();
            Log.Debug("CommitInventory() End.");
        }

		/// <summary>
		/// Writes every pending item in one transaction: all of them commit or all roll back. Locks
		/// are taken in the order ManagerBase.DbLocker, then locker. The pending set is cleared
		/// afterwards whether the transaction committed or rolled back.
		/// </summary>
		private void ProcessChangedAssets()
		{
			if (changedAssets.Count == 0)
			{
				return;
			}

            lock(ManagerBase.DbLocker) 
            {
    			using (var connection = assetProvider.GetDbConnection())
    			{
    				using (var transaction = new SqlTransaction(connection))
    				{
    					try
    					{
    						lock(locker) 
    						{
    							foreach(var asset in changedAssets) 
    							{
    								ProcessChangedAsset(connection, asset);
    							}
    						}

    						// Reached only when every item was written without an exception.
    						transaction.Commit();
    					}
    					catch (Exception ex)
    					{
    						transaction.Rollback();
                            Log.Error("Cannot process changed assets.", ex);
                            ReportError(Resources.ErrorDuringUpdateLocalDatabase.Replace("$MESSAGE", ex.Message)); 
    					}
    				}
    			}
            }

            lock (locker) 
            {
    			changedAssets.Clear();
            }
		}

		/// <summary>
		/// Items whose ID has been removed from changedAssetIDs, for example by
		/// DoRemoveItemCommand, are skipped.
		/// </summary>
		private void ProcessChangedAsset(ISQLiteConnection connection, OfflineInventoryItemViewModel viewAsset)
		{
			lock(locker) 
			{
				if (!changedAssetIDs.ContainsKey(viewAsset.Asset.ID))
				{
					return;
				}
			}

            // Moved assets are collected here, which is what makes CommitChanges open the move
            // screen.
            if (viewAsset.AssetStatus == AssetStatus.Moved)
            {
                assetsToMove[viewAsset.Asset.ID] = viewAsset.Asset;
            }

			// Missing assets are still written but are not marked with an inventory time or as
			// edited.
			if (viewAsset.AssetStatus != AssetStatus.Missing)
			{
				viewAsset.Asset.MarkModification(AssetModificationType.InventoryTimeChanged);
                viewAsset.Asset.MarkOperationType(AssetOperationType.Edit);
			}

            assetProvider.UpdateSensorsValue(connection, viewAsset.Asset);
			assetProvider.UpdateAssetStatus(connection, viewAsset.Asset, locationsCache);
		}

        /// <summary>
        /// During beacon auto-inventory, each read asset is written and committed at once on the
        /// given connection instead of waiting for a manual commit.
        /// </summary>
        private void CommitAssetChanges(ISQLiteConnection connection, OfflineInventoryItemViewModel viewAsset)
        {
            if (AutoInventory && BeaconsReadingStarted && viewAsset != null)
            {
                var asset = viewAsset.Asset;
                if (asset != null)
                {
                    ProcessChangedAsset(connection, viewAsset);
                    assetsManager.CommitInventory(connection, asset.ID, AppServiceInfo.Instance.User.ID);
                }
            }
        }
            
        /// <summary>
        /// Preloads up to AssetsCacheSizeLimit assets in the current sort order so most tag lookups
        /// skip the database.
        /// </summary>
        private void FillAssetsCache()
        {
            assetsCache?.Clear();

            var cacheSize = ConfigurationManager.Instance.ApplicationConfiguration.AssetsCacheSizeLimit;
            var cachedAssets = assetProvider.GetAssets(0, cacheSize, SortBy, MultipleAssetTagsSupport); 
            lock (locker)
            {
                if (cachedAssets != null)
                {
                    if (assetsCache == null)
                    {
                        assetsCache = new HashSet<Asset>();
                    }

                    foreach (var asset in cachedAssets)
                    {
                        assetsCache.Add(asset);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first cached asset whose field for the tag type equals the value; with
        /// multiple tags, any of its AssetTags can match too. Barcode and every type other than
        /// beacon and RFID compare against UPC.
        /// </summary>
        private bool TryGetAssetFromCache(TagType tagType, string tagValue, out Asset asset)
        {
            if (assetsCache != null)
            {
                switch (tagType)
                {
                    case TagType.Beacon :                        
                        asset = assetsCache.FirstOrDefault(a => 
                            a.BeaconID == tagValue || (MultipleAssetTagsSupport && a.AssetTags.Any(tag => tag.BeaconID == tagValue)));
                        break;
                    case TagType.Rfid :
                        asset = assetsCache.FirstOrDefault(a => 
                            a.Epc == tagValue || (MultipleAssetTagsSupport && a.AssetTags.Any(tag => tag.Epc == tagValue)));
                        break;
                    default:                        
                        asset = assetsCache.FirstOrDefault(a => 
                            a.Upc == tagValue || (MultipleAssetTagsSupport && a.AssetTags.Any(tag => tag.Upc == tagValue)));
                        break;
                }

                return asset != null;
            }

            asset = null;
            return false;
        }

        /// <summary>
        /// The provider is asked for the range up to the end of the current page. With a page size
        /// of 50 and 120 assets, page 1 gives skip 50 and end 100, so assets 50 to 99 are fetched,
        /// and page 2 fetches 100 to 119. CurrentAssetsCount is set to the end index.
        /// </summary>
        private IEnumerable<Asset> GetItemsByPage()
        {
            var skip = paginationInfo.CurrentPageNumber * paginationInfo.InventoryPaginationSize;

            var numberToTake = (skip + paginationInfo.InventoryPaginationSize) < paginationInfo.TotalAssets 
                ? (skip + paginationInfo.InventoryPaginationSize) : paginationInfo.TotalAssets;
            paginationInfo.CurrentAssetsCount = numberToTake;

            var skipValue = skip;
            // When nothing is shown yet, the fetch starts at 0, so opening directly on page 1
            // loads assets 0 to 99 in one call.
            if (ListViewAssets == null || (ListViewAssets != null && !ListViewAssets.Any ())) {
                skipValue = 0;
            }

			return assetProvider.GetAssets(skipValue, numberToTake - skipValue, SortBy, false);
        }

        /// <summary>
        /// Builds the bound list. The page items are copied under locker. A fresh (non-append)
        /// build puts unsynced tags first, and an append keeps the current items. Filters are then
        /// applied by mode and criterion. The finally block assigns the list and restores the child
        /// view even if filtering throws.
        /// </summary>
        private void DisplayAssets(bool append) 
        {
            List<OfflineInventoryItemViewModel> tempViewAssets = new List<OfflineInventoryItemViewModel>();
            lock (locker) 
            {
                tempViewAssets = viewAssets.ToList();
            }
            using (new LongMethodUserFeedback(this))
            {
                var allAssets = new List<OfflineInventoryItemViewModel>();
                // Tags are shown only on a fresh build, so paging with append does not repeat
                // them.
                if (!append && UseOnlineModeToHandleInventoryExceptions && unsyncedTags != null)
                {
                    lock (locker)
                    {
                        allAssets.AddRange(unsyncedTags.Select(tag => new OfflineInventoryItemViewModel(
                            inventoryViewModel: this,
                            inventoryData: null,
                            tag: tag,
                            getUpcEpcAssociationByBeaconID: GetUpcEpcAssociationByBeaconID)));
                    }
                }
                if (append && ListViewAssets != null)
                {
                    allAssets.AddRange(ListViewAssets);
                }

                try
                {
                    foreach (var item in tempViewAssets)
                    {
                        // In unread-assets mode, and in expected-assets mode under the UnRead
                        // criterion, assets already committed in this cycle are hidden.
                        if (paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.UnreadAssets && item.AssetStatus == AssetStatus.Committed)
                        {
                            continue;
                        }

                        if (InventoryExpectedAssets && paginationInfo.DisplayCriteria == InventoryPaginationInfo.Criteria.UnRead && item.AssetStatus == AssetStatus.Committed)
                        {
                            continue;
                        }

                        // The LowBeaconBattery criterion keeps only items flagged with low
                        // battery; UpdateViewMode sets LoadAllPages for this criterion.
                        if (paginationInfo.DisplayCriteria == InventoryPaginationInfo.Criteria.LowBeaconBattery && !item.LowBeaconBattery)
                        {
                            continue;
                        }

                        allAssets.Add(item);
                    }
                }
                finally
                {
			        ListViewAssets = allAssets;
                    RestoreChildView();
                }
            }
        }

		/// <summary>
		/// Processes one read. It returns true when an existing asset was matched or an unmatched
		/// tag was stored, and false for duplicates, location tags, filtered or new assets, and
		/// failures. readTag true (re-reads from Refresh and server sync) skips the duplicate check
		/// and the new-asset branch. reInventory true (replay) skips GPS updates, saving the read,
		/// battery warnings and StartInventory.
		/// </summary>
		private bool TagRead(TagType tagType, ITag tag, bool readTag, bool reInventory, DateTime inventoryDate, Location closestLocation = null)
		{
			try
            {
                if (string.IsNullOrEmpty(tag.ID))
                {
                    return false;                    
                }

                var found = false;
				using (var connection = assetProvider.GetDbConnection()) 
				{
					// Beacon positions are updated before the duplicate check, so repeated reads
					// of the same beacon still refresh its location, at most once every five
					// seconds.
					if (!reInventory)
					{
                        UpdateGpsLocationForReadAssetOrTag(connection, tagType, tag, inventoryDate);
					}

				    // The duplicate check and the insertion take the lock separately; readedTags
				    // is cleared on each list refresh.
				    lock (locker)
                    {
                        if (!readTag && readedTags.Contains(tag.ID))
                        {
                            return false;
                        }
                    }

                    lock(locker)
				    {
				        if (!readTag) 
                        {
				    		readedTags.Add(tag.ID);
				    	}
				    }

                    // Tags belonging to the selected location or to any location are not inventory
                    // items.
                    if (IsLocationTag(connection, SelectedLocation, tagType, tag))
					{
						return false;
					}

					var asset = GetAssetByTag(connection, tagType, tag.ID);

                    // Unknown tags are dropped in expected-assets mode and during beacon
                    // auto-inventory.
                    if (asset == null && InventoryExpectedAssets) 
                    {
                        return false;
                    }

                    if (asset == null && AutoInventory && BeaconsReadingStarted)
                    {
                        return false;
                    }

				    if (AutoInventory && !reInventory && BeaconsReadingStarted)
				    {
						List<Location> neigborhoodLocations;
						Location farNeigbor;
                        MvxGeoLocation coordinates;

						// During beacon auto-inventory, the reader's current position replaces
						// closestLocation. Located places are added to foundLocationIDs and
						// reported to the incomplete-inventory monitor.
						closestLocation = geometryPhysicalLocationProvider.FindLocationNearBy(geoWatcher, 30, 
							out neigborhoodLocations, out farNeigbor, out coordinates);
						
						LogInventoryInfo(neigborhoodLocations, farNeigbor, closestLocation, tag.ID, coordinates);

                        if (closestLocation != null && leafLocationIDs.ContainsKey(closestLocation.ID))
                        {
                            PopulateLeafLocationIDs(closestLocation, leafLocationIDs);
                        }

						if (closestLocation != null && !foundLocationIDs.Contains(closestLocation.ID))
						{
							foundLocationIDs.Add(closestLocation.ID);
						}

						incompleteInventoryMonitor.TagRead(tagType, tag, closestLocation);
				    }
				    
					// Saved so ReInventoryTags can replay the read if the screen closes before a
					// commit.
					if (!reInventory)
                    {
						InventoryHelper.Instance.SaveReadedTag(tag, tagType, inventoryDate, closestLocation);                        
					}

                    // Tag types other than these three keep the default InventoryType.
                    var inventoryType = default(InventoryType);
                    switch (tagType)
					{
						case TagType.Barcode:
							inventoryType = InventoryType.Barcode;
							break;
						case TagType.Rfid:
							inventoryType = InventoryType.Epc;
							break;
						case TagType.Beacon:
							inventoryType = InventoryType.Beacon;
							break;
					}

                    // New assets are handled only when they already belong to the selected
                    // location or the leaf set. An existing pending item is reused, the read is
                    // counted once, and the method returns false even on success, so no beep is
                    // played for them.
                    if (asset != null && asset.IsNew && !readTag) 
                    {
                        lock (locker)
                        {
                            if (asset.LocationID == selectedLocation.ID || leafLocationIDs.ContainsKey(asset.LocationID)) 
                            {
                                var viewAsset = changedAssets.FirstOrDefault(a => a.Asset?.ID == asset.ID);
                                if (viewAsset == null) 
                                {
                                    var item = new OfflineInventoryItemViewModel(
                                        inventoryViewModel: this, 
                                        inventoryData: this, 
                                        asset: asset, 
                                        isAssetStatusCheck: IsAssetStatusCheck, 
                                        assetStatusCheckDate: startAssetStatusCheckDate,
                                        inventoryExpectedAssets: InventoryExpectedAssets, 
                                        inventoryExpectedAssetsDate: startInventoryExpectedAssetsDate,
                                        getUpcEpcAssociationByBeaconID: GetUpcEpcAssociationByBeaconID);
                                    AddChangedAsset(item, updateGpsLocation: true);

                                    if (!readAssets.Contains(item.Asset.ID)) 
                                    {
                                        readAssets.Add(item.Asset.ID);
                                    }

                                    viewAsset = item;
                                }

                                if (viewAsset.Asset != null) 
                                {
                                    BeaconSensorsHelper.AssignSensorsValueToTheAsset(tag, viewAsset.Asset);
                                    UpdateReadAsset(viewAsset, inventoryDate, closestLocation, inventoryType);
                                    CommitAssetChanges(connection, viewAsset);    
                                }

                                return false;
                            }
                        }
                    }

                    // In expected-assets mode, assets outside the inventoried locations, and
                    // assets already changed in this session, are ignored.
                    if (asset != null && InventoryExpectedAssets) 
                    {
                        lock (locker)
                        {
                            if (asset.LocationID != selectedLocation.ID && !leafLocationIDs.ContainsKey(asset.LocationID)) 
                            {
                                return false;
                            }
                        }
                        lock (locker)
                        {
                            if (changedAssetIDs.ContainsKey(asset.ID)) 
                            {
                                return false;
                            }
                        }
                    }

					// In unread-assets mode, assets outside the selected location (at leaf level)
					// or outside the leaf set (during auto-inventory) are ignored, as are assets
					// already changed.
					if (asset != null && paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.UnreadAssets) 
                    {
                        if ((IsLeafLocation && asset.LocationID != selectedLocation.ID) || 
                            (AutoInventory && asset.LocationID != selectedLocation.ID && !leafLocationIDs.ContainsKey(asset.LocationID))) {
							return false;
						}
                        lock (locker)
                        {
                            if (changedAssetIDs.ContainsKey(asset.ID)) 
                            {
                                return false;
                            }
                        }
					}

					if (asset != null) 
					{
						lock (locker)
                        {
                            // First read of an asset that is not in an inventoried location. Its
                            // status decides the counters: Unexpected or higher adds one to
                            // Unexpected; otherwise a first count adds one to Expected, and also
                            // to Read when the inventory time is on or after the start date.
                            if (!changedAssetIDs.ContainsKey(asset.ID) && !leafLocationIDs.ContainsKey(asset.LocationID))
                            {
    							var viewAsset = new OfflineInventoryItemViewModel(
                                    inventoryViewModel: this, 
                                    inventoryData: this, 
                                    asset: asset,
    								isAssetStatusCheck: IsAssetStatusCheck, 
                                    assetStatusCheckDate: startAssetStatusCheckDate,
    								inventoryExpectedAssets: InventoryExpectedAssets, 
                                    inventoryExpectedAssetsDate: startInventoryExpectedAssetsDate,
                                    getUpcEpcAssociationByBeaconID: GetUpcEpcAssociationByBeaconID);
                                BeaconSensorsHelper.AssignSensorsValueToTheAsset(tag, asset);
                                if (!reInventory)
                                {
                                    DisplayBeaconBatteryWarning(tag as BeaconReaderFactory.BeaconTag, asset.DisplayText, 
                                        Resources.BeaconBatteryWarningForAssetTemlate);
                                }
                                AddChangedAsset(viewAsset, updateGpsLocation: !reInventory);
                                UpdateReadAsset(viewAsset, inventoryDate, closestLocation, inventoryType);
                                // The total grows only when the item matches the current criterion
                                // and filter, so the "Assets(x/y)" header stays consistent with
                                // the list.
                                if (assetProvider.DoesMatchCriteriaAndFilter(viewAsset.AssetStatus, viewAsset.Asset)) 
                                {
                                    paginationInfo.TotalAssets += 1;
                                    SetCurrentAssetsCount();
                                }

                                lock (locker)
                                {
                                    if (viewAsset.AssetStatus >= AssetStatus.Unexpected)
                                    {
                                        assetCount.Unexpected += 1;
                                    }
                                    else if (!readAssets.Contains(viewAsset.Asset.ID))
                                    {
                                        assetCount.Expected += 1;
                                        if (asset.InventoryTime >= InventoryStartDate)
                                        {
                                            assetCount.Read += 1;
                                        }
                                        readAssets.Add(viewAsset.Asset.ID);
                                    }
                                }

                                CommitAssetChanges(connection, viewAsset);                            
    						}
                            else
                            {
                                // Asset already changed, or in an inventoried location. The status
                                // is taken before UpdateReadAsset so the change can be detected:
                                // Read grows by one when the asset becomes Committed from another
                                // status (or is new) and has not been counted yet.
                                var viewAsset = new OfflineInventoryItemViewModel(
                                    inventoryViewModel: this, 
                                    inventoryData: this, 
                                    asset: asset,
                                    isAssetStatusCheck: IsAssetStatusCheck, 
                                    assetStatusCheckDate: startAssetStatusCheckDate,
                                    inventoryExpectedAssets: InventoryExpectedAssets, 
                                    inventoryExpectedAssetsDate: startInventoryExpectedAssetsDate,
                                    getUpcEpcAssociationByBeaconID: GetUpcEpcAssociationByBeaconID);
                                BeaconSensorsHelper.AssignSensorsValueToTheAsset(tag, asset);
                                if (!reInventory)
                                {
                                    DisplayBeaconBatteryWarning(tag as BeaconReaderFactory.BeaconTag, asset.DisplayText, 
                                        Resources.BeaconBatteryWarningForAssetTemlate);
                                }
                                AddChangedAsset(viewAsset, updateGpsLocation: !reInventory);
                                // Captured after AddChangedAsset, so changedAssetIDs also holds
                                // this pre-read status.
                                var previousAssetStatus = viewAsset.AssetStatus;
                                UpdateReadAsset(viewAsset, inventoryDate, closestLocation, inventoryType);
                                lock (locker)
                                {
                                    var isRead = readAssets.Contains(viewAsset.Asset.ID);
                                    
                                    if (viewAsset.AssetStatus == AssetStatus.Committed && 
                                        (previousAssetStatus != viewAsset.AssetStatus || asset.IsNew) && !isRead)
                                    {
                                        assetCount.Read += 1;
                                        readAssets.Add(viewAsset.Asset.ID);
                                    }
                                }

                                CommitAssetChanges(connection, viewAsset);
                            }
						}

						// found is set for every path that reaches here, including assets filtered
						// out of the counters above.
						found = true;
					} 
                    else if (IsLeafLocation || closestLocation != null)
                    {
						// Unmatched tags are stored only in InventoryScan mode outside
						// expected-assets mode, and only at leaf level or when auto-inventory
						// resolved a location.
						if (inventoryMode == InventoryMode.InventoryScan && !InventoryExpectedAssets)
						{
							TagFound tagFound = tagsFoundManager.GetItemsByTagValue(connection, tag.ID, tagType);
							Location location = closestLocation ?? selectedLocation;

							// A missing or already committed TagFound starts a new pending record,
							// reusing the committed row if there is one. UnSynced grows when the
							// row is new or its location differs: a tag committed at location 5
							// and read again at 5 is not counted, but read at 7 it is.
							if (tagFound == null || tagFound.SysIsCommitted)
							{
                                var add = tagFound != null;
                                if (tagFound == null || tagFound.LocationID != location.ID) 
                                {
                                    assetCount.UnSynced += 1; 
                                }
								// add is true when a committed row exists; that row is updated in
								// place instead of inserting a new one.
								if (!add)
								{
									tagFound = new TagFound();
								}
                                SetTagFoundValues(tagType, tag.ID, tagFound, inventoryDate, location.ID);
								tagFound.SysIsCommitted = false;
                                if (!reInventory)
                                {
								    UpdateTagGpsLocation(tagFound);
                                }

                                BeaconSensorsHelper.AssignSensorsValueToTheTagFound(tag, tagFound);
                                if (!reInventory)
                                {
                                    DisplayBeaconBatteryWarning(tag as BeaconReaderFactory.BeaconTag, tag.ID, 
                                        Resources.BeaconBatteryWarningForTagTemlate);
                                }

                                if (add) 
                                {
                                    tagsFoundManager.UpdateTag(connection, tagFound, AppServiceInfo.Instance.AssetCenterClient.Capabilities);
                                } 
                                else 
                                {
                                    tagsFoundManager.AddTag(connection, tagFound, AppServiceInfo.Instance.AssetCenterClient.Capabilities);
                                }

								// The set avoids duplicates by tag type and value, since TagFound
								// instances from different reads are distinct objects.
								if (UseOnlineModeToHandleInventoryExceptions) 
                                {
                                    if (unsyncedTags == null) 
                                    {
                                        unsyncedTags = new HashSet<TagFound>();
                                    }

                                    lock (locker)
                                    {
                                        if (!unsyncedTags.Any(t => tagFound.TagType == t.TagType && tagFound.Tag == t.Tag))
                                        {
                                            unsyncedTags.Add(tagFound);
                                        }
                                    }
                                }
							}
							else
							{
                                // A pending (uncommitted) row. In online mode UnSynced grows only
                                // when the tag is not yet in the set; otherwise it grows only when
                                // the tag moved to another location.
                                if (UseOnlineModeToHandleInventoryExceptions) 
                                {
                                    if (unsyncedTags == null) 
                                    {
                                        unsyncedTags = new HashSet<TagFound>();
                                    }

                                    lock (locker)
                                    {
                                        if (!unsyncedTags.Any(t => tagFound.TagType == t.TagType && tagFound.Tag == t.Tag))
                                        {
                                            assetCount.UnSynced += 1;
                                            unsyncedTags.Add(tagFound);
                                        }
                                    }
                                } 
                                else if (tagFound.LocationID != location.ID) 
                                {
                                    assetCount.UnSynced += 1;
                                }

                                BeaconSensorsHelper.AssignSensorsValueToTheTagFound(tag, tagFound);
                                if (!reInventory)
                                {
                                    DisplayBeaconBatteryWarning(tag as BeaconReaderFactory.BeaconTag, tag.ID, 
                                        Resources.BeaconBatteryWarningForTagTemlate);
                                }
								// The pending row is moved to the current location and time, then
								// stored.
								tagFound.ModificationTime = inventoryDate;
								tagFound.UserID = AppServiceInfo.Instance.User.ID;
								tagFound.LocationID = location.ID;
                                if (!reInventory)
                                {
								    UpdateTagGpsLocation(tagFound);
                                }
                                tagsFoundManager.UpdateTag(connection, tagFound, AppServiceInfo.Instance.AssetCenterClient.Capabilities);
							}

							found = true;
						}
                    }
                }

                // The first read of a session starts inventory timing with the date of the current
                // mode; replays do not.
                if (!reInventory && !hasUnsavedData)
                {
                    InventoryHelper.Instance.StartInventory(CurrentInventoryStartDate);
                }

                // Reached only when no earlier return fired, so duplicates and location tags do
                // not mark the view dirty.
                hasUnsavedData = true;
                isTagRead = true;
				return found;
			} 
            catch (Exception ex)
            {
                Log.Error("Tag read failed.", ex);
			}
			
            // Exceptions are logged without a user message, and the read counts as not found.
            return false;
		}

		/// <summary>
		/// A tag counts as a location tag when it equals the selected location's EPC (RFID) or UPC
		/// (barcode), has the beacon location-tag format, or exists in the stored location-tag
		/// table.
		/// </summary>
		private bool IsLocationTag(ISQLiteConnection connection, Location location, TagType tagType, ITag tag)
		{
			if ((tagType == TagType.Rfid) && (location.Epc == tag.ID))
			{
				return true;
			}

			if ((tagType == TagType.Barcode) && (location.Upc == tag.ID))
			{
				return true;
			}

            if (BeaconReaderFactory.BeaconTag.IsLocationTag(tag)) 
            {
                return true;
            }

			return locationTagsManager.Exist(connection, tag.ID);
		}

		/// <summary>
		/// Barcode and every type other than RFID and beacon are stored as UPC; IsEpc and
		/// IsBeaconID mirror the type.
		/// </summary>
		private void SetTagFoundValues(TagType tagType, string tagValue, TagFound tagFound, DateTime inventoryDate, int locationId)
		{
			if (tagType == TagType.Rfid)
			{
				tagFound.Epc = tagValue;
			}
            else if (tagType == TagType.Beacon) 
            {
                tagFound.BeaconID = tagValue;
            }
			else
			{
				tagFound.Upc = tagValue;
			}

			tagFound.ModificationTime = inventoryDate;
			tagFound.IsEpc = tagType == TagType.Rfid;
            tagFound.IsBeaconID = tagType == TagType.Beacon;
			tagFound.UserID = AppServiceInfo.Instance.User.ID;
			tagFound.LocationID = locationId;
		}

        /// <summary>
        /// Stamps the read asset. The location is set in this order: the auto-inventory position
        /// when one was found; otherwise, at leaf level in all-assets or status-check mode, the
        /// selected location; otherwise it is left as it is. The inventory time is set to the read
        /// time, cached data is cleared and the item state is recomputed.
        /// </summary>
        private void UpdateReadAsset(OfflineInventoryItemViewModel viewAsset, DateTime inventoryDate, Location closestLocation, InventoryType inventoryType)
        {
            viewAsset.Asset.UserID = AppServiceInfo.Instance.User.ID;

            if (AutoInventory && BeaconsReadingStarted && closestLocation != null)
            {
                viewAsset.Asset.LocationID = closestLocation.ID;
            }
            else if (IsLeafLocation)
            {
                if (paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.AllAssets || paginationInfo.SelectedInventoryMode == InventoryPaginationInfo.InventoryMode.AssetStatusCheck)
                {
                    viewAsset.Asset.LocationID = selectedLocation.ID;
                }
            }

            viewAsset.Asset.InventoryTime = inventoryDate;
            // The inventory type is only stored when the server capability list has the
            // save-inventory-type capability. A missing capability list means it is not stored.
            if (AppServiceInfo.Instance.AssetCenterClient.Capabilities?.Contains("DrabeLix.SaveInventoryType.v1.0") == true) 
            {
                viewAsset.Asset.VatInventoryType = inventoryType;
            }

            // Cached values are dropped so UpdateState works from the new location and time.
            viewAsset.Asset.ClearCachedData();
            viewAsset.UpdateState();
        }

        /// <summary>
        /// Applies a criterion and mode, stores the mode through InventoryModeManager and reloads.
        /// LoadAllPages is set only for LowBeaconBattery.
        /// </summary>
        private void UpdateViewMode(InventoryPaginationInfo.Criteria criteria, InventoryPaginationInfo.InventoryMode mode, bool updateReadCount, bool prepare, bool async)
        { 
            paginationInfo.LoadAllPages = criteria == InventoryPaginationInfo.Criteria.LowBeaconBattery;
            paginationInfo.DisplayCriteria = criteria;
            paginationInfo.SelectedInventoryMode = mode;
            inventoryModeManager.SetInventoryType(mode);

            // Switching to status-check or expected-assets mode resets Read to 0; other modes keep
            // the current value.
            if (updateReadCount) 
            {
                tempAssetCountRead = assetCount.Read;
                assetCount.Read = mode == InventoryPaginationInfo.InventoryMode.AssetStatusCheck || mode == InventoryPaginationInfo.InventoryMode.ExpectedAssets ? 0 : tempAssetCountRead;
            }
            
            if (prepare)
            {
				assetProvider.Prepare(paginationInfo.FilterText, paginationInfo.DisplayCriteria, paginationInfo.SelectedInventoryMode);
            }

            // The total is re-queried after preparing, so the header and paging use the new result
            // size.
            paginationInfo.TotalAssets = assetProvider.GetCount();

            if (async) 
            {
                UpdateAssetsListAsync();
            } 
            else 
            {
                UpdateAssetsList(false);
            }
        }
            
        private void UpdateDisplayedInformation()
		{
            // For example, 100 shown out of 120 gives "Assets(100/120)".
            AssetsCount = "Assets(" + paginationInfo.CurrentAssetsCount + "/" + paginationInfo.TotalAssets + ")";
            CanNavigateNext = !paginationInfo.IsLastPage;
            CanSortBy = ConfigurationManager.Instance.ApplicationConfiguration.AssetsLoadMode == AssetsLoadMode.Url;
            CanSelectView = paginationInfo.SelectedInventoryMode != InventoryPaginationInfo.InventoryMode.UnreadAssets;
            // Clearing here lets a tag read before this refresh be processed again afterwards.
            readedTags.Clear();

			CurrentCriteria = paginationInfo.DisplayCriteria;
            CurrentInventoryMode = paginationInfo.SelectedInventoryMode;
		}

        /// <summary>
        /// Runs UpdateAssetsList on a pool thread with the user-feedback scope.
        /// </summary>
        private void UpdateAssetsListAsync()
        {
            ThreadPool.QueueUserWorkItem(
                (wait) =>
                {
                    using (new LongMethodUserFeedback(this)) 
                    {
                        UpdateAssetsList(false);
                    }
                });
        }

        /// <summary>
        /// Writes pending changes, re-queries the total when reads can change it (expected-assets
        /// or online-exception mode), rebuilds the page items, then displays them and updates the
        /// header.
        /// </summary>
        private void UpdateAssetsList(bool append)
        {
            ProcessChangedAssets();
            if (InventoryExpectedAssets || UseOnlineModeToHandleInventoryExceptions) 
            {
                paginationInfo.TotalAssets = assetProvider.GetCount();
            }
            PopulateViewAssets();
            DisplayAssets(append);
            UpdateDisplayedInformation();
        }

		/// <summary>
		/// Raises InventoryStatisticChanged before updating the header from the current counters.
		/// </summary>
		private void UpdateFormName()
		{
            InventoryStatisticChanged?.Invoke(null, null);
			HeaderAssetName = "Asset (" + assetCount.GetAssetsCountsForOutput() + ")";
		}

		/// <summary>
		/// Records the item's current status and keeps one pending item per asset ID, replacing an
		/// older item for the same asset. When updateGpsLocation is true, the asset is stamped with
		/// the last valid GPS fix.
		/// </summary>
		private void AddChangedAsset(OfflineInventoryItemViewModel viewAsset, bool updateGpsLocation)
		{
			lock(locker) 
			{
				int assetId = viewAsset.Asset.ID;
				changedAssetIDs[assetId] = viewAsset.AssetStatus;
				OfflineInventoryItemViewModel exisiting = changedAssets.FirstOrDefault(a => a.Asset.ID == assetId);
				if (exisiting != null)
				{
					changedAssets.Remove(exisiting);
				}
				if(updateGpsLocation) 
				{
					UpdateAssetLocation(viewAsset.Asset);
				}
				changedAssets.Add(viewAsset);
			}
		}

        /// <summary>
        /// Same end-index formula as GetItemsByPage, without fetching: with size 50, total 120 and
        /// page 2, the result is 120.
        /// </summary>
        private void SetCurrentAssetsCount()
        {
            var skip = paginationInfo.CurrentPageNumber * paginationInfo.InventoryPaginationSize;
            var numberToTake = (skip + paginationInfo.InventoryPaginationSize) < paginationInfo.TotalAssets 
                ? (skip + paginationInfo.InventoryPaginationSize) : paginationInfo.TotalAssets;

            paginationInfo.CurrentAssetsCount = numberToTake;
        }

        /// <summary>
        /// Handles the server's answer for a tag. A committed tag with an asset opens details for
        /// the converted asset. An unknown asset offers to create one from the tag. Undefined and
        /// not-read statuses show the server message only when it is not empty, a failed call shows
        /// its message, and a null result shows a generic error.
        /// </summary>
        private void GetTagInfoResult(TagInfoResult result, OfflineInventoryItemViewModel offlineInventoryItemViewModel)
        {
            StopProgress();

			if (result != null)
			{
				if (result.Success)
				{
					if (result.TagStatus == TagStatus.Committed && result.Asset != null)
					{
                        var asset = result.Asset;
                        var offlineInventoryItem = offlineInventoryItemViewModel;
                        var assetTag = offlineInventoryItem.Tag;

						Asset converterAsset = AssetConverter.ToAsset(asset);
                        bool beaconSupport = AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport;

                        // A local UPC/EPC/beacon association overrides the tag fields from the
                        // server, and each field other than the read tag's own type is marked as
                        // changed. The beacon field is included only when beacon support is on.
                        UpcEpcAssociation upcEpcAssoc = associationsManager.GetByTag(assetTag);

                        if (upcEpcAssoc != null)
                        {
                            if (assetTag.TagType == TagType.Rfid)
                            {
                                converterAsset.MarkModification(AssetModificationType.UPCChanged);
                                if (beaconSupport)
                                {
                                    converterAsset.MarkModification(AssetModificationType.BeaconIDChanged);
                                }
                            }
                            else if (assetTag.TagType == TagType.Beacon)
                            {
                                converterAsset.MarkModification(AssetModificationType.UPCChanged);
                                converterAsset.MarkModification(AssetModificationType.EPCChanged);

                                BeaconSensorsHelper.AssignSensorsValueToTheAsset(offlineInventoryItemViewModel.Tag, converterAsset);
                            }
                            else
                            {
                                converterAsset.MarkModification(AssetModificationType.EPCChanged);
                                if (beaconSupport)
                                {
                                    converterAsset.MarkModification(AssetModificationType.BeaconIDChanged);
                                }
                            }

                            if (beaconSupport)
                            {
                                converterAsset.BeaconID = upcEpcAssoc.BeaconID;
                            }
                            converterAsset.Upc = upcEpcAssoc.Upc;
                            converterAsset.Epc = upcEpcAssoc.Epc;
                        }

                        // Records the details screen for RestoreChildView; hideFindButton is
                        // passed because the tag is not yet a local asset.
                        detailsAsset = true;
                        findAsset = false;
                        RequestNavigate<OfflineAssetDetailsViewModel>(new OfflineAssetDetailsViewModel.ViewModelBag
                            {
                                Asset = converterAsset, 
                                OfflineInventoryItemViewModel = offlineInventoryItem,
                                OfflineInventoryViewModel = this
                            }, 
                            new 
                            { 
                                cancel = false.ToString(), 
                                showAsScreen = false.ToString(), 
                                find = false.ToString(),
                                hideFindButton = true.ToString(),
                            });
					}
					else if (result.TagStatus == TagStatus.UnknownAsset)
					{       
                        // Copied into a local for the dialog callback.
                        var offlineInventoryItemViewModelLocal = offlineInventoryItemViewModel;
						ShowDialog(Resources.CreateAsset, 
						    ()=>
						    {
						    },
						    Resources.No, 
						    ()=>
						    {
						        DoAddNewAssetCommand(offlineInventoryItemViewModelLocal);
						    }, 
						    Resources.Yes);
					}
					else if (result.TagStatus == TagStatus.Undefined && !String.IsNullOrEmpty(result.Message))
					{
						ReportError(result.Message);
					}
                    else if (result.TagStatus == TagStatus.TagNotRead && !String.IsNullOrEmpty(result.Message))
                    {
                        ReportError(result.Message);
                    }
                }
                else
                {
                    ReportError(result.Message);
                }
            }
            else
            {
                ReportError(Resources.ApplicationError);
            }
        }

        private DrabeLix.Common.Entities.UpcEpcAssociation GetUpcEpcAssociationByBeaconID(string beaconId)
        {
            return associationsManager.GetByBeaconID(beaconId);
        }

        /// <summary>
        /// Saves the server's asset locally (an empty result string means success), then re-reads
        /// its tag with readTag true. When the tag now matches an asset, the tag row is removed and
        /// the list is refreshed.
        /// </summary>
        public void DoSyncAssetFromServerCommand(Asset asset, OfflineInventoryItemViewModel inventoryItemViewModel)
        {
            try
            {
                if (asset != null && inventoryItemViewModel != null)
				{
					var tagFound = inventoryItemViewModel.Tag;
                    string result = AssetProviderFactory.GetAssetProvider(false).AddOrUpdate(asset, false, null, true);

                    if (String.IsNullOrEmpty(result))
                    {
                        ITag tag;
                        switch (tagFound.TagType)
                        {
                            case TagType.Barcode:
                                tag = new BarcodeTag(tagFound.Tag);
                                break;
                            case TagType.Beacon:
                                tag = BeaconReaderFactory.BeaconTag.GetBeaconTag(tagFound);
                                break;
                            default: // can be TagType.EPC || TagType.UPC
							tag = new RfidTag(tagFound.Tag);
                                break;
                        }

                        // readTag true lets the tag pass the duplicate check even if it was read
                        // since the last refresh.
                        if (TagRead(tagFound.TagType, tag, true, false, DateTime.UtcNow)) 
                        {
                            DoRemoveItemCommand(inventoryItemViewModel);
                            OnTagsReadCompleted();
                        }
                    }
                    else
                    {
                        ReportError(result);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportError(ex.Message);
                Log.Error("Sync asset from server failed.", ex);
            }
        }

        public void DoAddNewAssetCommand()
        {
            DoAddNewAssetCommand(null);
        }

        /// <summary>
        /// Creates an asset in the first inventoried location (first key in the dictionary's
        /// enumeration order) and opens it in the edit screen as a full screen. A tag item fills
        /// the matching tag field, and a local association fills the other fields. An empty leaf
        /// set throws, and the exception is only logged.
        /// </summary>
        public void DoAddNewAssetCommand(OfflineInventoryItemViewModel inventoryItemViewModel)
        {
            try 
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.AddNewAsset);

                if (!IsAssetCreationSupported) 
                {
                    ReportError(Resources.NotSupportedFunctionality);
                    return;
                }

                var beaconSupport = AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport;

                newAsset = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.CreateNewAsset();

                newAsset.LocationID = newAsset.PrevLocationID = LeafLocationIDs.Keys.First();
                var locationName = new OfflineLocationsProvider().Get(newAsset.LocationID).Name;
                newAsset.LocationFullName = locationName;
                newAsset.PrevLocationFullName = locationName;
                
                newAsset.UserID = AppServiceInfo.Instance.User.ID;
                newAsset.PrevUserID = AppServiceInfo.Instance.User.ID;
                
                AssetEditViewModel.ViewModelBag viewModelBag = new AssetEditViewModel.ViewModelBag();

                // The tag's own field is filled and marked first; an association then overwrites
                // the other fields and marks them.
                if (inventoryItemViewModel != null) 
                {                    
                    var tagFound = inventoryItemViewModel.Tag;
                    var upcEpcAssoc = associationsManager.GetByTag(tagFound);

                    if (tagFound.IsEpc) 
                    {
                        newAsset.Epc = tagFound.Epc;
                        newAsset.MarkModification(AssetModificationType.EPCChanged);
                    }
                    else if (tagFound.IsBeacon)
                    {
                        newAsset.BeaconID = tagFound.BeaconID;
                        newAsset.MarkModification(AssetModificationType.BeaconIDChanged);
                    }
                    else 
                    {
                        newAsset.Upc = tagFound.Upc;
                        newAsset.MarkModification(AssetModificationType.UPCChanged);
                    }

                    if (upcEpcAssoc != null) 
                    {
                        if (tagFound.IsEpc)
                        {
                            newAsset.MarkModification(AssetModificationType.UPCChanged);
                            if (beaconSupport)
                            {
                                newAsset.MarkModification(AssetModificationType.BeaconIDChanged);
                            }
                        }
                        else if (tagFound.IsBeacon)
                        {
                            newAsset.MarkModification(AssetModificationType.EPCChanged);
                            newAsset.MarkModification(AssetModificationType.UPCChanged);
                        }
                        else
                        {
                            newAsset.MarkModification(AssetModificationType.EPCChanged);
                            if (beaconSupport)
                            {
                                newAsset.MarkModification(AssetModificationType.BeaconIDChanged);
                            }
                        }

                        if (beaconSupport)
                        {
                            newAsset.BeaconID = upcEpcAssoc.BeaconID;
                        }
                        newAsset.Upc = upcEpcAssoc.Upc;
                        newAsset.Epc = upcEpcAssoc.Epc;
                    }

                    viewModelBag.OfflineInventoryItemViewModel = inventoryItemViewModel;
                }

                viewModelBag.Asset = newAsset;
                viewModelBag.RefreshableViewModel = this;
                
                // The flags record the add screen for RestoreChildView.
                editAsset = false;
                addAsset = true;
                var location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(false, newAsset.PrevLocationID);
                viewModelBag.Location = location;
                if (Location.DenyNavigateToAssetEditViewModel(location, newAsset))
                {
                    ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, newAsset));
                }
                else
                {
                    var p = new
                    {
                        cancel = bool.FalseString,
                        forceDataRefresh = bool.FalseString,
                        refresh = bool.TrueString,
                        showAsScreen = bool.TrueString,
                        displayPicture = bool.TrueString,
                    };

                    RequestNavigate<AssetEditViewModel>(
                        viewModelBag, p);                    
                }
            }
            catch (Exception ex)
			{
				Log.Error ("Unable to create new asset", ex);
			}
        }

        /// <summary>
        /// Called back after an edit or add, with the edited item or with none. An asset item
        /// merges its modification flags into the cached copy and either commits the changes
        /// directly or, when its inventory time changed, re-reads its tag. A tag item is re-read
        /// and removed once matched. With no item, the pending newAsset is added to the list.
        /// </summary>
        public void Refresh(bool refresh, object data)
        {
            OfflineInventoryItemViewModel inventoryItemViewModel;
            if ((inventoryItemViewModel = data as OfflineInventoryItemViewModel) != null)
            {
                var tagFound = inventoryItemViewModel.Tag;
                ITag tag = null;
                var tagType = TagType.Barcode;
                // The re-read tag is the UPC, then the EPC, then the beacon ID, whichever is found
                // first.
                if (tagFound == null && inventoryItemViewModel.Asset != null)
                {
                    if (!string.IsNullOrEmpty(inventoryItemViewModel.Asset.Upc))
                    {
                        tagType = TagType.Barcode;
                        tag = new BarcodeTag(inventoryItemViewModel.Asset.Upc);
                    }
                    else if (!string.IsNullOrEmpty(inventoryItemViewModel.Asset.Epc))
                    {
                        tagType = TagType.Rfid;
						tag = new BarcodeTag(inventoryItemViewModel.Asset.Epc);
                    }
                    else if (!string.IsNullOrEmpty(inventoryItemViewModel.Asset.BeaconID))
                    {
                        tagType = TagType.Beacon;
                        tag = new BarcodeTag(inventoryItemViewModel.Asset.BeaconID);
                    }

                    // The cached copy keeps the union of both modification and operation flags, so
                    // later cache lookups carry the edit.
                    lock (locker) 
                    {
                        var asset = assetsCache?.FirstOrDefault(a => a.ID == inventoryItemViewModel.Asset.ID);

                        if (asset != null)
                        {
                            asset.ModificationType = asset.ModificationType | inventoryItemViewModel.Asset.ModificationType;
                            asset.OperationList = asset.OperationList | inventoryItemViewModel.Asset.OperationList;
                        }
                    }

                    inventoryItemViewModel.Asset.ClearCachedData();
                    inventoryItemViewModel.UpdateAll();

                    // Edits that did not touch the inventory time are committed at once; otherwise
                    // the asset goes through TagRead again so the counters and status follow the
                    // read.
                    if((inventoryItemViewModel.Asset.ModificationType & AssetModificationType.InventoryTimeChanged) != AssetModificationType.InventoryTimeChanged)
                    {
                        assetsManager.CommitChanges(inventoryItemViewModel.Asset.ID, DateTime.UtcNow, inventoryItemViewModel.Asset.ModificationType);
                    }
                    else if (tag != null)
                    {
                        TagRead(tagType, tag, true, false, DateTime.UtcNow);
                    }
                }
                else if (tagFound != null)
                {
                    tagType = tagFound.TagType;
	                switch (tagFound.TagType)
	                {
						case TagType.Barcode:
							tag = new BarcodeTag(tagFound.Tag);
		                    break;
						case TagType.Beacon:
							tag = BeaconReaderFactory.BeaconTag.GetBeaconTag(tagFound);
							break;
						default:// can be TagType.EPC || TagType.UPC
						    tag = new RfidTag(tagFound.Tag);
							break;
	                }

                    // Once the tag matches the new or updated asset, the tag row is removed,
                    // Expected grows by one and the list is refreshed.
                    if (TagRead(tagType, tag, true, false, DateTime.UtcNow))
                    {   
                        DoRemoveItemCommand(inventoryItemViewModel);
                        assetCount.Expected += 1;
                        OnTagsReadCompleted();
                    }
                    
                }
            }
            else if(newAsset != null)
            {
	            var asset = newAsset;
                newAsset = null;
                var viewAsset = new OfflineInventoryItemViewModel(
                    inventoryViewModel: this, 
                    inventoryData: this, 
                    asset: asset,
                    isAssetStatusCheck: IsAssetStatusCheck, 
                    assetStatusCheckDate: startAssetStatusCheckDate,
                    inventoryExpectedAssets: InventoryExpectedAssets, 
                    inventoryExpectedAssetsDate: startInventoryExpectedAssetsDate,
                    getUpcEpcAssociationByBeaconID: GetUpcEpcAssociationByBeaconID);
				// The new asset is counted as expected and written at once. ProcessChangedAssets
				// empties changedAssets, so the search callback adds the item back after the list
				// has been rebuilt.
				AddChangedAsset(viewAsset, updateGpsLocation: true);
                assetCount.Expected += 1;
                ProcessChangedAssets();
                var listViewAsset = SelectedItem;
                if (listViewAsset?.Asset != null)
                {
                    listViewAsset.UpdateAll();
                }
                Search(() => AddChangedAsset(viewAsset, updateGpsLocation: true));
            }
        }

        /// <summary>
        /// Passes the component's settings and info, plus a loader that fetches its data by
        /// component ID with the given refresh flag.
        /// </summary>
        private void HandleChartBuildAction(IDashboardComponent dashboardComponent)
        {
            ChartBuildAction?.Invoke(dashboardComponent.Settings, dashboardComponent.DashboardInfo, refresh =>
            {
                return dashboardComponent.DataProvider.GetDashboardData(dashboardComponent.DashboardInfo.ComponentID, refresh);
            });
        }

        /// <summary>
        /// Uses the configuration flag, not the AutoInventory property, so it also applies at leaf
        /// level. Only a valid last fix is copied; otherwise the asset keeps its previous
        /// coordinates.
        /// </summary>
        private void UpdateAssetLocation(Asset asset)
        {
            if (asset == null || !AssetContext.Instance.AssetConfiguration.AutoInventory)
            {
                return;
            }

            lock (locker)
            {
                var coordinates = MvxBaseGeoLocationWatcher.LastGeoLocation;
                if (coordinates != null && coordinates.IsValid())
                {
                    asset.VatGpsLatitude = Convert.ToDecimal(coordinates.Coordinates.Latitude);
                    asset.VatGpsLongitude = Convert.ToDecimal(coordinates.Coordinates.Longitude);
                    asset.VatGpsAccuracy = (int)coordinates.Coordinates.Accuracy;
                }
            }
        }

        /// <summary>
        /// Same GPS stamping as UpdateAssetLocation, applied to a tag row.
        /// </summary>
        private void UpdateTagGpsLocation(TagFound tag)
        {
            if (tag == null || !AssetContext.Instance.AssetConfiguration.AutoInventory)
            {
                return;
            }

            lock (locker)
            {
				var coordinates = MvxBaseGeoLocationWatcher.LastGeoLocation;
                if (coordinates != null && coordinates.IsValid())
                {
					tag.VatGpsLatitude = Convert.ToDecimal(coordinates.Coordinates.Latitude);
					tag.VatGpsLongitude = Convert.ToDecimal(coordinates.Coordinates.Longitude);
					tag.VatGpsAccuracy = (int)coordinates.Coordinates.Accuracy;
                }
            }
        }

        /// <summary>
        /// During beacon auto-inventory, refreshes the position of a beacon already handled in this
        /// session. Updates are limited to one per five seconds per item: a read 3 s after the
        /// stored time is skipped, one 6 s after is processed.
        /// </summary>
        private void UpdateGpsLocationForReadAssetOrTag(ISQLiteConnection connection, TagType tagType, ITag tag, 
            DateTime inventoryDate)
        {
            if (AutoInventory && tagType == TagType.Beacon)
            {
                OfflineInventoryItemViewModel viewItem;
                lock (locker)
                {
                    // Beacon IDs are compared case-insensitively with the current culture.
                    viewItem = changedAssets.FirstOrDefault(a => String.Equals(a.Asset?.BeaconID, tag.ID, 
                            StringComparison.CurrentCultureIgnoreCase));
                }
                var delayBetweenUpdates = TimeSpan.FromSeconds(5);
                if (viewItem != null)
                {
                    if (viewItem.Asset != null && (inventoryDate - viewItem.Asset.InventoryTime) > delayBetweenUpdates)
                    {
                        Location closestLocation;
                        List<Location> neigborhoodLocations;
                        Location farNeigbor;
                        MvxGeoLocation coordinates;
                        closestLocation = geometryPhysicalLocationProvider.FindLocationNearBy(
                                geoWatcher, 30, out neigborhoodLocations, out farNeigbor, out coordinates);
                        if (closestLocation != null && closestLocation.ID != viewItem.Asset.ID) 
                        {
                            LogInventoryInfo(neigborhoodLocations, farNeigbor, closestLocation, tag.ID, coordinates);

                            // A newly located place joins the leaf set, so later reads there count
                            // as in place.
                            if (!leafLocationIDs.ContainsKey(closestLocation.ID))
                            {
                                leafLocationIDs[closestLocation.ID] = closestLocation.ID;
                            }

                            BeaconSensorsHelper.AssignSensorsValueToTheAsset(tag, viewItem.Asset);
                            UpdateReadAsset(viewItem, inventoryDate, closestLocation, InventoryType.Beacon);
                        }
                        
                        UpdateAssetLocation(viewItem.Asset);

                        // The stored time moves forward whether or not a location was found, which
                        // restarts the five-second window.
                        viewItem.Asset.InventoryTime = inventoryDate;
                        CommitAssetChanges(connection, viewItem);
                    }
                }
                else
                {
                    // Beacons without a pending asset update their stored tag row instead, under
                    // the same five-second limit.
                    TagFound tagFound = tagsFoundManager.GetItemsByTagValue(connection, tag.ID, tagType);
                    if (tagFound != null && (inventoryDate - tagFound.ModificationTime) > delayBetweenUpdates)
                    {
                        UpdateTagGpsLocation(tagFound);
                        tagFound.ModificationTime = inventoryDate;
                        tagsFoundManager.UpdateTag(connection, tagFound, AppServiceInfo.Instance.AssetCenterClient.Capabilities);
                    }
                }
            }
        }

        /// <summary>
        /// Counts read and unread expected assets for one location on behalf of the
        /// incomplete-inventory monitor. Read IDs from the database are combined with session
        /// changes that stayed in that location and were inventoried after the start date. For
        /// example, 10 expected, 6 read in the database and 2 more in the session give read 8 and
        /// unread 2; unread never goes below 0.
        /// </summary>
        private void CalculateUnreadAssets(int locationID, out int unreadAssetsCount, out int readAssetsCount, out int totalAssetsCount)
        {
            var assetsManager = new AssetsManager();
            var totalAssetsInLocation = assetsManager.GetExpectedAssetsCount(locationID);
            var expectedReadAssetsIds = assetsManager.GetExpectedReadAssetsIds(locationID, InventoryStartDate);

            lock (locker) 
            {
                // Only assets whose location equals their previous location count, so assets moved
                // in during the session are excluded.
                foreach (var viewAsset in changedAssets.Where(a => a.Asset.LocationID == locationID && a.Asset.PrevLocationID == a.Asset.LocationID && 
                    a.Asset.InventoryTime > InventoryStartDate))
                {
                    var assetId = viewAsset.Asset.ID;
                    if (!expectedReadAssetsIds.Contains(assetId))
                    {
                        expectedReadAssetsIds.Add(assetId);
                    }
                }
            }

            readAssetsCount = expectedReadAssetsIds.Count;
            totalAssetsCount = totalAssetsInLocation;
            var actualUnreadAssets = totalAssetsInLocation - expectedReadAssetsIds.Count;
            unreadAssetsCount = actualUnreadAssets < 0 ? 0 : actualUnreadAssets;
        }

        /// <summary>
        /// Runs on the main thread and does nothing for an empty location name or zero unread
        /// assets. The alert type is a flag set (defaulting to Sound when configuration is
        /// missing), so vibration, message and sound can combine.
        /// </summary>
        private void DisplayIncompleteInventoryWarning(string location, int unReadAssetsCount)
        {
            InvokeOnMainThread(() =>
                {
                    if (!string.IsNullOrEmpty(location) && unReadAssetsCount > 0)
                    {
                        var alertType = ConfigurationManager.Instance.ApplicationConfiguration?.AlertTypeForIncompleteInventory ?? AlertType.Sound;
                        if (alertType != AlertType.None)
                        {
                            if ((alertType & AlertType.Vibration) == AlertType.Vibration)
                            {
                                AudioPlayer.Instance.Vibrate(500);
                            }

                            if ((alertType & AlertType.Message) == AlertType.Message)
                            {
                                // The message shows all accumulated location and battery warnings;
                                // dismissing it clears both lists.
                                locationsWithIncompleteInventoryWarningList.AppendLine(
                                    string.Format(Resources.IncompeleteInventoryMessageTemplate, location, unReadAssetsCount));
                                locationsWithIncompleteInventoryWarningList.AppendLine(string.Empty);

                                var stringBuilder = new StringBuilder();
                                stringBuilder.Append(locationsWithIncompleteInventoryWarningList);
                                stringBuilder.Append(beaconsWithLowBatteryWarningList);

                                ReportError(stringBuilder.ToString(), () => ClearAlertMessages(), 15);
                            }

                            if ((alertType & AlertType.Sound) == AlertType.Sound)
                            {
                                AudioPlayer.Instance.PlayInventoryWarning();
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Same alert logic for beacons whose sensor value is critical. Returns true when a warning
        /// was raised; a non-beacon tag passes null and always returns false.
        /// </summary>
        private bool DisplayBeaconBatteryWarning(BeaconReaderFactory.BeaconTag tag, string assetOrTagName, string messageTemplate)
        {
            var alertType = ConfigurationManager.Instance.ApplicationConfiguration?.AlertTypeForBeaconLowBatteryLevel ?? AlertType.Sound;

            if (tag != null && DispalyWarningForSensor1 && 
                            alertType != AlertType.None && BeaconSensorsHelper.BeaconHasCriticalSensor1Value(tag))
            {
                if ((alertType & AlertType.Vibration) == AlertType.Vibration)
                {
                    AudioPlayer.Instance.Vibrate(500);
                }

                if ((alertType & AlertType.Message) == AlertType.Message)
                {
                    beaconsWithLowBatteryWarningList.AppendLine(string.Format(messageTemplate, assetOrTagName, tag.Sensor1));
                    beaconsWithLowBatteryWarningList.AppendLine(string.Empty);

                    var stringBuilder = new StringBuilder();
                    stringBuilder.Append(locationsWithIncompleteInventoryWarningList);
                    stringBuilder.Append(beaconsWithLowBatteryWarningList);

                    ReportError(stringBuilder.ToString(), () => ClearAlertMessages(), 15);
                }

                if ((alertType & AlertType.Sound) == AlertType.Sound)
                {
                    AudioPlayer.Instance.PlayInventoryWarning();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when tag reading starts and when an alert is dismissed.
        /// </summary>
        private void ClearAlertMessages()
        {
            beaconsWithLowBatteryWarningList.Clear();
            locationsWithIncompleteInventoryWarningList.Clear();
        }

        #region For Auto-Inventory Testing
        /// <summary>
        /// Debug log of a positioning decision. With neighbors but no closest location, it lists
        /// all candidates with their distances.
        /// </summary>
        private void LogInventoryInfo(List<Location> neighbors, Location farNeigbor, Location closestLocation,
            string tagValue, MvxGeoLocation coordinates)
        {
            Log.Debug("=========================== Auto-Inventory =========================");
            Log.Debug("=========================== Tag Read =========================");
            Log.Debug(DateTime.Now.ToString());
            Log.Debug("Tag:" + tagValue);

            if (coordinates?.Coordinates == null) 
            {
                var tmp = "Unable To find geo-location.";
                Log.Debug(tmp);
            }
            else 
            {
                var tmp = string.Format("lat,lon: {0},{1} ; Accuracy:{2}", coordinates.Coordinates.Latitude, 
                          coordinates.Coordinates.Longitude, coordinates.Coordinates.Accuracy);
                Log.Debug(tmp);
                if (farNeigbor != null)
                {
                    var msg = new StringBuilder("Found FAR neigbor: ");
                    msg.AppendLine(string.Format("\t{0}; Dist:{1}", farNeigbor.CompactTitle, farNeigbor.DistanceInMeters));
                    Log.Debug(msg.ToString());
                }

                if (neighbors == null || neighbors.Count == 0) 
                {
                    Log.Debug("Unable to find Physical Location.");
                }
                else if (closestLocation == null) 
                {
                    var msg = new StringBuilder("Found several Physical Locations.");
                    msg.AppendLine("Neighbors:");

                    foreach (var location in neighbors) 
                    {
                        msg.AppendLine(string.Format("\t{0}; Dist:{1}", location.CompactTitle, location.DistanceInMeters));
                    }

                    Log.Debug(msg.ToString());
                }
                else 
                {
                    Log.Debug(string.Format("Found Physical Location: '{0}'; Dist:{1}.", 
                        closestLocation.CompactTitle, closestLocation.DistanceInMeters));
                }
            }

            Log.Debug("=========================== END. Auto-Inventory =========================");
        }
        #endregion
        #endregion
    }
}
