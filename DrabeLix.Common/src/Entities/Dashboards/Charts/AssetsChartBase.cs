/*
 * Base chart data holding a filter expression, written as an XML attribute and a data member.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DrabeLix.Common.Entities.Dashboards.Charts
{
    [DataContract]
    public class AssetsChartBase
    {
        [XmlAttribute]
        [DataMember]
        public string FilterExpression { get; set; }
    }
}
