/*
 * Stores string values under integer IDs in the Dictionary table. Its int and bool readers fall
 * back to the caller's default whenever a value is missing, empty or can't be parsed. Writes go
 * through SetValue, which deletes the ID and then inserts it again, and logs any failure instead
 * of throwing. Every method except ApplyIncrementalChanges takes DbLocker and opens its own
 * connection.
 */
namespace DrabeLix.Common.Managers
{
    using System;
    using System.Globalization;
    using Cirrious.MvvmCross.Plugins.Sqlite;
    using Entities;
    using Exceptions;
    using Log;

    /// <summary>
    /// Provides access to the Settings table.
    /// </summary>
    public class SettingsManager : ManagerBase
	{
        private static readonly ILog Log = LogManager.GetLogger(typeof(SettingsManager));

        /// <summary>
        /// Retrieves the value by id.
        /// </summary>
        public string GetValue(int id)
        {
            string retVal;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // LIMIT 1 returns a single value even if several rows share the ID.
                    var command = connection.CreateCommand("select EntryValue from Dictionary where ID = @ID LIMIT 1");
                    command.Bind("@ID", id);
                    retVal = command.ExecuteScalar<string>();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Adds a value to the settings table.
        /// </summary>
        public void SetValue(int id, string value)
        {
            // Overwriting is delete-then-insert. Remove and Add each take the lock on their own,
            // so the pair is not one atomic step. Any error other than DeleteFailedException is
            // only logged, so the caller gets no sign that the value was not saved.
            try
            {
                try
                {
                    Remove(id);
                }
                catch (DeleteFailedException)
                {
                    /* nothing to delete */
                }

                Add(id, value);
            }
            catch (Exception exc)
            {
                Log.Error("Cannot set value for settings.", exc);
            }
        }

        /// <summary>
        /// Adds a value to the settings table.
        /// </summary>
        public void Add(int id, string value)
        {
            // Add inserts without checking for an existing ID; SetValue calls Remove first before
            // it calls this method.
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var command =
                           connection.CreateCommand(
                               "insert into Dictionary (ID, EntryValue) values (@ID, @EntryValue)");
                    command.Bind("@ID", id);
                    command.Bind("@EntryValue", StringToDBValue(value));
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Removes an element from the settings table.
        /// </summary>
        public void Remove(int id)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var command = connection.CreateCommand("delete from Dictionary where ID = @ID");
                    command.Bind("@ID", id);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes all items from the Settings table.
        /// </summary>
        public void Clear()
        {
            // Deletes every entry in one statement, with no transaction.
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var command = connection.CreateCommand("delete from Dictionary");
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Gets int value by its ID.
        /// </summary>
        public int GetIntValue(int id, int defaultValue)
        {
            // Any failure, including a database error, returns defaultValue. For example, "42"
            // gives 42, while "", null or "4x" give the default.
            try
            {
                var value = GetValue(id);
                if (string.IsNullOrEmpty(value))
                {
                    return defaultValue;
                }

                return int.Parse(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Sets int value by its ID.
        /// </summary>
        public void SetIntValue(int id, int value)
        {
            // Invariant culture keeps the stored text in the form GetIntValue parses; for example,
            // 1000 is stored as "1000" with no group separators.
            SetValue(id, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Gets bool value by its ID.
        /// </summary>
        public bool GetBoolValue(int id, bool defaultValue)
        {
            try
            {
                var value = GetValue(id);
                if (string.IsNullOrEmpty(value))
                {
                    return defaultValue;
                }

                // bool.Parse accepts "True" or "false" in any letter case, with surrounding
                // spaces. Values such as "1" or "yes" throw and fall back to defaultValue.
                return bool.Parse(value);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Copies every row of inc_db.Dictionary into Dictionary, replacing any row that conflicts
        /// on a unique key. It uses the caller's connection, which must already have the inc_db
        /// database attached, and it takes no lock of its own.
        /// </summary>
        public void ApplyIncrementalChanges(ISQLiteConnection connection)
        {
            var query = "INSERT OR REPLACE INTO Dictionary \r\n(ID, EntryValue) \r\nSELECT \r\nID, EntryValue\r\nFROM inc_db.Dictionary";

            connection.CreateCommand(query).ExecuteNonQuery();
        }
	}
}
