/*
 * Builds a ready Doughnut-chart component for one location showing assets lost since the start of
 * the inventory period. Settings, provider and dashboard info are set directly rather than through
 * Configure.
 */
namespace DrabeLix.Core.Dashboards.Components
{
    #region using

    using DrabeLix.Common.Entities.Dashboards;
    using DrabeLix.Common.Entities.Dashboards.Charts;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Common.Managers;
    using DrabeLix.Core.Dashboards.DataProviders;

    #endregion

    public class OfflineAssetsLostComponent : DashboardComponentBase<DashboardComponentSettings, OfflineAssetsLostDataProvider>
    {
        public OfflineAssetsLostComponent(Location location)
        {
            CurrentSettings = new DashboardComponentSettings
            {
                Title = "Lost / Missing Assets",
                PrimaryAxisTitle = "All Inventory Period",
                SecondaryAxisTitle = "Number of Assets",
                IsAutoRefreshEnabled = true,
                IsCollapsed = true,
                RefreshIntervalSeconds = 30,
                ChartType = ChartType.Doughnut,
            };

			var manager = new InventoryTimeManager();
			// The start date is captured once, and the provider keeps it for every refresh.
			var startTime = manager.GetStartDate();

			// Unlike the inventoried component, no end date is given; the provider passes only the
			// start to its count query.
			CurrentDataProvider = new OfflineAssetsLostDataProvider(startTime, location);

            DashboardInfo = new DefaultDashboardInfo
            {
	            ComponentID = (int)DashBoardCompnents.OfflineAssetsLost
            };
        }
    }
}
