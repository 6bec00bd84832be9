/*
 * Sync filter profile holding an ID, a profile name and an InventoryMode.
 */
using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Entities.Synchronization
{
    public class CompactSyncFilter
    {
        public int ID { get;set; }

        public string ProfileName { get; set; }

        public InventoryMode InventoryMode { get; set; }
    }
}
