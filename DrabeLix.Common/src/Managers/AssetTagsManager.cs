/*
 * Reads and writes asset tag rows in the local SQLite database. The AssetTags table holds the
 * current tags. UpdatedAssetTags holds tags with pending modification states, which are counted,
 * paged by ID and cleared once handled. Most public queries take DbLocker and open their own
 * connection. The GetItemsByAssetId overload that takes a connection and ApplyIncrementalChanges
 * instead work on a connection the caller supplies and leave locking to the caller.
 * ApplyIncrementalChanges merges the tags of an attached inc_db database into AssetTags.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DrabeLix.Common.Entities;


namespace DrabeLix.Common.Managers
{
    public class AssetTagsManager: ManagerBase
    {
        /// <summary>
        /// Adds the BeaconID and AssetGuid columns to both tables so the two keep the same shape;
        /// this runs through DatabaseManager without taking DbLocker.
        /// </summary>
        public void CreateColumns()
        {
            var databaseManager = new DatabaseManager();
            databaseManager.AddColumn("AssetTags", "BeaconID", "nvarchar(44)");
            databaseManager.AddColumn("UpdatedAssetTags", "BeaconID", "nvarchar(44)");
            databaseManager.AddColumn("AssetTags", "AssetGuid", "nvarchar(68)");
            databaseManager.AddColumn("UpdatedAssetTags", "AssetGuid", "nvarchar(68)");
        }

        /// <summary>
        /// Indexes AssetGuid and AssetID on AssetTags, the two columns GetItemsByAssetId filters
        /// on; "if not exists" lets this run again without error once the indexes are there.
        /// </summary>
        public void CreateIndexes()
        {
            lock (DbLocker)
            {
                using (var db = GetConnection())
                {
                    db.CreateCommand("create index if not exists AssetTags_AssetGuid ON AssetTags(AssetGuid Asc)").ExecuteNonQuery();
                    db.CreateCommand("create index if not exists Assets_AssetID ON AssetTags(AssetID Asc)").ExecuteNonQuery();
                }
            }
        }

        public List<AssetTag> GetItems()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    return connection.CreateCommand("select * from AssetTags").ExecuteQuery<AssetTag>();
                }
            }
        }

        /// <summary>
        /// Returns null when no row has the ID.
        /// </summary>
        public AssetTag GetById(int id)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand("select * from AssetTags where ID = @ID LIMIT 1");
                    cmd.Bind("@ID", id);
                    return cmd.ExecuteDeferredQuery<AssetTag>().FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Wraps the connection overload below in DbLocker and a new connection.
        /// </summary>
        public List<AssetTag> GetItemsByAssetId(int assetId, Guid assetGuid)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    return GetItemsByAssetId(connection, assetId, assetGuid);
                }
            }
        }

        /// <summary>
        /// Uses the caller's open connection and takes no lock.
        /// </summary>
        public List<AssetTag> GetItemsByAssetId(Cirrious.MvvmCross.Plugins.Sqlite.ISQLiteConnection connection, int assetId, Guid assetGuid)
        {
            // A row matches on AssetID only when the ID is positive, or on AssetGuid compared
            // without case. A null AssetGuid becomes 'x' and so never equals a GUID string. For
            // example, assetId 0 with a GUID returns only rows carrying that GUID, while assetId 5
            // also returns rows stored with AssetID 5 and no GUID.
            var cmd = connection.CreateCommand("select * from AssetTags where (AssetID = @AssetID and AssetID > 0) or (upper(ifnull(AssetGuid, 'x')) = @AssetGuid COLLATE NOCASE)");
            cmd.Bind("@AssetID", assetId);
            // Guid.ToString gives the lower-case dashed form, so it is upper-cased to line up with
            // the upper() applied to the column.
            cmd.Bind("@AssetGuid", assetGuid.ToString().ToUpper());
            return cmd.ExecuteQuery<AssetTag>();
        }

        public AssetTag GetByEpc(string epc)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand("select * from AssetTags where Epc = @Epc LIMIT 1");
                    cmd.Bind("@Epc", epc);
                    return cmd.ExecuteDeferredQuery<AssetTag>().FirstOrDefault();
                }
            }
        }

        public AssetTag GetByUpc(string upc)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Upc is matched without case, unlike Epc in GetByEpc.
                    var cmd = connection.CreateCommand("select * from AssetTags where Upc = @Upc COLLATE NOCASE LIMIT 1");
                    cmd.Bind("@Upc", upc);
                    return cmd.ExecuteDeferredQuery<AssetTag>().FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Removes the pending-change row for one tag; any exception is caught and discarded, so
        /// the caller is not told whether the row went.
        /// </summary>
        public void ResetModificationState(AssetTag item)
        {
            try
            {
                lock (DbLocker)
                {
                    using (var db = GetConnection())
                    {
                        var cmd = db.CreateCommand("delete from UpdatedAssetTags where ID = @ID");
                        cmd.Bind("@ID", item.ID);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes every pending-change row, with errors ignored as in the single-item overload.
        /// </summary>
        public void ResetModificationState()
        {
            try
            {
                lock (DbLocker)
                {
                    using (var db = GetConnection())
                    {
                        db.CreateCommand("delete from UpdatedAssetTags").ExecuteNonQuery();
                    }
                }
            }
            catch
            {
            }
        }

        public int GeItemsCount(byte state)
        {
            lock (DbLocker)
            {
                using (var conn = GetConnection())
                {
                    var cmd = conn.CreateCommand("select count(*) from UpdatedAssetTags where State = @State");
                    cmd.Bind("@State", state);
                    return DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// Returns one page of pending changes in the given state, ordered by ID from firstResultId
        /// upward, so the next page starts at the last returned ID plus one. maxResults is written
        /// into the SQL text because LIMIT is part of the string and not bound.
        /// </summary>
        public IEnumerable<AssetTag> GetItems(int firstResultId, int maxResults, byte state)
        {
            var result = new List<AssetTag>();
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand("select ID, AssetID, AssetGuid, Upc, Epc, BeaconID from UpdatedAssetTags where ID >= @ID and State = @State order by ID LIMIT " + maxResults);
                    cmd.Bind("@ID", firstResultId);
                    cmd.Bind("@State", state);
                    // Rows are read into the list while the connection is open and the lock held,
                    // since the deferred query reads from that connection.
                    foreach (var assetTag in cmd.ExecuteDeferredQuery<AssetTag>())
                    {
                        result.Add(assetTag);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Expects inc_db to be attached on the given connection. The delete first removes local
        /// rows that clash with an incoming tag on UPC, EPC or BeaconID, or that belong to an asset
        /// listed in inc_db.Assets. This keeps moved tags and the dropped tags of a resent asset
        /// from lingering, and INSERT OR REPLACE then takes care of rows with the same ID.
        /// </summary>
        public void ApplyIncrementalChanges(Cirrious.MvvmCross.Plugins.Sqlite.ISQLiteConnection connection)
        {
            try
            {
                var deleteQuery = @"
delete from AssetTags where UPC in (select UPC FROM inc_db.AssetTags) or 
EPC in (select EPC FROM inc_db.AssetTags) or 
BeaconID in (select BeaconID FROM inc_db.AssetTags) or
(AssetGuid is not null and AssetGuid in (select AssetGuid FROM inc_db.AssetTags)) or
(AssetGuid is not null and upper(AssetGuid) in (select upper(GuidID) FROM inc_db.Assets))";
                connection.CreateCommand(deleteQuery).ExecuteNonQuery();
                var insertQuery = @"INSERT OR REPLACE INTO AssetTags 
(ID, AssetID, AssetGuid, Upc, Epc, BeaconID) 
SELECT 
ID, AssetID, AssetGuid, Upc, Epc, BeaconID 
FROM inc_db.AssetTags";
                connection.CreateCommand(insertQuery).ExecuteNonQuery();
            }
            catch
            {
                // If any step of the first attempt throws, a narrower merge runs that matches only
                // on UPC, EPC and BeaconID and copies no AssetGuid, so it can still run where a
                // table has no AssetGuid column or inc_db has no Assets table. An exception here
                // reaches the caller.
                var deleteQuery = @"
delete from AssetTags where UPC in (select UPC FROM inc_db.AssetTags) or 
EPC in (select EPC FROM inc_db.AssetTags) or 
BeaconID in (select BeaconID FROM inc_db.AssetTags)";
                connection.CreateCommand(deleteQuery).ExecuteNonQuery();
                var insertQuery = @"INSERT OR REPLACE INTO AssetTags 
(ID, AssetID, Upc, Epc, BeaconID) 
SELECT 
ID, AssetID, Upc, Epc, BeaconID 
FROM inc_db.AssetTags";
                connection.CreateCommand(insertQuery).ExecuteNonQuery();
            }
        }
    }
}
