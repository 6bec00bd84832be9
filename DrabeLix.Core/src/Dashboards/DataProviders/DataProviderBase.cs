using System;
using DrabeLix.Common.Entities.Dashboards.Charts;

namespace DrabeLix.Core.Dashboards.DataProviders
{
    /// <summary>
    /// Data provider which returns the chart data.
    /// </summary>
    /// <typeparam name="TDataResult">The type of the data result.</typeparam>
    public abstract class DataProviderBase<TDataResult> : IDataProvider
        where TDataResult : DefaultChartInfo
    {

        #region Methods

        /// <summary>
        /// Gets the dashboard data.
        /// </summary>
        /// <returns><see cref="DefaultChartInfo"/> value.</returns>
        public abstract DefaultChartInfo GetDashboardData(int componentId, bool refreshData);

        /// <summary>
        /// Gets the dashboard data.
        /// </summary>
        /// <param name="refreshData">true value if data should be refreshed by a provider; false if the cached data</param>
        /// <param name="result">The result of the operation.</param>
        public abstract void GetDashboardData(int componentId, bool refreshData, Action<TDataResult> result);

        #endregion

    }
}
