/*
 * Writes assets into the AssociatedAssets table, choosing an insert or an update by whether a row
 * with the asset's ID already exists. Both statements come as text from AssetContext, and the
 * parameters bound must match their placeholders. The optional AssigneeID, PrevLocationFullName,
 * BeaconID and dynamic-property parameters are bound only when the capability list, the assets
 * table schema or the asset configuration says the statement carries them. Each call takes
 * DbLocker and opens its own connection.
 */
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Configuration.DataAccess.CustomEntities;
using DrabeLix.Common.Entities.Assets;


namespace DrabeLix.Common.Managers
{
    public class AssociatedAssetsManager: ManagerBase
    {
        /// <summary>
        /// Capabilities reported for the customer; may be null, which turns off AssigneeID binding.
        /// </summary>
        private readonly IList<string> capabilities;

        public AssociatedAssetsManager(IList<string> capabilities)
        {
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Exist and the write that follows each take DbLocker on their own, so the check and the
        /// write are two separate locked steps.
        /// </summary>
        public void AddOrUpdate(Asset item)
        {
            if (Exist(item.ID))
            {
                Update(item);
            }
            else
            {
                Add(item);
            }
        }

        /// <summary>
        /// True when at least one AssociatedAssets row has this ID.
        /// </summary>
        public bool Exist(int assetId)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand("select count(*) from AssociatedAssets where ID = @id");
                    cmd.Bind("@id", assetId);
                    return DBValueToInt(cmd.ExecuteScalar<int>()) > 0;
                }
            }
        }

        public void Update(Asset item)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // The update statement is built by AssetContext; every name bound below has to
                    // appear in it.
                    var cmd = connection.CreateCommand(AssetContext.Instance.UpdateAssociatedAssetsQuery);
                    cmd.Bind("@ID", item.ID);
                    // A missing parent GUID binds null rather than a string.
                    cmd.Bind("@ParentAssetGuidID", item.ParentAssetGuidID?.ToString());
                    cmd.Bind("@LocationID", IntToDBValue(item.LocationID));
                    cmd.Bind("@LocationFullName", StringToDBValue(item.LocationFullName));
                    cmd.Bind("@Upc", StringToDBValue(item.Upc));
                    cmd.Bind("@Epc", StringToDBValue(item.Epc));
                    cmd.Bind("@UserID", IntToDBValue(item.UserID));
                    cmd.Bind("@InventoryTime", item.InventoryTime);
                    cmd.Bind("@PrevLocationID", IntToDBValue(item.PrevLocationID));
                    // AssigneeID is bound only if the capability is listed and the assets table
                    // has an AssigneeID column; that column list is read through DatabaseManager
                    // on every call.
                    if (capabilities != null && capabilities.Contains("DrabeLix.UpdatedAssetAssigning.v1.0"))
                    {
                        var dbManager = new DatabaseManager();
                        if (dbManager.GetTableColumns("assets").Any(column => column.ColumnName == "AssigneeID"))
                        {
                            cmd.Bind(string.Format("@{0}", "AssigneeID"), NullableIntToDBValue(item.AssigneeID));
                        }
                    }
                    
                    // IgnoreColumn decides whether the statement includes PrevLocationFullName.
                    if (!AssetContext.Instance.IgnoreColumn("PrevLocationFullName"))
                    {
                        cmd.Bind("@PrevLocationFullName", StringToDBValue(item.PrevLocationFullName));
                    }
                    cmd.Bind("@PrevUserID", IntToDBValue(item.PrevUserID));
                    cmd.Bind("@PrevInventoryTime", item.PrevInventoryTime);
                    cmd.Bind("@ModificationTime", item.ModificationTime);
                    cmd.Bind("@ModificationType", item.ModificationType);
                    // BeaconID is part of the statement only when the asset configuration turns on
                    // beacon device support.
                    if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
                    {
                        cmd.Bind(string.Format("@{0}", "BeaconID"), StringToDBValue(item.BeaconID));
                    }
                    // Adds the parameters for the asset's configured dynamic properties.
                    DynamicPropertyDbConverter.AddParameters(AssetContext.Instance.AssetConfiguration, cmd, item);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Binds the same values as Update, but into the insert statement from AssetContext, so a
        /// new column has to be bound in both methods.
        /// </summary>
        public void Add(Asset item)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(AssetContext.Instance.InsertAssociatedAssetsQuery);
                    cmd.Bind("@ID", item.ID);
                    cmd.Bind("@ParentAssetGuidID", item.ParentAssetGuidID?.ToString());
                    cmd.Bind("@LocationID", IntToDBValue(item.LocationID));
                    cmd.Bind("@LocationFullName", StringToDBValue(item.LocationFullName));
                    cmd.Bind("@Upc", StringToDBValue(item.Upc));
                    cmd.Bind("@Epc", StringToDBValue(item.Epc));
                    cmd.Bind("@UserID", IntToDBValue(item.UserID));
                    cmd.Bind("@InventoryTime", item.InventoryTime);
                    if (capabilities != null && capabilities.Contains("DrabeLix.UpdatedAssetAssigning.v1.0"))
                    {
                        var dbManager = new DatabaseManager();
                        if (dbManager.GetTableColumns("assets").Any(column => column.ColumnName == "AssigneeID"))
                        {
                            cmd.Bind(string.Format("@{0}", "AssigneeID"), NullableIntToDBValue(item.AssigneeID));
                        }
                    }
                    cmd.Bind("@PrevLocationID", IntToDBValue(item.PrevLocationID));
                    if (!AssetContext.Instance.IgnoreColumn("PrevLocationFullName"))
                    {
                        cmd.Bind("@PrevLocationFullName", StringToDBValue(item.PrevLocationFullName));
                    }
                    cmd.Bind("@PrevUserID", IntToDBValue(item.PrevUserID));
                    cmd.Bind("@PrevInventoryTime", item.PrevInventoryTime);
                    cmd.Bind("@ModificationTime", item.ModificationTime);
                    cmd.Bind("@ModificationType", item.ModificationType);
                    if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport) cmd.Bind(string.Format("@{0}", "BeaconID"), StringToDBValue(item.BeaconID));
                    DynamicPropertyDbConverter.AddParameters(AssetContext.Instance.AssetConfiguration, cmd, item);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
