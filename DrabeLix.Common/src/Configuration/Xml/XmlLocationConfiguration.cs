using System.Collections.Generic;
using System.Xml.Serialization;
using DrabeLix.Common.Exceptions;

namespace DrabeLix.Common.Configuration.Xml
{
    /// <summary>
    /// Location section of the XML: the fixed reference fields, the dynamic fields and the location
    /// hierarchy levels.
    /// </summary>
    public class XmlLocationConfiguration
    {
        [XmlAttribute("AssetsInAnyLocationLevelAllowed")]
        public bool AssetsInAnyLocationLevelAllowed { get; set; }

        // Special reference fields

        /// <summary>
        /// UPC Field.
        /// </summary>
        [XmlElement("Upc")]
        public XmlFixedStringField Upc;

        /// <summary>
        /// EPC Field;
        /// </summary>
        [XmlElement("Epc")]
        public XmlFixedStringField Epc;

        /// <summary>
        /// VatBeaconId Field;
        /// </summary>
        [XmlElement("VatBeaconID")]
        public XmlFixedStringField VatBeaconID;

        /// <summary>
        /// List of dynamic fields.
        /// List consist of locations level properties.
        /// </summary>
        [XmlElement("Date", typeof(XmlDateField))]
        [XmlElement("Decimal", typeof(XmlDecimalField))]
        [XmlElement("Integer", typeof(XmlIntegerField))]
        [XmlElement("String", typeof(XmlStringField))]
        [XmlElement("Boolean", typeof(XmlBooleanField))]
        [XmlElement("List", typeof(XmlListField))]
        [XmlElement("DateTime", typeof(XmlDateTimeField))]
        [XmlElement("Time", typeof(XmlTimeField))]
        public List<XmlDynamicField> DynamicFields = new List<XmlDynamicField>();

        /// <summary>
        /// Locations hierarchies levels
        /// </summary>
        [XmlElement("Level")]
        public List<XmlLocationLevel> Levels = new List<XmlLocationLevel>();

        /// <summary>
        /// Checks consistency of all locations hierarchy levels.
        /// </summary>
        public void Validate()
        {
            // Levels must appear in XML order numbered 1, 2, 3 and so on with no gaps. For
            // example, levels numbered 1 and 3 fail at the second, and so do levels listed as 2
            // then 1.
            int levelCounter = 0;
            foreach (var level in this.Levels)
            {
                levelCounter++;
                // The error names the level by its title rather than its number. An empty level
                // list passes.
                if (level.Level != levelCounter)
                    throw new ConfigurationValidationException(string.Format("Locations configuration is not correct. Error found at level: {0}.", level.Title));

                level.Validate();
            }
        }
    }
}
