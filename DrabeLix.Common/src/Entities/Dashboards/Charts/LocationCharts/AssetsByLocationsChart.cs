/*
 * Location chart data: the inherited filter expression, a list of location ids and a full-name
 * flag, serializable both as XML and as a data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace DrabeLix.Common.Entities.Dashboards.Charts.LocationCharts
{
    [DataContract]
    public class AssetsByLocationsChart : AssetsChartBase
    {
        /// <summary>
        /// Starting Locations as an empty list lets a new chart be filled without a null check.
        /// </summary>
        public AssetsByLocationsChart()
        {
            Locations = new List<int>();
        }

        [XmlArray("Locations")]
        [XmlArrayItem(typeof(int), ElementName = "Item")]
        [DataMember]
        public List<int> Locations { get; set; }

        [XmlAttribute("ShowFullLocationName")]
        [DataMember]
        public bool ShowFullLocationName { get; set; }
    }
}
