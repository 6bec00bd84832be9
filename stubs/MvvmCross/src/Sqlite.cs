// Stand-in for MvvmCross's Sqlite plug-in (the project's fork of it), written from the project's
// callers: connections, commands, typed dictionary rows, transactions and database files. It hands
// on to NuGet sqlite-net-pcl (SQLite.SQLiteConnection and its SQLitePCL engine); the plug-in's own
// attributes stand beside SQLite.* on the same classes and both sets are honoured.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using SQLitePCL;

namespace Cirrious.MvvmCross.Plugins.Sqlite
{
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;
    using Cirrious.MvvmCross.ExtensionMethods;

    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public TableAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        public ColumnAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AutoIncrementAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreAttribute : Attribute
    {
    }

    /// <summary>An entity stored by SaveItem/DeleteItem, keyed by ID.</summary>
    public interface IBusinessEntity
    {
        int ID { get; set; }
    }

    public interface ISQLiteConnectionFactory
    {
        string EnvironmentFolderPath { get; }
        ISQLiteConnection Create(string address);
        string GetDbPath(string address);
        bool DatabaseExists(string address);
        void DeleteDatabaseFile(string address);
        int GetDbSize(string address);
        int ReadDatabase(string address, out byte[] buffer, int offset, int length);
        void WriteDatabase(string address, List<byte> data, int index, int length);
        void CreateDatabaseBackup(string address, string backupAddress);
        void RestoreDatabaseFromBackup(string address, string backupAddress);
    }

    public interface ISQLiteConnection : IDisposable
    {
        ISQLiteCommand CreateCommand(string cmdText, params object[] args);
        IEnumerable<T> Table<T>() where T : new();
        void CreateTable<T>();
        int SaveItem<T>(T item) where T : IBusinessEntity;
        int DeleteItem<T>(int id) where T : IBusinessEntity, new();
        void Close();
    }

    public interface ISQLiteCommand
    {
        string CommandText { get; set; }
        void Bind(string name, object val);
        void Bind(object val);
        int ExecuteNonQuery();
        T ExecuteScalar<T>();
        List<T> ExecuteQuery<T>() where T : new();
        IEnumerable<T> ExecuteDeferredQuery<T>() where T : new();
        /// <summary>Rows as dictionaries, each value typed by its column's declared type
        /// (looked up in the named table for computed columns); a name the table lacks comes
        /// as SQLite gives it.</summary>
        List<Dictionary<string, object>> ExecuteQuery(string tableName);
        IEnumerable<Dictionary<string, object>> ExecuteDeferredQuery(string tableName);
        /// <summary>Rows as one object[] filled anew for every row.</summary>
        IEnumerable<object[]> ExecuteDeferredQueryWithReusableResultCollection(string tableName, object[] result);
    }

    /// <summary>Begins a transaction on the connection; rolled back on Dispose unless committed.</summary>
    public class SqlTransaction : IDisposable
    {
        private readonly ISQLiteConnection connection;
        private bool open;

        public SqlTransaction(ISQLiteConnection connection)
        {
            this.connection = connection;
            connection.CreateCommand("begin transaction").ExecuteNonQuery();
            open = true;
        }

        public void Commit()
        {
            connection.CreateCommand("commit").ExecuteNonQuery();
            open = false;
        }

        public void Rollback()
        {
            connection.CreateCommand("rollback").ExecuteNonQuery();
            open = false;
        }

        public void Dispose()
        {
            if (open)
            {
                Rollback();
            }
        }
    }

