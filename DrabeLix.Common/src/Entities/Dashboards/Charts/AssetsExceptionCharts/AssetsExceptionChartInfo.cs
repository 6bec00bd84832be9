/*
 * Chart info that adds the grouping mode as display text.
 */
namespace DrabeLix.Common.Entities.Dashboards.Charts.AssetsExceptionCharts
{
    public class AssetsExceptionChartInfo : DefaultChartInfo
    {
        public string GroupByMode { get; set; }
    }
}
