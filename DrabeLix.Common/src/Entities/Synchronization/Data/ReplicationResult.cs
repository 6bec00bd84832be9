namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The base for the results of the replication service methods: Success, and Message when it failed.
    /// </summary>
    public class ReplicationResult
    {
        public string Message { get; set; }

        public bool Success { get; set; }
    }
}
