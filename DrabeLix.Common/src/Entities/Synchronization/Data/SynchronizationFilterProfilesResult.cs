/*
 * Replication result that lists the available CompactSyncFilter sync profiles.
 */
using System.Collections.Generic;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    public class SynchronizationFilterProfilesResult : ReplicationResult
    {
        public List<CompactSyncFilter> SyncProfiles { get; set; }
    }
}
