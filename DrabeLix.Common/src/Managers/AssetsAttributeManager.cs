/*
 * Reads AssetClassAttributes rows, either all of them or those of one asset class, and refreshes
 * that table. Each read holds DbLocker and uses a connection of its own, while
 * ApplyIncrementalChanges runs on the caller's connection, without a lock, and copies rows from
 * inc_db.AssetClassAttributes.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Managers
{
    public class AssetsAttributeManager : ManagerBase
    {
        /// <summary>
        /// Returns an empty sequence when the class has no attributes; the rows are fully
        /// materialized before the connection is disposed.
        /// </summary>
        public IEnumerable<AssetClassAttributes> GetItemsByAssetClassId(int assetClassId)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var query = connection.CreateCommand("select * from AssetClassAttributes where AssetClassID = @ID");
                    query.Bind("@ID", assetClassId);
                    return query.ExecuteQuery<AssetClassAttributes>();
                }
            }
        }

        public IEnumerable<AssetClassAttributes> GetAllItems()
        {
            lock (DbLocker)
            {
                using (var connection = this.GetConnection())
                {
                    return connection.CreateCommand("select * from AssetClassAttributes").ExecuteQuery<AssetClassAttributes>();
                }
            }
        }

        public void Clean()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    const string sql = "delete from AssetClassAttributes";
                    connection.CreateCommand(sql).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// INSERT OR REPLACE means an incoming row replaces a stored row with the same key instead
        /// of failing; the caller must have inc_db attached.
        /// </summary>
        public void ApplyIncrementalChanges(Cirrious.MvvmCross.Plugins.Sqlite.ISQLiteConnection connection)
        {
            const string sql =
                  @"INSERT OR REPLACE INTO AssetClassAttributes 
(ID, AssetClassID, Attribute) 
SELECT 
ID, AssetClassID, Attribute
FROM inc_db.AssetClassAttributes";
            connection.CreateCommand(sql).ExecuteNonQuery();
        }
    }
}
