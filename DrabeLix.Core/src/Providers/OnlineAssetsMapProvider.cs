/*
 * Fetches assets with GPS positions, plus the map region to show, from the remote asset manager.
 * It blocks on a ManualResetEvent until the asynchronous callback delivers the result. The filter
 * text, asset ID and root location are fixed at construction and sent with every request.
 */
using System.Collections.Generic;
using System.Threading;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Gps;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.Providers
{
    public class OnlineAssetsMapProvider : IAssetsMapProvider,IOnlineProvider
    {
        private readonly string filter;

        private readonly int assetId;
        private readonly int rootLocationId;

        public OnlineAssetsMapProvider(string filterText, int assetId, int rootLocationId)
        {
            // Wraps the filter in asterisks and trims it. Example: "pump " becomes "*pump*";
            // "*pump" only gets the trailing asterisk.
            if (!string.IsNullOrEmpty(filterText))
            {
                if (!filterText.StartsWith("*"))
                {
                    filterText = "*" + filterText.Trim();
                }
                if (!filterText.EndsWith("*"))
                {
                    filterText = filterText.Trim() + "*";
                }
            }
            // A null or empty filter is stored unchanged.
            this.filter = filterText;
            this.assetId = assetId;
            this.rootLocationId = rootLocationId;
        }

        public List<AssetWithGpsLocation> GetPoints(out MapRegion mapRegion, out string message)
        {
            return GetAssetsGpsLocationByFilter(out mapRegion, out message);
        }

        #region private routine

        private List<AssetWithGpsLocation> GetAssetsGpsLocationByFilter(out MapRegion mapRegion, out string errorMessage)
        {
            AssetsGpsLocationByFilterRequest request = new AssetsGpsLocationByFilterRequest
            {
                Filter = filter,
                LocationId = rootLocationId,
                AssetId = assetId
            };
            string message = null;
            List<AssetWithGpsLocation> assets = null;
            ManualResetEvent waitHandle = new ManualResetEvent(false);
            // Starts as an empty region, so mapRegion is never null even when the request fails.
            MapRegion region = new MapRegion();

            AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetAssetsGpsLocationByFilter(request, (result) =>
            {
                // A null result or a non-empty message leaves assets null and sets the error. Only
                // a result with an empty message supplies the assets and region.
                if (result == null)
                {
                    message = Resources.ApplicationError;
                }
                else if (!string.IsNullOrEmpty(result.Message))
                {
                    message = result.Message;
                }
                else
                {
                    assets = result.Assets;
                    region = result.Region;
                }
                waitHandle.Set();
            }
            );

            waitHandle.WaitOne();

            mapRegion = region;
            errorMessage = message;
            return assets;
        }

        #endregion
    }
}
