using System.Collections.Generic;
using DrabeLix.Common.Entities.Locations;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// One page of changed locations.
    /// </summary>
    public class ChangedLocationsResult : ReplicationResult
    {
        public List<CompactLocation> Items { get; set; }
    }
}
