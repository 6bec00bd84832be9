/*
 * Builds the main dashboard's components from a configuration fetched from the server. It asks the
 * reports manager for the main dashboard type's chart list, blocks until the callback arrives,
 * orders the entries by chart order and turns each into a component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DrabeLix.Common.Entities.Dashboards;
using DrabeLix.Client;
using DrabeLix.Core.Dashboards.Components;

namespace DrabeLix.Core.Dashboards
{
    public class MainDashboard : IDashboard
    {
        #region Static Fields

        public static readonly DashboardType DashboardType = DashboardType.MainDashboard;

        #endregion

        #region IDashboard implementation

        public List<IDashboardComponent> GetChartsComponents()
        {
            var r = new DashboardConfigurationRequest
            {
                DashboardType = (int) DashboardType
            };
            List<DefaultDashboardInfo> dashboardInfo = null;
            var syncObject = new ManualResetEvent(false);
            AppServiceInfo.Instance.AssetCenterClient.ReportsManager.GetDashboardConfiguration(r, result =>
            {
                // A null result leaves dashboardInfo null, which the check after the wait turns
                // into an exception.
                if (result != null)
                {
                    dashboardInfo = result.Configuration;
                }
                syncObject.Set();
            });
            syncObject.WaitOne();
            // Both a missing and an empty configuration throw, so callers never receive an empty
            // component list.
            if (dashboardInfo == null || dashboardInfo.Count == 0)
            {
                throw new Exception("No charts were found.");
            }

            // OrderBy is stable: orders 3, 1, 1 become 1, 1, 3, with the two equal entries kept in
            // server order.
            return dashboardInfo.OrderBy(dashboard => dashboard.ChartOrder)
                .Select(DashboardComponentFactory.GetComponent).ToList();
        }

        #endregion
    }
}
