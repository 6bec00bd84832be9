/*
 * SQLite entity that stores one configuration text under an auto-increment ID.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Entities.Configuration
{
    public class XmlConfiguration : IBusinessEntity
    {
        [SQLite.AutoIncrement, SQLite.PrimaryKey]
        [AutoIncrement, PrimaryKey]
        public int ID { get; set; }

        public string Configuration { get; set; }
        
    }
}
