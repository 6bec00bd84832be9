using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Configuration.DataAccess.CustomEntities;
using Cirrious.MvvmCross.ExtensionMethods;

namespace DrabeLix.Common.Managers
{
    public class DatabaseManager : IMvxServiceConsumer<ISQLiteConnectionFactory>
    {
        /// <summary>
        /// Stays null until the first read of SqliteConnectionFactory resolves it.
        /// </summary>
        private ISQLiteConnectionFactory sqliteConnectionFactory;

        /// <summary>
        /// When false, TryToCreateDataBase never seeds a missing database. Both constructors
        /// overwrite this initializer.
        /// </summary>
        private readonly bool createDbIfNotExists = true;

        /// <summary>
        /// Enables creating the database on first factory access.
        /// </summary>
        public DatabaseManager()
            : this(true)
        {
        }

        public DatabaseManager(bool createDbIfNotExists)
        {
            this.createDbIfNotExists = createDbIfNotExists;
        }

        /// <summary>
        /// Compressed database file name
        /// </summary>
        public static string CompressedDatabaseFileName
        {
            get
            {
                // Yields "vat.sdf.zip". WriteDatabase writes this file and
                // RemoveCompressedDatabaseFile deletes it.
                return string.Format("{0}.zip", "vat.sdf");
            }
        }

        /// <summary>
        /// Database backup file name
        /// </summary>
        public static string BackupDatabaseFileName
        {
            get
            {
                // Yields "vat.sdf.bak", the file BackupDatabase writes and RestoreDatabase reads.
                return string.Format("{0}.bak", "vat.sdf");
            }
        }

