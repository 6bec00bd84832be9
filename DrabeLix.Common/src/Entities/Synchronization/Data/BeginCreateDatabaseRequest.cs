namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Asks the server to build the synchronisation database for the device.
    /// </summary>
    public class BeginCreateDatabaseRequest : ReplicationRequest
    {
        public int MaxAssetsSync { get; set; }

        public bool IncludeLogo { get; set; }
    }
}
