/*
 * Describes a dashboard chart component that is configured from a DefaultDashboardInfo and exposes
 * that info, its settings and the data provider for its charts.
 */
using DrabeLix.Common.Entities.Dashboards;
using DrabeLix.Common.Entities.Dashboards.Charts;
using DrabeLix.Core.Dashboards.DataProviders;

namespace DrabeLix.Core.Dashboards.Components
{
    public interface IDashboardComponent
    {
        DefaultDashboardInfo DashboardInfo { get; }
        IDataProvider DataProvider { get; }
        DashboardComponentSettings Settings { get; }

        void Configure(DefaultDashboardInfo settings);
    }
}
