/*
 * Per-row view model for an asset list that copies display state from an Asset into bindable
 * properties and raises change notices, including for derived properties that have no setter.
 * UpdateAll and UpdateState pull fresh values from the asset, while the selection and
 * expand/collapse commands are passed back to the owning list view model. Parents are assets
 * without a parent GUID, and expanding one asks a hierarchical owner to expand or collapse the
 * other rows.
 */
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class AssetItemViewModel : BaseViewModel, IReadonlyListItem
    {
        /// <summary>
        /// Owning list; it receives selection and, if it also implements IHierarchicalViewModel,
        /// expand/collapse requests.
        /// </summary>
        private readonly ISelectableViewModel viewModel;

        private readonly Asset asset;

        private string assetName;

        private bool isUpcAssigned;

        private bool isEpcAssigned;

        private bool isBeaconIDAssigned;

        private InventoryType inventoryType;

        private bool expectedLocation;

        private bool isParent;

        private bool toolbarExpanded;

        public AssetItemViewModel(ISelectableViewModel parentViewModel, Asset asset)
        {
            viewModel = parentViewModel;
            this.asset = asset;
            // Fills every bindable field from the asset before the row is first shown.
            UpdateAll();
        }


        /// <summary>
        /// A new relay command is built on each read; it forwards to the owner's
        /// DoSelectItemCommand with this row.
        /// </summary>
        public IMvxCommand SelectItemCommand
        {
            get
            {
                return new MvxRelayCommand(DoSelectItemCommand);
            }
        }

        public IMvxCommand ExpandCollapseCommand
        {
            get
            {
                return new MvxRelayCommand(DoExpandCollapseCommand);
            }
        }

        public Asset Asset
        {
            get
            {
                return asset;
            }
        }

        public bool IsParent
        {
            get
            {
                return isParent;
            }
            set
            {
                isParent = value;
                // Also notifies the three properties computed from IsParent, since they have no
                // setters of their own.
                RaisePropertyChanged("IsParent");
                RaisePropertyChanged("ShiftLevelText");
                RaisePropertyChanged("ChildrenExpanded");
                RaisePropertyChanged("IsParentAndExpanded");
            }
        }

        public bool IsParentAndExpanded
        {
            get
            {
                return IsParent && ToolbarExpanded;
            }
        }

        public string ShiftLevelText
        {
            get
            {
                // Non-parent rows get a run of spaces to indent them under their parent; parents
                // get an empty string.
                if (!IsParent)
                    return "             ";
                return string.Empty;
            }
        }

        public bool ChildrenExpanded
        {
            get
            {
                // Reduces to IsParent || ToolbarExpanded: parents always report true, and children
                // only while their toolbar is expanded.
                return this.IsParent || !this.IsParent && ToolbarExpanded;
            }
        }

        public bool ToolbarExpanded
        {
            get
            {
                return toolbarExpanded;
            }
            set
            {
                toolbarExpanded = value;
                RaisePropertyChanged("ToolbarExpanded");
                RaisePropertyChanged("ChildrenExpanded");
                RaisePropertyChanged("IsParentAndExpanded");
            }
        }

        public string AssetName
        {
            get
            {
                return assetName;
            }
            set
            {
                assetName = value;
                RaisePropertyChanged("AssetName");
            }
        }

        public bool IsUpcAssigned
        {
            get
            {
                return isUpcAssigned;
            }
            set
            {
                isUpcAssigned = value;
                RaisePropertyChanged("IsUpcAssigned");
            }
        }

        public bool IsEpcAssigned
        {
            get
            {
                return isEpcAssigned;
            }
            set
            {
                isEpcAssigned = value;
                RaisePropertyChanged("IsEpcAssigned");
            }
        }

        public bool IsBeaconIDAssigned
        {
            get { return isBeaconIDAssigned; }
            set
            {
                isBeaconIDAssigned = value;
                RaisePropertyChanged("IsBeaconIDAssigned");
            }
        }

        /// <summary>
        /// Standard and Inventoried flags split each assigned code by whether it is the current
        /// inventory type; with InventoryType EPC and IsEpcAssigned true, IsInventoriedEpc is true
        /// and IsStandardEpc false.
        /// </summary>
        public bool IsStandardUpc
        {
            get
            {
                return InventoryType != InventoryType.UPC && IsUpcAssigned;
            }
        }

        public bool IsStandardEpc
        {
            get
            {
                return InventoryType != InventoryType.EPC && IsEpcAssigned;
            }
        }

        public bool IsStandardBeaconId
        {
            get { return InventoryType != InventoryType.BeaconID && IsBeaconIDAssigned; }
        }

        public bool IsInventoriedUpc
        {
            get
            {
                return InventoryType == InventoryType.UPC && IsUpcAssigned;
            }
        }

        public bool IsInventoriedEpc
        {
            get
            {
                return InventoryType == InventoryType.EPC && IsEpcAssigned;
            }
        }

        public bool IsInventoriedBeaconId
        {
			get { return InventoryType == InventoryType.BeaconID && IsBeaconIDAssigned; }
		}

        public bool UnExpectedLocation
        {
            get
            {
                return !ExpectedLocation;
            }
        }

        public bool ExpectedLocation
        {
            get
            {
                return expectedLocation;
            }
            set
            {
                expectedLocation = value;
                RaisePropertyChanged("UnExpectedLocation");
                RaisePropertyChanged("ExpectedLocation");
            }
        }

        public InventoryType InventoryType
        {
            get
            {
                return inventoryType;
            }
            set
            {
                inventoryType = value;
                RaisePropertyChanged("InventoryType");
                // Only this setter announces the six Standard/Inventoried flags, even though they
                // also depend on the assigned flags.
                RaisePropertyChanged("IsStandardEpc");
                RaisePropertyChanged("IsStandardUpc");
                RaisePropertyChanged("IsStandardBeaconId");
                RaisePropertyChanged("IsInventoriedEpc");
                RaisePropertyChanged("IsInventoriedUpc");
                RaisePropertyChanged("IsInventoriedBeaconId");
            }
        }

        /// <summary>
        /// List-item text required by IReadonlyListItem, which is the asset name.
        /// </summary>
        public string Value
        {
            get
            {
                return AssetName;
            }
        }

        public void UpdateAll()
        {
            // Clears the asset's cached data first, ahead of reading DisplayText and the other
            // fields.
            asset.ClearCachedData();
            AssetName = asset.DisplayText;
            // An asset with no ParentAssetGuidID is treated as a top-level parent row.
            IsParent = !asset.ParentAssetGuidID.HasValue;
            UpdateState();
        }

        private void UpdateColor()
        {
            // True when LocationID equals PrevLocationID; UnExpectedLocation is its negation.
            ExpectedLocation = asset.LocationID == asset.PrevLocationID;
        }

        public void UpdateState()
        {
            // A code counts as assigned if the asset has it or the asset's inventory type is that
            // code; for example, VatInventoryType UPC makes IsUpcAssigned true even when
            // asset.IsUpcAssigned is false.
            IsUpcAssigned = asset.IsUpcAssigned || asset.VatInventoryType == InventoryType.UPC;
            IsEpcAssigned = asset.IsEpcAssigned || asset.VatInventoryType == InventoryType.EPC;
            IsBeaconIDAssigned = asset.IsBeaconIDAssigned || asset.VatInventoryType == InventoryType.BeaconID;
            // Set after the three assigned flags, because only the InventoryType setter raises
            // notices for the derived Standard/Inventoried flags; setting it first would announce
            // them with the old flag values.
            InventoryType = asset.VatInventoryType;
            UpdateColor();
        }

        private void DoSelectItemCommand()
        {
            viewModel.DoSelectItemCommand(this);
        }

        private void DoExpandCollapseCommand()
        {
            // Toggles this row; for a parent, the new state is passed to the owner together with
            // this row.
            ToolbarExpanded = !ToolbarExpanded;
            if (IsParent)
                CollpseOtherItems(ToolbarExpanded);
        }

        /// <summary>
        /// Does nothing when the owner is not an IHierarchicalViewModel.
        /// </summary>
        private void CollpseOtherItems(bool expanded)
        {
            (viewModel as IHierarchicalViewModel)?.ExpandCollpseItems(expanded, this);
        }
    }
}
