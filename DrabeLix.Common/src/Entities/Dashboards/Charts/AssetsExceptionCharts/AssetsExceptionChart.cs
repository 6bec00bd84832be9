/*
 * Data-contract settings for an assets-in-exception chart: a group-by mode with its enable flag,
 * plus lists of location, asset class and department ids.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using DrabeLix.Common.Entities.Dashboards.Charts.AssetsLostCharts;

namespace DrabeLix.Common.Entities.Dashboards.Charts.AssetsExceptionCharts
{
    [DataContract]
    public class AssetsExceptionChart
    {
        /// <summary>
        /// Redundant property we need it for XML serialization.
        /// </summary>
        [DataMember]
        public bool IsGroupAssetsEnabled { get; set; }

        [DataMember]
        public AssetsChartGroupByMode GroupByMode { get; set; }

        /// <summary>
        /// For XML, each list becomes a named element wrapping Item elements; for example,
        /// Locations 3 and 7 is written as
        /// &lt;Locations&gt;&lt;Item&gt;3&lt;/Item&gt;&lt;Item&gt;7&lt;/Item&gt;&lt;/Locations&gt;.
        /// </summary>
        [XmlArray("Locations")]
        [XmlArrayItem(typeof(int), ElementName = "Item")]
        [DataMember]
        public List<int> Locations { get; set; }

        [XmlArray("AssetClasses")]
        [XmlArrayItem(typeof(int), ElementName = "Item")]
        [DataMember]
        public List<int> AssetClasses { get; set; }

        [XmlArray("Departments")]
        [XmlArrayItem(typeof(int), ElementName = "Item")]
        [DataMember]
        public List<int> Departments { get; set; }
    }
}
