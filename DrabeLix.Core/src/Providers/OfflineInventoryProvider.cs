/*
 * Serves offline inventory requests through callbacks, each invoked synchronously before the
 * method returns. Asset and location managers are created lazily and cached per provider instance.
 * An inventory request finds the asset by a scanned code and moves it to a location or records its
 * GPS fix. It stamps the user and time, records which kind of tag matched, marks the asset
 * modified and commits the inventory. Finally it recalculates unassociated assets for the modified
 * locations and clears the modification markers.
 */
using System;
using System.Linq;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.Providers
{
    public class OfflineInventoryProvider : IInventoryProvider
    {
        private AssetsManager _assetManager;
        private LocationsManager _locationManager;

        /// <summary>
        /// Built on first access and reused for the provider's lifetime, so later calls share one
        /// manager.
        /// </summary>
        private AssetsManager AssetManager => _assetManager ?? (_assetManager = new AssetsManager(Client.AppServiceInfo.Instance.AssetCenterClient.Capabilities));
        public LocationsManager LocationManager => _locationManager ?? (_locationManager = new LocationsManager());

        public void GetAsset(string eBarcode, Action<AssetResult> assetResultCallback)
        {
            // Success is true even when no asset matches the code; in that case Asset is left
            // unset.
            AssetResult result = new AssetResult
            {
                Success = true
            };
            // The multiple-tag flag falls back to false when the configuration or its asset
            // section is null.
            Asset asset = AssetManager.GetAssetByUpcEpcOrBeaconId(eBarcode, Common.Configuration.ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.MultipleAssetTagsSupport ?? false);
            if (asset != null)
            {
                result.Asset = AssetConverter.ToCompact(asset);
            }
            assetResultCallback(result);
        }

        public void GetDynamicAssetConfiguration(Action<Common.CustomEntities.Asset.DynamicAssetConfiguration> assetInfoResultCallback)
        {
            assetInfoResultCallback(Common.Configuration.ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration);
        }

        public void InventoryAsset(int userId, InventoryAssetRequest request, Action<InventoryAssetResult> inventoryAsssetCallback)
        {
            // request.Upc holds the scanned code, which may match a UPC, EPC or beacon ID. If no
            // asset is found, the first member access throws and the catch reports a failed
            // result.
            try
            {
                //Find tag
                Asset asset = AssetManager.GetAssetByUpcEpcOrBeaconId(request.Upc,Common.Configuration.ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.MultipleAssetTagsSupport ?? false);

                //Update location
                if (request.UpdateLocation)
                {
                    // With UpdateLocation set, only the location changes and the GPS fields are
                    // left as they were.
                    asset.LocationID = request.LocationID;
                }
                else
                {
                    // Otherwise the fix is stored both through the manager and on the asset's own
                    // GPS fields. Latitude and longitude are cast to decimal for those fields.
                    AssetManager.UpdateGeoLocation(asset, new GeoLocationPoint()
                    {
                        Latitude = request.Latitude,
                        Longitude = request.Longitude,
                        Accuracy = request.Accuracy
                    });

                    asset.VatGpsLatitude = (decimal)request.Latitude;
                    asset.VatGpsLongitude = (decimal)request.Longitude;
                    asset.VatGpsAccuracy = request.Accuracy;
                }

                asset.UserID = userId;
                asset.InventoryTime = DateTime.UtcNow;

                // Matches are tried in the order UPC, EPC, beacon, against the main tag and then
                // any extra tags. If none matches, VatInventoryType keeps its previous value.
                if (asset.Upc == request.Upc || (asset.AssetTags != null && asset.AssetTags.Any(item => item.Upc == request.Upc))) 
                {
                    asset.VatInventoryType = InventoryType.Upc;
                } 
                else if (asset.Epc == request.Upc || (asset.AssetTags != null && asset.AssetTags.Any(item => item.Epc == request.Upc)))
                {
                     asset.VatInventoryType = InventoryType.Epc;
                } 
                else if(asset.BeaconID == request.Upc || (asset.AssetTags != null && asset.AssetTags.Any(item => item.BeaconID == request.Upc))) 
                {
                     asset.VatInventoryType = InventoryType.Beacon;
                }
                            
                //Update asset container
                asset.MarkModification(AssetModificationType.Asset);
                asset.MarkOperationType(AssetOperationType.Inventory);
                AssetManager.UpdateSysColumns(asset);

                //inventory asset
                AssetManager.CommitInventory(userId);

                // Runs after the commit, and the modification markers are cleared only once the
                // recalculation is done.
                AssetManager.CalculateUnassociatedAssetsForModifiedLocations();
                AssetManager.ClearSysModificationType();
                inventoryAsssetCallback(new InventoryAssetResult { Success = true });
            }
            catch (Exception e)
            {
                // The callback runs exactly once, whether the request succeeds or fails.
                inventoryAsssetCallback(new InventoryAssetResult { Success = false, Message = e.Message });
            }
        }

        public void GetChildLocations(int parentId, string filterText, Action<Common.Entities.Locations.Data.LocationsResult> getChildLocationsCallback)
        {
            // Passes true as the third argument to the child-location query.
            getChildLocationsCallback(LocationManager.GetChildLocations(parentId, filterText, true));
        }
    }
}
