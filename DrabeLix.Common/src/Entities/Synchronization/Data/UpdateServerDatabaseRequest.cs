namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Asks the server to take the uploaded database.
    /// </summary>
    public class UpdateServerDatabaseRequest : ReplicationRequest
    {
        public string DeviceInfo { get; set; }
    }
}
