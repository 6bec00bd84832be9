/*
 * Replication result that carries one CompactLocationInfo.
 */
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.ServiceData;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    public class CompactLocationInfoResult : ReplicationResult
    {
        public CompactLocationInfo LocationInfo { get; set; }
    }
}
