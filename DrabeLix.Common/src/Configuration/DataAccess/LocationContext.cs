/*
 * Uses the same per-device pattern for locations. Instance resolves the device UID through the
 * MvvmCross IoC container under a lock, then returns the LocationContext cached for that UID,
 * creating it on first use. IgnoreColumn matches names against NotExistingAssetColumns, ignoring
 * case.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.IoC;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Plugins.DeviceUID;

namespace DrabeLix.Common.Configuration.DataAccess
{
    public class LocationContext
    {
        /// <summary>
        /// Keyed by device UID. Nothing in this class removes entries.
        /// </summary>
        private static readonly Dictionary<string, LocationContext> instancesCache = new Dictionary<string, LocationContext>();
        private static readonly object lockObj = new object();

        public static LocationContext Instance
        {
            get
            {
                // Makes the contains-check and the Add atomic, so concurrent first requests for
                // one UID cannot both add it and throw on the duplicate key.
                lock (lockObj)
                {
                    var deviceUid = MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>().GetDeviceUID();

                    if (!instancesCache.ContainsKey(deviceUid))
                        instancesCache.Add(deviceUid, new LocationContext());

                    return instancesCache[deviceUid];
                }
            }
        }

        private LocationContext()
        {
        }

        public List<string> NotExistingAssetColumns { get; set; }
        public DynamicLocationConfiguration LocationConfiguration { get; set; }
        public string InsertQuery { get; set; }
        public string UpdateQuery { get; set; }

        public bool IgnoreColumn(string columnName)
        {
            if (NotExistingAssetColumns == null)
                return false;

            if (columnName == null)
                return false;

            // Upper-cases both sides before comparing. Returns false when the list or the name is
            // null.
            return NotExistingAssetColumns.Any(c => c.ToUpper() == columnName.ToUpper());
        }
    }
}
