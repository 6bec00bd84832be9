/*
 * Fetches lost asset chart data through the asset center client's reports manager. The blocking
 * overload calls the callback overload, waits on a reset event set inside the callback, and then
 * returns the chart it captured.
 */
using System;
using System.Threading;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Dashboards.Charts;
using DrabeLix.Common.Entities.Dashboards.Charts.AssetsLostCharts;

namespace DrabeLix.Core.Dashboards.DataProviders
{
    public class MobileAssetsLostDataProvider : DataProviderBase<AssetsLostChartInfo>
    {
        public override DefaultChartInfo GetDashboardData(int componentId, bool refreshData)
        {
            DefaultChartInfo chartInfo = null;
            var syncObject = new ManualResetEvent(false);
            GetDashboardData(componentId, refreshData, result =>
            {
                chartInfo = result;
                syncObject.Set();
            });
            // Waits with no timeout, so the caller stays blocked until the reports manager invokes
            // the callback.
            syncObject.WaitOne();
            return chartInfo;
        }

        public override void GetDashboardData(int componentId, bool refreshData, Action<AssetsLostChartInfo> result)
        {
            AppServiceInfo.Instance.AssetCenterClient.ReportsManager.GetAssetsLostChartData(new GetChartDataRequest
            {
                ComponentID = componentId,
                RefreshData = refreshData
            }, result);
        }
    }
}
