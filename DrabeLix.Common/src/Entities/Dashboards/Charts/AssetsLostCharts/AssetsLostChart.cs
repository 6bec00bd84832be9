/*
 * Data-contract settings for a lost or missing assets chart: an inspection date with an
 * inventory-start-date flag, a group-by mode with its enable flag, and lists of location, asset
 * class and department ids.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DrabeLix.Common.Entities.Dashboards.Charts.AssetsLostCharts
{
    [DataContract]
    public class AssetsLostChart
    {
        /// <summary>
        /// This flag and InspectionDate are written as XML attributes on the chart element, while
        /// the three id lists become wrapper elements holding Item children.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public bool IsUseInventoryStartDate { get; set; }

        [XmlAttribute]
        [DataMember]
        public DateTime InspectionDate { get; set; }

        /// <summary>
        /// Redundant property we need it for XML serialization.
        /// </summary>
        [DataMember]
        public bool IsGroupAssetsEnabled { get; set; }

        [DataMember]
        public AssetsChartGroupByMode GroupByMode { get; set; }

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
