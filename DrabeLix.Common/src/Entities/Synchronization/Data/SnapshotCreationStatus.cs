namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The state of the database build on the server, and how long to wait before asking again.
    /// </summary>
    public class SnapshotCreationStatus
    {
        public SnapshotStatus SnapshotStatus { get; set; }

        public int WaitTimeInSeconds { get; set; }

        public int StatusWaitTimeInSeconds { get; set; }
    }
}
