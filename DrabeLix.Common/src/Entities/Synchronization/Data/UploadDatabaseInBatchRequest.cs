/*
 * Replication request that carries a batch of database bytes and its int Length.
 */
using System.Collections.Generic;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    public class UploadDatabaseInBatchRequest : ReplicationRequest
    {
        public List<byte> Data { get; set; }
        public int Length { get; set; }
    }
}
