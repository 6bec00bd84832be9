/*
 * Represents one child location row in a SyncLocationsViewModel, holding its check state and name
 * and reporting changes back to that parent. Every CheckedState change asks the parent to
 * recompute its select-all button, and opening the row is handed to the parent with this item.
 */
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Entities.Synchronization.Data;

namespace DrabeLix.Core.ViewModels
{
    public class SyncLocationItemViewModel : BaseViewModel
    {
        private readonly SyncLocationsViewModel viewModel;
        private SelectionState checkedState;
        private int locationId;
        private ChildCompactLocation location;
        private string locationName;

        public SyncLocationItemViewModel(ChildCompactLocation location, SyncLocationsViewModel parentViewModel)
        {
            viewModel = parentViewModel;
            // Rows start unchecked; the field is set directly, so the parent is not asked to
            // update during construction.
            checkedState = SelectionState.None;
            LocationID = location.ID;
            Location = location;
            LocationName = location.Name;
        }

        /// <summary>
        /// Location and LocationID raise no change notices, so bindings to them see only the values
        /// set at construction.
        /// </summary>
        public ChildCompactLocation Location 
        {
            get { return location; }
            set { location = value; }
        }

        public int LocationID
        {
            get { return locationId; }
            set
            {
                locationId = value;
            }
        }

        public SelectionState CheckedState 
        { 
            get { return checkedState; } 
            set 
            {
                checkedState = value;
                RaisePropertyChanged("CheckedState"); 
                // The parent is told after each change, so its select-all state tracks every
                // individual row toggle.
                if (viewModel != null)
                {
                    viewModel.UpdateSelectAllButtonState();
                }
            } 
        }

        public string LocationName
        {
            get { return locationName; }
            set
            {
                locationName = value;
                RaisePropertyChanged("LocationName");
            }
        }

        public IMvxCommand OpenLocationCommand
        {
            get
            {
                return new MvxRelayCommand(DoOpenLocationCommand);
            }
        }

        private void DoOpenLocationCommand()
        {
            if (viewModel != null)
            {
                viewModel.DoOpenLocationCommand(this);
            }
        }
    }
}
