using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Utils;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Configuration.DataAccess;
using Cirrious.MvvmCross.Plugins.Location;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Common.Providers
{
    /// <summary>
    /// Normal implementation of association asset provider
    /// </summary>
    public class NormalAssociationAssetProvider : NormalLoadAssetsManager, IAssociationAssetProvider
    {
        /// <summary>
        /// Determines, whether search performs only by serial number field
        /// </summary>
        private bool searchOnlyBySerialNumber = false;
        /// <summary>
        /// Determines, whether we support storing more than one asset tags for asset
        /// </summary>
        private readonly bool multipleAssetTagsSupport = false;
        
        /// <summary>
        /// List of project capabilities (data, camera etc.)
        /// </summary>
        private List<string> capabilities;

        /// <summary>
        /// Constructor
        /// </summary>
        public NormalAssociationAssetProvider(bool multipleAssetTagsSupport)
            : base(false)
        {
            this.multipleAssetTagsSupport = multipleAssetTagsSupport;
        }

        #region IAssociationAssetProvider interface implementation

        /// <summary>
        /// Initialize data we need
        /// </summary>
        /// <param name="locationId">Location ID</param>
        /// <param name="locationIDsForFind">List of location IDs from physical locations which should be searched</param>
        /// <param name="capabilities">List of project capabilities (data, camera etc.)</param>
        public void Initialize(int locationId, List<int> locationIDsForFind, List<string> capabilities)
        {
            // A single location is wrapped in a list; isInventory is false and no locations are
            // forcibly inventoried, so the base setup resets selection status and marks that
            // location's assets as not found.
            Initialize(new List<int>() { locationId }, locationIDsForFind, false, null);
            // Capabilities are stored after initialization, so the base Initialize call cannot see
            // them; AssociateAndInventoryAsset passes them on to the managers it creates.
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Prepare for receiving assets
        /// </summary>
        /// <param name="filterText">Filter text to search in fields</param>
        /// <param name="barcode">Determines, whether criteria is barcode text</param>
        public void Prepare(string filterText, bool barcode)
        {
            // The flag is set before Prepare so that later GetAssets and GetCount calls choose the
            // serial number query; it stays in effect until the next Prepare call.
            this.searchOnlyBySerialNumber = barcode;
            this.Prepare(filterText, InventoryPaginationInfo.Criteria.All, InventoryPaginationInfo.InventoryMode.InventoryAllAssets);
        }

        /// <summary>
        /// Gets assets by pagination info
        /// </summary>
        /// <param name="paginationInfo">Pagination info</param>
        /// <param name="sortAssetsType">Sort order for the list</param>
        /// <param name="allItems">Display all items</param>
        /// <param name="message">Message to display if something went wrong</param>
        /// <returns>Generic list with assets</returns>
        public List<DrabeLix.Common.Entities.Assets.Asset> GetAssets(PaginationInfo paginationInfo, SortAssetsType sortAssetsType, bool allItems, out string message)
        {
            message = null;

            // The total is refreshed on every page request, so the page bounds below always follow
            // the current filter and selection state.
            paginationInfo.TotalAssets = GetCount();

            // Pages are zero based. With a page size of 20, page 2 starts at offset 40.
            int offset = paginationInfo.CurrentPageNumber * PaginationInfo.PaginationSize;
            // count is the end position of the page, not its length, and is clamped to the total.
            // With a page size of 20, page 2 and 45 assets in total, it is 45 rather than 60.
            int count = (offset + PaginationInfo.PaginationSize < paginationInfo.TotalAssets) ? offset + PaginationInfo.PaginationSize : paginationInfo.TotalAssets;
            // CurrentAssetsCount reports how many assets are shown up to and including this page,
            // not the size of this page alone.
            paginationInfo.CurrentAssetsCount = count;

            int realOffset = offset;

            // When allItems is set, everything from the first asset to the end of the current page
            // is loaded again; the length passed below becomes count itself.
            if (allItems)
            {
                realOffset = 0;
            }

            // The length is end minus start. For page 2 of 45 assets this is 45 - 40 = 5, or 45
            // when allItems is set. Past the last page the length is zero or negative.
            return GetAssets(realOffset, (count - realOffset), sortAssetsType, false);
        }

        /// <summary>
        /// Gets assets by pagination info
        /// </summary>
        /// <param name="offset">Offset from the beginning</param>
        /// <param name="count">Count of records to load</param>
        /// <param name="sortAssetsType">Sort order for the list</param>
        /// <param name="loadAssetTags">Determines, whether AssetTags table should be loaded for all Assets</param>
        /// <returns>Generic list with assets</returns>
        public override List<DrabeLix.Common.Entities.Assets.Asset> GetAssets(int offset, int count, SortAssetsType sortAssetsType, bool loadAssetTags)
        {
            DynamicFieldConfiguration serialNumberField = AssetContext.Instance.AssetConfiguration.GetSerialNumberField();
            // The serial number query is used only when barcode mode was requested, a filter is
            // present and the configuration defines a serial number field; otherwise the general
            // filter search is used.
            if (searchOnlyBySerialNumber && !string.IsNullOrEmpty(filter) && serialNumberField != null)
            {
                return GetAssetsBySerialNumber(offset, count, sortAssetsType, serialNumberField);
            }
            else
            {
                return GetAssetsByFilter(offset, count, sortAssetsType);
            }
        }

        /// <summary>
        /// Gets count of all assets
        /// </summary>
        /// <returns>Count of all assets</returns>
        public override int GetCount()
        {
            DynamicFieldConfiguration serialNumberField = AssetContext.Instance.AssetConfiguration.GetSerialNumberField();
            // This must use the same branch condition as GetAssets, otherwise the page counts
            // would not match the rows that are returned.
            if (searchOnlyBySerialNumber && !string.IsNullOrEmpty(filter) && serialNumberField != null)
            {
                return GetCountBySerialNumber(serialNumberField);
            }
            else
            {
                return GetCountByFilter();
            }
        }
        
        /// <summary>
        /// Validate is it possible to save UPC/EPC number
        /// </summary>
        /// <param name="upc">UPC value</param>
        /// <param name="epc">EPC value</param>
        /// <param name="beaconID">Beacon ID value</param>
        /// <param name="id">Asset ID</param>
        /// <param name="message">Error message</param>
        /// <returns>Is it possible to save UPC/EPC number</returns>
        public bool ValidateAssociation(string upc, string epc, string beaconID, int id, out string  message)
        {
            // Check if asset or location with that UPC already exists
            if (!string.IsNullOrEmpty(upc))
            {
                // Asset checks exclude the asset being edited, by id, so saving its own current
                // tag is accepted.
                if (new AssetsManager().GetCountWithTheSameUpc(id, upc, multipleAssetTagsSupport) > 0)
                {
                    message = string.Format(Resources.AssetWithTheSameUpcAlreadyExists, Asset.UpcTitle());
                    return false;
                }
                // The -2 is passed as the location id to compare against, so every location that
                // already holds this Upc is counted.
                if (new LocationsManager().GetCountByUpc(-2, upc) > 0)
                {
                    message = string.Format(Resources.LocationWithTheSameUpcAlreadyExists, Location.UpcTitle());
                    return false;
                }
            }

            // Check if asset or location with that EPC already exists
            if (!string.IsNullOrEmpty(epc))
            {
                // Unlike the Upc and location messages, this message is not formatted with a field
                // title.
                if (new AssetsManager().GetCountWithTheSameEpc(id, epc, multipleAssetTagsSupport) > 0)
                {
                    message = Resources.AssetWithTheSameEpcAlreadyExists;
                    return false;
                }
                if (new LocationsManager().GetCountByEpc(-2, epc) > 0)
                {
                    message = string.Format(Resources.LocationWithTheSameEpcAlreadyExists, Location.EpcTitle());
                    return false;
                }
            }
            
            // Beacon ids are checked only when beacon devices are supported. Otherwise any beacon
            // id is accepted without a duplicate check.
            if (!string.IsNullOrEmpty(beaconID))
            {
                if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
                {
                    if (new AssetsManager().GetCountWithTheSameBeaconID(id, beaconID, multipleAssetTagsSupport) > 0)
                    {
                        message = Resources.AssetWithTheSameBeaconIDAlreadyExists;
                        return false;
                    }
                    if (new LocationsManager().GetCountByVatBeaconID(-2, beaconID) > 0)
                    {
                        message = string.Format(Resources.LocationWithTheSameBeaconIDAlreadyExists, Location.VatBeaconIDTitle());
                        return false;
                    }
                }
            }

            // Empty tags are skipped, so a call with all three tags empty returns true.
            message = null;
            return true;
        }

        /// <summary>
        /// Associates and/or inventories Asset
        /// </summary>
        /// <param name="asset">Asset</param>
        /// <param name="locationId">Location ID</param>
        /// <param name="userId">User ID</param>
        /// <param name="inventoryAsset">Determines, whether to inventory asset</param>
        /// <param name="geoLocation">Geo loaction</param>
        /// <param name="trackChanges">Track changes</param>
        /// <param name="message">Error message</param>
        public void AssociateAndInventoryAsset(DrabeLix.Common.Entities.Assets.Asset asset, int locationId, int userId, bool inventoryAsset, MvxGeoLocation geoLocation, bool trackChanges, out string message)
        {            
            message = null;

            // The same manager instance carries the inventory commit and the tag update, so both
            // use the stored capabilities.
            AssetsManager manager = new AssetsManager(this.capabilities);

            if (inventoryAsset)
            {
                // The previous location is captured before the asset is moved, so that location's
                // unassociated counts can be recalculated afterwards.
                int oldLocationId = asset.LocationID;

                asset.UserID = userId;
                asset.LocationID = locationId;
                asset.InventoryTime = DateTime.UtcNow;

                asset.MarkModification(AssetModificationType.Inventoried);

                // update asset
                manager.UpdateSysColumns(asset);
                manager.UpdateSensorsValue(asset);

                // The inventory is committed before the tag modifications are marked and saved
                // below.
                manager.CommitInventory(userId, true);

                // Recalculation for the old location is needed only when the asset actually moved;
                // the new location is always recalculated at the end.
                if (oldLocationId != locationId)
                {
                    // if current location changed, then calculate values of unassociated assets
                    // for the old location
                    manager.CalculateUnassociatedAssetsForLocation(oldLocationId);
                }

            }

            // Upc and Epc are always flagged as updated, even when only one of them changed; the
            // beacon id is flagged only when beacons are supported.
            asset.MarkModification(AssetModificationType.UpdatedUpc);
            asset.MarkModification(AssetModificationType.UpdatedEpc);
            asset.MarkOperationType(AssetOperationType.QuickAssociation);
            if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
            {
                asset.MarkModification(AssetModificationType.UpdatedBeaconID);
            }

            manager.Update(asset);

            if (inventoryAsset)
            {
                // The geo location is stored only for inventoried assets. A null position is
                // passed through as null.
                manager.UpdateGeoLocation(asset, geoLocation != null ? geoLocation.Point() : null);
            }

            if (trackChanges)
            {
                AssociatedAssetsManager associatedAssetsManager = new AssociatedAssetsManager(capabilities);
                associatedAssetsManager.AddOrUpdate(asset);
            }

            // This runs on every call, with or without inventory, because the new tags change
            // which assets count as unassociated at this location.
            manager.CalculateUnassociatedAssetsForLocation(locationId);
        }

        /// <summary>
        /// Gets asset association
        /// </summary>
        /// <param name="tag">Tag text</param>
        /// <param name="tagType">Type of tag</param>
        /// <param name="message">Error message</param>        
        /// <returns>Association</returns>
        public UpcEpcAssociation GetAssetAssociation(string tag, TagType tagType, int assetId, out string message)
        {
            message = null;
            UpcEpcAssociation association = null;
            // An empty tag returns a null association together with a message naming the tag type;
            // any other tag type than Epc or Upc is named BeaconID.
            if (string.IsNullOrEmpty(tag))
            {
                // Tag is empty
                message = string.Format(Resources.TagIsEmpty, tagType == TagType.Epc ? "Epc" : tagType == TagType.Upc ? "Upc" : "BeaconID");
            }
            else
            {

                UpcEpcAssociationsManager manager = new UpcEpcAssociationsManager();
                // The message stays null here even when no association is found, so callers must
                // check for a null result.
                association = manager.GetByTagType(tagType, tag);
                
            }
            return association;
        }

        #endregion

        #region ILoadAssetsManager methods

        /// <summary>
        /// Initializes list of Location IDs
        /// </summary>
        /// <param name="locationIDs">List of Location IDs</param>
        /// <param name="locationIDsForFind">List of location IDs from physical locations which should be searched</param>
        /// <param name="isInventory">Determines, whether it should be ready for inventory mode</param>
        /// <param name="inventoriedLocationIdsParam">List of IDs of locations which is forcibly inventoried</param>
        protected override void Initialize(List<int> locationIDs, List<int> locationIDsForFind, bool isInventory, List<int> inventoriedLocationIdsParam)
        {
            this.locationIds = locationIDs;
            this.locationIdsForFind = locationIDsForFind;

            // Selection status is cleared for every asset in the table, not only for these
            // locations, so a previous selection never carries over.
            lock (ManagerBase.DbLocker)
            {
                using (ISQLiteConnection connection = this.GetConnection())
                {
                    ISQLiteCommand sqlCommand = connection.CreateCommand(
                        "update Assets set Sys_SelectionStatus = @NotSelected where Sys_SelectionStatus <> @NotSelected",
                        null);

                    sqlCommand.Bind("@NotSelected", AssetSelectionStatus.NotSelected);

                    sqlCommand.ExecuteNonQuery();
                }
            }
            
            // Mark assets of the selected locations as not found
            foreach (string queryString in DrabeLix.Common.Managers.ManagerBase.GetFilterQueryForIntegerField("LocationID", this.locationIds, Constants.NumberOfLocationsInQuery))
            {
                lock (ManagerBase.DbLocker)
                {
                    using (ISQLiteConnection connection = this.GetConnection())
                    {
                        ISQLiteCommand sqlCommand = connection.CreateCommand(
                            "update Assets set Sys_SelectionStatus = @NotFound where " + queryString,
                            null);

                        sqlCommand.Bind("@NotFound", AssetSelectionStatus.NotFound);

                        sqlCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Searches assets by serial number field
        /// </summary>
        /// <param name="offset">Offset from the beginning</param>
        /// <param name="count">Count of records to load</param>
        /// <param name="sortAssetsType">Sort order for the list, pass <c>null</c> if sort order does not matter</param>
        /// <param name="serialNumberField">Serial number field.</param>
        /// <returns>Generic list with assets</returns>
        private List<DrabeLix.Common.Entities.Assets.Asset> GetAssetsBySerialNumber(int offset, int count, SortAssetsType sortAssetsType, DynamicFieldConfiguration serialNumberField)
        {
            List<DrabeLix.Common.Entities.Assets.Asset> result = new List<DrabeLix.Common.Entities.Assets.Asset>();

            // The search locations are used only when a filter is set and the list is not empty;
            // otherwise the selected locations are used.
            foreach (string queryForLocations in DrabeLix.Common.Managers.ManagerBase.GetFilterQueryForIntegerField("LocationID", string.IsNullOrEmpty(filter) || (locationIdsForFind.Count == 0) ? locationIds : locationIdsForFind, Constants.NumberOfLocationsInQuery))
            {
                StringBuilder queryString = new StringBuilder();

                queryString.Append("select * from Assets where ");

                // Add condition for serial number field
                if (serialNumberField.Column == "Upc" && multipleAssetTagsSupport)
                {
                    // With multiple tags, a match in AssetTags also counts. The condition has no
                    // parentheses, so in SQL it reads as Column match OR (tag match AND location
                    // clause).
                    queryString.AppendFormat(" {0}={1} COLLATE NOCASE or ID in (select AssetID from AssetTags where Upc = {1} COLLATE NOCASE) and", serialNumberField.Column, "@filter");
                }
                else
                {
                    queryString.AppendFormat(" {0}={1} COLLATE NOCASE and ", serialNumberField.Column, "@filter");
                }

                // Add condition for location only if Upc is Serial Number field, otherwise it is not possible to associate Locations with the same Upc
                if (serialNumberField.Column == "Upc")
                {
                    queryString.Append(" (" + queryForLocations + ")");
                }
                else
                {
                    queryString.Append(" (1=1)");
                }

                queryString.Append(String.Format(" {0}, ", this.GetSortString(sortAssetsType)));
                queryString.Append(DrabeLix.Common.Configuration.DataAccess.AssetContext.Instance.FirstFieldNameInNameFormat);
                // LIMIT and OFFSET apply to each location batch on its own, so with more than 100
                // locations a page can contain more rows than count.
                queryString.AppendFormat(" LIMIT {0} OFFSET {1}", count, offset);

                lock (ManagerBase.DbLocker)
                {
                    using (ISQLiteConnection connection = this.GetConnection())
                    {
                        ISQLiteCommand sqlCommand = connection.CreateCommand(queryString.ToString(), null);
                                                
                        // The filter is bound as an exact value; COLLATE NOCASE makes the
                        // comparison ignore case.
                        sqlCommand.Bind("@filter", filter);

                        List<Dictionary<string, object>> queryResult = sqlCommand.ExecuteQuery("Assets");

                        foreach (Dictionary<string, object> row in queryResult)
                        {
                            DrabeLix.Common.Entities.Assets.Asset asset = AssetsManager.GetItem(row, false);
                            result.Add(asset);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Searches assets by simple filter in all fields
        /// </summary>
        /// <param name="offset">Offset from the beginning</param>
        /// <param name="count">Count of records to load</param>
        /// <param name="sortAssetsType">Sort order for the list, pass <c>null</c> if sort order does not matter</param>
        /// <returns>Generic list with assets</returns>
        private List<DrabeLix.Common.Entities.Assets.Asset> GetAssetsByFilter(int offset, int count, SortAssetsType sortAssetsType)
        {
            List<DrabeLix.Common.Entities.Assets.Asset> result = new List<DrabeLix.Common.Entities.Assets.Asset>();

            foreach (string queryForLocations in DrabeLix.Common.Managers.ManagerBase.GetFilterQueryForIntegerField("LocationID", string.IsNullOrEmpty(filter) || (locationIdsForFind.Count == 0) ? locationIds : locationIdsForFind, Constants.NumberOfLocationsInQuery))
            {
                StringBuilder queryString = new StringBuilder();

                queryString.Append("select * from Assets where ");

                StringBuilder filterQuery = new StringBuilder();
                string searchParameter = null;
                if (!string.IsNullOrEmpty(filter))
                {
                    searchParameter = AssetsLoadHelper.GetFilterQuery();
                    if (!string.IsNullOrEmpty(searchParameter))
                    {
                        searchParameter = string.Format(" {0} and ", searchParameter);
                    }
                    filterQuery.Append(searchParameter);
                }
                else
                {
                    // Without a filter, only assets with selection status 2 are listed.
                    queryString.Append(" Sys_SelectionStatus = 2 and ");
                }
                queryString.Append(filterQuery);

                queryString.Append(" (" + queryForLocations + " )");

                queryString.Append(" " + this.GetSortString(sortAssetsType) + ", ");
                queryString.Append(DrabeLix.Common.Configuration.DataAccess.AssetContext.Instance.FirstFieldNameInNameFormat);
                queryString.AppendFormat(" LIMIT {0} OFFSET {1}", count, offset);

                lock (ManagerBase.DbLocker)
                {
                    using (ISQLiteConnection connection = this.GetConnection())
                    {
                        ISQLiteCommand sqlCommand = connection.CreateCommand(queryString.ToString(), null);

                        if (!string.IsNullOrEmpty(searchParameter))
                        {
                            // The filter is bound only when the helper produced a condition, and
                            // it is wrapped in % so it matches anywhere in the text.
                            sqlCommand.Bind("@filter", "%" + filter + "%");
                        }
                        List<Dictionary<string, object>> queryResult = sqlCommand.ExecuteQuery("Assets");

                        foreach (Dictionary<string, object> row in queryResult)
                        {
                            DrabeLix.Common.Entities.Assets.Asset asset = AssetsManager.GetItem(row, false);
                            result.Add(asset);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets count of all assets where serial number filter is passed
        /// </summary>
        /// <param name="serialNumberField">Serial number field.</param>
        /// <returns>Count of all assets</returns>
        private int GetCountBySerialNumber(DynamicFieldConfiguration serialNumberField)
        {
            int count = 0;

            foreach (string queryForLocations in DrabeLix.Common.Managers.ManagerBase.GetFilterQueryForIntegerField("LocationID", string.IsNullOrEmpty(filter) || (locationIdsForFind.Count == 0) ? locationIds : locationIdsForFind, Constants.NumberOfLocationsInQuery))
            {
                // The count has no AssetTags branch, so with multiple asset tags it can be lower
                // than the number of rows GetAssetsBySerialNumber returns.
                StringBuilder queryString = new StringBuilder("select count(*) from Assets where (" + serialNumberField.Column + "=@filter COLLATE NOCASE) and");
                                
                // Add condition for location only if Upc is Serial Number field, otherwise it is not possible to associate Locations with the same Upc
                if (serialNumberField.Column == "Upc")
                {
                    queryString.Append(" (" + queryForLocations + ")");
                }
                else
                {
                    queryString.Append(" (1=1)");
                }
                
                lock (ManagerBase.DbLocker)
                {
                    using (ISQLiteConnection connection = this.GetConnection())
                    {
                        ISQLiteCommand sqlCommand = connection.CreateCommand(queryString.ToString(), null);

                        sqlCommand.Bind("@filter", filter);

                        // Counts are added up across location batches, so the result covers all
                        // the ids.
                        count += DrabeLix.Common.Managers.ManagerBase.DBValueToInt(sqlCommand.ExecuteScalar<int>());
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Gets count of all assets with filter
        /// </summary>
        /// <returns>Count of all assets</returns>
        private int GetCountByFilter()
        {
            int count = 0;

            foreach (string queryForLocations in DrabeLix.Common.Managers.ManagerBase.GetFilterQueryForIntegerField("LocationID", string.IsNullOrEmpty(filter) || (locationIdsForFind.Count == 0) ? locationIds : locationIdsForFind, Constants.NumberOfLocationsInQuery))
            {
                StringBuilder filterQuery = new StringBuilder();

                string queryString = "select count(*) from Assets where";

                string searchParameter = null;
                if (!string.IsNullOrEmpty(filter))
                {
                    searchParameter = AssetsLoadHelper.GetFilterQuery();
                    if (!string.IsNullOrEmpty(searchParameter))
                    {
                        searchParameter = " " + searchParameter + " and";
                    }

                    filterQuery.Append(searchParameter);
                }
                else
                {
                    // Mirrors GetAssetsByFilter, so the total matches the unfiltered list.
                    queryString = queryString + " Sys_SelectionStatus = 2 and";
                }
                
                queryString = queryString + filterQuery;
                queryString = queryString + " (" + queryForLocations + ")";

                lock (ManagerBase.DbLocker)
                {
                    using (ISQLiteConnection connection = this.GetConnection())
                    {
                        ISQLiteCommand sqlCommand = connection.CreateCommand(queryString, null);

                        if (!string.IsNullOrEmpty(searchParameter))
                        {
                            sqlCommand.Bind("@filter", "%" + filter + "%");
                        }

                        count += DrabeLix.Common.Managers.ManagerBase.DBValueToInt(sqlCommand.ExecuteScalar<int>());
                    }
                }
            }

            return count;
        }

        #endregion
    }
}
