/*
 * Ties AssetsExceptionChartSettings to MobileAssetsExceptionProvider; Configure, property exposure
 * and the class-name ID all come from DashboardComponentBase.
 */
namespace DrabeLix.Core.Dashboards.Components
{
    #region using

    using DrabeLix.Common.Entities.Dashboards.Charts;
    using DrabeLix.Common.Entities.Dashboards.Charts.AssetsExceptionCharts;
    using DrabeLix.Core.Dashboards.DataProviders;

    #endregion

    public class MobileAssetsExceptionComponent : DashboardComponentBase<AssetsExceptionChartSettings, MobileAssetsExceptionProvider>
    {
    }
}
