/*
 * Creates the dashboard for each screen; the main dashboard takes no arguments, while the
 * locations and inventory dashboards keep the given location for their components.
 */
using DrabeLix.Common.Entities.Locations;

namespace DrabeLix.Core.Dashboards
{
    public static class DashboardFactory
    {
        public static IDashboard GetMainDashboard()
        {
            return new MainDashboard();
        }

        public static IDashboard GetLocationsDashboard(Location location)
        {
            return new LocationsDashboard(location);
        }

        public static IDashboard GetInventoryDashboard(Location location)
        {
            return new InventoryDashboard(location);
        }
    }
}
