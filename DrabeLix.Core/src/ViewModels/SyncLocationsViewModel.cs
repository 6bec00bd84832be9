/*
 * Drives a paged, drill-down location picker for one device's synchronization. Child counts and
 * pages come from AssetCenterClient.LocationsManager. Before every page load, check-box changes
 * made on the current page are pushed back to the service. Paging state lives in
 * locationPaginationInfo, and the page numbers saved when drilling down live in pageIndexStack.
 * Most work runs on ThreadPool threads, and service callbacks are often turned into blocking calls
 * with an AutoResetEvent. Loads are serialized by a static lock shared by every instance, and the
 * parent owner is reached through Bag.SyncViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.Utils;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Core.Synchronization.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class SyncLocationsViewModel : BaseBagViewModel<SyncLocationsViewModel.ViewModelBag>
    {
        /// <summary>
        /// Public so views can match the change notification raised by ParentLocationName.
        /// </summary>
        public const string ParentLocationNamePropertyName = "ParentLocationName";
        /// <summary>
        /// Static, so page loads from every instance of this view model are serialized against each
        /// other, not only those of one screen.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// Holds the page number, the page size, the total for the current parent or filter, and
        /// the cumulative end index shown to the user.
        /// </summary>
        private readonly LocationPaginationInfo locationPaginationInfo;
        /// <summary>
        /// Last row passed to DoOpenLocationCommand, even a null one; CanSync reads it.
        /// </summary>
        private SyncLocationItemViewModel selectedLocation;

        /// <summary>
        /// Page numbers saved each time a location is opened, and popped by DoBackCommand to
        /// restore the page the user left.
        /// </summary>
        private readonly List<int> pageIndexStack = new List<int>();
        private List<SyncLocationItemViewModel> locationItems;
        /// <summary>
        /// True while search results are shown; it keeps Back enabled at the root so the user can
        /// leave the search.
        /// </summary>
        private bool showFullLocationName;
        private readonly string deviceId;
        private string locationsCount;
        private string parentLocationName;
        private bool canNavigateNext;
        private bool canMoveBack;
        /// <summary>
        /// The parent whose children are listed; it is replaced by each non-null page result from
        /// the service.
        /// </summary>
        private CompactLocationsResult currentParentLocation = new CompactLocationsResult();
        private string filterText;
        private SelectionState selectAll;

        public SyncLocationsViewModel(string deviceId)
        {
            this.deviceId = deviceId;
            LocationItems = new List<SyncLocationItemViewModel>();
            locationPaginationInfo = new LocationPaginationInfo
                                         {
                                             CurrentPageNumber = 0,
                                             CurrentLocationsCount = 0
                                         };
            CanSelectEmptyLocation = true;

            // The list stays empty until the count callback arrives; GetCountByParentResulthandler
            // then stops the progress and loads page 0 of the starting parent.
            StartProgress();
            AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetSyncableCountByParent(
                new CountByParentRequest() { ParentId = currentParentLocation.ID },
                GetCountByParentResulthandler);
        }

        public SyncSharedState SharedState
        {
            get { return Bag?.SyncViewModel?.SharedState; }
        }

        public Action CloseHandler { get; set; }

        public List<SyncLocationItemViewModel> LocationItems
        {
            get { return locationItems; }
            set
            {
                locationItems = value;
                RaisePropertyChanged("LocationItems");
            }
        }

        public string LocationsCount
        {
            get { return locationsCount; }
            set
            {
                locationsCount = value;
                RaisePropertyChanged("LocationsCount");
            }
        }

        public string ParentLocationName
        {
            get { return parentLocationName; }
            set
            {
                parentLocationName = value;
                RaisePropertyChanged(ParentLocationNamePropertyName);
            }
        }

        public string FilterText
        {
            get { return filterText; }
            set
            {
                filterText = value;

                // Clearing the filter leaves search mode, so Back at the root is disabled again on
                // the next refresh.
                if (string.IsNullOrEmpty(filterText))
                {
                    showFullLocationName = false;
                }

                RaisePropertyChanged("FilterText");
            }
        }

        public bool CanSelectEmptyLocation { get; set; }

        public bool CanMoveBack
        {
            get { return canMoveBack; }
            // Raises CanMoveUp too, because that property is derived from this one.
            set
            {
                canMoveBack = value;
                RaisePropertyChanged(() => CanMoveBack);
                RaisePropertyChanged(() => CanMoveUp);
            }
        }

        public bool CanMoveUp
        {
            get { return !CanMoveBack; }
            set { }
        }

        public bool CanNavigateNext
        {
            get { return canNavigateNext; }
            set
            {
                canNavigateNext = value;
                RaisePropertyChanged("CanNavigateNext");
            }
        }

        /// <summary>
        /// Since the constructor sets CanSelectEmptyLocation to true, this stays true unless a
        /// caller clears it. After that it is true when any row is listed, or else when the last
        /// opened location is a leaf.
        /// </summary>
        public bool CanSync
        {
            get
            {
                if (CanSelectEmptyLocation)
                {
                    return true;
                }

                if (LocationItems.Count > 0)
                {
                    return true;
                }

                if (selectedLocation == null)
                {
                    return false;
                }

                if (selectedLocation.Location.IsLeaf)
                {
                    return true;
                }

                return false;
            }
        }

        public SelectionState SelectAll
        {
            get { return selectAll; }
            set
            {
                // Partially is treated like Selected, so toggling a mixed header checks every row;
                // only None clears them.
                foreach (var locationItem in LocationItems)
                {
                    var newState = value == SelectionState.Selected ||
                                   value == SelectionState.Partially
                                           ? SelectionState.Selected
                                           : SelectionState.None;
                    locationItem.CheckedState = newState;
                }

                GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press",
                                                  GaResources.SelectUnselectAllCheckBox);
                // The stored selectAll value is recomputed from the rows rather than taken from
                // value; an empty list reports Selected because All is true on no elements.
                UpdateSelectAllButtonState();
                // The new states are sent to the service off the UI thread.
                ThreadPool.QueueUserWorkItem(w => UpdateCheckStateForCurrentPageLocations());
            }
        }

        public IMvxCommand SyncCommand
        {
            // Each get builds a new relay command; CanSync is evaluated when the command is
            // queried.
            get { return new MvxRelayCommand(DoSyncCommand, () => CanSync); }
        }

        public IMvxCommand NextCommand
        {
            get { return new MvxRelayCommand(DoNextCommand); }
        }

        public IMvxCommand BackOrUpCommand
        {
            get { return new MvxRelayCommand(DoBackOrUpCommand); }
        }

        public object OpenLocationCommand
        {
            get { return new MvxRelayCommand<SyncLocationItemViewModel>(DoOpenLocationCommand); }
        }

        public IMvxCommand SearchCommand
        {
            get { return new MvxRelayCommand(DoSearchCommand); }
        }

        /// <summary>
        /// Notifies the owning sync view model before closing; LocationsNotSelected only notifies
        /// and leaves the screen open.
        /// </summary>
        public void LocationsSelected(bool animated)
        {
            if (Bag != null && Bag.SyncViewModel != null)
            {
                Bag.SyncViewModel.LocationsSelected();
            }

            DoClose(animated);
        }

        public void LocationsNotSelected()
        {
            if (Bag != null && Bag.SyncViewModel != null)
            {
                Bag.SyncViewModel.LocationsNotSelected();
            }
        }

        private void DoSyncCommand()
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Synchronize);
                StartProgress();
                List<int> selectedIDs = new List<int>();
                List<int> notSelectedIDs = new List<int>();

                // Only rows whose check state differs from their Location's stored state are sent,
                // and partially checked rows are skipped. Copying the state into Location means
                // later syncs will not resend it.
                foreach (var item in LocationItems)
                {
                    var oldState = item.CheckedState;
                    if (item.CheckedState != SelectionState.Partially)
                    {
                        if (item.Location.SelectionState != oldState)
                        {
                            item.Location.SelectionState = oldState;
                            switch (item.Location.SelectionState)
                            {
                                case SelectionState.None:
                                    notSelectedIDs.Add(item.Location.ID);
                                    break;
                                case SelectionState.Selected:
                                    selectedIDs.Add(item.Location.ID);
                                    break;
                            }
                        }
                    }
                }

                // Unlike UpdateCheckStateForCurrentPageLocations, this request carries no
                // SessionId and no parent ID.
                var request = new AddSelectedLocationsRequest
                {
                    DeviceId = deviceId,
                    SelectedIDs = selectedIDs.ToArray(),
                    NotSelectedIDs = notSelectedIDs.ToArray()
                };

                AppServiceInfo.Instance.AssetCenterClient.LocationsManager.AddSelectedLocations(request,
                    r =>
                    {
                        StopProgress();

                        // A successful reply with a message asks the user first: the empty action
                        // is passed next to Resources.No and LocationsSelected next to
                        // Resources.Yes. Any other reply, including a null one, closes at once.
                        if (r != null && r.Success && !string.IsNullOrEmpty(r.Message))
                        {
                            ShowDialog(r.Message, 
                                () => { },
                                Resources.No, 
                                () => LocationsSelected(true),
                                Resources.Yes);
                        }
                        else
                        {
                            LocationsSelected(true);
                        }
                    });
            });
        }

        public void DoNextCommand()
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                // The page number is incremented under the shared lock; the load itself is queued
                // as a separate locked work item.
                lock (locker)
                {
                    GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.NavigateNext);
                    locationPaginationInfo.CurrentPageNumber++;

                    // With a filter active, the next page continues the search results instead of
                    // the parent's children. append is true, so new rows are added below the
                    // existing ones.
                    if (!string.IsNullOrEmpty(FilterText))
                    {
                        DisplayLocations(FilterText, true);
                    }
                    else
                    {
                        DisplayLocations(currentParentLocation.ID, true);
                    }
                }
            });
        }

        public void DoBackOrUpCommand()
        {
            if (CanMoveBack)
            {
                DoBackCommand();
            }
            else
            {
                // At the root with no search active, Back leaves the picker and also closes the
                // owning sync view model.
                DoClose(true);
                Bag?.SyncViewModel?.Close();
            }
        }

        private void DoBackCommand()
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                // Going back always drops any search, so the parent's parent is listed rather than
                // filtered results.
                FilterText = string.Empty;
                showFullLocationName = false;
                var itemsCount = 0;

                StartProgress();
                // Blocks this worker thread until the count callback fires, so the branch below
                // sees the count.
                var mutex = new System.Threading.AutoResetEvent(false);
                AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetSyncableCountByParent(
                    new CountByParentRequest() { ParentId = currentParentLocation.ParentID },
                    r =>
                    {
                        if (r != null)
                        {
                            itemsCount = r.ItemsCount;
                        }

                        mutex.Set();
                    });
                mutex.WaitOne();
                StopProgress();

                // When the grandparent has no syncable children, nothing is reloaded and the
                // current list stays.
                if (itemsCount > 0)
                {
                    locationPaginationInfo.TotalLocations = itemsCount;

                    // Only the saved page is reloaded, with append false. If the user had paged to
                    // 2 before opening a child, returning shows page 2 alone, not pages 0 to 2.
                    if (pageIndexStack.Count > 0)
                    {
                        locationPaginationInfo.CurrentPageNumber = pageIndexStack[pageIndexStack.Count - 1];
                        pageIndexStack.RemoveAt(pageIndexStack.Count - 1);
                    }
                    else
                    {
                        locationPaginationInfo.CurrentPageNumber = 0;
                    }

                    DisplayLocations(currentParentLocation.ParentID, false);
                }
            });
        }

        public void DoOpenLocationCommand(SyncLocationItemViewModel location)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.LocationOpen);
                // Recorded before the null check, so CanSync also sees a null selection.
                selectedLocation = location;
                try
                {
                    if (location == null)
                    {
                        ReportError("Please choose a location row to open");
                        return;
                    }

                    int locationId = location.LocationID;
                    var itemsCount = 0;

                    StartProgress();
                    var mutex = new System.Threading.AutoResetEvent(false);
                    AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetSyncableCountByParent(
                        new CountByParentRequest() { ParentId = locationId },
                        r =>
                        {
                            if (r != null)
                            {
                                itemsCount = r.ItemsCount;
                            }

                            mutex.Set();
                        });
                    mutex.WaitOne();
                    StopProgress();

                    // The current page is saved for Back, and paging restarts at 0 for the child
                    // list.
                    if (itemsCount > 0)
                    {
                        locationPaginationInfo.TotalLocations = itemsCount;
                        pageIndexStack.Add(locationPaginationInfo.CurrentPageNumber);
                        locationPaginationInfo.CurrentPageNumber = 0;
                        locationPaginationInfo.CurrentLocationsCount = 0;
                        DisplayLocations(locationId, false);
                    }
                    else
                    {
                        ReportError("There are no sub-locations");
                    }
                }
                catch (Exception ex)
                {
                    ReportError(ex.Message);
                }
            });
        }

        public void DoSearchCommand()
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Search);

                // An empty filter does nothing. A search does not push onto pageIndexStack, so
                // Back from results clears the filter and goes up from the current parent.
                if (!string.IsNullOrEmpty(FilterText))
                {
                    showFullLocationName = true;

                    StartProgress();
                    var itemsCount = 0;
                    var mutex = new System.Threading.AutoResetEvent(false);
                    AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetSyncableCountByFilter(
                        new CountByFilterRequest() { Filter = FilterText },
                        r =>
                        {
                            if (r != null)
                            {
                                itemsCount = r.ItemsCount;
                            }

                            mutex.Set();
                        });
                    mutex.WaitOne();
                    StopProgress();

                    // Unlike opening a location, the total is set even when the count is 0, and
                    // the empty search page is still loaded.
                    locationPaginationInfo.TotalLocations = itemsCount;
                    locationPaginationInfo.CurrentPageNumber = 0;
                    locationPaginationInfo.CurrentLocationsCount = 0;
                    DisplayLocations(FilterText, false);
                }
            });
        }

        private void GetCountByParentResulthandler(ItemsCountResult result)
        {
            StopProgress();
            // A null result is treated as zero children, and the first page is still requested.
            locationPaginationInfo.TotalLocations =
                result != null
                    ? result.ItemsCount
                    : 0;

            DisplayLocations(currentParentLocation.ID, false);
        }

        private void DisplayLocations(int parentId, bool append)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                // The current page's check states are flushed before the next page replaces or
                // extends LocationItems, so edits are not lost.
                lock (locker)
                {
                    #region sync
                    UpdateCheckStateForCurrentPageLocations();
                    #endregion

                    GetLocations(parentId, null, append);
                }
            });
        }

        private void DisplayLocations(string filter, bool append)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                lock (locker)
                {
                    #region sync
                    UpdateCheckStateForCurrentPageLocations();
                    #endregion

                    GetLocations(filter: filter, append: append);
                }
            });
        }

        /// <summary>
        /// Syncronaizes check states between locationItems and service.
        /// </summary>
        private void UpdateCheckStateForCurrentPageLocations()
        {
            // Pushes local check-box changes to the service and blocks until it replies. It must
            // run before LocationItems is replaced.
            StartProgress();
            var mutex = new System.Threading.AutoResetEvent(false);
            List<int> selectedIDs = new List<int>();
            List<int> notSelectedIDs = new List<int>();

            foreach (var item in LocationItems)
            {
                var oldState = item.CheckedState;
                if (item.CheckedState != SelectionState.Partially)
                {
                    if (item.Location.SelectionState != oldState)
                    {
                        item.Location.SelectionState = oldState;
                        switch (item.Location.SelectionState)
                        {
                            case SelectionState.None:
                                notSelectedIDs.Add(item.Location.ID);
                                break;
                            case SelectionState.Selected:
                                selectedIDs.Add(item.Location.ID);
                                break;
                        }
                    }
                }
            }

            // A Selected header also marks the current parent as selected. A None header sends the
            // parent as not selected only when at least one row was actually cleared, so an
            // untouched empty page does not deselect it. Partially sends nothing for the parent.
            switch (SelectAll)
            {
                case SelectionState.Selected:
                    selectedIDs.Add(currentParentLocation.ID);
                    break;
                case SelectionState.None:
                    if (notSelectedIDs.Count > 0)
                    {
                        notSelectedIDs.Add(currentParentLocation.ID);
                    }
                    break;
            }

            var request = new AddSelectedLocationsRequest
                                      {
                                          DeviceId = deviceId,
                                          SelectedIDs = selectedIDs.ToArray(),
                                          NotSelectedIDs = notSelectedIDs.ToArray(),
                                          SessionId = Bag.SyncViewModel.SharedState?.ReplicaitonService?.SessionId
                                      };
            AppServiceInfo.Instance.AssetCenterClient.LocationsManager.AddSelectedLocations(request,
                r => { mutex.Set(); });
            mutex.WaitOne();
            StopProgress();
        }

        private void GetLocations(int? parentId = null, string filter = null, bool append = false)
        {
            // count is the exclusive end index, capped by the total. With a page size of 20, page
            // 2 and a total of 45, offset is 40, 60 is not below 45, so count is 45: the service
            // is asked for 5 rows from 40, and "45/45" is shown.
            int offset = locationPaginationInfo.CurrentPageNumber * locationPaginationInfo.PaginationSize;
            int count = offset + locationPaginationInfo.PaginationSize < locationPaginationInfo.TotalLocations
                            ? offset + locationPaginationInfo.PaginationSize
                            : locationPaginationInfo.TotalLocations;

            locationPaginationInfo.CurrentLocationsCount = count;
            var serviceRequestData = new CompactLocationsRequest
                                     {
                                         Count = count - offset,
                                         Offset = offset
                                     };

            // The same request type serves both modes: a parent ID for browsing, or a filter for
            // search.
            if (parentId != null)
            {
                serviceRequestData.ParentID = (int) parentId;
            }

            if (filter != null)
            {
                serviceRequestData.Filter = filter;
            }

            StartProgress();

            var request = new LocationsByParentRequest() { DeviceId = deviceId, Data = serviceRequestData };

            // The service call is used for both parent and filter queries; the append flag is
            // carried to the result handler through the closure.
            AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetLocationsByParentId(request,
                r => { GetLocationsByParentIdResultHandler(r, append); });
        }

        private void GetLocationsByParentIdResultHandler(CompactLocationsResult result, bool append)
        {
            StopProgress();

            // A null result keeps the previous parent, so after the error its locations are
            // displayed again with the same append flag.
            if (result != null)
            {
                currentParentLocation = result;
            }
            else
            {
                ReportError("Unable to load child locations.");
            }

            if (currentParentLocation != null && currentParentLocation.Locations != null)
            {
                DisplayLocations(currentParentLocation.Locations, append);
            }
        }

        private void DisplayLocations(IEnumerable<ChildCompactLocation> locations, bool append)
        {
            List<SyncLocationItemViewModel> displayItems = new List<SyncLocationItemViewModel>();

            // When appending, the rows from earlier pages are kept ahead of the new ones;
            // otherwise the list is rebuilt from this page alone.
            if (append && LocationItems != null)
            {
                displayItems.AddRange(LocationItems);
            }

            foreach (var location in locations)
            {
                var item = new SyncLocationItemViewModel(location, this);
                // Each row starts with the selection state stored by the service.
                item.CheckedState = location.SelectionState;
                displayItems.Add(item);
            }

            // Assigning a new list, instead of mutating the old one, raises a single LocationItems
            // change.
            LocationItems = displayItems;
            UpdateDisplayedInformation();
        }

        public void UpdateDisplayedInformation()
        {
            LocationsCount = locationPaginationInfo.CurrentLocationsCount + "/" + locationPaginationInfo.TotalLocations;
            ParentLocationName = "All"; // default parent
            // IsLastPage comes from the pagination info after GetLocations has set
            // CurrentLocationsCount.
            CanNavigateNext = !locationPaginationInfo.IsLastPage;
            CanMoveBack = true;

            // It is not possible to move Back when we are in the root parent (no parent).
            if (currentParentLocation.ID == 0 && !showFullLocationName)
            {
                CanMoveBack = false;
            }

            // A parent ID of 0 is treated as the root and keeps the "All" label.
            if (currentParentLocation.ID != 0)
            {
                ParentLocationName = currentParentLocation.Name;
            }

            UpdateSelectAllButtonState();
            RaisePropertyChanged(() => CanSync);
        }

        /// <summary>
        /// A set CloseHandler replaces the base close; the two are never both run.
        /// </summary>
        public override void DoClose(bool animated)
        {
            var closeHandler = CloseHandler;

            if (closeHandler != null)
            {
                closeHandler();
            }
            else
            {
                base.DoClose(animated);
            }
        }

        public void UpdateSelectAllButtonState()
        {
            // On an empty list both checks are true, and the Selected branch wins.
            var isAllSelected = LocationItems.All(n => n.CheckedState == SelectionState.Selected);
            var isAllNotSelected = LocationItems.All(n => n.CheckedState == SelectionState.None);

            if (isAllSelected)
            {
                selectAll = SelectionState.Selected;
            }
            else if (isAllNotSelected)
            {
                selectAll = SelectionState.None;
            }
            else
            {
                selectAll = SelectionState.Partially;
            }

            RaisePropertyChanged(() => SelectAll);
        }

        /// <summary>
        /// Carries the owning sync view model, which is notified of the outcome and provides the
        /// shared state.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public ISyncViewModel SyncViewModel { get; set; }
        }
    }
}
