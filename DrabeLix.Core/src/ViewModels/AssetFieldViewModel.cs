/*
 * Represents one labelled value of an asset as a bindable list item and builds ordered lists of
 * such items from an asset and its field configuration. The two static converters add fixed
 * entries (UPC, EPC, beacon, physical and expected location, and in the compact case the parent
 * asset). They then add every configured dynamic field, pairing configuration entry i with asset
 * value i. System entries report a Position of -1, so the final sort places them ahead of dynamic
 * fields with non-negative positions, in the order they were added. The sorted list is then passed
 * through DynamicAssetHelper.ApplyAssetFieldPermissions, and its result is what callers receive.
 */
namespace DrabeLix.Core.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;

    using DrabeLix.Client;
    using DrabeLix.Common.CustomEntities.Asset;
    using DrabeLix.Common.Entities.Assets;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Common.Managers;
    using DrabeLix.Core.Interfaces;
    using DrabeLix.Core.Providers;
    using DrabeLix.Core.Utils;

    /// <summary>
    /// Dynamic property
    /// </summary>
    public class AssetFieldViewModel : BaseViewModel, IReadonlyListItem
    {
        /// <summary>
        /// Title
        /// </summary>
        private string title;

        /// <summary>
        /// Value
        /// </summary>
        private string value;

        /// <summary>
        /// Indicates whether this instance is system.
        /// </summary>
        private bool isSystem;

        /// <summary>
        /// The position.
        /// </summary>
        private int position;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetFieldViewModel"/> class.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="title">The title.</param>
        /// <param name="value">The value.</param>
        /// <param name="isSystem">If set to <c>true</c> this is system defined field.</param>
        /// <param name="position">The position of the field.</param>
        public AssetFieldViewModel(string column, string title, string value, bool isSystem, int position)
        {
            // Assignments go through the property setters, so Title, Value and IsSystem each raise
            // a change notification during construction; the order of IsSystem and Position does
            // not matter because the Position getter checks IsSystem on every read.
            this.Column = column;
            this.Title = title;
            this.Value = value;
            this.IsSystem = isSystem;
            this.Position = position;
        }

        /// <summary>
        /// Gets or sets the asset property column name
        /// </summary>
        /// <value>The column.</value>
        public string Column { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is system.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is system; otherwise, <c>false</c>.
        /// </value>
        public bool IsSystem 
        {
            get
            {
                return isSystem;
            }
            set
            {
                isSystem = value;
                RaisePropertyChanged(() => IsSystem);
            }
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        public int Position 
        {
            get
            {
                // A system field always reports -1 whatever was stored, so the configured position
                // passed for UPC, EPC, beacon or parent entries is kept in the field but ignored
                // when sorting. For example, a UPC entry created with position 5 reads as -1, and
                // clearing IsSystem later would make 5 visible again.
                if (IsSystem)
                {
                    return -1;
                }

                return position;
            }

            set
            {
                position = value;
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public override string Title 
        { 
            get
            {
                return title;
            }
            set
            {
                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value 
        {
            get
            {
                return value;
            }
            set
            {
                // The this qualifier is needed because the setter's implicit value parameter
                // shadows the field of the same name.
                this.value = value;
                RaisePropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// Converts the compact asset to list items.
        /// </summary>
        /// <returns>The converted list items.</returns>
        /// <param name="compactAsset">The compact asset.</param>
        /// <param name="dynamicAssetInfo">The asset configuration.</param>
        [System.Obsolete("Use DynamicAssetHelper")]
        public static List<AssetFieldViewModel> ConvertCompactAssetToListItems(CompactAsset compactAsset, DynamicAssetConfiguration dynamicAssetInfo)
        {
            // Stays empty when either argument is null; that empty list still goes through the
            // permission step at the end.
            List<AssetFieldViewModel> dynamicItems = new List<AssetFieldViewModel>();

            if (compactAsset != null && dynamicAssetInfo != null)
            {
                // The expected-location lookup runs on every call, although its result is used
                // only when the asset's own previous-location name is null or empty.
                OfflineLocationsProvider provider = new OfflineLocationsProvider();
                Location expectedLocation = provider.Get(compactAsset.PrevLocationID);

                // Each fixed entry is added only when the configuration defines it and marks it
                // visible on mobile; EPC and beacon also need RFID or beacon support switched on.
                // All are created as system entries, so their configured positions do not affect
                // ordering.
                if (dynamicAssetInfo.Upc != null && dynamicAssetInfo.Upc.VisibleOnMobileDevice)
                {
                    dynamicItems.Add(new AssetFieldViewModel(dynamicAssetInfo.Upc.Column, dynamicAssetInfo.Upc.Title, compactAsset.Upc, true, dynamicAssetInfo.Upc.Position));
                }

                if (dynamicAssetInfo.RfidSupport && dynamicAssetInfo.Epc != null && dynamicAssetInfo.Epc.VisibleOnMobileDevice)
                {
                    dynamicItems.Add(new AssetFieldViewModel(dynamicAssetInfo.Epc.Column, dynamicAssetInfo.Epc.Title, compactAsset.Epc, true, dynamicAssetInfo.Epc.Position));
                }

                if (dynamicAssetInfo.BeaconDevicesSupport && dynamicAssetInfo.BeaconID != null && dynamicAssetInfo.BeaconID.VisibleOnMobileDevice)
                {
                    dynamicItems.Add(new AssetFieldViewModel(dynamicAssetInfo.BeaconID.Column, dynamicAssetInfo.BeaconID.Title, compactAsset.BeaconIDFormated, true, dynamicAssetInfo.BeaconID.Position));
                }

                // Expected-location text falls back in three steps: the asset's
                // PrevLocationFullName, then the looked-up location's FullName, then its Name,
                // ending in an empty string. Example: the asset name is empty and the location's
                // FullName is null with Name "Dock 3", so the result is "Dock 3"; with no location
                // found, the result is an empty string.
                string prevLocFullName = compactAsset.PrevLocationFullName;

                if (string.IsNullOrEmpty(prevLocFullName))
                {
                    prevLocFullName = expectedLocation != null && expectedLocation.FullName != null ? expectedLocation.FullName : string.Empty;

                    if (string.IsNullOrEmpty(prevLocFullName))
                    {
                        prevLocFullName = expectedLocation != null && expectedLocation.Name != null ? expectedLocation.Name : string.Empty;
                    }
                }

                // Both location entries are always added with fixed column names and titles,
                // whatever the configuration says; here the physical location text is taken from
                // the asset as is.
                dynamicItems.Add(new AssetFieldViewModel("Location", "Physical Location", compactAsset.LocationFullName, true, -1));
                dynamicItems.Add(new AssetFieldViewModel("PrevLocationID", "Expected Location", prevLocFullName, true, -1));
                    
                if (dynamicAssetInfo.ParentAssetGuidID != null && dynamicAssetInfo.ParentAssetGuidID.VisibleOnMobileDevice)
                {
                    // The value shown is the display name that DynamicAssetHelper resolves for the
                    // parent GUID, not the GUID itself.
                    dynamicItems.Add(new AssetFieldViewModel(dynamicAssetInfo.ParentAssetGuidID.Column, dynamicAssetInfo.ParentAssetGuidID.Title, DynamicAssetHelper.GetAssetDisplayName(compactAsset.ParentAssetGuidID), true, dynamicAssetInfo.ParentAssetGuidID.Position));
                }

                if (dynamicAssetInfo.Fields != null)
                {
                    // Configuration entry i is paired with compactAsset.Fields[i], so the asset's
                    // field values must follow the configuration's order and have at least as many
                    // entries.
                    for (int i = 0; i < dynamicAssetInfo.Fields.Count; i++)
                    {
                        var dynamicConfig = dynamicAssetInfo.Fields[i];

                        string assetProperty;

                        // When the client reports the updated-assigning capability, the assignee
                        // is shown as an employee's full name, or as "--N/A--" when the asset has
                        // no AssigneeID or no employee matches it. Without the capability, the
                        // Assignee column falls through to plain value conversion.
                        if (dynamicConfig.Column == "Assignee" && AppServiceInfo.Instance.AssetCenterClient.Capabilities.Contains("DrabeLix.UpdatedAssetAssigning.v1.0"))
                        {
                            var emplManager = new EmployeesManager();
                            var employee = compactAsset.AssigneeID.HasValue ? emplManager.GetById(compactAsset.AssigneeID.Value) : null;
                            assetProperty = employee != null ? employee.FullName : "--N/A--";
                        }
                        else if (dynamicConfig.Column == "Department")
                        {
                            var strVal = dynamicConfig.ConvertValueToString(compactAsset.Fields[i]);
                            // Only this converter shows a null or empty department text as
                            // "Unassigned".
                            assetProperty = string.IsNullOrEmpty(strVal) ? "Unassigned" : strVal;
                        }
                        else
                        {
                            assetProperty = dynamicConfig.ConvertValueToString(compactAsset.Fields[i]);
                        }

                        // Dynamic fields are created as non-system, so their configured Position
                        // drives the sort.
                        dynamicItems.Add(new AssetFieldViewModel(dynamicConfig.Column, dynamicConfig.Title, assetProperty, false, dynamicConfig.Position));
                    }
                }
            }

            // OrderBy is a stable sort, so entries with equal Position keep their insertion order,
            // including every system entry at -1: UPC, EPC, beacon, physical location, expected
            // location, parent. The sorted list goes to ApplyAssetFieldPermissions, and its return
            // value is the method's result.
            return DynamicAssetHelper.ApplyAssetFieldPermissions(compactAsset, null, null, dynamicItems.OrderBy(item => item.Position).ToList());
        }

        /// <summary>
        /// Converts the asset to list items.
        /// </summary>
        /// <returns>The converted list items.</returns>
        /// <param name="compactAsset">The asset.</param>
        /// <param name="dynamicAssetInfo">The asset configuration.</param>
        [System.Obsolete("Use DynamicAssetHelper")]
        public static List<AssetFieldViewModel> ConvertAssetToListItems(Asset compactAsset, DynamicAssetConfiguration dynamicAssetInfo)
        {
            // Compared with the compact converter, this version resolves the physical location by
            // lookup, adds no parent-asset entry and gives Department no "Unassigned" default.
            List<AssetFieldViewModel> dynamicItems = new List<AssetFieldViewModel>();

            if (compactAsset != null && dynamicAssetInfo != null)
            {
                OfflineLocationsProvider provider = new OfflineLocationsProvider();
                // Both locations are looked up on every call; physicalLocation decides the
                // Location entry text below, while expectedLocation only feeds the
                // expected-location fallback.
                Location physicalLocation = provider.Get(compactAsset.LocationID);
                Location expectedLocation = provider.Get(compactAsset.PrevLocationID);

                // Unlike the compact version, the UPC, EPC and beacon entries are added without
                // visibility checks; an entry missing from the configuration is skipped.
                if (dynamicAssetInfo.Upc != null)
                {
                    dynamicItems.Add(new AssetFieldViewModel(dynamicAssetInfo.Upc.Column, dynamicAssetInfo.Upc.Title, compactAsset.Upc, true, dynamicAssetInfo.Upc.Position));
                }
                
                if (dynamicAssetInfo.RfidSupport && dynamicAssetInfo.Epc != null) 
                {
                    dynamicItems.Add(new AssetFieldViewModel(dynamicAssetInfo.Epc.Column, dynamicAssetInfo.Epc.Title, compactAsset.Epc, true, dynamicAssetInfo.Epc.Position));
                }

                if (dynamicAssetInfo.BeaconDevicesSupport && dynamicAssetInfo.BeaconID != null)
                {
                    dynamicItems.Add(new AssetFieldViewModel(dynamicAssetInfo.BeaconID.Column, dynamicAssetInfo.BeaconID.Title, compactAsset.BeaconIDFormated, true, dynamicAssetInfo.BeaconID.Position));
                }

                string prevLocFullName = compactAsset.PrevLocationFullName;

                if (string.IsNullOrEmpty(prevLocFullName))
                {
                    prevLocFullName = expectedLocation != null && expectedLocation.FullName != null ? expectedLocation.FullName : string.Empty;

                    if (string.IsNullOrEmpty(prevLocFullName))
                    {
                        prevLocFullName = expectedLocation != null && expectedLocation.Name != null ? expectedLocation.Name : string.Empty;
                    }
                }

                // The looked-up location's Name is preferred, and the asset's LocationFullName is
                // used only when LocationID matches no stored location; a found location whose
                // Name is null gives a null value.
                dynamicItems.Add(new AssetFieldViewModel("Location", "Physical Location", (physicalLocation == null ? compactAsset.LocationFullName : physicalLocation.Name), true, -1));
                dynamicItems.Add(new AssetFieldViewModel("PrevLocationID", "Expected Location", prevLocFullName, true, -1));

                if (dynamicAssetInfo.Fields != null)
                {
                    // As in the compact converter, configuration entry i reads
                    // compactAsset.Fields[i], so both sequences must share order and the asset
                    // must have at least as many values.
                    for (int i = 0; i < dynamicAssetInfo.Fields.Count; i++)
                    {
                        var dynamicConfig = dynamicAssetInfo.Fields[i];

                        string assetPropertyAsString;

                        if (dynamicConfig.Column == "Assignee" && AppServiceInfo.Instance.AssetCenterClient.Capabilities.Contains("DrabeLix.UpdatedAssetAssigning.v1.0"))
                        {
                            var emplManager = new EmployeesManager();
                            var employee = compactAsset.AssigneeID.HasValue ? emplManager.GetById(compactAsset.AssigneeID.Value) : null;
                            // Same assignee rule as the compact converter: full name of the
                            // matching employee, otherwise "--N/A--".
                            assetPropertyAsString = employee != null ? employee.FullName : "--N/A--";
                        }
                        else
                        {
                            assetPropertyAsString = dynamicConfig.ConvertValueToString(compactAsset.Fields[i]);
                        }

                        dynamicItems.Add(new AssetFieldViewModel(dynamicConfig.Column, dynamicConfig.Title, assetPropertyAsString, false, dynamicConfig.Position));
                    }
                }
            }

            // Same stable sort by Position and the same permission step as the compact converter,
            // so system entries again come first in insertion order.
            return DynamicAssetHelper.ApplyAssetFieldPermissions(compactAsset, null, null, dynamicItems.OrderBy(item => item.Position).ToList());
        }
    }
}
