/*
 * Builds the list of read-only field rows shown for an asset, then hides the fields that the asset
 * or its expected location forbids. The public AddPropertiesToValuesList first collects system
 * rows (Upc, Epc, beacon, location, expected location, inventory date, parent asset), each gated
 * by the asset configuration. It then adds the configured dynamic fields through an overload that
 * takes the configuration, and sorts all rows by Position. Finally it passes the sorted list
 * through ApplyAssetFieldPermissions. Asset class lookups write to the static fields
 * assetClassLocal and assetClassAttributes, which every call shares and overwrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Core.ViewModels;
using DrabeLix.Plugins.TagReader;

namespace DrabeLix.Core.Utils
{
    public partial class DynamicAssetHelper
    {
        /// <summary>
        /// Column keys of the Upc and Epc rows; ApplyAssetFieldPermissions compares each row's
        /// Column against the entries of the not-allowed list.
        /// </summary>
        public const string UpcPropertyKeyName = "Upc";
        public const string EpcPropertyKeyName = "Epc";

        /// <summary>
        /// Keys of rows that are always added, whatever the configuration, so they can only be
        /// hidden through the not-allowed field list.
        /// </summary>
        private const string LocationPropertyKeyName = "LocationTitle";
        private const string ExpectedLocationPropertyKeyName = "ExpectedLocationTitle";
        private const string InventoryDatePropertyKeyName = "InventoryDate";

        /// <summary>
        /// Holds the attributes of the asset class last found by
        /// AddAssetClassDescriptionToValueList; being static, it is shared across calls and
        /// replaced on each match.
        /// </summary>
        private static IEnumerable<AssetClassAttributes> assetClassAttributes = null;
        private static AssetClass assetClassLocal = null;
        /// <summary>
        /// Both managers are created once, when the type is initialized, and every call reuses
        /// them.
        /// </summary>
        private static AssetsClassManager assetsClassManager = new AssetsClassManager();
        private static AssetsAttributeManager assetsAttributesManager = new AssetsAttributeManager();

        public const string DefaultDepartmentValue = "Unassigned";

        /// <summary>
        /// Permissions are applied after the rows are sorted, so filtering keeps the Position
        /// order; this path always shows the expected location row.
        /// </summary>
        public static List<AssetFieldViewModel> AddPropertiesToValuesList(Asset asset, Location location, Location expectedLocation)
        {
            return ApplyAssetFieldPermissions(asset, location, expectedLocation,
                AddPropertiesToValuesList(asset, location, expectedLocation, true));
        }

        /// <summary>
        /// Passes the asset's own restriction string on; asset must not be null, because it is
        /// dereferenced.
        /// </summary>
        public static List<AssetFieldViewModel> ApplyAssetFieldPermissions
            (
            Asset asset,
            Location location,
            Location expectedLocation,
            List<AssetFieldViewModel> items
            )
        {
            return ApplyAssetFieldPermissions(asset.NotAllowedAssetFields, location, expectedLocation, items);
        }

        /// <summary>
        /// Same as the Asset overload, for a CompactAsset.
        /// </summary>
        public static List<AssetFieldViewModel> ApplyAssetFieldPermissions
            (
            CompactAsset asset,
            Location location,
            Location expectedLocation,
            List<AssetFieldViewModel> items
            )
        {
            return ApplyAssetFieldPermissions(asset.NotAllowedAssetFields, location, expectedLocation, items);
        }

        /// <summary>
        /// Example: if expectedLocation.NotAllowedAssetFields is "Epc, upc", the asset's own list
        /// is ignored, and rows whose Column is "Epc" or "Upc" are dropped (entries trimmed, case
        /// ignored). If both strings are null or empty, the caller's list is returned unchanged as
        /// the same instance; otherwise a new list is returned.
        /// </summary>
        public static List<AssetFieldViewModel> ApplyAssetFieldPermissions(string notAllowedAssetFields,
           Location location,
           Location expectedLocation, List<AssetFieldViewModel> items)
        {
            // The expected location's list replaces the asset's list rather than merging with it;
            // a null expectedLocation falls back to the asset's list.
            var fields = String.IsNullOrEmpty(expectedLocation?.NotAllowedAssetFields)
                ? notAllowedAssetFields
                : expectedLocation?.NotAllowedAssetFields;

            if (!string.IsNullOrEmpty(fields))
            {
                var notAllowedFieldsArray = fields.Split(new char[] { ',' });

                if (notAllowedFieldsArray.Length > 0)
                {
                    var result = new List<AssetFieldViewModel>();

                    foreach (var field in items)
                    {
                        // A row is removed only on an exact match after trimming, ignoring case,
                        // so "Ep" does not hide "Epc".
                        if (!notAllowedFieldsArray.Any(f => string.Equals(f.Trim(), field.Column, StringComparison.OrdinalIgnoreCase)))
                        {
                            // BeaconID has a looser rule: any entry that merely contains
                            // "BeaconID" (case-sensitive, untrimmed) hides it, e.g. "VatBeaconID"
                            // also removes the BeaconID row.
                            if (field.Column == "BeaconID")
                            {
                                if (notAllowedFieldsArray.Any(f => f.Contains("BeaconID")))
                                {
                                    continue;
                                }
                            }

                            result.Add(field);
                        }
                    }

                    return result;
                }
            }

            return items;
        }


        /// <summary>
        /// Returns an empty list when the application or asset configuration, or the asset itself,
        /// is null. Rows added without a position get -1, so location, expected location and
        /// inventory date sort ahead of configured rows; OrderBy is stable, so they keep their
        /// insertion order among themselves.
        /// </summary>
        private static List<AssetFieldViewModel> AddPropertiesToValuesList(Asset asset, Location location, Location expectedLocation, bool displayExpectedLocation)
        {
            var valuesList = new List<AssetFieldViewModel>();

            if (ConfigurationManager.Instance.ApplicationConfiguration != null &&
                ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null &&
                asset != null)
            {
                DynamicAssetConfiguration cfg = ConfigurationManager.Instance.ApplicationConfiguration.
                                                    AssetConfiguration;

                // Upc appears only when it is configured and marked visible on mobile devices.
                if (cfg.Upc != null && cfg.Upc.VisibleOnMobileDevice)
                {
                    AddReadOnlyBox(valuesList, UpcPropertyKeyName, cfg.Upc.Title, asset.Upc,
                                   position: cfg.Upc.Position);
                }

                // Epc also needs RFID support enabled, and the beacon row below needs beacon
                // device support.
                if (cfg.RfidSupport && cfg.Epc != null && cfg.Epc.VisibleOnMobileDevice)
                {
                    AddReadOnlyBox(valuesList, EpcPropertyKeyName, cfg.Epc.Title, asset.Epc,
                                   position: cfg.Epc.Position);
                }

                if (cfg.BeaconDevicesSupport && cfg.BeaconID != null && cfg.BeaconID.VisibleOnMobileDevice)
                {
                    AddReadOnlyBox(valuesList, "BeaconID", cfg.BeaconID.Title, asset.BeaconIDFormated,
                                   position: cfg.BeaconID.Position);
                }

                // An explicitly given location's Name wins over the asset's stored
                // LocationFullName.
                AddReadOnlyBox(valuesList, LocationPropertyKeyName, Resources.LocationTitle,
                               location != null ? location.Name : asset.LocationFullName);

                if (displayExpectedLocation)
                {
                    // The asset's previous location name takes priority; otherwise the
                    // expectedLocation's name is used, and an empty string if that is null too.
                    string expectedLocationValue = asset.PrevLocationFullName;
                    if (string.IsNullOrEmpty(expectedLocationValue))
                    {
                        expectedLocationValue = expectedLocation != null ? expectedLocation.Name : string.Empty;
                    }

                    AddReadOnlyBox(valuesList, ExpectedLocationPropertyKeyName, Resources.ExpectedLocationTitle,
                                   expectedLocationValue);
                }



                // Inventory times earlier than MinimumAllowedInventoryDate show Resources.NA;
                // later ones are converted to local time and formatted with the culture's short
                // date pattern "d".
                AddReadOnlyBox(valuesList, InventoryDatePropertyKeyName, Resources.InventoryDateTitle, asset.InventoryTime < ConfigurationManager.Instance.ApplicationConfiguration.MinimumAllowedInventoryDate ? Resources.NA : asset.InventoryTime.ToLocalTime().ToString("d"));

                if (cfg.ParentAssetGuidID != null && cfg.ParentAssetGuidID.VisibleOnMobileDevice)
                {
                    // The parent guid is resolved to a display name through a database lookup; see
                    // GetAssetDisplayName.
                    AddReadOnlyBox(valuesList, "ParentAssetGuidID", cfg.ParentAssetGuidID.Title, GetAssetDisplayName(asset.ParentAssetGuidID),
                                   position: cfg.ParentAssetGuidID.Position);
                }

                AddPropertiesToValuesList(valuesList, asset, cfg);
            }

            return valuesList.OrderBy(item => item.Position).ToList();
        }

        /// <summary>
        /// A mode equal to "add" (any casing) appends new rows; any other mode overwrites the
        /// values of existing rows through SetValue. Configuration fields and dynamicObject values
        /// are paired by the same index i. Each column matching "assetclassid" (trimmed, any
        /// casing) replaces the static class and attribute fields, so with several matches the last
        /// one wins.
        /// </summary>
        private static void AddAssetClassDescriptionToValueList(
             List<AssetFieldViewModel> valuesList,
            DynamicObject dynamicObject, DynamicEntityConfiguration entityConfiguration, string mode)
        {
            if (mode.ToLower().Equals("add"))
            {
                for (int i = 0; i < entityConfiguration.Fields.Count; i++)
                {
                    if (Convert.ToString(entityConfiguration.Fields[i].Column).Trim().ToLower() == "assetclassid")
                    {
                        assetClassLocal = null;
                        // The value at the paired index is converted to an int and used as the
                        // asset class id.
                        assetClassLocal = assetsClassManager.Get(Convert.ToInt32(dynamicObject.Fields[i]));
                        if (assetClassLocal != null)
                        {
                            DynamicFieldConfiguration fieldConfiguration = entityConfiguration.Fields[i];
                            AddReadOnlyBox(valuesList, fieldConfiguration.Column,
                                           fieldConfiguration.Title,
                                           assetClassLocal.AssetClassName, false, position: fieldConfiguration.Position);

                            assetClassAttributes = null;
                            assetClassAttributes =
                                assetsAttributesManager.GetItemsByAssetClassId(
                                    Convert.ToInt32(dynamicObject.Fields[i]));
                        }
                        else
                        {
                            DynamicFieldConfiguration fieldConfiguration = entityConfiguration.Fields[i];
                            // An unknown class id shows the literal "--N/A--", not Resources.NA.
                            AddReadOnlyBox(valuesList, fieldConfiguration.Column,
                                           fieldConfiguration.Title, "--N/A--", false, position: fieldConfiguration.Position);
                        }
                    }
                }

            }
            else
            {
                for (int i = 0; i < entityConfiguration.Fields.Count; i++)
                {
                    if (Convert.ToString(entityConfiguration.Fields[i].Column).Trim().ToLower() == "assetclassid")
                    {
                        assetClassLocal = null;
                        assetClassLocal = assetsClassManager.Get(Convert.ToInt32(dynamicObject.Fields[i]));
                        if (assetClassLocal != null)
                        {
                            DynamicFieldConfiguration fieldConfiguration = entityConfiguration.Fields[i];
                            // In update mode the class name goes through the field's
                            // ConvertValueToString; if no row with this column exists, SetValue
                            // changes nothing.
                            SetValue(valuesList, fieldConfiguration.Column,
                                     fieldConfiguration.ConvertValueToString(assetClassLocal.AssetClassName));

                            assetClassAttributes = null;
                            assetClassAttributes =
                                assetsAttributesManager.GetItemsByAssetClassId(
                                    Convert.ToInt32(dynamicObject.Fields[i]));
                        }
                        else
                        {
                            DynamicFieldConfiguration fieldConfiguration = entityConfiguration.Fields[i];
                            SetValue(valuesList, fieldConfiguration.Column, "--N/A--");
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Defaults mark the row as a system field with position -1, which sorts it before any row
        /// with a non-negative configured position.
        /// </summary>
        private static void AddReadOnlyBox(List<AssetFieldViewModel> valuesList, string key, string title, string value, bool isSystemField = true, int position = -1)
        {
            valuesList.Add(new AssetFieldViewModel(key, title, value, isSystemField, position));
        }

        /// <summary>
        /// The value is shown as "True" or "False"; the defaults give a non-system field at
        /// position 0.
        /// </summary>
        private static void AddReadOnlyBooleanBox(List<AssetFieldViewModel> valuesList, string key, string title, bool value, bool isSystemField = false, int position = 0)
        {
            valuesList.Add(new AssetFieldViewModel(key, title, value.ToString(), isSystemField, position));
        }

        /// <summary>
        /// The option whose Id equals value supplies the title; if no option matches, the row shows
        /// Resources.NA.
        /// </summary>
        private static void AddReadOnlyComboBoxBox(List<AssetFieldViewModel> valuesList, string key, string title, int value, List<ListFieldItem> list, bool isSystemField = false, int position = 0)
        {
            var item = list.FirstOrDefault(i => i.Id == value);
            valuesList.Add(new AssetFieldViewModel(key, title, (item == null) ? Resources.NA : item.Title, isSystemField, position));
        }

        /// <summary>
        /// Updates only the first row whose Column equals key exactly (case-sensitive); a missing
        /// row is silently ignored.
        /// </summary>
        private static void SetValue(List<AssetFieldViewModel> valuesList, string key, string value)
        {
            var assetFieldViewModel = valuesList.FirstOrDefault(i => i.Column == key);

            if (assetFieldViewModel != null)
            {
                assetFieldViewModel.Value = value;
            }
        }

        /// <summary>
        /// Returns empty for null or Guid.Empty; otherwise a fresh AssetsManager looks the asset
        /// up, and the guid's string form is returned when the asset is not found or has no
        /// DisplayText.
        /// </summary>
        public static string GetAssetDisplayName(Guid? guid)
        {
            if (!guid.HasValue ||
                guid.Value == default(Guid))
            {
                return string.Empty;
            }

            var assetsManager = new AssetsManager();

            var parentAsset = assetsManager.Get(guid.Value);

            return parentAsset?.DisplayText ?? guid.ToString();
        }
    }
}
