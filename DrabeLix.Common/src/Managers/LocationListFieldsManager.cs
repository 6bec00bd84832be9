/*
 * Reads rows of the LocationListFields SQLite table by list name, optionally narrowed by a linked
 * list ID or a single row ID, and refreshes that table from an incremental source. Each read holds
 * the shared DbLocker for the whole query and uses a connection of its own, which is disposed
 * before the mapped ListFieldItem rows are returned. Clean empties the table and ignores any
 * error. ApplyIncrementalChanges uses the caller's connection, which must have inc_db attached,
 * takes no lock and copies five columns of each incoming row.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Managers
{
    public class LocationListFieldsManager : ManagerBase
    {
        public List<ListFieldItem> Get(string field)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var query = connection.CreateCommand("select * from LocationListFields where ListName = @ListName");
                    query.Bind("@ListName", field);
                    return query.ExecuteQuery<ListFieldItem>();
                }
            }
        }

        /// <summary>
        /// The filter on LinkedListID applies only to a positive value: Get("Region", null) or
        /// Get("Region", 0) returns every Region row, and Get("Region", 3) returns only rows linked
        /// to list 3.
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
                                "select * from LocationListFields where ListName = @ListName and LinkedListID = @LinkedListID");
                        query.Bind("@ListName", field);
                        query.Bind("@LinkedListID", linkedListId.Value);
                        return query.ExecuteQuery<ListFieldItem>();
                    }
                }
            }
            // Runs after the lock is released; the one-argument overload takes DbLocker itself.
            return Get(field);
        }

        /// <summary>
        /// Returns null when no row has both this list name and this ID.
        /// </summary>
        public ListFieldItem Get(string field, int id)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var query =
                        connection.CreateCommand(
                            "select * from LocationListFields where ListName = @ListName and ID = @ID LIMIT 1");
                    query.Bind("@ListName", field);
                    query.Bind("@ID", id);
                    return query.ExecuteDeferredQuery<ListFieldItem>().FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Any error, such as a missing table, is caught and ignored, so Clean never throws.
        /// </summary>
        public void Clean()
        {
            try
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        const string sql = "delete from LocationListFields";
                        connection.CreateCommand(sql).ExecuteNonQuery();
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// INSERT OR REPLACE lets incoming rows overwrite stored rows with the same key.
        /// </summary>
        public void ApplyIncrementalChanges(ISQLiteConnection connection)
        {
            const string sql =
                @"INSERT OR REPLACE INTO LocationListFields 
(ID, ListName, Title, Description, LinkedListID) 
SELECT 
ID, ListName, Title, Description, LinkedListID
FROM inc_db.LocationListFields";
            connection.CreateCommand(sql).ExecuteNonQuery();
        }
    }
}
