/*
 * Asks for one component's chart data, with a flag for refreshing it.
 */
namespace DrabeLix.Common.Entities.Dashboards.Charts
{
    public class GetChartDataRequest
    {
        public int ComponentID { get; set; }

        public bool RefreshData { get; set; }
    }
}
