/*
 * Keeps a PreloadedViewModelData record in its own SQLite table, created on demand from the entity
 * type. Save reads the current first row and copies its ID onto the item before saving, and Get
 * returns that first row. Both swallow exceptions: Get returns null and Save logs the error.
 */
using System;
using System.Linq;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Log;

namespace DrabeLix.Common.Managers
{
    public class PreloadedViewModelManager : ManagerBase
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(PreloadedViewModelManager));

        /// <summary>
        /// Any exception yields null, the same result as an empty table.
        /// </summary>
        public PreloadedViewModelData Get()
        {
            try
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        return connection.Table<PreloadedViewModelData>().FirstOrDefault();
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A null argument is ignored. Get runs before the lock here is taken, so the ID lookup and
        /// the save are two separate locked steps.
        /// </summary>
        public void Save(PreloadedViewModelData settings)
        {
            try
            {
                if (settings != null)
                {
                    PreloadedViewModelData old = Get();
                    if (old != null)
                    {
                        settings.ID = old.ID;
                    }
                    lock (DbLocker)
                    {
                        using (var connection = GetConnection())
                        {
                            connection.SaveItem(settings);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }
        }

        public void CreateTable()
        {
            if (!TableExists())
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        connection.CreateTable<PreloadedViewModelData>();
                    }
                }
            }
        }

        /// <summary>
        /// Checks sqlite_master case-insensitively for the table named after the entity type.
        /// </summary>
        private bool TableExists()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    if (DBValueToInt(connection.CreateCommand("select count(*) FROM sqlite_master WHERE type='table' AND name='PreloadedViewModelData' COLLATE NOCASE").ExecuteScalar<int>()) > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
        }
    }
}
