/*
 * Provides callback-based inventory calls: looking up an asset by eBarcode, fetching the dynamic
 * asset configuration, taking inventory of an asset for a user ID, and listing the child locations
 * of a parent with a filter text. Each result is passed to the given callback instead of being
 * returned.
 */
using System;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Locations.Data;

namespace DrabeLix.Core.Providers
{
    public interface IInventoryProvider
    {
        void GetAsset(string eBarcode, Action<AssetResult> assetResultCallback);

        void GetDynamicAssetConfiguration(Action<DynamicAssetConfiguration> assetInfoResultCallback);

        void InventoryAsset(int userId, InventoryAssetRequest request, Action<InventoryAssetResult> inventoryAsssetCallback);

        void GetChildLocations(int parentId, string filterText, Action<LocationsResult> getChildLocationsCallback);
    }
}
