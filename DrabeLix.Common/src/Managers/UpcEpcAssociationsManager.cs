/*
 * Looks up and maintains UPC_EPC rows, each linking a UPC, an EPC and a beacon ID. It runs raw SQL
 * on connections from ManagerBase under DbLocker. A lookup by any of the three keys matches
 * without regard to case and returns the first hit or null. GetByTagType picks the lookup from the
 * tag type. CreateColumns and CreateIndexes prepare the schema, and ApplyIncrementalChanges merges
 * in rows from a database attached as inc_db.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;
using System.Linq;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Managers
{
    public class UpcEpcAssociationsManager : ManagerBase
    {
        public void CreateColumns()
        {
            var databaseManager = new DatabaseManager();
            // Both new columns allow null, so existing rows need no value.
            databaseManager.AddColumn("UPC_EPC", "BatteryStartDate", "datetime null");
            databaseManager.AddColumn("UPC_EPC", "BatteryLife", "int null");
        }

        public void CreateIndexes()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // The "if not exists" clause makes repeated calls harmless. These indexes
                    // serve the Epc and BeaconID lookups below.
                    connection.CreateCommand("create index if not exists UPC_EPC_Epc ON UPC_EPC(Epc Asc)").ExecuteNonQuery();
                    connection.CreateCommand("create index if not exists UPC_EPC_BeaconID ON UPC_EPC(BeaconID Asc)").ExecuteNonQuery();
                }
            }
        }

        public UpcEpcAssociation Get(string upc)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // COLLATE NOCASE makes the match ignore case, and LIMIT 1 returns a single row
                    // even when several rows share the UPC.
                    var cmd = connection.CreateCommand("select * from UPC_EPC where Upc = @Upc COLLATE NOCASE LIMIT 1");
                    cmd.Bind("@Upc", StringToDBValue(upc));
                    return cmd.ExecuteQuery<UpcEpcAssociation>().FirstOrDefault();
                }
            }
        }

        public UpcEpcAssociation GetByEpc(string epc)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand("select * from UPC_EPC where Epc = @Epc COLLATE NOCASE LIMIT 1");
                    cmd.Bind("@Epc", StringToDBValue(epc));
                    return cmd.ExecuteQuery<UpcEpcAssociation>().FirstOrDefault();
                }
            }
        }

        public UpcEpcAssociation GetByBeaconID(string beaconId)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    return GetByBeaconID(connection, beaconId);
                }
            }
        }

        /// <summary>
        /// Takes an open connection so a caller that already holds one, along with the lock, can
        /// reuse it. This overload takes no lock itself.
        /// </summary>
        public UpcEpcAssociation GetByBeaconID(ISQLiteConnection connection, string beaconId)
        {
            // A null, empty or whitespace ID returns null without running a query.
            if (!string.IsNullOrWhiteSpace(beaconId))
            {
                var cmd = connection.CreateCommand("select * from UPC_EPC where BeaconID = @BeaconID COLLATE NOCASE LIMIT 1");
                cmd.Bind("@BeaconID", StringToDBValue(beaconId));
                return cmd.ExecuteQuery<UpcEpcAssociation>().FirstOrDefault();
            }
            return null;
        }

        public UpcEpcAssociation GetByTagType(TagType tagType, string tag)
        {
            if (tagType == TagType.Upc)
            {
                return Get(tag);
            }
            if (tagType == TagType.Epc)
            {
                return GetByEpc(tag);
            }
            // Any tag type other than Upc or Epc is looked up as a beacon ID.
            return GetByBeaconID(tag);
        }

        public UpcEpcAssociation GetByTag(TagFound tag)
        {
            // tag must not be null, because its properties are read directly.
            return GetByTagType(tag.TagType, tag.Tag);
        }

        public void Clean()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    const string cleanScript = "delete from UPC_EPC";
                    connection.CreateCommand(cleanScript).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The given connection must have the incremental database attached under the alias inc_db.
        /// No lock is taken here, so locking is left to the caller.
        /// </summary>
        public void ApplyIncrementalChanges(ISQLiteConnection connection)
        {
            //new columns may be added
            try
            {
                // INSERT OR REPLACE overwrites any existing row that clashes on a unique
                // constraint instead of failing.
                const string script = @"INSERT OR REPLACE INTO UPC_EPC 
(Upc, Epc, BeaconID, BatteryStartDate, BatteryLife) 
SELECT 
Upc, Epc, BeaconID, BatteryStartDate, BatteryLife
FROM inc_db.UPC_EPC";
                var cmd = connection.CreateCommand(script);
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // Runs when the first insert throws, copying only the three original columns.
                const string script = @"INSERT OR REPLACE INTO UPC_EPC 
(Upc, Epc, BeaconID) 
SELECT 
Upc, Epc, BeaconID
FROM inc_db.UPC_EPC";
                var cmd = connection.CreateCommand(script);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
