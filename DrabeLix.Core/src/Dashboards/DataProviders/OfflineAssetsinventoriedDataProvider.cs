/*
 * Counts assets inventoried in one location, optionally with its descendants, between a start and
 * an end date, and returns one chart item per local calendar day. The callback overload queries
 * AssetsManager, groups the timestamped counts by day and calls result before returning. The
 * synchronous overload waits on a ManualResetEvent for that call.
 */
namespace DrabeLix.Core.Dashboards.DataProviders
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Entities.Dashboards.Charts;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Common.Managers;

    #endregion

    public class OfflineAssetsInventoriedDataProvider : DataProviderBase<DefaultOffineChartInfo>
    {
        #region Construction and initialization

        private readonly DateTime startDate;

        private readonly DateTime endDate;

        private readonly Location location;

        private readonly AssetsManager assetsManager;

        private readonly LocationsManager locationsManager;

        /// <summary>
        /// required because it is strongly typed
        /// </summary>
        public OfflineAssetsInventoriedDataProvider()
        {
        }

        /// <summary>
        /// Both dates are fixed for the life of the instance; the inventoried component passes
        /// DateTime.MaxValue as the end.
        /// </summary>
        public OfflineAssetsInventoriedDataProvider(DateTime startDate, DateTime endDate, Location location)
        {
            this.startDate = startDate;
            this.endDate = endDate;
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

            // With leaf-only placement enforced, IDs from GetChildLocationIDs for the configured
            // level count join the location's own ID.
            if (enforce)
            {
                var levelCount = ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration.Levels.Count;
                locationIDs.AddRange(locationsManager.GetChildLocationIDs(location, levelCount));
            }

            // Keys are converted to local time, so entries near midnight may land on a neighboring
            // local day. Sorting before GroupBy puts the day groups in ascending order, since
            // groups follow first appearance. Each day's values are summed, with X being that
            // day's local midnight. For example, entries of 3 and 2 on one day and 4 on the next
            // give two items with Y values 5 and 4. No entries yield an empty Data list.
            var result1 = assetsManager.GetAssetsInventoried(locationIDs, startDate, endDate)
                    .OrderBy(item => item.Key.ToLocalTime())
                    .GroupBy(item => item.Key.ToLocalTime().Date)
                    .Select(
                        groupItem =>
                        new
                        {
                            groupItem,
                            count = groupItem.Sum(item => item.Value)
                        }).Select(
                            a => new ChartDataItem
                            {
                                XValue = a.groupItem.Key,
                                YValue = a.count
                            }).ToList();

                result(new DefaultOffineChartInfo()
                {
                    Data = result1,
                    ActualDateTimeUtc = DateTime.UtcNow
                });
        }

        #endregion
    }
}
