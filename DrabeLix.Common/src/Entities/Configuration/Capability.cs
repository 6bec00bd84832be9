/*
 * SQLite row in the Capability table that pairs a customer name with a capability name, keyed by
 * an auto-increment ID.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Entities.Configuration
{
    [SQLite.Table("Capability")]
    [Table("Capability")]
    public class Capability : IBusinessEntity
    {
        [SQLite.AutoIncrement, SQLite.PrimaryKey]
        [AutoIncrement, PrimaryKey]
        public int ID { get; set; }

        public string CustomerName { get; set; }

        public string CapabilityName { get; set; }
		
		public Capability()
		{
		}
    }
}
