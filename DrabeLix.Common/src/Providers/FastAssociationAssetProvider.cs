/*
 * Supplies the asset list and tag checks for associating tags with assets. Initialize scopes it to
 * one location plus a wider set of locations to search, and loads the matching asset IDs as chunks
 * with NotFound status. Prepare changes the filter and search mode and reloads; GetAssets then
 * pages over those chunks through the base class. Load picks either an exact, case-insensitive
 * serial-number match or a location query with an optional filter. ValidateAssociation should run
 * before AssociateAndInventoryAsset, which writes the asset, optionally records an inventory read,
 * and recomputes unassociated assets for the affected locations.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using Cirrious.MvvmCross.Plugins.Location;

namespace DrabeLix.Common.Providers
{
    /// <summary>
    /// FastAssociationAssetProvider Implementation
    /// </summary>
    public class FastAssociationAssetProvider : FastLoadAssetsManager, IAssociationAssetProvider
    {
        /// <summary>
        /// Set only by Prepare and read by Load, so the load done in Initialize always uses the
        /// location query.
        /// </summary>
        private bool searchOnlyBySerialNumber;
        /// <summary>
        /// Passed to every tag-uniqueness count and tag lookup. In the serial-number query it also
        /// makes a UPC match against the AssetTags table.
        /// </summary>
        private readonly bool multipleAssetTagsSupport;
        /// <summary>
        /// Passed to the asset managers created in AssociateAndInventoryAsset. It is assigned after
        /// the first load, which does not read it.
        /// </summary>
        private List<string> capabilities;

        /// <summary>
        /// Initializes a new instance of the <see cref="FastAssociationAssetProvider"/> class.
        /// </summary>
        /// <param name="multipleAssetTagsSupport">selects if multiple asset tags support is enabled or disabled</param>
        public FastAssociationAssetProvider(bool multipleAssetTagsSupport)
            : base(false)
        {
            this.multipleAssetTagsSupport = multipleAssetTagsSupport;
        }

        /// <summary>
        /// Initializes the fast asset provider.
        /// </summary>
        /// <param name="locationId">Current location id.</param>
        /// <param name="locationsForFind">Child locations and current location</param>
        /// <param name="capabilities">User's associated capabilities</param>
        public void Initialize(int locationId, List<int> locationsForFind, List<string> capabilities)
        {
            // Only the current location goes in the base scope; the child locations are kept apart
            // and used only when a filter is active.
            locationIds = new List<int> { locationId };
            locationIDsForFind = locationsForFind;

            // Builds the initial chunk list using whatever filter text the base currently holds.
            LoadAssetChunks();
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Prepares the provider with the specified filter.
        /// </summary>
        public void Prepare(string filter, bool searchBySerialNumber)
        {
            this.searchOnlyBySerialNumber = searchBySerialNumber;
            filterText = filter;
            // Clears the dirty flag before the chunk list is rebuilt from the database, so the
            // fresh list counts as current.
            IsAssetChunksListDirty = false;
            LoadAssetChunks();
        }

        /// <summary>
        /// Gets assets based on page info.
        /// </summary>
        /// <param name="paginationInfo">Pagination info.</param>
        /// <param name="sortAssetsType">Sort type.</param>
        /// <param name="allItems">if true then will select all items.</param>
        /// <param name="message">The error message.</param>
        /// <returns>
        /// Assets collection
        /// </returns>
        public List<Asset> GetAssets(PaginationInfo paginationInfo, SortAssetsType sortAssetsType, bool allItems, out string message)
        {
            message = null;
            // Sets the total first because both the page end and the returned count depend on it.
            paginationInfo.TotalAssets = this.GetCount();
            var skip = paginationInfo.CurrentPageNumber * PaginationInfo.PaginationSize;
            // take is the end index of the page, clamped to the total, not an item count. For
            // example, with a page size of 20, page 2 and 50 assets: skip = 40, and 40 + 20 < 50
            // is false, so take = 50 and ten assets are returned.
            var take = (skip + PaginationInfo.PaginationSize < paginationInfo.TotalAssets) ? skip + PaginationInfo.PaginationSize : paginationInfo.TotalAssets;
            paginationInfo.CurrentAssetsCount = take;
            var start = skip;
            if (allItems)
            {
                // With allItems, everything from the first asset up to the end of the current page
                // is returned. CurrentAssetsCount still reports that end index.
                start = 0;
            }

            // The count passed is end minus start, so the page is converted back to a length here.
            return this.GetAssets(start, take - start, sortAssetsType, false);
        }

        /// <summary>
        /// Validates the association.
        /// </summary>
        /// <param name="upc">The UPC.</param>
        /// <param name="epc">The epc.</param>
        /// <param name="beaconID">Beacon ID</param>
        /// <param name="id">The asset's id.</param>
        /// <param name="message">The error message.</param>
        /// <returns>
        /// Returns true if association is valid, otherwise false
        /// </returns>
        public bool ValidateAssociation(string upc, string epc, string beaconID, int id, out string message)
        {
            var assetsManager = new AssetsManager();
            // Each tag kind is checked only when supplied. The first conflict found returns false
            // with its message, so UPC errors take precedence over EPC errors, and EPC errors over
            // beacon errors.
            if (!string.IsNullOrEmpty(upc))
            {
                // A UPC must be unused by other assets and also by locations; both counts must be
                // zero to continue.
                if (assetsManager.GetCountWithTheSameUpc(id, upc, this.multipleAssetTagsSupport) > 0)
                {
                    message = string.Format(Resources.AssetWithTheSameUpcAlreadyExists, Asset.UpcTitle());
                    return false;
                }

                var locationsManager = new LocationsManager();
                if (locationsManager.GetCountByUpc(-2, upc) > 0)
                {
                    message = string.Format(Resources.LocationWithTheSameUpcAlreadyExists, Location.UpcTitle());
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(epc))
            {
                if (assetsManager.GetCountWithTheSameEpc(id, epc, this.multipleAssetTagsSupport) > 0)
                {
                    message = Resources.AssetWithTheSameEpcAlreadyExists;
                    return false;
                }

                var locationsManager = new LocationsManager();
                if (locationsManager.GetCountByEpc(-2, epc) > 0)
                {
                    message = string.Format(Resources.LocationWithTheSameEpcAlreadyExists, Location.EpcTitle());
                    return false;
                }
            }

            // Beacon IDs are checked only when beacon devices are enabled in the configuration.
            // Otherwise any beacon value passes.
            if (!string.IsNullOrEmpty(beaconID) && AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
            {
                if (assetsManager.GetCountWithTheSameBeaconID(id, beaconID, this.multipleAssetTagsSupport) > 0)
                {
                    message = Resources.AssetWithTheSameBeaconIDAlreadyExists;
                    return false;
                }

                var locationsManager = new LocationsManager();
                if (locationsManager.GetCountByVatBeaconID(-2, beaconID) > 0)
                {
                    message = string.Format(Resources.LocationWithTheSameBeaconIDAlreadyExists, Location.VatBeaconIDTitle());
                    return false;
                }
            }

            // Reached only when every supplied tag is free of conflicts.
            message = null;
            return true;
        }

        /// <summary>
        /// Associates the and inventory asset.
        /// </summary>
        /// <param name="asset">The asset.</param>
        /// <param name="locationId">The location id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="inventoryAsset">specify true to find the asset as well otherwise false</param>
        /// <param name="geoLocation">Geo location</param>
        /// <param name="trackChanges">Specifies if need to track changes, true - complex workflow, false -  simple workflow, disable service calls tracking</param>
        /// <param name="message">The error message.</param>
        public void AssociateAndInventoryAsset(Asset asset, int locationId, int userId, bool inventoryAsset, MvxGeoLocation geoLocation, bool trackChanges, out string message)
        {
            message = null;
            var manager = new AssetsManager(this.capabilities);

            if (inventoryAsset)
            {
                // The old location is captured before it is overwritten, so the location the asset
                // left can be recomputed below.
                var prevLocationId = asset.LocationID;

                asset.UserID = userId;
                asset.LocationID = locationId;
                // Records the read time in UTC and marks the asset as inventoried before the
                // system columns and sensor values are written.
                asset.InventoryTime = DateTime.UtcNow;
                asset.MarkModification(AssetModificationType.Inventoried);
                manager.UpdateSysColumns(asset);

                manager.UpdateSensorsValue(asset);

                // Commits the inventory read for this user before the association edit is saved
                // with Update.
                manager.CommitInventory(userId, true);

                // if location was changed (Precomputed is computed for new location) then need to recompute unexpected assets for previous one
                if (prevLocationId != locationId)
                {
                    manager.CalculateUnassociatedAssetsForLocation(prevLocationId);
                }
            }

            // push edit to service
            asset.MarkModification(AssetModificationType.UpdatedUpc);
            // Both tag modifications are marked on every call, whether or not the tag values
            // changed, so the edit is pushed as a quick association.
            asset.MarkModification(AssetModificationType.UpdatedEpc);
            asset.MarkOperationType(AssetOperationType.QuickAssociation);
            if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
            {
                asset.MarkModification(AssetModificationType.UpdatedBeaconID);
            }

            // Saves the asset with the modification flags set above, including the inventory
            // changes when inventoryAsset is true.
            manager.Update(asset);

            if (inventoryAsset)
            {
                // The geo location is stored only for inventory reads. A null geoLocation stores a
                // null point.
                manager.UpdateGeoLocation(asset, geoLocation == null ? null : geoLocation.Point());
            }

            if (trackChanges)
            {
                // Records the association for change tracking only in the complex workflow.
                var associatedManager = new AssociatedAssetsManager(capabilities);
                associatedManager.AddOrUpdate(asset);
            }

            // Always recomputes unassociated assets for the target location, after the previous
            // location was handled above.
            manager.CalculateUnassociatedAssetsForLocation(locationId);
        }

        /// <summary>
        /// Gets the asset association.
        /// </summary>
        /// <param name="tag">IVAT Tag</param>
        /// <param name="tagType">tag type</param>
        /// <param name="assetId">Asset id</param>
        /// <param name="message">Message</param>
        /// <returns>Association</returns>
        public UpcEpcAssociation GetAssetAssociation(string tag, TagType tagType, int assetId, out string message)
        {
            message = null;
            UpcEpcAssociation association = null;

            if (string.IsNullOrEmpty(tag))
            {
                // An empty tag returns null with a message naming the tag kind. Any type other
                // than Epc or Upc is reported as BeaconID.
                message = string.Format(Resources.TagIsEmpty, tagType == TagType.Epc ? "Epc" : tagType == TagType.Upc ? "Upc" : "BeaconID");
            }
            else
            {
                // For a non-empty tag the message stays null, even when no association is found
                // and null is returned.
                var manager = new UpcEpcAssociationsManager();
                association = manager.GetByTagType(tagType, tag);
            }

            return association;
        }

        private void LoadAssetChunks()
        {
            this.assetChunks.Clear();
            this.Load();
            // Sorted after loading so that paging through GetAssets sees a stable order.
            this.assetChunks.Sort(AssetChunk.CompareAssetChunks);
        }

        private void Load()
        {
            var serialNumberField = AssetContext.Instance.AssetConfiguration.GetSerialNumberField();
            // The serial-number search is used only when it was requested, the filter is non-empty
            // and a serial-number field is configured. Otherwise it falls back to the location
            // query.
            if (this.searchOnlyBySerialNumber && !string.IsNullOrEmpty(this.filterText) && serialNumberField != null)
            {
                this.GetAssetsBySerialNumberCondition(serialNumberField);
            }
            else
            {
                this.GetAssetsByLocationCondition();
            }
        }

        private void GetAssetsBySerialNumberCondition(DynamicFieldConfiguration serialNumberField)
        {
            // The whole loop runs under the shared database lock on one connection.
            lock (ManagerBase.DbLocker)
            {
                using (var connection = this.GetConnection())
                {
                    // Load only gets here with a non-empty filter, so the child locations are used
                    // unless that list is empty.
                    var locations = string.IsNullOrEmpty(this.filterText) || this.locationIDsForFind.Count == 0
                        ? this.locationIds
                        : this.locationIDsForFind;
                    // Splits the location IDs into query fragments of at most the configured size;
                    // one query runs per fragment.
                    var l = ManagerBase.GetFilterQueryForIntegerField("LocationID", locations, Constants.NumberOfLocationsInQuery);

                    foreach (var locationIdsQueryPortion in l)
                    {
                        var query = new System.Text.StringBuilder();
                        if (serialNumberField.Column == "Upc" && this.multipleAssetTagsSupport)
                        {
                            // The filter is compared for exact, case-insensitive equality and
                            // bound as a parameter, not concatenated into the SQL.
                            query = new System.Text.StringBuilder(string.Format("select ID from Assets where {0}={1} COLLATE NOCASE or ID in (select AssetID from AssetTags where Upc = {1} COLLATE NOCASE) and ", serialNumberField.Column, "@filter"));
                        }
                        else
                        {
                            query = new System.Text.StringBuilder(string.Format("select ID from Assets where {0}={1} COLLATE NOCASE and ", serialNumberField.Column, "@filter"));
                        }

                        if (serialNumberField.Column == "Upc")
                        {
                            query.Append(" (" + locationIdsQueryPortion + ")");
                        }
                        else
                        {
                            // For columns other than Upc the location fragment is replaced by an
                            // always-true condition, so location scope is not applied.
                            query.Append(" (1=1)");
                        }

                        var cmd = connection.CreateCommand(query.ToString());
                        cmd.Bind("@filter", this.filterText);

                        var result = cmd.ExecuteQuery("Assets");

                        for (var i = 0; i < result.Count; i++)
                        {
                            var id = (int)result[i]["ID"];
                            this.assetChunks.Add(new AssetChunk(id, AssetSelectionStatus.NotFound));
                        }
                    }
                }
            }
        }

        private void GetAssetsByLocationCondition()
        {
            var locations = string.IsNullOrEmpty(this.filterText) || this.locationIDsForFind.Count == 0
                ? this.locationIds
                : this.locationIDsForFind;
            var temp = ManagerBase.GetFilterQueryForIntegerField("LocationID", locations, Constants.NumberOfLocationsInQuery);

            foreach (var locationIdsQueryPortion in temp)
            {
                System.Text.StringBuilder query = new System.Text.StringBuilder("select ID from Assets where ");

                string filter = null;
                if (!string.IsNullOrEmpty(this.filterText))
                {
                    // The filter condition text comes from the helper and is followed by "and", so
                    // it joins the location fragment below.
                    filter = AssetsLoadHelper.GetFilterQuery();

                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter = string.Format(" {0} and", filter);
                    }

                    query.Append(filter);
                }

                query.Append(" (");
                query.Append(locationIdsQueryPortion);
                query.Append(" )");

                // Here the lock and connection are taken per fragment rather than for the whole
                // loop.
                lock (ManagerBase.DbLocker)
                {
                    using (var connection = this.GetConnection())
                    {
                        var cmd = connection.CreateCommand(query.ToString());
                        if (!string.IsNullOrEmpty(filter))
                        {
                            // The value is wrapped in % wildcards, so the filter matches anywhere
                            // in the compared text.
                            cmd.Bind("@filter", "%" + this.filterText + "%");
                        }

                        var result = cmd.ExecuteQuery("Assets");

                        for (var i = 0; i < result.Count; i++)
                        {
                            var id = (int)result[i]["ID"];
                            this.assetChunks.Add(new AssetChunk(id, AssetSelectionStatus.NotFound));
                        }
                    }
                }
            }
        }
    }
}
