/*
 * Asks for dashboard configuration by a numeric dashboard type.
 */
namespace DrabeLix.Common.Entities.Dashboards
{
    public class DashboardConfigurationRequest
    {
        public int DashboardType { get; set; }
    }
}
