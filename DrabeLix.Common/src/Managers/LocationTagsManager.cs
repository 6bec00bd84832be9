/*
 * Checks whether a tag value appears in the LocationTags table, empties that table and merges
 * incremental rows into it. Every operation first checks that the table exists and returns false
 * or does nothing when it is absent. None of the methods take DbLocker, and TableExists always
 * opens a connection of its own, even when the caller has passed one in.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Managers
{
    public class LocationTagsManager : ManagerBase
    {
        public bool Exist(ISQLiteConnection connection, string tag)
        {
            if (!TableExists())
            {
                return false;
            }
            // A single bound value is compared against all three columns, so a tag counts as
            // present if it matches the UPC, EPC or beacon ID of any row.
            var query = connection.CreateCommand(
                "select count(1) from LocationTags where UPC = @tag or EPC = @tag or BeaconID = @tag");
            query.Bind("@tag", tag);
            return DBValueToInt(query.ExecuteScalar<int>()) > 0;
        }

        public void Clean()
        {
            if (!TableExists())
            {
                return;
            }
            using (var connection = GetConnection())
            {
                const string sql = "delete from LocationTags";
                connection.CreateCommand(sql).ExecuteNonQuery();
            }
        }

        public void ApplyIncrementalChanges(ISQLiteConnection connection)
        {
            if (!TableExists())
            {
                return;
            }
            // No ID column is copied, so whether an incoming row replaces a stored row or is added
            // next to it depends on the unique keys defined on LocationTags.
            const string sql =
               @"INSERT OR REPLACE INTO LocationTags 
(Upc, Epc, BeaconID) 
SELECT 
Upc, Epc, BeaconID
FROM inc_db.LocationTags";
            connection.CreateCommand(sql).ExecuteNonQuery();
        }

        private bool TableExists()
        {
            using (var connection = GetConnection())
            {
                var count =
                    connection.CreateCommand(
                    @"select count(*) FROM sqlite_master WHERE type='table' AND name='LocationTags' COLLATE NOCASE")
                        .ExecuteScalar<int>();
                return count > 0;
            }
        }
    }
}
