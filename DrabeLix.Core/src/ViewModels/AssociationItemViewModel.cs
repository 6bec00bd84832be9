/*
 * Presents a single Asset as a bindable list item inside an AssociationsViewModel. It copies the
 * asset's display text, its three assignment flags, its inventory type and whether it sits at the
 * selected location into properties that raise change notifications. The constructor and Refresh
 * both call UpdateAll, which sets the name and then runs UpdateState to rebuild the flags, the
 * type and the location state in turn. Selecting the item passes it back to the owning view model.
 */
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class AssociationItemViewModel : BaseViewModel, IRefreshableViewModel
    {
        /// <summary>
        /// Fixed at construction and compared against asset.LocationID to decide ExpectedLocation,
        /// so a different selected location needs a new item.
        /// </summary>
        private readonly int selectedLocationId;
        private readonly AssociationsViewModel viewModel;
        private readonly Asset asset;
        private string assetName;
        private bool expectedLocation;
        private bool isUpcAssigned;
        private bool isEpcAssigned;
        private bool isBeaconIDAssigned;
        private InventoryType inventoryType;

        public AssociationItemViewModel(int selectedLocationId, AssociationsViewModel associationsViewModel, Asset asset)
        {
            this.selectedLocationId = selectedLocationId;
            viewModel = associationsViewModel;
            this.asset = asset;
            UpdateAll();
        }

        public IMvxCommand SelectItemCommand
        {
            // A new relay command is built on every get, and it forwards to the owner with false
            // as the second argument.
            get { return new MvxRelayCommand(DoSelectItemCommand); }
        }

        public Asset Asset { get { return asset; } }
        public string AssetName { get { return assetName; } set { assetName = value; RaisePropertyChanged("AssetName"); } }

        public bool IsUpcAssigned
        {
            get { return isUpcAssigned; }
            set { isUpcAssigned = value; RaisePropertyChanged(() => IsUpcAssigned); }
        }

        public bool IsEpcAssigned
        {
            get { return isEpcAssigned; }
            set { isEpcAssigned = value; RaisePropertyChanged(() => IsEpcAssigned); }
        }

        public bool IsBeaconIDAssigned
        {
            get { return isBeaconIDAssigned; }
            set { isBeaconIDAssigned = value; RaisePropertyChanged(() => IsBeaconIDAssigned); }
        }

        /// <summary>
        /// The Standard and Inventoried pairs split each assigned flag by whether InventoryType is
        /// the matching kind. For example, with InventoryType Badged and an EPC assigned,
        /// IsInventoriedEpc is true and IsStandardEpc is false. These have no setters, so their
        /// notifications come only from the InventoryType setter.
        /// </summary>
        public bool IsStandardUpc
        {
            get { return InventoryType != InventoryType.Inventoried && IsUpcAssigned; }
        }

        public bool IsStandardEpc
        {
            get { return InventoryType != InventoryType.Badged && IsEpcAssigned; }
        }

        public bool IsStandardBeaconId
        {
            get { return InventoryType != InventoryType.Located && IsBeaconIDAssigned; }
        }

        public bool IsInventoriedUpc
        {
            get { return InventoryType == InventoryType.Inventoried && IsUpcAssigned; }
        }

        public bool IsInventoriedEpc
        {
            get { return InventoryType == InventoryType.Badged && IsEpcAssigned; }
        }

        public bool IsInventoriedBeaconId
        {
            get { return InventoryType == InventoryType.Located && IsBeaconIDAssigned; }
        }

        public bool ExpectedLocation
        {
            get { return expectedLocation; }
            set
            {
                expectedLocation = value;
                // UnExpectedLocation is computed from this field, so it must be raised here for
                // bindings to update.
                RaisePropertyChanged("UnExpectedLocation");
                RaisePropertyChanged("ExpectedLocation");
            }
        }

        public InventoryType InventoryType
        {
            get { return inventoryType; }
            set
            {
                inventoryType = value;
                RaisePropertyChanged(() => InventoryType);
                RaisePropertyChanged(() => IsStandardEpc);
                RaisePropertyChanged(() => IsStandardUpc);
                RaisePropertyChanged(() => IsStandardBeaconId);
                RaisePropertyChanged(() => IsInventoriedEpc);
                RaisePropertyChanged(() => IsInventoriedUpc);
                RaisePropertyChanged(() => IsInventoriedBeaconId);
            }
        }

        public bool UnExpectedLocation
        {
            get { return !ExpectedLocation; }
        }

        public void UpdateAll()
        {
            AssetName = asset.DisplayText;
            UpdateState();
        }

        public void UpdateState()
        {
            // A flag is true if the asset reports it assigned or if its VatInventoryType is the
            // matching kind, so a Located type alone makes IsBeaconIDAssigned true.
            IsUpcAssigned = asset.IsUpcAssigned || asset.VatInventoryType == InventoryType.Inventoried;
            IsEpcAssigned = asset.IsEpcAssigned || asset.VatInventoryType == InventoryType.Badged;
            IsBeaconIDAssigned = asset.IsBeaconIDAssigned || asset.VatInventoryType == InventoryType.Located;
            // This is set after the three flags so that its setter re-raises the six derived
            // properties with the new flag values. The flag setters do not raise those properties
            // themselves.
            InventoryType = asset.VatInventoryType;
            UpdateColor();
        }

        private void UpdateColor()
        {
            // Example: LocationID 5 with selectedLocationId 5 gives ExpectedLocation true and
            // UnExpectedLocation false.
            ExpectedLocation = asset.LocationID == selectedLocationId;
        }

        private void DoSelectItemCommand()
        {
            viewModel.DoSelectItemCommand(this, false);
        }

        /// <summary>
        /// Both arguments are ignored, so every refresh rereads the whole asset.
        /// </summary>
        public void Refresh(bool initialRefresh, object data)
        {
            UpdateAll();
        }
    }
}
