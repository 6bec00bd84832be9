/*
 * Exposes a dashboard as a list of its chart components.
 */
using System.Collections.Generic;
using DrabeLix.Core.Dashboards.Components;

namespace DrabeLix.Core.Dashboards
{
    public interface IDashboard
    {
        List<IDashboardComponent> GetChartsComponents();
    }
}
