/*
 * Keeps one shared asset data-access context per device. The Instance getter asks the MvvmCross
 * IoC container for the current device UID and returns the object cached for it, creating that
 * object on first request. Callers fill the public properties. IgnoreColumn then checks names
 * against NotExistingAssetColumns.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.IoC;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Plugins.DeviceUID;
using DrabeLix.Common.Managers;

namespace DrabeLix.Common.Configuration.DataAccess
{
    public class AssetContext
    {
        /// <summary>
        /// Keyed by device UID. Nothing in this class removes entries, so each UID keeps its
        /// context for the life of the process.
        /// </summary>
        private static readonly Dictionary<string, AssetContext> instancesCache = new Dictionary<string, AssetContext>();
        private static readonly object lockObj = new object();

        public List<string> NotExistingAssetColumns { get; set; }
        public DynamicAssetConfiguration AssetConfiguration { get; set; }
        public string InsertQuery { get; set; }
        public string UpdateQuery { get; set; }
        public string NameFormat { get; set; }
        public string FirstFieldNameInNameFormat { get; set; }
        public string InsertAssociatedAssetsQuery { get; set; }
        public string UpdateAssociatedAssetsQuery { get; set; }
        

        private AssetContext()
        {
        }

        public static AssetContext Instance
        {
            get
            {
                // The lock makes the check and the add a single step. Without it, two threads
                // asking for a new UID could both call Add, and the second call would throw on the
                // duplicate key.
                lock (lockObj)
                {
                    var deviceUid =  MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>().GetDeviceUID();

                    if (!instancesCache.ContainsKey(deviceUid))
                        instancesCache.Add(deviceUid, new AssetContext());

                    return instancesCache[deviceUid];
                }
            }
        }

        public bool IgnoreColumn(string columnName)
        {
            if (NotExistingAssetColumns == null)
                return false;

            if (columnName == null)
                return false;

            // Both sides are upper-cased, so the match ignores case: with NotExistingAssetColumns
            // = ["Color"], a call with "COLOR" returns true. A null list or a null name returns
            // false.
            return NotExistingAssetColumns.Any(c => c.ToUpper() == columnName.ToUpper());
        }
    }
}
