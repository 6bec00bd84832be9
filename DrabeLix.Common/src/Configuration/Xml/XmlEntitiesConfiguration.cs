using System.Xml.Serialization;

namespace DrabeLix.Common.Configuration.Xml
{
    /// <summary>
    /// Represents mapper from xml file for Entities configuration.
    /// </summary>
    public class XmlEntitiesConfiguration
    {
        /// <summary>
        /// Asset entity configuration.
        /// </summary>
        [XmlElement("Asset")]
        public XmlAssetConfiguration AssetConfiguration;

        /// <summary>
        /// Location entity configuration.
        /// </summary>
        [XmlElement("Location")]
        public XmlLocationConfiguration LocationConfiguration;

        /// <summary>
        /// Checks consistency inside this instance of configuration.
        /// </summary>
        public void Validate()
        {
            // Both sections must be present; a missing Asset or Location element leaves its field
            // null and this call throws.
            this.AssetConfiguration.Validate();
            this.LocationConfiguration.Validate();
        }
    }
}
