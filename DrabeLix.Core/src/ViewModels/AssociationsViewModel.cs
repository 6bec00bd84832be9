/*
 * Drives a paged, filterable list of assets for one location and passes a chosen or newly created
 * asset to the association edit screen. The constructor copies the navigation bag, then Reset
 * builds a fresh asset provider and pagination state, adds left drawer entries and calls DataBind.
 * DataBind loads page zero directly, or through Search when filter text is set. Loading, paging,
 * selection and asset creation run as thread pool work items. UpdatePage initializes the provider
 * on the first load after each Reset, then fills ListViewAssets, the count label and the next-page
 * flag, and may reopen a saved child view. Barcode tags, scanner results and OCR results all set
 * FilterText and start a barcode search, which opens the details when exactly one asset matches.
 */
using System;
using System.Linq;
using System.Collections.Generic;


using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.Camera;
using DrabeLix.Client;
using CytaNo.Components.TagReader;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Utils;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Providers;
using DrabeLix.Core.Utils;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Interfaces;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Configuration.Enums;

using DrabeLix.Common.Configuration.DataAccess;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using AttachmentProvider = DrabeLix.Core.Providers.Attachment.AttachmentProvider;

namespace DrabeLix.Core.ViewModels
{
	/// <summary>
	/// Implements IRefreshableViewModel so that Refresh can rebuild all loading state through
	/// Reset.
	/// </summary>
	public class AssociationsViewModel : BaseBagViewModel<AssociationsViewModel.ViewModelBag>, IRefreshableViewModel
	{
		#region Fields

		private static readonly Common.Log.ILog Log = Common.LogManager.GetLogger(typeof(AssociationsViewModel));
		/// <summary>
		/// Static, so every instance shares this one lock; DoNextCommand holds it while it raises
		/// the page number and appends the next page.
		/// </summary>
		private static readonly object Locker = new object();
		/// <summary>
		/// Replaced on every Reset by the factory. Search calls Prepare on it when the filter
		/// changes, Initialize hands it the location ids, and GetItemsByPage pulls pages from it.
		/// </summary>
		private IAssociationAssetProvider assetProvider;

		/// <summary>
		/// Holds the current page number, the filter last sent to the provider and the counts shown
		/// by UpdateDisplayedInformation; Reset creates a new one.
		/// </summary>
		private PaginationInfo paginationInfo;

		private BarcodeScannerUtil barcodeScanner;

		/// <summary>
		/// Location whose assets are listed, taken from the bag; it is 0 when there is no bag.
		/// </summary>
		private readonly int locationId;

		private string locationName;

		private string filterText;

		private string assetsCount;

		private bool canNavigateNext;

		public const string SelectedItemProperyName = "SelectedItem";

		private List<AssociationItemViewModel> listViewAssets;

		/// <summary>
		/// Set while a Search is queued or running. Further searches and tag reads are dropped
		/// until its finally block clears the flag.
		/// </summary>
		private bool inSearch;

		/// <summary>
		/// Set true again by each Reset, so the next UpdatePage calls Initialize once before it
		/// loads assets.
		/// </summary>
		private bool firstLoad = true;

		private readonly bool onlineProvider;

		private Asset newAsset;

		/// <summary>
		/// True while a load is under way. It hides the add button and the no-result label until
		/// DisplayAssets finishes and clears it.
		/// </summary>
		private bool hideAddNewAssetsButton;

		/// <summary>
		/// ID of the asset last opened; it is saved with the instance state and used by
		/// RestoreChildView to reopen that asset.
		/// </summary>
		private int selectedAssetId;

		private AssociationItemViewModel selectedItem;

        /// <summary>
        /// Its keys become the search locations when assets may not sit at every location level.
        /// The constructor replaces it with a copy of the bag's map.
        /// </summary>
        private readonly Dictionary<int, int> leafLocationIDs = new Dictionary<int, int>();

	    private readonly LocationsManager locationManager = new LocationsManager();

	    /// <summary>
	    /// Location ids computed by Initialize and passed to the provider.
	    /// </summary>
	    private List<int> childLocationForForFind;

	    private DynamicLocationConfiguration locationConfiguration;

	    /// <summary>
	    /// Records whether the last search came from a barcode. DoAddNewAssetCommand prefills the
	    /// serial number from FilterText only when it did.
	    /// </summary>
	    private bool searchByBarcode;

		#region Instant State Keys

		/// <summary>
		/// Key names for instance state. SaveInstanceState and RestoreInstanceState write these
		/// same string values out literally, and CurrentPageNumber maps to the key
		/// "CurrentPageIndex".
		/// </summary>
		public class InstantKeys
		{
			public const string SelectedAssetID = "SelectedAssetID";
			public const string FilterText = "FilterText";
			public const string CurrentPageNumber = "CurrentPageIndex";
		}

