/*
 * SQLite row keyed by an instance key that stores its values as XML text; the Values dictionary is
 * marked Ignore, so it is no column.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;
using System.Collections.Generic;

namespace DrabeLix.Common.Entities
{
  [Table("InstanceStateData")]
  public class InstanceStateData : IBusinessEntity
  {
    [PrimaryKey, AutoIncrement]
    public int ID { get; set; }

    public string InstanceKey { get; set; }

    public string XmlValues { get; set; }

    [Ignore]
    public Dictionary<string, object> Values { get; set; }
  }
}
