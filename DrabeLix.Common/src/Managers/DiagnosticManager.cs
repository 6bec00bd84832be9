/*
 * Stores diagnostic log entries in a SQLite table named Logs and reads them back for display or
 * housekeeping. Every query opens a connection from the base class inside the shared static
 * DbLocker lock, so log writes are serialized with the other managers' database work. TableExists
 * gates most operations: with column checking on, it drops a Logs table that lacks any expected
 * column and reports it as absent, so a later CreateTable rebuilds it with the current schema.
 * Log, CreateTable and CanStoreMessages trap exceptions and trace them, while ClearTable, GetCount
 * and Get let them propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Plugins.Sqlite;
using Cirrious.MvvmCross.Platform.Diagnostics;
using DrabeLix.Common.Configuration.DataAccess.CustomEntities;
using DrabeLix.Common.Entities;
using DatabaseColumn = DrabeLix.Common.Configuration.DataAccess.CustomEntities.DatabaseColumn;

namespace DrabeLix.Common.Managers
{
    public class DiagnosticManager : ManagerBase
    {
        /// <summary>
        /// Stored in the Level column as its integer value, from Debug = 1 up to Fatal = 5.
        /// </summary>
        public enum LogType
        {
            Debug = 1,
            Info = 2,
            Warn = 3,
            Error = 4,
            Fatal = 5
        }

        private const string TableName = "Logs";

        /// <summary>
        /// Column names TableExists requires in the existing table; a table missing any one of them
        /// is dropped. A name added here that the create statement in CreateTable does not also
        /// define would make every check drop the freshly created table.
        /// </summary>
        private readonly string[] columns = new[]
                                                {
                                                    "ID",
                                                    "EventTimeUtc",
                                                    "Level",
                                                    "Source",
                                                    "Message",
                                                    "Exception"
                                                };

        /// <summary>
        /// Removes all rows but keeps the table. The existence check runs before the lock is taken
        /// and may itself drop an outdated table, in which case nothing is deleted.
        /// </summary>
        public void ClearTable()
        {
            if (TableExists())
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        connection.CreateCommand("delete from Logs").ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Creates Logs only when TableExists reports it absent, which also covers a table just
        /// dropped for missing columns; failures are traced, not thrown.
        /// </summary>
        public void CreateTable()
        {
            try
            {
                if (!TableExists())
                {
                    lock (DbLocker)
                    {
                        using (var connection = GetConnection())
                        {
                            connection.CreateCommand(@"create table Logs (
                                ID int NULL,
                                EventTimeUtc datetime not null, 
                                Level int not null, 
                                Source text not null, 
                                Message text not null, 
                                Exception text null)")
                                .ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MvxTrace.Trace(ex.Message);
            }
        }

        public void Log(LogType logType, string message, string source, string exception, string memberName, int sourceLineNumber)
        {
            try
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var cmd = connection.CreateCommand(
                            "insert into Logs (EventTimeUtc, Level, Source, Message, Exception) " +
                            "values (@EventTimeUtc, @Level, @Source, @Message, @Exception)");
                        cmd.Bind("@EventTimeUtc", DateTime.UtcNow);
                        cmd.Bind("@Level", IntToDBValue((int)logType));
                        cmd.Bind("@Source", StringToDBValue(string.Format("Source: {0}; MemberName: {1}; Line: {2}", source, memberName, sourceLineNumber)));
                        cmd.Bind("@Message", StringToDBValue(message));
                        cmd.Bind("@Exception", StringToDBValue(exception));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the entry is not stored; its source and message are traced along with
                // the error text so they still reach the trace output.
                MvxTrace.Trace(source);
                MvxTrace.Trace(message);
                MvxTrace.Trace(ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the stored row count is at most maxCountOfMessages, so a count equal
        /// to the limit still passes; a missing table or any error yields false.
        /// </summary>
        public bool CanStoreMessages(int maxCountOfMessages)
        {
            bool result = false;
            try
            {
                if (TableExists())
                {
                    lock (DbLocker)
                    {
                        using (var connection = GetConnection())
                        {
                            result = DBValueToInt(connection.CreateCommand("select count(*) FROM Logs").ExecuteScalar<int>()) <= maxCountOfMessages;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MvxTrace.Trace(ex.Message);
            }
            return result;
        }

        public void DropTable()
        {
            // Passes false so the column check, which can drop the table on its own, is skipped
            // before the explicit drop.
            if (TableExists(false))
            {
                var manager = new DatabaseManager(false);
                manager.DropTable(TableName);
            }
        }

        /// <summary>
        /// Zero when the table is absent or was just dropped by the column check.
        /// </summary>
        public int GetCount()
        {
            if (TableExists())
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        return DBValueToInt(connection.CreateCommand("select count(*) from Logs").ExecuteScalar<int>());
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Pages newest first: with offset 20 and count 10 the query returns the 21st to 30th most
        /// recent entries. An absent table gives an empty list.
        /// </summary>
        public List<LogEntity> Get(int offset, int count)
        {
            if (TableExists())
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var command = connection.CreateCommand("select * from Logs order by EventTimeUtc DESC limit @Count OFFSET @Offset");
                        command.Bind("@Count", IntToDBValue(count));
                        command.Bind("@Offset", IntToDBValue(offset));
                        return command.ExecuteQuery<LogEntity>();
                    }
                }
            }
            return new List<LogEntity>();
        }

        /// <summary>
        /// Looks up Logs in sqlite_master case-insensitively. When checkColumns is true and the
        /// table exists, its columns are compared with the columns array and the table is dropped
        /// if any name is missing, so callers of the default form can change the database as a side
        /// effect.
        /// </summary>
        public bool TableExists(bool checkColumns = true)
        {
            var result = false;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    result = DBValueToInt(connection.CreateCommand("select count(*) FROM sqlite_master WHERE type='table' AND name='Logs' COLLATE NOCASE").ExecuteScalar<int>()) > 0;
                }
            }
            if (result && checkColumns)
            {
                var databaseManager = new DatabaseManager(false);
                var databaseColumns = databaseManager.GetTableColumns(TableName);
                // True when some required name matches no existing column; extra columns in the
                // table do not trigger the drop.
                if (columns.Any(column => databaseColumns.All(item => item.ColumnName != column)))
                {
                    databaseManager.DropTable(TableName);
                    return false;
                }
            }
            return result;
        }
    }
}
