/*
 * Declares the database management contract over an MvvmCross SQLite connection. It covers schema
 * edits on tables and columns, raw script execution, database file handling, size and vacuum, and
 * attaching other databases under a schema name.
 */
using System.Collections.Generic;

using DrabeLix.Common.Configuration.DataAccess.CustomEntities;

using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Managers
{
    public interface IDatabaseManager
    {
        string DatabaseName { get; }

        string CompressedDatabaseFileName { get; }

        string BackupDatabaseFileName { get; }

        bool CreateDbIfNotExists { get; set; }

        void ExecuteScript(string script);

        List<DatabaseColumn> GetTableColumns(string tableName);
        bool ColumnExists(string tableName, string columnName);
        void AddColumn(string tableName, string columnName, string columnType);
        void RemoveColumn(string tableName, string columnName);
        
        void DropTable(string tableName);       

        void RemoveDatabase();

        void RemoveCompressedDatabaseFile();

        void WriteDatabase(List<byte> data, int i, int length);

        void CloseConnection();

        ISQLiteConnection GetConnection();

        void TryToCreateDataBase();
        int GetDbSize();
        void Vacuum();
        /// <summary>
        /// Returns a connection, which DeattachDatabase takes back together with the same schema
        /// name.
        /// </summary>
        ISQLiteConnection AttachDatabase(string databaseName, string schema);
        void DeattachDatabase(ISQLiteConnection connection, string schema);
    }
}
