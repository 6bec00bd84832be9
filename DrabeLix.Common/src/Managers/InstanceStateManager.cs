/*
 * Stores named state entries in the InstanceStateData table, where each row holds a dictionary of
 * values serialized to XML in XmlValues. AddOrUpdate turns Values into XML before saving, and Get
 * and GetAll parse XmlValues back into Values, so a value saved as the number 2 is read back as
 * the string "2". Most methods call TableExists first and quietly return false, an empty list or
 * nothing when the table is missing, so CreateTable should run before entries are written. Get,
 * GetAll and AddOrUpdate swallow exceptions and return null, a partial list or nothing instead.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.Managers
{
    public class InstanceStateManager : ManagerBase
    {
        /// <summary>
        /// True only when the table exists and holds at least one row; the existence check and the
        /// count each take DbLocker separately.
        /// </summary>
        public bool HaveInstanceState
        {
            get
            {
                if (TableExists())
                {
                    lock (DbLocker)
                    {
                        using (var connection = GetConnection())
                        {
                            var count = connection.CreateCommand("select count(1) FROM InstanceStateData").ExecuteScalar<int>();
                            return DBValueToInt(count) > 0;
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Returns the entry with this key, or null when there is none. Any failure, such as a
        /// missing table or malformed XML, also yields null.
        /// </summary>
        public InstanceStateData Get(string instanceKey)
        {
            try
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var result = connection.Table<InstanceStateData>().FirstOrDefault(item => item.InstanceKey == instanceKey);
                        if (result != null)
                        {
                            result.Values = this.DictionaryFromXml(result.XmlValues);
                        }
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Counts rows with this key rather than loading them, so no XML is parsed.
        /// </summary>
        public bool ContainsKey(string instanceKey)
        {
            if (TableExists())
            {
                lock (DbLocker)
                {
                    using (var connection = this.GetConnection())
                    {
                        var command = connection.CreateCommand("select count(1) FROM InstanceStateData where InstanceKey = @InstanceKey");
                        command.Bind("@InstanceKey", instanceKey);
                        var count = command.ExecuteScalar<int>();
                        return DBValueToInt(count) > 0;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns an empty list when the table does not exist.
        /// </summary>
        public List<string> GetAllKey()
        {
            if (TableExists())
            {
                lock (DbLocker)
                {
                    using (var connection = this.GetConnection())
                    {
                        return connection.Table<InstanceStateData>().Select(item => item.InstanceKey).ToList();
                    }
                }
            }
            return new List<string>();
        }
        /// <summary>
        /// ret is created outside the try, so the catch returns whatever was collected before the
        /// failure. If the third row's XML is malformed, for example, the first two entries are
        /// still returned.
        /// </summary>
        public List<InstanceStateData> GetAll()
        {
            var ret = new EList<InstanceStateData>();
            try
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        foreach (var item in connection.Table<InstanceStateData>())
                        {
                            if (item != null)
                            {
                                item.Values = this.DictionaryFromXml(item.XmlValues);
                                ret.Add(item);
                            }
                        }
                        return ret;
                    }
                }
            }
            catch
            {
                return ret;
            }
        }
        /// <summary>
        /// Does nothing when the table is missing; an unknown key deletes nothing.
        /// </summary>
        public void Remove(string instanceKey)
        {
            if (TableExists())
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var command = connection.CreateCommand("delete from InstanceStateData where InstanceKey = @InstanceKey");
                        command.Bind("@InstanceKey", instanceKey);
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
        public void Clear()
        {
            if (TableExists())
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var command = connection.CreateCommand("delete from InstanceStateData");
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
        /// <summary>
        /// Reuses the ID of an existing entry with the same key so that the save targets that row.
        /// Any error is discarded, so a failed save gives no sign to the caller.
        /// </summary>
        public void AddOrUpdate(InstanceStateData settings)
        {
            try
            {
                if (settings != null)
                {
                    // Get runs and releases DbLocker before the save takes it again, so another
                    // writer can slip in between the two steps.
                    InstanceStateData exist = this.Get(settings.InstanceKey);
                    if (exist != null)
                    {
                        settings.ID = exist.ID;
                    }
                    lock (DbLocker)
                    {
                        using (var connection = GetConnection())
                        {
                            // Values must be non-null, and each key must be a valid XML element
                            // name. A key such as "my key" makes the XElement constructor throw,
                            // and the outer catch discards that error.
                            settings.XmlValues = this.DictionaryToXml(settings.Values);
                            connection.SaveItem(settings);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Creates the table only when it is absent, so calling this more than once is harmless.
        /// </summary>
        public void CreateTable()
        {
            if (!TableExists())
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        connection.CreateTable<InstanceStateData>();
                    }
                }
            }
        }

        /// <summary>
        /// Matches the table name case-insensitively in sqlite_master.
        /// </summary>
        private bool TableExists()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var count =
                        connection.CreateCommand(
                            @"select count(*) FROM sqlite_master WHERE type='table' AND name='InstanceStateData' COLLATE NOCASE")
                            .ExecuteScalar<int>();
                    return count > 0;
                }
            }
        }

        /// <summary>
        /// Each entry becomes a child element named after its key, with its value as content:
        /// {"Page": 2} gives &lt;root&gt;&lt;Page&gt;2&lt;/Page&gt;&lt;/root&gt;.
        /// </summary>
        private string DictionaryToXml(Dictionary<string, object> dictionary)
        {
            XElement xml = new XElement("root",
                from kv in dictionary
                select new XElement(kv.Key, kv.Value)
            );
            return xml.ToString();
        }

        /// <summary>
        /// A null or empty string gives an empty dictionary. Otherwise each child element becomes a
        /// key, mapped to the element's text as a string.
        /// </summary>
        private Dictionary<string, object> DictionaryFromXml(string xmlString)
        {
            if (!string.IsNullOrEmpty(xmlString))
            {
                var el = XElement.Parse(xmlString);
                return el.Elements().ToDictionary(el2 => el2.Name.LocalName, el2 => (object)el2.Value);
            }
            return new Dictionary<string, object>();
        }
    }
}
