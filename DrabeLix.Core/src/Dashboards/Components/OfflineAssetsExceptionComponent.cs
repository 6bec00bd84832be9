/*
 * Builds a ready component for one location without calling Configure. It sets hard-coded DataBar
 * settings refreshing every 30 seconds, a provider bound to that location, and dashboard info
 * carrying only the OfflineAssetsException ComponentID.
 */
namespace DrabeLix.Core.Dashboards.Components
{
    using DrabeLix.Common.Entities.Dashboards;
    using DrabeLix.Common.Entities.Dashboards.Charts;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Core.Dashboards.DataProviders;
    public class OfflineAssetsExceptionComponent : DashboardComponentBase<DashboardComponentSettings, OfflineAssetsExceptionDataProvider>
    {
        /// <summary>
        /// There is no parameterless constructor, so the name-based factory cannot create this
        /// type; callers must construct it with a location.
        /// </summary>
        public OfflineAssetsExceptionComponent(Location location)
        {
            CurrentSettings = new DashboardComponentSettings
            {
                Title = "Assets In Exception Status",
                SecondaryAxisTitle = "Number of Assets",
                PrimaryAxisTitle = "Locations",
                IsAutoRefreshEnabled = true,
                IsCollapsed = true,
                RefreshIntervalSeconds = 30,
                ChartType = ChartType.DataBar,
            };

            CurrentDataProvider = new OfflineAssetsExceptionDataProvider(location);

            DashboardInfo = new DefaultDashboardInfo
            {
                ComponentID = (int)DashBoardCompnents.OfflineAssetsException
            };
        }
    }
}
