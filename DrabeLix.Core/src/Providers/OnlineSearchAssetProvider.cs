/*
 * Serves asset search and search predictions from the server by forwarding each request to the
 * client's AssetsManager. The asynchronous reply is converted into Asset objects or prediction
 * strings before the caller's handler is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Client;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Providers;

namespace DrabeLix.Core.Providers
{
    public class OnlineSearchAssetProvider : ISearchAssetProvider
    {
        public void FindAssets(string filter, int page, int pageSize, Action<List<Asset>, int> handler)
        {
            // Callers pass a zero-based page, but the server receives it one-based: page 0 is sent
            // as 1.
            AppServiceInfo.Instance.AssetCenterClient.AssetsManager.FindAssets(filter, page + 1, pageSize, r => ConvertToAssetsResult(r, handler));
        }

        public void GetSearchPredictions(string filter, int resultLimit, int? locationId, Action<List<string>> hadler)
        {
            var capabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;

            // Predictions are requested only when some capability string contains the dashboard
            // marker. Otherwise the method returns without calling the handler.
            if (capabilities == null || !capabilities.Any(c => c.Contains("DrabeLix.MobileDashboard.v1.0")))
            {
                return;
            }

            // A null locationId is sent as 0.
            AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetSearchPredictions(
                filter, resultLimit, locationId ?? 0, 
                sender => ConvertToSearchResult(sender, hadler));
        }

        private void ConvertToAssetsResult(CompactAssetListResult result, Action<List<Asset>, int> handler)
        {
            var assets = new List<Asset>();

            // A null result or an empty page reports a total of zero, even if TotalRecords is set.
            if (result != null && result.Assets != null && result.Assets.Count > 0)
            {
                assets = result.Assets.Select(AssetConverter.ToAsset).ToList();

                handler(assets, result.TotalRecords);
                return;
            }

            handler(assets, 0);
        }

        private void ConvertToSearchResult(CompactSearchResult result, Action<List<string>> handler)
        {
            // A null result becomes an empty list; otherwise Predictions is passed on as received.
            handler(result != null ? result.Predictions : new List<string>());
        }
    }
}
