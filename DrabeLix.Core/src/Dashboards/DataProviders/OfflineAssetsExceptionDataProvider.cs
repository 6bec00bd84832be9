/*
 * Builds an exception-count chart for one location from local managers, without a remote call. The
 * count covers the location alone or, when the leaf-placement setting is on, also its child
 * locations, and it comes back as a single data point stamped with the current UTC time. The
 * blocking overload waits on the callback overload, which calls back before it returns.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Entities.Dashboards.Charts;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;

namespace DrabeLix.Core.Dashboards.DataProviders
{
    public class OfflineAssetsExceptionDataProvider : DataProviderBase<DefaultOffineChartInfo>
    {
        #region Fields

        private readonly Location location;
        private readonly AssetsManager assetsManager;
        private readonly LocationsManager locationsManager;
        #endregion

        #region Constructor

        /// <summary>
        /// Leaves the location and both managers null; only the other constructor sets the fields
        /// that GetDashboardData reads.
        /// </summary>
        public OfflineAssetsExceptionDataProvider()
        { }
        public OfflineAssetsExceptionDataProvider(Location location)
        {
            this.location = location;
            this.assetsManager = new AssetsManager();
            this.locationsManager = new LocationsManager();
        }

        #endregion

        #region Methods

        public override DefaultChartInfo GetDashboardData(int componentId, bool refreshData)
        {
            DefaultChartInfo chartInfo = null;
            var syncObject = new System.Threading.ManualResetEvent(false);
            GetDashboardData(componentId, refreshData, result =>
            {
                chartInfo = result;
                syncObject.Set();
            });
            syncObject.WaitOne();
            return chartInfo;
        }

        public override void GetDashboardData(int componentId, bool refreshData, Action<DefaultOffineChartInfo> result)
        {
            bool showItemsFromlowerLevels = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.EnforceAssetsToBePlacedInLeafLocationsOnly;
            var locationsIds = new List<int> { location.ID };
            // When the configuration enforces leaf-only asset placement, the child location IDs
            // are added, passing the number of configured location levels to GetChildLocationIDs.
            if (showItemsFromlowerLevels)
            {
                var levelsCount = ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration.Levels.Count;
                locationsIds.AddRange(this.locationsManager.GetChildLocationIDs(location,levelsCount));
            }
            var count = assetsManager.GetCountExceptionByLocation(locationsIds);


            // A single data point: the location's compact title as X and the exception count
            // across all collected IDs as Y.
            List<ChartDataItem> data = new List<ChartDataItem>{new ChartDataItem()
            {
                XValue = location.CompactTitle,
                YValue = count
             }};

            DefaultOffineChartInfo chartData = new DefaultOffineChartInfo()
            {
                Data = data,
                ActualDateTimeUtc = DateTime.UtcNow
            };

            // Invoked synchronously, so the blocking overload's event is already set by the time
            // it waits.
            result(chartData);
        }
        #endregion


    }
}
