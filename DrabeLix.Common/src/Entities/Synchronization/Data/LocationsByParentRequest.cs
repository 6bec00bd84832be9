namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Asks for a page of child locations for the device.
    /// </summary>
    public class LocationsByParentRequest
    {
        public string DeviceId { get; set; }

        public CompactLocationsRequest Data { get; set; }
    }
}
