/*
 * String keys that name optional features, kept as constants for other code to compare against.
 * Most features come as a pair: a plain key and a versioned key that adds a version suffix to it.
 * Most keys start with "DrabeLix."; the last two pairs do not. Code that needs a versioned key
 * should use the constant rather than append a suffix to the plain key, because the suffix is not
 * always ".v1.0".
 */
namespace DrabeLix.Common
{
    public class Capabilities
    {
        /// <summary>
        /// This is the plain key; its partner AddNewAssetVesioned adds ".v1.0" to the same text.
        /// </summary>
        public const string AddNewAsset = @"DrabeLix.CreateAssets";

        public const string AddNewAssetVesioned = @"DrabeLix.CreateAssets.v1.0";

        public const string MapSupport = @"DrabeLix.MapSupport";

        public const string MapSupportVesioned = @"DrabeLix.MapSupport.v1.0";

        /// <summary>
        /// This is a regular literal rather than a verbatim one; the text has no escapes, so the
        /// value is the same either way.
        /// </summary>
        public const string HandleInventoryExceptions = "DrabeLix.HandleInventoryExceptions";

        public const string HandleInventoryExceptionsVesioned = @"DrabeLix.HandleInventoryExceptions.v1.0";

        public const string UpdatedReplication = @"DrabeLix.UpdatedReplication";

        public const string UpdatedReplicationVesioned = @"DrabeLix.UpdatedReplication.v1.0";

        public const string UpdatedAssetAssigning = @"DrabeLix.UpdatedAssetAssigning";

        public const string UpdatedAssetAssigningVesioned = @"DrabeLix.UpdatedAssetAssigning.v1.0";

        public const string EditDuringReplacementAllowed = @"DrabeLix.EditDuringReplacement";

        public const string EditDuringReplacementAllowedVesioned = @"DrabeLix.EditDuringReplacement.v1.0";

        public const string BleDevicesSupport = @"DrabeLix.BLEDevicesSupport";

        public const string BleDevicesSupportVesioned = @"DrabeLix.BLEDevicesSupport.v1.0";

        public const string DiagnosticInformation = @"DrabeLix.DiagnosticInformation";

        public const string DiagnosticInformationVesioned = @"DrabeLix.DiagnosticInformation.v1.0";

        public const string DynamicLocations = @"DrabeLix.DynamicLocations";

        public const string DynamicLocationsVesioned = @"DrabeLix.DynamicLocations.v1.0";

        public const string MobileDashboard = @"DrabeLix.MobileDashboard";

        public const string MobileDashboardVesioned = @"DrabeLix.MobileDashboard.v1.0";

        public const string TypeAheadSearch = @"DrabeLix.TypeAheadSearch";

        public const string TypeAheadSearchVesioned = @"DrabeLix.MobileDashboard.v1.0";

        public const string AttachmentsView = @"DrabeLix.AttachmentsView";

        public const string AttachmentsViewVesioned = @"DrabeLix.AttachmentsView.v1.0";

        /// <summary>
        /// This is a second versioned key for the same feature, ending in ".v2.0"; the feature has
        /// both this key and the ".v1.0" key.
        /// </summary>
        public const string AttachmentsViewVesioned_v2 = @"DrabeLix.AttachmentsView.v2.0";

        public const string SaveUserSettings = @"DrabeLix.SaveUserSettings";

        public const string SaveUserSettingsVesioned = @"DrabeLix.SaveUserSettings.v1.0";

        public const string AttachementsOfflineMode = @"DrabeLix.AttachementsOfflineMode";

        public const string AttachementsOfflineModeVesioned = @"DrabeLix.SaveUserSettings.v1.0";

        public const string SaveInventoryType = @"DrabeLix.SaveInventoryType";

        public const string SaveInventoryTypeVesioned = @"DrabeLix.SaveInventoryType.v1.0";

        public const string BatteryLevel = @"DrabeLix.BatteryLevel";

        /// <summary>
        /// This versioned key ends in ".v2.0", and no ".v1.0" key for this feature is declared
        /// here.
        /// </summary>
        public const string BatteryLevelVesioned = @"DrabeLix.BatteryLevel.v2.0";

        public const string AssetAudit = @"DrabeLix.AssetAudit";

        public const string AssetAuditVesioned = @"DrabeLix.AssetAudit.v1.0";

        /// <summary>
        /// Unlike the keys above, this pair has no "DrabeLix." prefix. A prefix-based match will not
        /// pick it up.
        /// </summary>
        public const string FavoriteLocations = "FavoriteLocations";

        public const string FavoriteLocationsVesioned = "FavoriteLocations.v1.0";

        /// <summary>
        /// Like FavoriteLocations, this pair has no "DrabeLix." prefix.
        /// </summary>
        public const string DiagramView = "DiagramView";

        public const string DiagramViewVesioned = "DiagramView.v1.0";
    }
}
