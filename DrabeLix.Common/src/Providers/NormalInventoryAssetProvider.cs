using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Utils;
using DrabeLix.Common.Managers;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Providers
{
    /// <summary>
    /// Normal implementation of inventory asset provider
    /// </summary>
    public class NormalInventoryAssetProvider : NormalLoadAssetsManager, IInventoryAssetProvider
    {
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
        public NormalInventoryAssetProvider(bool multipleAssetTagsSupport)
            : base(true)
        {
            // Passing true to the base constructor is the only difference from the association
            // provider's base setup.
            this.multipleAssetTagsSupport = multipleAssetTagsSupport;
        }

        #region IInventoryAssetProvider interface implementation

        /// <summary>
        /// Initializes provider
        /// </summary>
        /// <param name="locationIDs">Location IDs</param>
        /// <param name="locationsForFind">List of location IDs from physical locations which should be searched</param>
        /// <param name="capabilities">List of project capabilities (data, camera etc.)</param>
        /// <param name="inventoriedLocationIdsParam">List of IDs of locations which is forcibly inventoried</param>
        /// <param name="assetCount">Class with assets counters</param>
        public void Initialize(List<int> locationIDs, List<int> locationsForFind, List<string> capabilities, List<int> inventoriedLocationIdsParam, out AssetsCount assetCount)
        {
            // Initialization comes first, so the counts below reflect the statuses it has just
            // set.
            Initialize(locationIDs, locationsForFind, true, inventoriedLocationIdsParam);

            assetCount = GetAssetsCount();

            // Capabilities are stored after counting, so later tag lookups and sensor updates use
            // them.
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Updates inventory start date
        /// </summary>
        /// <param name="inventoryStartDate">Inventory start date</param>
        public void UpdateInventoryStartDate(DateTime inventoryStartDate)
        {
            SetInventoryStartDate(inventoryStartDate);
        }

        /// <summary>
        /// Gets asset by Tag
        /// </summary>
        /// <param name="connection">Open SQLite connection</param>
        /// <param name="tag">Tag text</param>
        /// <param name="tagType">Tag type</param>
        /// <returns>Asset</returns>
        public Entities.Assets.Asset GetAssetByTag(ISQLiteConnection connection, string tag, Entities.Enums.TagType tagType)
        {
            AssetsManager assetManager = new AssetsManager(this.capabilities);
            return assetManager.GetByTag(connection, tagType, tag, multipleAssetTagsSupport);
        }

        /// <summary>
        /// Gets opened connection for updating list, with which to commit big amount of queries (such as updating asset in a loop)
        /// To close that connection use <c>CloseConnection()</c>
        /// </summary>
        /// <returns>Opened connection for updating list, with which to commit big amount of queries</returns>
        public ISQLiteConnection GetDbConnection()
        {
            // The caller owns this connection and must close it; it is returned without taking
            // DbLocker.
            return this.GetConnection();
        }

        /// <summary>
        /// Updates asset status only in DB
        /// </summary>
        /// <param name="connection">Open SQLite connection</param>
        /// <param name="asset">Asser to update</param>
        /// <param name="locationsCache">Cache of hierarchy of locations assigned to company levels</param>
        public void UpdateAssetStatus(ISQLiteConnection connection, Asset asset, LocationsCache locationsCache)
        {
            // The status is computed from the location, previous location and inventory time
            // together with the inventory start date, so set those on the asset before calling.
            AssetSelectionStatus assetStatus = AssetStatusHelper.GetAssetStatus(
                                                asset.LocationID, 
                                                asset.PrevLocationID, 
                                                asset.InventoryTime, 
                                                locationIds, 
                                                InventoryStartDate, 
                                                locationsCache);

            // Only the Sys_ columns and the selection status are written; the asset's other
            // columns are left as they are.
            ISQLiteCommand sqlCommand = connection.CreateCommand(
                    "update Assets set Sys_LocationID = @SysLocationID, Sys_InventoryTime = @SysInventoryTime, Sys_ModificationType = @SysModificationType, Sys_SelectionStatus = @AssetSelectionStatus where ID = @ID",
                    null);

            sqlCommand.Bind("@ID", asset.ID);
            // The location id goes through IntToDBValue, the same conversion used for the other
            // int columns.
            sqlCommand.Bind("@SysLocationID", Managers.ManagerBase.IntToDBValue(asset.LocationID));
            sqlCommand.Bind("@SysInventoryTime", asset.InventoryTime);
            sqlCommand.Bind("@SysModificationType", asset.ModificationType);
            sqlCommand.Bind("@AssetSelectionStatus", assetStatus);            

            sqlCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates asset sensors values to MotionState* fields
        /// </summary>
        /// <param name="asset">Asset</param>
        /// <param name="connection">Open SQLite connection</param>
        public void UpdateSensorsValue(ISQLiteConnection connection, Entities.Assets.Asset asset)
        {
            AssetsManager assetManager = new AssetsManager(this.capabilities);
            assetManager.UpdateSensorsValue(connection, asset);
        }

        /// <summary>
        /// Removes asset from the list
        /// </summary>
        /// <param name="id">Asset ID</param>
        public void Remove(int id)
        {
            lock (ManagerBase.DbLocker)
            {
                using (ISQLiteConnection connection = this.GetConnection())
                {
                    // The extra status condition skips rows that are already NotSelected, so
                    // removing an asset twice changes nothing.
                    ISQLiteCommand sqlCommand = connection.CreateCommand(
                        "update Assets set Sys_SelectionStatus = @NotSelected where Sys_SelectionStatus <> @NotSelected and ID = @ID",
                        null);

                    sqlCommand.Bind("@ID", id);
                    sqlCommand.Bind("@NotSelected", AssetSelectionStatus.NotSelected);

                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Determines whether specified asset match criteria
        /// </summary>
        /// <param name="assetStatus">Current asset status</param>
        /// <param name="asset">Asset model</param>
        /// <returns>Determines whether specified asset match current criteria</returns>
        public bool DoesMatchCriteriaAndFilter(AssetStatus assetStatus, DrabeLix.Common.Entities.Assets.Asset asset)
        {
            // An asset matches only when it satisfies both the status criteria and the text
            // filter.
            return AssetStatusHelper.DoesMatchCriteria(assetStatus, this.criteria) && asset.IsMatchFilter(this.filter);
        }

        #endregion
    }
}
