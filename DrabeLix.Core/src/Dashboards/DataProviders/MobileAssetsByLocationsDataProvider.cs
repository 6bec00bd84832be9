/*
 * Fetches location chart data through the asset center client's reports manager. The callback
 * overload sends the request and passes the typed result straight on; the other overload wraps it,
 * blocking until that callback has delivered the chart.
 */
using System;
using System.Threading;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Dashboards.Charts;
using DrabeLix.Common.Entities.Dashboards.Charts.LocationCharts;

namespace DrabeLix.Core.Dashboards.DataProviders
{
    public class MobileAssetsByLocationsDataProvider : DataProviderBase<LocationChartInfo>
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
            // Blocks the calling thread, with no timeout, until the reports manager invokes the
            // callback, then returns whatever chart info it passed.
            syncObject.WaitOne();
            return chartInfo;
        }

        public override void GetDashboardData(int componentId, bool refreshData, Action<LocationChartInfo> result)
        {
            AppServiceInfo.Instance.AssetCenterClient.ReportsManager.GetLocationsChartData(new GetChartDataRequest
            {
                ComponentID = componentId,
                RefreshData = refreshData
            }, result);
        }
    }
}
