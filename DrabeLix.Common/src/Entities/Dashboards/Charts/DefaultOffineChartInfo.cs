/*
 * Chart info whose short info is the offline warning resource string.
 */
namespace DrabeLix.Common.Entities.Dashboards.Charts
{
    public class DefaultOffineChartInfo : DefaultChartInfo
    {
        public override string GetShortInfo()
        {
            return Resources.OfflineChartWarning;
        }
    }
}
