/*
 * Ties AssetsLostChartSettings to MobileAssetsLostDataProvider, inheriting Configure and every
 * other member unchanged from DashboardComponentBase.
 */
namespace DrabeLix.Core.Dashboards.Components
{
    #region using

    using DrabeLix.Common.Entities.Dashboards.Charts;
    using DrabeLix.Common.Entities.Dashboards.Charts.AssetsLostCharts;
    using DrabeLix.Core.Dashboards.DataProviders;

    #endregion

    public class MobileAssetsLostComponent : DashboardComponentBase<AssetsLostChartSettings, MobileAssetsLostDataProvider>
    {
    }
}
