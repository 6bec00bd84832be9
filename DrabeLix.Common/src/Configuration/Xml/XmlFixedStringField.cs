/*
 * XML mapping for a fixed string field, used by the location configuration for its Upc, Epc and
 * VatBeaconID elements. GetFieldConfiguration turns it into a StringFieldConfiguration with the
 * given Length. The second constructor fills the same seven attributes in code.
 */
using System.Xml.Serialization;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Common.Configuration.Xml
{
    public class XmlFixedStringField
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while reading
        /// XML. Because another constructor is declared, removing this one would break
        /// deserialization.
        /// </summary>
        public XmlFixedStringField()
        {
        }

        public XmlFixedStringField(string title, string column, int length, bool usedForSearch, bool visibleOnMobileDevice, bool required, bool requireUniquness)
        {
            this.Title = title;
            this.Column = column;
            this.Length = length;
            this.UsedForSearch = usedForSearch;
            this.VisibleOnMobileDevice = visibleOnMobileDevice;
            this.Required = required;
            this.RequireUniqueness = requireUniquness;
        }

        [XmlAttribute("Title")]
        public string Title;

        [XmlAttribute("Column")]
        public string Column;

        [XmlAttribute("Length")]
        public int Length;

        [XmlAttribute("UsedForSearch")]
        public bool UsedForSearch;

        [XmlAttribute("VisibleOnMobileDevice")]
        public bool VisibleOnMobileDevice;

        [XmlAttribute("Required")]
        public bool Required;

        [XmlAttribute("RequireUniqueness")]
        public bool RequireUniqueness;

        public StringFieldConfiguration GetFieldConfiguration()
        {
            // Length is passed to the StringFieldConfiguration constructor. Only the six listed
            // properties are copied; anything else stays as that configuration sets it by default.
            return new StringFieldConfiguration(this.Length)
            {
                Title = this.Title,
                Column = this.Column,
                UsedForSearch = this.UsedForSearch,
                VisibleOnMobileDevice = this.VisibleOnMobileDevice,
                Required = this.Required,
                RequireUniqueness = this.RequireUniqueness
            };
        }
    }
}
