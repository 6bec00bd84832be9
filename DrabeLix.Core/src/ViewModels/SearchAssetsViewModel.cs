/*
 * Searches assets by a filter text, fetches results one page of 50 at a time, and turns each found
 * asset into a short list item. A search runs from SearchAsset through the provider's FindAssets
 * callback into SearchAssetResult, then through the dynamic asset configuration callback into
 * GetAssetInfoResult, and finally into BindList, which rebuilds AssetNames and calls
 * RestoreChildView. prevFilter holds the trimmed text of the last search, so paging can tell
 * whether the user changed the filter since then. The long-press actions share one gate order: a
 * permission flag, then write access, then AreMainFunctionsAllowed, then a background load of the
 * full asset and a location check. The filter and the selected id are saved as instance state; on
 * restore the search runs again and the child screen is reopened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Utils;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Core.Utils;
using Plugin.BLE.Abstractions.Extensions;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Core.Synchronization;
using DrabeLix.Common.Configuration;
using DrabeLix.Plugins.Camera;
using CytaNo.Components.TagReader;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using AttachmentProvider = DrabeLix.Core.Providers.Attachment.AttachmentProvider;

namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// Bound to the asset search screen; the Bag supplies the starting filter and whether saved
    /// state should be restored.
    /// </summary>
    public class SearchAssetsViewModel : BaseBagViewModel<SearchAssetsViewModel.ViewModelBag>, IRefreshableViewModel, ISerchableViewModel
    {
        #region InstantKeys Class

        /// <summary>
        /// Keys under which SaveInstanceState stores values and RestoreInstanceState reads them
        /// back.
        /// </summary>
        public class InstantKeys
        {
            public const string FilterText = "FilterText";
            public const string SelectedAssetId = "SelectedAssetId";
            public const string PageNumber = "PageNumber";
        }

        #endregion InstantKeys Class

        /// <summary>
        /// Notification name raised by the SelectedItem setter, so listeners outside this class can
        /// match on it.
        /// </summary>
        public const string SelectedItemProperyName = "SelectedItem";
        /// <summary>
        /// Used both as the page size sent to FindAssets and in the PagingHelper calculations, so
        /// the requested pages and the paging display stay consistent.
        /// </summary>
        public const int PageSize = 50;

        #region ViewModel Bag Class

        /// <summary>
        /// Navigation parameters read in the constructor; a null Bag means no filter and no
        /// restore.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public string Filter { get; set; }
            public bool RestoreState { get; set; }
        }

        #endregion ViewModel Bag Class

        /// <summary>
        /// Static, so it is shared by all instances; it serialises calls to
        /// TryAssignUpcEpcToSearchField while tags are processed.
        /// </summary>
        private static readonly object locker = new object();

        private readonly IAssetProvider provider;
        private string filter;
        private List<Asset> assets;
        private List<ShortAssetDataViewModel> assetsNames;
        private ShortAssetDataViewModel selectedItem;
        private int totalRecords;
        private int page;
        /// <summary>
        /// Trimmed filter of the most recently started search; CanNavigateNext and DoNavigateNext
        /// compare it with the current Filter.
        /// </summary>
        private string prevFilter;
        private bool assetsPresent;

        /// <summary>
        /// Order matters here: IsRestoreInstanceState is read from the Bag before the shared
        /// InstanceStateContext is cleared, so a fresh (non-restoring) screen never reopens stale
        /// child screens. The provider is chosen once from connection availability, so OnlineMode
        /// stays fixed for the life of this view model.
        /// </summary>
        public SearchAssetsViewModel()
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = true;

            // A missing Bag counts as not restoring.
            IsRestoreInstanceState = Bag?.RestoreState ?? false;
            OnlineMode = SyncConnectionProbe.Instance.Available;

            provider = AssetProviderFactory.GetAssetProvider(OnlineMode);

            if (!IsRestoreInstanceState)
            {
                InstanceStateContext.Instance.Clear();
            }

            AssetsPresent = false;

            Filter = Bag?.Filter;

            // LeftDrawerItems may be null, in which case no map entry is added; the entry's
            // enabled state follows CanOpenMap.
            LeftDrawerItems?.Add(new LeftDrawerViewModel(Resources.ViewAssetsOnMap, OpenMap, () => CanOpenMap, "Point.png", false));
        }

        /// <summary>
        /// Set by the view to receive a scanned UPC or EPC; its bool result is not used in this
        /// class.
        /// </summary>
        public Func<string, bool> TryAssignUpcEpcToSearchField { get; set; }

        public bool OnlineMode { get; }

        public event EventHandler SearchStarted;

        public string Filter
        {
            get => filter;
            set
            {
                filter = value;
                RaisePropertyChanged(nameof(Filter));
            }
        }

        public List<Asset> Assets
        {
            get => assets;
            set
            {
                assets = value;
                RaisePropertyChanged(nameof(Assets));
            }
        }

        public List<ShortAssetDataViewModel> AssetNames
        {
            get => assetsNames;
            set
            {
                assetsNames = value;
                RaisePropertyChanged(nameof(AssetNames));
            }
        }

        /// <summary>
        /// CanViewAttachments and CanTakePicture both depend on SelectedItem, so their
        /// notifications are raised along with it.
        /// </summary>
        public ShortAssetDataViewModel SelectedItem
        {
            get => selectedItem;
            set
            {
                selectedItem = value;
                RaisePropertyChanged(() => CanViewAttachments);
                RaisePropertyChanged(() => CanTakePicture);
                RaisePropertyChanged(SelectedItemProperyName);
            }
        }

        /// <summary>
        /// AssetsHidden is derived from this value, so both notifications are raised together.
        /// </summary>
        public bool AssetsPresent
        {
            get => assetsPresent;
            set
            {
                assetsPresent = value;
                RaisePropertyChanged(nameof(AssetsPresent));
                RaisePropertyChanged(nameof(AssetsHidden));
            }
        }

        public bool AssetsHidden => !AssetsPresent;

        /// <summary>
        /// PageInfo and CanNavigateNext also depend on Page, whose setter does not raise them; they
        /// are refreshed here because TotalRecords is assigned after each search result, once Page
        /// has already been set.
        /// </summary>
        public int TotalRecords
        {
            get => totalRecords;
            set
            {
                totalRecords = value;
                RaisePropertyChanged(nameof(TotalRecords));
                RaisePropertyChanged(nameof(AssetsCount));
                RaisePropertyChanged(nameof(PageInfo));
                RaisePropertyChanged(nameof(PagingDisabled));
                RaisePropertyChanged(nameof(PagingEnabled));
                RaisePropertyChanged(nameof(CanNavigateNext));
            }
        }

        public int Page
        {
            get => page;
            set
            {
                page = value;
                RaisePropertyChanged(nameof(Page));
            }
        }

        public string AssetsCount => TotalRecords > 0 ? $"Total: {TotalRecords}" : string.Empty;

        /// <summary>
        /// Page is zero-based, so it is shown plus one, and the last page index from PagingHelper
        /// is shown the same way; for example, Page 0 is displayed as "Page 1 of …". The text is
        /// empty while there are no records.
        /// </summary>
        public string PageInfo => TotalRecords > 0 ? $"Page {Page + 1} of {PagingHelper.LastPageIndex(TotalRecords, PageSize) + 1}" : string.Empty;

        public bool PagingDisabled => TotalRecords <= 0;

        public bool PagingEnabled => TotalRecords > 0;

        /// <summary>
        /// True when the trimmed filter differs from the last search, in which case Next starts a
        /// fresh search. Otherwise it is true only if another page exists. For example, prevFilter
        /// "pump" and Filter " pump " compare equal after trimming, so the paging check decides.
        /// </summary>
        public bool CanNavigateNext => prevFilter != Filter?.Trim() || PagingHelper.NextPageExist(TotalRecords, PageSize, Page);

        public int SelectedAssetId { get; set; }

        /// <summary>
        /// Requires a non-empty filter and the GPS flag from the cached configuration; a missing
        /// configuration counts as disabled.
        /// </summary>
        public bool CanOpenMap => !string.IsNullOrEmpty(Filter) && (AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.GpsConfigurationEnabled ?? false);

        public bool CanReplaceAsset => MainViewModel.CanReplaceGlobal && AppServiceInfo.Instance.VatServerAvaliabe();

        public bool CanTakePicture => SelectedItem != null && (AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.AllowedAttachImagesToAsset ?? false);

        /// <summary>
        /// Implies CanTakePicture and also needs a server capability containing the
        /// attachments-view string; Contains matches substrings, and a null capability list counts
        /// as false.
        /// </summary>
        public bool CanViewAttachments => 
            CanTakePicture 
            && (AppServiceInfo.Instance.AssetCenterClient.Capabilities?.Any(c => c.Contains("DrabeLix.AttachmentsView.v1.0")) ?? false);

        public bool CanAssociateTagWithAsset => MainViewModel.OfflineLocationsVisibleGlobal && AppServiceInfo.Instance.User.CanAssociate;

        public bool CanInventoryAsset => MainViewModel.OfflineLocationsVisibleGlobal && AppServiceInfo.Instance.User.CanInventory;

        public bool CanEditAsset => MainViewModel.OfflineLocationsVisibleGlobal;

        public DynamicAssetConfiguration DynamicAssetInfo { get; set; }

        /// <summary>
        /// Each read of these command properties creates a new relay command instance.
        /// </summary>
        public IMvxCommand SearchAssetCommand => new MvxRelayCommand(DoSearchAsset);

        public IMvxCommand NavigateNextCommand => new MvxRelayCommand(DoNavigateNext);

        public object SelectAssetCommand => new MvxRelayCommand<ShortAssetDataViewModel>(item => DoSelectAsset(item, restoreState: false));

        /// <summary>
        /// Opens the replace screen with this asset as the one being replaced. The analytics event
        /// is sent before any check, so refused attempts are counted too. The checks run in a fixed
        /// order, and each refusal either returns silently (flag) or reports an error (write
        /// access, sync required).
        /// </summary>
        public void DoReplaceThisAssetCommand(ShortAssetDataViewModel asset, string tag)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.ReplaceAsset);
            if (!CanReplaceAsset)
                return;

            if (!HasWriteAccess(asset))
                return;

            if (MainViewModel.AreMainFunctionsAllowed())
            {
                RequestNavigate<ReplaceAssetViewModel>(new ReplaceAssetViewModel.ViewModelBag { 
                    ReplacedAssetId = asset.ID, 
                    ReplacedAssetGuidId = asset.AssetGuidId, 
                    ReplacedAssetTag = tag,
                    RefreshableViewModel = this }); 
            }
            else
                ReportError(Resources.SynchronizationRequired);
        }

        /// <summary>
        /// Mirror of DoReplaceThisAssetCommand: the same checks apply, but the asset is passed as
        /// the replacement rather than the replaced one.
        /// </summary>
        public void DoReplaceOtherAssetByThisCommand(ShortAssetDataViewModel asset, string tag)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.ReplaceAsset);
            if (!CanReplaceAsset)
                return;

            if (!HasWriteAccess(asset))
                return;

            if (MainViewModel.AreMainFunctionsAllowed())
            {
                RequestNavigate<ReplaceAssetViewModel>(new ReplaceAssetViewModel.ViewModelBag { 
                    ReplacementAssetId = asset.ID, 
                    ReplacementAssetGuidId = asset.AssetGuidId, 
                    ReplacementAssetTag = tag,
                    RefreshableViewModel = this }); 
            }
            else
                ReportError(Resources.SynchronizationRequired);
        }

        /// <summary>
        /// Fetches the full asset on the calling thread and opens the attachments list with it. If
        /// the lookup returns null, the provider's error message is shown; if attachments cannot be
        /// managed, a connection error is shown.
        /// </summary>
        public void OpenAttachmentsList(ShortAssetDataViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.ManageAttachments);
            if (AttachmentProvider.CanManageAttachments)
            {
                string errorMessage;
                var asset = provider.GetAsset(item.ID, out errorMessage);

                if (asset != null)
                {
                    RequestNavigate<AttachmentsListViewModel>(new AttachmentsListViewModel.ViewModelBag
                    {
                        OnlineMode = OnlineMode,
                        Asset = asset
                    });
                }
                else
                {
                    ReportError(errorMessage);
                }
            }
            else
            {
                ReportError(Resources.CannotConnectToServer);
            }
        }

        public void OpenCamera()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.TakePicture);
            if (AttachmentProvider.CanManageAttachments)
            {
                // A handler assigned to OpenCameraResultHandler takes precedence over the default
                // OpenCameraResult.
                OpenCamera(OpenCameraResultHandler ?? OpenCameraResult);
            }
            else
            {
                ReportError(Resources.CannotConnectToServer);
            }
        }

        /// <summary>
        /// Wires the controller's callbacks before the source dialog appears, so whichever source
        /// the user picks reports back to the handler. The opening and closed callbacks go through
        /// lambdas, so the CameraOpening and CameraClosed handlers in place at call time are the
        /// ones invoked. Cancel does nothing.
        /// </summary>
        public void OpenCamera(Action<string, bool, bool> handler)
        {
            var cameraController = this.GetService<ICameraController>();
            cameraController.CameraResultHandler = handler;
            cameraController.CameraOpening = () => CameraOpening?.Invoke();
            cameraController.CameraClosed = () => CameraClosed?.Invoke();

            ShowDialog(
                "Please select image source",
                () => cameraController.OpenCamera(View),
                "From Camera",
                () => cameraController.OpenGalery(View),
                "From Gallery",
                () => { },
                "Cancel");
        }

        public Action<string, bool, bool> OpenCameraResultHandler { get; set; }

        /// <summary>
        /// Relies on SelectedItem still being set when the result arrives; CanTakePicture only
        /// allows the action while an item is selected. The picture path is passed to the
        /// attachments screen as an existing, non-new attachment.
        /// </summary>
        public void OpenCameraResult(string data, bool success, bool fromGalery)
        {
            if (success)
            {
                RequestNavigate<AttachmentsViewModel>(new AttachmentsViewModel.ViewModelBag {
                    AssetId = SelectedItem.ID,
                    AssetGuidId = SelectedItem.AssetGuidId,
                    Path = data,
                    AssetName = SelectedItem.Name,
                    AttachmentName = string.Empty,
                    IsNew = false,
                    ImageFromGalery = fromGalery }
               );
            }
            else
            {
                ReportError("Unable to take picture.");
            }
        }
        
        /// <summary>
        /// Goes through the same gates as the replace actions, then loads the full asset off the UI
        /// thread before opening the association editor.
        /// </summary>
        public void DoAssociateTagWithAssetCommand(ShortAssetDataViewModel asset)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.Association);
            if (!CanAssociateTagWithAsset)
                return;

            if (!HasWriteAccess(asset))
                return;

            if (MainViewModel.AreMainFunctionsAllowed())
            {
                // The work runs on the thread pool; the using block disposes the feedback object
                // even if the lookup throws.
                ThreadPool.QueueUserWorkItem(w =>
                {
                    using (new LongMethodUserFeedback(this))
                    {
                        string errorMessage;

                        var assetInfo = provider.GetAsset(asset.ID, out errorMessage);
                        if (assetInfo != null)
                        {
                            // The location is looked up by the asset's PrevLocationID. The deny
                            // check that follows can refuse navigation and report its own message.
                            var location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(OnlineMode, assetInfo.PrevLocationID);

                            if (Location.DenyNavigateToAssetEditViewModel(location, assetInfo))
                            {
                                ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, assetInfo));
                            }
                            else
                            {
                                RequestNavigate<AssociationEditViewModel>(new AssociationEditViewModel.ViewModelBag
                                {
                                    Asset = assetInfo,
                                    Location = location,
                                    RefreshableViewModel = this,
                                    OnlineProvider = OnlineMode,
                                    LocationName = assetInfo.LocationFullName,
                                    LocationId = assetInfo.LocationID,
                                });
                            }
                        }
                        else
                        {
                            ReportError(errorMessage);
                        }
                    }
                });
            }
            else
                ReportError(Resources.SynchronizationRequired);
        }

        /// <summary>
        /// Same flow as DoAssociateTagWithAssetCommand, except that the editor is told to open the
        /// locations view directly.
        /// </summary>
        public void DoInventoryAssetCommand(ShortAssetDataViewModel asset)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.Inventory);
            if (!CanInventoryAsset)
                return;

            if (!HasWriteAccess(asset))
                return;

            if (MainViewModel.AreMainFunctionsAllowed())
            {
                ThreadPool.QueueUserWorkItem(w =>
                {
                    using (new LongMethodUserFeedback(this))
                    {
                        string errorMessage;
                        var assetInfo = provider.GetAsset(asset.ID, out errorMessage);
                        if (assetInfo != null)
                        {
                            var location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(OnlineMode, assetInfo.PrevLocationID);

                            if (Location.DenyNavigateToAssetEditViewModel(location, assetInfo))
                            {
                                ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, assetInfo));
                            }
                            else
                            {
                                RequestNavigate<AssociationEditViewModel>(new AssociationEditViewModel.ViewModelBag
                                {
                                    Asset = assetInfo,
                                    Location = location,
                                    RefreshableViewModel = this,
                                    OpenLocationsViewModelDirectly = true,
                                    OnlineProvider = OnlineMode,
                                    LocationName = assetInfo.LocationFullName,
                                    LocationId = assetInfo.LocationID,
                                });
                            }
                        }
                        else
                        {
                            ReportError(errorMessage);
                        }
                    }
                });
            }
            else
                ReportError(Resources.SynchronizationRequired);
        }

        /// <summary>
        /// Same gates and background asset load as the association actions, but navigates to the
        /// full asset editor.
        /// </summary>
        public void DoEditAssetCommand(ShortAssetDataViewModel asset)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item long click", GaResources.EditAsset);
            if (!CanEditAsset)
                return;

            if (!HasWriteAccess(asset))
                return;

            if (MainViewModel.AreMainFunctionsAllowed())
            {
                ThreadPool.QueueUserWorkItem(w =>
                {
                    using (new LongMethodUserFeedback(this))
                    {
                        string errorMessage;
                        var assetInfo = provider.GetAsset(asset.ID, out errorMessage);
                        if (assetInfo != null)
                        {
                            var location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(OnlineMode, assetInfo.PrevLocationID);

                            if (Location.DenyNavigateToAssetEditViewModel(location, assetInfo))
                            {
                                ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, assetInfo));
                            }
                            else
                            {
                                // Passed alongside the bag as restoration data: online mode as
                                // text first, followed by fixed boolean strings.
                                var restorationdata = new Tuple<string, string, string, string, string>
                                        (
                                            OnlineMode.ToString(),
                                            bool.TrueString,
                                            bool.TrueString,
                                            bool.FalseString,
                                            bool.TrueString
                                        );

                                RequestNavigate<AssetEditViewModel>(new AssetEditViewModel.ViewModelBag
                                {
                                    Asset = assetInfo,
                                    Location = location,
                                    RefreshableViewModel = this
                                },
                                restorationdata);
                            }
                        }
                        else
                        {
                            ReportError(errorMessage);
                        }
                    }
                });
            }
            else
                ReportError(Resources.SynchronizationRequired);
        }

        public void OpenMap()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.OpenMap);

            // Passes the current filter to the map; the two zeros are forwarded unchanged.
            NavigateToMapViewModel(true, Filter, 0, 0);
        }

        /// <summary>
        /// Always restarts at page 0 and replaces the list instead of appending to it.
        /// </summary>
        public void DoSearchAsset()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Search);
            SearchAsset(0, false);
        }

        /// <summary>
        /// Example: after searching "pump" with 120 records on page 0, Next moves to page 1 and
        /// appends its results. If the filter has since been edited to "valve", Next instead starts
        /// a new search at page 0.
        /// </summary>
        public void DoNavigateNext()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.NavigateNext);
            if (!CanNavigateNext)
                return;

            if (prevFilter != Filter?.Trim())
            {
                SearchAsset(0, false);
            }
            else if (PagingHelper.NextPageExist(TotalRecords, PageSize, Page))
            {
                // Page is incremented before the call; SearchAsset then assigns the same value
                // again.
                Page++;
                SearchAsset(Page, true);
            }
        }

        /// <summary>
        /// Both parameters are ignored; this reruns page 0 and drops any pages appended earlier.
        /// </summary>
        public void Refresh(bool initialRefresh, object data)
        {
            SearchAsset(0, false);
        }

        /// <summary>
        /// Only the filter and the selected id are saved, so a restore runs the search again from
        /// the first page.
        /// </summary>
        public override void SaveInstanceState()
        {
            InstanceState.Add(InstantKeys.FilterText, Filter);
            InstanceState.Add(InstantKeys.SelectedAssetId, SelectedAssetId);

            base.SaveInstanceState();
        }

        /// <summary>
        /// Called at the end of every BindList, so it does nothing unless restoring is enabled and
        /// a list exists. It first lets a list item reopen its own details screen, then checks the
        /// details and map screens saved under this view model's key.
        /// </summary>
        public override void RestoreChildView()
        {
            if (IsSupportInstanceState && IsRestoreInstanceState && IsRestoreChildInstanceView && AssetNames != null)
            {
                // Restore asset details screen
                if (InstanceStateContext.Instance.Contains(GetInstanceKey(typeof(ShortAssetDataViewModel), typeof(AssetDetailsViewModel))) ||
                    InstanceStateContext.Instance.Contains(GetInstanceKey(typeof(ShortAssetDataViewModel), typeof(OfflineAssetDetailsViewModel))))
                {
                    // The break means only the first item whose ID matches SelectedAssetId is
                    // reopened; execution then continues to the checks below.
                    foreach (var viewAsset in AssetNames.Where(viewAsset => viewAsset.ID == SelectedAssetId))
                    {
                        viewAsset.DoSelectAsset(true);
                        base.RestoreChildView();
                        break;
                    }
                }

                // Restore searched assets
                if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(AssetDetailsViewModel))) ||
                    InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(OfflineAssetDetailsViewModel))))
                {
                    // Returns after the first match so the map branch is not also restored.
                    foreach (var viewAsset in AssetNames.Where(viewAsset => viewAsset.ID == SelectedAssetId))
                    {
                        DoSelectAsset(viewAsset, true);
                        base.RestoreChildView();
                        return;
                    }
                }
                else if (InstanceStateContext.Instance.Contains(GetInstanceKey(this.GetType(), typeof(AssetsMapViewModel))) && CanOpenMap)
                {
                    OpenMap();
                    base.RestoreChildView();
                }
            }
        }

        /// <summary>
        /// The filter must be restored before the search is started, and the search runs only for a
        /// non-empty filter; its results reach RestoreChildView through BindList.
        /// </summary>
        public override void RestoreInstanceState()
        {
            if (InstanceState.ContainsKey(InstantKeys.FilterText))
            {
                Filter = InstanceState.GetString(InstantKeys.FilterText);
            }

            if (InstanceState.ContainsKey(InstantKeys.SelectedAssetId))
            {
                SelectedAssetId = InstanceState.GetInt(InstantKeys.SelectedAssetId);
            }

            // Perform search
            if (!string.IsNullOrEmpty(Filter))
            {
                DoSearchAsset();
            }

            base.RestoreInstanceState();
        }

        /// <summary>
        /// Uses the connection availability at call time, not the OnlineMode fixed in the
        /// constructor; results are delivered to handle.
        /// </summary>
        public void DoGetSearchPredictionsCommand(string filterText, Action<List<string>> handle)
        {
            var simpleAssetProvider = AssetProviderFactory.GetSearchAssetProvider(SyncConnectionProbe.Instance.Available);

            simpleAssetProvider.GetSearchPredictions(filterText, 10, null, handle);
        }

        /// <summary>
        /// SelectedAssetId is updated even when no matching Asset is found. In that case, for
        /// example when Assets is null, nothing is opened. A null EditIsAllowed is treated as
        /// false.
        /// </summary>
        public void DoSelectAsset(ShortAssetDataViewModel model, bool restoreState)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.ListItemSelect);

            if (model != null)
            {
                SelectedAssetId = model.ID;

                var asset = Assets?.ToList()?.FirstOrDefault(a => a.ID == model.ID);
                if (asset != null)
                {
                    // Navigate to new view, passing identifier and whether state should be restored
                    RequestNavigate<AssetDetailsViewModel>(
                        new AssetDetailsViewModel.ViewModelBag
                        {
                            RefreshableViewModel = this,
                            Asset = asset,
                            RestoreState = restoreState,
                            OnlineMode = OnlineMode,
                            EditIsAllowed = asset.EditIsAllowed ?? default(bool)
                        },
                        new Tuple<string>(
                            model.ID.ToString()));
                }
            }
        }

        /// <summary>
        /// An empty or null filter starts nothing: no event, no progress indicator, and no change
        /// to prevFilter or Page. The trimmed filter is both recorded and sent.
        /// </summary>
        private void SearchAsset(int currentPage, bool append)
        {
            if (!string.IsNullOrEmpty(Filter))
            {
                SearchStarted?.Invoke(this, new EventArgs());

                prevFilter = Filter.Trim();
                StartProgress(null, false);
                Page = currentPage;

                var simpleAssetProvider = AssetProviderFactory.GetSearchAssetProvider(OnlineMode);

                simpleAssetProvider.FindAssets(Filter.Trim(), Page, PageSize, (result, total) => SearchAssetResult(result, total, append));
            }
        }

        /// <summary>
        /// A non-empty result is merged or stored and then goes through the configuration fetch
        /// before binding. A null result and an empty result both reset the paging and bind an
        /// empty list, but a null result reports a server error instead of "No results found.".
        /// </summary>
        private void SearchAssetResult(List<Asset> result, int total, bool append)
        {
            if (result != null && result.Count > 0)
            {
                if (append && Assets != null)
                {
                    // Appends into the existing list in place, so no Assets change notification is
                    // raised for the append.
                    Assets.AddRange(result);
                }
                else
                {
                    Assets = result;
                }

                TotalRecords = total;

                // Asks for the cached configuration where one exists; binding and StopProgress
                // happen only inside this callback.
                AppServiceInfo.Instance.AssetCenterClient.GetDynamicAssetConfiguration((r) => GetAssetInfoResult(r, result, append), useCached: true);
            }
            else
            {
                Page = 0;
                Assets = null;
                TotalRecords = 0;
                BindList(new List<Asset>(), append);
                StopProgress();

                var message = "No results found.";

                if (result == null)
                {
                    message = "The server returned an unexpected error. Please try again. If the problem persists please contact support.";
                }

                ReportError(message);
            }
        }

        /// <summary>
        /// Fallback order for the configuration: a fresh result first, then the previously held
        /// one, then the application configuration. If none is available, DynamicAssetInfo stays
        /// null and BindList adds no items.
        /// </summary>
        private void GetAssetInfoResult(DynamicAssetConfiguration result, List<Asset> assetsResult, bool append)
        {
            if (result != null)
            {
                DynamicAssetInfo = result;
            }
            else if (DynamicAssetInfo == null)
            {
                if (ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration != null)
                {
                    DynamicAssetInfo = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration;
                }
            }

            BindList(assetsResult, append);
            StopProgress();
        }

        /// <summary>
        /// In append mode, the existing items are kept and the new ones are added after them; for
        /// example, 50 items from page 0 plus 20 from page 1 make 70. Display text for each item
        /// comes from DynamicAssetInfo.
        /// </summary>
        private void BindList(List<Asset> assetsResult, bool append)
        {
            var assetViewModelsList = new List<ShortAssetDataViewModel>();

            if (append && AssetNames != null)
            {
                assetViewModelsList.AddRange(AssetNames);
            }

            if (DynamicAssetInfo != null && assetsResult != null)
            {
                assetViewModelsList.AddRange(
                    assetsResult.Select(
                        asset => new ShortAssetDataViewModel(this, asset.ID, asset.GuidID, DisplayTextProvider.GetDisplayText(asset, DynamicAssetInfo), asset.EditIsAllowed ?? default(bool), asset.IsNew)));
            }

            // Based on the full Assets list rather than only the new batch, and false while no
            // configuration is available.
            AssetsPresent = DynamicAssetInfo != null && Assets != null && Assets.Count > 0;

            AssetNames = assetViewModelsList;

            // Runs after every bind so that a pending restore can reopen the right child screen
            // once its item exists.
            RestoreChildView();
        }

        /// <summary>
        /// A null asset counts as having no write access; the error is reported here, so callers
        /// only return.
        /// </summary>
        private bool HasWriteAccess(ShortAssetDataViewModel asset)
        {
            bool hasWriteAccess = (asset != null) && asset.EditIsAllowed;

            if (!hasWriteAccess)
            {
                ReportError("You do not have permissions to modify this asset.");
            }

            return hasWriteAccess;
        }

        /// <summary>
        /// Tags delivered through the base class always allow the beep.
        /// </summary>
        protected override void OnTagsRead(List<ITag> tags)
        {
            OnTagsRead(tags, true);
        }

        private void OnTagsRead(List<ITag> tags, bool beepAllowed)
        {
            if (tags != null)
            {
                foreach (var tag in tags)
                {
                    // Tags with an empty ID are skipped without a beep.
                    if (!string.IsNullOrEmpty(tag.ID))
                    {
                        // Ignored tags stop the progress indicator and are skipped without a beep.
                        if (IgnoreTag(tag))
                        {
                            StopProgress();
                            continue;
                        }

                        lock (locker)
                        {
                            var handler = TryAssignUpcEpcToSearchField;
                            // Only barcode and RFID tags fill the search field; other tag types
                            // reach the beep without invoking the handler.
                            switch (tag)
                            {
                                case BarcodeTag _:
                                    handler?.Invoke((tag as BarcodeTag).Upc);
                                    break;
                                case RfidTag _:
                                    handler?.Invoke((tag as RfidTag).Epc);
                                    break;
                            }
                        }

                        if (beepAllowed)
                        {
                            AudioPlayer.Instance.RfIdTagBeep();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class's main-thread
        /// dispatch.
        /// </summary>
        void ISerchableViewModel.InvokeOnMainThread(Action action)
        {
            base.InvokeOnMainThread(action);
        }
    }
}