		#endregion

		#endregion

		#region View Model's Bag

		/// <summary>
		/// Navigation parameters, read once in the constructor.
		/// </summary>
		public class ViewModelBag : IViewModelBag
		{
			public bool RestoreState
			{
				get;
				set;
			}

			public bool OnlineProvider
			{
				get;
				set;
			}

			public string LocationName
			{
				get;
				set;
			}

            public int LocationId
            {
                get; 
                set; 
            }

            public Dictionary<int, int> LeafLocationIDs
            {
                get;
                set;
            }
		}

		#endregion

		#region Constructors/Destructors

		/// <summary>
		/// Reads the bag and, unless state is being restored, loads page zero at once through
		/// Reset. When restoring, RestoreInstanceState later calls Reset with the saved page. A
		/// missing bag means no restore, the offline provider flag and location 0. Exceptions are
		/// logged, not rethrown.
		/// </summary>
		public AssociationsViewModel()
		{
			try
			{
				IsSupportInstanceState = true;
				IsRestoreChildInstanceView = true;
				IsRestoreInstanceState = Bag != null ? Bag.RestoreState : false;
				onlineProvider = Bag != null ? Bag.OnlineProvider : false;
			    LocationName = Bag == null ? null : Bag.LocationName;
                locationId = Bag == null ? 0 : Bag.LocationId;
			    // Copied into a new dictionary so later changes to the bag's map don't reach this
			    // instance; a null map becomes an empty one.
			    leafLocationIDs = Bag == null || Bag.LeafLocationIDs == null
			        ? new Dictionary<int, int>()
			        : Bag.LeafLocationIDs.ToDictionary(entry => entry.Key, entry => entry.Value);

                if (!IsRestoreInstanceState)
				{
					Reset(0);
				}
			}
			catch (Exception ex)
			{
				Log.Error("Unable to load associations view model", ex);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Backing for the barcode scanner used
		/// </summary>
		public BarcodeScannerUtil BarcodeScanner
		{
			get
			{
				// Created on first access with the View current at that time.
				if (barcodeScanner == null)
				{
					barcodeScanner = new BarcodeScannerUtil(View);
				}

				return barcodeScanner;
			}
		}
        
        public Dictionary<int, int> LeafLocationIDs
        {
            get { return leafLocationIDs; }
        }

		/// <summary>
		/// Gets a value indicating whether this instance is asset creation supported.
		/// </summary>
		/// <value><c>true</c> if this instance is asset creation supported; otherwise, <c>false</c>.</value>
		public bool IsAssetCreationSupported
		{
			get
			{
				// Null when there is no client or the client has no capability list; in that case
				// asset creation counts as supported.
				var capabilities = AppServiceInfo.Instance.AssetCenterClient?.Capabilities;
				if (capabilities != null)
				{
					// A substring match, so any capability whose text contains this name enables
					// creation.
					return capabilities.Any(c => c.Contains("DrabeLix.CreateAssets"));
				}
				return true;
			}
		}

		public bool CanTakePicture
		{
			get
			{
				if (SelectedItem != null)
				{
					// Depends only on the selected asset; with no selection the result is false.
					return AttachmentProvider.CanTakePicture(SelectedItem?.Asset);
				}
				return false;
			}
		}

		public bool CanViewAttachments
		{
			get
			{
				// Unlike asset creation, a missing capability list here means attachments can't be
				// viewed.
				return CanTakePicture && AppServiceInfo.Instance.AssetCenterClient?.Capabilities != null && AppServiceInfo.Instance.AssetCenterClient.Capabilities.Any(c => c.Contains("DrabeLix.AttachmentsView.v1.0"));
			}
		}


		public bool AssetsInAnyLocationLevelAllowed { get { return LocationConfiguration.AssetsInAnyLocationLevelAllowed; } }

		private DynamicLocationConfiguration LocationConfiguration
		{
			get
			{
				// Read from configuration on first use and cached after that.
				return locationConfiguration ?? (locationConfiguration = Common.Configuration.ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration);
			}
		}

		


		/// <summary>
		/// The set of asset items currently in view by the user.
		/// </summary>
		public List<AssociationItemViewModel> ListViewAssets
		{
			get
			{
				return listViewAssets;
			}
			set
			{
				// The setter raises every visibility flag derived from the list. Callers therefore
				// change hideAddNewAssetsButton before they assign the list, so the view sees both
				// changes together.
				listViewAssets = value;
				RaisePropertyChanged(() => ListViewAssets);
				RaisePropertyChanged(() => AssetsPresent);
				RaisePropertyChanged(() => HideListView);
				RaisePropertyChanged(() => HideNoResultLabel);
				RaisePropertyChanged(() => AssetsNotPresent);
				RaisePropertyChanged(() => ShowAddNewAsssetButton);
				RaisePropertyChanged(() => HideAddNewAsssetButton);
			}
		}

		public AssociationItemViewModel SelectedItem
		{
			get
			{
				return selectedItem;
			}
			set
			{
				// The camera and attachment flags depend on the selection, so they are raised with
				// it.
				selectedItem = value;
				RaisePropertyChanged(() => CanViewAttachments);
				RaisePropertyChanged(() => CanTakePicture);
				RaisePropertyChanged(SelectedItemProperyName);
			}
		}

		public bool AssetsPresent
		{
			get
			{
				return ListViewAssets != null && ListViewAssets.Count > 0;
			}
			// The setters of these derived flags do nothing; values come only from the getters.
			set { }
		}

		public bool ShowAddNewAsssetButton
		{
			get
			{
				// Example: after a load ends with an empty list, hideAddNewAssetsButton is false
				// and AssetsNotPresent is true, so the button shows whenever creation is
				// supported. During a load it stays hidden.
				return !hideAddNewAssetsButton && AssetsNotPresent && IsAssetCreationSupported;
			}
			set { }
		}

		public bool HideAddNewAsssetButton
		{
			get
			{
				return hideAddNewAssetsButton || !ShowAddNewAsssetButton;
			}
			set { }
		}

		public bool HideNoResultLabel
		{
			get
			{
				// While a load runs, the no-result label stays hidden even though the list is
				// empty.
				return hideAddNewAssetsButton || AssetsPresent;
			}
			set { }
		}

		public bool HideListView
		{
			get
			{
				return !AssetsPresent;
			}
			set { }
		}

		public bool AssetsNotPresent
		{
			get
			{
				return !hideAddNewAssetsButton && !AssetsPresent;
			}
			set { }
		}

		/// <summary>
		/// Gets or sets the name of the location.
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
				RaisePropertyChanged(() => LocationName);
			}
		}

