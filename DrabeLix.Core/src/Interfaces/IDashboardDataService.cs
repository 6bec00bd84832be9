/*
 * Signals chart data source updates and stores each component's expanded state by component ID.
 */
using System;

namespace DrabeLix.Core.Interfaces
{
    public interface IDashboardDataService
    {
        event EventHandler UpdateChartDataSource;

        bool GetExpandedState(int componentID);

        void SaveExpandedState(int componentID, bool expandedState);
    }
}
