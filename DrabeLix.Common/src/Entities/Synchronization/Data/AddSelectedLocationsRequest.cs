namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Marks the locations selected and not selected for the device.
    /// </summary>
    public class AddSelectedLocationsRequest
    {
        public string DeviceId { get; set; }

        public string SessionId { get; set; }

        public int[] SelectedIDs { get; set; }

        public int[] NotSelectedIDs { get; set; }
    }
}
