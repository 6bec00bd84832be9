/*
 * Dashboard settings for the assets-by-locations chart, wrapping one AssetsByLocationsChart XML
 * element. Chart type and both axis titles come from initializers and are not data members, so
 * data-contract serialization skips them.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace DrabeLix.Common.Entities.Dashboards.Charts.LocationCharts
{
    [DataContract]
    public class AssetsByLocationsChartSettings : DashboardComponentSettings
    {
        public override ChartType ChartType { get; set; } = ChartType.AssetsByLocations;

        public override string SecondaryAxisTitle { get; set; } = "Number of Assets";

        public override string PrimaryAxisTitle { get; set; } = "Locations";

        [DataMember]
        [XmlElement("AssetsByLocationsChart")]
        public AssetsByLocationsChart AssetsByLocationsChart { get; set; }
    }
}
