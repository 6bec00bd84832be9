/*
 * Carries out asset association work on the server by turning each asynchronous AssetsManager call
 * into a blocking one. Each call creates a ManualResetEvent; the callback copies the response into
 * captured locals and sets the event, and the caller waits on it with no timeout before reading
 * those values. Initialize and Prepare store the location, capabilities, filter text and barcode
 * flag that GetAssets and AssociateAndInventoryAsset read later, so they must run first. A null
 * response is reported as a connection failure message. After a successful association, the
 * matching local record and the unassociated-asset counts are brought up to date.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Converters;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Assets.Data;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Providers;
using DrabeLix.Common.Utils;
using DrabeLix.Client;
using DrabeLix.Client.Managers;
using DrabeLix.Common.Entities.Locations;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Common.Entities.Synchronization;

namespace DrabeLix.Core.Providers
{
    public class OnlineAssociationAssetProvider : IAssociationAssetProvider, IOnlineProvider
    {
        private int selectedLocationId;
        private string filterText;
        private bool searchOnlyBySerialNumber;
        private List<string> capabilities;
        /// <summary>
        /// This is the server-side client manager, shared by every call. It is distinct from the
        /// local DrabeLix.Common.Managers.AssetsManager that AssociateAndInventoryAsset creates.
        /// </summary>
        private readonly DrabeLix.Client.Managers.AssetsManager assetsManager = AppServiceInfo.Instance.AssetCenterClient.AssetsManager;

        /// <summary>
        /// locationIDsForFind is accepted but not stored.
        /// </summary>
        public void Initialize(int locationId, List<int> locationIDsForFind, List<string> capabilities)
        {
            this.selectedLocationId = locationId;
            this.capabilities = capabilities;
        }

        public void Prepare(string filter, bool barcode)
        {
            this.filterText = filter;
            // The barcode flag becomes SearchOnlyBySerialNumber in the next GetAssets request.
            this.searchOnlyBySerialNumber = barcode;
        }

        public List<Asset> GetAssets(PaginationInfo paginationInfo, SortAssetsType sortAssetsType, bool allItems, out string message)
        {
            // No serial number column is sent when none is configured, or when the configured
            // column is Upc.
            DynamicFieldConfiguration searchField = AssetContext.Instance.AssetConfiguration.GetSerialNumberField();
            AssetsAssociationsRequest request = new AssetsAssociationsRequest
            {
                SerialNumberField = searchField == null || searchField.Column == "Upc" ? null : searchField.Column,
                Filter = filterText,
                LocationId = selectedLocationId,
                SearchOnlyBySerialNumber = searchOnlyBySerialNumber,
                SortAssetsType = sortAssetsType,
                PaginationSize = PaginationInfo.PaginationSize,
                CurrentPageNumber = paginationInfo.CurrentPageNumber
            };

            // The callback sets this handle, and WaitOne below blocks this thread until then, so
            // the captured locals are filled in before they are read.
            ManualResetEvent waitHandle = new ManualResetEvent(false);
            List<Asset> result = new List<Asset>();
            int totalAsssets = 0;
            int currentAssetsCount = 0;
            string msg = null;

            // On a null response, the result stays empty, both totals stay zero and the message
            // carries the connection failure text.
            assetsManager.GetAssetsAssociations(request, r =>
                {
                    if (r != null)
                    {
                        totalAsssets = r.TotalAssets;
                        currentAssetsCount = r.CurrentAssetsCount;

                        if (r.Items != null)
                        {
                            foreach (CompactAsset asset in r.Items)
                            {
                                result.Add(AssetConverter.ToAsset(asset));
                            }
                        }   
                    }
                    else
                    {
                        msg = Resources.AssociationServerConnectionFailed;
                    }

                    waitHandle.Set();
                });

            waitHandle.WaitOne();

            // The caller's paginationInfo is updated only after the wait, with the totals the
            // server reported.
            paginationInfo.TotalAssets = totalAsssets;
            paginationInfo.CurrentAssetsCount = currentAssetsCount;
            message = msg;

            return result;
        }

        public bool ValidateAssociation(string upc, string epc, string beaconID, int id, out string message)
        {
            ValidateAssociationRequest request = new ValidateAssociationRequest { Upc = upc, Epc = epc, BeaconID = beaconID, Id = id };
            ManualResetEvent waitHandle = new ManualResetEvent(false);
            bool result = false;
            string msg = null;

            assetsManager.ValidateAssociation(request, r =>
                {
                    // A null response leaves the result false, and the message holds the
                    // connection failure text.
                    if (r != null)
                    {
                        result = r.Success;
                        msg = r.Message;
                    }
                    else
                    {
                        msg = Resources.AssociationServerConnectionFailed;
                    }
               
                    waitHandle.Set();
                });

            waitHandle.WaitOne();
            message = msg;
            return result;
        }

        public void AssociateAndInventoryAsset(Asset asset, int locationId, int userId, bool inventoryAsset, MvxGeoLocation geoLocation, bool trackChanges, out string message)
        {
            // This local database manager is built with the capabilities saved by Initialize. It
            // is used only after the server reports success.
            DrabeLix.Common.Managers.AssetsManager localAssetsManager = new DrabeLix.Common.Managers.AssetsManager(this.capabilities);
            DateTime currentTime = DateTime.UtcNow;
            // This defaults to the target location, so without inventory no old location is
            // recounted at the end.
            int oldLocationId = locationId;

            // Inventory moves the asset: the old location is remembered, then the user, target
            // location and UTC time are written onto the asset object itself. These values stay on
            // the object whatever the server answers.
            if (inventoryAsset)
            {
                oldLocationId = asset.LocationID;

                asset.UserID = userId;
                asset.LocationID = locationId;
                asset.InventoryTime = currentTime;

                asset.MarkModification(AssetModificationType.AssetLocation);
            }

            // The flags are set before conversion, so the compact asset in the request is built
            // from the already marked asset.
            asset.MarkModification(AssetModificationType.Association);
            asset.MarkModification(AssetModificationType.AssetSys);
            asset.MarkOperationType(AssetOperationType.AssetAssociation);

            if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
                asset.MarkModification(AssetModificationType.Beacon);

            AssociateAndInventoryAssetRequest request = new AssociateAndInventoryAssetRequest();
            request.Items = new List<IncomingCompactAsset> { AssetConverter.ToCompactAsset(asset) };

            // One geolocation entry accompanies the single item in the request; it is null when no
            // position is known.
            if (inventoryAsset)
                request.GeoLocations = new List<GeoLocationPoint> { geoLocation != null ? geoLocation.Point() : null };

            ManualResetEvent waitHandle = new ManualResetEvent(false);
            bool success = false;
            string msg = null;

            assetsManager.AssociateAndInventoryAsset(request, r =>
                {
                    if (r != null)
                    {
                        success = r.Success;
                        msg = r.Message;
                    }
                    else
                    {
                        msg = Resources.AssociationServerConnectionFailed;
                    }
                   
                    waitHandle.Set();
                });

            waitHandle.WaitOne();
            message = msg;

            // Local updates happen only when the server succeeded and an asset with the same
            // GuidID already exists in the local database.
            if (success && localAssetsManager.Exist(asset.GuidID))
            {
                if (inventoryAsset)
                {
                    // The local ID is looked up by GuidID before the system columns are written.
                    // The inventory is then committed for the user before the full update.
                    asset.ID = localAssetsManager.GetAssetIdByGuid(asset.GuidID);
                    localAssetsManager.UpdateSysColumns(asset);
                    localAssetsManager.CommitInventory(userId, true);
                }

                localAssetsManager.Update(asset);

                if (inventoryAsset)
                {
                    localAssetsManager.UpdateGeoLocation(asset, geoLocation != null ? geoLocation.Point() : null);
                }
            }

            if (success && trackChanges)
            {
                // With trackChanges set, the asset is also recorded by AssociatedAssetsManager
                // after a successful association.
                AssociatedAssetsManager associatedAssetsManager = new AssociatedAssetsManager(this.capabilities);
                associatedAssetsManager.AddOrUpdate(asset);
            }

            if (success)
            {
                // Example: inventorying an asset from location 5 into location 9 recounts location
                // 5 here and location 9 below. Without inventory, only the target location is
                // recounted.
                if (oldLocationId != locationId)
                    localAssetsManager.CalculateUnassociatedAssetsForLocation(oldLocationId);

                localAssetsManager.CalculateUnassociatedAssetsForLocation(locationId);
            }
        }

        public UpcEpcAssociation GetAssetAssociation(string tag, TagType tagType, int assetId, out string message)
        {
            message = null;
            UpcEpcAssociation association = null;

            // An empty or null tag makes no server call. The message names the tag kind (Epc, Upc
            // or BeaconID) and null is returned.
            if (string.IsNullOrEmpty(tag))
            {
                message = string.Format(Resources.TagIsEmpty, tagType == TagType.Epc ? "Epc" : tagType == TagType.Barcode ? "Upc" : "BeaconID");
            }
            else
            {
                // A Barcode tag sets IsUpc and a BeaconID tag sets IsBeaconID; any other tag type,
                // Epc included, leaves both flags false.
                UpcEpcAssociationRequest request = new UpcEpcAssociationRequest
                {
                    Tag = tag,
                    IsUpc = tagType == TagType.Barcode,
                    IsBeaconID = tagType == TagType.BeaconID,
                    AssetId = assetId
                };

                ManualResetEvent waitHandle = new ManualResetEvent(false);
                string msg = null;

                this.assetsManager.GetUpcEpcAssociation(request, r =>
                {
                    if (r != null)
                    {
                        msg = r.Message;
                        association = r.Association;
                    }
                    else
                    {
                        msg = Resources.AssociationServerConnectionFailed;
                    }
                   
                    waitHandle.Set();
                });

                waitHandle.WaitOne();
                message = msg;
            }

            return association;
        }
    }
}
