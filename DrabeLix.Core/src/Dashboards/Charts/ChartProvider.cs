/*
 * Abstract builder that turns component settings and chart data items into a TChart. Subclasses
 * set Instance, which is separate for each closed TChart type.
 */
namespace DrabeLix.Core.Dashboards.Charts
{
    #region using

    using System.Collections.Generic;
    using DrabeLix.Common.Entities.Dashboards.Charts;

    #endregion

    public abstract class ChartProvider<TChart>
    {
        public static ChartProvider<TChart> Instance { get; protected set; }

        public abstract TChart GetChart(DashboardComponentSettings settings, List<ChartDataItem> dataItems);
    }
}
