/*
 * Selects and pages assets for inventory screens by tagging each row of Assets with a
 * Sys_SelectionStatus and then filtering on that column. Initialize runs first: it clears every
 * status, marks assets in the given locations as NotFound and, for an inventory, promotes those
 * inventoried since the start date to FoundInRightPlace or FoundInWrongPlace. Prepare stores the
 * text filter, display criteria and mode that GetAssets and GetCount read, and both build the same
 * WHERE clause so a page and its total agree. GetAssetsCount summarizes the tagged rows by status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.Managers
{
    public class NormalLoadAssetsManager : ManagerBase
    {
        /// <summary>
        /// Passed to AssetsManager.GetItem for every loaded row.
        /// </summary>
        private readonly bool isInventory;
        private List<int> inventoriedLocationIds;
        private readonly AssetTagsManager assetTagsManager = new AssetTagsManager();
        /// <summary>
        /// Read once when the manager is constructed; SetInventoryStartDate replaces it, and
        /// Initialize uses whichever value is current when it runs.
        /// </summary>
        private DateTime inventoryStartDate = (new InventoryTimeManager()).GetStartDate();

        /// <summary>
        /// Locations whose assets Initialize marks as NotFound.
        /// </summary>
        protected List<int> locationIds = new List<int>();
        /// <summary>
        /// Used only by the default criteria when a text filter is set, to limit matches to these
        /// locations.
        /// </summary>
        protected List<int> locationIdsForFind = new List<int>();
        /// <summary>
        /// Empty means no text search; Prepare sets this and the next two fields.
        /// </summary>
        protected string filter = string.Empty;
        protected InventoryPaginationInfo.Criteria criteria = InventoryPaginationInfo.Criteria.All;
        protected InventoryPaginationInfo.InventoryMode inventoryMode = InventoryPaginationInfo.InventoryMode.InventoryAllAssets;

        public NormalLoadAssetsManager(bool isInventory)
        {
            this.isInventory = isInventory;
        }

        protected DateTime InventoryStartDate { get { return inventoryStartDate; } }

        public virtual List<Asset> GetAssets(int offset, int count, SortAssetsType sortAssetsType, bool loadAssetTags)
        {
            // Starts with "and " so whatever follows joins onto the base WHERE condition.
            var sb = new StringBuilder("and ");
            string query = null;
            if (!string.IsNullOrEmpty(filter))
            {
                query = AssetsLoadHelper.GetFilterQuery();
                if (!string.IsNullOrEmpty(query))
                {
                    // Wrapped so the fragment ends in AND and the criteria clause can follow it
                    // directly.
                    query = string.Format(" {0} AND ", query);
                }
                sb.Append(query);
            }
            var result = new List<Asset>();
            var cmd = new StringBuilder();
            // With a filter fragment the base condition is ID is not null, which does not restrict
            // by status, so a search reaches unselected assets too; otherwise only assets with a
            // nonzero status are listed.
            cmd.Append(string.IsNullOrEmpty(query) ? "select * from Assets where Sys_SelectionStatus <> 0 " : "select * from Assets where ID is not null ");
            cmd.Append(sb);
            cmd.Append(GetDisplayCriteriaString(criteria, inventoriedLocationIds, locationIdsForFind, filter));
            cmd.Append(string.Format(" {0}, ", GetSortString(sortAssetsType)));
            // The first name field follows the chosen order as a secondary sort key, ordering rows
            // that tie on it.
            cmd.Append(DrabeLix.Common.Configuration.DataAccess.AssetContext.Instance.FirstFieldNameInNameFormat);
            cmd.AppendFormat(" LIMIT {0} OFFSET {1}", count, offset);
            var manager = new UpcEpcAssociationsManager();
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var query1 = connection.CreateCommand(cmd.ToString());
                    // Binds exactly the placeholders GetDisplayCriteriaString emits for each
                    // criteria; UnReadInCurrentInventoryCycle and the default use literals and
                    // need none. A new placeholder there needs its Bind here and in GetCount.
                    switch (criteria)
                    {
                        case InventoryPaginationInfo.Criteria.Read:
                            query1.Bind("@FoundInRightPlace", AssetSelectionStatus.FoundInRightPlace);
                            break;
                        case InventoryPaginationInfo.Criteria.UnRead:
                            query1.Bind("@NotFound", AssetSelectionStatus.NotFound);
                            break;
                        case InventoryPaginationInfo.Criteria.Expected:
                            query1.Bind("@NotFound", AssetSelectionStatus.NotFound);
                            query1.Bind("@FoundInRightPlace", AssetSelectionStatus.FoundInRightPlace);
                            break;
                        case InventoryPaginationInfo.Criteria.UnExpected:
                            query1.Bind("@FoundInWrongPlace", AssetSelectionStatus.FoundInWrongPlace);
                            break;
                    }
                    if (!string.IsNullOrEmpty(query))
                    {
                        // Wraps the text in % wildcards for a substring pattern; it is bound only
                        // when the fragment exists.
                        query1.Bind("@filter", "%" + filter + "%");
                    }
                    foreach (Dictionary<string, object> dictionary in query1.ExecuteQuery("Assets"))
                    {
                        var asset = AssetsManager.GetItem(dictionary, isInventory);
                        // Tag and beacon association lookups reuse the open connection, so they
                        // run inside the same lock while rows are read.
                        if (loadAssetTags)
                        {
                            asset.AssetTags = assetTagsManager.GetItemsByAssetId(connection, asset.ID, asset.GuidID);
                        }
                        if (!string.IsNullOrWhiteSpace(asset.BeaconID))
                        {
                            asset.TagAssociation = manager.GetByBeaconID(connection, asset.BeaconID);
                        }
                        result.Add(asset);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors GetAssets' WHERE clause and bindings without sorting or paging, so it returns
        /// the total that GetAssets pages through.
        /// </summary>
        public virtual int GetCount()
        {
            var sb = new StringBuilder("and ");
            string query = null;
            if (!string.IsNullOrEmpty(filter))
            {
                query = AssetsLoadHelper.GetFilterQuery();
                if (!string.IsNullOrEmpty(query))
                {
                    query = string.Format(" {0} AND ", query);
                }
                sb.Append(query);
            }
            sb.AppendFormat(" {0}", GetDisplayCriteriaString(criteria, inventoriedLocationIds, locationIdsForFind, filter));
            var cmd = (string.IsNullOrEmpty(query) ? "select count(*) from Assets where Sys_SelectionStatus <> 0 " : "select count(*) from Assets where ID is not null ") + sb;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var query1 = connection.CreateCommand(cmd);
                    switch (criteria)
                    {
                        case InventoryPaginationInfo.Criteria.Read:
                            query1.Bind("@FoundInRightPlace", AssetSelectionStatus.FoundInRightPlace);
                            break;
                        case InventoryPaginationInfo.Criteria.UnRead:
                            query1.Bind("@NotFound", AssetSelectionStatus.NotFound);
                            break;
                        case InventoryPaginationInfo.Criteria.Expected:
                            query1.Bind("@NotFound", AssetSelectionStatus.NotFound);
                            query1.Bind("@FoundInRightPlace", AssetSelectionStatus.FoundInRightPlace);
                            break;
                        case InventoryPaginationInfo.Criteria.UnExpected:
                            query1.Bind("@FoundInWrongPlace", AssetSelectionStatus.FoundInWrongPlace);
                            break;
                    }
                    if (!string.IsNullOrEmpty(query))
                    {
                        query1.Bind("@filter", "%" + filter + "%");
                    }
                    return DBValueToInt(query1.ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// Only stores the settings; nothing is queried until GetAssets or GetCount runs.
        /// </summary>
        public void Prepare(string filter, InventoryPaginationInfo.Criteria criteria, InventoryPaginationInfo.InventoryMode inventoryMode)
        {
            this.filter = filter;
            this.criteria = criteria;
            this.inventoryMode = inventoryMode;
        }

        protected void SetInventoryStartDate(DateTime startDate) { inventoryStartDate = startDate; }

        /// <summary>
        /// Rewrites Sys_SelectionStatus across the whole Assets table in four ordered passes, each
        /// under its own lock, so other managers' work can run between them. The isInventory
        /// parameter, not the field, decides whether the last two passes run.
        /// </summary>
        protected virtual void Initialize(List<int> locationIDs, List<int> locationIDsForFind, bool isInventory, List<int> inventoriedLocationIdsParam)
        {
            inventoriedLocationIds = inventoriedLocationIdsParam;
            locationIds = locationIDs;
            locationIdsForFind = locationIDsForFind;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Pass one resets every asset to NotSelected, so statuses from an earlier run
                    // do not carry into this one.
                    var query = connection.CreateCommand("update Assets set Sys_SelectionStatus = @NotSelected where Sys_SelectionStatus <> @NotSelected");
                    query.Bind("@NotSelected", AssetSelectionStatus.NotSelected);
                    query.ExecuteNonQuery();
                }
            }
            // Pass two marks assets in the requested locations as NotFound,
            // Constants.NumberOfLocationsInQuery IDs per statement; an empty list leaves every
            // asset NotSelected.
            foreach (var locationFilter in GetFilterQueryForIntegerField("LocationID", locationIds, Constants.NumberOfLocationsInQuery))
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var query = connection.CreateCommand("update Assets set Sys_SelectionStatus = @NotFound where " + locationFilter);
                        query.Bind("@NotFound", AssetSelectionStatus.NotFound);
                        query.ExecuteNonQuery();
                    }
                }
            }
            if (!isInventory) return;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Pass three: a NotFound asset inventoried after the start date is in the
                    // right place when its location equals its previous one, or when it is
                    // unassigned (-1) and was previously at the root (0).
                    var query = connection.CreateCommand("update Assets set Sys_SelectionStatus = @FoundInRightPlace where Sys_SelectionStatus = @NotFound and InventoryTime > @InventoryStartTime and ((LocationID = PrevLocationID) or (LocationID = @UnAssignedID and PrevLocationID = @RootID))");
                    query.Bind("@FoundInRightPlace", AssetSelectionStatus.FoundInRightPlace);
                    query.Bind("@NotFound", AssetSelectionStatus.NotFound);
                    query.Bind("@InventoryStartTime", InventoryStartDate);
                    query.Bind("@UnAssignedID", -1);
                    query.Bind("@RootID", 0);
                    query.ExecuteNonQuery();
                }
            }
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Pass four must follow pass three: it turns every asset still NotFound but
                    // inventoried after the start date into FoundInWrongPlace, which would
                    // otherwise also catch the right-place ones.
                    var query = connection.CreateCommand("update Assets set Sys_SelectionStatus = @FoundInWrongPlace where Sys_SelectionStatus = @NotFound and InventoryTime > @InventoryStartTime");
                    query.Bind("@FoundInWrongPlace", AssetSelectionStatus.FoundInWrongPlace);
                    query.Bind("@NotFound", AssetSelectionStatus.NotFound);
                    query.Bind("@InventoryStartTime", InventoryStartDate);
                    query.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Counts assets per nonzero status and folds them into three totals, treating absent
        /// statuses as zero. For example 5 NotFound, 3 FoundInRightPlace and 2 FoundInWrongPlace
        /// give Read 3, Expected 8 and Unexpected 2.
        /// </summary>
        protected AssetsCount GetAssetsCount()
        {
            var assetsCountByStatus = new Dictionary<AssetSelectionStatus, int>();
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var query = connection.CreateCommand("select Sys_SelectionStatus, count(ID) as cnt from Assets where Sys_SelectionStatus <> 0 group by Sys_SelectionStatus");
                    var result = query.ExecuteQuery("Assets");
                    foreach (Dictionary<string, object> row in result)
                    {
                        var key = Convert.ToInt32(row["Sys_SelectionStatus"]);
                        // A direct unboxing cast, so the count must arrive as a boxed int.
                        var val = (int)row["cnt"];
                        assetsCountByStatus.Add((AssetSelectionStatus)key, val);
                    }
                }
            }
            return new AssetsCount
            {
                Read = GetValue(assetsCountByStatus, AssetSelectionStatus.FoundInRightPlace),
                Expected = GetValue(assetsCountByStatus, AssetSelectionStatus.NotFound) + GetValue(assetsCountByStatus, AssetSelectionStatus.FoundInRightPlace),
                Unexpected = GetValue(assetsCountByStatus, AssetSelectionStatus.FoundInWrongPlace) + GetValue(assetsCountByStatus, AssetSelectionStatus.AssignedToExternalPlacement) + GetValue(assetsCountByStatus, AssetSelectionStatus.MovedFromDifferentHigherLevelLocation)
            };
        }

        /// <summary>
        /// Unread assets in the expected-assets mode are ordered by Sys_InventoryTime ascending
        /// whatever type is asked for; otherwise InventoryStatus and InventoryDate pick their
        /// columns and any other type sorts by ID.
        /// </summary>
        protected string GetSortString(SortAssetsType type)
        {
            if (inventoryMode == InventoryPaginationInfo.InventoryMode.InventoryExpectedAssets &&
                criteria == InventoryPaginationInfo.Criteria.UnRead)
            {
                return " order by Sys_InventoryTime";
            }
            return type == SortAssetsType.InventoryStatus
                       ? "order by Sys_SelectionStatus"
                       : type == SortAssetsType.InventoryDate ? "order by Sys_InventoryTime DESC" : "order by ID ASC";
        }

        private static int GetValue(IDictionary<AssetSelectionStatus, int> assetsCountByStatus, AssetSelectionStatus key)
        {
            return !assetsCountByStatus.ContainsKey(key) ? 0 : assetsCountByStatus[key];
        }


        /// <summary>
        /// Returns the status clause placed after the base condition; its placeholders must match
        /// the bindings in GetAssets and GetCount.
        /// </summary>
        private static string GetDisplayCriteriaString(InventoryPaginationInfo.Criteria criteria, IList<int> locationIDs, IList<int> locationIDsForFind, string filter)
        {
            string whereConditionBlock;
            switch (criteria)
            {
                case InventoryPaginationInfo.Criteria.Read:
                    whereConditionBlock = " (Sys_SelectionStatus = @FoundInRightPlace) ";
                    break;
                case InventoryPaginationInfo.Criteria.UnRead:
                    whereConditionBlock = " (Sys_SelectionStatus = @NotFound) ";
                    break;
                case InventoryPaginationInfo.Criteria.Expected:
                    whereConditionBlock = " (Sys_SelectionStatus = @NotFound or Sys_SelectionStatus = @FoundInRightPlace) ";
                    break;
                case InventoryPaginationInfo.Criteria.UnExpected:
                    // Takes every status whose numeric value is at or above FoundInWrongPlace.
                    whereConditionBlock = " (Sys_SelectionStatus >= @FoundInWrongPlace) ";
                    break;
                case InventoryPaginationInfo.Criteria.UnReadInCurrentInventoryCycle:
                    var maintenanceModificationTypeCriteria = string.Empty;
                    if (locationIDs != null && locationIDs.Count > 0)
                    {
                        // A blockSize of int.MinValue stops the inner loop at once, so First()
                        // gets a fragment holding only the first location ID.
                        maintenanceModificationTypeCriteria = string.Format(" AND {0} ", GetFilterQueryForIntegerField("LocationID", locationIDs, int.MinValue).First());
                    }
                    // Uses literal values, so this case needs no parameter bindings.
                    whereConditionBlock = string.Format(" ( LocationID=PrevLocationID AND Sys_ModificationType=0 {0})", maintenanceModificationTypeCriteria);
                    break;
                default:
                    // Without a filter this repeats the nonzero-status condition; with one,
                    // results are confined to locationIdsForFind.
                    whereConditionBlock = string.IsNullOrEmpty(filter) ? " (Sys_SelectionStatus <> 0) " : " LocationID in (" + string.Join(",", locationIDsForFind) + ")";
                    break;
            }
            return whereConditionBlock;
        }
    }
}
