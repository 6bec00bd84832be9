/*
 * Maps between the Location entity and CompactLocation in both directions. ToLocation uses
 * Location's positional constructor and also brings over counts and coordinates. Each location it
 * builds starts unselected and marked as not needing synchronization.
 */
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Locations;

namespace DrabeLix.Common.Converters
{
    public class LocationConverter
    {
        /// <summary>
        /// The private constructor prevents instances, so only the static methods are usable.
        /// </summary>
        private LocationConverter()
        {
        }

        /// <summary>
        /// Copies identity, identifiers, permissions, favorite state, layout and Fields; the asset
        /// counts and coordinates are not carried into CompactLocation.
        /// </summary>
        public static CompactLocation ToCompactLocation(Location item)
        {
            return new CompactLocation
            {
                ID = item.ID,
                Name = item.Name,
                CompactTitle = item.CompactTitle,
                FullName = item.FullName,
                ParentID = item.ParentID,
                Upc = item.Upc,
                Epc = item.Epc,
                VatBeaconID = item.VatBeaconID,
                Level = item.Level,
                IsLeaf = item.IsLeaf,
                NotAllowedAssetFields = item.NotAllowedAssetFields,
                ReadOnlyAssetFields = item.ReadOnlyAssetFields,
                ReadOnly = item.ReadOnly,
                AddAssetAllowed = item.AddAssetAllowed,
                ModifyAssetAllowed = item.ModifyAssetAllowed,
                IsFavorite = item.IsFavorite,
                DiagramLayout = item.DiagramLayout,
                Fields = item.Fields
            };
        }

        public static Location ToLocation(CompactLocation item)
        {
            // The arguments are positional, so their order must match the Location constructor's
            // parameter order. FullName and Fields are not constructor arguments, so they are set
            // afterwards.
            var location = new Location(item.ID, item.Name, item.CompactTitle, item.ParentID, item.Level, item.Upc, item.Epc, item.VatBeaconID, item.IsLeaf, LocationSelectionState.NotSelected,
                                        Entities.Enums.SyncState.RowDoesNotRequireSynchronization, item.UnAssociatedAssetsCount,
                                        item.TotalAssetsCount, item.ExpectedAssetsCount, item.ExpectedScannedAssetsCount,
                                        item.UnExpectedScannedAssetsCount, item.UnSyncedAssetsCount, item.VatLatitude, item.VatLongitude, item.NotAllowedAssetFields,
                                        item.ReadOnlyAssetFields, item.ReadOnly, item.AddAssetAllowed, item.ModifyAssetAllowed, item.IsFavorite, item.DiagramLayout)
                           {
                               FullName = item.FullName,
                               Fields = item.Fields
                           };

            return location;
        }
    }
}
