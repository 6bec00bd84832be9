/*
 * Builds a ready Column-chart component for one location that counts assets whose beacon battery
 * reads low. Its settings are hard-coded to refresh every 30 seconds, and its dashboard info
 * carries only its ComponentID.
 */
namespace DrabeLix.Core.Dashboards.Components
{
    #region using

    using DrabeLix.Common.Entities.Dashboards;
    using DrabeLix.Common.Entities.Dashboards.Charts;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Core.Dashboards.DataProviders;

    #endregion

    public class OfflineAssetsWithLowBatteryLevelComponent : DashboardComponentBase<DashboardComponentSettings, OfflineAssetsWithLowBatteryLevelDataProvider>
    {
        public OfflineAssetsWithLowBatteryLevelComponent(Location location)
        {
            CurrentSettings = new DashboardComponentSettings
            {
                Title = "Assets With Low Beacon Battery Level",
                SecondaryAxisTitle = "Number of Assets",
                PrimaryAxisTitle = "Locations",
                IsAutoRefreshEnabled = true,
                IsCollapsed = true,
                RefreshIntervalSeconds = 30,
                ChartType = ChartType.Column,
            };

            // The provider takes only the location; which assets count as low is decided on each
            // refresh from cached beacon data.
            CurrentDataProvider = new OfflineAssetsWithLowBatteryLevelDataProvider(location);

            DashboardInfo = new DefaultDashboardInfo
            {
                ComponentID = (int)DashBoardCompnents.OfflineAssetsWithLowBatteryLevel
            };
        }
    }
}
