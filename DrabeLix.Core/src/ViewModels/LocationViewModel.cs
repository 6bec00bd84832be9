/*
 * Represents one location row in a list owned by a LocationsViewModel, exposing bindable fields
 * and commands that hand the real work back to that parent. The parent is the shared point of
 * contact: inventory, opening, GPS updates and selection all call into it with this item. Setting
 * ToolbarExpanded to true walks the parent's Locations and collapses every other expanded row with
 * a different ID, so at most one toolbar stays open at a time among rows with distinct IDs.
 */
using System;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Utils;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class LocationViewModel : BaseViewModel, ISelectable, IReadonlyListItem
    {
        private string name;
        private string rfidtag;
        private int id;
        private bool allowedForInventory;
        private bool isLeaf;
        private bool toolbarExpanded;

        /// <summary>
        /// A null allowedForInventory falls back to isLeaf, so (5, "Shelf", true, null, ...) is
        /// allowed for inventory while a non-leaf row given null is not.
        /// </summary>
        public LocationViewModel(int id, string name, bool isLeaf, bool? allowedForInventory, string rfidtag, LocationsViewModel locationsViewModel)
        {
            ID = id;
            Name = name;
            LocationsViewModel = locationsViewModel;
            IsLeaf = isLeaf;
            RfidTag = rfidtag;
            AllowedForInventory = allowedForInventory ?? isLeaf;
        }

        public LocationsViewModel LocationsViewModel { get; set; }

        /// <summary>
        /// Selection follows inventory permission, so only rows allowed for inventory report
        /// themselves as selectable.
        /// </summary>
        public bool CanSelect { get { return AllowedForInventory; } }

        public string Value { get { return Name; } }

        public string RfidTag
        {
            get { return rfidtag; }
            set { rfidtag = value; RaisePropertyChanged("RfidTag"); }
        }

        public string Name
        {
            get { return name; }
            set { name = value; RaisePropertyChanged("Name"); }
        }

        public int ID
        {
            get { return id; }
            set { id = value; RaisePropertyChanged("ID"); }
        }
        
        public bool AllowedForInventory
        {
            get { return allowedForInventory; }
            set { allowedForInventory = value; RaisePropertyChanged("AllowedForInventory"); }
        }

        public bool IsLeaf
        {
            get { return isLeaf; }
            set { isLeaf = value; RaisePropertyChanged("IsLeaf"); }
        }
       
        public bool ToolbarExpanded
        {
            get { return toolbarExpanded; }
            // The notice is raised before collapsing, so this row's binding updates first; the
            // collapse step then sets other rows to false, and their own setters, running with
            // false, stop without walking the list again.
            set
            {
                toolbarExpanded = value;
                RaisePropertyChanged(() => ToolbarExpanded);     

                CollpseOtherItems(value);
            }
        }

        public bool PlainMode
        {
            get { return LocationsViewModel.ViewMode == LocationsViewModel.ListViewMode.Plain; }
        }

        public bool CanInventory
        {
            // Only a null tag blocks inventory; an empty string still counts as a tag.
            get { return AllowedForInventory && RfidTag != null; }
        }

        public bool CanUpdateGpsLocation
        {
            get { return LocationsViewModel != null && LocationsViewModel.CanUpdateGpsLocation; }
        }

		/// <summary>
		/// Each get builds a new command object, and the CanExecute lambdas on the inventory and
		/// GPS commands re-read CanInventory and CanUpdateGpsLocation every time they are
		/// evaluated.
		/// </summary>
		public IMvxCommand SelectLocationCommand 
		{
			get { return new MvxRelayCommand(DoSelectLocation); }
		}

		public IMvxCommand ExpandCollapseCommand { get { return new MvxRelayCommand(DoExpandCollapseCommand); } }
        public IMvxCommand InventoryCommand { get { return new MvxRelayCommand(DoInventoryCommand, () => CanInventory); } }
        public IMvxCommand OpenItemCommand { get { return new MvxRelayCommand(DoOpenItemCommand); } }
        public IMvxCommand UpdateGpsLocationCommand { get { return new MvxRelayCommand(DoUpdateGpsLocationCommand, () => CanUpdateGpsLocation); } }

        private void DoInventoryCommand()
        {
            if (LocationsViewModel != null)
            {
                LocationsViewModel.DoInventory(this);
            }
        }

        private void DoOpenItemCommand()
        {
            if (LocationsViewModel != null)
            {
                LocationsViewModel.DoOpenItemCommand(this);
            }
        }
        private void DoUpdateGpsLocationCommand()
        {
            if (LocationsViewModel != null)
            {
                LocationsViewModel.DoUpdateGpsLocation();
            }
        }

		private void DoSelectLocation()
		{
			LocationsViewModel.DoSelectLocation (this);
		}

        private void DoExpandCollapseCommand()
        {
            // The label is picked from the state before toggling, so it names the action being
            // performed: collapse when the toolbar is currently open, expand when it is closed.
            LocationsViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", ToolbarExpanded ? GaResources.CollapseLocationMenu : GaResources.ExpandLocationMenu);
            ToolbarExpanded = !ToolbarExpanded;
        }

        private void CollpseOtherItems(bool expanded)
        {
            // Nothing happens on collapse, and rows are matched by ID, so another row that shares
            // this ID stays expanded.
            if (expanded && LocationsViewModel != null && LocationsViewModel.Locations != null)
            {
                foreach (var locationViewModel in LocationsViewModel.Locations.Where(item => item.ID != ID && item.ToolbarExpanded))
                {
                    locationViewModel.ToolbarExpanded = false;
                }
            }
        }
    }
}
