namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// One page of locations under ParentID, or matching Filter.
    /// </summary>
    public class CompactLocationsRequest
    {
        public int ParentID { get; set; }

        public string Filter { get; set; }

        public int Offset { get; set; }

        public int Count { get; set; }

        public bool OnlySelectedLocations { get; set; }
    }
}
