/*
 * Reads rows of the AssetListFields SQLite table by list name, optionally narrowed by a linked
 * list ID or a single row ID, and refreshes that table from an incremental source. Each read takes
 * the shared DbLocker, opens its own connection through GetConnection, binds parameters and maps
 * the rows to ListFieldItem, disposing the connection before returning. Clean empties the table,
 * and ApplyIncrementalChanges merges rows from inc_db.AssetListFields on a connection the caller
 * supplies, which must already have inc_db attached.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Managers
{
    public class AssetListFieldsManager : ManagerBase
    {
        public List<ListFieldItem> Get(string field)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var query = connection.CreateCommand("select * from AssetListFields where ListName = @ListName");
                    query.Bind("@ListName", field);
                    return query.ExecuteQuery<ListFieldItem>();
                }
            }
        }

        /// <summary>
        /// A linkedListId that is null, zero or negative is treated as "no filter": Get("Make", 0)
        /// returns every Make row, while Get("Make", 7) returns only the Make rows whose
        /// LinkedListID is 7.
        /// </summary>
        public List<ListFieldItem> Get(string field, int? linkedListId)
        {
            if (linkedListId.HasValue && linkedListId.Value > 0)
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var query =
                            connection.CreateCommand(
                                "select * from AssetListFields where ListName = @ListName and LinkedListID = @LinkedListID");
                        query.Bind("@ListName", field);
                        query.Bind("@LinkedListID", linkedListId.Value);
                        return query.ExecuteQuery<ListFieldItem>();
                    }
                }
            }
            // The fallback runs after the lock has been released, and the one-argument overload
            // takes DbLocker again itself.
            return Get(field);
        }

        /// <summary>
        /// Returns the row matching both list name and ID, or null when there is none; LIMIT 1 plus
        /// FirstOrDefault yield at most one item.
        /// </summary>
        public ListFieldItem Get(string field, int id)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var query =
                        connection.CreateCommand(
                            "select * from AssetListFields where ListName = @ListName and ID = @ID LIMIT 1");
                    query.Bind("@ListName", field);
                    query.Bind("@ID", id);
                    return query.ExecuteDeferredQuery<ListFieldItem>().FirstOrDefault();
                }
            }
        }

        public void Clean()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    const string sql = "delete from AssetListFields";
                    connection.CreateCommand(sql).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Takes no lock and opens no connection, so the caller controls both the transaction and
        /// the locking; INSERT OR REPLACE overwrites any existing row whose key clashes with an
        /// incoming row.
        /// </summary>
        public void ApplyIncrementalChanges(ISQLiteConnection connection)
        {
            const string sql =
                    @"INSERT OR REPLACE INTO AssetListFields 
(ID, ListName, Title, Description, LinkedListID, LinkedAssetFields) 
SELECT 
ID, ListName, Title, Description, LinkedListID, LinkedAssetFields
FROM inc_db.AssetListFields";
            connection.CreateCommand(sql).ExecuteNonQuery();
        }
    }
}
