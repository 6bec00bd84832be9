/*
 * Shows a paged, filterable list of assets and marks assets as found when RFID, barcode, OCR or
 * beacon reads match them. The constructor builds the side drawer items and, unless state is being
 * restored, queues a background load. In that load, PopulateAssets fetches the current page into
 * findAssets, FillAssetsCache loads up to a configured number of assets for tag lookups, and
 * DisplayAssets swaps in a new ObservableCollection under the static Locker. Each tag read goes
 * through TagRead, which checks the cache before asking the provider and puts matches not yet
 * shown at the top of the list. A barcode match is held in scannedAsset until OnReadComplete
 * highlights it and raises ItemSelected with its index. The filter text, page number and selected
 * asset ID are saved to and restored from the instance state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Devices;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Devices;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.BarcodeScanner;
using System.Collections.ObjectModel;
using DrabeLix.Common.Providers;
using CytaNo.Components.TagReader;

namespace DrabeLix.Core.ViewModels
{
    public class AssetListFindViewModel : BaseBagViewModel<AssetListFindViewModel.ViewModelBag>
    {
		/// <summary>
		/// Static, so one lock is shared by every instance; it guards reads and replacements of
		/// listViewAssets done from thread pool work items and tag callbacks.
		/// </summary>
		private static readonly object Locker = new object ();

		/// <summary>
		/// Chosen once per instance from the multiple-tags setting. Prepare(filter) is called on it
		/// before GetCount and GetAssets whenever a filter applies.
		/// </summary>
		private readonly IFindAssetProvider assetProvider =
			DrabeLix.Core.Providers.AssetProviderFactory.GetFindAssetProvider (
				ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.MultipleAssetTagsSupport);
        /// <summary>
        /// Items built by the latest PopulateAssets; DisplayAssets copies them into ListViewAssets,
        /// and each populate clears them first.
        /// </summary>
        private readonly List<AssetListFindItemViewModel> findAssets = new List<AssetListFindItemViewModel>();
        /// <summary>
        /// Holds the page number, the last searched filter, the total asset count and the count
        /// shown up to the end of the current page.
        /// </summary>
        private readonly PaginationInfo paginationInfo;

        private DrabeLix.Core.Utils.BarcodeScannerUtil barcodeScanner;
        /// <summary>
        /// The first AssetsCacheSizeLimit assets from the provider, plus any assets found later by
        /// tag lookups. It stays null until FillAssetsCache runs, and while null every lookup goes
        /// to the provider.
        /// </summary>
        private List<Asset> assetsCache;
        private ObservableCollection<AssetListFindItemViewModel> listViewAssets;
        private bool canNavigateNext;
        private string filterText;

        /// <summary>
        /// Set only by barcode matches in TagRead. It is cleared when a tag read starts and after
        /// OnReadComplete has used it.
        /// </summary>
        private AssetListFindItemViewModel scannedAsset;
        /// <summary>
        /// Restored from saved state; PopulateAssets selects and opens the item with this ID. It
        /// stays 0 when nothing was saved.
        /// </summary>
        private int selectedAssetID;

        /// <summary>
        /// Keys under which SaveInstanceState stores values and RestoreInstanceState reads them
        /// back.
        /// </summary>
        public class InstantKeys
        {
            public const string SelectedAssetID = "SelectedAssetID";
            public const string FilterText = "FilterText";
            public const string CurrentPageNumber = "CurrentPageNumber";

            public InstantKeys()
            {
            }
        }

		/// <summary>
		/// Receives the item and its position in ListViewAssets. IndexOf gives -1 when the item is
		/// not in the current collection.
		/// </summary>
		public Action<AssetListFindItemViewModel, int> ItemSelected{ get; set;}

		public Action<int> HighlightListItemHandler{ get; set;} 

		public bool MultipleAssetTagsSupport{get;}

        public AssetListFindViewModel()
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = true;
            // The bag decides whether this view comes back from saved state. For a fresh view, the
            // shared InstanceStateContext is cleared so that state saved earlier is not applied to
            // it.
            IsRestoreInstanceState = Bag.RestoreState;

            if (!IsRestoreInstanceState)
            {
                InstanceStateContext.Instance.Clear();
            }

            paginationInfo = new PaginationInfo
            {
                CurrentAssetsCount = 0,
                CurrentPageNumber = 0
            };

			MultipleAssetTagsSupport = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.MultipleAssetTagsSupport;

            // Add present LeftDrawerViewModels to LeftDrawerItems

            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanBarcode, StartScanningBarcode, () => true, "BarcodeScanner.png", false));

            if (OcrSupport)
            {
                // OCR results are sent to BarcodeScanned, so they are matched as barcodes and can
                // open the item menu.
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanOcrCode, () => StartScanningOcr(BarcodeScanned), () => true, "BarcodeScanner.png", false));
            }

            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.StartTagReading, StartTagReading, () => CanStartTagReading, "TagReadIcon.png", true));

			bool isBeaconReaderSupported = BeaconReaderFactory.Instance.Supported &&
				ConfigurationManager.Instance.ApplicationConfiguration != null && 
				ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null &&
				ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport;

            if (isBeaconReaderSupported)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.StartReadingBeacons, () =>
                {
                    HidePanel();
                    StartBeaconsReading(true);
                }, () => CanStartBeaconsReading, "BeaconIcon.png", false));
            }

            // Reads the min, max and current power from ReaderFactory and saves changes through
            // SaveTransmitPower. The slider is enabled only while a reader is connected.
            LeftDrawerItems.Add(new LeftDrawerSliderViewModel(
                Resources.TransmitPower,
                ReaderFactory.Instance.MinTransmitPower,
                ReaderFactory.Instance.MaxTransmitPower,
                ReaderFactory.Instance.CurrentTransmitPower,
                Resources.TransmitPowerDisplayFormat, () => ReaderFactory.Instance.CurrentTransmitPower, (value) => ReaderFactory.Instance.SaveTransmitPower(value, this), 
                () => ReaderFactory.Instance.IsConnected, true));

            if (isBeaconReaderSupported)
            {
                LeftDrawerItems.Add(new LeftDrawerRangeViewModel(Resources.BeaconRangeFilter,
                    BeaconReaderFactory.Instance.LeftBeaconRangeFilter, BeaconReaderFactory.Instance.RightBeaconRangeFilter, left => BeaconReaderFactory.Instance.FloatValueToDbFormated(left), right => BeaconReaderFactory.Instance.FloatValueToDbFormated(right),
                    () => BeaconReaderFactory.Instance.LeftBeaconRangeFilter, () => BeaconReaderFactory.Instance.RightBeaconRangeFilter, (left, right) => BeaconReaderFactory.Instance.UpdateFilterValue(left, right), null, false));
            }

            // When restoring, RestoreInstanceState queues the load instead, after the saved
            // filter, page and selection have been applied.
            if (!IsRestoreInstanceState)
            {
                // Runs off the calling thread. The order matters: DisplayAssets copies findAssets
                // filled by PopulateAssets, and UpdateDisplayedInformation relies on the
                // TotalAssets value that PopulateAssets sets.
                ThreadPool.QueueUserWorkItem(x =>
                {
                    using (new LongMethodUserFeedback(this))
                    {
                        PopulateAssets();
                        FillAssetsCache();
                        UpdateDisplayedInformation();
                        DisplayAssets(false);
                    }
                });
            }
        }

        public BarcodeScannerUtil BarcodeScanner
        {
            // Created on first access with the View current at that moment and reused afterwards.
            get { return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View)); }
        }

        public ObservableCollection<AssetListFindItemViewModel> ListViewAssets
        {
            get { return listViewAssets; }
            set
            {
                listViewAssets = value;
                RaisePropertyChanged(() => ListViewAssets);
            }
        }

        public string FilterText
        {
            get { return filterText; }
            set
            {
                filterText = value;
                RaisePropertyChanged(() => FilterText);
            }
        }

        public bool CanNavigateNext
        {
            get { return canNavigateNext; }
            set
            {
                canNavigateNext = value;
                RaisePropertyChanged(() => CanNavigateNext);
            }
        }

        /// <summary>
        /// Hides the base member; each get returns a new command object.
        /// </summary>
        public new object SelectItemCommand
        {
            get { return new MvxRelayCommand<AssetListFindItemViewModel>(DoSelectItemCommand); }
        }

        public IMvxCommand NextCommand
        {
            get { return new MvxRelayCommand(DoNextCommand); }
        }

        public IMvxCommand SearchCommand
        {
            get { return new MvxRelayCommand(DoSearchCommand); }
        }

        public void StartScanningBarcode()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.StartScanningBarcode);
            HidePanel();
            BarcodeScanner.StartScanning(BarcodeScanned);
        }

        /// <summary>
        /// Beyond tracking, it only reports an error for a missing item or asset; a valid item
        /// causes no further action here.
        /// </summary>
        public void DoSelectItemCommand(AssetListFindItemViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.SelectAssetsList);

            if (item?.Asset == null)
            {
                ReportError(Resources.AssetIsNotSelected);
                return;
            }
        }

        public void DoOpenMenuItemCommand(AssetListFindItemViewModel item)
        {
            if (item?.Asset == null)
            {
                ReportError(Resources.AssetIsNotSelected);
                return;
            }

			int itemIndex;

			// The index is read under the lock because a background load or a tag read may replace
			// the collection at the same moment.
			lock (Locker) {
				itemIndex = listViewAssets.IndexOf (item);
			}

			ItemSelected?.Invoke(item, itemIndex);
        }

        public void DoFindAssetCommand(AssetListFindItemViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.AssetFind);

            if (item?.Asset == null)
            {
                ReportError(Resources.AssetIsNotSelected);
                return;
            }

            // Opens the details view read-only with finding enabled and in offline mode; the flags
            // are passed as strings.
            RequestNavigate<OfflineAssetDetailsViewModel>(new OfflineAssetDetailsViewModel.ViewModelBag { Asset = item.Asset}, new { allowEditAsset = false.ToString(), allowFindAsset = true.ToString(),
                onlineModeStr = false.ToString() });
        }

        public void DoRemoveItemCommand(AssetListFindItemViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.RemoveAsset);

            // Nothing happens on No. On Yes the asset is removed from the cache, from the
            // provider's list and from the displayed collection.
            ShowDialog(Resources.RemoveSelectedAsset, () => { }, Resources.No,
                () =>
                {
                    if (item != null)
                    {
                        RemoveAssetFromCache(item.ID);
                        assetProvider.RemoveAssetFromList(item.ID);

                        if (ListViewAssets.Contains(item))
                        {
                            ListViewAssets.Remove(item);
                        }
                    }
                }, Resources.Yes);
        }

        public void DoNextCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.NavigateNext);
            // The page number is advanced and the next page loaded on a thread pool thread;
            // passing append keeps the pages already shown.
            ThreadPool.QueueUserWorkItem(x =>
            {
                paginationInfo.CurrentPageNumber++;
                UpdateAssetsList(true);
            });
        }

        public void DoSearchCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Search);

            ThreadPool.QueueUserWorkItem(x =>
            {
                using (new LongMethodUserFeedback(this))
                {
					// Prepare is called here whenever the filter changed, even to empty;
					// PopulateAssets below prepares only for a non-empty filter.
					if (paginationInfo.FilterText != FilterText) {
						assetProvider.Prepare (FilterText);
					}

					paginationInfo.FilterText = FilterText;
                    // A search always starts again from the first page and replaces the shown list
                    // rather than appending to it.
                    paginationInfo.CurrentPageNumber = 0;

					paginationInfo.TotalAssets = assetProvider.GetCount ();

                    PopulateAssets();
                    FillAssetsCache();
                    DisplayAssets(false);
                    UpdateDisplayedInformation();
                }
            });
        }

        public void DoScanTagComplete(string tag)
        {
            // Beeps on a match. scannedAsset is set only by barcode matches, so OnReadComplete
            // here acts only on one left from an earlier barcode.
            if (TagRead(TagType.Rfid, tag))
            {
                AudioPlayer.Instance.RfIdTagBeep();
            }

            OnReadComplete();
        }

        public void BarcodeScanned(ScanResultEventArgs e)
        {
            if (TagRead(TagType.Barcode, e.Barcode))
            {
                AudioPlayer.Instance.RfIdTagBeep();
            }

            OnReadComplete();
        }

        /// <summary>
        /// Highlights the pending barcode match, selects it and opens its menu. It then clears the
        /// match so that one scan opens the menu only once.
        /// </summary>
        public void OnReadComplete()
        {
            if (scannedAsset != null)
            {
				int itemIndex;

				lock (Locker) {
					itemIndex = listViewAssets.IndexOf (scannedAsset);
				}

				if (HighlightListItemHandler != null) {
					HighlightListItemHandler (itemIndex);
				}

                DoSelectItemCommand(scannedAsset);
                DoOpenMenuItemCommand(scannedAsset);
                scannedAsset = null;
            }
        }

        public override void RestoreChildView()
        {
            if (IsSupportInstanceState && IsRestoreInstanceState && IsRestoreChildInstanceView)
            {
                // SingleOrDefault expects at most one selected item and throws if several are
                // selected.
                var selectedItem = ListViewAssets?.SingleOrDefault(item => item.IsSelected);

                // The details view is reopened only if state was saved for it as a child of this
                // view model, keyed by both types.
                if (selectedItem?.Asset != null && InstanceStateContext.Instance.Contains(GetInstanceKey(GetType(), typeof(OfflineAssetDetailsViewModel))))
                {
                    DoFindAssetCommand(selectedItem);

                    base.RestoreChildView();
                }
            }
        }

        public override void SaveInstanceState()
        {
            InstanceState.Add(InstantKeys.FilterText, FilterText);
            // A selected item is assumed to carry an Asset, since its ID is read without a check.
            var selectedItem = ListViewAssets?.SingleOrDefault(item => item.IsSelected);

            if (selectedItem != null)
            {
                InstanceState.Add(InstantKeys.SelectedAssetID, selectedItem.Asset.ID);
            }

            if (paginationInfo != null)
            {
                InstanceState.Add(InstantKeys.CurrentPageNumber, paginationInfo.CurrentPageNumber);
            }
            
            base.SaveInstanceState();
        }

        /// <summary>
        /// Values are applied before the load is queued, so PopulateAssets uses the restored
        /// filter, page and selected ID. base.RestoreInstanceState runs right away, without waiting
        /// for that load.
        /// </summary>
        public override void RestoreInstanceState()
        {
            if (InstanceState.ContainsKey(InstantKeys.SelectedAssetID))
            {
                selectedAssetID = InstanceState.GetInt(InstantKeys.SelectedAssetID);
            }

            if (InstanceState.ContainsKey(InstantKeys.FilterText))
            {
                FilterText = InstanceState.GetString(InstantKeys.FilterText);
            }

            if (InstanceState.ContainsKey(InstantKeys.CurrentPageNumber) && paginationInfo != null)
            {
                paginationInfo.CurrentPageNumber = InstanceState.GetInt(InstantKeys.CurrentPageNumber);
            }

            ThreadPool.QueueUserWorkItem(x =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    PopulateAssets();
                    FillAssetsCache();
                    UpdateDisplayedInformation();
                    DisplayAssets(false);
                }
            });
            base.RestoreInstanceState();
        }

        protected override void OnTagsRead(List<ITag> tags)
        {
            if (tags != null)
            {
                foreach (ITag tag in tags)
                {
                    // Tags with an empty ID are skipped. Ignored tags stop the progress display
                    // and are skipped as well.
                    if (!string.IsNullOrEmpty(tag.ID))
                    {
                        if (IgnoreTag(tag))
                        {
                            StopProgress();
                            continue;
                        }

                        // The type comes from the tag's runtime class: BarcodeTag gives Barcode,
                        // BeaconTag gives Beacon, and any other class is treated as RFID.
                        TagType tagType = (tag is BarcodeTag) ? TagType.Barcode : (tag is BeaconReaderFactory.BeaconTag) ? TagType.Beacon : TagType.Rfid;

                        if (TagRead(tagType, tag.ID))
                        {
                            AudioPlayer.Instance.RfIdTagBeep();
                        }
                    }
                }
            }
        }

        protected override void OnTagsReadStarted()
        {
            base.OnTagsReadStarted();
            // Clears any earlier barcode match so that it does not open when this read completes.
            scannedAsset = null;
        }

        protected override void OnTagsReadCompleted()
        {
            OnReadComplete();
        }

        /// <summary>
        /// Returns true when the tag maps to an asset and marks that item IsFound. Only barcode
        /// matches become scannedAsset, so only they open the menu when the read completes.
        /// </summary>
        private bool TagRead(TagType tagType, string tagValue)
        {
            var result = false;
            var asset = GetAssetByTag(tagType, tagValue);

            if (asset != null)
            {
                var findAssetsItemViewModel = AddAssetIfNotExist(asset);
                findAssetsItemViewModel.IsFound = true;
                if (tagType == TagType.Barcode)
                {
                    scannedAsset = findAssetsItemViewModel;
                }
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Looks items up by asset ID and expects DisplayAssets to have set ListViewAssets already.
        /// A new match is put first in a new collection and counted in TotalAssets: with [A, B]
        /// shown, a read of C gives [C, A, B].
        /// </summary>
        private AssetListFindItemViewModel AddAssetIfNotExist(Asset asset)
        {
            AssetListFindItemViewModel viewModel = null;

            if (asset != null)
            {
                lock (Locker)
                {
                    var existingAssets = ListViewAssets.FirstOrDefault(item => item.ID == asset.ID);
                    
                    if (existingAssets == null)
                    {
                        var resultList = new List<AssetListFindItemViewModel>();
                        viewModel = new AssetListFindItemViewModel(this, asset);
                        resultList.Add(viewModel);
                        resultList.AddRange(ListViewAssets);
                        ListViewAssets = new ObservableCollection<AssetListFindItemViewModel>(resultList);
                        paginationInfo.TotalAssets++;
                    }
                    else
                    {
                        viewModel = existingAssets;
                    }
                }
            }
            return viewModel;
        }

        /// <summary>
        /// Rebuilds findAssets from the provider. A non-empty filter is prepared before the total
        /// is counted, and the item whose asset ID equals selectedAssetID is selected and opened.
        /// </summary>
        private void PopulateAssets()
        {
            findAssets.Clear();

			if (!string.IsNullOrEmpty (FilterText)) {
				assetProvider.Prepare (FilterText);
			}
            paginationInfo.TotalAssets = assetProvider.GetCount();

            var assets = GetItemsByPage();
            foreach (var asset in assets)
            {
                var findAssetsViewModel = new AssetListFindItemViewModel(this, asset);
                if (findAssetsViewModel.Asset.ID == selectedAssetID)
                {
                    findAssetsViewModel.DoSelectItemCommand();
                    findAssetsViewModel.DoOpenMenuItemCommand();
                }
                findAssets.Add(findAssetsViewModel);
            }
        }

        /// <summary>
        /// Replaces the cache with the first AssetsCacheSizeLimit assets. The multiple-tags flag is
        /// passed through so that lookups can match AssetTags.
        /// </summary>
        private void FillAssetsCache()
        {
            assetsCache?.Clear();
            int cacheSizeLimit = ConfigurationManager.Instance.ApplicationConfiguration.AssetsCacheSizeLimit;
			assetsCache = assetProvider.GetAssets (0, cacheSizeLimit, MultipleAssetTagsSupport);
        }

        /// <summary>
        /// With page size P, page n and T assets in total, it fetches up to min((n+1)P, T). With P
        /// = 20, n = 2 and T = 45: start is 40 and end is 45. When the list is still empty, as
        /// after a restore, it starts at 0 and fetches all 45 assets at once.
        /// </summary>
        private IEnumerable<Asset> GetItemsByPage()
        {
            int start = paginationInfo.CurrentPageNumber * PaginationInfo.PaginationSize;
            int end = start + PaginationInfo.PaginationSize < paginationInfo.TotalAssets
                ? start + PaginationInfo.PaginationSize
                : paginationInfo.TotalAssets;
            // Counts the assets shown through the end of this page, not just the assets on this
            // page.
            paginationInfo.CurrentAssetsCount = end;

            int localStart = start;
            if (ListViewAssets == null || (ListViewAssets != null && !ListViewAssets.Any()))
            {
                localStart = 0;
            }

			return assetProvider.GetAssets(localStart, end - localStart, false);

        }

        /// <summary>
        /// Builds a new collection: the current items when appending, then findAssets. It replaces
        /// ListViewAssets under the lock and then gives RestoreChildView a chance to reopen the
        /// details view.
        /// </summary>
        private void DisplayAssets(bool append)
        {
            lock (Locker)
            {
                var result = new List<AssetListFindItemViewModel>();

                if (append && ListViewAssets != null)
                {
                    result.AddRange(ListViewAssets);
                }

                result.AddRange(findAssets);
                ListViewAssets = new ObservableCollection<AssetListFindItemViewModel>(result);
                RestoreChildView();
            }
        }

        private void UpdateDisplayedInformation()
        {
            // Next stays enabled until PaginationInfo reports the last page.
            CanNavigateNext = !paginationInfo.IsLastPage;
        }

        private void UpdateAssetsList(bool append)
        {
            PopulateAssets();
            DisplayAssets(append);
            UpdateDisplayedInformation();
        }
        
        /// <summary>
        /// A true result means the answer is final. That is so when the asset was found, or when
        /// the cache holds at least TotalAssets entries. For example, with 300 assets and all 300
        /// cached, a miss returns true with null and the provider is not queried.
        /// </summary>
        private bool TryGetAssetFromCache(TagType tagType, string tagValue, out Asset asset)
        {
            if (assetsCache != null)
            {
                switch (tagType)
                {
                    case TagType.Barcode:
						asset = assetsCache.FirstOrDefault (a => a.Upc == tagValue || (MultipleAssetTagsSupport && a.AssetTags.Any (tag => tag.Upc == tagValue)));
                        break;
                    case TagType.Beacon:
						asset = assetsCache.FirstOrDefault (a => a.BeaconID == tagValue || (MultipleAssetTagsSupport && a.AssetTags.Any (tag => tag.BeaconID == tagValue)));
                        break;
                    // Any tag type other than Barcode or Beacon is matched on the EPC.
                    default:
						asset = assetsCache.FirstOrDefault (a => a.Epc == tagValue || (MultipleAssetTagsSupport && a.AssetTags.Any (tag => tag.Epc == tagValue)));
                        break;
                }

                return paginationInfo.TotalAssets <= assetsCache.Count || asset != null;
            }
            asset = null;
            return false;
        }

        /// <summary>
        /// Does nothing when the cache is not loaded or does not hold the ID.
        /// </summary>
        private void RemoveAssetFromCache(int assetId)
        {
            var asset = assetsCache?.FirstOrDefault(a => a.ID == assetId);

            if (asset != null)
            {
                assetsCache.Remove(asset);
            }
        }

        /// <summary>
        /// Falls back to the provider when the cache cannot answer and adds a found asset to the
        /// cache for later reads. Any exception is reported with its message, and null is returned.
        /// </summary>
        private Asset GetAssetByTag(TagType tagType, string tagValue)
        {
            try
            {
                Asset asset;
                if (!TryGetAssetFromCache(tagType, tagValue, out asset))
                {
					asset = assetProvider.GetAssetByTag (tagValue, tagType);

                    if (assetsCache != null && asset != null)
                    {
                        assetsCache.Add(asset);
                    }
                }

                return asset;
            }
            catch (Exception ex)
            {
                ReportError(Resources.ErrorDuringUpdateLocalDatabase.Replace("$MESSAGE", ex.Message));
            }

            return null;
        }

        /// <summary>
        /// RestoreState tells the constructor whether to wait for RestoreInstanceState or to clear
        /// saved state and load at once.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public bool RestoreState
            {
                get; set;
            }
        }
    }
}
