/*
 * Provides offline asset operations on top of a local AssetsManager that is built on each call
 * from the client's asset-center capabilities. It reads an asset by ID. It adds or updates an
 * asset, optionally stamping it as inventoried at a location, and then recalculates the
 * unassociated-asset figures for the affected locations. It also validates that UPC, EPC and
 * beacon values, and any configured unique fields, are not already in use. Most failures come back
 * as message strings instead of exceptions: an out message, a returned message, or a false result
 * with an out message.
 */
using System;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Interfaces;
using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;

namespace DrabeLix.Core.Providers
{
    public class OfflineAssetProvider : IAssetProvider
    {
        private static readonly ILog Log = Common.LogManager.GetLogger(typeof(OfflineAssetProvider));

        /// <summary>
        /// Passed to each of the asset manager's tag-count queries in ValidateAssociation.
        /// </summary>
        private readonly bool multipleAssetTagsSupport;

        public OfflineAssetProvider(bool multipleAssetTagsSupport)
        {
            this.multipleAssetTagsSupport = multipleAssetTagsSupport;
        }

        public Asset GetAsset(int id, out string message)
        {
            Asset asset = null;
            message = null;

            AssetsManager manager = new AssetsManager(Client.AppServiceInfo.Instance.AssetCenterClient.Capabilities);
            try
            {
                // If this throws, the exception text goes into message and the method returns a
                // null asset.
                asset = manager.Get(id);
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return asset;
        }

        public string AddOrUpdate(Asset asset, bool commitChanges, MvxGeoLocation geoLocation = null,
                                          bool checkIfExist = false)
        {
            // Adding or updating without inventory passes false for inventoryAsset, so the -1
            // location is never read; the location is assigned only in the inventory branch.
            return this.AddOrUpdateAndInventory(asset, commitChanges, geoLocation, false, -1, checkIfExist);
        }

        public string AddOrUpdateAndInventory(Asset asset, bool commitChanges, MvxGeoLocation geoLocation, bool inventoryAsset, int locationId,
                                              bool checkIfExist = false)
        {
            string message = null;
            // The null-conditional means a missing AssetCenterClient yields null capabilities here
            // instead of failing on this line.
            var assetManager = new AssetsManager(Client.AppServiceInfo.Instance.AssetCenterClient?.Capabilities);
            try
            {
                bool exist = false;
                if (checkIfExist)
                {
                    // exist is set true when Exist returns false for the asset's ID. That sends
                    // the asset into the add branch below, and the same flag becomes Add's third
                    // argument.
                    exist = !assetManager.Exist(asset.ID);
                }
                //Update asset info
                int oldLocationId = asset.LocationID;
                if (inventoryAsset)
                {
                    asset.UserID = Client.AppServiceInfo.Instance.User.ID;
                    asset.LocationID = locationId;
                    asset.InventoryTime = DateTime.UtcNow;

                    asset.MarkModification(AssetModificationType.Asset);

                    //Calculate unassociated assets.
                    if (oldLocationId != locationId)
                    {
                        assetManager.CalculateUnassociatedAssetsForLocation(oldLocationId);
                    }
                }

                // The add branch is taken when exist is true or when the asset is new with ID 0;
                // every other asset goes through Update.
                if (exist || (asset.IsNew && asset.ID == 0))
                {
                    assetManager.Add(asset, commitChanges, exist);
                    assetManager.UpdateSysColumns(asset);

                    assetManager.UpdateGeoLocation(asset, geoLocation?.Point());
                    assetManager.UpdateSensorsValue(asset);

                    // When adding, the inventory is committed if either commitChanges or
                    // inventoryAsset is set. When updating, it is committed only for
                    // inventoryAsset, and before Update runs.
                    if (commitChanges || inventoryAsset)
                    {
                        assetManager.CommitInventory(asset.UserID);
                    }
                }
                else
                {
                    assetManager.UpdateSysColumns(asset);
                    assetManager.UpdateSensorsValue(asset);

                    if (inventoryAsset)
                    {
                        assetManager.CommitInventory(asset.UserID);
                    }
                    assetManager.Update(asset);
                    assetManager.UpdateGeoLocation(asset, geoLocation?.Point());
                }

                // Runs on every path that reaches this point, including plain updates, so the
                // asset's current location is always recalculated.
                assetManager.CalculateUnassociatedAssetsForLocation(asset.LocationID);
            }
            catch (Exception e)
            {
                // A null return means success. Steps that ran before the exception are not rolled
                // back here.
                message = e.Message;
            }
            return message;
        }

        public bool ValidateAssociation(string upc, string epc, string beaconID, int id,out string message)
        {
            // The tags are checked in the order UPC, EPC, beacon. The first conflict returns false
            // with a message naming the configured title of that tag. Exceptions are not caught in
            // this method.
            AssetsManager assetManager=new AssetsManager(Client.AppServiceInfo.Instance.AssetCenterClient.Capabilities);
            
            var assetContext = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration;
            if (!string.IsNullOrEmpty(upc))
            {
                //В таблиці Assets немає перевірки на унікальність заповнення поля, тому перевіряємо вручну
                var number = assetManager.GetCountWithTheSameUpc(id, upc, multipleAssetTagsSupport);
                if (number > 0)
                {
                    message = string.Format(Resources.TagAssociatedToExistingAsset, assetContext.Upc.Title);
                    return false;
                }

                var manager = new LocationsManager();
                // Tag values must also be unique among locations, counted from the reserved root
                // location.
                number = manager.GetCountByUpc((int) ReservedLocations.Root, upc);
                if (number > 0)
                {
                    message = string.Format(Resources.LocationWithTheSameUpcAlreadyExists, Location.UpcTitle());
                    return false;
                }
            }
            if (!string.IsNullOrEmpty(epc))
            {
                //В таблиці Assets немає перевірки на унікальність заповнення поля, тому перевіряємо вручну
                var number = assetManager.GetCountWithTheSameEpc(id, epc, multipleAssetTagsSupport);
                if (number > 0)
                {
                    message = string.Format(Resources.TagAssociatedToExistingAsset, assetContext.Epc.Title);
                    return false;
                }
                var manager = new LocationsManager();
                number = manager.GetCountByEpc((int)ReservedLocations.Root, epc);
                if (number > 0)
                {
                    message = string.Format(Resources.LocationWithTheSameEpcAlreadyExists, Location.EpcTitle());
                    return false;
                }
            }
            // Beacon IDs are checked only when beacon support is enabled in AssetContext's
            // configuration.
            if (!string.IsNullOrEmpty(beaconID) && AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
            {
                //В таблиці Assets немає перевірки на унікальність заповнення поля, тому перевіряємо вручну
                var number = assetManager.GetCountWithTheSameBeaconID(id, beaconID, multipleAssetTagsSupport);
                if (number > 0)
                {
                    message = string.Format(Resources.TagAssociatedToExistingAsset, assetContext.BeaconID.Title);
                    return false;
                }
                var manager = new LocationsManager();
                number = manager.GetCountByVatBeaconID((int)ReservedLocations.Root, beaconID);
                if (number > 0)
                {
                    message = string.Format(Resources.LocationWithTheSameEpcAlreadyExists, Location.VatBeaconIDTitle());
                    return false;
                }
            }
            // Reached when every non-empty tag value has no conflicting asset or location.
            message = null;
            return true;
        }

        public bool ValidateFiledUniquness(Asset asset,out string uniqunessMessage)
        {
            try
            {
                var assetContext = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration;
                var assetsManager = new AssetsManager(Client.AppServiceInfo.Instance.AssetCenterClient.Capabilities);

                // Pairs each configured field with asset.Fields at the same index, so asset.Fields
                // needs at least as many entries as the configuration.
                for (int i = 0; i < assetContext.Fields.Count; i++)
                {
                    var value = asset.Fields[i];
                    var field = assetContext.Fields[i];
                    //Chack field uniqunessness. 
                    if (field.RequireUniqueness)
                    {
                        // Only fields flagged RequireUniqueness are queried. The first duplicate
                        // stops the loop, and its message includes the value converted to text.
                        if (!assetsManager.CheckIfAssetFieldIsUnique(asset, field, value))
                        {
                            uniqunessMessage =
                                string.Format(Resources.AssetUniqueFieldValidationError,
                                    field.Title, field.ConvertValueToString(value));
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including an index mismatch between the field lists, is logged
                // and the asset is treated as passing validation.
                Log.Error("Unable to check field uniquness.", e);
                //Dont stop the execution
            }
            uniqunessMessage = null;
            return true;
        }
    }
}
