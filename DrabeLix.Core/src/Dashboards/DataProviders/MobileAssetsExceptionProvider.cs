/*
 * Fetches asset exception chart data through the asset center client's reports manager. The
 * callback overload builds the request and hands the callback on; the parameterless-callback
 * overload waits on it and returns the chart.
 */
using System;
using System.Threading;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Dashboards.Charts;
using DrabeLix.Common.Entities.Dashboards.Charts.AssetsExceptionCharts;

namespace DrabeLix.Core.Dashboards.DataProviders
{
    public class MobileAssetsExceptionProvider : DataProviderBase<AssetsExceptionChartInfo>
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
            syncObject.WaitOne();
            return chartInfo;
        }

        public override void GetDashboardData(int componentId, bool refreshData, Action<AssetsExceptionChartInfo> result)
        {
            // Only the component ID and refresh flag go into the request, and the callback is
            // passed through unchanged, so it receives the typed exception chart info.
            AppServiceInfo.Instance.AssetCenterClient.ReportsManager.GetAssetsExceptionChartData(new GetChartDataRequest
            {
                ComponentID = componentId,
                RefreshData = refreshData
            }, result);
        }
    }
}
