/*
 * Shows, for a set of leaf locations, a flat list of parent assets, each followed by its children,
 * and lets the user scan or select an asset to open its parent-child association screen. The view
 * model builds its nested provider, which loads assets through AssetsManager on a thread-pool
 * thread and replaces ParentChildAssets under the static Locker. Commands, scan callbacks and
 * tag-read callbacks queue work on the thread pool inside LongMethodUserFeedback and then call
 * into the provider. Setting needRefresh before navigating away lets ReInitialize reload the list
 * when the view returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Core.Devices;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Providers;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Utils;
using CytaNo.Components.TagReader;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;

namespace DrabeLix.Core.ViewModels
{
    public class AssociationsParentChildViewModel : BaseBagViewModel<AssociationsParentChildViewModel.ViewModelBag>, IHierarchicalViewModel, ISelectableViewModel
    {
        #region Bag

        /// <summary>
        /// Navigation bag for this screen: the leaf location IDs decide which parents are loaded,
        /// and both they and LocationName are passed on to the single-association screen.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public Guid AssetGuidID { get; set; }

            public string LocationName { get; set; }

            public List<int> LeafLocationIDs { get; set; }
        }

        #endregion Bag

        #region Logger

        private static readonly ILog Log = LogManager.GetLogger(typeof(AssociationsParentChildViewModel));

        #endregion Logger

        #region ParentChildAssociationsAssetProvider nested class

        /// <summary>
        /// Does the asset lookups and association edits for the owning view model, and writes
        /// results back by replacing its ParentChildAssets list.
        /// </summary>
        public class ParentChildAssociationsAssetProvider
        {
            private readonly AssociationsParentChildViewModel viewModel;
            private readonly AssetsManager assetsManager;

            public ParentChildAssociationsAssetProvider(AssociationsParentChildViewModel viewModel)
            {
                this.viewModel = viewModel;
                // The manager is built from the asset service client's capabilities, so every
                // lookup and association change in this provider goes through it.
                assetsManager = new AssetsManager(AppServiceInfo.Instance.AssetCenterClient.Capabilities);
            }

            #region Init

            /// <summary>
            /// Builds the flat list in display order. Parents are sorted by DisplayText, and each
            /// parent with at least one child is added, followed by its own sorted children.
            /// Example: parents A and B, where A has children a1 and a2 and B has none, give [A,
            /// a1, a2], so B is not shown. A null or empty ID list, or no parents found, gives an
            /// empty list instead.
            /// </summary>
            public void Initialize(List<int> leafLocationIDs)
            {
                bool parentExisted = false;

                // Get ParentChild Assets and add to the AdapterAsset list
                if (leafLocationIDs?.Count > 0)
                {
                    List<Asset> assetResults = assetsManager.GetParentAsssetsByLocationIds(leafLocationIDs).OrderBy(a => a.DisplayText).ToList();
                    if (assetResults.Count > 0)
                    {
                        List<AssetItemViewModel> topLocationAssets = new List<AssetItemViewModel>();
                        bool isNextItemParent = false;
                        foreach (Common.Entities.Assets.Asset parent in assetResults)
                        {
                            // Children are fetched one parent at a time, so the number of service
                            // calls grows with the number of parents.
                            List<Common.Entities.Assets.Asset> childAssets = assetsManager.GetChildren(parent.GuidID).OrderBy(a => a.DisplayText).ToList();

                            if (childAssets?.Count > 0)
                            {
                                AssetItemViewModel parentVM = new AssetItemViewModel(viewModel, parent);
                                topLocationAssets.Add(parentVM);

                                List<AssetItemViewModel> viewModels = (from c in childAssets select new AssetItemViewModel(viewModel, c)).ToList();

                                foreach (AssetItemViewModel vm in viewModels)
                                {
                                    topLocationAssets.Add(vm);
                                    // Each child's toolbar state comes from isNextItemParent. When
                                    // that flag is set, the parent is expanded and the flag is
                                    // cleared, so only one group is opened this way.
                                    vm.ToolbarExpanded = isNextItemParent;
                                }
                                if (isNextItemParent)
                                {
                                    isNextItemParent = false;
                                    parentVM.ToolbarExpanded = true;
                                }
                            }
                        }
                        // The whole list is swapped under Locker, never edited in place. Other
                        // threads that copy it under the same lock always see a complete list.
                        lock (Locker)
                        {
                            viewModel.ParentChildAssets = topLocationAssets;
                        }
                        parentExisted = true;
                    }
                }

                if (!parentExisted)
                {
                    lock (Locker)
                    {
                        viewModel.ParentChildAssets = new List<AssetItemViewModel>();
                    }
                }
            }

            #endregion Init

            /// <summary>
            /// An empty or null tag does nothing. A known tag opens the association screen for that
            /// asset. An unknown tag asks the user whether to create one and, on Yes, opens the
            /// same screen with the tag and its type instead of an asset ID. Both paths set
            /// needRefresh so the list reloads on return.
            /// </summary>
            public void GetAsset(string tag, TagType tagType, bool forceParentUpdate)
            {
                if (!string.IsNullOrEmpty(tag))
                {
                    // MultipleAssetTagsSupport is passed through so the lookup follows the
                    // application's configured tag mode.
                    Asset asset = assetsManager.GetByTag(tagType, tag, viewModel.MultipleAssetTagsSupport);
                    if (asset is Asset)
                    {
                        viewModel.needRefresh = true;
                        viewModel.RequestNavigate<AssociationParentChildViewModel>(new AssociationParentChildViewModel.ViewModelBag
                        {
                            LocationName = viewModel.Bag.LocationName,
                            LeafLocationIDs = viewModel.Bag.LeafLocationIDs,
                            AssetGuidID = asset.GuidID
                        });
                    }
                    else
                    {
                        viewModel.needRefresh = true;
                        viewModel.ShowDialog(string.Format("Asset with tag: {0} was not found. Do you want to create asset?", tag), () => viewModel.RequestNavigate<AssociationParentChildViewModel>(new AssociationParentChildViewModel.ViewModelBag
                        {
                            LocationName = viewModel.Bag.LocationName,
                            LeafLocationIDs = viewModel.Bag.LeafLocationIDs,
                            Tag = tag,
                            TagType = tagType
                        }), Resources.Yes, () => { }, Resources.Cancel);
                    }
                }
            }

            /// <summary>
            /// Asks for confirmation first. On Yes, the association is broken on the server, then
            /// the parent and its children are dropped from the local list on a thread-pool thread.
            /// Cancel runs an empty action, so nothing changes.
            /// </summary>
            public void RemoveParent(AssetItemViewModel item)
            {
                if (item is AssetItemViewModel)
                {
                    viewModel.ShowDialog("Do you want to remove parent asset " + item.AssetName + "? Childrent will be cleared too.",
                        () => ThreadPool.QueueUserWorkItem((wait) =>
                        {
                            using (new BaseViewModel.LongMethodUserFeedback(viewModel))
                            {
                                assetsManager.BreakParentChildAssociation(item.Asset);
                                // The local list changes only after BreakParentChildAssociation
                                // returns. If that call throws, the displayed list is left as it
                                // was.
                                RemoveParentAndChildren(item);
                            }
                        }), Resources.Yes, () => { }, Resources.Cancel);
                }
            }

            /// <summary>
            /// Confirms, then removes one child from its parent. The parent is loaded by the
            /// child's ParentAssetGuidID. An item without a parent ID gets the dialog, but Yes
            /// changes nothing.
            /// </summary>
            public void RemoveChild(AssetItemViewModel item)
            {
                if (item is AssetItemViewModel)
                {
                    viewModel.ShowDialog("Do you want to remove selected asset: " + item.AssetName + "?",
                        () => ThreadPool.QueueUserWorkItem((wait) =>
                        {
                            using (new BaseViewModel.LongMethodUserFeedback(viewModel))
                            {
                                if (item.Asset.ParentAssetGuidID.HasValue)
                                {
                                    Asset parentAsset = assetsManager.Get(item.Asset.ParentAssetGuidID.Value);
                                    assetsManager.BreakParentChildAssociation(parentAsset, new List<Asset>() { item.Asset });
                                    RemoveChildren(item);
                                }
                            }
                        }), Resources.Yes, () => { }, Resources.Cancel);
                }
            }

            /// <summary>
            /// Works on a copy: it finds the parent by GuidID, removes every entry whose
            /// ParentAssetGuidID points to it, then removes the parent. It then assigns the copy,
            /// which raises change notifications. If the parent is not in the list, the list is not
            /// reassigned.
            /// </summary>
            private void RemoveParentAndChildren(AssetItemViewModel item)
            {
                lock (Locker)
                {
                    if (item is AssetItemViewModel)
                    {
                        List<AssetItemViewModel> tempAssetLocations = new List<AssetItemViewModel>(viewModel.ParentChildAssets);

                        var parent = tempAssetLocations.FirstOrDefault(i => i.Asset.GuidID == item.Asset.GuidID);
                        if (parent is AssetItemViewModel)
                        {
                            tempAssetLocations.RemoveAll(p => p.Asset.ParentAssetGuidID == parent.Asset.GuidID);
                            tempAssetLocations.Remove(parent);
                            viewModel.ParentChildAssets = tempAssetLocations;
                        }
                    }
                }
            }

            /// <summary>
            /// Removes one child from a copy of the list. If the parent has no children left, the
            /// parent is removed too, which keeps the rule that only parents with children are
            /// shown. Example: parent P with only c1; removing c1 leaves zero children, so P goes
            /// as well.
            /// </summary>
            private void RemoveChildren(AssetItemViewModel item)
            {
                lock (Locker)
                {
                    if (item?.Asset?.ParentAssetGuidID is Guid)
                    {
                        List<AssetItemViewModel> tempAssetLocations = new List<AssetItemViewModel>(viewModel.ParentChildAssets);

                        var parent = tempAssetLocations.FirstOrDefault(i => i.Asset.GuidID == item.Asset.ParentAssetGuidID.Value);
                        if (parent is AssetItemViewModel)
                        {
                            var child = tempAssetLocations.FirstOrDefault(i => i.Asset.GuidID == item.Asset.GuidID);
                            if (child is AssetItemViewModel)
                                tempAssetLocations.Remove(child);

                            if (tempAssetLocations.Count(i => i.Asset.ParentAssetGuidID == parent.Asset.GuidID) == 0)
                                tempAssetLocations.Remove(parent);

                            viewModel.ParentChildAssets = tempAssetLocations;
                        }
                    }
                }
            }

            /// <summary>
            /// Called after the edit screen refreshes; it reloads the item's displayed values. The
            /// isParent flag is not used here.
            /// </summary>
            private void ProcessEditAsset(AssetItemViewModel item, bool isParent)
            {
                item?.UpdateAll();
            }

            /// <summary>
            /// Opens the asset edit screen. The refresher in the bag updates this list item when
            /// editing is done. Navigation is refused, with an error, when
            /// Location.DenyNavigateToAssetEditViewModel returns true for the asset's previous
            /// location.
            /// </summary>
            public void DoEditAsset(AssetItemViewModel item, bool isParent)
            {
                var asset = item.Asset;
                var bag = new AssetEditViewModel.ViewModelBag();

                bag.Asset = asset;
                bag.RefreshableViewModel = new AssetEditRefresher(isParent, item, ProcessEditAsset);

                var location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(false, asset.PrevLocationID);
                bag.Location = location;
                if (Location.DenyNavigateToAssetEditViewModel(location, asset))
                {
                    viewModel.ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, asset));
                }
                else
                {
                    // Passed as extras alongside the bag, with each flag written as a
                    // "True"/"False" string. They choose which parts of the edit screen appear: no
                    // parents or title, but child, edit and details are shown.
                    var extras = new
                    {
                        ShowParents = bool.FalseString,
                        ShowChild = bool.TrueString,
                        ShowEdit = bool.TrueString,
                        ShowTitle = bool.FalseString,
                        ShowDetails = bool.TrueString
                    };

                    viewModel.RequestNavigate<AssetEditViewModel>(bag, extras);
                }
            }

            /// <summary>
            /// Lets the edit screen call back into this list without knowing about it. Refresh
            /// ignores its own arguments and passes the stored item and flag to the stored action.
            /// </summary>
            private class AssetEditRefresher : IRefreshableViewModel
            {
                private readonly bool forceParentUpdate;
                private readonly AssetItemViewModel item;
                private readonly Action<AssetItemViewModel, bool> refreshAction;

                public AssetEditRefresher(bool forceParentUpdate, AssetItemViewModel item, Action<AssetItemViewModel, bool> action)
                {
                    this.forceParentUpdate = forceParentUpdate;
                    this.item = item;
                    refreshAction = action;
                }

                public void Refresh(bool initialRefresh, object data)
                {
                    refreshAction?.Invoke(item, forceParentUpdate);
                }
            }
        }

        #endregion ParentChildAssociationsAssetProvider nested class

        #region Data members

        private readonly ParentChildAssociationsAssetProvider provider;

        public bool MultipleAssetTagsSupport { get; }

        /// <summary>
        /// Created on first use of BarcodeScanner, because it needs the View, which may not be set
        /// while the constructor runs.
        /// </summary>
        private BarcodeScannerUtil barcodeScanner;
        /// <summary>
        /// Holds the latest batch from OnTagsRead until OnTagsReadCompleted takes the first tag and
        /// clears it.
        /// </summary>
        private List<ITag> readedTags;
        /// <summary>
        /// Set just before navigating to the association screen. ReInitialize reloads the list only
        /// when this flag is set.
        /// </summary>
        private bool needRefresh;
        /// <summary>
        /// Static, so every instance of this view model shares one lock around ParentChildAssets.
        /// </summary>
        private static readonly object Locker = new object();

        #endregion Data members

        #region Propeties

        public BarcodeScannerUtil BarcodeScanner => barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View));

        /// <summary>
        /// A new command object is returned on every read.
        /// </summary>
        public IMvxCommand StartScanningBarcodeCommand => new MvxRelayCommand(StartScanningBarcode);

        public bool PresentChildPresent => ParentChildAssets?.Count > 0;

        /// <summary>
        /// True both when the list is null and when it is empty, so the empty-state view shows in
        /// either case.
        /// </summary>
        public bool PresentChildNotPresent => !(ParentChildAssets?.Count > 0);

        private string locationName;

        public string LocationName
        {
            get { return locationName; }
            set { locationName = value; RaisePropertyChanged(() => LocationName); }
        }

        public Action<AssetItemViewModel, bool, int> ItemSelected { get; set; }

        private List<AssetItemViewModel> parentChildAssets;

        /// <summary>
        /// Callers replace the whole list under Locker rather than changing it. The setter also
        /// raises both presence flags, because they are computed from the list and have no setters
        /// of their own.
        /// </summary>
        public List<AssetItemViewModel> ParentChildAssets
        {
            get
            {
                return parentChildAssets;
            }
            set
            {
                parentChildAssets = value;
                RaisePropertyChanged(() => ParentChildAssets);
                RaisePropertyChanged(() => PresentChildPresent);
                RaisePropertyChanged(() => PresentChildNotPresent);
            }
        }

        /// <summary>
        /// If no UPC configuration exists, the title reads "Scan ''".
        /// </summary>
        public string ScanBarcodeButtonTitle => "Scan '" + AssetContext.Instance.AssetConfiguration.Upc?.Title + "'";

        public string ScanOcrButtonTitle => "Scan with OCR '" + AssetContext.Instance.AssetConfiguration.Upc?.Title + "'";

        public object SelectItemCommand => new MvxRelayCommand<AssetItemViewModel>(DoSelectItemCommand);
        #endregion Propeties

        /// <summary>
        /// The provider must exist before Initialize, which queues a call into it. The list starts
        /// empty so bindings never see null while loading runs.
        /// </summary>
        public AssociationsParentChildViewModel()
        {
            provider = new ParentChildAssociationsAssetProvider(this);

            // load config value
            MultipleAssetTagsSupport = ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.MultipleAssetTagsSupport ?? false;            

            lock (Locker)
            {
                ParentChildAssets = new List<AssetItemViewModel>();
            }

            // Falls back to an empty name when no bag is available yet.
            LocationName = Bag?.LocationName ?? string.Empty;

            // Drawer entries: barcode scan, OCR scan when supported (it shares the barcode
            // callback), reader transmit power, and the single-trigger-pull barcode mode. The last
            // two are enabled only while the reader is connected.
            LeftDrawerItems.Add(new LeftDrawerViewModel(() => ScanBarcodeButtonTitle, () => StartScanningBarcode(), () => true, "BarcodeScanner.png", false));

            if (OcrSupport)
                LeftDrawerItems.Add(new LeftDrawerViewModel(() => ScanOcrButtonTitle, () => StartScanningOcr(BarcodeScanned), () => true, "BarcodeScanner.png", false));

            LeftDrawerItems.Add(new LeftDrawerSliderViewModel(
                Resources.TransmitPower,
                ReaderFactory.Instance.MinTransmitPower, ReaderFactory.Instance.MaxTransmitPower, ReaderFactory.Instance.CurrentTransmitPower,
                Resources.TransmitPowerDisplayFormat,
                () => ReaderFactory.Instance.CurrentTransmitPower,
                (value) => ReaderFactory.Instance.SaveTransmitPower(value, this),
                () => ReaderFactory.Instance.IsConnected,
                true));

            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanBarcodeOnSingleTriggerPull, () => new ReaderSettingsManager().GetTriggerPullModeForAssociation(ReaderFactory.Instance.ReaderType), ReaderFactory.Instance.ChangeTriggerPullModeForAssociation, "TagReadIcon.png", () => ReaderFactory.Instance.IsConnected, true));

            Initialize(Bag?.LeafLocationIDs);

            // The prompt is reported from a thread-pool thread inside the user-feedback scope,
            // like the other background work in this class.
            ThreadPool.QueueUserWorkItem((wait) =>
            {
                using (new LongMethodUserFeedback(this))
                    ReportInfo("Scan Parent to Create Relationship");
            });
        }

        /// <summary>
        /// Reports the item, whether it is a parent, and its position in the flat list. IndexOf
        /// runs under Locker, and it gives -1 if the item is no longer in the list. Nothing is
        /// raised when no handler is attached.
        /// </summary>
        public void DoSelectItemCommand(AssetItemViewModel item)
        {
            if (item?.Asset != null)
            {
                int num;
                lock (Locker)
                {
                    num = ParentChildAssets.IndexOf(item);
                }
                ItemSelected?.Invoke(item, item.IsParent, num);
            }
            else ReportError(Resources.AssetIsNotSelected);
        }

        /// <summary>
        /// Works on a copy taken under the lock. The chosen item and its direct children are set to
        /// the requested state, and every other entry is collapsed, so at most one group is open.
        /// Example: expanding P opens P, c1 and c2 and closes all others.
        /// </summary>
        public void ExpandCollpseItems(bool expanded, AssetItemViewModel item)
        {
            if (item != null)
            {
                List<AssetItemViewModel> tempAssetLocations;

                lock (Locker)
                {
                    tempAssetLocations = new List<AssetItemViewModel>(ParentChildAssets);
                }

                foreach (AssetItemViewModel loc in tempAssetLocations)
                {
                    if (loc.Asset.ParentAssetGuidID == item.Asset.GuidID || loc.Asset.GuidID == item.Asset.GuidID)
                        loc.ToolbarExpanded = expanded;
                    else
                        loc.ToolbarExpanded = false;
                }
            }
        }

        /// <summary>
        /// Sets needRefresh before navigating, so the list is reloaded on return to pick up any
        /// change made on the association screen.
        /// </summary>
        public void DoViewParentChildRelationship(AssetItemViewModel item, bool isParent)
        {
            ThreadPool.QueueUserWorkItem((wait) =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    if (item?.Asset == null)
                    {
                        ReportError(Resources.AssetIsNotSelected);
                        return;
                    }

                    needRefresh = true;
                    RequestNavigate<AssociationParentChildViewModel>(new AssociationParentChildViewModel.ViewModelBag
                    {
                        LocationName = Bag.LocationName,
                        LeafLocationIDs = Bag.LeafLocationIDs,
                        AssetGuidID = item.Asset.GuidID
                    });
                }
            });
        }

        public void DoViewAssetDetails(AssetItemViewModel item, bool isParent)
        {
            ThreadPool.QueueUserWorkItem((wait) =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    if (item?.Asset == null)
                    {
                        ReportError(Resources.AssetIsNotSelected);
                        return;
                    }

                    // These string flags hide location, association and status on the details
                    // screen.
                    var extras = new
                    {
                        ShowLocation = bool.FalseString,
                        ShowAssociation = bool.FalseString,
                        ShowStatus = bool.FalseString
                    };

                    RequestNavigate<OfflineAssetDetailsViewModel>(new OfflineAssetDetailsViewModel.ViewModelBag { Asset = item.Asset },
                                                                  extras);
                }
            });
        }

        public void DoEditAsset(AssetItemViewModel item, bool isParent) =>
            ThreadPool.QueueUserWorkItem((wait) =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    if (item?.Asset == null)
                    {
                        ReportError(Resources.AssetIsNotSelected);
                        return;
                    }

                    provider.DoEditAsset(item, isParent);
                }
            });

        /// <summary>
        /// Routes on the caller's isParent flag: a parent deletion breaks the whole group, and a
        /// child deletion removes only that link. Each path asks the user before changing anything.
        /// </summary>
        public void DoDeleteAsset(AssetItemViewModel item, bool isParent) =>
            ThreadPool.QueueUserWorkItem((wait) =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    if (item?.Asset == null)
                    {
                        ReportError(Resources.AssetIsNotSelected);
                        return;
                    }

                    if (isParent)
                        provider.RemoveParent(item);
                    else
                        provider.RemoveChild(item);
                }
            });

        /// <summary>
        /// Reader-delivered tag text is treated as an EPC. Empty input stops with an info message
        /// before any background work is queued.
        /// </summary>
        public void DoScanTagComplete(string tag)
        {
            if (string.IsNullOrEmpty(tag))
            {
                ReportInfo(Resources.TagWasNotRead);
                return;
            }

            ThreadPool.QueueUserWorkItem((wait) =>
            {
                using (new LongMethodUserFeedback(this))
                    provider.GetAsset(tag, TagType.EPC, false);
            });
        }

        public void StartScanningBarcode()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action",
                                              "Swipe Panel menu item click",
                                              GaResources.StartScanningBarcode);

            // The panel is hidden before the scanner starts, so it does not stay open over the
            // scanner.
            HidePanel();
            BarcodeScanner.StartScanning(BarcodeScanned);
        }

        /// <summary>
        /// A handler to process the scan results from Barcode Scanning Utilility.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        public void BarcodeScanned(DrabeLix.Plugins.BarcodeScanner.ScanResultEventArgs e)
        {
            // Also the callback for OCR scanning. Each non-empty result is looked up as a UPC.
            if (string.IsNullOrEmpty(e.Barcode))
            {
                ReportInfo(Resources.TagWasNotRead);
                return;
            }

            ThreadPool.QueueUserWorkItem((wait) =>
            {
                using (new LongMethodUserFeedback(this))
                    provider.GetAsset(e.Barcode, TagType.UPC, false);
            });
        }


        protected override void OnTagsRead(List<ITag> tags)
        {
            // The batch is only kept here. It is processed when the read completes.
            readedTags = tags;
        }

        protected override void OnTagsReadCompleted()
        {
            ThreadPool.QueueUserWorkItem((wait) =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    // Only the first tag of the batch is used. The field is cleared right away so
                    // the next read starts from nothing.
                    ITag tag = readedTags?.FirstOrDefault();
                    readedTags = null;

                    // Emptiness is checked on ID, but the value looked up comes from Upc or Epc
                    // depending on the tag type.
                    if (string.IsNullOrEmpty(tag?.ID))
                    {
                        ReportInfo(Resources.TagWasNotRead);
                        return;
                    }

                    if (tag is BarcodeTag)
                    {
                        string scannedBarcode = (tag as BarcodeTag).Upc;
                        provider.GetAsset(scannedBarcode, TagType.UPC, false);
                    }
                    else if (tag is BeaconReaderFactory.BeaconTag)
                    {
                        // Don't support beacon for this workflow.
                    }
                    else if (tag is RfidTag)
                    {
                        provider.GetAsset((tag as RfidTag).Epc, TagType.EPC, false);
                    }
                }
            });
        }

        /// <summary>
        /// Loading runs on the thread pool, so the constructor and ReInitialize return before the
        /// list is filled.
        /// </summary>
        private void Initialize(List<int> leafLocationIDs) =>
            ThreadPool.QueueUserWorkItem((wait) =>
            {
                using (new LongMethodUserFeedback(this))
                    provider.Initialize(leafLocationIDs);
            });

        public void ReInitialize()
        {
            // The flag is cleared before reloading, so repeated calls without a new navigation do
            // not reload again.
            if (needRefresh)
            {
                needRefresh = false;
                Initialize(Bag?.LeafLocationIDs);
            }
        }

        /// <summary>
        /// Reports success with the given continuation, then clears the displayed list under the
        /// shared lock.
        /// </summary>
        private void OperationSuccees(Action success)
        {
            ReportInfo(Resources.OperationWasSuccessfullyCommited, success);
            lock (Locker)
            {
                ParentChildAssets = new List<AssetItemViewModel>();
            }
        }
    }
}
