/*
 * Lists the assets of one map cluster and opens the details screen for a chosen asset. The rows
 * are built from the navigation bag's assets, each labelled with its UPC, or N/A when the UPC is
 * blank. The mode string passed in decides the lookup: in online mode the asset is fetched from
 * the server after a capability check, and otherwise it is read from the local asset store. Either
 * way the details screen opens with editing and finding turned off, and the mode is passed on.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Client;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Gps;
using DrabeLix.Common.Extensions;
using DrabeLix.Common.Managers;

namespace DrabeLix.Core.ViewModels
{
    public class ClusterDetailsViewModel : BaseBagViewModel<ClusterDetailsViewModel.ViewModelBag>
    {
        private readonly bool onlineMode;
        private List<ShortAssetDataViewModel> listViewItems;

        public ClusterDetailsViewModel(string onlineModeStr)
        {
            // bool.Parse accepts only True or False, in any letter case and with surrounding
            // whitespace, and throws on null or any other text, so navigation must pass a value
            // such as true.ToString().
            onlineMode = bool.Parse(onlineModeStr);
            if (this.Bag != null && this.Bag.AssetWithGpsLocations != null)
            {
                // Each row gets the item's Id, its UPC or N/A, and DoSelectItem as its tap
                // handler, so row taps and the command below share one path.
                ListViewItems = Bag.AssetWithGpsLocations.Select(item =>
                    new ShortAssetDataViewModel(item.Id, string.IsNullOrEmpty(item.Upc) ? "N/A" : item.Upc, true,
                        this.DoSelectItem)).ToList();
            }
            else
            {
                // Without a bag or its asset list, the screen shows an empty list rather than
                // null.
                ListViewItems = new List<ShortAssetDataViewModel>();
            }
        }

        public List<ShortAssetDataViewModel> ListViewItems
        {
            get { return this.listViewItems; }
            set
            {
                this.listViewItems = value;
                this.RaisePropertyChanged(() => ListViewItems);
            }
        }

        public object SelectAssetCommand
        {
            // Exposed as object; a new relay command is created on each read.
            get { return new MvxRelayCommand<ShortAssetDataViewModel>(DoSelectItem); }
        }


        private void DoSelectItem(ShortAssetDataViewModel item)
        {
            // The event is tracked before the null check, so a null item is still counted.
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GoogleAnalytics.GaResources.ShowAssetDetails);

            if (item != null)
            {
                if (onlineMode)
                {
                    var capabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
                    // The server must advertise the named capability; a null capability list
                    // counts as unsupported, and no request is sent.
                    if (capabilities == null || !(capabilities.Any(c => c.Contains("DrabeLix.HandleInventoryExceptions.v1.0"))))
                    {
                        ReportError(Resources.NotSupportedFunctionality);
                        return;
                    }
                    var assetsManager = AppServiceInfo.Instance.AssetCenterClient.AssetsManager;
                    // Progress starts before the asynchronous call and is stopped first in the
                    // callback, whichever outcome follows.
                    StartProgress(null, false);
                    assetsManager.GetAsset(
                        new CompactAssetRequest {Id = item.ID}, (r) =>
                        {
                            StopProgress();

                            // There are three outcomes: a null response, a response with a
                            // message, or a response with an asset. Only the last one navigates.
                            if (r == null)
                            {
                                this.ReportInfo("The server returned an unexpected error. Please try again. If the problem persists please contact support.");
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(r.Message))
                                {
                                    ReportInfo(r.Message);
                                }
                                else
                                {
                                    RequestNavigate<OfflineAssetDetailsViewModel>(new OfflineAssetDetailsViewModel.ViewModelBag
                                    {
                                        Asset = DrabeLix.Common.Converters.AssetConverter.ToAsset(r.Asset)
                                    }, new { allowEditAsset = false.ToString(), allowFindAsset = false.ToString(), onlineModeStr = true.ToString() });
                                }
                            }
                        });
                }
                else
                {
                    // Offline lookup by the same Id; a missing asset reports AssetNotFound instead
                    // of navigating.
                    var asset = new AssetsManager().Get(item.ID);
                    if (asset != null)
                    {
                        RequestNavigate<OfflineAssetDetailsViewModel>(new OfflineAssetDetailsViewModel.ViewModelBag
                        {
                            Asset = asset
                        }, new { allowEditAsset = false.ToString(), allowFindAsset = false.ToString(), onlineModeStr = false.ToString() });
                    }
                    else
                    {
                        ReportInfo(Resources.AssetNotFound);
                    }
                }
            }
        }

        public class ViewModelBag : IViewModelBag
        {
            public List<AssetWithGpsLocation> AssetWithGpsLocations { get; set; }
        }
    }
}
