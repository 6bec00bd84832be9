/*
 * Per-component chart payload: data points, refresh interval, a configured flag and a UTC
 * timestamp. GetShortInfo returns an empty string unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;

namespace DrabeLix.Common.Entities.Dashboards.Charts
{
    public class DefaultChartInfo
    {
        public int ComponentID { get; set; }

        public List<ChartDataItem> Data { get; set; }

        public int RefreshInterval { get; set; }

        public bool IsConfigured { get; set; }

        public DateTime ActualDateTimeUtc { get; set; }

        public virtual string GetShortInfo()
        {
            return string.Empty;
        }
    }
}
