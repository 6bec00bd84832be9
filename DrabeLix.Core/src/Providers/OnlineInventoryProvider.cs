/*
 * Passes inventory and location requests straight to the server client, either AssetCenterClient
 * itself or its AssetsManager. Each method forwards its arguments and callback unchanged, without
 * blocking or converting results.
 */
using System;
using DrabeLix.Client;
using DrabeLix.Common.Entities;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities.Locations.Data;

namespace DrabeLix.Core.Providers
{
    public class OnlineInventoryProvider : IInventoryProvider
    {
        public void GetAsset(string eBarcode, Action<AssetResult> assetResultCallback)
        {
            AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetAssetForInventory(eBarcode, assetResultCallback);
        }

        public void GetDynamicAssetConfiguration(Action<DynamicAssetConfiguration> assetInfoResultCallback)
        {
            AppServiceInfo.Instance.AssetCenterClient.GetDynamicAssetConfiguration(assetInfoResultCallback, true);
        }
 
        /// <summary>
        /// userId is not forwarded; only the request and the callback go to the server call.
        /// </summary>
        public void InventoryAsset(int userId, InventoryAssetRequest request, Action<InventoryAssetResult> inventoryAsssetCallback)
        {
            AppServiceInfo.Instance.AssetCenterClient.AssetsManager.InventoryAsset(request, inventoryAsssetCallback);
        }

        public void GetChildLocations(int parentId, string filterText, Action<LocationsResult> getChildLocationsCallback)
        {
            AppServiceInfo.Instance.AssetCenterClient.GetChildLocations(parentId, filterText, getChildLocationsCallback);
        }
    }
}
