using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Gps;
using DrabeLix.Common.Managers;
using DrabeLix.Common.ServiceData;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.CustomEntities.Asset
{
    /// <summary>
    /// Represents asset configuration, that depends on Asset class, that was assigned to user.
    /// </summary>
    public class DynamicAssetConfiguration : DynamicEntityConfiguration
    {
        /// <summary>
        /// Name of the integer field that the converter maps to a string field when string values
        /// are requested.
        /// </summary>
        public const string AssetClassIDFieldName = "AssetClassID";
        /// <summary>
        /// Column names of the GPS values kept with an asset; these are fixed names and must stay
        /// in step with the matching columns elsewhere.
        /// </summary>
        public const string GpsAccuracyFieldName = "VatGpsAccuracy";
        public const string GpsLatitudeFieldName = "VatGpsLatitude";
        public const string GpsLongitudeFieldName = "VatGpsLongitude";
        public const string VatLocationGpsLatitudeFieldName = "VatLocationGpsLatitude";
        public const string VatLocationGpsLongitudeFieldName = "VatLocationGpsLongitude";

        /// <summary>
        /// Position value marking a field as a system field rather than one placed by the
        /// configuration.
        /// </summary>
        public const int SystemFieldPosition = -1;

        /// <summary>
        /// Lower bound and default for the login timeout, in minutes; for example, 480 minutes is
        /// eight hours.
        /// </summary>
        public const int MinLoginTimeout = 5;
        public const int DefaultLoginTimeout = 480;
        
        private string nameFormat;
        private DynamicFieldConfiguration upc;
        private DynamicFieldConfiguration epc;
        private DynamicFieldConfiguration beaconID;
        private DynamicFieldConfiguration parentAssetID;
        private DiagnosticConfiguration diagnosticConfiguration;
        private bool gpsConfigurationEnabled;
        private bool captureGpsDuringReplacement;
        private int minGpsAccuracy;
        private bool assetReplacementAllowed;
        private bool inventoryAssetsAllowed;
        private int loginTimeout;
        private bool enforceAssetsToBePlacedInLeafLocationsOnly;
        private bool allowedAttachImagesToAsset;
        private bool multipleAssetTagsSupport;
        private InventoryPaginationInfo.InventoryMode? defaultInventoryMode;
        private bool useOnlineModeToHandleInventoryExceptions;
        private bool allowToChangeAssetLocationDuringAssociation;
        private bool beaconDevicesSupport;
        private bool rfidSupport;
        private bool autodetectLocationBasedOnGps;
        private bool autodetectLocationBasedOnBle;
        private bool autoInventory;
        private bool displayAssetsCountForLocations;
        private bool displayAlertIfInventoryIsIncomplete;
        private int maximumTimeToCompleteInventoryInSeconds;
        private bool dualTaggingSupport;
        private bool ocrSupport;
        private AssetGpsDisplayType assetGpsDisplayType;
        private bool parentChildAssociationsSupported;

        #region Properties
        /// <summary>
        /// Gets or sets name format (_, * system characters)
        /// </summary>
        public string NameFormat
        {
            get { return nameFormat; }
            set { nameFormat = value; }
        }

        /// <summary>
        /// Gets or sets configuration of UPC field
        /// </summary>
        public DynamicFieldConfiguration Upc
        {
            get { return upc; }
            set { upc = value; }
        }

        /// <summary>
        /// Gets or sets configuration of EPC field
        /// </summary>
        public DynamicFieldConfiguration Epc
        {
            get { return epc; }
            set { epc = value; }
        }

        /// <summary>
        /// Gets or sets configuration of BeaconID field
        /// </summary>
        public DynamicFieldConfiguration BeaconID
        {
            get { return beaconID; }
            set { beaconID = value; }
        }

        /// <summary>
        /// Gets or sets configuration of ParentAssetGuidID field
        /// </summary>
        public DynamicFieldConfiguration ParentAssetGuidID
        {
            get { return parentAssetID; }
            set { parentAssetID = value; }
        }

        /// <summary>
        /// Gets or sets configuration of diagnostic properties
        /// </summary>
        public DiagnosticConfiguration DiagnosticConfiguration
        {
            get { return diagnosticConfiguration; }
            set { diagnosticConfiguration = value; }
        }

        #region Gps

        /// <summary>
        /// Gets or sets value, indicating of GPS configuration for asset enabled
        /// </summary>
        public bool GpsConfigurationEnabled
        {
            get { return gpsConfigurationEnabled; }
            set { gpsConfigurationEnabled = value; }
        }

        public AssetGpsDisplayType AssetGpsDisplayType
        {
            get { return assetGpsDisplayType; }
            set { assetGpsDisplayType = value; }
        }

        /// <summary>
        /// Gets or sets value, indicating that GPS coordinates and accuracy should be captured during asset replacement
        /// </summary>
        public bool CaptureGpsDuringReplacement
        {
            get { return captureGpsDuringReplacement; }
            set { captureGpsDuringReplacement = value; }
        }

        /// <summary>
        /// Gets or sets minimal acceptable GPS accuracy value (in meters) for QA and Replacement
        /// </summary>
        public int MinGpsAccuracy
        {
            get { return minGpsAccuracy; }
            set { minGpsAccuracy = value; }
        }

        #endregion Gps

        /// <summary>
        /// Gets or sets value, indicating that asset replacement operation is allowed
        /// </summary>
        public bool AssetReplacementAllowed
        {
            get { return assetReplacementAllowed; }
            set { assetReplacementAllowed = value; }
        }

        /// <summary>
        /// Gets or sets value, indicating that inventory of assets is allowed
        /// </summary>
        public bool InventoryAssetsAllowed
        {
            get { return inventoryAssetsAllowed; }
            set { inventoryAssetsAllowed = value; }
        }

        /// <summary>
        /// Gets or sets logout timeout (in minutes)
        /// </summary>
        public int LoginTimeout
        {
            get { return loginTimeout; }
            set { loginTimeout = value; }
        }

        /// <summary>
        /// Determines whether assets can be placed only in leaf locations
        /// </summary>
        public bool EnforceAssetsToBePlacedInLeafLocationsOnly
        {
            get { return enforceAssetsToBePlacedInLeafLocationsOnly; }
            set { enforceAssetsToBePlacedInLeafLocationsOnly = value; }
        }

        /// <summary>
        /// Determines if users are allowed to attach images to assets
        /// </summary>
        public bool AllowedAttachImagesToAsset
        {
            get { return allowedAttachImagesToAsset; }
            set { allowedAttachImagesToAsset = value; }
        }

        /// <summary>
        /// Determines if multiple assets UPCs can be related to one asset
        /// </summary>
        public bool MultipleAssetTagsSupport
        {
            get { return multipleAssetTagsSupport; }
            set { multipleAssetTagsSupport = value; }
        }

        /// <summary>
        /// Determines if asset has option to assign BLE Device ID.
        /// </summary>
        public bool BeaconDevicesSupport
        {
            get { return beaconDevicesSupport; }
            set { beaconDevicesSupport = value; }
        }

        /// <summary>
        /// Determines if device with this profile supports RFID scan.
        /// </summary>
        public bool RfidSupport
        {
            get { return rfidSupport; }
            set { rfidSupport = value; }
        }

        /// <summary>
        /// Gets or sets DefaultInventoryMode (UPC, SerialNumber, Both)
        /// </summary>
        public InventoryPaginationInfo.InventoryMode? DefaultInventoryMode
        {
            get { return defaultInventoryMode; }
            set { defaultInventoryMode = value; }
        }

        /// <summary>
        /// Gets or sets a value that server smart mode should be used to handle assets that were not found during search in mobile DB.
        /// </summary>
        public bool UseOnlineModeToHandleInventoryExceptions
        {
            get { return useOnlineModeToHandleInventoryExceptions; }
            set { useOnlineModeToHandleInventoryExceptions = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether asset location may be changed during association.
        /// </summary>
        public bool AllowToChangeAssetLocationDuringAssociation
        {
            get { return allowToChangeAssetLocationDuringAssociation; }
            set { allowToChangeAssetLocationDuringAssociation = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether location should be automatically determined based on GPS info.
        /// </summary>
        public bool AutodetectLocationBasedOnGps
        {
            get { return autodetectLocationBasedOnGps; }
            set { autodetectLocationBasedOnGps = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether location should be automatically determined based on BLE beacon devices info.
        /// </summary>
        public bool AutodetectLocationBasedOnBle
        {
            get { return autodetectLocationBasedOnBle; }
            set { autodetectLocationBasedOnBle = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether easier Auto Inventory is used
        /// </summary>
        public bool AutoInventory
        {
            // The getter always returns false, whatever was set. The setter still stores the
            // value, so Equals and GetHashCode compare the stored field, not this result.
            get { return false; }
            set { autoInventory = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether Easier Alert should be displayed if Auto Inventory is incomplete
        /// </summary>
        public bool DisplayAlertIfInventoryIsIncomplete
        {
            get { return displayAlertIfInventoryIsIncomplete; }
            set { displayAlertIfInventoryIsIncomplete = value; }
        }

        /// <summary>
        /// Gets or sets maximum allowed time in seconds to perform inventory per location.
        /// </summary>
        public int MaximumTimeToCompleteInventoryInSeconds
        {
            get { return maximumTimeToCompleteInventoryInSeconds; }
            set { maximumTimeToCompleteInventoryInSeconds = value; }
        }


        /// <summary>
        /// Gets or sets a value that indicates whether assets count should displayed for location.
        /// </summary>
        public bool DisplayAssetsCountForLocations
        {
            get { return displayAssetsCountForLocations; }
            set { displayAssetsCountForLocations = value; }
        }

        public bool ParentChildAssociationsSupported
        {
            get { return parentChildAssociationsSupported; }
            set { parentChildAssociationsSupported = value; }
        }

        /// <summary>
        /// Determines whether the device is allowed to read asset tags of one type while scanning tags of another type (e.g. QR codes instead of UPC etc.).
        /// </summary>
        public bool DualTaggingSupport
        {
            get { return dualTaggingSupport; }
            set { dualTaggingSupport = value; }
        }

        /// <summary>
        /// Quick association needs a configured serial number field that is not the UPC column. It
        /// returns false when no serial number field name is set or no field has that column.
        /// </summary>
        public bool CanUseQuickAssociationMode()
        {
            var serialNumberField = this.GetSerialNumberField();
            return serialNumberField != null && serialNumberField.Column != "Upc";
        }

        /// <summary>
        /// Determines whether the device profile supports OCR.
        /// </summary>
        public bool OcrSupport
        {
            get { return ocrSupport; }
            set { ocrSupport = value; }
        }

        // don't use replacement for inventory
        public bool AssetReplacementSupport
        {
            // Always false, so replacement is never offered through this property, even when
            // AssetReplacementAllowed is true.
            get { return false; }
        }

        /// <summary>
        /// Returns the column from AssetConfiguration which is used for serial number.
        /// </summary>
        public DynamicFieldConfiguration GetSerialNumberField()
        {
            DynamicFieldConfiguration serialNumberField = null;

            var settingManager = new DrabeLixSettingManager();
            var settings = settingManager.Get();
            // A null settings object or an empty name gives null here, and the method then returns
            // null without searching.
            var serialNumberFieldName = settings == null ? null : settings.SerialNumberFieldName;

            if (string.IsNullOrEmpty(serialNumberFieldName) == false)
            {
                // Only the first field whose column matches is used; any duplicates are ignored.
                serialNumberField = Fields.FirstOrDefault(f => f.Column == serialNumberFieldName);
            }

            return serialNumberField;
        }

        #endregion Properties

        /// <summary>
        /// Returns string fields except the Assignee, Inspector and Department columns. The result
        /// is a new list, so changing it does not change Fields.
        /// </summary>
        public List<StringFieldConfiguration> GetStringFields()
        {
            return Fields.OfType<StringFieldConfiguration>().Where(c => c.Column != "Assignee" && c.Column != "Inspector" && c.Column != "Department").ToList();
        }

        #region Overrides of object

        /// <summary>
        /// Compares the base configuration first and then every stored setting. Any field added to
        /// this class must also be added here and in GetHashCode, or two configurations that differ
        /// could compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var other = obj as DynamicAssetConfiguration;
            if (other == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            if (!Equals(this.nameFormat, other.nameFormat)) return false;
            if (!Equals(this.upc, other.upc)) return false;
            if (!Equals(this.epc, other.epc)) return false;
            if (!Equals(this.beaconID, other.beaconID)) return false;
            if (!Equals(this.parentAssetID, other.parentAssetID)) return false;
            // Reads the other object's DiagnosticConfiguration through its property. That property
            // only returns the field, so the result is the same.
            if (!Equals(this.diagnosticConfiguration, other.DiagnosticConfiguration)) return false;

            if (!Equals(this.gpsConfigurationEnabled, other.gpsConfigurationEnabled)) return false;
            if (!Equals(this.assetGpsDisplayType, other.assetGpsDisplayType)) return false;
            if (!Equals(this.captureGpsDuringReplacement, other.captureGpsDuringReplacement)) return false;
            if (!Equals(this.minGpsAccuracy, other.minGpsAccuracy)) return false;
            if (!Equals(this.assetReplacementAllowed, other.assetReplacementAllowed)) return false;
            if (!Equals(this.inventoryAssetsAllowed, other.inventoryAssetsAllowed)) return false;
            if (!Equals(this.loginTimeout, other.loginTimeout)) return false;
            if (!Equals(this.enforceAssetsToBePlacedInLeafLocationsOnly, other.enforceAssetsToBePlacedInLeafLocationsOnly)) return false;
            if (!Equals(this.allowedAttachImagesToAsset, other.allowedAttachImagesToAsset)) return false;
            if (!Equals(this.multipleAssetTagsSupport, other.multipleAssetTagsSupport)) return false;
            if (!Equals(this.beaconDevicesSupport, other.beaconDevicesSupport)) return false;
            if (!Equals(this.rfidSupport, other.rfidSupport)) return false;
            if (!Equals(this.defaultInventoryMode, other.defaultInventoryMode)) return false;
            if (!Equals(this.useOnlineModeToHandleInventoryExceptions, other.useOnlineModeToHandleInventoryExceptions)) return false;
            if (!Equals(this.allowToChangeAssetLocationDuringAssociation, other.allowToChangeAssetLocationDuringAssociation)) return false;
            if (!Equals(this.autodetectLocationBasedOnGps, other.autodetectLocationBasedOnGps)) return false;
            if (!Equals(this.autodetectLocationBasedOnBle, other.autodetectLocationBasedOnBle)) return false;
            // Compares the stored autoInventory field and not the AutoInventory property, which
            // always returns false.
            if (!Equals(this.autoInventory, other.autoInventory)) return false;
            if (!Equals(this.displayAlertIfInventoryIsIncomplete, other.displayAlertIfInventoryIsIncomplete)) return false;
            if (!Equals(this.maximumTimeToCompleteInventoryInSeconds, other.maximumTimeToCompleteInventoryInSeconds)) return false;
            if (!Equals(this.displayAssetsCountForLocations, other.displayAssetsCountForLocations)) return false;
            if (!Equals(this.dualTaggingSupport, other.dualTaggingSupport)) return false;
            if (!Equals(this.ocrSupport, other.ocrSupport)) return false;
            if (!Equals(this.parentChildAssociationsSupported, other.parentChildAssociationsSupported)) return false;
            return true;
        }

        /// <summary>
        /// Folds each value in with a factor of 29 so that the order of fields affects the result.
        /// For example, base 1 and then a null name format gives 29 × 1 + 0 = 29. Overflow wraps,
        /// since the project is not compiled as checked.
        /// </summary>
        public override int GetHashCode()
        {
            var result = base.GetHashCode();
            result = 29*result + (nameFormat != null ? nameFormat.GetHashCode() : 0);
            result = 29*result + (upc != null ? upc.GetHashCode() : 0);
            result = 29*result + (epc != null ? epc.GetHashCode() : 0);
            result = 29*result + (beaconID != null ? beaconID.GetHashCode() : 0);
            result = 29*result + (parentAssetID != null ? parentAssetID.GetHashCode() : 0);
            result = 29*result + (diagnosticConfiguration != null ? diagnosticConfiguration.GetHashCode() : 0);

            result = 29 * result + gpsConfigurationEnabled.GetHashCode();
            result = 29 * result + assetGpsDisplayType.GetHashCode();
            result = 29 * result + captureGpsDuringReplacement.GetHashCode();
            result = 29 * result + minGpsAccuracy.GetHashCode();
            result = 29 * result + assetReplacementAllowed.GetHashCode();
            result = 29 * result + inventoryAssetsAllowed.GetHashCode();
            result = 29 * result + loginTimeout.GetHashCode();
            result = 29 * result + enforceAssetsToBePlacedInLeafLocationsOnly.GetHashCode();
            result = 29 * result + allowedAttachImagesToAsset.GetHashCode();
            result = 29 * result + multipleAssetTagsSupport.GetHashCode();
            result = 29 * result + beaconDevicesSupport.GetHashCode();
            result = 29 * result + rfidSupport.GetHashCode();
            // A null mode adds 0, so it hashes differently from most set modes but stays
            // consistent with Equals.
            result = 29 * result + (defaultInventoryMode.HasValue ? defaultInventoryMode.GetHashCode() : 0);
            result = 29 * result + useOnlineModeToHandleInventoryExceptions.GetHashCode();
            result = 29 * result + allowToChangeAssetLocationDuringAssociation.GetHashCode();
            result = 29 * result + autodetectLocationBasedOnGps.GetHashCode();
            result = 29 * result + autodetectLocationBasedOnBle.GetHashCode();
            result = 29 * result + autoInventory.GetHashCode();
            result = 29 * result + displayAlertIfInventoryIsIncomplete.GetHashCode();
            result = 29 * result + maximumTimeToCompleteInventoryInSeconds.GetHashCode();
            result = 29 * result + displayAssetsCountForLocations.GetHashCode();
            result = 29 * result + parentChildAssociationsSupported.GetHashCode();
            result = 29 * result + dualTaggingSupport.GetHashCode();
            result = 29 * result + ocrSupport.GetHashCode();
            return result;
        }

        #endregion

        /// <summary>
        /// Builds a new asset that holds one default value for each configured field, in the same
        /// order as Fields. The values are matched to fields by index.
        /// </summary>
        public Entities.Assets.Asset CreateNewAsset()
        {
            var assetFieldConfigurations = this.Fields;
            var fieldValues = new object[assetFieldConfigurations.Count];
            var result = Entities.Assets.Asset.CreateNew();

            for (int i = 0; i < assetFieldConfigurations.Count; ++i)
            {
                var assetFieldConfiguration = assetFieldConfigurations[i];
                if (assetFieldConfiguration.Type == CompactPropertyType.List)
                {
                    // List fields get their items reloaded from the local store before the default
                    // is taken, so the default can depend on the current items. This changes the
                    // shared field configuration in place.
                    var listItemsManager = new AssetListFieldsManager();

                    // A field whose Type is List but is not a ListFieldConfiguration skips the
                    // reload and still gets a default value.
                    var assetListFieldConfiguration = assetFieldConfiguration as ListFieldConfiguration;
                    if (assetListFieldConfiguration != null)
                    {
                        assetListFieldConfiguration.Items = listItemsManager.Get(assetListFieldConfiguration.Column);
                    }
                }
                fieldValues[i] = assetFieldConfiguration.GetDefaultValue();
            }

            result.Fields = fieldValues.ToList();
            return result;
        }

        /// <summary>
        /// Used when the server sends no BeaconID description. The field is a read-only string
        /// limited to 44 characters.
        /// </summary>
        public static CompactPropertyInfo GetDefaultBeaconIDFieldConfiguration()
        {
            return new CompactPropertyInfo
            {
                Type = CompactPropertyType.String,
                DefaultAttribute = false,
                IsReadOnly = true,
                Length = 44,
                Name = "BeaconID",
                Title = "BLE Device ID",
            };
        }

        /// <summary>
        /// Used when the server sends no ParentAssetGuidID description. The field is a read-only
        /// string limited to 68 characters.
        /// </summary>
        public static CompactPropertyInfo GetDefaultParentAssetIDFieldConfiguration()
        {
            return new CompactPropertyInfo
            {
                Type = CompactPropertyType.String,
                DefaultAttribute = false,
                IsReadOnly = true,
                Length = 68,
                Name = "ParentAssetGuidID",
                Title = "Parent Asset ID",
            };
        }
    }
}
