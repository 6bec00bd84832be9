/*
 * Counts assets in one location, optionally with its descendants, whose beacon battery is reported
 * low, and returns the count as a single chart item labeled with the location's CompactTitle. It
 * gathers each asset's beacon ID and looks that beacon up in BeaconsCache. It then asks
 * AssetsManager whether the asset's value for the chosen attribute is low against the beacon's
 * critical value. The synchronous overload blocks on a ManualResetEvent until the callback
 * overload, which calls result before returning, delivers its result.
 */
namespace DrabeLix.Core.Dashboards.DataProviders
{

    #region using

    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Client;
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Entities.Dashboards.Charts;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Common.Managers;
    using DrabeLix.Common.Utils;

    #endregion

    public class OfflineAssetsWithLowBatteryLevelDataProvider : DataProviderBase<DefaultOffineChartInfo>
    {
        #region Construction and initialization

        private readonly Location location;

        private readonly AssetsManager assetsManager;

        private readonly LocationsManager locationsManager;

        /// <summary>
        /// required because it is strongly typed
        /// </summary>
        public OfflineAssetsWithLowBatteryLevelDataProvider()
        {
        }

        public OfflineAssetsWithLowBatteryLevelDataProvider(Location location)
        {
            this.location = location;
            assetsManager = new AssetsManager();
            locationsManager = new LocationsManager();
        }

        #endregion

        #region IDataProvider implementation

        public override DefaultChartInfo GetDashboardData(int componentId, bool refreshData)
        {
            DefaultChartInfo chartInfo = null;

            var handle = new ManualResetEvent(false);
            GetDashboardData(componentId, refreshData,
                chartInfoFromCallback =>
                {
                    chartInfo = chartInfoFromCallback;
                    handle.Set();
                });

            handle.WaitOne();

            return chartInfo;
        }

        public override void GetDashboardData(int componentId, bool refreshData, Action<DefaultOffineChartInfo> result)
        {
            var enforce = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.EnforceAssetsToBePlacedInLeafLocationsOnly;

            var locationIDs = new List<int> { location.ID };

            // This is the same location expansion as in the other offline providers: with
            // leaf-only placement enforced, IDs from GetChildLocationIDs for the configured level
            // count are added.
            if (enforce)
            {
                var levelCount = ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration.Levels.Count;
                locationIDs.AddRange(locationsManager.GetChildLocationIDs(location, levelCount));
            }

            var assetTagsBeaconID = assetsManager.GetAssetsBeaconIDByLocation(locationIDs);
            var count = 0;
            foreach (var keyValuePair in assetTagsBeaconID)
            {
                // beaconDevice may be null; the null-conditional reads and the check below skip
                // such assets.
                var beaconDevice = BeaconsCache.Instance.GetBeaconDevice(keyValuePair.Value);
                var attr = beaconDevice?.Sensor1ColumnName;
                // With the v2.0 battery capability, the attribute becomes the fixed
                // VatBatteryCharge. The critical value and the non-empty column-name check still
                // come from the beacon.
                if (AppServiceInfo.Instance.AssetCenterClient.Capabilities.Contains("DrabeLix.BatteryLevel.v2.0"))
                {
                    attr = "VatBatteryCharge";
                }
                // For example, take three assets: one without a cached beacon, one whose beacon
                // has no critical value, and one the manager reports as low. The count is 1.
                if (!string.IsNullOrEmpty(beaconDevice?.Sensor1ColumnName) &&
                beaconDevice.Sensor1CriticalValue.HasValue &&
                assetsManager.IsAssetWithLowBatteryLevel(keyValuePair.Key, attr,
                    beaconDevice.Sensor1CriticalValue.Value))
                {
                    count++;
                }
            }

            var result1 = new EList<ChartDataItem>
            {
            new ChartDataItem
            {
                XValue = location.CompactTitle,
                YValue = count
            }
            };

            result(new DefaultOffineChartInfo
            {
            Data = result1,
            ActualDateTimeUtc = DateTime.UtcNow
            });
        }
        #endregion
    }
}
