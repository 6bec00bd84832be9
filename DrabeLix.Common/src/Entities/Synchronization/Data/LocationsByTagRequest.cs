namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Asks for the location with the tag, an EPC when IsEpc, else a UPC.
    /// </summary>
    public class LocationsByTagRequest
    {
        public string Tag { get; set; }

        public bool IsEpc { get; set; }
    }
}
