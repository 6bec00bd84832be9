using System;
using System.Collections.Generic;

namespace DrabeLix.Common.Entities.Locations.Data
{
    /// <summary>
    /// The location ID with its parent and full path, and its child locations.
    /// </summary>
    public class LocationsResult
    {
        public int ID { get; set; }

        public int ParentID { get; set; }

        public string FullPath { get; set; }

        public DateTime ModificationTime { get; set; }

        public List<SimpleLocation> Locations { get; set; }

        /// <summary>
        /// A child location as a list shows it.
        /// </summary>
        public class SimpleLocation
        {
            public int ID { get; set; }

            public string Name { get; set; }

            public bool? AllowedForInventory { get; set; }

            public bool IsLeaf { get; set; }
        }
    }
}
