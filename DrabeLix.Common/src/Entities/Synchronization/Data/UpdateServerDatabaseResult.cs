namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The state of the server update that was started.
    /// </summary>
    public class UpdateServerDatabaseResult : ReplicationResult
    {
        public UpdateServerDatabaseStatus UpdateServerDatabaseStatus { get; set; }

        public int WaitTimeInSeconds { get; set; }

        public int StatusWaitTimeInSeconds { get; set; }
    }
}
