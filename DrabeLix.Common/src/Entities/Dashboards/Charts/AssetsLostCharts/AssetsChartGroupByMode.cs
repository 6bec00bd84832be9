/*
 * Grouping choices for asset charts, with explicit values 0 to 2.
 */
namespace DrabeLix.Common.Entities.Dashboards.Charts.AssetsLostCharts
{
  public enum AssetsChartGroupByMode
  {
    Location = 0,
    Department = 1,
    AssetClass = 2
  }
}
