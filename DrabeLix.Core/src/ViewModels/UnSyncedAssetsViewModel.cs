/*
 * Lists tags found but not yet synchronized for a chosen location, and lets the user open a tag's
 * details, remove a tag, or scan a barcode to highlight matching rows. The constructor parses the
 * location id and calls DataBind, which asks TagsFoundManager for items by location ids and wraps
 * each one in an UnSyncedAssetItemViewModel. Removal goes through the bag's
 * OfflineInventoryViewModel when present, otherwise straight to the manager, and is followed by a
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Common.Entities;
using DrabeLix.Core.Utils;
using DrabeLix.Common.Entities.Assets;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Common.Managers;

namespace DrabeLix.Core.ViewModels
{
    public class UnSyncedAssetsViewModel : BaseBagViewModel<UnSyncedAssetsViewModel.ViewModelBag>
    {
        private readonly TagsFoundManager tagsFoundManager = new TagsFoundManager();
        private readonly int selectedLocationId;
        public class ViewModelBag : IViewModelBag
        {
            public OfflineInventoryViewModel OfflineInventoryViewModel { get; set; }
        }
        /// <summary>
        /// Static, so the lock in CanRemove is shared by every instance of this view model.
        /// </summary>
        static object locker = new object();
        public UnSyncedAssetsViewModel(string locationTitle, string selectedLocationIdStr)
        {
            SlectedLocationName = locationTitle;
            // Int32.Parse throws on a null or non-numeric string, so the caller must pass a valid
            // integer; -1 selects a separate branch in DataBind.
            selectedLocationId = Int32.Parse(selectedLocationIdStr);
            DataBind();
        }

        private BarcodeScannerUtil barcodeScanner;
        public BarcodeScannerUtil BarcodeScanner
        {
            // Created lazily on first access and then reused, bound to the current View.
            get { return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View)); }
        }

        public Object SelectItemCommand
        {
            get { return new MvxRelayCommand<UnSyncedAssetItemViewModel>(DoFindAssetCommand); }
        }

        public const string SelectedItemProperyName = "SelectedItem";

        private string slectedLocationName;
        public string SlectedLocationName
        {
            get { return slectedLocationName; }
            set
            {
                slectedLocationName = value;
                RaisePropertyChanged(() => SlectedLocationName);
            }
        }

        private List<UnSyncedAssetItemViewModel> listItems;
        public List<UnSyncedAssetItemViewModel> ListItems
        {
            get { return listItems; }
            set
            {
                listItems = value;
                RaisePropertyChanged(() => ListItems);
            }
        }


        public void StartScanningBarcode()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.StartScanningBarcode);
            HidePanel();

            BarcodeScanner.StartScanning(BarcodeScanned);
        }

        private UnSyncedAssetItemViewModel selectedItem;
        public UnSyncedAssetItemViewModel SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                // CanRemove is derived from SelectedItem, so its change is announced here as well.
                RaisePropertyChanged(() => CanRemove);
                RaisePropertyChanged(SelectedItemProperyName);
            }
        }

        public Action<string> ItemFoundHandler;

        public bool CanRemove
        {
            get { lock (locker) return SelectedItem != null; }
        }

        public void DoFindAssetCommand(UnSyncedAssetItemViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.AssetFind);

            // A row without a TagFound cannot be navigated, so the user is told no asset is
            // selected.
            if (item == null || item.TagFound == null)
            {
                ReportInfo(Resources.AssetIsNotSelected);
                return;
            }

            // RFID tags are titled with the Epc label, BEACON tags with the BeaconID label, and
            // every other tag type falls back to the Upc label.
            string tagTypeName = item.TagFound.TagType == TagType.RFID ? ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.Epc.Title :
                item.TagFound.TagType == TagType.BEACON ? ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconID.Title :
                ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.Upc.Title;
            RequestNavigate<AssetTagDetailsViewModel>(new AssetTagDetailsViewModel.ViewModelBag { Tag = item.TagFound.Tag, Title = tagTypeName, TagType = item.TagFound.TagType });
        }

        public void DoRemoveItemCommand(UnSyncedAssetItemViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.RemoveAsset);
            if (item != null)
            {
                if (Bag != null && Bag.OfflineInventoryViewModel != null)
                {
                    // A match needs both the tag value and its tag type to be equal, so the same
                    // value under a different type is not removed.
                    OfflineInventoryItemViewModel itemToRemove = Bag.OfflineInventoryViewModel.ListViewAssets.FirstOrDefault(asset => asset.Tag != null && 
                        asset.Tag.Tag == item.TagFound.Tag && asset.Tag.TagType == item.TagFound.TagType);
                    
                    // if also exists in offline inventory
                    if (itemToRemove != null)
                    {
                        Bag.OfflineInventoryViewModel.DoRemoveItemCommand(itemToRemove);
                    }
                    else
                    {
                        // The tag is not among the offline inventory rows, so it is removed as an
                        // unsynced tag through the same view model.
                        Bag.OfflineInventoryViewModel.DoRemoveUnsyncedTag(item.TagFound);
                    }
                }
                else
                {
                    tagsFoundManager.RemoveTag(item.TagFound);
                }
                // Rebuilds ListItems from the manager after any removal; a null item skips both
                // removal and rebuild.
                DataBind();
            }
        }

        private void BarcodeScanned(Plugins.BarcodeScanner.ScanResultEventArgs result)
        {
            // Every row is visited: rows whose Upc equals the scanned barcode become Active and
            // fire ItemFoundHandler once each, all others are deactivated, and an empty barcode
            // deactivates every row.
            foreach (var itemModel in ListItems)
            {
                if (!string.IsNullOrEmpty(result.Barcode) && result.Barcode == itemModel.TagFound.Upc)
                {
                    itemModel.Active = true;
                    if (ItemFoundHandler != null)
                    {
                        ItemFoundHandler(result.Barcode);
                    }
                }
                else
                {
                    itemModel.Active = false;
                }
            }
        }

        private void DataBind()
        {
            List<int> locationIDs = new List<int>();
            if (selectedLocationId != -1)
            {
                // If the bag, its offline view model or LeafLocationIDs is null, locationIDs stays
                // empty and the manager is queried with no ids.
                if (Bag != null && Bag.OfflineInventoryViewModel != null && Bag.OfflineInventoryViewModel.LeafLocationIDs != null)
                {
                    locationIDs.AddRange(Bag.OfflineInventoryViewModel.LeafLocationIDs.Keys);
                }
            }
            else if (selectedLocationId == -1)
            {
                // With id -1 only that single value is passed to the manager, not the leaf
                // location keys.
                locationIDs.Add(-1);
            }

            var items = new List<UnSyncedAssetItemViewModel>();
            foreach (var itemFound in tagsFoundManager.GetItemsByLocation(locationIDs))
            {
                items.Add(new UnSyncedAssetItemViewModel(this, itemFound));
            }

            // An empty result is reported as an error, but ListItems is still replaced with the
            // empty list.
            if (!items.Any())
            {
                ReportError("No tags were found.");
            }
            ListItems = items;
        }

    }
}
