/*
 * Counts lost assets for one location, optionally together with its descendant locations, and
 * returns the count as a single chart item labeled with the location's CompactTitle. The callback
 * overload does the work and calls result before returning. The synchronous overload wraps it with
 * a ManualResetEvent and returns whatever the callback delivered.
 */
namespace DrabeLix.Core.Dashboards.DataProviders
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Threading;
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Entities.Dashboards.Charts;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Common.Managers;

    #endregion

    public class OfflineAssetsLostDataProvider : DataProviderBase<DefaultOffineChartInfo>
    {
        #region Construction and initialization

        private readonly DateTime startDate;

        private readonly Location location;

        private readonly AssetsManager assetsManager;

        private readonly LocationsManager locationsManager;

        /// <summary>
        /// required because it is strongly typed
        /// </summary>
        public OfflineAssetsLostDataProvider()
        {
        }

        /// <summary>
        /// GetDashboardData needs an instance built by this constructor; the parameterless one
        /// leaves location and both managers null.
        /// </summary>
        public OfflineAssetsLostDataProvider(DateTime startDate, Location location)
        {
            this.startDate = startDate;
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

            // The wait ends only because the callback overload invokes result on this thread
            // before returning; if result were never called, this wait would not end.
            handle.WaitOne();

            return chartInfo;
        }

        public override void GetDashboardData(int componentId, bool refreshData, Action<DefaultOffineChartInfo> result)
        {
            var enforce = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.EnforceAssetsToBePlacedInLeafLocationsOnly;

            var locationIDs = new List<int> { location.ID };

            // When assets may sit only in leaf locations, the counted set adds the IDs
            // GetChildLocationIDs returns for the configured level count. For example, location 5
            // with children 8 and 9 gives IDs 5, 8 and 9.
            if (enforce)
            {
                var levelCount = ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration.Levels.Count;
                locationIDs.AddRange(locationsManager.GetChildLocationIDs(location, levelCount));
            }

            var assetCount = assetsManager.GetCountLostByLocation(startDate, locationIDs);

            var result1 = new List<ChartDataItem>
            {
            new ChartDataItem
            {
                XValue = location.CompactTitle,
                YValue = assetCount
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
