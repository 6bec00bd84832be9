using System.Collections.Generic;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// One page of child locations.
    /// </summary>
    public class CompactLocationsResult : ReplicationResult
    {
        /// <summary>
        /// ID, ParentID and Name are those of the parent whose children are in Locations.
        /// </summary>
        public int ID { get; set; }

        public int ParentID { get; set; }

        public string Name { get; set; }

        public List<ChildCompactLocation> Locations { get; set; }
    }
}
