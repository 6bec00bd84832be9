/*
 * Describes an asset entity for service data: Upc, Epc, BeaconID and ParentAssetGuidID carry
 * CompactPropertyInfo metadata, alongside a set of settings and the name format and property list
 * inherited from CompactEntityInfo. The class holds data only, with no logic.
 */
using System;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.ServiceData
{
    public class CompactAssetInfo : CompactEntityInfo
    {
        public DateTime ModificationTime { get; set; }

        public CompactPropertyInfo Upc { get; set; }

        public CompactPropertyInfo Epc { get; set; }

        public CompactPropertyInfo BeaconID { get; set; }

        public CompactPropertyInfo ParentAssetGuidID { get; set; }

        public DiagnosticConfiguration DiagnosticConfiguration { get; set; }

        public bool GpsConfigurationEnabled { get; set; }

        public Common.Entities.Gps.AssetGpsDisplayType AssetGpsDisplayType { get; set; }

        public bool CaptureGpsDuringReplacement { get; set; }

        public int MinGpsAccuracy { get; set; }

        /// <summary>
        /// Nullable flags keep unset apart from false, while plain bool and int members such as
        /// GpsConfigurationEnabled and MinGpsAccuracy read as false and 0 when never assigned.
        /// </summary>
        public bool? AssetReplacementAllowed { get; set; }

        public bool? InventoryAssetsAllowed { get; set; }

        public int LoginTimeout { get; set; }

        public bool? EnforceAssetsToBePlacedInLeafLocationsOnly { get; set; }

        public bool? AllowedAttachImagesToAsset { get; set; }

        public bool? MultipleAssetTagsSupport { get; set; }

        public bool? BeaconDevicesSupport { get; set; }

        public InventoryPaginationInfo.InventoryMode? DefaultInventoryMode { get; set; }

        public bool? UseOnlineModeToHandleInventoryExceptions { get; set; }

        public bool? AllowToChangeAssetLocationDuringAssociation { get; set; }

        public bool? AutodetectLocationBasedOnGps { get; set; }

        public bool? AutoInventory { get; set; }

        public bool? DisplayAlertIfInventoryIsIncomplete { get; set; }

        /// <summary>
        /// Null means no value was given; no range is checked here.
        /// </summary>
        public int? MaximumTimeToCompleteInventoryInSeconds { get; set; }

        public bool? DisplayAssetsCountForLocations { get; set; }

        public bool? RfidSupport { get; set; }

        public bool? DualTaggingSupport { get; set; }

        public bool? OcrSupport { get; set; }

        /// <summary>
        /// Plain string with no default; it stays null until assigned.
        /// </summary>
        public string LocationVatBeaconIDTitle { get; set; }

        public bool? AutodetectLocationBasedOnBle { get; set; }

        public bool? ParentChildAssociationsSupported { get; set; }
    }
}
