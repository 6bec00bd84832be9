namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Asks for the location with the ID.
    /// </summary>
    public class LocationsByIdRequest
    {
        public int Id { get; set; }
    }
}
