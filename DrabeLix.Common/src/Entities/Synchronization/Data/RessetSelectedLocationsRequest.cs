namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Clears the locations selected for the device.
    /// </summary>
    public class RessetSelectedLocationsRequest
    {
        public string DeviceId { get; set; }
    }
}
