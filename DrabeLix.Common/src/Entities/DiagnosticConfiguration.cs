/*
 * XML-serializable logging settings: a flag per level from Debug to Fatal, a client-side event cap
 * and a server-side retention in days.
 */
using System.Xml.Serialization;


namespace DrabeLix.Common.Entities
{
  public class DiagnosticConfiguration
  {
    [XmlElement("IsDebugEnabled")]
    public bool IsDebugEnabled { get; set; }

    [XmlElement("IsInfoEnabled")]
    public bool IsInfoEnabled{ get; set; }

    [XmlElement("IsWarnEnabled")]
    public bool IsWarnEnabled{ get; set; }

    [XmlElement("IsErrorEnabled")]
    public bool IsErrorEnabled{ get; set; }

    [XmlElement("IsFatalEnabled")]
    public bool IsFatalEnabled{ get; set; }

    /// <summary>
    /// DatabaseLogger skips its storage check entirely when this is 0.
    /// </summary>
    [XmlElement("MaximumNumberOfEventsOnClientSide")]
    public int MaximumNumberOfEventsOnClientSide { get; set; }

    [XmlElement("MaximumIntervalInDaysToStoreLogFilesOnServerSide")]
    public int MaximumIntervalInDaysToStoreLogFilesOnServerSide { get; set; }
  }
}
