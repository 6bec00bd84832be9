/*
 * Turns a compact asset description, CompactAssetInfo, into a DynamicAssetConfiguration.
 * ToAssetConfiguration copies the profile-wide settings and replaces nullable flags with fixed
 * defaults. It then runs every field description through GetFieldConfiguration: the four fixed tag
 * fields and each entry of Properties. That helper picks the concrete field configuration class
 * from the property type, then copies the attributes every field shares. The useStringValues flag
 * is passed unchanged to each field conversion and only changes how the asset class field is
 * typed.
 */
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.ServiceData;

namespace DrabeLix.Common.Converters
{
    public static class AssetConfigurationConverter
    {
        /// <summary>
        /// Preconditions: assetInfo, its Upc, its Epc and its Properties must be non-null, because
        /// they are read without a fallback. A property whose type the switch does not handle
        /// aborts the whole conversion with NotSupportedException.
        /// </summary>
        public static DynamicAssetConfiguration ToAssetConfiguration(CompactAssetInfo assetInfo, bool useStringValues = true)
        {
            var configuration = new DynamicAssetConfiguration();
            configuration.NameFormat = assetInfo.NameFormat;
            configuration.GpsConfigurationEnabled = assetInfo.GpsConfigurationEnabled;
            configuration.AssetGpsDisplayType = assetInfo.AssetGpsDisplayType;
            configuration.CaptureGpsDuringReplacement = assetInfo.CaptureGpsDuringReplacement;
            configuration.MinGpsAccuracy = assetInfo.MinGpsAccuracy;
            configuration.Upc = GetFieldConfiguration(assetInfo.Upc, useStringValues);
            configuration.Epc = GetFieldConfiguration(assetInfo.Epc, useStringValues);
            // BeaconID and ParentAssetGuidID fall back to built-in read-only string descriptions
            // when missing, so the result always has configurations for them. For example, a null
            // BeaconID yields a string field of length 44 titled BLE Device ID.
            configuration.BeaconID = GetFieldConfiguration(assetInfo.BeaconID ?? DynamicAssetConfiguration.GetDefaultBeaconIDFieldConfiguration(), useStringValues);
            configuration.ParentAssetGuidID = GetFieldConfiguration(assetInfo.ParentAssetGuidID ?? DynamicAssetConfiguration.GetDefaultParentAssetIDFieldConfiguration(), useStringValues);
            // Null flags get fixed defaults: replacement, inventory, leaf-only placement and RFID
            // default to enabled, the remaining flags default to disabled, and the inventory time
            // limit defaults to 0.
            configuration.AssetReplacementAllowed = assetInfo.AssetReplacementAllowed ?? true;
            configuration.InventoryAssetsAllowed = assetInfo.InventoryAssetsAllowed ?? true;
            configuration.ParentChildAssociationsSupported = assetInfo.ParentChildAssociationsSupported ?? false;
            configuration.LoginTimeout = assetInfo.LoginTimeout;
            configuration.EnforceAssetsToBePlacedInLeafLocationsOnly = assetInfo.EnforceAssetsToBePlacedInLeafLocationsOnly ?? true;
            configuration.AllowedAttachImagesToAsset = assetInfo.AllowedAttachImagesToAsset ?? false;
            configuration.MultipleAssetTagsSupport = assetInfo.MultipleAssetTagsSupport ?? false;
            configuration.BeaconDevicesSupport = assetInfo.BeaconDevicesSupport ?? false;
            configuration.RfidSupport = assetInfo.RfidSupport ?? true;
            configuration.DefaultInventoryMode = assetInfo.DefaultInventoryMode;
            configuration.UseOnlineModeToHandleInventoryExceptions = assetInfo.UseOnlineModeToHandleInventoryExceptions ?? false;
            configuration.AllowToChangeAssetLocationDuringAssociation = assetInfo.AllowToChangeAssetLocationDuringAssociation ?? false;
            configuration.AutodetectLocationBasedOnGps = assetInfo.AutodetectLocationBasedOnGps ?? false;
            configuration.AutodetectLocationBasedOnBle = assetInfo.AutodetectLocationBasedOnBle ?? false;
            configuration.AutoInventory = assetInfo.AutoInventory ?? false;
            configuration.DisplayAlertIfInventoryIsIncomplete = assetInfo.DisplayAlertIfInventoryIsIncomplete ?? false;
            configuration.MaximumTimeToCompleteInventoryInSeconds = assetInfo.MaximumTimeToCompleteInventoryInSeconds ?? 0;
            configuration.DisplayAssetsCountForLocations = assetInfo.DisplayAssetsCountForLocations ?? false;
            configuration.DualTaggingSupport = assetInfo.DualTaggingSupport ?? false;
            configuration.OcrSupport = assetInfo.OcrSupport ?? false;
            configuration.DiagnosticConfiguration = assetInfo.DiagnosticConfiguration;

            // Field configurations are appended in the order Properties yields them.
            foreach (var property in assetInfo.Properties)
            {
                configuration.Fields.Add(GetFieldConfiguration(property, useStringValues));
            }

            return configuration;
        }

