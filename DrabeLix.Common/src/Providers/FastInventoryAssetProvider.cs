/*
 * Builds and maintains the asset list and counts for an inventory session. Initialize sets the
 * location scopes and the inventoried locations, then loads chunks and returns expected, read and
 * unexpected tallies; Prepare changes the filter, criteria and mode and reloads. During scanning,
 * GetDbConnection provides the connection that GetAssetByTag, UpdateAssetStatus and
 * UpdateSensorsValue take. UpdateAssetStatus keeps the in-memory chunks in step with each scanned
 * asset and flags the list dirty. Loading reads pending Sys_ values when an asset has unsaved
 * modifications, includes assets flagged as inventoried wherever they are, computes each chunk's
 * status, keeps those matching the criteria and removes duplicate IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Providers
{
    /// <summary>
    /// Fast asset provider implementation.
    /// </summary>
    public class FastInventoryAssetProvider : FastLoadAssetsManager, IInventoryAssetProvider
    {
        /// <summary>
        /// All is not named in DoesMatchCriteria, so it falls to the default branch and keeps every
        /// status.
        /// </summary>
        private InventoryPaginationInfo.Criteria criteria = InventoryPaginationInfo.Criteria.All;
        /// <summary>
        /// Read only to decide whether the query is ordered by inventory time.
        /// </summary>
        private InventoryPaginationInfo.InventoryMode inventoryMode;
        private readonly bool multipleAssetTagsSupport;
        private List<string> capabilities;
        /// <summary>
        /// Used only to narrow the UnReadInCurrentInventoryCycle condition to these locations.
        /// </summary>
        private List<int> inventoriedLocationIds;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FastInventoryAssetProvider"/> class.
        /// </summary>
        /// <param name="multipleAssetTagsSupport">selects if multiple asset tags support is enabled or disabled</param>
        public FastInventoryAssetProvider(bool multipleAssetTagsSupport)
            : base(true)
        {
            this.multipleAssetTagsSupport = multipleAssetTagsSupport;
        }

        /// <summary>
        /// Initializes the fast asset provider.
        /// </summary>
        /// <param name="locationIDs">The location IDs.</param>
        /// <param name="locationsForFind">Child locations and current location</param>
        /// <param name="capabilities">User's associated capabilities</param>
        /// <param name="inventoriedLocationIdsParam">Inventoried location ids.</param>
        /// <param name="assetCount">out Asset count.</param>
        public void Initialize(List<int> locationIDs, List<int> locationsForFind, List<string> capabilities, List<int> inventoriedLocationIdsParam, out AssetsCount assetCount)
        {
            locationIds = locationIDs;
            locationIDsForFind = locationsForFind;
            assetChunks.Clear();
            inventoriedLocationIds = inventoriedLocationIdsParam;
            // Counts are tallied only on this initial load; Prepare passes false and ignores the
            // returned, empty count.
            assetCount = this.LoadAssetChunks(true);
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Updates inventory start date.
        /// </summary>
        /// <param name="inventoryStartDate">The inventory Start Date.</param>
        public void UpdateInventoryStartDate(DateTime inventoryStartDate)
        {
            // The start date decides which inventory times count as read in the current cycle,
            // both in statuses and in the Read tally.
            SetInventoryStartDate(inventoryStartDate);
        }

        /// <summary>
        /// Prepares the specified filter, criteria.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="criteriaParam">The criteria param</param>
        public void Prepare(string filter, InventoryPaginationInfo.Criteria criteriaParam, InventoryPaginationInfo.InventoryMode inventoryMode)
        {
            this.filterText = filter;
            this.criteria = criteriaParam;
            this.inventoryMode = inventoryMode;
            this.LoadAssetChunks(false);
        }

        /// <summary>
        /// Gets the <see cref="Asset"/> by barcode.
        /// </summary>
        /// <param name="connection">Database connection object</param>
        /// <param name="tag">The IVAT Tag.</param>
        /// <param name="tagType">Type of the tag.</param>
        /// <returns>Asset object</returns>
        public Asset GetAssetByTag(ISQLiteConnection connection, string tag, TagType tagType)
        {
            var assetsManager = new AssetsManager(this.capabilities);

            // Uses the caller's connection, so several lookups can share one connection.
            return assetsManager.GetByTag(connection, tagType, tag, this.multipleAssetTagsSupport);
        }
      
        /// <summary>
        /// Gets the db connection.
        /// </summary>
        /// <returns>Db connection object</returns>
        public ISQLiteConnection GetDbConnection()
        {
            return GetConnection();
        }

        /// <summary>
        /// Updates the asset status.
        /// </summary>
        /// <param name="connection">Database connection object</param>
        /// <param name="asset">The asset.</param>
        /// <param name="locationsCache">Location cache object</param>
        public void UpdateAssetStatus(ISQLiteConnection connection, Asset asset, LocationsCache locationsCache)
        {
            // The status is derived from the asset's current and previous location and its
            // inventory time, compared with the scoped locations and the cycle start date.
            var assetSelectionStatus = AssetStatusHelper.GetAssetStatus(asset.LocationID, asset.PrevLocationID, asset.InventoryTime, this.locationIds, base.InventoryStartDate, locationsCache);
            var temp = this.assetChunks.FirstOrDefault(item => item.ID == asset.ID);
            if (temp != null)
            {
                // An existing chunk is updated in place without re-checking the criteria or the
                // filter.
                temp.Status = assetSelectionStatus;
                temp.InventoDateTime = asset.InventoryTime;
                temp.InventoryType = asset.VatInventoryType;
                base.IsAssetChunksListDirty = true;
            }
            else
            {
                var isMatch = this.DoesMatchCriteria(assetSelectionStatus);
                if (isMatch)
                {
                    // A new chunk is added only if it matches both the criteria and the filter; an
                    // empty filter matches every asset.
                    if (string.IsNullOrEmpty(this.filterText) || asset.IsMatchFilter(filterText))
                    {
                        this.assetChunks.Add(new AssetChunk(asset.ID, assetSelectionStatus, asset.InventoryTime, asset.VatInventoryType));
                        base.IsAssetChunksListDirty = true;
                    }
                }
            }

            // The system columns are written whether or not the chunk list changed.
            new AssetsManager(this.capabilities).UpdateSysColumns(connection, asset);
        }

        /// <summary>
        /// Updates Sensors' Value.
        /// </summary>
        /// <param name="connection">Database connection object</param>
        /// <param name="asset">Asset.</param>
        public void UpdateSensorsValue(ISQLiteConnection connection, Asset asset)
        {
            new AssetsManager(this.capabilities).UpdateSensorsValue(connection, asset);
        }

        /// <summary>
        /// Deletes the specified asset chunk.
        /// </summary>
        /// <param name="id">Asset's id.</param>
        public void Remove(int id)
        {
            var temp = this.assetChunks.FirstOrDefault(item => item.ID == id);
            // Removing an ID that is not loaded does nothing, and removal does not set the dirty
            // flag.
            if (temp != null)
            {
                this.assetChunks.Remove(temp);            
            }
        }

        /// <summary>
        /// Determines whether does match criteria and filter.
        /// </summary>
        /// <param name="assetStatus">The asset selection status.</param>
        /// <param name="asset">The asset</param>
        /// <returns>True if match, otherwise false</returns>
        public bool DoesMatchCriteriaAndFilter(AssetStatus assetStatus, Asset asset)
        {
            // Uses the helper's check on AssetStatus, not the private DoesMatchCriteria that works
            // on selection status.
            return AssetStatusHelper.DoesMatchCriteria(assetStatus, this.criteria) && asset.IsMatchFilter(this.filterText);
        }
     
        private AssetsCount LoadAssetChunks(bool isInitialize)
        {
           this.assetChunks.Clear();
           var assetChunksDictionary = new Dictionary<int, AssetChunk>(); 
           var assetCount = new AssetsCount();

           // Unlike the association provider, there is no fallback when the list of locations to
           // search is empty.
           var locations = string.IsNullOrEmpty(this.filterText) ? this.locationIds : this.locationIDsForFind;
            var temp = ManagerBase.GetFilterQueryForIntegerField("LocationID", locations, Constants.NumberOfLocationsInQuery);

            foreach (var locationsQueryPart in temp)
            {
                // When Sys_ModificationType is 0 the committed LocationID and InventoryTime are
                // read. Otherwise the pending Sys_ values are read, so unsaved scans are
                // reflected.
                System.Text.StringBuilder query = new System.Text.StringBuilder("select ID, case when Sys_ModificationType = 0 then LocationID else Sys_LocationID end as LocationID, PrevLocationID, case when Sys_ModificationType = 0 then InventoryTime else Sys_InventoryTime end as InventoryTime, VatInventoryType from Assets Where ");

                string filter = null;
                if (!string.IsNullOrEmpty(this.filterText))
                {
                    filter = AssetsLoadHelper.GetFilterQuery();
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter = string.Format(" {0} AND ", filter);
                    }

                    query.Append(filter);
                }
                    
                query.Append(" (");
                query.Append(locationsQueryPart);
                // The bitwise test keeps only the Inventoried bits, so an asset whose flags
                // combine Inventoried with other modifications still matches, whatever its
                // location.
                query.Append(" or (Sys_ModificationType & @SysModificationType)= @SysModificationType");
                query.Append(" )");

                // Appended after the closing parenthesis. The string is empty for every criteria
                // except UnReadInCurrentInventoryCycle.
                query.Append(GetUnReadAssetInCurrentInventoryCycleDisplayCriteriaString(this.criteria, this.inventoriedLocationIds));
                if (inventoryMode == InventoryPaginationInfo.InventoryMode.InventoryExpectedAssets && criteria == InventoryPaginationInfo.Criteria.UnRead)
                {
                    query.Append(" order by Sys_InventoryTime");
                }

                lock (ManagerBase.DbLocker)
                {
                    using (var connection = this.GetConnection())
                    {
                        ISQLiteCommand cmd = connection.CreateCommand(query.ToString());
                        cmd.Bind("@SysModificationType", AssetModificationType.Inventoried);
                        if (!string.IsNullOrEmpty(filter))
                        {
                            cmd.Bind("@filter", "%" + this.filterText + "%");
                        }

                        // Sized to the five selected columns; each row's values are copied into
                        // locals before the next row is read.
                        object[] result = new object[5];
                        IEnumerable<object[]> deferredResult = (IEnumerable<object[]>)cmd.ExecuteDeferredQueryWithReusableResultCollection("Assets", result);

                        foreach (object[] item in deferredResult)
                        {
                            var id = (int)item[0];
                            var locationId = ManagerBase.DBValueToInt(item[1]);
                            var prevLocationId = ManagerBase.DBValueToInt(item[2]);
                            var val = item[3];
                            var val2 = item[4];

                            DateTime inventoryTime;
                            if (val == null)
                            {
                                // A null inventory time becomes the minimum date, so it compares
                                // as earlier than any cycle start.
                                inventoryTime = Constants.DateTimeMinValue;
                            }
                            else
                            {
                                inventoryTime = (DateTime)val;
                            }

                            // A null inventory type becomes 0.
                            var inventoryType = val2 == null ? 0 : (InventoryType)ManagerBase.DBValueToInt(val2);
                            // The chunk works out its own status from these values; that status is
                            // what the criteria test below checks.
                            var chunk = new AssetChunk(id, locationId, prevLocationId, inventoryTime, this.locationIds, base.InventoryStartDate);
                            chunk.InventoryType = inventoryType;

                            bool isMached = this.DoesMatchCriteria(chunk.Status);

                            if (isMached)
                            {
                                // Because of the inventoried-flag clause, the same asset can come
                                // back from several location fragments. The dictionary keeps the
                                // last row and counts each ID only once.
                                bool isNewChunk = !assetChunksDictionary.ContainsKey(id);
                                assetChunksDictionary[id] = chunk;
                                if (isInitialize && isNewChunk)
                                {
                                    this.UpdateAssetsCount(assetCount, locationId, prevLocationId, inventoryTime);
                                }
                            }
                        }
                    }
                }
            }
            
            // Matching chunks replace the list, sorted with the same comparer used elsewhere.
            assetChunks.AddRange(assetChunksDictionary.Values.ToArray());
            assetChunks.Sort(AssetChunk.CompareAssetChunks);
            return assetCount;
        }

        /// <summary>
        /// Gets the unread asset in current inventory cycle display criteria string.
        /// </summary>
        /// <param name="criteria">The Criteria.</param>
        /// <param name="locationIDs">The location ids</param>
        /// <returns>query string</returns>
        private static string GetUnReadAssetInCurrentInventoryCycleDisplayCriteriaString(InventoryPaginationInfo.Criteria criteria, IList<int> locationIDs)
        {
            string criteriaCondition = string.Empty;
            if (criteria == InventoryPaginationInfo.Criteria.UnReadInCurrentInventoryCycle)
            {
                string locationsString = string.Empty;
                if (locationIDs != null && locationIDs.Count > 0)
                {
                    // Only the first fragment returned is used, and it covers the inventoried
                    // locations.
                    locationsString = string.Format(" AND {0} ", ManagerBase.GetFilterQueryForIntegerField("LocationID", locationIDs, int.MinValue).First());
                }

                // Keeps only assets that are still at their previous location and have no pending
                // modification.
                criteriaCondition = string.Format(" AND ( LocationID=PrevLocationID AND Sys_ModificationType=0 {0})", locationsString);
            }

            return criteriaCondition;
        }

        /// <summary>
        /// Updates assets count.
        /// </summary>
        /// <param name="assetsCount">Count info.</param>
        /// <param name="locationId">Location id.</param>
        /// <param name="prevLocationId">Prev location id.</param>
        /// <param name="inventoryTime">Inventory time.</param>
        private void UpdateAssetsCount(AssetsCount assetsCount, int locationId, int prevLocationId, DateTime inventoryTime)
        {
            // Example with locationIds {5}: location 5 with previous 0 or 5 counts as Expected,
            // and also as Read if the inventory time is on or after the start date. Location 5
            // with previous 7, or location 9, counts as Unexpected.
            if (this.locationIds.Contains(locationId))
            {
                if (locationId == prevLocationId || prevLocationId == 0)
                {
                    assetsCount.Expected++;

                    if (inventoryTime >= this.InventoryStartDate)
                    {
                        assetsCount.Read++;
                    }
                }
                else
                {
                    assetsCount.Unexpected++;
                }
            }
            else
            {
                assetsCount.Unexpected++;
            }
        }

        private bool DoesMatchCriteria(AssetSelectionStatus assetSelectionStatus)
        {
            switch (this.criteria)
            {
                // Read keeps only assets found in the right place, while UnRead keeps only those
                // not yet found.
                case InventoryPaginationInfo.Criteria.Read:
                    return assetSelectionStatus == AssetSelectionStatus.FoundInRightPlace;
                case InventoryPaginationInfo.Criteria.UnRead:
                    return assetSelectionStatus == AssetSelectionStatus.NotFound;
                case InventoryPaginationInfo.Criteria.Expected:
                    return assetSelectionStatus == AssetSelectionStatus.FoundInRightPlace ||
                           assetSelectionStatus == AssetSelectionStatus.NotFound;
                case InventoryPaginationInfo.Criteria.UnExpected:
                    // This relies on the unexpected statuses being ordered at or after
                    // FoundInWrongPlace in the enum.
                    return assetSelectionStatus >= AssetSelectionStatus.FoundInWrongPlace;
                // All and UnReadInCurrentInventoryCycle keep every status here; the latter is
                // narrowed in SQL instead.
                default:
                    return true;
            }
        }
    }
}
