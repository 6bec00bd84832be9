using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Entities;


namespace DrabeLix.Common.Managers
{
    /// <summary>
    /// Stores the known beacon device types, matched by UUID.
    /// </summary>
    public class BleUuidManager: ManagerBase
    {
        public IEnumerable<BeaconDevice> GetDevices()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    return connection.CreateCommand("select * from BeaconDevices").ExecuteDeferredQuery<BeaconDevice>().ToList();
                }
            }
        }

        public void Clear()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    connection.CreateCommand("delete from BeaconDevices").ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Replaces every device with the incoming set. The delete and the insert run in one
        /// transaction on the passed connection, so a failed insert leaves the old devices.
        /// BeaconsCache is not reset here.
        /// </summary>
        public void ApplyIncrementalChanges(Cirrious.MvvmCross.Plugins.Sqlite.ISQLiteConnection connection)
        {
            using (var transaction = new Cirrious.MvvmCross.Plugins.Sqlite.SqlTransaction(connection))
            {
                connection.CreateCommand("delete from BeaconDevices").ExecuteNonQuery();
                var query = @"INSERT OR REPLACE INTO BeaconDevices 
(ID,UUID,BleAdvertisingProtocol,Sensor1ColumnName,Sensor2ColumnName,Sensor1CriticalValue) 
SELECT 
ID,UUID,BleAdvertisingProtocol,Sensor1ColumnName,Sensor2ColumnName,Sensor1CriticalValue
FROM inc_db.BeaconDevices";
                connection.CreateCommand(query).ExecuteNonQuery();
                transaction.Commit();
            }
        }
    }
}
