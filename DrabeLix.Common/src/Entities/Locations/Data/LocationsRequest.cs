namespace DrabeLix.Common.Entities.Locations.Data
{
    /// <summary>
    /// Asks for the child locations of ParentID, or those matching Filter; Refresh when the
    /// client holds no earlier answer, ModificationTimeTicks the time of the last one.
    /// </summary>
    public class LocationsRequest
    {
        public int ParentID { get; set; }

        public string Filter { get; set; }

        public bool Refresh { get; set; }

        public long ModificationTimeTicks { get; set; }
    }
}