        /// <summary>
        /// Builds one field configuration: the switch chooses the class from propertyInfo.Type, and
        /// the shared attributes are then copied onto whichever class was chosen.
        /// </summary>
        private static DynamicFieldConfiguration GetFieldConfiguration(CompactPropertyInfo propertyInfo, bool useStringValues)
        {
            DynamicFieldConfiguration fieldConfiguration;

            switch (propertyInfo.Type)
            {
                case Entities.CompactPropertyType.DateTime:
                    fieldConfiguration = new DateTimeFieldConfiguration();
                    break;
                case Entities.CompactPropertyType.Date:
                    fieldConfiguration = new DateFieldConfiguration();
                    break;
                case Entities.CompactPropertyType.Time:
                    fieldConfiguration = new TimeFieldConfiguration();
                    break;
                case Entities.CompactPropertyType.Decimal:
                    fieldConfiguration = new DecimalFieldConfiguration();
                    break;
                case Entities.CompactPropertyType.Integer:
                    // Only the Integer property whose Name equals AssetClassIDFieldName can become
                    // a string field, and only when useStringValues is true. For example, Name
                    // AssetClassID with useStringValues false stays an IntegerFieldConfiguration.
                    bool useString = propertyInfo.Name == DynamicAssetConfiguration.AssetClassIDFieldName;
                    // The cast gives both branches of the conditional their common base type. The
                    // string variant is created with length 0.
                    fieldConfiguration = useString && useStringValues ? new StringFieldConfiguration(0) : new IntegerFieldConfiguration() as DynamicFieldConfiguration;
                    break;
                case Entities.CompactPropertyType.String:
                    fieldConfiguration = new StringFieldConfiguration(propertyInfo.Length);
                    break;
                case Entities.CompactPropertyType.Boolean:
                    fieldConfiguration = new BooleanFieldConfiguration();
                    break;
                case Entities.CompactPropertyType.List:
                    fieldConfiguration = new ListFieldConfiguration(propertyInfo.LinkedList);
                    break;
                default:
                    // Any type not listed, including an undefined enum value, ends the conversion
                    // here, and the message names the offending type.
                    throw new System.NotSupportedException(string.Format("The type '{0}' is not supported by converter", propertyInfo.Type));
            }

            fieldConfiguration.Title = propertyInfo.Title;
            fieldConfiguration.Column = propertyInfo.Name;
            fieldConfiguration.IsReadOnly = propertyInfo.IsReadOnly;
            fieldConfiguration.Required = propertyInfo.Required;
            fieldConfiguration.ValidationErrorText = propertyInfo.ValidationErrorText;
            fieldConfiguration.UsedForSearch = propertyInfo.UsedForSearch;
            // Unset visibility means visible and unset uniqueness means not required, matching the
            // null defaults applied to the asset-level flags.
            fieldConfiguration.VisibleOnMobileDevice = propertyInfo.VisibleOnMobileDevice ?? true;
            fieldConfiguration.DefaultAttribute = propertyInfo.DefaultAttribute;
            fieldConfiguration.DefaultValue = propertyInfo.DefaultValue;
            fieldConfiguration.Position = propertyInfo.Position;
            fieldConfiguration.RequireUniqueness = propertyInfo.RequireUniqueness ?? false;

            return fieldConfiguration;
        }
    }
}
