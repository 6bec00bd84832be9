namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The state of the database build.
    /// </summary>
    public class CreateDatabaseStatusResult : ReplicationResult
    {
        public SnapshotStatus Status { get; set; }

        public bool? IncrementalSyncReplicationMode { get; set; }
    }
}
