/*
 * Manages the AssetClass SQLite table: it can look up one class by ID, list all classes, check for
 * the table, create it, empty it and merge incremental rows into it. Every method except
 * ApplyIncrementalChanges holds DbLocker and opens and disposes its own connection.
 * ApplyIncrementalChanges instead uses the caller's connection, which must have an inc_db schema
 * attached.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Managers
{
    public class AssetsClassManager : ManagerBase
    {
        /// <summary>
        /// Returns the first row with the given ID, or null when there is none; the loop stops
        /// after one item.
        /// </summary>
        public AssetClass Get(int id)
        {
            AssetClass assetClass = null;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var query = connection.CreateCommand("select * from AssetClass where ID = @ID");
                    query.Bind("@ID", id);
                    foreach (var item in query.ExecuteQuery<AssetClass>())
                    {
                        assetClass = item;
                        break;
                    }
                }
            }
            return assetClass;
        }

        public List<AssetClass> GetAll()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    return connection.CreateCommand("select * from AssetClass").ExecuteQuery<AssetClass>();
                }
            }
        }
        
        /// <summary>
        /// COLLATE NOCASE makes the name comparison case-insensitive, so a table created as
        /// AssetClass matches 'assetclass'.
        /// </summary>
        public bool TableExists()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var count =
                        connection.CreateCommand(
                            @"select count(*)  FROM sqlite_master WHERE type='table' AND name='assetclass' COLLATE NOCASE")
                                .ExecuteScalar<int>();
                    return count > 0;
                }
            }
        }

        /// <summary>
        /// The statement has no IF NOT EXISTS, so running it when the table already exists raises
        /// an error; check TableExists first. ID is the primary key, so later inserts with a
        /// duplicate ID fail unless they use REPLACE.
        /// </summary>
        public void CreateTable()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var command =
                        connection.CreateCommand(
                            "create table AssetClass (ID int PRIMARY KEY ASC, AssetClassName nvarchar(50) not null,Description nvarchar(200) null)");
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }


        public void Clean()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    const string sql = "delete from AssetClass";
                    connection.CreateCommand(sql).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Copies every row of inc_db.AssetClass into the local table, replacing rows with the same
        /// ID.
        /// </summary>
        public void ApplyIncrementalChanges(Cirrious.MvvmCross.Plugins.Sqlite.ISQLiteConnection connection)
        {
            const string sql =
                @"INSERT OR REPLACE INTO AssetClass 
(ID, AssetClassName, Description) 
SELECT 
ID, AssetClassName, Description
FROM inc_db.AssetClass";
            connection.CreateCommand(sql).ExecuteNonQuery();
        }
    }
}
