/*
 * Dashboard settings wrapping one AssetsLostChart as an XML element; chart type and axis title
 * come from initializers and are skipped by data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DrabeLix.Common.Entities.Dashboards.Charts.AssetsLostCharts
{
    [DataContract]
    public class AssetsLostChartSettings : DashboardComponentSettings
    {
        [DataMember]
        [XmlElement("AssetsLostChart")]
        public AssetsLostChart AssetsLostChart { get; set; }

        public override ChartType ChartType { get; set; } = ChartType.AssetsLostMissing;

        public override string SecondaryAxisTitle { get; set; } = "Number of Assets";
    }
}
