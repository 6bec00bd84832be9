/*
 * Location chart info whose short info reports CountByFilter; for example, 42 gives "Total Number
 * of Assets: 42".
 */
namespace DrabeLix.Common.Entities.Dashboards.Charts.LocationCharts
{
    public class LocationChartInfo : DefaultChartInfo
    {
        public int CountByFilter { get; set; }

        public override string GetShortInfo()
        {
            return string.Format("Total Number of Assets: {0}", CountByFilter);
        }
    }
}
