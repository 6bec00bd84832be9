using DrabeLix.Common.Entities.Dashboards.Charts;

namespace DrabeLix.Core.Dashboards.DataProviders
{
    /// <summary>
    /// Data provider which returns the chart data.
    /// </summary>
    public interface IDataProvider
    {
        #region Methods

        /// <summary>
        /// Gets the dashboard data.
        /// </summary>
        /// <returns><see cref="DefaultChartInfo"/> value.</returns>
        DefaultChartInfo GetDashboardData(int componentId, bool refreshData);

        #endregion

    }
}
