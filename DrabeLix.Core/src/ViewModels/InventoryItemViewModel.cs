/*
 * Shows one row of an inventory list, either a known asset or a bare scanned tag, and works out
 * the row's image index and status. Every constructor calls UpdateAll, which sets the name from
 * the tag or the asset and then calls the virtual UpdateState. UpdateState classifies an asset by
 * its inventory time against the start date of the active mode, and then by location. Derived
 * classes override the virtual properties to add change notifications. CompareViewAssets orders
 * rows by status and then by name.
 */
using System;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class InventoryItemViewModel : BaseViewModel
    {
        /// <summary>
        /// The values double as image indexes: NotFound is -1, the four statuses that follow are 0
        /// to 3, and the tag kinds take 4 to 6, with UpcTag pinned to 4.
        /// </summary>
        public enum AssetImage : int
        {
            NotFound = -1,
            Found,
            FoundInWrongPlace,
            AssignedToExternalPlacement,
            MovedFromDifferentHigherLevelLocation,
            UpcTag = 4,
            EpcTag,
            BeaconIDTag
        }

        private readonly IInventoryData inventoryData;
        private readonly Asset asset;
        private readonly TagFound tag;
        private readonly bool isAssetStatusCheck;
        private readonly DateTime startAssetStatusCheckDate;
        private readonly bool inventoryExpectedAssets;
        private readonly DateTime startInventoryExpectedAssetsDate;
        /// <summary>
        /// Optional lookup from a tag string to its association; this class only stores and exposes
        /// it.
        /// </summary>
        private readonly Func<string, UpcEpcAssociation> getTagAssociation;
        private AssetStatus assetStatus;

        public InventoryItemViewModel(IInventoryData inventoryData, Asset asset, Func<string, UpcEpcAssociation> getTagAssociation = null)
        {
            this.inventoryData = inventoryData;
            this.asset = asset;
            this.getTagAssociation = getTagAssociation;
            this.UpdateAll();
        }

        /// <summary>
        /// The two flags pick which start date counts as inventoried: the status-check date, the
        /// expected-assets date, or otherwise the inventory data's own start date.
        /// </summary>
        public InventoryItemViewModel(IInventoryData inventoryData, Asset asset, bool isAssetStatusCheck,
            DateTime startAssetStatusCheckDate, bool inventoryExpectedAssets, DateTime startInventoryExpectedAssetsDate,
            Func<string, UpcEpcAssociation> getTagAssociation = null)
        {
            this.startAssetStatusCheckDate = startAssetStatusCheckDate;
            this.isAssetStatusCheck = isAssetStatusCheck;
            this.inventoryData = inventoryData;
            this.asset = asset;
            this.inventoryExpectedAssets = inventoryExpectedAssets;
            this.startInventoryExpectedAssetsDate = startInventoryExpectedAssetsDate;
            this.getTagAssociation = getTagAssociation;
            this.UpdateAll();
        }

        /// <summary>
        /// Used for tag rows: asset stays null, so IsTag is true and UpdateState skips the asset
        /// branch.
        /// </summary>
        protected InventoryItemViewModel(IInventoryData inventoryData, TagFound tag, Func<string, UpcEpcAssociation> getTagAssociation = null)
        {
            this.inventoryData = inventoryData;
            this.tag = tag;
            this.getTagAssociation = getTagAssociation;
            this.UpdateAll();
        }

        public Asset Asset
        {
            get { return asset; }
        }

        public TagFound Tag
        {
            get { return tag; }
        }

        public AssetStatus AssetStatus
        {
            get { return assetStatus; }
        }

        public Func<string, UpcEpcAssociation> GetTagAssociation
        { get { return getTagAssociation; } }

        public bool IsTag
        {
            get { return tag != null; }
        }

        public virtual string AssetName { get; set; }

        public virtual bool IsBeaconIdAssigned { get; set; }

        public virtual bool IsEpcAssigned { get; set; }

        public virtual bool IsUpcAssigned { get; set; }

        public virtual int ImageIndex { get; set; }

        public virtual InventoryType InventoryType { get; set; }

        public virtual void UpdateState()
        {
            if (IsTag)
            {
                // RFID maps to EpcTag and UPC to UpcTag; any other tag type falls through to
                // BeaconIDTag.
                if (Tag.TagType == Common.Entities.Enums.TagType.RFID)
                {
                    ImageIndex = (int)AssetImage.EpcTag;
                }
                else
                {
                    if (Tag.TagType == Common.Entities.Enums.TagType.UPC)
                        ImageIndex = (int)AssetImage.UpcTag;
                    else
                    {
                        ImageIndex = (int)AssetImage.BeaconIDTag;
                    }
                }
            }
            else
            {
                if (asset != null)
                {
                    // Each asset starts as not found and is upgraded only when it was inventoried
                    // after the relevant start date.
                    ImageIndex = (int)AssetImage.NotFound;
                    assetStatus = AssetStatus.NotFound;

                    if (CanAssignToLocation(inventoryData.SelectedLocation))
                    {
                        // With neither flag set, the first clause compares against the inventory's
                        // own start date; otherwise the flagged mode's date is used. The
                        // comparisons are strict, so an inventory time equal to the start date
                        // leaves the asset not found.
                        if ((asset.InventoryTime > inventoryData.InventoryStartDate && !isAssetStatusCheck && !inventoryExpectedAssets) 
                            || (asset.InventoryTime > startAssetStatusCheckDate && isAssetStatusCheck)
                            || (asset.InventoryTime > startInventoryExpectedAssetsDate && inventoryExpectedAssets))
                        {
                            if (inventoryData.InventoryLevel == InventoryLevel.Leaf)
                            {
                                UpdateStatusByLocation();
                            }
                            else
                            {
                                // Above leaf level, the asset counts only when its location is one
                                // of the selected leaf locations; otherwise it is marked as moved
                                // from a different higher-level location.
                                if (inventoryData.LeafLocationIDs.ContainsKey(asset.LocationID))
                                {
                                    UpdateStatusByLocation();
                                }
                                else
                                {
                                    ImageIndex = (int)AssetImage.MovedFromDifferentHigherLevelLocation;
                                    assetStatus = AssetStatus.MovedFromDifferentHigherLevelLocation;
                                }
                            }
                        }
                    }
                    else
                    {
                        ImageIndex = (int)AssetImage.AssignedToExternalPlacement;
                        assetStatus = AssetStatus.AssignedToExternalPlacement;
                    }

                    // These flags are set whatever the status. Each flag is true when that tag
                    // kind is assigned or when the asset's inventory type is that kind; for
                    // example, an asset without an EPC but with the Rfid type still shows its EPC
                    // as assigned.
                    IsUpcAssigned = asset.IsUpcAssigned || asset.VatInventoryType == InventoryType.Upc;
                    IsEpcAssigned = asset.IsEpcAssigned || asset.VatInventoryType == InventoryType.Rfid; 
                    IsBeaconIdAssigned = asset.IsBeaconIDAssigned || asset.VatInventoryType == InventoryType.Ble;
                    InventoryType = asset.VatInventoryType;
                }
            }
        }

        public void UpdateAll()
        {
            if (IsTag)
            {
                AssetName = DisplayTextProvider.GetTagDisplayText(Tag.Tag, Tag.TagType);
            }
            else
            {
                if (asset != null)
                {
                    AssetName = asset.DisplayText;
                }
            }

            this.UpdateState();
        }

        public bool CanAssignToLocation(Location location)
        {
            // Returns true for any location, including null.
            return true;
        }

        public static int CompareViewAssets(InventoryItemViewModel x, InventoryItemViewModel y)
        {
            // Status order comes first through the enum's CompareTo; ties fall back to ordinal
            // comparison of display texts, which needs a non-null Asset on both items.
            return x.AssetStatus != y.AssetStatus ? x.AssetStatus.CompareTo(y.AssetStatus) : String.CompareOrdinal(x.Asset.DisplayText, y.Asset.DisplayText);
        }

        #region Private functionality

        private void UpdateStatusByLocation()
        {
            if (asset != null)
            {
                // The asset is unchanged when its location matches the previous one, when a -1
                // location pairs with a previous 0, or always in expected-assets mode; otherwise
                // it was found in the wrong place.
                if ((asset.LocationID == asset.PrevLocationID) || (asset.LocationID == -1 && asset.PrevLocationID == 0) || inventoryExpectedAssets)
                {
                    ImageIndex = (int)AssetImage.Found;
                    assetStatus = AssetStatus.Unchanged;
                }
                else
                {
                    ImageIndex = (int)AssetImage.FoundInWrongPlace;
                    assetStatus = AssetStatus.FoundInWrongPlace;
                }
            }
        }

        #endregion
    }
}
