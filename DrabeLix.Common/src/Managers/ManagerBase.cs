/*
 * Base for the data managers: each instance holds its own DatabaseManager for opening SQLite
 * connections, while one static lock object is shared by every subclass so database access is
 * serialized across all of them. Static helpers build chunked "in" filters and convert between CLR
 * values and the loose objects written to or read from the database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Managers
{
    public class ManagerBase
    {
        private readonly DatabaseManager dbManager;
        /// <summary>
        /// Static, so every manager instance and subclass locks on the same object; callers hold it
        /// for the whole life of each connection they open.
        /// </summary>
        public static object DbLocker = new object();
        public ManagerBase()
        {
            dbManager = new DatabaseManager();
        }

        protected ISQLiteConnection GetConnection()
        {
            return dbManager.GetConnection();
        }

        protected void SetupTriggersMode(ISQLiteConnection connection)
        {
            var cmd = connection.CreateCommand("PRAGMA recursive_triggers = ON;");
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Splits values into "field in (...)" fragments of at most blockSize items, produced
        /// lazily. With values 1..5 and blockSize 2 it yields "LocationID in (1,2) ", "LocationID
        /// in (3,4) " and "LocationID in (5) "; an empty list yields nothing, and a blockSize of
        /// zero or below still emits one value per fragment.
        /// </summary>
        public static IEnumerable<string> GetFilterQueryForIntegerField(string fieldName, IList<int> values, int blockSize)
        {
            var offset = 0;
            while (offset < values.Count)
            {
                var query = new StringBuilder(fieldName);
                query.Append(" in (");
                var stringOffset = offset;
                // The first value is written before the inner loop, so every fragment holds at
                // least one value.
                query.Append(values[offset++]);
                while (offset < values.Count && offset < stringOffset + blockSize)
                {
                    query.AppendFormat(",{0}", values[offset]);
                    offset++;
                }
                query.Append(") ");
                yield return query.ToString();
            }
        }

        protected static object StringToDBValue(string value)
        {
            return value;
        }

        protected static object BoolToDBValue(bool value)
        {
            return value ? 1 : 0;
        }

        protected static object IntToDBValue(int value)
        {
            // Both branches give the same number; the value is boxed unchanged.
            return value == 0 ? 0 : value;
        }

        protected static int DBValueToInt(object value)
        {
            // Null reads as 0; other values go through Convert.ToInt32, so a boxed long or numeric
            // string is accepted.
            return (value != null) ? Convert.ToInt32(value) : 0;
        }

        protected static decimal DBValueToDecimal(object value)
        {
            return (value != null) ? Convert.ToDecimal(value) : decimal.Zero;
        }

        protected static double DBValueToDouble(object value)
        {
            return (value != null) ? Convert.ToDouble(value) : 0;
        }

        protected static string DBValueToString(object value)
        {
            // A direct cast: a non-null value that is not a string throws InvalidCastException.
            return value == null ? null : (string)value;
        }

        protected static Guid? DBValueToNullableGuid(object value)
        {
            // Parses the value's ToString form; null and unparsable text both give null.
            if (value != null)
            {
                Guid result;
                if (Guid.TryParse(value.ToString(), out result))
                {
                    return result;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Same parsing, but failures give Guid.Empty rather than null.
        /// </summary>
        protected static Guid DBValueToGuid(object value)
        {
            if (value != null)
            {
                Guid result;
                if (Guid.TryParse(value.ToString(), out result))
                {
                    return result;
                }
                return new Guid();
            }
            return new Guid();
        }

        protected static byte[] DBValueToByteArray(object value)
        {
            return (value != null) ? (byte[])value : new byte[0];
        }

        protected static bool DBValueToBool(object value)
        {
            // Unboxes directly, so a non-null value must be a boxed bool; null gives false.
            return (value != null) && (bool)value;
        }

        protected static bool? DBValueToNullableBool(object value)
        {
            return (value != null) ? (bool?)value : null;
        }

        protected static int? DBValueToNullableInt(object value)
        {
            return (value != null) ? (int?)value : null;
        }

        protected static object NullableIntToDBValue(int? value)
        {
            return !value.HasValue ? null : (object)value.Value;
        }
    }
}
