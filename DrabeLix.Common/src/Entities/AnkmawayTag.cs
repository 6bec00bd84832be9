/*
 * SQLite-stored entity with an auto-increment key and a tag string; Default returns a fresh empty
 * instance on each call.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Entities
{
  public class AnkmawayTag : IBusinessEntity
  {
    [PrimaryKey, AutoIncrement]
    public int ID { get; set; }

    public string Tag { get; set; }

    public static AnkmawayTag Default
    {
      get { return new AnkmawayTag { }; }
    }
  }
}