        /// <summary>
        /// Execute sql script
        /// </summary>
        /// <param name="script">A script to execute</param>
        public void ExecuteScript(string script)
        {
            // Statements are separated by lines that hold only a semicolon once trimmed. The lines
            // before such a separator are joined, each prefixed with CRLF, and run as one command
            // on a fresh connection under the lock. Empty lines are skipped, and any text after
            // the last separator line is never executed. For the lines "CREATE TABLE T (ID int)",
            // ";", "DROP TABLE U", only the CREATE runs.
            using (var readerScript = new StringReader(script))
            {
                var b = new StringBuilder();
                string line;
                while ((line = readerScript.ReadLine()) != null)
                {
                    if (line.Length > 0)
                    {
                        if (line.Trim() == ";")
                        {
                            lock (ManagerBase.DbLocker)
                            {
                                using (var db = GetConnection())
                                {
                                    db.CreateCommand(b.ToString()).ExecuteNonQuery();
                                }
                            }
                            // Starts an empty batch so the statement just executed is not sent
                            // again with the next one.
                            b = new StringBuilder();
                        }
                        else
                        {
                            b.Append("\r\n");
                            b.Append(line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the list of table columns
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<DatabaseColumn> GetTableColumns(string tableName)
        {
            var columns = new List<DatabaseColumn>();
            lock (ManagerBase.DbLocker)
            {
                using (var db = GetConnection())
                {
                    var columnsEnumerator = db.CreateCommand("pragma table_info(" + tableName + ")").ExecuteQuery<DatabaseColumn>();
                    columns.AddRange(columnsEnumerator);
                    columns.ForEach(column => column.TableName = tableName);
                }
            }
            return columns;
        }

        /// <summary>
        /// Check if column exists
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        /// <returns>True if exists</returns>
        public bool ColumnExists(string tableName, string columnName)
        {
            lock (ManagerBase.DbLocker)
            {
                using (var db = GetConnection())
                {
                    var columnsEnumerator = db.CreateCommand("pragma table_info(" + tableName + ")").ExecuteQuery<DatabaseColumn>();
                    // The comparison is case-insensitive through ToLower. The using block disposes
                    // the connection even on the early return.
                    if (columnsEnumerator.Any(column => column.ColumnName.ToLower() == columnName.ToLower()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Add new column
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        /// <param name="columnType">Column type</param>
        public void AddColumn(string tableName, string columnName, string columnType)
        {
            // Adding is skipped when the column already exists in any letter case, so running the
            // same upgrade again adds nothing. The check and the ALTER each take the lock
            // separately.
            if (!ColumnExists(tableName, columnName))
            {
                lock (ManagerBase.DbLocker)
                {
                    using (var db = GetConnection())
                    {
                        // Only the column name is bracket-quoted; the table name and type go in as
                        // given. For example ("Assets", "Note", "TEXT") gives ALTER TABLE Assets
                        // ADD [Note] TEXT.
                        db.CreateCommand(string.Format("ALTER TABLE {0} ADD [{1}] {2}", tableName, columnName, columnType)).ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Remove column from table
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        public void RemoveColumn(string tableName, string columnName)
        {
            lock (ManagerBase.DbLocker)
            {
                using (var db = GetConnection())
                {
                    // Unlike AddColumn, no existence check is made before the ALTER.
                    db.CreateCommand(string.Format("ALTER TABLE {0} DROP COLUMN {1}", tableName, columnName)).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Drop table from database
        /// </summary>
        /// <param name="tableName">Table name</param>
        public void DropTable(string tableName)
        {
            lock (ManagerBase.DbLocker)
            {
                using (var db = GetConnection())
                {
                    db.CreateCommand(string.Format("DROP TABLE {0}", tableName)).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Remove database file from memory card
        /// </summary>
        public void RemoveDatabase()
        {
            // The connection is closed before the file is deleted, and then the compressed copy is
            // removed too.
            CloseConnection();
            DeleteDatabaseFile("vat.sdf");
            RemoveCompressedDatabaseFile();
        }

        /// <summary>
        /// Remove compressed database file
        /// </summary>
        public void RemoveCompressedDatabaseFile()
        {
            DeleteDatabaseFile(CompressedDatabaseFileName);
        }

        /// <summary>
        /// Write new compressed database to database file
        /// </summary>
        /// <param name="data">Holds database content data</param>
        public void WriteDatabase(List<byte> data, int i, int length)
        {
            // Passes data, i and length straight to the factory. The target is the compressed file
            // name, not vat.sdf itself.
            SqliteConnectionFactory.WriteDatabase(CompressedDatabaseFileName, data, i, length);
        }

        /// <summary>
        /// Close database connection
        /// </summary>
        public void CloseConnection()
        {
            // Gets a connection from the factory, then closes and disposes it. File-level
            // operations call this before they touch the database file.
            var connection = GetConnection();
            connection.Close();
            connection.Dispose();
        }

        /// <summary>
        /// Delete database file
        /// </summary>
        /// <param name="dbName">Database name</param>
        private void DeleteDatabaseFile(string dbName)
        {
            SqliteConnectionFactory.DeleteDatabaseFile(dbName);
        }

        protected ISQLiteConnectionFactory SqliteConnectionFactory
        {
            get
            {
                // The field is assigned before TryToCreateDataBase runs. That method and the
                // scripts it executes read this property again, and with the field still null each
                // of those reads would resolve the service and recurse.
                if (sqliteConnectionFactory == null)
                {
                    sqliteConnectionFactory = this.GetService<ISQLiteConnectionFactory>();

                    // try to create db
                    TryToCreateDataBase();
                }

                return sqliteConnectionFactory;
            }
        }

        /// <summary>
        /// Get database connection
        /// </summary>
        /// <returns>A new database connection</returns>
        public ISQLiteConnection GetConnection()
        {
            // Each call returns a new connection that the caller must dispose. The very first call
            // also triggers database creation through SqliteConnectionFactory.
            return SqliteConnectionFactory.Create("vat.sdf");
        }

        /// <summary>
        /// Try to create database
        /// </summary>
        public void TryToCreateDataBase()
        {
            try
            {
                // If this is the first access to SqliteConnectionFactory, its getter runs this
                // method once more from inside this check. The nested run handles seeding first.
                if (createDbIfNotExists && !SqliteConnectionFactory.DatabaseExists("vat.sdf"))
                {
                    InitializeEmptyDatabase();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one raised inside the scripts, is rethrown with this
                // message, and the original is kept as the inner exception.
                throw new Exception("Can not create database.", ex);
            }
        }

        /// <summary>
        /// Runs the table script before the constraints script, then creates the instance state
        /// table. ExecuteScript splits and runs each script.
        /// </summary>
        private void InitializeEmptyDatabase()
        {
            ExecuteScript(Resources.SqlAssetTrackerScript);
            ExecuteScript(Resources.SqlAssetConstraintsEnable);
            new InstanceStateManager().CreateTable();
        }

        public int GetDbSize()
        {
            return SqliteConnectionFactory.GetDbSize("vat.sdf");
        }

        public void Vacuum()
        {
            // All failures are swallowed, so a VACUUM that cannot run leaves the file unchanged
            // and the caller is not told.
            try
            {
                lock (ManagerBase.DbLocker)
                {
                    using (var db = GetConnection())
                    {
                        var command = "VACUUM;";
                        db.CreateCommand(command).ExecuteNonQuery();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The file path is bound as a parameter, while the schema name is concatenated. The
        /// returned connection stays open with the second database attached, and no DbLocker is
        /// taken. The caller owns it: it passes the connection to code such as
        /// EmployeesManager.ApplyIncrementalChanges, then calls DeattachDatabase and disposes it.
        /// </summary>
        public ISQLiteConnection AttachDatabase(string databaseName, string schema)
        {
            var newDatabase = SqliteConnectionFactory.GetDbPath(databaseName);
            var db = GetConnection();
            var attach = "ATTACH DATABASE ? AS " + schema + ";";
            db.CreateCommand(attach, newDatabase).ExecuteNonQuery();
            return db;
        }

        public void DeattachDatabase(ISQLiteConnection connection, string schema)
        {
            var detach = "DETACH DATABASE " + schema + ";";
            // Needs the same connection and schema name that were used with AttachDatabase,
            // because SQLite attachments belong to one connection.
            connection.CreateCommand(detach).ExecuteNonQuery();
        }

        public void BackupDatabase()
        {
            // If no database exists, the method returns without error and leaves any existing
            // backup untouched.
            CloseConnection();
            if (!SqliteConnectionFactory.DatabaseExists("vat.sdf"))
            {
                return;
            }
            SqliteConnectionFactory.CreateDatabaseBackup("vat.sdf", BackupDatabaseFileName);
        }

        public bool RestoreDatabase(bool removeDbBackup)
        {
            // Returns false, without restoring, when no backup file exists. Otherwise it copies
            // the backup over vat.sdf and returns true, keeping the backup unless removeDbBackup
            // is set.
            CloseConnection();
            if (!SqliteConnectionFactory.DatabaseExists(BackupDatabaseFileName))
            {
                return false;
            }
            SqliteConnectionFactory.RestoreDatabaseFromBackup("vat.sdf", BackupDatabaseFileName);
            if (removeDbBackup)
            {
                DeleteDatabaseFile(BackupDatabaseFileName);
            }
            return true;
        }

        /// <summary>
        /// Try to restore database from backup
        /// </summary>
        public void TryToRestoreDatabase()
        {
            try
            {
                // If an error occurred during updating before, recover an empty database or restore database from backup
                if (SqliteConnectionFactory.DatabaseExists("vat.sdf"))
                {
                    if (GetTableColumns("Assets").Count == 0 || GetTableColumns("Locations").Count == 0)
                    {
                        RemoveDatabase(); // remove current database
                        // Passing false keeps the backup file after it is restored.
                        var restored = RestoreDatabase(false);
                        if (!restored)
                        {
                            // If backup database not found then initialize new empty database
                            InitializeEmptyDatabase();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure from checking, removing, restoring or seeding, and keeps the
                // original as the inner exception.
                throw new Exception("Can not create or restore database from backup.", ex);
            }
        }
    }
}
