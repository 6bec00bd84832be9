/*
 * Wraps one Location as a row in an offline location list, copying its name, level, counts and
 * assignment flags into bindable properties that raise change notifications, including for the
 * derived ShowAttributes, InventoryStatistic, Distance and ShiftLevelText. Every item keeps a
 * reference to the parent OfflineLocationsViewModel. It reads the parent's ViewMode,
 * StatisticEnabled and mode flags to decide what to show and which commands may run, and hands
 * navigation, inventory, association, tags, details and favorites actions back to the parent.
 * Expanding one item's toolbar collapses every other expanded item in the same list, either the
 * favorites list or the main list.
 */
namespace DrabeLix.Core.ViewModels
{
    using System;
    using System.Globalization;
    using System.Linq;

    using Cirrious.MvvmCross.Commands;

    using DrabeLix.Client;
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Core.GoogleAnalytics;
    using DrabeLix.Core.Providers;

    public class OfflineLocationItemViewModel : BaseViewModel
    {
        #region Fields

        private string locationName;
        /// <summary>
        /// Parent list view model, shared by all items in its lists. Several setters and Can*
        /// getters dereference it without a null check, so it must be set before they run.
        /// </summary>
        private readonly OfflineLocationsViewModel viewModel;
        private bool isUpcAssigned;
        private bool isEpcAssigned;
        private bool isVatBeaconIDAssigned;
        private string associationStatistic;
        private int totalAssetsCount;
        private int locationId;
        private bool toolbarExpanded;
        private int expectedAssetsCount;
        private int expectedScannedAssetsCount;
        private int unExpectedScannedAssetsCount;
        private int unSyncedAssetsCount;
        private bool showAssociationStatistic;
        private int level;
        /// <summary>
        /// Holds a string of 'a' characters whose length grows with Level; SetShiftLevelText fills
        /// it.
        /// </summary>
        private string shiftLevelText;
        private double distanceInMeters;
        private bool statisticEnabled;
        private bool isFavorite;
        /// <summary>
        /// True when this item sits in the parent's FavoriteLocationItems rather than
        /// LocationItems; it changes open-item behaviour, child navigation and which list gets
        /// collapsed.
        /// </summary>
        private bool isFavoriteItemModel;

        #endregion

        #region Constructors and Destructors

