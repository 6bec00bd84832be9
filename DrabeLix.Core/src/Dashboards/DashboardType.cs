/*
 * Lists the kinds of dashboard; Main is an alias with the same value, 1, as MainDashboard.
 */
namespace DrabeLix.Core.Dashboards
{
    public enum DashboardType
    {
        MainDashboard = 1,
        Main = MainDashboard,
        LocationsDashboard = 2,
        InventoryDashboard = 3
    }
}