    public class PluginLoader
        : IMvxPluginLoader
        , IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            this.GetService<IMvxPluginManager>().EnsureLoaded<PluginLoader>();
        }
    }

    /// <summary>How an entity type maps to a table: both the plug-in's and sqlite-net's attributes count.</summary>
    internal class EntityMap
    {
        private static readonly Dictionary<Type, EntityMap> Maps = new Dictionary<Type, EntityMap>();

        public string TableName;
        public List<(string Name, PropertyInfo Property, bool IsPK, bool IsAutoInc)> Columns =
            new List<(string, PropertyInfo, bool, bool)>();

        public (string Name, PropertyInfo Property, bool IsPK, bool IsAutoInc) PK
        {
            get { return Columns.FirstOrDefault(c => c.IsPK); }
        }

        public static EntityMap Get(Type type)
        {
            lock (Maps)
            {
                EntityMap map;
                if (!Maps.TryGetValue(type, out map))
                {
                    map = new EntityMap
                    {
                        TableName = type.GetCustomAttribute<TableAttribute>()?.Name
                                    ?? type.GetCustomAttribute<SQLite.TableAttribute>()?.Name
                                    ?? type.Name
                    };
                    foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0
                            || p.IsDefined(typeof(IgnoreAttribute), true) || p.IsDefined(typeof(SQLite.IgnoreAttribute), true))
                        {
                            continue;
                        }

                        var name = p.GetCustomAttribute<ColumnAttribute>()?.Name ?? p.GetCustomAttribute<SQLite.ColumnAttribute>()?.Name ?? p.Name;
                        map.Columns.Add((name, p,
                            p.IsDefined(typeof(PrimaryKeyAttribute), true) || p.IsDefined(typeof(SQLite.PrimaryKeyAttribute), true),
                            p.IsDefined(typeof(AutoIncrementAttribute), true) || p.IsDefined(typeof(SQLite.AutoIncrementAttribute), true)));
                    }

                    Maps[type] = map;
                }

                return map;
            }
        }

        public static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(bool)) return "bit";
            if (type == typeof(long) || type == typeof(ulong)) return "bigint";
            if (type.IsEnum || type == typeof(int) || type == typeof(short) || type == typeof(byte)
                || type == typeof(uint) || type == typeof(ushort) || type == typeof(sbyte)) return "int";
            if (type == typeof(double) || type == typeof(float)) return "float";
            if (type == typeof(decimal)) return "numeric";
            if (type == typeof(string)) return "nvarchar";
            if (type == typeof(DateTime)) return "datetime";
            if (type == typeof(Guid)) return "uniqueidentifier";
            if (type == typeof(byte[])) return "blob";
            throw new NotSupportedException("Don't know about " + type);
        }
    }

    internal class SQLiteConnectionWrapper : ISQLiteConnection
    {
        private readonly SQLite.SQLiteConnection connection;

        public SQLiteConnectionWrapper(string path)
        {
            connection = new SQLite.SQLiteConnection(path, SQLite.SQLiteOpenFlags.ReadWrite | SQLite.SQLiteOpenFlags.Create | SQLite.SQLiteOpenFlags.FullMutex, false);
        }

        internal sqlite3 Handle
        {
            get { return connection.Handle; }
        }

        public ISQLiteCommand CreateCommand(string cmdText, params object[] args)
        {
            var command = new SQLiteCommandWrapper(this, cmdText);
            foreach (var arg in args ?? new object[0])
            {
                command.Bind(arg);
            }

            return command;
        }

        public IEnumerable<T> Table<T>() where T : new()
        {
            return CreateCommand("select * from [" + EntityMap.Get(typeof(T)).TableName + "]").ExecuteQuery<T>();
        }

        public void CreateTable<T>()
        {
            var map = EntityMap.Get(typeof(T));
            var columns = map.Columns.Select(c => "[" + c.Name + "] " + (c.IsAutoInc && c.IsPK ? "integer" : EntityMap.SqlType(c.Property.PropertyType))
                                                  + (c.IsPK ? " primary key" : "") + (c.IsAutoInc ? " autoincrement" : ""));
            CreateCommand("create table if not exists [" + map.TableName + "] (" + string.Join(", ", columns) + ")").ExecuteNonQuery();
        }

        public int SaveItem<T>(T item) where T : IBusinessEntity
        {
            var map = EntityMap.Get(typeof(T));
            var insert = map.PK.IsAutoInc && item.ID == 0;
            var columns = map.Columns.Where(c => !(insert && c.IsPK)).ToList();
            var command = CreateCommand(
                (insert ? "insert" : "insert or replace") + " into [" + map.TableName + "] (" + string.Join(", ", columns.Select(c => "[" + c.Name + "]"))
                + ") values (" + string.Join(", ", columns.Select(c => "?")) + ")",
                columns.Select(c => c.Property.GetValue(item)).ToArray());
            var count = command.ExecuteNonQuery();
            if (insert)
            {
                item.ID = (int)raw.sqlite3_last_insert_rowid(Handle);
            }

            return count;
        }

        public int DeleteItem<T>(int id) where T : IBusinessEntity, new()
        {
            var map = EntityMap.Get(typeof(T));
            return CreateCommand("delete from [" + map.TableName + "] where [" + (map.PK.Name ?? "ID") + "] = ?", id).ExecuteNonQuery();
        }

        public void Close()
        {
            connection.Close();
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    internal class SQLiteCommandWrapper : ISQLiteCommand
    {
        // Whole seconds, as the project's converters cut them: a cut value read back compares equal.
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private readonly SQLiteConnectionWrapper connection;
        private readonly List<KeyValuePair<string, object>> bindings = new List<KeyValuePair<string, object>>();

        public SQLiteCommandWrapper(SQLiteConnectionWrapper connection, string commandText)
        {
            this.connection = connection;
            CommandText = commandText;
        }

        public string CommandText { get; set; }

        public void Bind(string name, object val)
        {
            bindings.Add(new KeyValuePair<string, object>(name, val));
        }

        public void Bind(object val)
        {
            Bind(null, val);
        }

        public int ExecuteNonQuery()
        {
            var statement = Prepare();
            try
            {
                while (Step(statement))
                {
                }

                return raw.sqlite3_changes(connection.Handle);
            }
            finally
            {
                statement.Dispose();
            }
        }

        public T ExecuteScalar<T>()
        {
            var statement = Prepare();
            try
            {
                if (Step(statement) && raw.sqlite3_column_type(statement, 0) != raw.SQLITE_NULL)
                {
                    return (T)Read(statement, 0, typeof(T));
                }

                return default(T);
            }
            finally
            {
                statement.Dispose();
            }
        }

        public List<T> ExecuteQuery<T>() where T : new()
        {
            return ExecuteDeferredQuery<T>().ToList();
        }

        public IEnumerable<T> ExecuteDeferredQuery<T>() where T : new()
        {
            var map = EntityMap.Get(typeof(T));
            using (var statement = Prepare())
            {
                var properties = new PropertyInfo[raw.sqlite3_column_count(statement)];
                for (var i = 0; i < properties.Length; i++)
                {
                    var name = raw.sqlite3_column_name(statement, i).utf8_to_string();
                    properties[i] = map.Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)).Property;
                }

                while (Step(statement))
                {
                    var item = new T();
                    for (var i = 0; i < properties.Length; i++)
                    {
                        if (properties[i] != null)
                        {
                            properties[i].SetValue(item, Read(statement, i, properties[i].PropertyType));
                        }
                    }

                    yield return item;
                }
            }
        }

        public List<Dictionary<string, object>> ExecuteQuery(string tableName)
        {
            return ExecuteDeferredQuery(tableName).ToList();
        }

        public IEnumerable<Dictionary<string, object>> ExecuteDeferredQuery(string tableName)
        {
            foreach (var row in ExecuteRows(tableName, null))
            {
                var result = new Dictionary<string, object>();
                for (var i = 0; i < row.Names.Length; i++)
                {
                    result[row.Names[i]] = row.Values[i];
                }

                yield return result;
            }
        }

        public IEnumerable<object[]> ExecuteDeferredQueryWithReusableResultCollection(string tableName, object[] result)
        {
            return ExecuteRows(tableName, result).Select(row => row.Values);
        }

        /// <summary>Runs the query and yields each row's values typed by the columns' declared
        /// types, in a new array or in the one handed over.</summary>
        private IEnumerable<(string[] Names, object[] Values)> ExecuteRows(string tableName, object[] reuse)
        {
            Dictionary<string, string> tableTypes = null;
            using (var statement = Prepare())
            {
                var count = raw.sqlite3_column_count(statement);
                var names = new string[count];
                var declared = new string[count];
                for (var i = 0; i < count; i++)
                {
                    names[i] = raw.sqlite3_column_name(statement, i).utf8_to_string();
                    declared[i] = raw.sqlite3_column_decltype(statement, i).utf8_to_string();
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        // A name the table lacks (an alias of another column) comes as SQLite gives it.
                        tableTypes = tableTypes ?? TableTypes(tableName);
                        string tableType;
                        declared[i] = tableTypes.TryGetValue(names[i], out tableType) ? declared[i] ?? tableType : null;
                    }
                }

                while (Step(statement))
                {
                    var row = reuse ?? new object[count];
                    for (var i = 0; i < count && i < row.Length; i++)
                    {
                        var storage = raw.sqlite3_column_type(statement, i);
                        row[i] = storage == raw.SQLITE_NULL ? null : Read(statement, i, DeclaredType(declared[i], storage));
                    }

                    yield return (names, row);
                }
            }
        }

        private Dictionary<string, string> TableTypes(string tableName)
        {
            var types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (var statement = Prepare("pragma table_info([" + tableName + "])", false))
            {
                while (Step(statement))
                {
                    types[raw.sqlite3_column_text(statement, 1).utf8_to_string()] = raw.sqlite3_column_text(statement, 2).utf8_to_string();
                }
            }

            return types;
        }

        private static Type DeclaredType(string declared, int storage)
        {
            var type = (declared ?? string.Empty).ToLowerInvariant();
            if (type.Contains("bigint")) return typeof(long);
            if (type.Contains("int")) return typeof(int);
            if (type.Contains("bit") || type.Contains("bool")) return typeof(bool);
            if (type.Contains("date") || type.Contains("time")) return typeof(DateTime);
            if (type.Contains("char") || type.Contains("text") || type.Contains("clob") || type.Contains("uniqueidentifier")) return typeof(string);
            if (type.Contains("real") || type.Contains("floa") || type.Contains("doub")) return typeof(double);
            if (type.Contains("dec") || type.Contains("num") || type.Contains("money")) return typeof(decimal);
            if (type.Contains("blob") || type.Contains("binary") || type.Contains("image")) return typeof(byte[]);
            switch (storage)
            {
                case raw.SQLITE_INTEGER: return typeof(int);
                case raw.SQLITE_FLOAT: return typeof(double);
                case raw.SQLITE_BLOB: return typeof(byte[]);
                default: return typeof(string);
            }
        }

        private static object Read(sqlite3_stmt statement, int index, Type type)
        {
            var storage = raw.sqlite3_column_type(statement, index);
            var underlying = Nullable.GetUnderlyingType(type);
            if (storage == raw.SQLITE_NULL)
            {
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            }

            type = underlying ?? type;
            if (type == typeof(string)) return raw.sqlite3_column_text(statement, index).utf8_to_string();
            if (type == typeof(byte[])) return raw.sqlite3_column_blob(statement, index).ToArray();
            if (type == typeof(bool))
            {
                var text = raw.sqlite3_column_text(statement, index).utf8_to_string();
                bool parsed;
                return storage == raw.SQLITE_TEXT && bool.TryParse(text, out parsed) ? parsed : raw.sqlite3_column_int64(statement, index) != 0;
            }

            if (type == typeof(DateTime))
            {
                return storage == raw.SQLITE_INTEGER
                    ? new DateTime(raw.sqlite3_column_int64(statement, index))
                    : DateTime.Parse(raw.sqlite3_column_text(statement, index).utf8_to_string(), CultureInfo.InvariantCulture);
            }

            if (type == typeof(Guid)) return Guid.Parse(raw.sqlite3_column_text(statement, index).utf8_to_string());
            if (type.IsEnum) return Enum.ToObject(type, raw.sqlite3_column_int64(statement, index));
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
            {
                return Convert.ChangeType(raw.sqlite3_column_double(statement, index), type, CultureInfo.InvariantCulture);
            }

            if (type == typeof(object))
            {
                return Read(statement, index, DeclaredType(null, storage));
            }

            return Convert.ChangeType(raw.sqlite3_column_int64(statement, index), type, CultureInfo.InvariantCulture);
        }

        private sqlite3_stmt Prepare()
        {
            return Prepare(CommandText, true);
        }

        private sqlite3_stmt Prepare(string sql, bool bind)
        {
            sqlite3_stmt statement;
            if (raw.sqlite3_prepare_v2(connection.Handle, sql, out statement) != raw.SQLITE_OK)
            {
                throw Error(raw.SQLITE_ERROR);
            }

            var position = 0;
            foreach (var binding in bind ? bindings : new List<KeyValuePair<string, object>>())
            {
                var index = binding.Key == null ? ++position : raw.sqlite3_bind_parameter_index(statement, binding.Key);
                if (index > 0)
                {
                    BindValue(statement, index, binding.Value);
                }
            }

            return statement;
        }

        private static void BindValue(sqlite3_stmt statement, int index, object value)
        {
            if (value == null || value is DBNull) raw.sqlite3_bind_null(statement, index);
            else if (value is string s) raw.sqlite3_bind_text(statement, index, s);
            else if (value is bool b) raw.sqlite3_bind_int64(statement, index, b ? 1 : 0);
            else if (value is double || value is float || value is decimal) raw.sqlite3_bind_double(statement, index, Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (value is DateTime d) raw.sqlite3_bind_text(statement, index, d.ToString(DateFormat, CultureInfo.InvariantCulture));
            else if (value is byte[] bytes) raw.sqlite3_bind_blob(statement, index, bytes);
            else if (value is Guid || value is char) raw.sqlite3_bind_text(statement, index, value.ToString());
            else raw.sqlite3_bind_int64(statement, index, Convert.ToInt64(value, CultureInfo.InvariantCulture));
        }

        private bool Step(sqlite3_stmt statement)
        {
            var result = raw.sqlite3_step(statement);
            if (result == raw.SQLITE_ROW)
            {
                return true;
            }

            if (result == raw.SQLITE_DONE)
            {
                return false;
            }

            throw Error(result);
        }

        private Exception Error(int result)
        {
            return SQLite.SQLiteException.New((SQLite.SQLite3.Result)result, raw.sqlite3_errmsg(connection.Handle).utf8_to_string());
        }

        public override string ToString()
        {
            return CommandText;
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.Sqlite.Droid
{
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;
    using Cirrious.MvvmCross.ExtensionMethods;

    public class Plugin : IMvxPlugin, IMvxServiceProducer<ISQLiteConnectionFactory>
    {
        public void Load()
        {
            this.RegisterServiceInstance<ISQLiteConnectionFactory>(new MvxDroidSQLiteConnectionFactory());
        }
    }

    /// <summary>Database files live in the app's data folder (see MvxDataFolder).</summary>
    public class MvxDroidSQLiteConnectionFactory : ISQLiteConnectionFactory
    {
        /// <summary>
        /// Points at the folder MvxDataFolder picks, not at the personal folder that MvvmCross's
        /// Android factory uses, so every address below resolves there.
        /// </summary>
        public string EnvironmentFolderPath
        {
            get { return Cirrious.MvvmCross.Platform.MvxDataFolder.Path; }
        }

        public ISQLiteConnection Create(string address)
        {
            return new SQLiteConnectionWrapper(GetDbPath(address));
        }

        public string GetDbPath(string address)
        {
            return Path.Combine(EnvironmentFolderPath, address);
        }

        public bool DatabaseExists(string address)
        {
            return System.IO.File.Exists(GetDbPath(address));
        }

        public void DeleteDatabaseFile(string address)
        {
            System.IO.File.Delete(GetDbPath(address));
        }

        public int GetDbSize(string address)
        {
            var file = new FileInfo(GetDbPath(address));
            return file.Exists ? (int)file.Length : 0;
        }

        public int ReadDatabase(string address, out byte[] buffer, int offset, int length)
        {
            using (var stream = System.IO.File.OpenRead(GetDbPath(address)))
            {
                stream.Position = offset;
                buffer = new byte[length];
                var read = 0;
                int count;
                while (read < length && (count = stream.Read(buffer, read, length - read)) > 0)
                {
                    read += count;
                }

                Array.Resize(ref buffer, read);
                return read;
            }
        }

        public void WriteDatabase(string address, List<byte> data, int index, int length)
        {
            using (var stream = new FileStream(GetDbPath(address), FileMode.Append))
            {
                stream.Write(data.GetRange(index, length).ToArray(), 0, length);
            }
        }

        public void CreateDatabaseBackup(string address, string backupAddress)
        {
            System.IO.File.Copy(GetDbPath(address), GetDbPath(backupAddress), true);
        }

        public void RestoreDatabaseFromBackup(string address, string backupAddress)
        {
            System.IO.File.Copy(GetDbPath(backupAddress), GetDbPath(address), true);
        }
    }
}

namespace Cirrious.MvvmCross.Platform
{
    /// <summary>The app's data folder on the real file system: $DRABELIX_DATA, else the user's
    /// local application data folder + DrabeLix. Created on first use.</summary>
    public static class MvxDataFolder
    {
        public static string Path
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("DRABELIX_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "DrabeLix");
                }

                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