        public OfflineLocationItemViewModel(Location location, OfflineLocationsViewModel parentViewModel, bool isFavoriteItemModel = false)
        {
            // Must run first, because the IsUpcAssigned, IsEpcAssigned and IsVatBeaconIDAssigned
            // setters and the Level setter (through PlainMode) read this.viewModel. Moving it
            // later would throw a NullReferenceException.
            this.viewModel = parentViewModel;
            this.LocationId = location.ID;
            this.LocationName = location.CompactTitle;
            this.Level = location.Level;
            this.Location = location;
            this.IsUpcAssigned = location.IsUpcAssigned;
            this.IsEpcAssigned = location.IsEpcAssigned;
            this.IsVatBeaconIDAssigned = location.IsVatBeaconIDAssigned;
            // A null count is shown as "0", but the badge itself is shown only when the parent has
            // statistics on and the count is above zero. For example, a count of 3 with statistics
            // off stores "3" while ShowAssociationStatistic stays false.
            this.AssociationStatistic = (location.UnAssociatedAssetsCount ?? 0).ToString();
            this.ShowAssociationStatistic = parentViewModel.StatisticEnabled && location.UnAssociatedAssetsCount != null && location.UnAssociatedAssetsCount > 0;
            // Every nullable count from the entity falls back to 0, so bindings never see null.
            this.TotalAssetsCount = location.TotalAssetsCount ?? 0;
            this.ExpectedAssetsCount = location.ExpectedAssetsCount ?? 0;
            this.ExpectedScannedAssetsCount = location.ExpectedScannedAssetsCount ?? 0;
            this.UnExpectedScannedAssetsCount = location.UnExpectedScannedAssetsCount ?? 0;
            this.UnSyncedAssetsCount = location.UnSyncedAssetsCount ?? 0;
            // Starts at 0, which makes Distance return an empty string until someone assigns a
            // real distance.
            this.DistanceInMeters = 0;
            this.StatisticEnabled = parentViewModel.StatisticEnabled;
            this.IsFavorite = location.IsFavorite ?? false;

            this.isFavoriteItemModel = isFavoriteItemModel;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns if statistics are enabled or any attributes are assigned
        /// </summary>
        public bool ShowAttributes
        {
            get
            {
                // Computed on each read from the five flags, so the flag setters raise a
                // notification for this property as well as their own.
                return this.StatisticEnabled || this.IsUpcAssigned || this.IsEpcAssigned || this.IsVatBeaconIDAssigned || this.ShowAssociationStatistic;
            }
            set
            {
                // The assigned value is ignored. Assigning anything only re-raises the change
                // notification so bindings re-read the computed getter.
                RaisePropertyChanged(() => this.ShowAttributes);
            }
        }

        /// <summary>
        /// False when there is no parent, so no support flag is read from a missing view model.
        /// </summary>
        public bool FavoriteLocationsIsSupported => this.viewModel?.FavoriteLocationsIsSupported ?? false;

        public bool IsFavorite
        {
            get
            {
                return this.isFavorite;
            }
            set
            {
                this.isFavorite = value;
                this.RaisePropertyChanged(() => this.IsFavorite);
            }
        }

        public bool StatisticEnabled
        {
            get
            {
                return this.statisticEnabled;
            }
            set
            {
                this.statisticEnabled = value;
                this.RaisePropertyChanged(() => this.StatisticEnabled);
                // Also notifies ShowAttributes, because statistics being enabled alone is enough
                // to show the attributes area.
                this.RaisePropertyChanged(() => this.ShowAttributes);
            }
        }

        /// <summary>
        /// Gets and Sets IsUpcAssigned
        /// </summary>
        public bool IsUpcAssigned
        {
            get
            {
                return this.isUpcAssigned;
            }
            set
            {
                // The flag is stored as true only when the parent list is in Plain mode. In any
                // other mode an assigned true is kept as false.
                this.isUpcAssigned = value && this.viewModel.ViewMode == OfflineLocationsViewModel.ListViewMode.Plain;
                this.RaisePropertyChanged(() => this.IsUpcAssigned);
                this.RaisePropertyChanged(() => this.ShowAttributes);
            }
        }

        /// <summary>
        /// Gets and Sets IsEpcAssigned
        /// </summary>
        public bool IsEpcAssigned
        {
            get
            {
                return this.isEpcAssigned;
            }
            set
            {
                // Same rule as the UPC flag: true survives only in Plain mode.
                this.isEpcAssigned = value && this.viewModel.ViewMode == OfflineLocationsViewModel.ListViewMode.Plain;
                this.RaisePropertyChanged(() => this.IsEpcAssigned);
                this.RaisePropertyChanged(() => this.ShowAttributes);
            }
        }

        /// <summary>
        /// Gets and Sets IsVatBeaconIDAssigned
        /// </summary>
        public bool IsVatBeaconIDAssigned
        {
            get
            {
                return this.isVatBeaconIDAssigned;
            }
            set
            {
                // Same Plain-mode filter as the UPC and EPC flags.
                this.isVatBeaconIDAssigned = value && this.viewModel.ViewMode == OfflineLocationsViewModel.ListViewMode.Plain;
                this.RaisePropertyChanged(() => this.IsVatBeaconIDAssigned);
                this.RaisePropertyChanged(() => this.ShowAttributes);
            }
        }

        /// <summary>
        /// Gets and Sets the LocationName
        /// </summary>
        public string LocationName
        {
            get
            {
                return this.locationName;
            }

            set
            {
                this.locationName = value;
                this.RaisePropertyChanged(() => this.LocationName);
            }
        }

        /// <summary>
        /// Gets and Sets the AssociationStatistic
        /// </summary>
        public string AssociationStatistic
        {
            get
            {
                return this.associationStatistic;
            }

            set
            {
                this.associationStatistic = value;
                this.RaisePropertyChanged(() => this.AssociationStatistic);
            }
        }

        /// <summary>
        /// Gets and Sets the ShowAssociationStatistic
        /// </summary>
        public bool ShowAssociationStatistic
        {
            get
            {
                return this.showAssociationStatistic;
            }

            set
            {
                this.showAssociationStatistic = value;
                this.RaisePropertyChanged(() => this.ShowAssociationStatistic);
                // Part of the ShowAttributes expression, so that property is notified too.
                this.RaisePropertyChanged(() => this.ShowAttributes);
            }
        }

        /// <summary>
        /// Gets and Sets the TotalAssetsCount
        /// </summary>
        public int TotalAssetsCount
        {
            get
            {
                return this.totalAssetsCount;
            }

            set
            {
                this.totalAssetsCount = value;
                this.RaisePropertyChanged(() => this.TotalAssetsCount);
            }
        }

        /// <summary>
        /// Gets and Sets the ExpectedAssetsCount
        /// </summary>
        public int ExpectedAssetsCount
        {
            get
            {
                return this.expectedAssetsCount;
            }

            set
            {
                this.expectedAssetsCount = value;
                this.RaisePropertyChanged(() => this.ExpectedAssetsCount);
                // InventoryStatistic embeds this count, so its text is re-announced.
                this.RaisePropertyChanged(() => this.InventoryStatistic);
            }
        }

        /// <summary>
        /// Gets and Sets the ExpectedScannedAssetsCount
        /// </summary>
        public int ExpectedScannedAssetsCount
        {
            get
            {
                return this.expectedScannedAssetsCount;
            }

            set
            {
                this.expectedScannedAssetsCount = value;
                this.RaisePropertyChanged(() => this.ExpectedScannedAssetsCount);
                this.RaisePropertyChanged(() => this.InventoryStatistic);
            }
        }

        /// <summary>
        /// Gets and Sets the UnExpectedScannedAssetsCount
        /// </summary>
        public int UnExpectedScannedAssetsCount
        {
            get
            {
                return this.unExpectedScannedAssetsCount;
            }

            set
            {
                this.unExpectedScannedAssetsCount = value;
                this.RaisePropertyChanged(() => this.UnExpectedScannedAssetsCount);
                this.RaisePropertyChanged(() => this.InventoryStatistic);
            }
        }

        public int UnSyncedAssetsCount
        {
            get
            {
                return this.unSyncedAssetsCount;
            }

            set
            {
                unSyncedAssetsCount = value;
                this.RaisePropertyChanged(() => this.UnSyncedAssetsCount);
            }
        }

        /// <summary>
        /// Setting this also notifies Distance, whose text is derived from it on every read.
        /// </summary>
        public double DistanceInMeters
        {
            get
            {
                return this.distanceInMeters;
            }

            set
            {
                this.distanceInMeters = value;
                this.RaisePropertyChanged(() => this.DistanceInMeters);
                this.RaisePropertyChanged(() => this.Distance);
            }
        }

        public string Distance
        {
            get
            {
                // Zero or negative distances produce no text.
                if (this.DistanceInMeters <= 0)
                {
                    return string.Empty;
                }

                // The unit system comes from the region of the current UI culture, looked up on
                // every read.
                var ri = new System.Globalization.RegionInfo(System.Globalization.CultureInfo.CurrentCulture.Name);

                if (ri.IsMetric)
                {
                    // For 1000 m or more, whole kilometres are shown with the leftover metres. For
                    // example, 2500.4 gives Floor(2.5004) = 2 and 2500.4 % 1000 = 500.4, which
                    // "##" rounds to "2 km, 500 m".
                    if (this.DistanceInMeters >= 1000)
                    {
                        var subDistance = this.DistanceInMeters % 1000;
                        if (subDistance > 0)
                        {
                            return string.Format("{0:N0} km, {1:##} m", Math.Floor(this.DistanceInMeters / 1000), subDistance);
                        }

                        // Reached only when the remainder is exactly zero. For example, 3000 gives
                        // "3.0 km", with the separator taken from the current culture.
                        return string.Format("{0:N1} km", this.DistanceInMeters / 1000);
                    }

                    // Under 1000 m, rounded to whole metres. For example, 742.6 gives "743 m".
                    return string.Format("{0:N0} m", this.DistanceInMeters);
                }

                // The branch test below compares the meter value, while the split and the text use
                // this converted value.
                var feets = this.DistanceInMeters * 1.0936;
                // For example, 2000 m converts to 2187.2. The remainder 2187.2 % 1760 = 427.2 is
                // above zero, so the text is "1 mi, 427 yd".
                if (this.DistanceInMeters >= 1760)
                {
                    var subdistanceFeets = feets % 1760;
                    if (subdistanceFeets > 0)
                    {
                        return string.Format("{0:N0} mi, {1:##} yd", Math.Floor(feets / 1760), subdistanceFeets);
                    }

                    // Reached only on a zero remainder; the converted value times 0.00056818 is
                    // shown with one decimal.
                    return string.Format("{0:N1} mi", feets * 0.00056818);
                }

                // Below the threshold the converted value is rounded to a whole number. For
                // example, 500 m gives 546.8, shown as "547 yd".
                return string.Format("{0:N0} yd", feets);
            }
        }

        public string InventoryStatistic
        {
            get
            {
                // With statistics on, counts 10, 7 and 2 give "Exp: 10, Scn: 7/2", where the pair
                // is the expected-scanned count over the unexpected-scanned count.
                if (this.StatisticEnabled)
                {
                    return string.Format("Exp: {0}, Scn: {1}/{2}", this.ExpectedAssetsCount, this.ExpectedScannedAssetsCount, this.UnExpectedScannedAssetsCount);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public Location Location { get; private set; }

        public int LocationId
        {
            get
            {
                return this.locationId;
            }

            set
            {
                this.locationId = value;
                this.RaisePropertyChanged(() => this.LocationId);
            }
        }

        public bool ToolbarExpanded
        {
            get
            {
                return this.toolbarExpanded;
            }
            set
            {
                this.toolbarExpanded = value;
                this.RaisePropertyChanged(() => this.ToolbarExpanded);
                // Runs after the notification. Collapsing other items sets their ToolbarExpanded
                // to false, and that call returns at once for them because it acts only on an
                // expand, so it does not recurse.
                this.CollpseOtherItems(value);
            }
        }

        public int Level
        {
            get
            {
                return this.level;
            }

            set
            {
                this.level = value;
                // ShiftLevelText is recomputed before Level is announced. Its result depends on
                // PlainMode, which is why the parent reference must already be set.
                this.SetShiftLevelText(this.level);
                this.RaisePropertyChanged(() => this.Level);
            }
        }

        public string ShiftLevelText
        {
            get
            {
                return this.shiftLevelText;
            }

            set
            {
                this.shiftLevelText = value;
                this.RaisePropertyChanged(() => this.ShiftLevelText);
            }
        }

        /// <summary>
        /// Gets if the child locations can be opened
        /// </summary>
        public bool CanOpenChildLocations
        {
            get
            {
                // Child navigation needs Plain mode and a non-leaf location, and is never offered
                // from the favorites list.
                return this.viewModel.ViewMode == OfflineLocationsViewModel.ListViewMode.Plain && !OfflineLocationsViewModel.IsLeafLocation(this.Location) && !this.isFavoriteItemModel;
            }
        }

        /// <summary>
        /// Gets if the inventory command can be invoked
        /// </summary>
        public bool CanOpenInventory
        {
            get
            {
                // & Location ID is not 0.
                return AppServiceInfo.Instance.User.CanInventory && !(viewModel.LocationsProvider is IOnlineProvider) && !this.viewModel.ViewModelUsingForChangingLocatiosForAsset && this.Location != null && this.Location.ID != 0;
            }
        }

        /// <summary>
        /// Gets if the Association command can be invoked
        /// </summary>
        public bool CanOpenAssociations
        {
            get
            {
                // Associations are offered only on leaf locations, the opposite of child
                // navigation.
                return AppServiceInfo.Instance.User.CanAssociate && !this.viewModel.ViewModelUsingForChangingLocatiosForAsset && OfflineLocationsViewModel.IsLeafLocation(this.Location);
            }
        }

        /// <summary>
        /// Gets if the Details command can be invoked
        /// </summary>
        public bool CanOpenDetails
        {
            get
            {
                return !this.viewModel.ViewModelUsingForChangingLocatiosForAsset;
            }
        }

        /// <summary>
        /// Gets if the ParentChild command can be invoked
        /// </summary>
        public bool CanOpenParentChild => ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.ParentChildAssociationsSupported == true;

        /// <summary>
        /// Gets if the Tags command can be invoked
        /// </summary>
        public bool CanOpenTagLocations
        {
            get
            {
                return !this.viewModel.ViewModelUsingForChangingLocatiosForAsset;
            }
        }

        public bool PlainMode
        {
            get
            {
                return this.viewModel.ViewMode == OfflineLocationsViewModel.ListViewMode.Plain;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the OpenParentChildAssociationCommand command
        /// </summary>
        public IMvxCommand OpenParentChildAssociationCommand
        {
            get
            {
                // Each read builds a new command. Its can-execute lambda re-evaluates
                // CanOpenParentChild whenever it is queried, instead of storing a snapshot.
                return new MvxRelayCommand(this.DoOpenParentChildAssociationCommand, () => this.CanOpenParentChild);
            }
        }

        /// <summary>
        /// Gets the OpenParentChildAssociationsCommand command
        /// </summary>
        public IMvxCommand OpenParentChildAssociationsCommand
        {
            get
            {
                return new MvxRelayCommand(this.DoOpenParentChildAssociationsCommand, () => this.CanOpenParentChild);
            }
        }

        /// <summary>
        /// Gets the Inventory command
        /// </summary>
        public IMvxCommand InventoryCommand
        {
            get
            {
                return new MvxRelayCommand(this.DoInventoryCommand, () => this.CanOpenInventory);
            }
        }

        /// <summary>
        /// Gets the Association command
        /// </summary>
        public IMvxCommand AssociationCommand
        {
            get
            {
                return new MvxRelayCommand(this.DoAssociationCommand, () => this.CanOpenAssociations);
            }
        }

        /// <summary>
        /// Gets the open item command.
        /// </summary>
        public IMvxCommand OpenItemCommand
        {
            get
            {
                // No can-execute check; what happens depends on whether this is a favorites item.
                return new MvxRelayCommand(this.DoOpenItemCommand);
            }
        }

        /// <summary>
        /// Gets the tags command.
        /// </summary>
        public IMvxCommand TagsCommand
        {
            get
            {
                return new MvxRelayCommand(this.DoViewLocationTagsCommand, () => this.CanOpenTagLocations);
            }
        }

        /// <summary>
        /// Gets the details command.
        /// </summary>
        public IMvxCommand DetailsCommand
        {
            get
            {
                return new MvxRelayCommand(this.DoViewLocationDetailsCommand, () => this.CanOpenDetails);
            }
        }

        /// <summary>
        /// Gets the expand/collapse command.
        /// </summary>
        public IMvxCommand ExpandCollapseCommand
        {
            get
            {
                // Always executable; the toggle itself triggers collapsing of sibling items.
                return new MvxRelayCommand(this.DoExpandCollapseCommand);
            }
        }

        /// <summary>
        /// Gets the add/remove to favorites command.
        /// </summary>
        public IMvxCommand AddRemoveToFavoritesCommand
        {
            get
            {
                // Always executable; the parent decides what to persist.
                return new MvxRelayCommand(this.DoAddRemoveToFavoritesCommand);
            }
        }

        /// <summary>
        /// Goes through the setters, so the Plain-mode filter is applied again and ShowAttributes
        /// is re-notified for the new values.
        /// </summary>
        public void UpdateAssignmentState(Location location)
        {
            this.IsUpcAssigned = location.IsUpcAssigned;
            this.IsEpcAssigned = location.IsEpcAssigned;
            this.IsVatBeaconIDAssigned = location.IsVatBeaconIDAssigned;
        }

        public void DoOpenParentChildAssociationCommand()
        {
            // The parent is copied to a local before the check, so the deferred lambda uses the
            // same non-null reference.
            var vm = this.viewModel;

            if (vm != null)
            {
                // The navigation request is passed to the base-class IgnoteMultiUserTouches rather
                // than called directly.
                this.IgnoteMultiUserTouches(
                        () =>
                        {
                            vm.RequestNavigateToParentChildAssociationViewModel(this.Location);
                        });
            }
        }

        public void DoOpenParentChildAssociationsCommand()
        {
            var vm = this.viewModel;

            if (vm != null)
            {
                this.IgnoteMultiUserTouches(
                        () =>
                        {
                            vm.RequestNavigateToParentChildAssociationsViewModel(this.Location);
                        });
            }
        }

        public void DoInventoryCommand()
        {
            var vm = this.viewModel;

            if (vm != null)
            {
                this.IgnoteMultiUserTouches(
                        () =>
                        {
                            // Both boolean options are passed as false; the parent decides how
                            // non-leaf locations are handled before inventory starts.
                            vm.CheckForNonLeafLocationAndStartInventory(this.Location, false, false);
                        });
            }
        }

        public void DoAssociationCommand()
        {
            if (this.viewModel != null)
            {
                // The whole item is passed, not only its Location, so the parent can use its row
                // state.
                this.viewModel.DoAssociationCommand(this);
            }
        }

        public void DoOpenItemCommand()
        {
            // A favorites row does not navigate. Tapping it toggles its toolbar instead, then
            // returns so the parent is not asked to open it.
            if (this.isFavoriteItemModel)
            {
                this.DoExpandCollapseCommand();
                return;
            }

            if (this.viewModel != null)
            {
                this.viewModel.DoOpenItemCommand(this);
            }
        }

        public void DoViewLocationTagsCommand()
        {
            if (this.viewModel != null)
            {
                // The parent is passed both as the receiver and as an argument.
                this.viewModel.DoLocationTagsCommand(this.Location, viewModel);
            }
        }

        public void DoViewLocationDetailsCommand()
        {
            if (this.viewModel != null)
            {
                this.viewModel.DoLocationDetailsCommand(this.Location, viewModel);
            }
        }

        private void DoExpandCollapseCommand()
        {
            // The event label is picked from the state before the toggle, so pressing a collapsed
            // row records ExpandLocationMenu. This line reads the parent without a null check.
            this.viewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", ToolbarExpanded ? GaResources.CollapseLocationMenu : GaResources.ExpandLocationMenu);

            this.ToolbarExpanded = !this.ToolbarExpanded;
        }

        public void DoAddRemoveToFavoritesCommand()
        {
            // The local flag flips first, so the parent receives the item already in its new
            // favorite state.
            this.IsFavorite = !this.IsFavorite;

            this.viewModel?.DoAddRemoveToFavorites(this);
        }

        private void CollpseOtherItems(bool expanded)
        {
            if (this.isFavoriteItemModel)
            {
                // Acts only when this item was just expanded, and only on the favorites list that
                // holds it.
                if (expanded && this.viewModel?.FavoriteLocationItems != null)
                {
                    // Other items are matched by locationId. An item with the same ID as this one
                    // is skipped even if it is expanded.
                    var expandedItems = this.viewModel.FavoriteLocationItems.Where(item => item.locationId != this.locationId && item.ToolbarExpanded);

                    foreach (var item in expandedItems)
                    {
                        item.ToolbarExpanded = false;
                    }
                }
            }
            else
            {
                // Main-list items collapse only their siblings in LocationItems; the favorites
                // list is left as it is.
                if (expanded && this.viewModel?.LocationItems != null)
                {
                    var expandedItems = this.viewModel.LocationItems.Where(item => item.locationId != this.locationId && item.ToolbarExpanded);

                    foreach (var item in expandedItems)
                    {
                        item.ToolbarExpanded = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the ShiftLevelText property based on the Level integer
        /// </summary>
        private void SetShiftLevelText(int level)
        {
            // Levels 0 and 1, or any level in Plain mode, get an empty string.
            if (level <= 1 || this.PlainMode)
            {
                this.ShiftLevelText = string.Empty;
            }
            else
            {
                // Four characters per level above the first. For example, level 3 gives (3 - 1) *
                // 4 = 8 characters.
                this.ShiftLevelText = new string('a', (level - 1) * 4);
            }
        }

        #endregion
    }
}
