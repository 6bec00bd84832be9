namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The state of the server update.
    /// </summary>
    public class UpdateServerDatabaseStatusResult : ReplicationResult
    {
        public UpdateServerDatabaseStatus Status { get; set; }
    }
}
