/*
 * Keeps one GPS settings row. Get returns the stored row, or stores and returns
 * GpsSettings.Default, and Save reuses that row's ID before saving.
 */
using DrabeLix.Common.Entities;
using Cirrious.MvvmCross.Plugins.Sqlite;
using System.Linq;

namespace DrabeLix.Common.Managers
{
    public class GpsSettingManager : DrabeLixManagerBase
    {
        public GpsSettings Get()
        {
            GpsSettings result;
            lock (DrabeLixManagerBase.Locker)
            {
                using (var db = GetConnection())
                {
                    result = db.Table<GpsSettings>().FirstOrDefault();
                }
            }

            if (result == null)
            {
                // load default and save in database
                result = GpsSettings.Default;
                SaveItem(result);
            }

            return result;
        }

        public void Save(GpsSettings settings)
        {
            if (settings != null)
            {
                // Get ensures a stored row exists, inserting the default if needed. Copying its ID
                // onto settings points SaveItem at that stored row. A null settings argument is
                // ignored.
                var savedSettings = Get();
                if (savedSettings != null)
                {
                    settings.ID = savedSettings.ID;
                }
                SaveItem(settings);
            }
        }
    }
}
