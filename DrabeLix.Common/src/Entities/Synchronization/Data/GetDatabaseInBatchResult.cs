/*
 * Replication result that returns a batch of bytes together with an int Length.
 */
using System.Collections.Generic;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    public class GetDatabaseInBatchResult : ReplicationResult
    {
        public int Length { get; set; }
        public List<byte> Data { get; set; }
    }
}
