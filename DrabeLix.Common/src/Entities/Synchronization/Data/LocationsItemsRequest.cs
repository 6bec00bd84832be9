using System.Collections.Generic;
using DrabeLix.Common.Entities.Locations;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// Locations to add or update on the server.
    /// </summary>
    public class LocationsItemsRequest
    {
        public List<CompactLocation> Items { get; set; }
    }
}
