/*
 * One dashboard component entry: id, chart order, name and its settings, which are kept as a
 * string.
 */
namespace DrabeLix.Common.Entities.Dashboards
{
    public class DefaultDashboardInfo
    {
        public int ComponentID { get; set; }

        public int ChartOrder { get; set; }

        public string Settings { get; set; }

        public string Name { get; set; }
    }
}
