namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The size in bytes of the database built on the server.
    /// </summary>
    public class DatabaseSizeResult : ReplicationResult
    {
        public long Size { get; set; }
    }
}
