/*
 * Carries a location in the shape the service exchanges, and ToLocation turns it into the local
 * Location through LocationConverter. Its properties follow Location's, except that it has no
 * Visible or SyncState and adds Fields, an untyped list.
 */
using System.Collections.Generic;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Entities.Locations
{
    /// <summary>
    /// The location as the service sends and takes it.
    /// </summary>
    public class CompactLocation
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string CompactTitle { get; set; }

        public string FullName { get; set; }

        public int ParentID { get; set; }

        public int Level { get; set; }

        public string Upc { get; set; }

        public string Epc { get; set; }

        public string VatBeaconID { get; set; }

        public bool IsLeaf { get; set; }

        public ModificationType ModificationType { get; set; }

        /// <summary>
        /// The counts are nullable; Location.GetStatistc shows a null count as 0.
        /// </summary>
        public int? UnAssociatedAssetsCount { get; set; }

        public int? TotalAssetsCount { get; set; }

        public int? ExpectedAssetsCount { get; set; }

        public int? ExpectedScannedAssetsCount { get; set; }

        public int? UnExpectedScannedAssetsCount { get; set; }

        public int? UnSyncedAssetsCount { get; set; }

        /// <summary>
        /// These are decimal; Location.Latitude and Longitude cast them to double.
        /// </summary>
        public decimal VatLatitude { get; set; }

        public decimal VatLongitude { get; set; }

        public string NotAllowedAssetFields { get; set; }

        public string ReadOnlyAssetFields { get; set; }

        public bool? ReadOnly { get; set; }

        public bool? AddAssetAllowed { get; set; }

        public bool? ModifyAssetAllowed { get; set; }

        public bool? IsFavorite { get; set; }

        /// <summary>
        /// The diagram layout is kept here as a plain string, not as a DiagramLayout object.
        /// </summary>
        public string DiagramLayout { get; set; }

        public List<object> Fields { get; set; }

        public Location ToLocation()
        {
            return LocationConverter.ToLocation(this);
        }
    }
}
