using System.Collections.Generic;
using DrabeLix.Common.Entities.Locations;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Locations found.
    /// </summary>
    public class CompactLocationResult : ReplicationResult
    {
        /// <summary>
        /// CompactLocation items; ToLocation turns each into a Location.
        /// </summary>
        public List<CompactLocation> Items { get; set; }
    }
}
