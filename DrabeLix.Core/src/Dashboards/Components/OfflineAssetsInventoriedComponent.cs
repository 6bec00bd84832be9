/*
 * Builds a ready Bar-chart component for one location that counts assets inventoried since the
 * start of the inventory period. Settings, provider and dashboard info are set directly here
 * instead of through Configure.
 */
namespace DrabeLix.Core.Dashboards.Components
{
    #region using

    using System;
    using DrabeLix.Common.Entities.Dashboards;
    using DrabeLix.Common.Entities.Dashboards.Charts;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Common.Managers;
    using DrabeLix.Core.Dashboards.DataProviders;

    #endregion

    public class OfflineAssetsInventoriedComponent : DashboardComponentBase<DashboardComponentSettings, OfflineAssetsInventoriedDataProvider>
    {
        public OfflineAssetsInventoriedComponent(Location location)
        {
            CurrentSettings = new DashboardComponentSettings
            {
                Title = "Inventoried Assets",
                PrimaryAxisTitle = "All Inventory Period",
                SecondaryAxisTitle = "Number of Assets",
                IsAutoRefreshEnabled = true,
                IsCollapsed = true,
                RefreshIntervalSeconds = 30,
                ChartType = ChartType.Bar,
            };

		    // The chart covers the inventory period from its start. The end is left open, so each
		    // auto refresh also counts assets inventoried after this component was built.
		    var manager = new InventoryTimeManager();

		    // The start date is read once here and kept by the provider, so later refreshes of
		    // this instance keep this start even if InventoryTimeManager would report a newer one.
		    var startTime = manager.GetStartDate();
	    	var endTime = DateTime.MaxValue;
            CurrentDataProvider = new OfflineAssetsInventoriedDataProvider(startTime, endTime, location);

            // Only ComponentID is set; Name and Settings stay at their defaults.
            DashboardInfo = new DefaultDashboardInfo
            {
                ComponentID = (int)DashBoardCompnents.OfflineAssetsInventoried
            };
        }
    }
}
