/*
 * Chart info that adds the inspection date and grouping mode as text.
 */
namespace DrabeLix.Common.Entities.Dashboards.Charts.AssetsLostCharts
{
    public class AssetsLostChartInfo : DefaultChartInfo
    {
        public string InspectionDate { get; set; }

        public string GroupByMode { get; set; }
    }
}
