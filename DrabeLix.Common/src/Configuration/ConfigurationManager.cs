/*
 * Turns the stored XML configuration into the runtime asset and location configurations and back,
 * keeping one manager per device UID. Loading goes through ConfigurationManagerBase, which reads
 * the whole ApplicationConfiguration. The XML asset and location sections are then converted into
 * DynamicAssetConfiguration and DynamicLocationConfiguration objects and stored on that same
 * ApplicationConfiguration. Saving reverses the path: the runtime objects are converted back into
 * a fresh XmlEntitiesConfiguration before the base manager writes it out. State lives in
 * ConfigurationManagerBase.Instance rather than in this class, so every ConfigurationManager for a
 * device reads and writes the same ApplicationConfiguration, and if any loading step throws,
 * built-in defaults replace the whole configuration.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Common.Utils;
using Cirrious.MvvmCross.IoC;
using DrabeLix.Plugins.DeviceUID;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Entities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.Xml;
using DrabeLix.Common.Configuration.Enums;
using System.Linq;

namespace DrabeLix.Common.Configuration
{
    /// <summary>
    /// Holds no configuration of its own: its ApplicationConfiguration property forwards to the
    /// base manager for the current device UID, and constructing one loads immediately.
    /// </summary>
    public class ConfigurationManager
    {

        #region private constants

        /// <summary>
        /// Format string for the server update folder; with {0} set to "AutoUpdate" it yields
        /// "VATServer/Updates/MobileAssetTracker/AutoUpdate", the value used by the default
        /// auto-update configuration.
        /// </summary>
        private const string AutomaticUpdateVirtualDirectory = "VATServer/Updates/MobileAssetTracker/{0}";

        #endregion //private constants

        #region public properties

        /// <summary>
        /// Forwards to ConfigurationManagerBase.Instance on each access, so the result depends on
        /// the device UID resolved at that moment, and assigning it replaces the base manager's
        /// object for that device.
        /// </summary>
        public ApplicationConfiguration ApplicationConfiguration
        {
            get
            {
                return ConfigurationManagerBase.Instance.ApplicationConfiguration;
            }
            set
            {
                ConfigurationManagerBase.Instance.ApplicationConfiguration = value;
            }
        }

        /// <summary>
        /// Maps a device UID to the manager registered for it; entries are only added or replaced,
        /// never removed.
        /// </summary>
        private static readonly Dictionary<string, ConfigurationManager> instancesCache = new Dictionary<string, ConfigurationManager>();
        /// <summary>
        /// Guards instancesCache in both accessors, because Dictionary does not support concurrent
        /// modification.
        /// </summary>
        private static readonly object lockObj = new object();
        /// <summary>
        /// Unlike ConfigurationManagerBase.Instance, the getter creates nothing: it returns null
        /// until a manager has been assigned for the current device UID, so callers construct one
        /// and assign it before reading.
        /// </summary>
        public static ConfigurationManager Instance
        {
            get
            {
                lock (lockObj)
                {
                    // The UID is resolved from the MvvmCross IoC container on every access, so an
                    // IDeviceUID implementation has to be registered before this property is first
                    // used.
                    var deviceUIDResolverManager = MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>();
                    var deviceUid = deviceUIDResolverManager.GetDeviceUID();
                    return instancesCache.ContainsKey(deviceUid) ? instancesCache[deviceUid] : null;
                }
            }
            // Stores the value under the current device UID, overwriting any earlier manager for
            // it; assigning null is accepted and makes the getter return null again.
            set
            {
                lock (lockObj)
                {
                    var deviceUIDResolverManager = MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>();
                    var deviceUid = deviceUIDResolverManager.GetDeviceUID();
                    if (instancesCache.ContainsKey(deviceUid))
                        instancesCache[deviceUid] = value;
                    else
                        instancesCache.Add(deviceUid, value);
                }
            }
        }

        #endregion // public properties

        #region public calculation methods

        /// <summary>
        /// Construction changes shared state: it reloads the ApplicationConfiguration held by the
        /// base manager for the current device, replacing whatever was there. The new instance is
        /// not registered in Instance by this step.
        /// </summary>
        public ConfigurationManager()
        {
            Load();
        }

        private void Load()
        {
            try
            {
                // Must run first: it replaces ApplicationConfiguration, and the two conversions
                // that follow read its XmlEntitiesConfiguration.
                ConfigurationManagerBase.Instance.Load();
                // If either conversion throws, the base configuration that was just loaded is
                // discarded too, because the catch starts over from LoadEmpty.
                ApplicationConfiguration.AssetConfiguration = GetAssetConfiguration(
                    ApplicationConfiguration.XmlEntitiesConfiguration.AssetConfiguration);
                ApplicationConfiguration.LocationConfiguration = GetLocationConfiguration(
                    ApplicationConfiguration.XmlEntitiesConfiguration.LocationConfiguration);
            }
            catch (Exception)
            {
                // Any failure ends here, whether it comes from reading the store or from
                // converting it. LoadEmpty must come first because it replaces
                // ApplicationConfiguration, and the three later calls set sections on that new
                // object; in another order their values would be lost.
                LoadEmpty();
                LoadEmptyDynamicAssetConfiguration();
                LoadEmptyLocationConfiguration();
                // The auto-update section is set only on this fallback path; a successful load
                // leaves it as the XML reader produced it.
                LoadEmptyAutoUpdateConfiguration();
            }
        }

        private void LoadEmpty()
        {
            ConfigurationManagerBase.Instance.LoadEmpty();
        }

        private void LoadEmptyAutoUpdateConfiguration()
        {
            ApplicationConfiguration.AutoUpdateConfiguration = new AutoUpdateConfiguration
                                                                   {
                                                                       LocalUpdateFolderName = "Update",
                                                                       ServerUpdateFolderName =
                                                                           string.Format(
                                                                           AutomaticUpdateVirtualDirectory,
                                                                           "AutoUpdate")
                                                                   };
        }

        /// <summary>
        /// Default asset schema for the fallback path: four fixed string fields, no dynamic fields
        /// added, and IsErrorEnabled and IsFatalEnabled switched on.
        /// </summary>
        private void LoadEmptyDynamicAssetConfiguration()
        {
            // The numbers passed to GetStringFieldConfiguration become the Length of each
            // StringFieldConfiguration, which GetXmlFixedStringField writes back out on save.
            DynamicAssetConfiguration assetConfiguration = new DynamicAssetConfiguration
            {
                NameFormat = "{Upc}",
                Upc = GetStringFieldConfiguration("Upc", "Upc", 256),
                Epc = GetStringFieldConfiguration("Epc", "Epc", 32),
                BeaconID = GetStringFieldConfiguration("BLE Device ID", "BeaconID", 44),
                ParentAssetGuidID = GetStringFieldConfiguration("Parent Asset ID", "ParentAssetGuidID", 68),
                DiagnosticConfiguration = new DrabeLix.Common.Entities.DiagnosticConfiguration { IsErrorEnabled = true, IsFatalEnabled = true }
            };
            ApplicationConfiguration.AssetConfiguration = assetConfiguration;
        }

        /// <summary>
        /// Default location schema for the fallback path: three fixed string fields, no levels
        /// added, and AssetsInAnyLocationLevelAllowed turned off.
        /// </summary>
        private void LoadEmptyLocationConfiguration()
        {
            DynamicLocationConfiguration locationConfiguration = new DynamicLocationConfiguration
            {
                Upc = GetStringFieldConfiguration("Upc", "Upc", 256),
                Epc = GetStringFieldConfiguration("Epc", "Epc", 32),
                VatBeaconID = GetStringFieldConfiguration("VatBeaconID", "VatBeaconID", 44),                
                AssetsInAnyLocationLevelAllowed = false
            };
            ApplicationConfiguration.LocationConfiguration = locationConfiguration;
        }

        /// <summary>
        /// The result is typed as the base class so it fits the Upc, Epc and similar slots, but
        /// GetXmlFixedStringField relies on it really being a StringFieldConfiguration.
        /// </summary>
        private static DynamicFieldConfiguration GetStringFieldConfiguration(string title, string column, int length)
        {
            return new StringFieldConfiguration(length) { Title = title, Column = column };
        }

        /// <summary>
        /// Order matters: XmlEntitiesConfiguration is regenerated from the runtime objects first,
        /// because the base Save hands ApplicationConfiguration to the XML writer as it stands.
        /// Without this step, edits to AssetConfiguration or LocationConfiguration would not reach
        /// XmlEntitiesConfiguration.
        /// </summary>
        private void Save()
        {
            ApplicationConfiguration.XmlEntitiesConfiguration = GetXmlEntitiesConfiguration(
                ApplicationConfiguration.AssetConfiguration, ApplicationConfiguration.LocationConfiguration);
            // A writer failure comes back from the base Save as a plain Exception and is not
            // caught here.
            ConfigurationManagerBase.Instance.Save();
        }

        /// <summary>
        /// Clears the store and then reloads. Load either converts whatever the cleared store
        /// yields or falls back to the defaults, so ApplicationConfiguration is replaced either
        /// way.
        /// </summary>
        public void Reset()
        {
             ConfigurationManagerBase.Instance.Reset();
            Load();
        }

        /// <summary>
        /// Persists the current runtime asset and location configurations through Save; there is no
        /// separate staging step.
        /// </summary>
        public void Commit()
        {
            Save();
        }

        #region Asset schema routines

        /// <summary>
        /// Copies the flags one to one, parses DefaultInventoryMode and turns each XML field into a
        /// field configuration. Upc, Epc and DynamicFields are dereferenced without checks, so the
        /// input must have them. BeaconID and ParentAssetGuidID may be absent, and then they stay
        /// null.
        /// </summary>
        private static DynamicAssetConfiguration GetAssetConfiguration(XmlAssetConfiguration xmlAssetConfiguration)
        {
            string defaultInventoryModeAsString = xmlAssetConfiguration.DefaultInventoryMode;

            InventoryPaginationInfo.InventoryMode? defaultInventoryMode = null; 
            InventoryPaginationInfo.InventoryMode tmpEnum;
            // Null, empty or unparsable text leaves the mode null instead of failing: "Foo", if
            // not a member name, gives null, while a member name written by
            // GetXmlAssetConfiguration parses back to the same value. Enum.TryParse also accepts
            // numeric text.
            if (!string.IsNullOrEmpty(defaultInventoryModeAsString) && Enum.TryParse
                <InventoryPaginationInfo.InventoryMode>(defaultInventoryModeAsString,out tmpEnum))
            {
                defaultInventoryMode = tmpEnum;

            }

            // When the XML has no DiagnosticConfiguration, IsErrorEnabled and IsFatalEnabled
            // default to true, matching the fallback in LoadEmptyDynamicAssetConfiguration.
            DynamicAssetConfiguration assetConfiguration = new DynamicAssetConfiguration()
            {
                NameFormat = xmlAssetConfiguration.NameFormat,
                GpsConfigurationEnabled = xmlAssetConfiguration.GpsConfigurationEnabled,
                AssetGpsDisplayType = xmlAssetConfiguration.AssetGpsDisplayType,
                CaptureGpsDuringReplacement = xmlAssetConfiguration.CaptureGpsDuringReplacement,
                MinGpsAccuracy = xmlAssetConfiguration.MinGpsAccuracy,
                AssetReplacementAllowed = xmlAssetConfiguration.AssetReplacementAllowed,
                InventoryAssetsAllowed = xmlAssetConfiguration.InventoryAssetsAllowed,
                ParentChildAssociationsSupported = xmlAssetConfiguration.ParentChildAssociationsSupported,
                LoginTimeout = xmlAssetConfiguration.LoginTimeout,
                EnforceAssetsToBePlacedInLeafLocationsOnly = xmlAssetConfiguration.EnforceAssetsToBePlacedInLeafLocationsOnly,
                AllowedAttachImagesToAsset = xmlAssetConfiguration.AllowedAttachImagesToAsset,
                MultipleAssetTagsSupport = xmlAssetConfiguration.MultipleAssetTagsSupport,
                BeaconDevicesSupport = xmlAssetConfiguration.BeaconDevicesSupport,
                RfidSupport = xmlAssetConfiguration.RfidSupport,
                UseOnlineModeToHandleInventoryExceptions = xmlAssetConfiguration.UseOnlineModeToHandleInventoryExceptions,
                AllowToChangeAssetLocationDuringAssociation = xmlAssetConfiguration.AllowToChangeAssetLocationDuringAssociation,
                AutodetectLocationBasedOnGps = xmlAssetConfiguration.AutodetectLocationBasedOnGps,
                AutodetectLocationBasedOnBle = xmlAssetConfiguration.AutodetectLocationBasedOnBle,
                AutoInventory = xmlAssetConfiguration.AutoInventory,
                DisplayAlertIfInventoryIsIncomplete = xmlAssetConfiguration.DisplayAlertIfInventoryIsIncomplete,
                MaximumTimeToCompleteInventoryInSeconds = xmlAssetConfiguration.MaximumTimeToCompleteInventoryInSeconds,
                DisplayAssetsCountForLocations = xmlAssetConfiguration.DisplayAssetsCountForLocations,
                DefaultInventoryMode = defaultInventoryMode,
                Upc = xmlAssetConfiguration.Upc.GetFieldConfiguration(),
                Epc = xmlAssetConfiguration.Epc.GetFieldConfiguration(),
                BeaconID = xmlAssetConfiguration.BeaconID != null ? xmlAssetConfiguration.BeaconID.GetFieldConfiguration() : null,
                ParentAssetGuidID = xmlAssetConfiguration.ParentAssetGuidID != null
                                        ? xmlAssetConfiguration.ParentAssetGuidID.GetFieldConfiguration()
                                        : null,
                OcrSupport = xmlAssetConfiguration.OcrSupport,
                DiagnosticConfiguration = xmlAssetConfiguration.DiagnosticConfiguration ?? new DrabeLix.Common.Entities.DiagnosticConfiguration { IsFatalEnabled = true, IsErrorEnabled = true },
                DualTaggingSupport = xmlAssetConfiguration.DualTaggingSupport
            };

            // Dynamic fields are appended in document order, and each XML element class produces
            // its own field configuration class.
            foreach (XmlDynamicField xmlField in xmlAssetConfiguration.DynamicFields)
            {
                assetConfiguration.Fields.Add(xmlField.GetFieldConfiguration());
            }

            return assetConfiguration;
        }

        /// <summary>
        /// Inverse of GetAssetConfiguration, reached only from Save. Upc and Epc must be non-null
        /// string fields here, since GetXmlFixedStringField casts them and reads from them.
        /// </summary>
        private static XmlAssetConfiguration GetXmlAssetConfiguration(DynamicAssetConfiguration assetConfiguration)
        {
            XmlAssetConfiguration xmlAssetConfiguration = new XmlAssetConfiguration
                                                              {
                                                                  NameFormat = assetConfiguration.NameFormat,
                                                                  GpsConfigurationEnabled = assetConfiguration.GpsConfigurationEnabled,
                                                                  AssetGpsDisplayType = assetConfiguration.AssetGpsDisplayType,
                                                                  CaptureGpsDuringReplacement = assetConfiguration.CaptureGpsDuringReplacement,
                                                                  MinGpsAccuracy = assetConfiguration.MinGpsAccuracy,
                                                                  AssetReplacementAllowed = assetConfiguration.AssetReplacementAllowed,
                                                                  InventoryAssetsAllowed = assetConfiguration.InventoryAssetsAllowed,
                                                                  ParentChildAssociationsSupported = assetConfiguration.ParentChildAssociationsSupported,
                                                                  LoginTimeout = assetConfiguration.LoginTimeout,
                                                                  EnforceAssetsToBePlacedInLeafLocationsOnly = assetConfiguration.EnforceAssetsToBePlacedInLeafLocationsOnly,
                                                                  AllowedAttachImagesToAsset = assetConfiguration.AllowedAttachImagesToAsset,
                                                                  MultipleAssetTagsSupport = assetConfiguration.MultipleAssetTagsSupport,
                                                                  BeaconDevicesSupport = assetConfiguration.BeaconDevicesSupport,
                                                                  RfidSupport = assetConfiguration.RfidSupport,
                                                                  UseOnlineModeToHandleInventoryExceptions = assetConfiguration.UseOnlineModeToHandleInventoryExceptions,
                                                                  AllowToChangeAssetLocationDuringAssociation = assetConfiguration.AllowToChangeAssetLocationDuringAssociation,
                                                                  AutodetectLocationBasedOnGps = assetConfiguration.AutodetectLocationBasedOnGps,
                                                                  AutodetectLocationBasedOnBle = assetConfiguration.AutodetectLocationBasedOnBle,
                                                                  AutoInventory = assetConfiguration.AutoInventory,
                                                                  DisplayAlertIfInventoryIsIncomplete = assetConfiguration.DisplayAlertIfInventoryIsIncomplete,
                                                                  MaximumTimeToCompleteInventoryInSeconds = assetConfiguration.MaximumTimeToCompleteInventoryInSeconds,
                                                                  DisplayAssetsCountForLocations = assetConfiguration.DisplayAssetsCountForLocations
                                                              };

            // Stored as the enum member name, which GetAssetConfiguration parses back; a null mode
            // stays null, and XmlSerializer then omits the attribute.
            xmlAssetConfiguration.DefaultInventoryMode = assetConfiguration.DefaultInventoryMode == null ? null : assetConfiguration.DefaultInventoryMode.ToString();

            xmlAssetConfiguration.Upc = GetXmlFixedStringField(assetConfiguration.Upc);
            xmlAssetConfiguration.Epc = GetXmlFixedStringField(assetConfiguration.Epc);
            xmlAssetConfiguration.BeaconID = assetConfiguration.BeaconID != null ? GetXmlFixedStringField(assetConfiguration.BeaconID) : null;
            xmlAssetConfiguration.ParentAssetGuidID = assetConfiguration.ParentAssetGuidID != null
                                   ? GetXmlFixedStringField(assetConfiguration.ParentAssetGuidID)
                                   : null;                        
            xmlAssetConfiguration.DiagnosticConfiguration = assetConfiguration.DiagnosticConfiguration;
            xmlAssetConfiguration.DualTaggingSupport = assetConfiguration.DualTaggingSupport;
            xmlAssetConfiguration.OcrSupport = assetConfiguration.OcrSupport;
            // XmlDynamicFieldFactory chooses the XML class from the field's runtime type, and that
            // class is then filled from the field, so the element name written depends on that
            // type.
            foreach (DynamicFieldConfiguration fieldConfiguration in assetConfiguration.Fields)
            {
                XmlDynamicField xmlField = XmlDynamicFieldFactory.CreateField(fieldConfiguration.GetType());
                xmlField.AssignFieldConfiguration(fieldConfiguration);
                xmlAssetConfiguration.DynamicFields.Add(xmlField);
            }

            return xmlAssetConfiguration;
        }

        /// <summary>
        /// Casts first, so any non-string field configuration throws InvalidCastException; a null
        /// input passes the cast but fails on the first property read. Copies the title, column,
        /// length and the search, visibility, required and uniqueness flags into the fixed XML
        /// form.
        /// </summary>
        private static XmlFixedStringField GetXmlFixedStringField(DynamicFieldConfiguration fieldConfiguration)
        {
            StringFieldConfiguration stringField = (StringFieldConfiguration)fieldConfiguration;

            return new XmlFixedStringField(fieldConfiguration.Title, fieldConfiguration.Column, stringField.Length,
                                           fieldConfiguration.UsedForSearch, fieldConfiguration.VisibleOnMobileDevice,
                                           fieldConfiguration.Required, fieldConfiguration.RequireUniqueness);
        }

        #endregion //Asset schema routines

        #region Location schema routines

        /// <summary>
        /// Unlike the asset conversion, Upc, Epc and VatBeaconID are each optional here and stay
        /// null when they are missing from the XML.
        /// </summary>
        private static DynamicLocationConfiguration GetLocationConfiguration(XmlLocationConfiguration xmlLocationConfiguration)
        {
            var locationConfiguration = new DynamicLocationConfiguration
                                        {
                                            AssetsInAnyLocationLevelAllowed = xmlLocationConfiguration.AssetsInAnyLocationLevelAllowed
                                        };

            if (xmlLocationConfiguration.Upc != null)
                locationConfiguration.Upc = xmlLocationConfiguration.Upc.GetFieldConfiguration();

            if (xmlLocationConfiguration.Epc != null)
                locationConfiguration.Epc = xmlLocationConfiguration.Epc.GetFieldConfiguration();

            if (xmlLocationConfiguration.VatBeaconID != null)
                locationConfiguration.VatBeaconID = xmlLocationConfiguration.VatBeaconID.GetFieldConfiguration();

            // Levels are copied in the order given, keeping only Title and Level.
            foreach (LocationLevelConfiguration locationLevelConfiguration in xmlLocationConfiguration.Levels.Select(xmlLocationLevel => new LocationLevelConfiguration{Title=xmlLocationLevel.Title, Level=xmlLocationLevel.Level}))
            {
                locationConfiguration.Levels.Add(locationLevelConfiguration);
            }

            foreach (XmlDynamicField xmlField in xmlLocationConfiguration.DynamicFields)
            {
                locationConfiguration.Fields.Add(xmlField.GetFieldConfiguration());
            }

            return locationConfiguration;
        }

        /// <summary>
        /// Mirror of GetLocationConfiguration: null fixed fields stay null in the XML object, and
        /// levels and dynamic fields are written in list order.
        /// </summary>
        private static XmlLocationConfiguration GetXmlLocationConfiguration(DynamicLocationConfiguration locationConfiguration)
        {
            var xmlLocationConfiguration = new XmlLocationConfiguration
                                           {
                                               AssetsInAnyLocationLevelAllowed =
                                                   locationConfiguration.AssetsInAnyLocationLevelAllowed
                                           };

            if (locationConfiguration.Upc != null)
                xmlLocationConfiguration.Upc = GetXmlFixedStringField(locationConfiguration.Upc);

            if (locationConfiguration.Epc != null)
                xmlLocationConfiguration.Epc = GetXmlFixedStringField(locationConfiguration.Epc);

            if (locationConfiguration.VatBeaconID != null)
                xmlLocationConfiguration.VatBeaconID = GetXmlFixedStringField(locationConfiguration.VatBeaconID);

            foreach (XmlLocationLevel xmlLocationLevel in locationConfiguration.Levels.Select(levelConfiguration => new XmlLocationLevel {Title = levelConfiguration.Title, Level = levelConfiguration.Level}))
            {
                xmlLocationConfiguration.Levels.Add(xmlLocationLevel);
            }

            foreach (DynamicFieldConfiguration fieldConfiguration in locationConfiguration.Fields)
            {
                XmlDynamicField xmlField = XmlDynamicFieldFactory.CreateField(fieldConfiguration.GetType());
                xmlField.AssignFieldConfiguration(fieldConfiguration);
                xmlLocationConfiguration.DynamicFields.Add(xmlField);
            }

            return xmlLocationConfiguration;
        }

        #endregion //Location schema routines

        #endregion //Configuration calculation methods

        #region Get Functions for XmlEntitiesConfiguration

        /// <summary>
        /// Helper Method to get XmlEntitiesConfiguration from AssetConfiguration and LocationConfiguration.
        /// </summary>
        private static XmlEntitiesConfiguration GetXmlEntitiesConfiguration(DynamicAssetConfiguration assetConfiguration,
            DynamicLocationConfiguration locationConfiguration)
        {
            // Asset and location sections are converted independently. An exception from either,
            // such as a failed cast in GetXmlFixedStringField, propagates out of Save before
            // anything is written.
            XmlEntitiesConfiguration xmlEntitiesConfiguration = new XmlEntitiesConfiguration
            {
                AssetConfiguration = GetXmlAssetConfiguration(assetConfiguration),
                LocationConfiguration = GetXmlLocationConfiguration(locationConfiguration)
            };

            return xmlEntitiesConfiguration;
        }

        #endregion
    }
}
