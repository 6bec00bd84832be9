/*
 * Reads and maintains the Users table with raw SQL on connections from ManagerBase, each call
 * holding DbLocker for its database step. Get by login returns the first match ignoring case and
 * turns any unset inventory permission into true. Get by ID returns the row exactly as stored. The
 * counting helpers, the password update and Clean work on the live table, while
 * ApplyIncrementalChanges merges in rows from a database attached as inc_db.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;
using System.Linq;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Managers
{
    public class UsersManager : ManagerBase
    {
        public void CreateColumns()
        {
            var databaseManager = new DatabaseManager();

            // Adds the salt column that UpdatePassword writes.
            databaseManager.AddColumn("Users", "PasswordSalt", "nvarchar(32)");
        }

        public User Get(string login)
        {
            User results;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand("select * from Users where Login = @Login COLLATE NOCASE LIMIT 1");
                    cmd.Bind("@Login", login);
                    // FirstOrDefault runs inside the using block, so the deferred query is read
                    // before the connection is disposed.
                    results = cmd.ExecuteDeferredQuery<User>().FirstOrDefault();
                }
            }

            // The three null checks below run outside the lock, on the user already read. A user
            // with all three flags unset comes back with all three set to true. These defaults are
            // not written back to the table.
            if (results != null)
            {
                if (!results.CanInventoryAllAssets.HasValue)
                {
                    results.CanInventoryAllAssets = true;
                }
            }

            if (results != null)
            {
                if (!results.CanInventoryUnreadAssets.HasValue)
                {
                    results.CanInventoryUnreadAssets = true;
                }
            }

            if (results != null)
            {
                if (!results.CanInventoryExpectedAssetsOnly.HasValue)
                {
                    results.CanInventoryExpectedAssetsOnly = true;
                }
            }

            return results;
        }

        public User Get(int id)
        {
            User results;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand("select * from Users where ID = @ID COLLATE NOCASE LIMIT 1");
                    cmd.Bind("@ID", id);
                    results = cmd.ExecuteDeferredQuery<User>().FirstOrDefault();
                }
            }
            // Unlike Get(string), this overload returns unset permission flags as null.
            return results;
        }

        public int GetAdminsCount()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Counts the users whose CanSync value is true.
                    var cmd = connection.CreateCommand("select count(ID) from Users where CanSync = @CanSync");
                    cmd.Bind("@CanSync", BoolToDBValue(true));
                    return DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }
        }

        public int GetUsersCount()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    return DBValueToInt(connection.CreateCommand("select count(ID) from Users").ExecuteScalar<int>());
                }
            }
        }

        public bool HasUsers()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Returns true as soon as the table holds one or more rows.
                    return DBValueToInt(connection.CreateCommand("select count(1) from Users").ExecuteScalar<int>()) > 0;
                }
            }
        }

        /// <summary>
        /// Updates every row whose Login matches. When no row matches, nothing changes and no error
        /// is raised.
        /// </summary>
        public void UpdatePassword(string login, string passwordHash, string passwordSalt)
        {
            const string script = "update Users set Password = @Password, PasswordSalt = @PasswordSalt where Login = @Login";
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(script);
                    cmd.Bind("@Login", login);
                    cmd.Bind("@Password", StringToDBValue(passwordHash));
                    cmd.Bind("@PasswordSalt", StringToDBValue(passwordSalt));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void Clean()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    const string cleanScript = "delete from Users";
                    connection.CreateCommand(cleanScript).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The connection must have the incremental database attached as inc_db. No lock is taken
        /// here.
        /// </summary>
        public void ApplyIncrementalChanges(ISQLiteConnection connection)
        {
            // REPLACE deletes a clashing row before inserting the new one. Columns left out of
            // this list, such as PasswordSalt, therefore take their default value in any replaced
            // row.
            const string script = @"INSERT OR REPLACE INTO Users 
(ID, Login, Password, FullName, ExpirationDate, CanSync, CanInventory, CanAssociate,
CanInventoryExternalPlacements,CanEditOperationalStatus,CanCheckInCheckOut,
CanInventoryAllAssets,CanInventoryUnreadAssets,CanInventoryExpectedAssetsOnly) 
SELECT 
ID, Login, Password, FullName, ExpirationDate, CanSync, CanInventory, CanAssociate,
CanInventoryExternalPlacements,CanEditOperationalStatus,CanCheckInCheckOut,
CanInventoryAllAssets,CanInventoryUnreadAssets,CanInventoryExpectedAssetsOnly
FROM inc_db.Users";

            var cmd = connection.CreateCommand(script);
            cmd.ExecuteNonQuery();
        }
    }
}
