/*
 * Extends the inventory row with a check mark and a select command for the offline move screen. It
 * gives AssetName, IsEpcAssigned and ImageIndex backing fields whose setters raise change
 * notifications. The base constructor already calls UpdateAll, so these setters run before this
 * class's constructor body stores the parent view model.
 */
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Core.Interfaces;
using System;
using Cirrious.MvvmCross.Commands;

namespace DrabeLix.Core.ViewModels
{
    public class InventorySelectableItemViewModel : InventoryItemViewModel
    {
        private bool @checked;
        private OfflineMoveAssetsViewModel viewModel;
        private string assetName;
        /// <summary>
        /// IsUpcAssigned, IsBeaconIdAssigned and InventoryType keep the base auto-properties, which
        /// raise no notifications.
        /// </summary>
        private bool isEpcAssigned;
        private int imageIndex;

        public InventorySelectableItemViewModel(OfflineMoveAssetsViewModel viewModel, IInventoryData inventoryData, Asset asset): base(inventoryData, asset)
        {
            this.viewModel = viewModel;
        }

        public InventorySelectableItemViewModel(OfflineMoveAssetsViewModel viewModel, IInventoryData inventoryData, Asset asset, bool isAssetStatusCheck,
            DateTime startAssetStatusCheckDate, bool inventoryExpectedAssets, DateTime startInventoryExpectedAssetsDate) : base(inventoryData, asset, isAssetStatusCheck, startAssetStatusCheckDate, inventoryExpectedAssets, startInventoryExpectedAssetsDate)
        {
            this.viewModel = viewModel;
        }

        public bool Checked
        {
            get => @checked;
            // Raises a notification on every assignment, even when the value is unchanged.
            set
            {
                @checked = value;
                this.RaisePropertyChanged(nameof(Checked));
            }
        }

        public override string AssetName
        {
            get { return assetName; }
            set
            {
                assetName = value;
                this.RaisePropertyChanged(nameof(AssetName));
            }
        }

        public override bool IsEpcAssigned
        {
            get { return isEpcAssigned; }
            set
            {
                isEpcAssigned = value;
                this.RaisePropertyChanged(nameof(IsEpcAssigned));
            }
        }

        public override int ImageIndex
        {
            get { return imageIndex; }
            // Each status flag below is computed from the image index, so all four are notified
            // whenever the index is set.
            set
            {
                imageIndex = value;
                this.RaisePropertyChanged(nameof(ImageIndex));
                this.RaisePropertyChanged(nameof(AssetFound));
                this.RaisePropertyChanged(nameof(AssetFoundInWrongPlace));
                this.RaisePropertyChanged(nameof(AssetAssignedToExternalPlacement));
                this.RaisePropertyChanged(nameof(AssetMovedFromDifferentHigherLevelLocation));
            }
        }

        /// <summary>
        /// For example, an index of 1 makes AssetFoundInWrongPlace true and the other three false,
        /// while -1 and the tag indexes 4 to 6 leave all four false.
        /// </summary>
        public bool AssetFound => ImageIndex == (int)AssetImage.Found;

        public bool AssetFoundInWrongPlace => ImageIndex == (int)AssetImage.FoundInWrongPlace;

        public bool AssetAssignedToExternalPlacement => ImageIndex == (int)AssetImage.AssignedToExternalPlacement;

        public bool AssetMovedFromDifferentHigherLevelLocation => ImageIndex == (int)AssetImage.MovedFromDifferentHigherLevelLocation;

        public IMvxCommand SelectAssetCommand => new MvxRelayCommand(this.DoSelectAssetCommand);

        private void DoSelectAssetCommand()
        {
            // Passes this row to the parent; nothing happens when there is no parent.
            this.viewModel?.DoSelectAssetCommand(this);
        }
    }
}
