/*
 * Dashboard settings wrapping one AssetsExceptionChart, written as an XML element of that name.
 * Chart type and axis title come from initializers; they carry no DataMember, so data-contract
 * serialization skips them.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DrabeLix.Common.Entities.Dashboards.Charts.AssetsExceptionCharts
{
    [DataContract]
    public class AssetsExceptionChartSettings : DashboardComponentSettings
    {
        [DataMember]
        [XmlElement("AssetsExceptionChart")]
        public AssetsExceptionChart AssetsExceptionChart { get; set; }

        public override ChartType ChartType { get; set; } = ChartType.AssetsInExceptionStatus;

        public override string SecondaryAxisTitle { get; set; } = "Number of Assets";
    }
}
