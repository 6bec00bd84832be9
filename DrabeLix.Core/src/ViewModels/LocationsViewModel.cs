/*
 * Lets the user browse a location hierarchy one level at a time, pick a location, and inventory an
 * asset there (optionally with GPS coordinates) or only update the asset's GPS position. Each
 * level is fetched asynchronously through the inventory provider's GetChildLocations, whose
 * callback GetChildLocationsResult rebuilds Locations and reapplies a remembered selection and
 * expanded row. Every selection passes through the SelectedLocation setter, which either enters a
 * non-leaf location, asks the user, or selects directly, guided by one-shot flags set by callers.
 * Inventory and GPS actions either start the geo watcher or call InventoryAsset at once. The
 * result handlers then hand InventoryResult to the report, which writes state back into the bag's
 * InventoryViewModel and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Client;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Locations.Data;
using DrabeLix.Common.Managers;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Utils;

namespace DrabeLix.Core.ViewModels
{
    public class LocationsViewModel : BaseBagViewModel<LocationsViewModel.ViewModelBag>, IMvxServiceConsumer<IMvxGeoLocationWatcher>
    {
        /// <summary>
        /// Set only when CaptureGpsLocation is true, so it is null otherwise; DoInventory checks
        /// CanUpdateGpsLocation first, which requires that flag.
        /// </summary>
        private readonly IMvxGeoLocationWatcher geoWatcher;
        /// <summary>
        /// True when the next GPS fix should lead to an inventory at SelectedLocation (set by
        /// DoInventory); false when it should only update the asset's coordinates (set by
        /// DoUpdateGpsLocation). Read in GeoLocationFound.
        /// </summary>
        private bool canUpdateLocation;
        private List<LocationViewModel> locations;
        private LocationViewModel selectedLocation;
        private LocationsResult currentLocationResult;
        /// <summary>
        /// One-shot flag read and reset by the SelectedLocation setter: when true, the next
        /// non-leaf selection is applied directly instead of prompting. It starts true, so the
        /// default selection after the first load never prompts.
        /// </summary>
        private bool doesntShowSelectChildLocationsDialog;
        /// <summary>
        /// One-shot flag, set when moving up a level, that makes the next direct non-leaf selection
        /// also raise UnselectLocation.
        /// </summary>
        private bool clearSelection;
        /// <summary>
        /// Keeps a second sub-location dialog from opening while one is pending; whichever dialog
        /// action runs clears it.
        /// </summary>
        private bool isSelectChildLocationsDialogShowed;
        private string filterText;
        /// <summary>
        /// ID of the row whose toolbar was expanded when state was saved; 0 means none.
        /// GetChildLocationsResult reapplies it.
        /// </summary>
        private int expandedLocationId;
        /// <summary>
        /// ID of the location whose children are shown or being opened; it is saved in instance
        /// state and used to rebind after a restore.
        /// </summary>
        private int currentParrentLocationId;
        public IInventoryProvider InventoryProvider
        {
            // A provider is obtained from the factory on each access rather than being kept in a
            // field.
            get
            {
                return AssetProviderFactory.GetSpotInventoryProvider();
            }
        }
        public LocationsViewModel(string rfidTag, string captureGpsLocation, string currentLocation,
            string parentLocationID, string filter)
        {
            // When the bag asks to restore state, loading is left to RestoreInstanceState, so the
            // constructor binds only when not restoring.
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = false;
            IsRestoreInstanceState = Bag.RestoreState;

            doesntShowSelectChildLocationsDialog = true;
            RfidTag = rfidTag;
            LastSelectedLocation = 0;
            // Navigation arguments arrive as strings. captureGpsLocation must parse as a boolean
            // ("True"/"False"), and a non-empty currentLocation or parentLocationID must be an
            // integer, or the parse throws.
            CaptureGpsLocation = Boolean.Parse(captureGpsLocation);
            // currentLocation becomes LastSelectedLocation, which is selected once, when the
            // matching child appears in the next result.
            if (!string.IsNullOrEmpty(currentLocation))
            {
                LastSelectedLocation = int.Parse(currentLocation);
            }
            if (CaptureGpsLocation)
            {
                // The location plugin must be loaded before the geo watcher service can be
                // resolved.
                Cirrious.MvvmCross.Plugins.Location.PluginLoader.Instance.EnsureLoaded();
                geoWatcher = this.GetService<IMvxGeoLocationWatcher>();
            }

            if (!IsRestoreInstanceState)
            {
                // A missing parent ID means 0, the top level.
                currentParrentLocationId = 0;
                if (!string.IsNullOrEmpty(parentLocationID))
                {
                    currentParrentLocationId = int.Parse(parentLocationID);
                }

                DataBind(currentParrentLocationId, filter);
            }
        }

        public LocationsResult CurrentLocationResult
        {
            get
            {
                return currentLocationResult;
            }
            set
            {
                currentLocationResult = value;
                RaisePropertyChanged("CurrentLocationResult");
            }
        }

        public Action DoLocationSelected { get; set; }

        public Action UnselectLocation { get; set; }
        public string RfidTag { get; set; }
        public bool CaptureGpsLocation { get; set; }
        public MvxCoordinates CurrentGpsLocation { get; set; }

        public List<LocationViewModel> Locations
        {
            get { return locations; }
            set
            {
                locations = value;
                RaisePropertyChanged("Locations");
            }
        }

        public LocationViewModel SelectedLocation
        {
            get { return selectedLocation; }
            set
            {
                // Leaf enforcement comes from the cached dynamic asset info and is false when that
                // info is not cached.
                var enforceAssetsToBePlacedInLeafLocationsOnly = AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.EnforceAssetsToBePlacedInLeafLocationsOnly ?? false;
                // Both one-shot flags are copied to locals and reset before branching, so each
                // affects only this assignment. The local clearSelection shadows the field.
                bool showSelectChildLocationsDialog = doesntShowSelectChildLocationsDialog;
                doesntShowSelectChildLocationsDialog = false;
                bool clearSelection = this.clearSelection;
                this.clearSelection = false;
                // A non-leaf selection has four outcomes. With enforcement, its children are
                // opened and the selection is left unchanged. With the one-shot flag, it is
                // selected directly. Otherwise the user is asked, and if a dialog is already open
                // the assignment does nothing.
                if (value != null && !value.IsLeaf)
                {
                    if (enforceAssetsToBePlacedInLeafLocationsOnly)
                    {
                        FilterText = null;
                        GetChildLocations(value.ID);
                        return;
                    }
                    
                    if (showSelectChildLocationsDialog)
                    {
                        selectedLocation = value;
                        RaisePropertyChanged("SelectedLocation");
                        RaisePropertyChanged("CanInventory");
                        RaisePropertyChanged("CanUpdateGpsLocation");
                        if (clearSelection) RaiseUnselectLocationHandler();
                    }
                    else 
                    if (!isSelectChildLocationsDialogShowed)
                    {
                        isSelectChildLocationsDialogShowed = true;
                        // The first action opens the children and clears the view's selection; the
                        // second selects the location and starts inventory there at once.
                        ShowDialog("Select sub-location or inventory in selected location?",
                            () =>
                            {
                                FilterText = null;
                                GetChildLocations(value.ID);
                                isSelectChildLocationsDialogShowed = false;
                                RaiseUnselectLocationHandler();
                            }, "Select sub-location", null, string.Empty, () =>
                            {
                                selectedLocation = value;
                                RaisePropertyChanged("SelectedLocation");
                                RaisePropertyChanged("CanInventory");
                                RaisePropertyChanged("CanUpdateGpsLocation");
                                isSelectChildLocationsDialogShowed = false;
                                DoInventory();
                            }, "Inventory");
                    }
                }
                else
                {
                    selectedLocation = value;
                    RaisePropertyChanged("SelectedLocation");
                    RaisePropertyChanged("CanInventory");
                    RaisePropertyChanged("CanUpdateGpsLocation");
                    // Leaves and null are always applied; clearing to null raises UnselectLocation
                    // only when enforcement is off.
                    if (!enforceAssetsToBePlacedInLeafLocationsOnly && value == null) RaiseUnselectLocationHandler();
                }
            }
        }

        public bool CanInventory
        {
            get
            {
                // Inventory needs a selected location that allows it and an RFID tag to inventory.
                return
                    SelectedLocation != null && SelectedLocation.AllowedForInventory
                    && RfidTag != null;
            }
        }

        public bool CanUpdateGpsLocation
        {
            get
            {
                return CaptureGpsLocation
                    && RfidTag != null;
            }
        }

        public bool CanMoveUp
        {
            get
            {
                // IDs 0 and -1 count as the top level, where there is no parent to move to; with
                // no result yet, moving up is also disallowed.
                return CurrentLocationResult != null && CurrentLocationResult.ID != 0 && CurrentLocationResult.ID != -1;
            }
        }

        public bool CanMoveBack
        {
            get
            {
                // At the top level the back/up command closes the screen instead.
                return !CanMoveUp;
            }
        }

        public ListViewMode ViewMode
        {
            get
            {
                // Always Plain; Tree is never returned here.
                return
                    ListViewMode.Plain;
            }
        }

        public string FilterText
        {
            get
            {
                return filterText;
            }
            set
            {
                filterText = value;
                RaisePropertyChanged("FilterText");
            }
        }

        public IMvxCommand SearchCommand
        {
            get
            {
                // A new command instance is created on each get.
                return new MvxRelayCommand(DoSearchCommand);
            }
        }

        /// <summary>
        /// Re-fetches the level currently shown, with the current FilterText, on a thread-pool
        /// thread; with no result yet it searches the top level (0).
        /// </summary>
        public void DoSearchCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Search);
            ThreadPool.QueueUserWorkItem(wait =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    GetChildLocations(CurrentLocationResult == null ? 0 : CurrentLocationResult.ID);
                }
            });
        }

        private void DataBind(int parentId, string filter)
        {
            using (new LongMethodUserFeedback(this))
            {
                // FilterText is set first because GetChildLocations passes it to the provider.
                this.FilterText = filter;
                GetChildLocations(parentId);
            }
        }

        public IMvxCommand BackOrUpCommand
        {
            get
            {
                return new MvxRelayCommand(DoBackOrUpCommand);
            }
        }

        public object OpenItemCommand
        {
            get
            {
                return new MvxRelayCommand<LocationViewModel>(DoOpenItemCommand);
            }
        }

        /// <summary>
        /// Keys for the values written by SaveInstanceState and read by RestoreInstanceState;
        /// SelectedLocationID holds currentParrentLocationId.
        /// </summary>
        public class InstantKeys
        {
            public const string FilterText = "FilterText";
            public const string SelectedLocationID = "SelectedLocationID";
            public const string ExpandedLocationId = "ExpandedLocationId";
        }

        /// <summary>
        /// ID to select after the next load; 0 means none, and it is cleared after each result.
        /// </summary>
        private int LastSelectedLocation { get; set; }

        public override void DoClose(bool animated)
        {
            // Notifies the calling inventory screen before closing, whether or not an inventory
            // happened.
            if (Bag != null && Bag.InventoryViewModel != null)
            {
                Bag.InventoryViewModel.AssetInventoried();
            }
            base.DoClose(animated);
        }

        public void DoSelectLocation(LocationViewModel location)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click",
                GaResources.ListItemSelect);
            // Goes through the setter, so a non-leaf row may open its children or prompt instead
            // of being selected.
            SelectedLocation = location;
        }

        public void DoOpenItemCommand(LocationViewModel location)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click",
                GaResources.LocationOpen);
            // Opening a leaf expands its toolbar. Opening a non-leaf records it as the current
            // parent before the setter decides whether to enter it. A null location is just a
            // deselection.
            if (location != null && location.IsLeaf)
            {
                location.ToolbarExpanded = true;
            }
            else if (location != null)
            {
                currentParrentLocationId = location.ID;
            }
            SelectedLocation = location;
        }

        private void DoSelectParentLocation()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.LocationUp);
            ThreadPool.QueueUserWorkItem(wait =>
            {
                // Runs on a thread-pool thread. Both one-shot flags are set so that the selection
                // GetChildLocationsResult applies for the parent level skips the prompt and, for a
                // non-leaf, also raises UnselectLocation.
                if (CurrentLocationResult != null)
                {
                    FilterText = null;
                    doesntShowSelectChildLocationsDialog = true;
                    clearSelection = true;
                    GetChildLocations(CurrentLocationResult.ParentID);
                }
            });
        }

        public void DoBackOrUpCommand()
        {
            if (CanMoveUp)
            {
                DoSelectParentLocation();
            }
            else
            {
                DoClose(true);
            }
        }

        public void DoInventory(LocationViewModel viewModel)
        {
            // Assigns the backing field directly, bypassing the setter, so no dialog, navigation
            // or change notification happens.
            selectedLocation = viewModel;
            DoInventory();
        }

        public void DoInventory()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.StartInventory);
            // Marks the upcoming GPS fix as an inventory rather than a GPS-only update.
            canUpdateLocation = true;
            StartProgress();

            // With GPS capture and an enabled watcher, the request is sent from GeoLocationFound
            // once a fix arrives; otherwise it is sent now without coordinates. The else branch
            // reads SelectedLocation.ID, so a location must be selected.
            if (CanUpdateGpsLocation && geoWatcher.IsEnabled)
            {
                var gpsSettings = new GpsSettingManager().Get();

                geoWatcher.Start(new MvxGeoLocationOptions
                {
                    EnableHighAccuracy = gpsSettings.EnableHighAccuracy,
                    MaximumAge = gpsSettings.MaximumAge,
                    Timeout = gpsSettings.Timeout,
                    MinAccuracy = AssetContext.Instance.AssetConfiguration.MinGpsAccuracy
                },
                GeoLocationFound,
                FindGeoLocationError);
            }
            else
            {
                var request = new InventoryAssetRequest
                {
                    UpdateLocation = true,
                    LocationID = SelectedLocation.ID,
                    InventoryTimeTicksUtc = DateTime.UtcNow.Ticks,
                    Upc = RfidTag
                };

                InventoryProvider.InventoryAsset(AppServiceInfo.Instance.User.ID, request, InventoryAsssetResult);
            }
        }

        public void DoUpdateGpsLocation()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.UpdateGPS);
            if (geoWatcher.IsEnabled)
            {
                // canUpdateLocation false tells GeoLocationFound to send no location ID and to
                // route the reply to UpdateGpsLocationResult.
                canUpdateLocation = false;
                StartProgress();

                var gpsSettings = new GpsSettingManager().Get();

                geoWatcher.Start(new MvxGeoLocationOptions
                {
                    EnableHighAccuracy = gpsSettings.EnableHighAccuracy,
                    MaximumAge = gpsSettings.MaximumAge,
                    Timeout = gpsSettings.Timeout,
                    MinAccuracy = AssetContext.Instance.AssetConfiguration.MinGpsAccuracy
                },
                GeoLocationFound,
                FindGeoLocationError);
            }
            else
            {
                ReportError("GPS location is not enabled. Please check settings.");
            }
        }

        public override void SaveInstanceState()
        {
            if (IsSupportInstanceState)
            {
                // GetChildLocations calls this before every fetch, so a restore reopens with the
                // filter and parent current at that moment.
                InstanceState.Add(LocationsViewModel.InstantKeys.FilterText, FilterText);
                InstanceState.Add(LocationsViewModel.InstantKeys.SelectedLocationID, currentParrentLocationId);

                if (Locations != null)
                {
                    // SingleOrDefault expects at most one expanded row; with two or more it throws
                    // InvalidOperationException.
                    var expandedItem = Locations.SingleOrDefault(item => item.ToolbarExpanded);
                    if (expandedItem != null)
                    {
                        InstanceState.Add(LocationsViewModel.InstantKeys.ExpandedLocationId, expandedItem.ID);
                    }
                }

                base.SaveInstanceState();
            }
        }

        public override void RestoreInstanceState()
        {
            // Each key is optional; a missing key keeps the current field value, and the level is
            // then fetched again.
            if (InstanceState.ContainsKey(LocationsViewModel.InstantKeys.SelectedLocationID))
            {
                currentParrentLocationId = InstanceState.GetInt(LocationsViewModel.InstantKeys.SelectedLocationID);
            }
            if (InstanceState.ContainsKey(LocationsViewModel.InstantKeys.ExpandedLocationId))
            {
                expandedLocationId = InstanceState.GetInt(LocationsViewModel.InstantKeys.ExpandedLocationId);
            }
            if (InstanceState.ContainsKey(LocationsViewModel.InstantKeys.FilterText))
            {
                FilterText = InstanceState.GetString(LocationsViewModel.InstantKeys.FilterText);
            }
            DataBind(currentParrentLocationId, FilterText);
        }

        private void GetChildLocations(int parentId)
        {
            // State is saved before each request; the provider replies through
            // GetChildLocationsResult.
            StartProgress();
            SaveInstanceState();

            InventoryProvider.GetChildLocations(parentId, FilterText, GetChildLocationsResult);
        }

        private void GetChildLocationsResult(LocationsResult result)
        {
            // A null, missing or empty result is reported as an error and shows an empty list; the
            // result is still stored, so CanMoveUp follows it.
            StopProgress();
            
            CurrentLocationResult = result;
            LocationViewModel defaultSelectedLocation = null;
            var items = new List<LocationViewModel>();
            if (result == null || result.Locations == null || result.Locations.Count == 0)
            {
                ReportError("No sub-locations were found at selected location.");
            }
            else
            {
                var enforceAssetsToBePlacedInLeafLocationsOnly = AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.EnforceAssetsToBePlacedInLeafLocationsOnly ?? false;
                foreach (var location in result.Locations)
                {
                    // Each row shows "FullPath / Name", e.g. "Site / Room 1". With enforcement,
                    // AllowedForInventory is the server value, or IsLeaf when that is null;
                    // without enforcement, every row is allowed.
                    LocationViewModel viewModel = new LocationViewModel(location.ID, string.Format("{0} / {1}", result.FullPath, location.Name), location.IsLeaf,
                        enforceAssetsToBePlacedInLeafLocationsOnly
                            ? location.AllowedForInventory ?? location.IsLeaf
                            : (bool?) true, RfidTag, this);
                    // The row matching LastSelectedLocation becomes the default selection; 0 never
                    // matches.
                    if (LastSelectedLocation == location.ID && LastSelectedLocation != 0)
                    {
                        defaultSelectedLocation = viewModel;
                    }

                    if (expandedLocationId != 0 && expandedLocationId == location.ID)
                    {
                        viewModel.ToolbarExpanded = true;
                    }

                    items.Add(viewModel);
                }
            }

            // LastSelectedLocation is consumed once, so later loads start without a default.
            LastSelectedLocation = 0;
            Locations = items;
            RaisePropertyChanged(() => CanMoveBack);
            RaisePropertyChanged(() => CanMoveUp);
            // The default, possibly null, goes through the setter like a user tap, so the one-shot
            // flags decide whether a non-leaf default prompts.
            DoSelectLocation(defaultSelectedLocation);

            if (DoLocationSelected != null) DoLocationSelected();
        }

        private void FindGeoLocationError(MvxLocationError error)
        {
            StopProgress();
            // The watcher stops at the first error; a null message falls back to the error code's
            // name.
            geoWatcher.Stop();

            var errorMessage = error.ErrorMessage;
            if (errorMessage == null)
            {
                errorMessage = error.Code.ToString();
            }
            ReportError(errorMessage);
        }

        private void GeoLocationFound(MvxGeoLocation location)
        {
            StopProgress();
            // Only the first fix is used, because the watcher is stopped at once.
            geoWatcher.Stop();

            var request = new InventoryAssetRequest();
            // Inventory mode needs both DoInventory's flag and a selection; otherwise the request
            // only updates GPS. A null fix fails only the GPS-only path, and an inventory proceeds
            // without coordinates.
            bool updateLocation = canUpdateLocation && SelectedLocation != null;
            if (!updateLocation && location == null)
            {
                ReportError(
                    "Unable to determine current GPS locatoin. Please ensure that Location Services are enabled. Also please ensure that Minimum GPS Accuracy option is configured correctly.");
                return;
            }

            var minGpsAccuracy = AssetContext.Instance.AssetConfiguration.MinGpsAccuracy;
            // A positive MinGpsAccuracy rejects coarser fixes; e.g. with 20 and a fix of 35 metres
            // the message appears. In inventory mode, the callback passed to ReportInfo submits
            // the inventory without coordinates; a GPS-only update is refused.
            if (location != null && minGpsAccuracy > 0 && location.Coordinates.Accuracy > minGpsAccuracy)
            {
                var message =
                    string.Format(
                        "Gps accuracy should be less or equal than default accuracy. Default accuracy is {0}, current accuracy is {1} meters.",
                        AssetContext.Instance.AssetConfiguration.MinGpsAccuracy, location.Coordinates.Accuracy);
                if (updateLocation)
                {
                    ReportInfo(message, () =>
                    {
                        request.LocationID = SelectedLocation.ID;
                        request.UpdateLocation = updateLocation;
                        request.InventoryTimeTicksUtc = DateTime.UtcNow.Ticks;
                        request.Upc = RfidTag;

                        InventoryProvider.InventoryAsset(AppServiceInfo.Instance.User.ID, request, InventoryAsssetResult);
                    });
                }
                else
                {
                    ReportError(message);
                }
                return;
            }

            if (updateLocation)
            {
                request.LocationID = SelectedLocation.ID;
            }

            request.UpdateLocation = updateLocation;

            request.InventoryTimeTicksUtc = DateTime.UtcNow.Ticks;
            request.Upc = RfidTag;
            if (location != null)
            {
                CurrentGpsLocation = location.Coordinates;
                request.Latitude = CurrentGpsLocation.Latitude;
                request.Longitude = CurrentGpsLocation.Longitude;
                // The cast truncates, e.g. an accuracy of 12.7 becomes 12.
                request.Accuracy = (int)CurrentGpsLocation.Accuracy;
            }

            // The reply goes to InventoryAsssetResult for an inventory, or to
            // UpdateGpsLocationResult for a GPS-only update.
            InventoryProvider.InventoryAsset(AppServiceInfo.Instance.User.ID, request,
                updateLocation
                    ? new Action<InventoryAssetResult>(InventoryAsssetResult)
                    : UpdateGpsLocationResult);
        }

        private void InventoryAsssetResult(InventoryAssetResult inventoryAssetResult)
        {
            StopProgress();

            // Success, failure and a null reply all pass InventoryResult to the report as its
            // follow-up action.
            if (inventoryAssetResult != null)
            {
                if (inventoryAssetResult.Success)
                {
                    ReportInfo("Asset was inventoried successfully.", InventoryResult);
                }
                else
                {
                    ReportError(inventoryAssetResult.Message, InventoryResult);
                }
            }
            else
            {
                ReportError(
                    "The server returned an unexpected error. Please try again. If the problem persists please contact support.",
                    InventoryResult);
            }
        }

        private void UpdateGpsLocationResult(InventoryAssetResult inventoryAssetResult)
        {
            // Handled the same way as InventoryAsssetResult, but with a GPS-specific success
            // message.
            StopProgress();

            if (inventoryAssetResult != null)
            {
                if (inventoryAssetResult.Success)
                {
                    ReportInfo("Gps location was updated successfully.", InventoryResult);
                }
                else
                {
                    ReportError(inventoryAssetResult.Message, InventoryResult);
                }
            }
            else
            {
                ReportError(
                    "The server returned an unexpected error. Please try again. If the problem persists please contact support.",
                    InventoryResult);
            }
        }

        private void InventoryResult()
        {
            // Hands the selection, the shown level and the filter back to the calling
            // InventoryViewModel, then closes; the level and filter are passed only when a result
            // exists.
            if (Bag != null && Bag.InventoryViewModel != null)
            {
                if (SelectedLocation != null)
                {
                    Bag.InventoryViewModel.LastSelectedLocation = SelectedLocation.ID;
                }
                if (CurrentLocationResult != null)
                {
                    Bag.InventoryViewModel.ParentLocationID = CurrentLocationResult.ID;
                    Bag.InventoryViewModel.Filter = FilterText;
                }
            }
            DoClose(true);
        }

        private void RaiseUnselectLocationHandler()
        {
            if (UnselectLocation != null)
            {
                UnselectLocation();
            }
        }

        /// <summary>
        /// Supplied on navigation: the calling inventory screen to notify, and whether to restore
        /// saved state.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public InventoryViewModel InventoryViewModel { get; set; }

            public bool RestoreState { get; set; }
        }

        public enum ListViewMode
        {
            Plain,
            Tree
        }
    }
}
