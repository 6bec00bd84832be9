/*
 * Replication request with long Offset and Length values for batched database retrieval.
 */
namespace DrabeLix.Common.Entities.Synchronization.Data
{
    public class GetDatabaseInBatchRequest : ReplicationRequest
    {
        public long Offset { get; set; }
        public long Length { get; set; }
    }
}
