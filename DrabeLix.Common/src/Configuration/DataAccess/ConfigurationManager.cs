/*
 * Keeps one ConfigurationManager per device UID and uses it to push asset and location
 * configurations into the shared AssetContext and LocationContext singletons. Each Configure
 * method rebuilds SQL and related settings through a context builder only when the configuration
 * has changed or a rebuild is forced. It then brings the matching table schema up to date.
 */
using System.Collections.Generic;
using DrabeLix.Common.Configuration.DataAccess.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Managers;
using DrabeLix.Plugins.DeviceUID;
namespace DrabeLix.Common.Configuration.DataAccess
{
    public class ConfigurationManager
    {
        private ConfigurationManager() { }

        /// <summary>
        /// Keyed by device UID; entries are created on first access and never removed.
        /// </summary>
        private static readonly Dictionary<string, ConfigurationManager> instancesCache = new Dictionary<string, ConfigurationManager>();
        
        private static readonly object lockObj = new object();
        public static ConfigurationManager Instance
        {
            get
            {
                lock (lockObj)
                {
                    // The UID is resolved from the MvvmCross IoC container on every access, so
                    // IDeviceUID must be registered before Instance is first read; the lock covers
                    // both the lookup and the insertion into the shared dictionary.
                    var deviceUID = Cirrious.MvvmCross.IoC.MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>().GetDeviceUID();
                    if (!instancesCache.ContainsKey(deviceUID))
                    {
                        instancesCache.Add(deviceUID, new ConfigurationManager());   
                    }
                    return instancesCache[deviceUID];
                }
            }
        }

        public void ConfigureDynamicAsset(DynamicAssetConfiguration assetConfiguration, List<string> capabilities, bool forceConfiguring = false)
        {
            // Static object.Equals compares with the stored configuration and treats two nulls as
            // equal; an unchanged configuration skips all database work unless forceConfiguring is
            // true.
            if (!Equals(assetConfiguration, AssetContext.Instance.AssetConfiguration) || forceConfiguring)
            {
                // The builder reads the assets table schema in its constructor, before
                // MaintainSchema below adds any columns, so its column checks see the table as it
                // stood before this call.
                var assetContextBuilder = new AssetContextBuilder(assetConfiguration, capabilities);
                AssetContext.Instance.AssetConfiguration = assetConfiguration;
                AssetContext.Instance.NotExistingAssetColumns = assetContextBuilder.NotExistingAssetColumns;
                AssetContext.Instance.NameFormat = assetContextBuilder.NameFormat;
                AssetContext.Instance.FirstFieldNameInNameFormat = assetContextBuilder.FirstFieldNameInNameFormat;
                AssetContext.Instance.InsertQuery = assetContextBuilder.InsertSql;
                AssetContext.Instance.InsertAssociatedAssetsQuery = assetContextBuilder.InsertAssociatedAssetsSql;
                AssetContext.Instance.UpdateAssociatedAssetsQuery = assetContextBuilder.UpdateAssociatedAssetsQuery;
                AssetContext.Instance.UpdateQuery = assetContextBuilder.UpdateSql;

                AssetsTableSchemaMaintainer assetsTableSchemaMaintainer = new AssetsTableSchemaMaintainer();
                assetsTableSchemaMaintainer.MaintainSchema(assetConfiguration);
            }
        }

        public void ConfigureDynamicLocation(DynamicLocationConfiguration locationConfiguration, List<string> capabilities, bool forceConfiguring = false)
        {
            if (!Equals(locationConfiguration, LocationContext.Instance.LocationConfiguration) || forceConfiguring)
            {
                var locationContextBuilder = new LocationContextBuilder(locationConfiguration, capabilities);
                LocationContext.Instance.LocationConfiguration = locationConfiguration;
                // The location builder's missing-column list is stored in the property named
                // NotExistingAssetColumns.
                LocationContext.Instance.NotExistingAssetColumns = locationContextBuilder.NotExistingLocationColumns;
                LocationContext.Instance.InsertQuery = locationContextBuilder.InsertSql;
                LocationContext.Instance.UpdateQuery = locationContextBuilder.UpdateSql;
                LocationsTableSchemaMaintainer locationTableSchemaMaintainer = new LocationsTableSchemaMaintainer();
                locationTableSchemaMaintainer.MaintainSchema(locationConfiguration);
            }
        }
    }
}