		/// <summary>
		/// Gets or sets the text used to filter the assets.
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
		/// Gets or sets the assets count.
		/// </summary>
		/// <value>The assets count.</value>
		public string AssetsCount
		{
			get
			{
				return assetsCount;
			}
			set
			{
				assetsCount = value;
				RaisePropertyChanged(() => AssetsCount);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance can navigate next.
		/// </summary>
		/// <value><c>true</c> if this instance can navigate next; otherwise, <c>false</c>.</value>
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

		/// <summary>
		/// Gets a value indicating whether multiple asset tags are supported.
		/// </summary>
		/// <value><c>true</c> if multiple asset tags are supported; otherwise, <c>false</c>.</value>
		public bool MultipleAssetTagsSupport
		{
            // Set by Reset from the asset configuration; it is false when that configuration is
            // missing.
            get;
            private set;
		}

		#region Commands

		/// <summary>
		/// Command to select an asset item.
		/// </summary>
		public Object SelectItemCommand
		{
			get
			{
				// A new command object is built on each read. Selecting from the list never resets
				// this view model and never restores state.
				return new MvxRelayCommand<AssociationItemViewModel>((AssociationItemViewModel item) =>
				{
					DoSelectItemCommand(item, false, false);
				});
			}
		}

		/// <summary>
		/// Command navigate to next.
		/// </summary>
		public IMvxCommand NextCommand
		{
			get
			{
				return new MvxRelayCommand(DoNextCommand);
			}
		}

		/// <summary>
		/// Command to update assets according to text typed.
		/// </summary>
		public IMvxCommand SearchCommand
		{
			get
			{
				return new MvxRelayCommand(DoSearchCommand);
			}
		}

		/// <summary>
		/// Gets the add new asset command.
		/// </summary>
		/// <value>The add new asset command.</value>
		public IMvxCommand AddNewAssetCommand
		{
			get
			{
				return new MvxRelayCommand(DoAddNewAssetCommand);
			}
		}
		#endregion

		#endregion

		#region Public Methods

		public override void InitializeReaders(bool onActivated = false, bool upc = true, bool epc = false, bool findMode = false, string[] upcs = null, string[] epcs = null, string[] beaconIDs = null, bool doNotOvrrideEventListeners = false, bool initRfidReaderSettings = true)
		{
			// Always enables UPC reading and turns off find mode, the tag lists and listener
			// preservation, whatever the caller passes. Only onActivated, epc and the settings
			// flag pass through.
			base.InitializeReaders(onActivated, true, epc, false, null, null, null, false, initRfidReaderSettings);
		}

		/// <summary>
		/// Initializes the rfid reader.
		/// </summary>
		/// <param name="findMode">If set to <c>true</c> [find mode].</param>
		/// <param name="upc">If set to <c>true</c> [UPC].</param>
		/// <param name="epc">If set to <c>true</c> [EPC].</param>
		/// <param name="upcs">The upcs.</param>
		/// <param name="epcs">The epcs.</param>
		/// <param name="doNotOvrrideEventListeners">If set to <c>true</c> [do not ovrride event listeners].</param>
		/// 
		public override void InitializeRfidReader(bool findMode = false, bool upc = true, bool epc = false, string[] upcs = null, string[] epcs = null, bool doNotOvrrideEventListeners = false, bool initRfidReaderSettings = true)
		{
			// Find mode is always off here; the other arguments pass through unchanged.
			base.InitializeRfidReader(false, upc, epc, upcs, epcs, doNotOvrrideEventListeners, initRfidReaderSettings);
		}

		/// <summary>
		/// Starts the barcode or upc scanning
		/// </summary>
		public void StartScanningBarcode(bool barcode)
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.StartScanningBarcode);

			// Hide the panel menu first otherwise the bacode scanner view is displayed after the user presses cancel
			HidePanel();

			// Each scan result is handed to BarcodeScanned.
			BarcodeScanner.StartScanning((ScanResultEventArgs args) =>
			{
				BarcodeScanned(barcode, args);
			});
		}

