/*
 * Holds the server and local update folder names, each serialized as an XML element.
 */
using System.Xml.Serialization;

namespace DrabeLix.Common.Configuration
{
    public class AutoUpdateConfiguration
    {
        [XmlElement]
        public string ServerUpdateFolderName { get; set; }
        [XmlElement]
        public string LocalUpdateFolderName { get; set; }
    }
}
