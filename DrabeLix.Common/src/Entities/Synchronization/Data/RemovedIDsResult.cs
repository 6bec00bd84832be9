using System.Collections.Generic;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// One page of removed IDs.
    /// </summary>
    public class RemovedIDsResult : ReplicationResult
    {
        public List<int> Items { get; set; }
    }
}