		/// <summary>
		/// Called when the barcode has been scanned.
		/// </summary>
		/// <param name="barcode">Barcode.</param>
		/// <param name="e">Scan result.</param>
		public void BarcodeScanned(bool barcode, ScanResultEventArgs e)
		{
			// Replaces the filter with the scanned value. It always runs a barcode search that
			// opens the details when exactly one asset matches.
			FilterText = e.Barcode;
			Search(true, true);
		}

		/// <summary>
		/// Tags are ignored while a search is pending. Only the first barcode tag with an ID that
		/// IgnoreTag doesn't reject is used. Rejected tags stop the progress feedback and the loop
		/// moves on, and tags of other types are skipped.
		/// </summary>
		protected override void OnTagsRead(List<ITag> tags)
		{
			// filter to barcode upc scanning
			if (inSearch)
			{
				return;
			}
			if (tags != null)
			{
				foreach (ITag tag in tags)
				{
					if (tag is BarcodeTag && !string.IsNullOrEmpty(tag.ID))
					{
						if (IgnoreTag(tag))
						{
							StopProgress();
							continue;
						}
						FilterText = (tag as BarcodeTag).Upc;
						Search(true, true);
                        // Stops after the first usable tag, so one read starts at most one search.
                        return;
					}
				}
			}
			return;
		}

		public void DoSelectItemCommand(AssociationItemViewModel item, bool restoreState)
		{
            DoSelectItemCommand(item, false, restoreState);
        }

        /// <summary>
        /// Runs on a worker thread behind progress feedback. The item must hold an asset that is
        /// still in the current list. The asset's previous location must not deny access to the
        /// editor.
        /// </summary>
        public void DoSelectItemCommand(AssociationItemViewModel item, bool resetAssociationsViewModel, bool restoreState)
		{
			ThreadPool.QueueUserWorkItem((w) =>
			{
				using (new LongMethodUserFeedback(this))
				{
					GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GoogleAnalytics.GaResources.ListItemSelect);

					if (item?.Asset == null)
					{
						ReportError(Resources.AssetIsNotSelected);
						return;
					}

					// An item missing from the current list means the list is out of date, so the
					// list is reloaded from page zero instead of opening the item.
					if (!ListViewAssets.Any(a => a.Asset != null && a.Asset.ID == item.Asset.ID))
					{
						Reset(0);
						return;
					}

					selectedAssetId = item.Asset.ID;

					// Field permissions come from the asset's previous location; the online flag
					// follows the type of the current provider.
					var fieldPermissionsLocation = LocationProviderFactory.GetLocationWithAssetFieldPermissions(assetProvider is IOnlineProvider, item.Asset.PrevLocationID);

					if (Location.DenyNavigateToAssetEditViewModel(fieldPermissionsLocation, item.Asset))
					{
						ReportError(Location.DenyNavigateToAssetEditViewModelMessage(fieldPermissionsLocation, item.Asset));
						return;
					}

					var fieldPermissionsSearchLocation = LocationProviderFactory.GetLocationWithAssetFieldPermissions(assetProvider is IOnlineProvider, locationId);
				    
                    var currentLocationName = item.Asset.LocationFullName ?? LocationName;
                    var currentlocationId = item.Asset.LocationID;

					// Example: a search of leaf location 7 for an asset whose LocationID is 9
					// opens the editor with location 7 and its full name, or its short name when
					// the full name is null. For a non-leaf search location the asset's own
					// location is kept.
					if (fieldPermissionsSearchLocation != null && fieldPermissionsSearchLocation.IsLeaf)
					{
                        currentLocationName = fieldPermissionsSearchLocation.FullName ?? fieldPermissionsSearchLocation.Name;
					    currentlocationId = fieldPermissionsSearchLocation.ID;
					}
                    // The chosen location name and ID travel with the asset, and restoreState and
                    // the reset flag are forwarded to the editor.
                    RequestNavigate<AssociationEditViewModel>(new AssociationEditViewModel.ViewModelBag()
                    {
                        RefreshableViewModel = item,
                        Asset = item.Asset,
                        Location = fieldPermissionsLocation,
                        AssociationsViewModel = this,
                        RestoreState = restoreState,
                        LocationName = currentLocationName,
                        LocationId = currentlocationId,
                        ShouldResetAssociationsViewModel = resetAssociationsViewModel,
                        OnlineProvider = assetProvider is IOnlineProvider
                    });
				}
			});
		}

