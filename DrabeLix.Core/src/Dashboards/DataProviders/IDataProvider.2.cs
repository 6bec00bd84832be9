/*
 * Supplies chart data for a component ID, with a flag to refresh the data.
 */
using DrabeLix.Common.Entities.Dashboards.Charts;

namespace DrabeLix.Core.Dashboards.DataProviders
{
    public interface IDataProvider
    {
        DefaultChartInfo GetDashboardData(int componentId, bool refreshData);
    }
}
