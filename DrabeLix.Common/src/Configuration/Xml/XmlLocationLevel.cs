using System.Xml.Serialization;

namespace DrabeLix.Common.Configuration.Xml
{
    /// <summary>
    /// Represents mapper from xml file for Location Level configuration.
    /// </summary>
    public class XmlLocationLevel
    {
        /// <summary>
        /// Title of location level.
        /// </summary>
        [XmlAttribute("Title")]
        public string Title;

        /// <summary>
        /// Number of hierarchy level.
        /// </summary>
        [XmlAttribute("Level")]
        public int Level;

        /// <summary>
        /// Currently has no checks; it is called for each level once that level's number has been
        /// confirmed.
        /// </summary>
        public void Validate()
        {
        }
    }
}
