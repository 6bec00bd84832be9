/*
 * Returns the dashboard configuration as a list of component entries.
 */
using System.Collections.Generic;

namespace DrabeLix.Common.Entities.Dashboards
{
    public class DashboardConfigurationResult
    {
        public List<DefaultDashboardInfo> Configuration { get; set; }
    }
}
