/*
 * Builds a DynamicLocationConfiguration from a CompactLocationInfo. The Upc, Epc and VatBeaconID
 * identifier settings are converted only when present. Levels become title and level pairs, and
 * each property becomes a typed field configuration chosen by its CompactPropertyType. One
 * unsupported type throws NotSupportedException and aborts the whole conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Entities;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.ServiceData;

namespace DrabeLix.Common.Converters
{
    public static class LocationConfigurationConverter
    {
        /// <summary>
        /// Levels and Properties must be non-null, since both are enumerated without a check.
        /// </summary>
        public static DynamicLocationConfiguration ToLocationConfiguration(CompactLocationInfo locationInfo, bool useStringValues = true)
        {
            var locConfig = new DynamicLocationConfiguration()
            {
                AssetsInAnyLocationLevelAllowed = locationInfo.AssetsInAnyLocationLevelAllowed
            };

            if (locationInfo.Upc != null)
            {
                locConfig.Upc = GetFieldConfiguration(locationInfo.Upc);
            }

            if (locationInfo.Epc != null)
            {
                locConfig.Epc = GetFieldConfiguration(locationInfo.Epc);
            }

            if (locationInfo.VatBeaconID != null)
            {
                locConfig.VatBeaconID = GetFieldConfiguration(locationInfo.VatBeaconID);
            }

            // Levels are appended in the order the source lists them.
            foreach (var locationLevelConfiguration in locationInfo.Levels.Select(GetLevelConfiguration))
            {
                locConfig.Levels.Add(locationLevelConfiguration);
            }

            // Properties feed the general Fields list, separate from the three identifier settings
            // above.
            foreach (var compactPropertyInfo in locationInfo.Properties)
            {
                locConfig.Fields.Add(GetFieldConfiguration(compactPropertyInfo));
            }

            return locConfig;
        }

        private static LocationLevelConfiguration GetLevelConfiguration(CompactLocationLevelInfo levelInfo)
        {
            return new LocationLevelConfiguration
            {
                Title = levelInfo.Title,
                Level = levelInfo.Level
            };
        }

        private static DynamicFieldConfiguration GetFieldConfiguration(CompactPropertyInfo propertyInfo)
        {
            DynamicFieldConfiguration fieldConfiguration;

            // Only String and List take extra source data, the length and the linked list; the
            // other types are built with no arguments.
            switch (propertyInfo.Type)
            {
                case CompactPropertyType.DateTime:
                    fieldConfiguration = new DateTimeFieldConfiguration();
                    break;
                case CompactPropertyType.Date:
                    fieldConfiguration = new DateFieldConfiguration();
                    break;
                case CompactPropertyType.Time:
                    fieldConfiguration = new TimeFieldConfiguration();
                    break;
                case CompactPropertyType.Decimal:
                    fieldConfiguration = new DecimalFieldConfiguration();
                    break;
                case CompactPropertyType.Integer:
                    fieldConfiguration = new IntegerFieldConfiguration();
                    break;
                case CompactPropertyType.String:
                    fieldConfiguration = new StringFieldConfiguration(propertyInfo.Length);
                    break;
                case CompactPropertyType.Boolean:
                    fieldConfiguration = new BooleanFieldConfiguration();
                    break;
                case CompactPropertyType.List:
                    fieldConfiguration = new ListFieldConfiguration(propertyInfo.LinkedList);
                    break;
                default:
                    // Any other value, including an undefined enum number, throws here before any
                    // common attribute is copied.
                    throw new NotSupportedException(String.Format("The type '{0}' is not supported by converter", propertyInfo.Type));
            }

            // The shared attributes are copied after the type-specific object exists, so they
            // apply the same way to every field type.
            fieldConfiguration.Title = propertyInfo.Title;
            fieldConfiguration.Column = propertyInfo.Name;
            fieldConfiguration.IsReadOnly = propertyInfo.IsReadOnly;
            fieldConfiguration.Required = propertyInfo.Required;
            fieldConfiguration.ValidationErrorText = propertyInfo.ValidationErrorText;
            fieldConfiguration.UsedForSearch = propertyInfo.UsedForSearch;
            fieldConfiguration.DefaultAttribute = propertyInfo.DefaultAttribute;
            fieldConfiguration.DefaultValue = propertyInfo.DefaultValue;
            fieldConfiguration.Position = propertyInfo.Position;
            // A missing VisibleOnMobileDevice value counts as visible: null gives true.
            fieldConfiguration.VisibleOnMobileDevice = propertyInfo.VisibleOnMobileDevice == null ? true : propertyInfo.VisibleOnMobileDevice.Value;

            return fieldConfiguration;
        }
    }
}