		public void DoNextCommand()
		{
            GoogleAnalyticsTracker.TrackEvent(
                "UI Action",
                "Button press",
                GoogleAnalytics.GaResources.NavigateNext);

			ThreadPool.QueueUserWorkItem((wait) =>
			{
				using (new LongMethodUserFeedback(this))
				{
					lock (Locker)
					{
						// The page number rises before loading, and UpdatePage(true) appends the
						// new page to the current list instead of replacing it.
						paginationInfo.CurrentPageNumber++;
						hideAddNewAssetsButton = true;
						UpdatePage(true);
					}
				}
			});
		}

		public void DoSearchCommand()
		{
            GoogleAnalyticsTracker.TrackEvent(
                "UI Action",
                "Button press",
                GoogleAnalytics.GaResources.Search);
			
			ThreadPool.QueueUserWorkItem((wait) =>
			{
				// Typed searches are not barcode searches and never open a single result
				// automatically.
				Search(false, false);
			});
		}

		public override void RestoreChildView()
		{
			// The editor is reopened only when restoring is supported and requested, an editor
			// state is stored under this view model's key, and the list is loaded.
			if (IsSupportInstanceState && IsRestoreInstanceState && IsRestoreChildInstanceView && Common.Configuration.InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(AssociationEditViewModel))) && ListViewAssets != null)
			{
				// Restore the state for the selected asset
				var selectedAsset = ListViewAssets.Where(viewAsset => viewAsset != null && viewAsset.Asset != null && viewAsset.Asset.ID == selectedAssetId);
				if (selectedAsset != null)
				{
					// Only the first item with the saved asset ID is reopened. The base restore
					// runs right after its selection is queued.
					foreach (AssociationItemViewModel selectedAssetItem in selectedAsset)
					{
						DoSelectItemCommand(selectedAssetItem, false, true);
						base.RestoreChildView();
						break;
					}
				}
			}
		}

		public override void SaveInstanceState()
		{
			// Save instance state data on the Bag
			InstanceState.Add("SelectedAssetID", selectedAssetId);
			InstanceState.Add("FilterText", FilterText);
			// The page number is skipped when no pagination exists yet, and restoring then falls
			// back to page 0.
			if (paginationInfo != null)
			{
				InstanceState.Add("CurrentPageIndex", paginationInfo.CurrentPageNumber);
			}
			base.SaveInstanceState();
		}

		public override void RestoreInstanceState()
		{
			// Each key is optional. Missing keys keep the current value, and the page defaults to
			// 0.
			if (InstanceState.ContainsKey("SelectedAssetID"))
			{
				selectedAssetId = InstanceState.GetInt("SelectedAssetID");
			}
			if (InstanceState.ContainsKey("FilterText"))
			{
				FilterText = InstanceState.GetString("FilterText");
			}
			int currentPageNumber = 0;
			if (InstanceState.ContainsKey("CurrentPageIndex"))
			{
				currentPageNumber = InstanceState.GetInt("CurrentPageIndex");
			}
			// Reset reloads the list. With a non-empty restored filter the load goes through
			// Search, which sets the page back to 0, so the saved page applies only to unfiltered
			// lists.
			Reset(currentPageNumber);
			base.RestoreInstanceState();
		}

		#endregion

		#region Private Methods

		private void Search(bool barcode, bool openDetailsIfOneIsInTheList)
		{
			if (inSearch)
			{
				return;
			}

			inSearch = true;

			// Recorded before the work is queued, so DoAddNewAssetCommand sees the mode of the
			// latest search.
			searchByBarcode = barcode;

			ThreadPool.QueueUserWorkItem((w) =>
			{
				try
				{
					hideAddNewAssetsButton = true;
					// Clearing the list first makes GetItemsByPage ask the provider to load its
					// list first.
					ListViewAssets = new List<AssociationItemViewModel>();

					using (new LongMethodUserFeedback(this))
					{
						// The provider is prepared only when the filter differs from the one last
						// used. After a Reset the pagination filter is unset, so any filter text
						// is prepared again.
						if (paginationInfo.FilterText != FilterText)
						{
							assetProvider.Prepare(FilterText, barcode);
						}

						paginationInfo.FilterText = FilterText;

						// Every search starts from page 0 and replaces the list.
						paginationInfo.CurrentPageNumber = 0;
						UpdatePage(false);

						if (openDetailsIfOneIsInTheList)
						{
							var items = ListViewAssets;
							// Exactly one result opens its editor; zero or several results leave
							// the list on screen.
							if (items.Count == 1)
							{
								DoSelectItemCommand(items.First(), false);
							}
						}
					}
				}
				finally
				{
					// Cleared even when loading throws, so later searches and tag reads are not
					// blocked for good.
					inSearch = false;
				}
			});
		}

		private void DataBind()
		{
			ThreadPool.QueueUserWorkItem((wait) =>
			{
				using (new LongMethodUserFeedback(this))
				{
					hideAddNewAssetsButton = true;
					ListViewAssets = new List<AssociationItemViewModel>();

					// Without a filter the first page is loaded directly; otherwise Search loads
					// it so the provider is prepared with the filter first.
					if (String.IsNullOrEmpty(FilterText))
					{
						UpdatePage(false);
					}
					else
					{
						Search(false, false);
					}
				}
			});
		}

		private void UpdatePage(bool append)
		{
			// Initialize runs once per Reset, on whichever load comes first: a plain page, a
			// search or a next page.
			if (firstLoad)
			{
				firstLoad = false;
				Initialize();
			}

			// Display the assets
			DisplayAssets(append);

			// Update the UI panels
			UpdateDisplayedInformation();
			// Called after every page load, but it acts only under the restore conditions it
			// checks.
			RestoreChildView();
		}

		private void Initialize()
		{
            // Example: when assets must sit on leaves and the bag held keys 12 and 15, the
            // provider searches locations 12 and 15. Otherwise it searches this location and all
            // its children.
            childLocationForForFind = AssetsInAnyLocationLevelAllowed ? locationManager.GetThisAndChildIds(locationId) : LeafLocationIDs.Keys.ToList();
			assetProvider.Initialize(locationId, childLocationForForFind, AppServiceInfo.Instance.AssetCenterClient.Capabilities);
		}

		/// <summary>
		/// Reset this instance to defaults
		/// </summary>
		public void Reset(int currentPageNumber = 0)
		{
			// Rebuilds the provider and pagination, so the next load starts over. Reset runs from
			// the constructor, from Refresh, from restores and on stale selections.
			firstLoad = true;
            MultipleAssetTagsSupport = Common.Configuration.ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.MultipleAssetTagsSupport ?? false;
			assetProvider = AssetProviderFactory.GetAssociationAssetProvider(onlineProvider, Common.Configuration.ConfigurationManager.Instance.ApplicationConfiguration?.AssetsLoadMode ?? AssetsLoadMode.OnReadTag, MultipleAssetTagsSupport);
			paginationInfo = new PaginationInfo
			{
				CurrentPageNumber = currentPageNumber,
				CurrentAssetsCount = 0,
			};

			var upc = Common.Configuration.DataAccess.AssetContext.Instance.AssetConfiguration?.Upc;
			DynamicFieldConfiguration field = Common.Configuration.DataAccess.AssetContext.Instance.AssetConfiguration?.GetSerialNumberField();
			bool barcode = false;
			// The serial number field is preferred. The UPC field is used only when there is no
			// serial number field, and then the scan entries are marked as barcode scans.
			if (field == null && upc != null)
			{
				field = upc;
				barcode = true;
			}
			if (field == null)
			{
				ReportError(Resources.SerialNumberFieldIsEmpty);
				// Without either field an error is shown and nothing loads, because DataBind is
				// never reached.
				return;
			}

			var scanBarCodeTitle = "Scan " + field.Title;
			// Entries are matched by caption because Reset runs many times; without this check
			// each refresh would add duplicate drawer items.
			if (LeftDrawerItems != null && LeftDrawerItems.All(item => item.Caption != scanBarCodeTitle))
			{
				var scanBarcode = new LeftDrawerViewModel(scanBarCodeTitle, () =>
				{
					StartScanningBarcode(barcode);
				}, () =>
				{
					return true;
				}, "BarcodeScanner.png", false);

				LeftDrawerItems?.Add(scanBarcode);
			}

			var scanOcrTitle = "Scan with OCR " + field.Title;
			// The OCR entry is added only when OCR is supported.
			if (LeftDrawerItems != null && LeftDrawerItems.All(item => item.Caption != scanOcrTitle) && OcrSupport)
			{
				var scanOcr = new LeftDrawerViewModel(scanOcrTitle, () =>
				{
					StartScanningOcr((ScanResultEventArgs args) =>
					{
						BarcodeScanned(barcode, args);
					});
				}, () =>
				{
					return true;
				}, "BarcodeScanner.png", false);

				LeftDrawerItems?.Add(scanOcr);
			}

			if (IsAssetCreationSupported && LeftDrawerItems != null)
			{
				if (LeftDrawerItems.All(item => item.Caption != Resources.CreateNewAsset))
				{
					LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.CreateNewAsset, DoAddNewAssetCommand, () => { return true; }, "Add.png", false));
				}
			}

			// The transmit power and trigger items are added together only while no item
			// captioned TransmitPower is present, and are shown while the reader is connected.
			if (LeftDrawerItems != null && LeftDrawerItems.All(item => item.Caption != Resources.TransmitPower))
			{
			// The slider spans the reader's minimum to maximum power, starts at the current value,
			// saves each change and is enabled only while a reader is connected.
			LeftDrawerItems?.Add(new LeftDrawerSliderViewModel(Resources.TransmitPower, ReaderFactory.Instance.MinTransmitPower, ReaderFactory.Instance.MaxTransmitPower, ReaderFactory.Instance.CurrentTransmitPower, Resources.TransmitPowerDisplayFormat, () =>
			{
				return ReaderFactory.Instance.CurrentTransmitPower;
			}, value =>
			{
				ReaderFactory.Instance.SaveTransmitPower(value, this);
			}, () =>
			{
				return ReaderFactory.Instance.IsConnected;
			}, true));

            // Its state comes from saved reader settings for the current reader type and is
            // changed through the reader factory; it is enabled only while a reader is connected.
            LeftDrawerItems?.Add(new LeftDrawerViewModel(Resources.ScanBarcodeOnSingleTriggerPull, () =>
            {
                return new ReaderSettingsManager().GetTriggerPullModeForAssociation(ReaderFactory.Instance.ReaderType);
            }, ReaderFactory.Instance.ChangeTriggerPullModeForAssociation, "TagReadIcon.png", () =>
            {
                return ReaderFactory.Instance.IsConnected;
            }, true));
			}

            // Reached only when a serial number or UPC field exists.
            DataBind();
		}

		/// <summary>
		/// Fetches one page from the provider and publishes it, appended to the current list or on
		/// its own.
		/// </summary>
		public void DisplayAssets(bool append)
		{
			using (new LongMethodUserFeedback(this))
			{
				List<AssociationItemViewModel> assets = new List<AssociationItemViewModel>();

				if (append && ListViewAssets != null)
				{
					assets.AddRange(ListViewAssets);
				}

				try
				{
					string message;
					var result = GetItemsByPage(out message);
					
					// A provider message counts as a failure. It is shown, and none of the
					// returned assets are added.
					if (string.IsNullOrEmpty(message))
					{
						if (result != null)
						{
							foreach (Asset asset in result)
							{
							    assets.Add(new AssociationItemViewModel(locationId, this, asset));
							}
						}
					}
					else
					{
						ReportError(message);
					}
				}
				finally
				{
					// Runs even when fetching throws, so the list and its visibility flags are
					// always published with whatever was gathered.
					hideAddNewAssetsButton = false;
					ListViewAssets = assets;
				}
			}
		}

		/// <summary>
		/// Updates the UI panels relating to the total assets and the navigation instructions
		/// </summary>
		private void UpdateDisplayedInformation()
		{
			// Example: 20 assets loaded out of 57 gives "Assets(20/57)".
			AssetsCount = "Assets(" + paginationInfo.CurrentAssetsCount + "/" + paginationInfo.TotalAssets + ")";

			CanNavigateNext = !paginationInfo.IsLastPage;
		}

		private IEnumerable<Asset> GetItemsByPage(out string message)
		{
			// True when the list is missing or empty, which is the case after Search and DataBind
			// clear it; appended pages pass false.
			var loadListFirst = ListViewAssets == null || (ListViewAssets != null && !ListViewAssets.Any());

			string messageProvider; 
			// The sort order is read from application configuration on every page request.
			var result = assetProvider.GetAssets(paginationInfo, Common.Configuration.ConfigurationManager.Instance.ApplicationConfiguration.SortAssetType, loadListFirst, out messageProvider);
			message = messageProvider;
			return result;
		}

		public void OpenAttachmentsList(AssociationItemViewModel item)
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.ManageAttachments);

			// Attachments open only when the provider can manage them; otherwise a server
			// connection error is shown.
			if (AttachmentProvider.CanManageAttachments)
			{
				RequestNavigate<AttachmentsListViewModel>(new AttachmentsListViewModel.ViewModelBag()
				{
					OnlineMode = onlineProvider,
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
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GoogleAnalytics.GaResources.TakePicture);

			if (AttachmentProvider.CanManageAttachments)
			{
				// A handler assigned to OpenCameraResultHandler takes precedence over the default
				// result handler.
				OpenCamera(OpenCameraResultHandler ?? OpenCameraResult);
			}
			else
			{
				ReportError(Resources.CannotConnectToServer);
			}
		}

		/// <summary>
		/// Opens the camera.
		/// </summary>
		public void OpenCamera(Action<string, bool, bool> handler)
		{
			// Resolves the camera controller, points its result and lifecycle callbacks at this
			// view model, then lets the user pick camera, gallery or cancel.
			var cameraController = this.GetService<ICameraController>();
			cameraController.CameraResultHandler = handler;
			cameraController.CameraOpening = () =>
			{
				// Forwards to this view model's CameraOpening action when one is set; otherwise
				// nothing happens.
				CameraOpening?.Invoke();
			};

			cameraController.CameraClosed = () =>
			{
				CameraClosed?.Invoke();
			};

			ShowDialog(
				"Please select image source",
				() =>
				{
					cameraController.OpenCamera(View);
				},
				"From Camera",
				() =>
				{
					cameraController.OpenGalery(View);
				},
				"From Gallery",
				() =>
				{
					//Cancel Action.
				},
				"Cancel");
		}

		public Action<string, bool, bool> OpenCameraResultHandler { get; set; }

		/// <summary>
		/// Handles the result of taking a picture.
		/// </summary>
		public void OpenCameraResult(string data, bool success, bool fromGalery)
		{
			// Reads the asset from SelectedItem, so a selection must exist when a successful
			// result arrives.
			if (success)
			{
				RequestNavigate<AttachmentsViewModel>(new AttachmentsViewModel.ViewModelBag()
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

		public void DoAddNewAssetCommand()
		{
			// Runs on a worker thread behind progress feedback. It builds a new asset placed at
			// this list's location and owned by the current user, then opens it in the editor
			// without committing.
			ThreadPool.QueueUserWorkItem((w) =>
			{
				using (new LongMethodUserFeedback(this))
				{
                    GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.AddNewAsset);
					
					if (!IsAssetCreationSupported)
					{
						ReportError(Resources.NotSupportedFunctionality);
						return;
					}
					
					newAsset = DrabeLix.Common.Configuration.ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.CreateNewAsset();
					// The current and previous location are both set to the listed location.
					newAsset.LocationID = newAsset.PrevLocationID = locationId;
					// The name comes from the offline location provider even in online mode, and
					// the short name fills both full-name fields.
					var locationName = new OfflineLocationsProvider().Get(newAsset.LocationID).Name;
					newAsset.LocationFullName = locationName;
					newAsset.PrevLocationFullName = locationName;
                    newAsset.UserID = AppServiceInfo.Instance.User.ID;
					newAsset.PrevUserID = AppServiceInfo.Instance.User.ID;

					var newFieldPermissionsLocation = LocationProviderFactory.GetLocationWithAssetFieldPermissions(onlineProvider, newAsset.PrevLocationID);
					// The serial number is prefilled only when the last search came from a barcode
					// and left filter text behind.
					if (!string.IsNullOrEmpty(FilterText) && searchByBarcode)
					{
					    var field = AssetContext.Instance.AssetConfiguration?.GetSerialNumberField();
					    // The value is written only to a default-attribute serial number field
					    // stored outside the Upc column.
					    if (field != null && field.DefaultAttribute && field.Column != "Upc") 
                            field.AssignValue(newAsset, FilterText);
					}

					if (Location.DenyNavigateToAssetEditViewModel(newFieldPermissionsLocation, newAsset))
					{
						ReportError(Location.DenyNavigateToAssetEditViewModelMessage(newFieldPermissionsLocation, newAsset));
						return;
					}

					// The editor receives the listed location ID and its name rather than any
					// leaf-location override, with CommitChanges false and OriginalAsset true.
					RequestNavigate<AssociationEditViewModel>(new AssociationEditViewModel.ViewModelBag()
					{
						Asset = newAsset,
						Location = newFieldPermissionsLocation,
						LocationId = locationId,
						LocationName = locationName,
						AssociationsViewModel = this,
						OnlineProvider = onlineProvider,
						CommitChanges = false,
						OriginalAsset = true,
					});
				}
			});
		}

		public void Refresh(bool initialRefresh, object data)
		{
			// Both arguments are ignored; every refresh reloads from page 0.
			Reset();
		}

		#endregion
	}
}
