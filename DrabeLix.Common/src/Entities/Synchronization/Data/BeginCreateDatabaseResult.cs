namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The state of the database build that was started.
    /// </summary>
    public class BeginCreateDatabaseResult : ReplicationResult
    {
        public SnapshotCreationStatus Status { get; set; }
    }
}
