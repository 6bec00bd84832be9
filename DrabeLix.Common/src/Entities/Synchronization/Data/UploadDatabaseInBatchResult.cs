/*
 * Replication result that reports an int Length for an uploaded batch.
 */
namespace DrabeLix.Common.Entities.Synchronization.Data
{
    public class UploadDatabaseInBatchResult : ReplicationResult
    {
        public int Length { get; set; }
    }
}
