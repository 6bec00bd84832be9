/*
 * Shows assets that have GPS positions on a map and opens either a cluster's asset list or one
 * asset's details from it. The constructor picks a map provider once, from the cached display type
 * and the bag's mode, filter and IDs. DataBind fetches points and a region from that provider on a
 * pool thread and publishes them through bound properties. The two Do methods are called from the
 * map view. Each one logs an analytics event and then navigates on a pool thread. Whether the
 * provider implements IOnlineProvider decides if details come from the server or from the local
 * store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Client;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Gps;
using DrabeLix.Common.Managers;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Utils;
using DrabeLix.Common.Utils;

namespace DrabeLix.Core.ViewModels
{
    public class AssetsMapViewModel : BaseBagViewModel<AssetsMapViewModel.ViewModelBag>
    {
        /// <summary>
        /// Readonly and set only in the constructor, so later changes to the bag or to the cached
        /// display type do not swap the provider.
        /// </summary>
        private readonly IAssetsMapProvider provider;
        /// <summary>
        /// Raises change notification from the setter so the view can redraw markers. DataBind
        /// assigns it from a pool thread.
        /// </summary>
        private List<AssetWithGpsLocation> points;
        private MapRegion region;

        public AssetsMapViewModel()
        {
            IsSupportInstanceState = true;
            
            // Each link of the cached-info chain is null-checked. If any of them is null the
            // display type falls back to AssetGpsDisplayType.Asset.
            provider = AssetProviderFactory.GetAssetMapProvider(AppServiceInfo.Instance?.AssetCenterClient?.CachedDynamicAssetInfo?.AssetGpsDisplayType ?? AssetGpsDisplayType.Asset, Bag.OnlineMode, Bag.Filter, Bag.AssetId, Bag.LocationId);
        }

        public List<AssetWithGpsLocation> Points
        {
            get { return points; }
            set
            {
                points = value;
                RaisePropertyChanged(() => Points);
            }
        }

        public MapRegion Region
        {
            get { return region; }
            set
            {
                region = value;
                RaisePropertyChanged(() => Region);
            }
        }

        public void DataBind()
        {
            // The provider call may be slow, so it runs on a pool thread. The bound properties are
            // then set from that thread.
            ThreadPool.QueueUserWorkItem(wait =>
            {
                // The feedback object lives for the whole fetch and is disposed when the using
                // block exits, including on the early return.
                using (new LongMethodUserFeedback(this))
                {
                    MapRegion r;
                    string errorMsg;

                    Points = provider.GetPoints(out r, out errorMsg);
                    // Both properties are assigned before any error check, so the map still
                    // receives whatever points came back, and a region passed through
                    // GetValidRegion, even when an error is reported.
                    Region = MapRegion.GetValidRegion(r);

                    // A provider error message wins over the empty-result message. For example, an
                    // error with zero points reports only the error and returns.
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        ReportError(errorMsg);
                        return;
                    }

                    if (Points == null || Points.Count == 0)
                        ReportError(Resources.NoAssetsWithGpsLocationWereFound);
                }
            });
        }

        public void DoOpenAssetListViewModel(List<AssetWithGpsLocation> assetWithGpsLocations)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Google Map cluster click", GaResources.OpenAssetList);

            // Navigation parameters are strings, so the online flag is sent as bool.ToString(),
            // giving "True" or "False".
            ThreadPool.QueueUserWorkItem(work => RequestNavigate<ClusterDetailsViewModel>(new ClusterDetailsViewModel.ViewModelBag { AssetWithGpsLocations = assetWithGpsLocations }, new { OnlineMode = (provider is IOnlineProvider).ToString() }));
        }

        public void DoShowAssetDetailsViewModel(int assetId)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Google Map info window click", GaResources.ShowAssetDetails);

            ThreadPool.QueueUserWorkItem(work =>
            {
                // Online providers load the asset from the server. Every other provider reads it
                // from the local AssetsManager below.
                if (provider is IOnlineProvider)
                {
                    // The server must advertise a capability list with at least one entry
                    // containing this text. A null list counts as unsupported.
                    if (AppServiceInfo.Instance.AssetCenterClient.Capabilities == null || !AppServiceInfo.Instance.AssetCenterClient.Capabilities.Any(c => c.Contains("DrabeLix.HandleInventoryExceptions.v1.0")))
                    {
                        ReportError(Resources.NotSupportedFunctionality);
                        
                        return;
                    }

                    // Progress starts before the asynchronous request. The callback stops it as
                    // its first step, so it is stopped on every outcome.
                    StartProgress(null, false);
                    AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetAsset(new CompactAssetRequest { Id = assetId }, r =>
                    {
                        StopProgress();

                        if (r == null)
                        {
                            ReportInfo(@"The server returned an unexpected error. Please try again. If the problem persists please contact support.");
                            return;
                        }

                        // A non-empty server message is shown instead of navigating, even though
                        // an asset may also be present.
                        if (!string.IsNullOrEmpty(r.Message))
                        {
                            ReportInfo(r.Message);
                            return;
                        }

                        // The compact server asset is converted to a full Asset. Unlike the
                        // offline path, OCR is enabled on the details screen.
                        RequestNavigate<OfflineAssetDetailsViewModel>(new OfflineAssetDetailsViewModel.ViewModelBag { Asset = AssetConverter.ToAsset(r.Asset) }, new
                        {
                            RestoreState = false.ToString(),
                            EnablePrefetching = false.ToString(),
                            ShowOcr = true.ToString()
                        });
                    });

                    // Prevents falling through to the local lookup after the server request has
                    // been issued.
                    return;
                }

                var asset = new AssetsManager().Get(assetId);
                if (asset != null)
                {
                    RequestNavigate<OfflineAssetDetailsViewModel>(new OfflineAssetDetailsViewModel.ViewModelBag { Asset = asset }, new
                    {
                        RestoreState = false.ToString(),
                        EnablePrefetching = false.ToString(),
                        ShowOcr = false.ToString()
                    });
                }
                else
                    ReportInfo(Resources.AssetNotFound);
            });
        }

        /// <summary>
        /// Navigation payload whose four values are passed to the provider factory in the
        /// constructor.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public bool OnlineMode { get; set; }
            public string Filter { get; set; }
            public int AssetId { get; set; }
            public int LocationId { get; set; }
        }
    }
}
